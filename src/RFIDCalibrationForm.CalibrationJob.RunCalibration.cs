/*
 * Runs one blocking RFID calibration against a printer, reaching it either by USB serial (ZMPCL
 * calls and raw device writes) or by network address (ExchangeWithPrinter and
 * SendBytestoPrinterByNet). A sensor dump gives a first paper length. The method then feeds paper
 * and re-reads the sensor, up to three times, until the measured label length is at least 3. It
 * sends an RFID test script and reads an inlay reply to choose starting read and write powers.
 * Finally it loops: send a test script, wait, read RSSI data, then adjust power, the frequency
 * fields and moveflag. State is shared through Auxiliary.OwnerForm (cancel and pause flags,
 * measured lengths, readings, calibrationIndex) and fields on Auxiliary (workfrequency, power
 * steps), and every exit goes through the finally block.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Drawing.Printing;
namespace RFIDCalibration
{
  public partial class RFIDCalibrationForm : Form
  {
      private sealed partial class CalibrationJob
      {
          /// <summary>
          /// Blocks for the whole run with Thread.Sleep waits. It is never interrupted: between
          /// steps it polls cancelcalibration, which ends it at once, and pausecalibration, which
          /// holds it in 500 ms naps.
          /// </summary>
          internal void RunCalibration()
                  {
                      // No catch here. Early returns and exceptions (for example from
                      // Convert.ToInt32 or int.Parse on a malformed reply) both pass through the
                      // finally block, which closes the status form and shows results.
                      try
                      {
                          // 检查：准备
                          statusform.ShowMessage("检查：准备EPC校准...");
                          // A printer that is not ready ends the run before anything is sent. The
                          // finally block still reports results.
                          if (!Auxiliary.OwnerForm.CheckPrinterReady())
                              return;

                          // 检查：挂起
                          if (Auxiliary.OwnerForm.cancelcalibration)
                              return;
                          // Pause pattern used throughout: wait in 500 ms steps while paused, and
                          // let a cancel raised during the pause end the method immediately.
                          while (Auxiliary.OwnerForm.pausecalibration)
                          {
                              statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                              Thread.Sleep(500);
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                          }

                          // 检查：重置
                          statusform.ShowMessage("检查：重置RFID读写器状态。");
                          // Fallback of 200 is used when the sensor reply is missing or has no
                          // paperlen marker. It only drives the length of the feed countdown
                          // below.
                          int paperlen = 200;
                          // A large buffer reused for the ZM_Get_DectAD_SN and ZM_Get_UHF_RSSI_SN
                          // replies throughout the method.
                          StringBuilder res = new StringBuilder(1000000);
                          string answer = "";
                          // The USB serial takes priority. The network address is used only when
                          // no serial is set, and with neither set the answer stays empty and
                          // parsing is skipped.
                          if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                          {
                              // A return value of 0 is treated as success. Any other value leaves
                              // answer empty.
                              if (ZMPCL.ZM_Get_DectAD_SN(1, 5, res, 10000, Auxiliary.OwnerForm.UsbPrinterSerial) == 0)
                              {
                                  answer = res.ToString();
                              }
                          }
                          else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                          {
                              // The network path asks for the same sensor data by sending "&" and
                              // waiting up to 10000 ms.
                              answer = Auxiliary.OwnerForm.ExchangeWithPrinter(Auxiliary.OwnerForm.NetworkPrinterAddress, "&", 10000);
                          }
                          if (!string.IsNullOrEmpty(answer))
                          {
                              // The [v1]–[v4] tags are removed before any marker search, so they
                              // never end up inside the parsed fields.
                              answer = answer.Replace("[v1]", "").Replace("[v2]", "").Replace("[v3]", "").Replace("[v4]", "");
                              // The raw (tag-stripped) reply is kept on the owner form. The second
                              // read inside the feed loop overwrites it and passes it to
                              // ShowCalibraCurve.
                              Auxiliary.OwnerForm.calibrationData = answer;
                              if (answer.IndexOf("resetinit[") != -1)
                              {
                                  // RemoveEmptyEntries drops an empty leading piece. If the reply
                                  // begins with "resetinit[" and the marker appears only once, tmp
                                  // has one element and nothing below runs.
                                  string[] tmp = answer.Split(new string[] { "resetinit[" }, StringSplitOptions.RemoveEmptyEntries);
                                  if (tmp.Length > 1)
                                  {
                                      if (tmp[1].IndexOf("params[") != -1)
                                      {
                                          // Takes the text after "params[", split on ";;". The
                                          // first two entries become calibrationLevel and
                                          // Threshold. A non-numeric value throws, and the
                                          // exception leaves the method through the finally block.
                                          string[] tmp1 = tmp[1].Split(new string[] { "params[" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries);
                                          Auxiliary.OwnerForm.calibrationLevel = Convert.ToInt32(tmp1[0]);
                                          Auxiliary.OwnerForm.Threshold = Convert.ToInt32(tmp1[1]);
                                      }
                                      if (tmp[0].IndexOf(";;;paperlen:") != -1)
                                      {
                                          // StringSplitOptions.None keeps empty entries, so the
                                          // piece count minus one equals the number of ";;"
                                          // separators after the paperlen marker.
                                          string[] tmp1 = tmp[0].Split(new string[] { ";;;paperlen:" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { ";;" }, StringSplitOptions.None);
                                          try
                                          {
                                              // Dividing the separator count by dots per
                                              // millimetre (Dpi / 25.4) and rounding gives a
                                              // length in millimetres. Example: Dpi 203 and 1600
                                              // pieces give 1599 / 7.992 ≈ 200.07, which rounds to
                                              // 200.
                                              paperlen = (int)((tmp1.Length - 1) / (Auxiliary.OwnerForm.Dpi / 25.4f) + 0.5f);
                                          }
                                          catch { }
                                      }
                                  }
                              }
                          }

                          // These live outside the feed loop because i is checked after it to
                          // decide whether all attempts failed. strmessage is reused as the prefix
                          // of later status text.
                          byte[] printerdata;
                          string strmessage = "";
                          int i;
                          // Up to three attempts. i is decremented only when the measured label
                          // length is too small; a good measurement breaks out with i still at
                          // least 1.
                          for (i = 3; i > 0; )
                          {
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                              while (Auxiliary.OwnerForm.pausecalibration)
                              {
                                  statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                                  Thread.Sleep(500);
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              statusform.ShowMessage("尝试人工走纸3个标签的距离...");
                              // A run of CR LF pairs, sent as raw bytes in the default encoding,
                              // so the printer advances paper while the sensor records.
                              printerdata = System.Text.Encoding.Default.GetBytes("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
                              bool fed = false;
                              if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                              {
                                  // USB output goes straight to the device path without a driver.
                                  // A network printer gets the same bytes over the network.
                                  fed = PrinterClass.SendBytestoPrinterNoDriver(printerdevpath, printerdata, false);
                              }
                              else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                              {
                                  fed = PrinterClass.SendBytestoPrinterByNet(Auxiliary.OwnerForm.NetworkPrinterAddress, printerdata);
                              }
                              // A failed send shows the localized message and ends the run.
                              // Because the calibration cannot continue, no retry is made here.
                              if (!fed)
                              {
                                  Auxiliary.OwnerForm.ShowLanguageMessage();
                                  return;
                              }

                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                              while (Auxiliary.OwnerForm.pausecalibration)
                              {
                                  statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                                  Thread.Sleep(500);
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              // Countdown in whole seconds, round(2 × paperlen / 76.2 + 1).
                              // Example: paperlen 200 gives 5.25 + 1.5 = 6.75, so 6 seconds.
                              // Inside the countdown only cancel is checked each second; pause is
                              // checked after it.
                              int k = (int)(2.0f * paperlen / 76.2f + 1.0f + 0.5f);
                              while (k > 0)
                              {
                                  statusform.ShowMessage("  距离3个标签人工移动:" + k + "秒");
                                  Thread.Sleep(1000);
                                  --k;
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              // 检查：挂起
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                              while (Auxiliary.OwnerForm.pausecalibration)
                              {
                                  statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                                  Thread.Sleep(500);
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }
                              statusform.ShowMessage("检查：等待RFID读写器标签间距离返回成功。");
                              // 检查
                              if (!Auxiliary.OwnerForm.CheckPrinterReady())
                                  return;

                              statusform.ShowMessage("读取标签间距离...");
                              // Cleared so that a failed read here cannot reuse the reply from the
                              // first read.
                              answer = "";
                              if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                              {
                                  if (ZMPCL.ZM_Get_DectAD_SN(1, 5, res, 10000, Auxiliary.OwnerForm.UsbPrinterSerial) == 0)
                                  {
                                      answer = res.ToString();
                                  }
                              }
                              else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                              {
                                  answer = Auxiliary.OwnerForm.ExchangeWithPrinter(Auxiliary.OwnerForm.NetworkPrinterAddress, "&", 10000);
                              }
                              if (!string.IsNullOrEmpty(answer))
                              {
                                  answer = answer.Replace("[v1]", "").Replace("[v2]", "").Replace("[v3]", "").Replace("[v4]", "");
                                  Auxiliary.OwnerForm.calibrationData = answer;
                                  if (answer.IndexOf("resetinit[") != -1)
                                  {
                                      string[] tmp = answer.Split(new string[] { "resetinit[" }, StringSplitOptions.RemoveEmptyEntries);
                                      if (tmp.Length > 1)
                                      {
                                          if (tmp[1].IndexOf("params[") != -1)
                                          {
                                              string[] tmp1 = tmp[1].Split(new string[] { "params[" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries);
                                              Auxiliary.OwnerForm.calibrationLevel = Convert.ToInt32(tmp1[0]);
                                              Auxiliary.OwnerForm.Threshold = Convert.ToInt32(tmp1[1]);
                                          }
                                          if (tmp[0].IndexOf(";;;paperlen:") != -1)
                                          {
                                              string[] tmp1 = tmp[0].Split(new string[] { ";;;paperlen:" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { ";;" }, StringSplitOptions.None);
                                              // The split readings are kept as baselineReadings.
                                              // CalculateSizeFromReadings fills
                                              // measuredLabelLength and measuredGapLength through
                                              // ref, and the status form then draws the curve from
                                              // calibrationData.
                                              Auxiliary.OwnerForm.baselineReadings = tmp1;
                                              Auxiliary.OwnerForm.CalculateSizeFromReadings(tmp1, ref Auxiliary.OwnerForm.measuredLabelLength, ref Auxiliary.OwnerForm.measuredGapLength);
                                              statusform.ShowCalibraCurve(Auxiliary.OwnerForm.calibrationData);
                                          }
                                      }
                                  }
                              }
                              // If this attempt's read failed or lacked the markers, the measured
                              // fields keep their earlier values. Those values are still what is
                              // shown and judged below.
                              statusform.calibralabelheight = Auxiliary.OwnerForm.measuredLabelLength;
                              statusform.calibralabelgap = Auxiliary.OwnerForm.measuredGapLength;
                              strmessage = "人工走纸3个标签的距离,测量纸高" + Auxiliary.OwnerForm.measuredLabelLength.ToString("F1") + "毫米,纸间隙" + Auxiliary.OwnerForm.measuredGapLength.ToString("F1") + "毫米";

                              statusform.ShowMessage(strmessage);
                              Thread.Sleep(1000);
                              // A label shorter than 3 counts as a failed attempt. Example: three
                              // failures take i from 3 to 2 to 1 to 0, and the loop breaks without
                              // the retry message.
                              if (Auxiliary.OwnerForm.measuredLabelLength < 3)
                              {
                                  --i;
                                  if (i <= 0)
                                  {
                                      break;
                                  }

                                  statusform.ShowMessage("从打印机内标签走纸传感器探测到的标签纸尺寸太小,重新尝试校准。(" + Auxiliary.OwnerForm.measuredLabelLength.ToString("F1") + "," + Auxiliary.OwnerForm.measuredGapLength.ToString("F1") + ")尝试次数" + i + "次");
                                  Thread.Sleep(2000);
                              }
                              else
                              {
                                  // A usable measurement ends the feed loop and leaves i above
                                  // zero.
                                  break;
                              }
                          }

                          // Reached with i at zero only after three short measurements. The run
                          // reports failure, waits 5 s so the message can be read, and returns.
                          if (i <= 0)
                          {
                              statusform.ShowMessage("------人工走纸3个标签的距离测试失败(" + Auxiliary.OwnerForm.measuredLabelLength.ToString("F1") + "," + Auxiliary.OwnerForm.measuredGapLength.ToString("F1") + "),删掉些标签试试。校准失败------");
                              Thread.Sleep(5000);
                              return;
                          }

                          // 检查：挂起
                          if (Auxiliary.OwnerForm.cancelcalibration)
                              return;
                          while (Auxiliary.OwnerForm.pausecalibration)
                          {
                              statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                              Thread.Sleep(500);
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                          }

                          // Starting settings for the first test script. moveflag 12 feeds SET
                          // RFID, and workfrequency 1 is the third POWERSETUP field. inlayCode
                          // keeps its placeholder text if no inlay reply arrives.
                          int readPower = 22;
                          int writePower = 22;
                          int workfrequency = 1;
                          int moveflag = 12;
                          string inlayCode = "建议无调整";
                          // Two different frequency values appear here. Auxiliary.workfrequency
                          // goes into the FREQUENCY command, while the local workfrequency is the
                          // third value of POWERSETUP.
                          string strparams = "建议参数:读" + readPower + "," + "写" + writePower + ",频道" + workfrequency + ",调整" + Auxiliary.workfrequency + ",调整" + moveflag;
                          statusform.ShowMessage(strmessage + "正在解析..." + strparams);
                          // Test script for the printer. It sets SET RFID to moveflag, FREQUENCY
                          // to Auxiliary.workfrequency, POWERSETUP to read;write;workfrequency,
                          // runs TEST RFID and prints. The same script is rebuilt inside the main
                          // loop with updated values.
                          printerdata = System.Text.Encoding.Default.GetBytes("CLS\nREVERSE OFF,0,0,504,700\nCLEAR 1,1\nREM CUT\nINPUT OFF\nSET TEAR ON\nAUTODETECT ON\nGAP 3.0 mm,0.0 mm\nDENSITY 10\nDIRECTION 0,0\nDISPLAY 1\nCODEPAGE 936\nBINMODEN EXIT\nREM READP\nSET RFID " + moveflag.ToString("F0") + "\nSETSN REGETON,30,2\nSETSN DATA,2,\nSETSN ASCIICODETON\nSETSN POINT1,7,4\nSETSN POINT2,6,4\nSETSN TOTAL1,7,7\nSETSN TOTAL2,7,12\nSETSN START,0\nFREQUENCY " + Auxiliary.workfrequency.ToString() + "\nPOWERSETUP " + readPower + ";" + writePower + ";" + workfrequency + "\nPOWERANTENNA 1;2;3\nREM DEBUGON0\nTEST RFID\nREM READU001\nPRINT 1,1000\n\n");

                          bool sent = false;
                          if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                          {
                              sent = PrinterClass.SendBytestoPrinterNoDriver(printerdevpath, printerdata, false);
                          }
                          else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                          {
                              sent = PrinterClass.SendBytestoPrinterByNet(Auxiliary.OwnerForm.NetworkPrinterAddress, printerdata);
                          }
                          if (!sent)
                          {
                              Auxiliary.OwnerForm.ShowLanguageMessage();
                              return;
                          }

                          // Short pause after sending, before the timed wait starts.
                          Thread.Sleep(500);

                          // 检查：挂起
                          if (Auxiliary.OwnerForm.cancelcalibration)
                              return;
                          while (Auxiliary.OwnerForm.pausecalibration)
                          {
                              statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                              Thread.Sleep(500);
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                          }

                          // 每个卷标验证次数
                          float lengthFactor = 1.0f;
                          // Longer labels wait proportionally less. The comparisons are strict, so
                          // a length of exactly 70 or exactly 100, or anything up to 45, keeps the
                          // factor 1.0.
                          if (Auxiliary.OwnerForm.measuredLabelLength > 45 && Auxiliary.OwnerForm.measuredLabelLength < 70)
                              lengthFactor = 0.85f;
                          else if (Auxiliary.OwnerForm.measuredLabelLength > 70 && Auxiliary.OwnerForm.measuredLabelLength < 100)
                              lengthFactor = 0.8f;
                          else if (Auxiliary.OwnerForm.measuredLabelLength > 100)
                              lengthFactor = 0.75f;
                          // Wait in milliseconds is (label + gap) × 650 × factor. Example: label
                          // 50 and gap 3 give 53 × 650 × 0.85 ≈ 29282 ms, shown as a 29 s
                          // countdown decreasing in 500 ms ticks.
                          int waitMs = (int)((Auxiliary.OwnerForm.measuredLabelLength + Auxiliary.OwnerForm.measuredGapLength) * 650 * lengthFactor);
                          while (waitMs > 0)
                          {
                              statusform.ShowMessage(strmessage + "正在校准 " + strparams + "  " + (int)(waitMs / 1000.0f + 0.5f) + "秒");
                              Thread.Sleep(500);
                              waitMs -= 500;

                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                          }

                          // 检查：挂起
                          if (Auxiliary.OwnerForm.cancelcalibration)
                              return;
                          while (Auxiliary.OwnerForm.pausecalibration)
                          {
                              statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                              Thread.Sleep(500);
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                          }

                          // 检查
                          statusform.ShowMessage("检查：网络和打印机状态。");
                          if (!Auxiliary.OwnerForm.CheckPrinterReady())
                              return;

                          // Inlay read. USB uses ZM_Get_DectInlay_SN with a fresh builder and
                          // trusts only its length, ignoring the return value. Network sends "$"
                          // with a 3000 ms timeout. Both paths are logged to the debug file.
                          answer = "";
                          if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                          {
                              StringBuilder sb = new StringBuilder();
                              CommonClass.saveToDebugFile("启动串口检测RFID");
                              ZMPCL.ZM_Get_DectInlay_SN(1, 8, sb, 2000, Auxiliary.OwnerForm.UsbPrinterSerial);
                              if (sb.Length > 0)
                              {
                                  answer = sb.ToString();
                              }
                          }
                          else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                          {
                              CommonClass.saveToDebugFile("启动网口检测RFID" + Auxiliary.OwnerForm.NetworkPrinterAddress);
                              answer = Auxiliary.OwnerForm.ExchangeWithPrinter(Auxiliary.OwnerForm.NetworkPrinterAddress, "$", 3000);
                              CommonClass.saveToDebugFile("检测RFID结果@" + answer);
                          }
                          if (!string.IsNullOrEmpty(answer))
                          {
                              answer = answer.Replace("[v1]", "").Replace("[v2]", "").Replace("[v3]", "").Replace("[v4]", "");
                              // Substring checks run in order and the first match wins. Some codes
                              // map to a different inlayCode, so reordering branches changes the
                              // result for a reply that contains more than one code. A reply
                              // beginning "260050005931" yields Substring(2, 6), that is "005000",
                              // and anything unmatched becomes the whole reply.
                              if (answer.StartsWith("48ec") || answer.IndexOf("48ec") != -1)
                                  inlayCode = "48ec";
                              else if (answer.StartsWith("4858") || answer.IndexOf("4858") != -1)
                                  inlayCode = "4858";
                              else if (answer.StartsWith("4f1c") || answer.IndexOf("4f1c") != -1)
                                  inlayCode = "4f1c";
                              else if (answer.StartsWith("4f1e") || answer.IndexOf("4f1e") != -1)
                                  inlayCode = "4f1e";
                              else if (answer.StartsWith("48e1") || answer.IndexOf("48e1") != -1)
                                  inlayCode = "48e1";
                              else if (answer.StartsWith("48e7") || answer.IndexOf("48e7") != -1)
                                  inlayCode = "48e7";
                              else if (answer.StartsWith("4850") || answer.IndexOf("4850") != -1)
                                  inlayCode = "4850";
                              else if (answer.StartsWith("48e9") || answer.IndexOf("48e9") != -1)
                                  inlayCode = "48e9";
                              else if (answer.StartsWith("48d4") || answer.IndexOf("48d4") != -1)
                                  inlayCode = "48d4";
                              else if (answer.StartsWith("48d3") || answer.IndexOf("48d3") != -1)
                                  inlayCode = "48d3";
                              else if (answer.StartsWith("48fa") || answer.IndexOf("48fa") != -1)
                                  inlayCode = "48fa";
                              else if (answer.StartsWith("48f9") || answer.IndexOf("48f9") != -1)
                                  inlayCode = "48f9";
                              else if (answer.StartsWith("4f15") || answer.IndexOf("4f15") != -1)
                                  inlayCode = "4f15";
                              else if (answer.StartsWith("480c") || answer.IndexOf("480c") != -1)
                                  inlayCode = "480c";
                              else if (answer.StartsWith("4f97") || answer.IndexOf("4f97") != -1)
                                  inlayCode = "4f97";
                              else if (answer.StartsWith("48e0") || answer.IndexOf("48e0") != -1)
                                  inlayCode = "48e0";
                              else if (answer.StartsWith("4f1d") || answer.IndexOf("4f1d") != -1)
                                  inlayCode = "4f1d";
                              else if (answer.StartsWith("4f02") || answer.IndexOf("4f02") != -1)
                                  inlayCode = "4f02";
                              else if (answer.StartsWith("480b") || answer.IndexOf("480b") != -1)
                                  inlayCode = "480b";
                              else if (answer.StartsWith("48f4") || answer.IndexOf("48f4") != -1)
                                  inlayCode = "48f4";
                              else if (answer.StartsWith("48f8") || answer.IndexOf("48f8") != -1)
                                  inlayCode = "48f8";
                              else if (answer.StartsWith("4f24") || answer.IndexOf("4f24") != -1)
                                  inlayCode = "4f24";
                              else if (answer.StartsWith("4f40") || answer.IndexOf("4f40") != -1)
                                  inlayCode = "4f40";
                              else if (answer.StartsWith("4f18") || answer.IndexOf("4f18") != -1)
                                  inlayCode = "4f18";
                              else if (answer.StartsWith("4f21") || answer.IndexOf("4f21") != -1)
                                  inlayCode = "4f21";
                              else if (answer.StartsWith("48d5") || answer.IndexOf("48d5") != -1)
                                  inlayCode = "48d5";
                              else if (answer.StartsWith("4f26") || answer.IndexOf("4f26") != -1)
                                  inlayCode = "48d6";
                              else if (answer.StartsWith("48cf") || answer.IndexOf("48cf") != -1)
                                  inlayCode = "48d6";
                              else if (answer.StartsWith("48f2") || answer.IndexOf("48f2") != -1)
                                  inlayCode = "48d6";
                              else if (answer.StartsWith("48d8") || answer.IndexOf("48d8") != -1)
                                  inlayCode = "48f1";
                              else if (answer.StartsWith("48d9") || answer.IndexOf("48d9") != -1)
                                  inlayCode = "48f1";
                              else if (answer.StartsWith("4852") || answer.IndexOf("4852") != -1)
                                  inlayCode = "48f1";
                              else if (answer.StartsWith("4f1a") || answer.IndexOf("4f1a") != -1)
                                  inlayCode = "4f04";
                              else if (answer.StartsWith("48e6") || answer.IndexOf("48e6") != -1)
                                  inlayCode = "48e9";
                              else if (answer.StartsWith("48fd") || answer.IndexOf("48fd") != -1)
                                  inlayCode = "48e9";
                              else if (answer.StartsWith("4f2d") || answer.IndexOf("4f2d") != -1)
                                  inlayCode = "48e9";
                              else if (answer.StartsWith("48f3") || answer.IndexOf("48f3") != -1)
                                  inlayCode = "48d7";
                              else if (answer.StartsWith("4f29") || answer.IndexOf("4f29") != -1)
                                  inlayCode = "48d7";
                              else if (answer.StartsWith("4f2b") || answer.IndexOf("4f2b") != -1)
                                  inlayCode = "48d7";
                              else if (answer.StartsWith("4f17") || answer.IndexOf("4f17") != -1)
                                  inlayCode = "48f9";
                              else if (answer.StartsWith("4f2f") || answer.IndexOf("4f2f") != -1)
                                  inlayCode = "48f9";
                              else if (answer.StartsWith("48fb") || answer.IndexOf("48fb") != -1)
                                  inlayCode = "48f9";
                              else if (answer.StartsWith("4f41") || answer.IndexOf("4f41") != -1)
                                  inlayCode = "4f1e";
                              else if (answer.StartsWith("48ee") || answer.IndexOf("48ee") != -1)
                                  inlayCode = "4f22";
                              else if (answer.StartsWith("48d2") || answer.IndexOf("48d2") != -1)
                                  inlayCode = "4f22";
                              else if (answer.StartsWith("48ef") || answer.IndexOf("48ef") != -1)
                                  inlayCode = "4f24";
                              else if (answer.StartsWith("48da") || answer.IndexOf("48da") != -1)
                                  inlayCode = "4f24";
                              else if (answer.StartsWith("48ec") || answer.IndexOf("48ec") != -1)
                                  inlayCode = "48ea";
                              else if (answer.StartsWith("4f05") || answer.IndexOf("48f5") != -1)
                                  inlayCode = "48f5";
                              else if (answer.StartsWith("48dd") || answer.IndexOf("48dd") != -1)
                                  inlayCode = "48f5";
                              else if (answer.StartsWith("4f39") || answer.IndexOf("4f39") != -1)
                                  inlayCode = "48f5";
                              else if (answer.StartsWith("4f1c") || answer.IndexOf("4f1c") != -1)
                                  inlayCode = "48f5";
                              else if (answer.StartsWith("48e1") || answer.IndexOf("48e1") != -1)
                                  inlayCode = "48e1";
                              else if (answer.StartsWith("260050005931"))
                                  inlayCode = answer.Substring(2, 6);
                              else
                                  inlayCode = answer;
                              // Starting powers are chosen by substrings of inlayCode, and the
                              // default is read 22 and write 24. This block runs only when an
                              // inlay reply was read. Otherwise both powers stay at 22.
                              if (inlayCode.IndexOf("0199") != -1 || inlayCode.IndexOf("0984") != -1 || inlayCode.IndexOf("0300") != -1 || inlayCode.IndexOf("0421") != -1 || inlayCode.IndexOf("0437") != -1 || inlayCode.IndexOf("0428") != -1)
                              {
                                  readPower = 16;
                                  writePower = 16;
                              }
                              else if (inlayCode.IndexOf("0406") != -1)
                              {
                                  readPower = 15;
                                  writePower = 25;
                              }
                              else if (inlayCode.IndexOf("021A") != -1)
                              {
                                  readPower = 19;
                                  writePower = 24;
                              }
                              else
                              {
                                  readPower = 22;
                                  writePower = 24;
                              }
                          }
                          // The main loop's first pass always runs with workfrequency 0. The
                          // bottom of the loop switches it to 1 for one more pass.
                          workfrequency = 0;
                          statusform.ShowMessage("编辑码" + inlayCode);
                          // One-second pause so the inlayCode message stays visible before the
                          // printer check.
                          Thread.Sleep(1000);

                          // 检查
                          statusform.ShowMessage("检查：网络和打印机状态。");
                          // The printer must be ready again before the power search starts.
                          if (!Auxiliary.OwnerForm.CheckPrinterReady())
                              return;

                          // i is reused here as the counter for moveflag shifts on short labels,
                          // starting at 1 and allowed up to 3.
                          i = 1;
                          // Each pass sends a script, waits, reads RSSI and analyses it. A
                          // continue retries with changed settings and leaves workfrequency
                          // unchanged. Falling to the bottom either ends the loop (workfrequency
                          // 1) or starts the second pass. A missing RSSI reply also ends it.
                          while (true)
                          {
                              // 检查：挂起
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                              while (Auxiliary.OwnerForm.pausecalibration)
                              {
                                  statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                                  Thread.Sleep(500);
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              // Rebuilt on every pass because readPower, writePower, workfrequency
                              // and moveflag may have changed since the last script.
                              strparams = "建议参数:读" + readPower + "," + "写" + writePower + ",频道" + workfrequency + ",调整" + Auxiliary.workfrequency + ",调整" + moveflag;
                              statusform.ShowMessage(strmessage + "正在解析..." + strparams);
                              printerdata = System.Text.Encoding.Default.GetBytes("CLS\nREVERSE OFF,0,0,504,700\nCLEAR 1,1\nREM CUT\nINPUT OFF\nSET TEAR ON\nAUTODETECT ON\nGAP 3.0 mm,0.0 mm\nDENSITY 10\nDIRECTION 0,0\nDISPLAY 1\nCODEPAGE 936\nBINMODEN EXIT\nREM READP\nSET RFID " + moveflag.ToString("F0") + "\nSETSN REGETON,30,2\nSETSN DATA,2,\nSETSN ASCIICODETON\nSETSN POINT1,7,4\nSETSN POINT2,6,4\nSETSN TOTAL1,7,7\nSETSN TOTAL2,7,12\nSETSN START,0\nFREQUENCY " + Auxiliary.workfrequency.ToString() + "\nPOWERSETUP " + readPower + ";" + writePower + ";" + workfrequency + "\nPOWERANTENNA 1;2;3\nREM DEBUGON0\nTEST RFID\nREM READU001\nPRINT 1,1000\n\n");

                              sent = false;
                              if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                              {
                                  sent = PrinterClass.SendBytestoPrinterNoDriver(printerdevpath, printerdata, false);
                              }
                              else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                              {
                                  sent = PrinterClass.SendBytestoPrinterByNet(Auxiliary.OwnerForm.NetworkPrinterAddress, printerdata);
                              }
                              if (!sent)
                              {
                                  Auxiliary.OwnerForm.ShowLanguageMessage();
                                  return;
                              }

                              Thread.Sleep(500);

                              // 检查：挂起
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                              while (Auxiliary.OwnerForm.pausecalibration)
                              {
                                  statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                                  Thread.Sleep(500);
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              // 每个卷标验证次数
                              waitMs = 3000 + (int)((Auxiliary.OwnerForm.measuredLabelLength + Auxiliary.OwnerForm.measuredGapLength) * 500 * lengthFactor);
                              // The second pass waits longer. Example: label 50, gap 3, factor
                              // 0.85 give 3000 + 22525 = 25525 ms on the first pass and 3000 +
                              // 29282 = 32282 ms on the second.
                              if (workfrequency == 1)
                              {
                                  waitMs = 3000 + (int)((Auxiliary.OwnerForm.measuredLabelLength + Auxiliary.OwnerForm.measuredGapLength) * 650 * lengthFactor);
                              }
                              while (waitMs > 0)
                              {
                                  statusform.ShowMessage(strmessage + "正在校准 编辑码" + inlayCode + ",调整" + strparams + "  " + (int)(waitMs / 1000.0f + 0.5f) + "秒");
                                  Thread.Sleep(500);
                                  waitMs -= 500;

                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              // 检查：挂起
                              if (Auxiliary.OwnerForm.cancelcalibration)
                                  return;
                              while (Auxiliary.OwnerForm.pausecalibration)
                              {
                                  statusform.ShowMessage("------准备挂起,等待校准测试继续------");
                                  Thread.Sleep(500);
                                  if (Auxiliary.OwnerForm.cancelcalibration)
                                      return;
                              }

                              // 检查
                              statusform.ShowMessage("检查：网络和打印机状态。");
                              if (!Auxiliary.OwnerForm.CheckPrinterReady())
                                  return;

                              // Counts readings at or above 150 in this pass. It is adjusted below
                              // when a trailing run is discounted.
                              int successCount = 0;
                              answer = "";

                              if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                              {
                                  // RSSI read. USB uses a 5000 ms timeout and success is a return
                                  // of 0; network sends "|" with 10000 ms.
                                  if (ZMPCL.ZM_Get_UHF_RSSI_SN(1, 5, res, 5000, Auxiliary.OwnerForm.UsbPrinterSerial) == 0)
                                  {
                                      answer = res.ToString();
                                  }
                              }
                              else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                              {
                                  answer = Auxiliary.OwnerForm.ExchangeWithPrinter(Auxiliary.OwnerForm.NetworkPrinterAddress, "|", 10000);
                              }
                              // No RSSI reply stops the power search entirely. The method then
                              // finishes through the finally block with whatever settings were
                              // reached.
                              if (string.IsNullOrEmpty(answer)) // 没有读到RSSI数据结果
                              {
                                  break;
                              }
                              string rssires = answer.Replace("[v1]", "").Replace("[v2]", "").Replace("[v3]", "").Replace("[v4]", "");
                              // Without a ";;" separator there is nothing to analyse. The pass
                              // skips straight to the workfrequency switch at the bottom.
                              if (!string.IsNullOrEmpty(rssires) && rssires.IndexOf(";;") != -1)
                              {
                                  statusform.ShowCalibraRSSI(rssires);
                                  // Read after ShowCalibraRSSI has processed the data. It serves
                                  // as the fallback position when no long enough success run is
                                  // found.
                                  int readwriteposition = statusform.readwriteposition;
                                  // Splits only on exactly two semicolons that do not touch a
                                  // third, so ";;;" markers stay inside a piece, and empty pieces
                                  // are dropped. Example: "a;;b;;;paperlen:c" becomes ["a",
                                  // "b;;;paperlen:c"].
                                  Auxiliary.OwnerForm.rssiReadings = Array.FindAll(System.Text.RegularExpressions.Regex.Split(rssires, "(?<!;);;(?!;)"), piece => piece.Length > 0);
                                  // The first piece may carry a prefix ending in ";;;paperlen:".
                                  // Only the text after that marker is kept as the first reading.
                                  if (Auxiliary.OwnerForm.rssiReadings[0].IndexOf(";;;paperlen:") != -1)
                                  {
                                      string[] tmp = Auxiliary.OwnerForm.rssiReadings[0].Split(new string[] { ";;;paperlen:" }, StringSplitOptions.None);
                                      Auxiliary.OwnerForm.rssiReadings[0] = tmp[1];
                                  }
                                  int j, maxsucceedcount = 0, continuecount = 0;
                                  DataTable dt = new DataTable();
                                  dt.Columns.Add("startpos");
                                  dt.Columns.Add("endpos");
                                  dt.Columns.Add("readpower");
                                  dt.Columns.Add("writepower");
                                  // The last piece is left out of the scan because it may hold the
                                  // trailing marker, which is examined separately further down.
                                  int all = Auxiliary.OwnerForm.rssiReadings.Length - 1;
                                  // Scans readings in order. Values below 0 or above 255 become 0,
                                  // values under 150 count as failures, and runs of four or more
                                  // successes are stored as rows. The endpos column holds the run
                                  // length, not an end index.
                                  for (j = 0; j < all; j++)
                                  {
                                      // 依次累计连续成功的
                                      int reading;
                                      reading = int.Parse(Auxiliary.OwnerForm.rssiReadings[j]);
                                      if (reading < 0)
                                          reading = 0;
                                      if (reading > 255)
                                          reading = 0;
                                      if (reading < 150)
                                      {
                                          if (continuecount > 0 && continuecount > 3)
                                          {
                                              // The run ended at the previous reading, so it
                                              // started at j − continuecount. Example: readings
                                              // 10,200,200,200,200,10 give, at j = 5, a row with
                                              // start 1 and length 4.
                                              int start = j - continuecount;
                                              // 截取成功的距离
                                              dt.Rows.Add(new object[] { start, continuecount, readPower, writePower });
                                          }
                                          continuecount = 0;
                                      }
                                      else
                                      {
                                          ++successCount;
                                          ++continuecount;
                                          if (maxsucceedcount < continuecount)
                                              maxsucceedcount = continuecount;
                                      }
                                      // Flushes a run still open at the last scanned reading,
                                      // since no later failure will close it. Its start is j + 1 −
                                      // continuecount.
                                      if (j == all - 1 && reading > 0)
                                      {
                                          if (continuecount > 3)
                                          {
                                              int start = j + 1 - continuecount;
                                              // 截取成功的距离
                                              dt.Rows.Add(new object[] { start, continuecount, readPower, writePower });
                                          }
                                      }
                                  }
                                  // Required success count scales with label length: 70 percent
                                  // normally, 60 percent under 30, 40 percent over 100. Example:
                                  // label 50 needs more than 35 successes.
                                  int minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.7f);
                                  if (Auxiliary.OwnerForm.measuredLabelLength < 30)
                                  {
                                      minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.6f);
                                  }
                                  else if (Auxiliary.OwnerForm.measuredLabelLength > 100)
                                  {
                                      minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.4f);
                                  }

                                  // With no qualifying run, the second pass raises both powers by
                                  // the current steps and retries. The first pass resets
                                  // Auxiliary.workfrequency from 9 to 1 and retries. Otherwise it
                                  // falls through with mid taken from readwriteposition.
                                  if (dt.Rows.Count == 0)
                                  {
                                      if (workfrequency == 1)
                                      {
                                          readPower += Auxiliary.readpowerstep;
                                          writePower += Auxiliary.writepowerstep;
                                          continue;
                                      }
                                      else if (Auxiliary.workfrequency == 9)
                                      {
                                          Auxiliary.workfrequency = 1;
                                          workfrequency = 0;
                                          continue;
                                      }
                                  }
                                  else if (dt.Rows.Count == 1)
                                  {
                                  }
                                  else if (dt.Rows.Count == 2)
                                  {
                                      // 可能1标签被别的标尺标签干扰反射没处理掉
                                      // 只有一头大于判定失败值其他都是失败的
                                      int start1 = Convert.ToInt32(dt.Rows[1]["startpos"]);
                                      // With exactly two runs where the second reaches the end of
                                      // the scan, only the first run's length counts as success.
                                      // The threshold is relaxed to 50 percent, or 40 percent
                                      // under 30.
                                      int len1 = Convert.ToInt32(dt.Rows[1]["endpos"]);
                                      if (start1 + len1 >= all - 1)
                                      {
                                          successCount = Convert.ToInt32(dt.Rows[0]["endpos"]);
                                          minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.5f);
                                          if (Auxiliary.OwnerForm.measuredLabelLength < 30)
                                          {
                                              minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.4f);
                                          }
                                      }
                                  }
                                  else
                                  {
                                      // 可能1标签被别的标尺标签干扰反射没处理掉
                                      // 只有一头大于判定失败值其他都是失败的
                                      int start1 = Convert.ToInt32(dt.Rows[dt.Rows.Count - 1]["startpos"]);
                                      // With three or more runs, a final run that reaches the end
                                      // is subtracted from successCount and the default thresholds
                                      // are reapplied.
                                      int len1 = Convert.ToInt32(dt.Rows[dt.Rows.Count - 1]["endpos"]);
                                      if (start1 + len1 >= all - 1)
                                      {
                                          successCount -= len1;
                                          minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.7f);
                                          if (Auxiliary.OwnerForm.measuredLabelLength < 30)
                                          {
                                              minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.6f);
                                          }
                                          else if (Auxiliary.OwnerForm.measuredLabelLength > 100)
                                          {
                                              minSuccessCount = (int)(Auxiliary.OwnerForm.measuredLabelLength * 0.4f);
                                          }
                                      }
                                  }

                                  // The reading position is the midpoint of the first run longer
                                  // than 5. Example: start 10 and length 20 give mid 20. A run
                                  // cannot produce 0 here, so 0 means none qualified and
                                  // readwriteposition is used.
                                  int mid = 0;
                                  for (int i1 = 0; i1 < dt.Rows.Count; i1++)
                                  {
                                      int start1 = Convert.ToInt32(dt.Rows[i1]["startpos"]);
                                      int len1 = Convert.ToInt32(dt.Rows[i1]["endpos"]);
                                      if (len1 > 5)
                                      {
                                          mid = start1 + len1 / 2;
                                          break;
                                      }
                                  }
                                  if (mid == 0)
                                      mid = readwriteposition;

                                  // Success ratio against label length, as a float.
                                  // measuredLabelLength is at least 3 after the feed loop, so the
                                  // divisor is non-zero. Example: 40 successes on a 50 mm label
                                  // give 80.0.
                                  float percent = 100 * successCount / Auxiliary.OwnerForm.measuredLabelLength;
                                  statusform.ShowMessage(strmessage + "正在解析 编辑码" + inlayCode + "  比率" + percent.ToString("F1") + "% 截取段次" + dt.Rows.Count + " 最长值" + maxsucceedcount + "秒");
                                  statusform.ShowRFIDResultMessage("识读结果:编辑码" + inlayCode + "  比率" + percent.ToString("F1") + "% 截取段次" + dt.Rows.Count + " 最长值" + maxsucceedcount + "\r\n当时读写头位置:" + readwriteposition + "   爆卷码定位识别位置:" + mid + "秒数\r\n\r\n");
                                  Thread.Sleep(2000);
                                  // On the first pass, a ratio under 10 percent raises both powers
                                  // by 1 and repeats that pass.
                                  if (workfrequency == 0 && percent < 10)
                                  {
                                      ++readPower;
                                      ++writePower;
                                      continue;
                                  }
                                  // A ratio over 100 percent sets both steps to 3 and lowers the
                                  // powers. It retries while readPower stays above 3, otherwise it
                                  // restores the powers and carries on.
                                  if (percent > 100)
                                  {
                                      Auxiliary.readpowerstep = 3;
                                      Auxiliary.writepowerstep = 3;
                                      readPower -= Auxiliary.readpowerstep;
                                      writePower -= Auxiliary.writepowerstep;
                                      if (readPower > 3)
                                          continue;
                                      readPower += Auxiliary.readpowerstep;
                                      writePower += Auxiliary.writepowerstep;
                                  }
                                  else if (successCount > minSuccessCount)
                                  {
                                      if (readPower > 15)
                                      {
                                          Auxiliary.readpowerstep = 2;
                                          Auxiliary.writepowerstep = 2;
                                          readPower -= Auxiliary.readpowerstep;
                                          writePower -= Auxiliary.writepowerstep;
                                          if (readPower > 3)
                                              continue;
                                          readPower += Auxiliary.readpowerstep;
                                          writePower += Auxiliary.writepowerstep;
                                      }
                                      else if (readPower > 3)
                                      {
                                          Auxiliary.readpowerstep = 1;
                                          Auxiliary.writepowerstep = 1;
                                          readPower -= Auxiliary.readpowerstep;
                                          writePower -= Auxiliary.writepowerstep;
                                          if (readPower > 3)
                                              continue;
                                          readPower += Auxiliary.readpowerstep;
                                          writePower += Auxiliary.writepowerstep;
                                      }
                                  }

                                  // The position logic below runs only when the last split piece
                                  // carries the ";;;paperlen:" marker.
                                  string tmp1 = Auxiliary.OwnerForm.rssiReadings[Auxiliary.OwnerForm.rssiReadings.Length - 1];
                                  if (tmp1.IndexOf(";;;paperlen:") != -1)
                                  {
                                      tmp1 = tmp1.Split(new string[] { ";;;paperlen:" }, StringSplitOptions.None)[0].Replace(";;;", "");
                                      int currentMid = mid;
                                      // On the second pass, a recorded calibrationIndex that
                                      // differs from this mid by more than 10 lowers power and
                                      // retries while readPower stays above 3. Otherwise this mid
                                      // becomes the recorded index.
                                      if (workfrequency == 1 && Auxiliary.OwnerForm.calibrationIndex != 0 && Math.Abs(Auxiliary.OwnerForm.calibrationIndex - currentMid) > 10)
                                      {
                                          readPower -= Auxiliary.readpowerstep;
                                          writePower -= Auxiliary.writepowerstep;
                                          if (readPower > 3)
                                              continue;
                                      }
                                      else
                                      {
                                          Auxiliary.OwnerForm.calibrationIndex = currentMid;
                                      }

                                      // A short label (under 40) read past its half is handled by
                                      // shifting moveflag to 12 + i × (label / 3) and restarting
                                      // at workfrequency 0, at most three times. Example: label 30
                                      // gives 22, then 32, then 42.
                                      if (Auxiliary.OwnerForm.measuredLabelLength < 40 && currentMid > Auxiliary.OwnerForm.measuredLabelLength / 2)
                                      {
                                          if (i <= 3)
                                          {
                                              moveflag = 12 + i * (int)(Auxiliary.OwnerForm.measuredLabelLength / 3);
                                              workfrequency = 0;
                                              ++i;
                                              continue;
                                          }
                                      }
                                      else
                                      {
                                          // Any run that covers moveflag with 3 readings to spare
                                          // on each side gets a print command. Example: moveflag
                                          // 12 needs a run starting at 9 or earlier and reaching
                                          // 15 or beyond. Several matching runs send the command
                                          // several times.
                                          for (int i1 = 0; i1 < dt.Rows.Count; i1++)
                                          {
                                              int start1 = Convert.ToInt32(dt.Rows[i1]["startpos"]);
                                              int len1 = Convert.ToInt32(dt.Rows[i1]["endpos"]);
                                              // 找到目标了
                                              if (start1 + len1 >= moveflag + 3 && start1 <= moveflag - 3)
                                              {
                                                  // Text command carrying moveflag, sent as raw bytes
                                                  // in the default encoding.
                                                  string command = "#192RG30,0,425,80,80,3,\"识读起点" + moveflag.ToString("F0") + "\"\r\n\r\n";
                                                  printerdata = System.Text.Encoding.Default.GetBytes(command);
                                                  if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.UsbPrinterSerial))
                                                  {
                                                      sent = PrinterClass.SendBytestoPrinterNoDriver(printerdevpath, printerdata, false);
                                                  }
                                                  else if (!string.IsNullOrEmpty(Auxiliary.OwnerForm.NetworkPrinterAddress))
                                                  {
                                                      // The network path here uses a new ZMNetClass with a
                                                      // 5000 ms timeout. The send result is not examined.
                                                      ZMNetClass net = new ZMNetClass();
                                                      sent = net.SendBytestoPrinterByNet(Auxiliary.OwnerForm.NetworkPrinterAddress, printerdata, 5000);
                                                  }

                                                  Thread.Sleep(500);
                                              }
                                          }
                                      }
                                  }
                              }
                              // A completed pass with workfrequency 1 ends the search. After the
                              // first pass, the switch to 1 starts the second pass with the
                              // current settings.
                              if (workfrequency != 0)
                                  break;
                              workfrequency = 1;
                          }
                      }
                      finally
                      {
                          // The status form is closed only while it still exists. ShowResult runs
                          // on every exit, including cancel, printer failures and the
                          // three-attempt measurement failure.
                          if (statusform != null && !statusform.IsDisposed)
                              statusform.CloseForm();
                          // 显示校准结果
                          Auxiliary.OwnerForm.ShowResult();
                      }

                  }
      }
  }
}
