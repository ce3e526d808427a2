/*
 * Runs one calibration pass against the selected printer, reached either through the ZMPCL calls
 * by USB serial or by text commands sent to a network address. The serial wins when both are set.
 * It first requests a spectrum scan, parses the reply into calibrationLevel, Threshold and a list
 * of readings, draws those readings into calibrationBitmap and passes them to
 * CalculateSizeFromReadings. When isReady is set it goes on to an optional tag-state check, then
 * an RSSI scan drawn by DrawReadingsChart with warnings based on its counters, and, on the first
 * model tab, an inlay query whose reply is turned into a display name and reported back to the
 * printer. Form fields such as baselineReadings, rssiReadings, measuredLabelLength,
 * measuredGapLength and lastInlayResult carry results between these steps and out to the rest of
 * the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Drawing2D;

namespace RFIDCalibration
{
	public partial class RFIDCalibrationForm : Form
	{
        /// <summary>
        /// Sets control properties directly, so it has to run on the UI thread. Each printer
        /// exchange blocks until it returns or its timeout expires; the timeout arguments range
        /// from 1000 to 10000.
        /// </summary>
        void ReadTagsAndPrint()
        {
            // Holds the user-facing error text, chosen by the CommonClass.LabelSoftLanguage
            // prefix: en, de and ru get their own text and any other value gets the Chinese text.
            string message = "";
            // The tabs, options and save/export buttons stay disabled for the whole pass. The
            // finally block re-enables them on every early return and on any exception.
            mainTabs.Enabled = false;
            OptionsGroup.Enabled = false;
            SaveButton.Enabled = false;
            ExportButton.Enabled = false;
            try
            {
                // On the USB path this one buffer receives the spectrum reply and, later, the
                // tag-state and RSSI replies.
                StringBuilder str = new StringBuilder(1000000);
                string strresult = "";
                // Starts at -1 and is assigned only by the USB calls, so a failed network exchange
                // shows -1 as the error code in the messages below.
                int nResult = -1;
                // The USB serial is checked first and the network address only when the serial is
                // empty. With neither set, strresult stays empty and the spectrum-failure message
                // is shown.
                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    CommonClass.saveToDebugFile("1. 使用SN扫描TAG上的频谱。");
                    nResult = ZMPCL.ZM_Get_DectAD_SN(1, 5, str, 10000, UsbPrinterSerial);
                    // The reply is copied only when the call returns 0. Any other code leaves
                    // strresult empty and is shown in the failure message.
                    if (nResult == 0)
                    {
                        strresult = str.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    CommonClass.saveToDebugFile("1. 使用网络打印扫描TAG上的频谱。" + NetworkPrinterAddress);
                    // Sends the spectrum command as CRLF-terminated text and takes the returned
                    // string as the reply. An empty reply leads to the same failure branch as the
                    // USB path.
                    strresult = ExchangeWithPrinter(NetworkPrinterAddress, "~PS.DectAD,5\r\n", 10000);
                    CommonClass.saveToDebugFile("1. 结果:" + strresult);
                }
                if (!string.IsNullOrEmpty(strresult))
                {
                    // Strips the scan-data and start-scanning banners and every "OK" and "ON"
                    // substring, wherever they occur, before the reply is parsed.
                    strresult = strresult.Replace("扫描数据:", "").Replace("开始扫描...", "").Replace("OK", "").Replace("ON", "");
                    // testResult keeps the cleaned reply even when the parsing below finds none of
                    // its sections.
                    testResult = strresult;
                    // The expected layout is a spectrum section, then the details marker, then a
                    // data section. Without the details marker nothing is parsed or drawn, and the
                    // method moves straight on to the isReady checks.
                    if (strresult.IndexOf("详细信息:") != -1)
                    {
                        string[] splitdata = strresult.Split(new string[] { "详细信息:" }, StringSplitOptions.RemoveEmptyEntries);
                        if (splitdata.Length > 1)
                        {
                            if (splitdata[1].IndexOf("数据:") != -1)
                            {
                                // Takes the text after the data marker and splits it on commas,
                                // dropping empty pieces; the first two fields are the level and
                                // the threshold. For example "数据:3,150" gives calibrationLevel 3
                                // and Threshold 150. Convert.ToInt32 throws on non-numeric text,
                                // and that exception leaves the method.
                                string[] infoFields = splitdata[1].Split(new string[] { "数据:" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                calibrationLevel = Convert.ToInt32(infoFields[0]);
                                Threshold = Convert.ToInt32(infoFields[1]);
                            }
                            // The part before the details marker carries the readings after the
                            // spectrum marker.
                            if (splitdata[0].IndexOf("频谱") != -1)
                            {
                                // Splitting with StringSplitOptions.None keeps empty pieces, so
                                // entry positions stay aligned with reading positions. For example
                                // "频谱12,15,20," yields four entries, the last one empty.
                                string[] spectrumReadings = splitdata[0].Split(new string[] { "频谱" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "," }, StringSplitOptions.None);
                                // The last entry is left out of the count, which drops the empty
                                // piece a trailing comma leaves. In the example above nlength is
                                // 3.
                                int nlength = spectrumReadings.Length - 1;
                                int pictureHeight = 1024;
                                int labelLengthMm = 0;
                                try
                                {
                                    // Converts a count of dots to millimetres, rounding half up.
                                    // For example, with Dpi 203 there are 203 / 25.4 ≈ 7.99 dots
                                    // per mm, so 800 readings give 100.1 + 0.5, which truncates to
                                    // 100 mm. Any exception here is swallowed so the chart is
                                    // still drawn.
                                    labelLengthMm = (int)(nlength / (Dpi / 25.4f) + 0.5f);
                                    autoDetectLabel.Text = labelLengthMm.ToString() + "mm";
                                }
                                catch
                                {

                                }
                                // The scan uses the same Length - 1 bound, so the trailing entry
                                // never reaches int.Parse. An empty or non-numeric entry anywhere
                                // else throws.
                                int minHeight = 1024;
                                int maxHeight = 0;
                                for (int i = 0; i < spectrumReadings.Length - 1; i++)
                                {
                                    if (minHeight > int.Parse(spectrumReadings[i]))
                                    {
                                        minHeight = int.Parse(spectrumReadings[i]);
                                    }
                                    if (maxHeight < int.Parse(spectrumReadings[i]))
                                    {
                                        maxHeight = int.Parse(spectrumReadings[i]);
                                    }
                                }
                                // The height covers exactly the value range. For readings 12, 15
                                // and 20, min is 12 and max is 20, giving a height of 9 pixels.
                                pictureHeight = maxHeight - minHeight + 1;
                                // Each reading gets one pixel column. A reply with no readings
                                // gives width 0, and the Bitmap constructor then throws; the
                                // finally block still re-enables the controls.
                                calibrationBitmap = new Bitmap(nlength, pictureHeight);
                                Graphics g = Graphics.FromImage(calibrationBitmap);
                                // A light gray background with a 30-pixel steel-blue strip down
                                // the left edge behind the scale ticks.
                                g.Clear(Color.LightGray);
                                using (SolidBrush sb = new SolidBrush(Color.SteelBlue))
                                {
                                    g.FillRectangle(sb, 0, 0, 30, calibrationBitmap.Height);
                                }
                                // The font size follows the bitmap height in 100-pixel bands: a
                                // height of 200 gives 6 and anything from 450 up gives 12.
                                int fontSize = 12;
                                if (calibrationBitmap.Height < 150)
                                {
                                    fontSize = 5;
                                }
                                else if (calibrationBitmap.Height < 250)
                                {
                                    fontSize = 6;
                                }
                                else if (calibrationBitmap.Height < 350)
                                {
                                    fontSize = 8;
                                }
                                else if (calibrationBitmap.Height < 450)
                                {
                                    fontSize = 10;
                                }
                                else
                                {
                                    fontSize = 12;
                                }
                                Font textFont = new Font("Tahoma", fontSize);
                                // Draws 24 evenly spaced ticks labelled 0 to 23, with tick 0 at
                                // the bottom edge. For example, with a height of 240 the spacing
                                // is 10 and tick 5 sits at y 190. Each label is drawn at x 30,
                                // raised by the font size.
                                float lineSpacing = calibrationBitmap.Height / 24.0f;
                                for (int i = 0; i < 24; i++)
                                {
                                    float lineY = calibrationBitmap.Height - i * lineSpacing;
                                    PointF p1 = new PointF(0, lineY);
                                    PointF p2 = new PointF(25, lineY);
                                    g.DrawLine(Pens.Black, p1, p2);
                                    g.DrawString(Convert.ToString(i), textFont, Brushes.Black, new PointF(30, lineY - fontSize));
                                }
                                textFont.Dispose();

                                // Joins each pair of neighbouring readings with a 3-pixel line,
                                // using the reading index as x. The last segment ends at x nlength
                                // - 1.
                                Pen myPen = new Pen(Color.Black, 3);
                                for (int i = 0; i < nlength - 1; i++)
                                {
                                    // Flips values so higher readings sit nearer the top. With min
                                    // 12 and height 9, a reading of 20 maps to y 1 and a reading
                                    // of 15 to y 6.
                                    int starty = pictureHeight - (int.Parse(spectrumReadings[i]) - minHeight);
                                    int endy = pictureHeight - (int.Parse(spectrumReadings[i + 1]) - minHeight);
                                    g.DrawLine(myPen, i, starty, i + 1, endy);
                                }
                                myPen.Dispose();
                                // A Threshold of -1 means no line is drawn. Threshold is a form
                                // field, so when the reply had no data section the line uses
                                // whatever value it held before.
                                if (Threshold != -1)
                                {
                                    Pen thresholdPen = new Pen(Color.Red, 3);
                                    // Uses the same mapping as the readings: a threshold of 16
                                    // with min 12 and height 9 gives a red line across the full
                                    // width at y 5.
                                    g.DrawLine(thresholdPen, 0, pictureHeight - (Threshold - minHeight), nlength, pictureHeight - (Threshold - minHeight));
                                    thresholdPen.Dispose();
                                }
                                // The caption size is a tenth of the height. A bitmap under 10
                                // pixels tall gives 0, which is replaced by 10 because a zero-size
                                // Font cannot be created.
                                int curFont = calibrationBitmap.Height / 10;
                                if (curFont <= 0)
                                {
                                    curFont = 10;
                                }
                                Font labelFont = new Font("Tahoma", curFont);
                                // en switches to Arial and de to Comic Sans; all other languages
                                // keep Tahoma. The old font is disposed before each replacement.
                                if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                                {
                                    labelFont.Dispose();
                                    labelFont = new Font("Arial", curFont);
                                }
                                else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                                {
                                    labelFont.Dispose();
                                    labelFont = new Font("Comic Sans", curFont);
                                }
                                // Writes gapLabel's current text near the bottom-left, 50 pixels
                                // in and curFont + 20 pixels above the bottom edge.
                                g.DrawString(gapLabel.Text, labelFont, Brushes.Black, new PointF(50, calibrationBitmap.Height-curFont-20));
                                labelFont.Dispose();
                                g.Dispose();
                                // The Graphics object is disposed first, so the bitmap is finished
                                // before the picture box shows it.
                                chartPictureBox.Image = calibrationBitmap;
                                // baselineReadings keeps the whole split array, including the
                                // trailing empty entry.
                                baselineReadings = spectrumReadings;
                                // Both measurements come back by ref. The distance text is updated
                                // only when both exceed 2; otherwise authorLabel keeps its earlier
                                // text.
                                CalculateSizeFromReadings(spectrumReadings, ref measuredLabelLength, ref measuredGapLength);
                                if (measuredLabelLength > 2 && measuredGapLength > 2)
                                {
                                    if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                                    {
                                        authorLabel.Text = "Recognition distance:" + measuredLabelLength.ToString() + " (+/- "+ measuredGapLength.ToString()+"m)";
                                    }
                                    else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                                    {
                                        authorLabel.Text = "Erkennungsabstand:" + measuredLabelLength.ToString() + " (+/- " + measuredGapLength.ToString() + "m)";
                                    }
                                    else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                                    {
                                        authorLabel.Text = "Дальность распознавания:" + measuredLabelLength.ToString() + " (+/- " + measuredGapLength.ToString() + "m)";
                                    }
                                    else
                                    {
                                        authorLabel.Text = "识读距离:" + measuredLabelLength.ToString() + " (+/- " + measuredGapLength.ToString() + "m)";
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Shown when no spectrum reply was received. The pass ends here, and the ready
                    // checks never run.
                    if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                    {
                        message = "Scan read spectrum failed!Error:";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                    {
                        message = "Das Abscannen des Lesespektrums ist fehlgeschlagen!Error:";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                    {
                        message = "Ошибка сканирования спектра чтения!Error:";
                    }
                    else
                    {
                        message = "扫描读取频谱失败！Error:";
                    }
                    MessageBox.Show(message + nResult.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // When isReady is false the method ends after the spectrum chart.
                if (isReady)
                {
                    // The tag-state check runs only when the step label's text ends with the
                    // Chinese word for label.
                    if (stepLabel.Text.EndsWith("标签"))
                    {
                        strresult = "";
                        if (!string.IsNullOrEmpty(UsbPrinterSerial))
                        {
                            CommonClass.saveToDebugFile("1. 使用SN扫描TAG信号。");
                            // Reuses the same buffer as the spectrum call. The USB timeout here is
                            // 1000, against 3000 on the network path.
                            nResult = ZMPCL.ZM_GetUHFRfidStateMul(1, UsbPrinterSerial, 7, str, 1000);
                            if (nResult == 0)
                            {
                                strresult = str.ToString();
                            }
                        }
                        else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                        {
                            CommonClass.saveToDebugFile("1. 使用网络打印扫描TAG信号。" + NetworkPrinterAddress);
                            strresult = ExchangeWithPrinter(NetworkPrinterAddress, "~PS.StateMul,7\r\n", 3000);
                            CommonClass.saveToDebugFile("5. 结果:" + strresult);
                        }
                        // A reply without a comma counts as a failed scan, and the message shows
                        // nResult, which is -1 on the network path.
                        if (!string.IsNullOrEmpty(strresult) && strresult.IndexOf(",") != -1)
                        {
                            strresult = strresult.Replace("扫描数据:", "").Replace("开始扫描...", "").Replace("OK", "").Replace("ON", "");
                            string[] stateFields = strresult.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            // Fewer than three fields skips the check silently and continues to
                            // the RSSI scan.
                            if (stateFields.Length > 2)
                            {
                                string[] slresult = {
                                                "未知状态",
                                                "标签放置正常(天线1)",
                                                "标签放置正常(天线2)",
                                            };
                                // Fields 1 and 2 are compared. The check fails only when field 2
                                // is positive and differs from field 1, and field 2 minus one
                                // picks the detail text; a reply "x,2,1" fails and shows the first
                                // entry. int.Parse throws on non-numeric fields.
                                int nhxcount = int.Parse(stateFields[1]);
                                int nhdcount = int.Parse(stateFields[2]);
                                if (nhdcount > 0 && nhxcount != nhdcount)
                                {
                                    if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                                    {
                                        message = "Label check failed Failure Code:*";
                                    }
                                    else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                                    {
                                        message = "Überprüfung des Labels fehlgeschlagen Fehlercode:*";
                                    }
                                    else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                                    {
                                        message = "Проверка этикетки не пройдена ErrorCode:*";
                                    }
                                    else
                                    {
                                        message = "标签检测失败 Failure Code:*";
                                    }
                                    MessageBox.Show(message + slresult[nhdcount - 1], "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            
                            if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                            {
                                message = "failed to scan label signal!Error:";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                            {
                                message = "Scannen des Label-Signals fehlgeschlagen!Error:";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                            {
                                message = "Ошибка сканирования сигналаError:";
                            }
                            else
                            {
                                message = "扫描标签信号失败！Error:";
                            }
                            MessageBox.Show(message + nResult.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // Clears the previous reply so a failed RSSI exchange cannot reuse tag-state
                    // text.
                    strresult = "";
                    if (!string.IsNullOrEmpty(UsbPrinterSerial))
                    {
                        CommonClass.saveToDebugFile("1. 使用SN扫描标签上的14443A。");
                        nResult = ZMPCL.ZM_Get_UHF_RSSI_SN(1, 5, str, 5000, UsbPrinterSerial);
                        if (nResult == 0)
                        {
                            strresult = str.ToString();
                        }
                    }
                    else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                    {
                        CommonClass.saveToDebugFile("1. 使用网络打印扫描TAG上的频谱。" + NetworkPrinterAddress);
                        strresult = ExchangeWithPrinter(NetworkPrinterAddress, "~PS.RSSI,5\r\n", 10000);
                        CommonClass.saveToDebugFile("1. 结果:" + strresult);
                    }
                    // An empty RSSI reply ends the method with no message, and the inlay step is
                    // skipped.
                    if (string.IsNullOrEmpty(strresult))
                    {
                        return;
                    }
                    string rssiText = strresult.Replace("扫描数据:", "").Replace("开始扫描...", "").Replace("OK", "").Replace("ON", "");
                    // The cleaned reply is shown as-is, whether or not it parses.
                    ContentTextBox.Text = rssiText;
                    if (!string.IsNullOrEmpty(rssiText) && rssiText.IndexOf(",") != -1)
                    {
                        // Unlike the spectrum split, this one drops empty pieces, so a trailing
                        // comma adds no entry. rssiReadings is a form field and keeps these values
                        // after the method returns.
                        rssiReadings = rssiText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        // The first entry may still carry the spectrum marker; only the text after
                        // it is kept, so "频谱45" becomes "45".
                        if (rssiReadings[0].IndexOf("频谱") != -1)
                        {
                            string[] parts = rssiReadings[0].Split(new string[] { "频谱" }, StringSplitOptions.None);
                            rssiReadings[0] = parts[1];
                        }
                        // DrawReadingsChart fills these counters by ref. errorNumber is then
                        // displayed as the maximum RSSI and maxErrorNumber as the minimum.
                        int errorNumber = 0;
                        int maxErrorNumber = 0;
                        int currentErrorNumber = 0;
                        // Overwrites the value CalculateSizeFromReadings produced with the RSSI
                        // reading count; 60 entries give 60. It is shown as a distance in mm only
                        // when measuredGapLength equals 0.08f.
                        measuredLabelLength = rssiReadings.Length;
                        Bitmap canvas = new Bitmap(logoPictureBox.Width, logoPictureBox.Height);
                        // The old image is disposed only after the new one is assigned, so the
                        // picture box never holds a disposed image. The canvas is disposed once
                        // the chart has been built from it.
                        Image previous = logoPictureBox.Image;
                        logoPictureBox.Image = DrawReadingsChart(canvas, ref errorNumber, ref maxErrorNumber, ref currentErrorNumber, 0);
                        previous?.Dispose();
                        canvas.Dispose();
                        if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                        {
                            if (measuredGapLength == 0.08f)
                            {
                                authorLabel.Text = "Test distance:" + measuredLabelLength.ToString() + "mm";
                            }
                            maxrlabel.Text = "Maximum RSSI:" + errorNumber.ToString();
                            idLabel.Text = "Minimum RSSI:" + maxErrorNumber.ToString() + "mm";
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                        {
                            if (measuredGapLength == 0.08f)
                            {
                                authorLabel.Text = "Testabstand:" + measuredLabelLength.ToString() + "mm";
                            }
                            maxrlabel.Text = "Maximaler RSSI:" + errorNumber.ToString();
                            idLabel.Text = "Minimaler RSSI:" + maxErrorNumber.ToString() + "mm";
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                        {
                            if (measuredGapLength == 0.08f)
                            {
                                authorLabel.Text = "Тестовое расстояние:" + measuredLabelLength.ToString() + "mm";
                            }
                            maxrlabel.Text = "Макс. RSSI:" + errorNumber.ToString();
                            idLabel.Text = "Мин. RSSI:" + maxErrorNumber.ToString() + "mm";
                        }
                        else
                        {
                            if (measuredGapLength == 0.08f)
                            {
                                authorLabel.Text = "测试距离:" + measuredLabelLength.ToString() + "mm";
                            }
                            maxrlabel.Text = "最大RSSI:" + errorNumber.ToString();
                            idLabel.Text = "最小RSSI:" + maxErrorNumber.ToString() + "mm";
                        }
                        // Warns when errorNumber exceeds 3.
                        if (errorNumber != 0 && errorNumber > 3)
                        {
                            
                            if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                            {
                                message = "The maximum value of RSSI is greater than -30 dB, which may cause the RFID tag to fail to verify correctly.";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                            {
                                message = "Der maximale RSSI-Wert ist größer als -30 dB, wodurch der RFID-Tag möglicherweise nicht korrekt überprüft wird.";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                            {
                                message = "Максимальное значение RSSI превышает -30 дБ, что может привести к неправильной проверке метки RFID.";
                            }
                            else
                            {
                                message = "RSSI的最大值大于-30dB，有可能RFID标签写入校验不正确。";
                            }
                            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // Independent of the previous warning, so both can appear in one pass; for
                        // example errorNumber 5 with maxErrorNumber 1 shows both.
                        if (errorNumber > 0 && maxErrorNumber < 3)
                        {
                            if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                            {
                                message = "The minimum value of RSSI is less than 3mm, and the RFID tag maybe not work.";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                            {
                                message = "Der RSSI-Mindestwert beträgt weniger als 3 mm und der RFID-Tag funktioniert möglicherweise nicht.";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                            {
                                message = "Минимальное значение RSSI составляет менее 3 мм, и RFID-метка может не работать.";
                            }
                            else
                            {
                                message = "RSSI的最小值小于3mm，有可能RFID标签不能工作。";
                            }
                            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        
                    }
                    
                    // The inlay step runs only on model tab 0, even when the RSSI reply had no
                    // comma. Any other tab clears the note.
                    if (ModelTabIndex == 0)
                    {
                        strresult = "";
                        // A tag count of zero shows a prompt and returns before any query is sent.
                        if (UpDownPosition.Value == 0)
                        {
                            if (CommonClass.LabelSoftLanguage.StartsWith("en"))
                            {
                                noteLabel.Text = "Please enter the number of tags!";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("de"))
                            {
                                noteLabel.Text = "Bitte geben Sie die Anzahl der Tags ein!";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("ru"))
                            {
                                noteLabel.Text = "Введите номер тега!";
                            }
                            else
                            {
                                noteLabel.Text = "请输入Tag数量！";
                            }
                            return;
                        }
                        else if (!string.IsNullOrEmpty(UsbPrinterSerial)) //SN方式寻卡
                        {
                            // Uses a fresh builder. Success is judged by the builder holding text,
                            // not by the return code.
                            StringBuilder builder = new StringBuilder();
                            CommonClass.saveToDebugFile("1. 使用SN获取14443A标签UID。");
                            nResult = ZMPCL.ZM_Get_DectInlay_SN(1, 8, builder, 2000, UsbPrinterSerial);
                            if (builder.Length > 0)
                            {
                                strresult = builder.ToString();
                            }

                        }
                        else if (!string.IsNullOrEmpty(NetworkPrinterAddress)) //网络IP方式
                        {
                            CommonClass.saveToDebugFile("1. 使用网络IP读取14443A标签UID。" + NetworkPrinterAddress);
                            strresult = ExchangeWithPrinter(NetworkPrinterAddress, "~PS.DectInlay,8\r\n", 3000);
                            CommonClass.saveToDebugFile("1. 结果:" + strresult);
                        }
                        // An empty reply leaves the note unchanged and sends nothing to the
                        // printer.
                        if (!string.IsNullOrEmpty(strresult))
                        {
                            strresult = strresult.Replace("扫描数据:", "").Replace("开始扫描...", "").Replace("OK", "").Replace("ON", "");
                            string inlayMaker = "无法识别";
                            // Each test accepts either a leading letter or a fixed substring, and
                            // the first match wins. Order matters whenever a reply satisfies more
                            // than one test, and the letter tests are case-sensitive.
                            if (strresult.StartsWith("B") || strresult.IndexOf("4 08") != -1)
                            {
                                inlayMaker = "ST(意法半导体)";
                            }
                            else if (strresult.StartsWith("C") || strresult.IndexOf("4 12") != -1)
                            {
                                inlayMaker = "Philips(飞利浦)";
                            }
                            else if (strresult.StartsWith("H") || strresult.IndexOf("C 48") != -1)
                            {
                                inlayMaker = "Texas Instruments Incorporated(德州仪器)";
                            }
                            else if (strresult.StartsWith("I") || strresult.IndexOf("4 49") != -1)
                            {
                                inlayMaker = "欧洲电子";
                            }
                            else if (strresult.StartsWith("K") || strresult.IndexOf("B 4B") != -1)
                            {
                                inlayMaker = "泰国地区";
                            }
                            else if (strresult.StartsWith("L") || strresult.IndexOf("4 4C") != -1)
                            {
                                inlayMaker = "中国地区";
                            }
                            else if (strresult.StartsWith("M") || strresult.IndexOf("D 4D") != -1)
                            {
                                inlayMaker = "Hitachi(日立)";
                            }
                            else if (strresult.StartsWith("N") || strresult.IndexOf("4 4E") != -1)
                            {
                                inlayMaker = "Nxp(安全芯片)";
                            }
                            else if (strresult.StartsWith("P") || strresult.IndexOf("C 50") != -1)
								{
									inlayMaker = "NXP(恩智浦)";
								}
								else if (strresult.StartsWith("Q") || strresult.IndexOf("D 51") != -1)
								{
									inlayMaker = "北京算水技术";
								}
								else if (strresult.StartsWith("R") || strresult.IndexOf("D 52") != -1)
								{
									inlayMaker = "峰飞";
								}
								else if (strresult.StartsWith("S") || strresult.IndexOf("B 53") != -1)
								{
									inlayMaker = "深圳坤和";
								}
								else if (strresult.StartsWith("T") || strresult.IndexOf("2 54") != -1)
								{
									inlayMaker = "天津华大电子";
								}
								else if (strresult.StartsWith("U") || strresult.IndexOf("2 55") != -1)
								{
									inlayMaker = "得颖";
								}
								else if (strresult.StartsWith("V") || strresult.IndexOf("4 56") != -1)
								{
									inlayMaker = "中软国际";
								}
								else if (strresult.StartsWith("W") || strresult.IndexOf("F 57") != -1)
								{
									inlayMaker = "海章";
								}
								else if (strresult.StartsWith("X") || strresult.IndexOf("C 58") != -1)
								{
									inlayMaker = "博雅电子";
								}
								else if (strresult.StartsWith("Y") || strresult.IndexOf("C 59") != -1)
								{
									inlayMaker = "同方微电子";
								}
								else if (strresult.StartsWith("Z") || strresult.IndexOf("6 5A") != -1)
								{
									inlayMaker = "香格里拉科技发展(朗讯)";
								}
								else if (strresult.StartsWith("c") || strresult.IndexOf("C 8C") != -1)
								{
									inlayMaker = "思创数码";
								}
								else if (strresult.StartsWith("e") || strresult.IndexOf("C 90") != -1)
								{
									inlayMaker = "浙江华标";
								}
								else if (strresult.StartsWith("t") || strresult.IndexOf("2 9A") != -1)
								{
									inlayMaker = "北京握奇数据";
								}
								else if (strresult.StartsWith("u") || strresult.IndexOf("4 9B") != -1)
								{
									inlayMaker = "恒宝股份";
								}
								else if (strresult.StartsWith("v") || strresult.IndexOf("C 9C") != -1)
								{
									inlayMaker = "振芯";
								}
								else if (strresult.StartsWith("z") || strresult.IndexOf("E 9A") != -1)
								{
									inlayMaker = "雅斯柯电子";
								}
								else if (strresult.StartsWith("f") || strresult.IndexOf("C 98") != -1)
								{
									inlayMaker = "正元智慧科技";
								}
								else if (strresult.StartsWith("g") || strresult.IndexOf("C 90") != -1)
								{
									inlayMaker = "复旦微电子";
								}
								else if (strresult.StartsWith("J") || strresult.IndexOf("A 4A") != -1)
								{
									inlayMaker = "东芝电子";
								}
								else if (strresult.StartsWith("W") || strresult.IndexOf("70") != -1)
								{
									inlayMaker = "東芝培根";
								}
								else
								{
									// An unmatched reply is shown as-is. This is the only way the
									// error markers checked below can reach noteLabel, since none
									// of the mapped names contain them.
									inlayMaker = strresult;
								}
                            noteLabel.Text = inlayMaker;
                            // The result is sent only when it differs from the last one sent, so
                            // repeated passes with the same result send nothing. A null
                            // lastInlayResult compares unequal to any text.
                            if (string.Compare(lastInlayResult, noteLabel.Text) != 0)
                            {
                                    string resultCommand = "~NO.NO,0\r\n";
                                    // Sends the NG command when the note contains any of the three
                                    // markers: label not found, label cannot be placed, or error
                                    // code. Otherwise it sends the NO command.
                                    if (noteLabel.Text.IndexOf("标签未找到") != -1 || noteLabel.Text.IndexOf("无法放置标签") != -1 || noteLabel.Text.IndexOf("错误代码") != -1)
                                    {
                                        resultCommand = "~NG.NO,0\r\n";
                                    }
                                    // The commands are plain ASCII, so the system default encoding
                                    // produces the same bytes on any code page.
                                    byte[] buff = Encoding.Default.GetBytes(resultCommand);
                                    if (!string.IsNullOrEmpty(UsbPrinterSerial))
                                    {
                                        // On the USB path the bytes go to the device path of the
                                        // printer selected in PrimaryPrinterComboBox, indexed
                                        // directly into usbPrinters, rather than being looked up
                                        // by UsbPrinterSerial.
                                        PrinterClass.SendBytestoPrinterNoDriver(usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath, buff, false);
                                    }
                                    else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                                    {
                                        PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, buff);
                                    }
                                    // Records the result after the send call, so the next pass
                                    // compares against it.
                                    lastInlayResult = noteLabel.Text;
                            }

                        }
                    }
                    else
                    {
                        noteLabel.Text = "";
                    }
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns and exceptions from parsing
                // or drawing.
                mainTabs.Enabled = true;
                OptionsGroup.Enabled = true;
                SaveButton.Enabled = true;
                ExportButton.Enabled = true;
            }
        }
	}
}
