/*
 * Runs the form's label-calibration work: it exchanges commands with a networked printer over a
 * callback socket, starts a background calibration job, sends a fixed command from the test-print
 * button, and renders the collected readings as a chart. ExchangeWithPrinter caches hostAddress
 * and controlPort in fields, so only the first successful call resolves the host and searches for
 * a free port. StartCalibrationInBackground and OnTestPrintClick pick the printer path from the
 * same combo boxes and ModelTabIndex. ShowResult can be called from any thread and moves itself
 * onto the UI thread. DrawReadingsChart reads rssiReadings, and its last entry can be rewritten
 * after a recheck, which also sets isCalibrating.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RFIDCalibration
{
	public partial class RFIDCalibrationForm : Form
	{
		/// <summary>
		/// Returns null after a message box when no host address or free port can be found. Returns
		/// "" when a send fails, no connection arrives, nothing is received, or anything throws.
		/// Otherwise it returns the reply decoded as UTF-8. The timeout is in milliseconds: Poll
		/// takes microseconds, hence timeout * 1000, and WaitOne takes milliseconds.
		/// </summary>
		private string ExchangeWithPrinter(string printerAddress, string command, int timeout)
		{
			string result = "";
			TcpListener listener = null;
			Socket socket = null;
			try
			{
				string text = "";
				// The host address is resolved only while the field is empty, so later calls reuse
				// both it and the port chosen here.
				if (string.IsNullOrEmpty(hostAddress))
				{
					hostAddress = CommonClass.getHostIPaddress(printerAddress);
					if (string.IsNullOrEmpty(hostAddress))
					{
						if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
						{
							text = StringResources.StringTable.Get(17766) + printerAddress;
						}
						else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
						{
							text = StringResources.StringTable.Get(17810) + printerAddress;
						}
						else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
						{
							text = StringResources.StringTable.Get(17854) + printerAddress;
						}
						else
						{
							text = StringResources.StringTable.Get(17940) + printerAddress;
						}
						MessageBox.Show(text, StringResources.StringTable.Get(6522), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return null;
					}
					// Walks upward from controlPort until a port is free. For example, if 9100 and
					// 9101 are taken, it settles on 9101 + 1 = 9102.
					while (CommonClass.isPortOccuped(controlPort))
					{
						controlPort++;
						if (controlPort > IPEndPoint.MaxPort)
						{
							// Clearing hostAddress makes the next call redo the address lookup and
							// the port search instead of reusing this state.
							hostAddress = "";
							if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
							{
								text = StringResources.StringTable.Get(18036) + firstPortTried;
							}
							else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
							{
								text = StringResources.StringTable.Get(18060) + firstPortTried;
							}
							else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
							{
								text = StringResources.StringTable.Get(18084) + firstPortTried;
							}
							else
							{
								text = StringResources.StringTable.Get(18126) + firstPortTried;
							}
							MessageBox.Show(text, StringResources.StringTable.Get(6522), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return null;
						}
					}
				}
				ZMNetClass netClass = new ZMNetClass();
				// The listener must be started before the printer is told where to connect, or an
				// early inbound connection could be refused.
				listener = new TcpListener(IPAddress.Parse(hostAddress), controlPort);
				listener.Start();
				// Embeds the listening port and host address in the first command; the method then
				// waits for an inbound connection on exactly that endpoint.
				string replyCommand = StringResources.StringTable.Get(18174) + controlPort + StringResources.StringTable.Get(1440) + hostAddress + StringResources.StringTable.Get(18182);
				if (!netClass.SendBytestoPrinterByNet(printerAddress, CommonClass.softwareencoding.GetBytes(replyCommand), timeout))
				{
					return "";
				}
				if (!netClass.SendBytestoPrinterByNet(printerAddress, CommonClass.softwareencoding.GetBytes(command), timeout))
				{
					return "";
				}
				// Returns "" if no connection arrives within the timeout, so AcceptSocket below
				// never blocks.
				if (!listener.Server.Poll(timeout * 1000, SelectMode.SelectRead))
				{
					return "";
				}
				socket = listener.AcceptSocket();
				// Shared receive state is cleared and the event reset before BeginReceive, so
				// bytes or a signal from an earlier exchange cannot leak into this one.
				receivedBytes.Clear();
				receiveDone.Reset();
				socket.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, new AsyncCallback(OnReceiveCallback), socket);
				// On timeout the socket is closed, the method waits once more, up to another
				// timeout, and then drops whatever was collected, so a partial reply is never
				// returned.
				if (!receiveDone.WaitOne(timeout, false))
				{
					socket.Close();
					receiveDone.WaitOne(timeout, false);
					receivedBytes.Clear();
				}
				if (receivedBytes.Count > 0)
				{
					string reply = Encoding.UTF8.GetString(receivedBytes.ToArray());
					if (!string.IsNullOrEmpty(reply))
					{
						result = reply;
					}
				}
			}
			catch (Exception)
			{
				result = "";
			}
			finally
			{
				// The socket and listener are released on every path, including the early returns,
				// so the port is freed for the next call.
				if (socket != null)
				{
					socket.Close();
				}
				if (listener != null)
				{
					listener.Stop();
				}
			}
			return result;
		}

		/// <summary>
		/// Validates configuration and printer presence, fills an AuxiliaryForm with power steps
		/// and a frequency, and then runs CalibrationJob.RunCalibration on a new thread. A status
		/// window stays on the UI thread.
		/// </summary>
		private void StartCalibrationInBackground()
		{
			AuxiliaryForm auxiliary = new AuxiliaryForm();
			auxiliary.OwnerForm = this;
			if (!LoadPrinterConfiguration())
			{
				return;
			}
			// Defaults used when the frequency combo is hidden or has no selection.
			auxiliary.readpowerstep = 2;
			auxiliary.writepowerstep = 2;
			auxiliary.workfrequency = 9;
			if (PaperSizeCombo.Visible && PaperSizeCombo.SelectedIndex > -1)
			{
				string[] frequencyNames = new string[9]
				{
					StringResources.StringTable.Get(18194),
					StringResources.StringTable.Get(18210),
					StringResources.StringTable.Get(18226),
					StringResources.StringTable.Get(18242),
					StringResources.StringTable.Get(18258),
					StringResources.StringTable.Get(18274),
					StringResources.StringTable.Get(18290),
					StringResources.StringTable.Get(18306),
					StringResources.StringTable.Get(18322)
				};
				string selectedFrequency = PaperSizeCombo.SelectedItem.ToString();
				// Maps a name to its 1-based position: the first name gives 1 and the ninth gives
				// 9. A name not in the table gives IndexOf -1, plus 1, which is 0.
				auxiliary.workfrequency = Array.IndexOf(frequencyNames, selectedFrequency) + 1;
			}
			string text;
			if (usbPrinters.Count == 0 && driverPrinters.Count == 0)
			{
				if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
				{
					text = "没有发现有安装驱动的打印机!请安装印机驱动或接入打印机!";
				}
				else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
				{
					text = "沒有發現有安裝驅動的打印機!請安裝印機驅動或接入打印機!";
				}
				else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
				{
					text = "プリンターが見つかりません！プリンターを接続し、またはドライバをインストールしてください！";
				}
				else
				{
					text = "Not Found  Any Installed Printer! \r\n Connect a Printer or Install a Printer First! ";
				}
				MessageBox.Show(text, CommonClass.MessageHintString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			CalibrationJob job = new CalibrationJob();
			job.Auxiliary = auxiliary;
			job.printerdevpath = "";
			// With no USB serial the path stays "", and the job is created with an empty device
			// path. Tab values other than 0 and 1 abort before any window or thread is created.
			if (!string.IsNullOrEmpty(UsbPrinterSerial))
			{
				if (ModelTabIndex == 0)
				{
					job.printerdevpath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
				}
				else if (ModelTabIndex == 1)
				{
					job.printerdevpath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
				}
				else
				{
					return;
				}
			}
			// The shared flags and counter are reset before the worker thread is created, so they
			// hold their start values when RunCalibration begins.
			cancelcalibration = false;
			pausecalibration = false;
			calibrationIndex = 0;
			job.statusform = new RFIDCalibrationForm_status(this);
			job.statusform.TopMost = true;
			job.statusform.Show();
			Thread worker = new Thread(new ThreadStart(job.RunCalibration));
			worker.Start();
		}

		private void OnTestPrintClick(object sender, EventArgs e)
		{
			string text = "";
			if (usbPrinters.Count == 0 && driverPrinters.Count == 0)
			{
				text = ((!CommonClass.LabelSoftLanguage.StartsWith("zh")) ? ((!CommonClass.LabelSoftLanguage.StartsWith("zt")) ? ((!CommonClass.LabelSoftLanguage.StartsWith("jp")) ? "Not Found  Any Installed Printer! \r\n Connect a Printer or Install a Printer First! " : "プリンターが見つかりません！プリンターを接続し、またはドライバをインストールしてください！") : "沒有發現有安裝驅動的打印機!請安裝印機驅動或接入打印機!") : "没有发现有安装驱动的打印机!请安装印机驱动或接入打印机!");
				MessageBox.Show(text, CommonClass.MessageHintString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// The comparison is an exact match, so only Ctrl alone switches the button to
			// background calibration; Ctrl+Shift falls through to the normal send.
			if (Control.ModifierKeys == Keys.Control)
			{
				StartCalibrationInBackground();
				return;
			}
			if (!CheckPrinterReady())
			{
				return;
			}
			byte[] resetCommand = Encoding.Default.GetBytes("~RC\r\n");
			bool sent = false;
			// The USB path takes precedence; the network address is used only when there is no USB
			// serial.
			if (!string.IsNullOrEmpty(UsbPrinterSerial))
			{
				string printerdevpath = "";
				if (ModelTabIndex == 0)
				{
					printerdevpath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
				}
				else
				{
					if (ModelTabIndex != 1)
					{
						return;
					}
					printerdevpath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
				}
				sent = PrinterClass.SendBytestoPrinterNoDriver(printerdevpath, resetCommand, printsound: false);
			}
			else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
			{
				sent = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, resetCommand);
			}
			// A successful send clears isCalibrating, which re-enables the recheck branch in
			// DrawReadingsChart on its next draw.
			if (sent)
			{
				isCalibrating = false;
			}
			else
			{
				ShowLanguageMessage();
			}
		}

		private void OnResetClick(object sender, EventArgs e)
		{
			string text = "";
			if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
			{
				text = "确定要设置打印机该型号使用的标签通道? ";
			}
			else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
			{
				text = "確定要設置打印機該型號使用的標簽通道? ";
			}
			else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
			{
				text = "このプリンタに使用されているラベルのチャンネルを設定しますか? ";
			}
			else
			{
				text = "Confirm Set The Printer Used Label Channel For This Printer? ";
			}
			// Any answer other than Yes leaves the printer untouched.
			if (MessageBox.Show(text, CommonClass.MessageHintString, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
			{
				return;
			}
			if (!LoadPrinterConfiguration())
			{
				return;
			}
			ReadTagsAndPrint();
		}

		/// <summary>
		/// If called off the UI thread, it re-invokes itself synchronously on the chart's thread,
		/// so configuration loading and ReadTagsAndPrint always run where controls can be touched.
		/// Exceptions from that run are caught there and shown.
		/// </summary>
		public void ShowResult()
		{
			try
			{
				if (!chartPictureBox.InvokeRequired)
				{
					if (!LoadPrinterConfiguration())
					{
						return;
					}
					ReadTagsAndPrint();
				}
				else
				{
					chartPictureBox.Invoke(new ShowResultDelegate(ShowResult));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, StringResources.StringTable.Get(6522), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Draws a fresh bitmap the size of canvas and uses canvas only for its dimensions. Row 0
		/// is at the bottom: a row r spanning n rows starts at y = (rowCount - r - n) * rowHeight.
		/// The three ref values return the number of recorded blocks, the longest run, and the run
		/// length at the end. The caller owns the returned image.
		/// </summary>
		private Bitmap DrawReadingsChart(Bitmap canvas, ref int errornumber, ref int maxerrornumber, ref int currenterrornumber, int markedRow)
		{
			string text = "";
			Bitmap image = new Bitmap(canvas.Width, canvas.Height);
			// The last entry is not a reading; it carries the label length, so it is excluded from
			// the rows.
			int rowCount = rssiReadings.Length - 1;
			float rowHeight = 1f * canvas.Height / rowCount;
			Graphics graphics = Graphics.FromImage(image);
			graphics.Clear(Color.White);
			errornumber = 0;
			maxerrornumber = 0;
			currenterrornumber = 0;
			bool inErrorBlock = false;
			DataTable errorBlocks = new DataTable();
			errorBlocks.Columns.Add("start");
			errorBlocks.Columns.Add("len");
			for (int i = 0; i < rowCount; i++)
			{
				// int.Parse throws on a non-numeric entry, and this method does not catch it.
				int reading = int.Parse(rssiReadings[i]);
				if (reading < 0)
				{
					reading = 0;
				}
				// Values outside 0..255 are treated like 0, so they end a run.
				if (reading > 255)
				{
					reading = 0;
				}
				// 0 or 2..149 ends the current run. The run is recorded as a block only if some
				// reading of 150 or more has set inErrorBlock, with no later 1 clearing it, and
				// the run is longer than 3. Example: readings 200,200,200,200,0 give at i=4 a
				// block starting at 0 with length 4.
				if (reading == 0 || (reading > 1 && reading < 150))
				{
					if (inErrorBlock)
					{
						if (currenterrornumber > 3)
						{
							errornumber++;
							int blockStart = i - currenterrornumber;
							errorBlocks.Rows.Add(new object[2] { blockStart, currenterrornumber });
							graphics.FillRectangle(Brushes.Blue, 0f, (rowCount - blockStart - currenterrornumber) * rowHeight, image.Width, currenterrornumber * rowHeight);
						}
					}
					currenterrornumber = 0;
				}
				else if (reading == 1)
				{
					inErrorBlock = false;
					currenterrornumber++;
					if (maxerrornumber < currenterrornumber)
					{
						maxerrornumber = currenterrornumber;
					}
				}
				else
				{
					inErrorBlock = true;
					currenterrornumber++;
					if (maxerrornumber < currenterrornumber)
					{
						maxerrornumber = currenterrornumber;
					}
				}
				// The final row has no following gap to close a run, so a run still open there is
				// closed here. Example: rowCount 10 and a 5-row run ending at i=9 gives start 10 -
				// 5 = 5 and y = (10 - 5 - 5) * h = 0, the top of the chart.
				if (i != rowCount - 1)
				{
					continue;
				}
				if (reading < 150 && reading != 1)
				{
					continue;
				}
				if (!inErrorBlock || currenterrornumber <= 3)
				{
					continue;
				}
				errornumber++;
				int lastBlockStart = i + 1 - currenterrornumber;
				errorBlocks.Rows.Add(new object[2] { lastBlockStart, currenterrornumber });
				graphics.FillRectangle(Brushes.Blue, 0f, (rowCount - lastBlockStart - currenterrornumber) * rowHeight, image.Width, currenterrornumber * rowHeight);
			}
			float firstSize = 0f;
			float secondSize = 0f;
			CalculateSizeFromReadings(baselineReadings, ref firstSize, ref secondSize);
			// Shades a top band whose height is second / (first + second) of the canvas. For
			// example, 30 and 10 on a 400px canvas give 100px. It is drawn only when both sizes
			// exceed 2.
			if (firstSize > 2f && secondSize > 2f)
			{
				SolidBrush brush = new SolidBrush(Color.FromArgb(80, 150, 150, 150));
				graphics.FillRectangle(brush, 0f, 0f, image.Width, secondSize * canvas.Height / (firstSize + secondSize));
				brush.Dispose();
			}
			string lastEntry = rssiReadings[rssiReadings.Length - 1];
			// Parses the entry text before the first "-1" with slashes removed. For example,
			// "/052-1..." gives 52, which is drawn as a red row.
			if (lastEntry.IndexOf("-1") != -1)
			{
				string[] parts = lastEntry.Split(new string[1] { "-1" }, StringSplitOptions.None);
				lastEntry = parts[0].Replace("/", "");
				int labelLength = int.Parse(lastEntry);
				graphics.FillRectangle(Brushes.Red, 0f, (rowCount - labelLength) * rowHeight, image.Width, rowHeight);
				QuantityTextBox.Text = labelLength.ToString();
				if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
				{
					text = "标签长度：";
				}
				else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
				{
					text = "標簽長度：";
				}
				else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
				{
					text = "ラベルの長さ:";
				}
				else
				{
					text = "Label Length:";
				}
				copyrightLabel.Text = text + labelLength + "mm";
				// The checks run only for a measured length under 40 that is less than twice the
				// parsed length, and only while isCalibrating is false. A successful recheck sets
				// it to true, so repeated draws do not resend.
				if (measuredLabelLength < 40f && labelLength > measuredLabelLength / 2f && !isCalibrating)
				{
					if (errorBlocks.Rows.Count == 0)
					{
						if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
						{
							text = "标签开始处没有大片的错行点！请检查标签传输通道是否选择错误，或通讯驱动问题 \r\n\r\n打印机原厂的标签类型都可以自动检测";
						}
						else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
						{
							text = "標簽開始處沒有大片的錯行點！請檢查標簽傳輸通道是具體錯誤，或通訊驅動問題 \r\n\r\n打印機原廠的標簽傳輸電道都可以自動檢測";
						}
						else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
						{
							text = "ラベルの並びが正しくありません!ラベルの伝送チャンネルまたは通信方式に誤りがあるかどうかをご確認ください! \r\n\r\nプリンター純正ラベルの転送チャンネルは自動で調整できます";
						}
						else
						{
							text = "There are no large staggered points at the beginning of the label! Please check whether the label transmission channel is incorrect, or the communication driver has a problem \r\n\r\nThe original printer's tag transmission channels can all be detected automatically";
						}
						MessageBox.Show(text, CommonClass.MessageHintString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else if (errorBlocks.Rows.Count == 1)
					{
						if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
						{
							text = "标签长度用标签末尾的未对齐行检测\r\n即开始出现短的纸张留白，到纸张末尾被两侧撕掉的距离，\r\n样品标签、手写数据杂乱标签等RFID标签无法正常检测长度\r\n请检查是否授权正确包含标签天线长度项， \r\n或授权号付费更新服务未过期";
						}
						else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
						{
							text = "標簽長度用標簽末尾的未對齊行檢測\r\n即開始出現短的紙張留白，到紙張末尾被兩側撕掉的距離，\r\n樣品標簽、手寫數據雜亂標簽等RFID標簽無法正常檢測長度\r\n請檢查是否授權正確包含標簽天綫長度項， \r\n或授權號付費更新服務未過期";
						}
						else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
						{
							text = "ラベルの長さはラベルの末尾にある位置合わせされていない行によって検出されます。\r\n紙の小さな余白が表示され、用紙の両端が裂けた端から端までの距離、\r\nサンプルタグや、乱雑に手で書かれたデータタグなどの RFID タグの長さを正常に検出できなくなります。";
						}
						else
						{
							text = "The label length is detected by the unaligned row at the end of the label.\r\nThat is, from the occurrence of short paper margins to the distance between the ends of the paper and the sides being torn off,\r\nRFID labels such as sample labels and messy handwritten data labels cannot be detected normally. length\r\nPlease check whether the authorization correctly includes the label antenna length item, or the authorization number payment update service has not expired";
						}
						MessageBox.Show(text, CommonClass.MessageHintString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else if (errorBlocks.Rows.Count > 1 && firmwareVersion > 2.3f)
					{
						int left = Convert.ToInt32(errorBlocks.Rows[0][0]);
						int right = Convert.ToInt32(errorBlocks.Rows[0][1]);
						// Integer division binds first: for a first block starting at 10 with
						// length 7, the result is 10 + 7/2 = 13.
						int recheckLength = left + right / 2;
						if (labelLength - recheckLength > 2)
						{
							// The recheck length is zero-padded to three digits, so 13 becomes
							// "013".
							string recheckCommand = "^XA^FO0,200^ADN,18,10^XG" + recheckLength.ToString("000") + ",1,1^XZ";
							byte[] bytes = Encoding.Default.GetBytes(recheckCommand);
							string printerdevpath = "";
							// Any other tab value leaves the path "", and the command goes to that
							// empty path.
							if (ModelTabIndex == 0)
							{
								printerdevpath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
							}
							else if (ModelTabIndex == 1)
							{
								printerdevpath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
							}
							if (PrinterClass.SendBytestoPrinterNoDriver(printerdevpath, bytes, printsound: false))
							{
								int previousLength = labelLength;
								if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
								{
									text = "看图片，标签识别的长度是" + labelLength + "mm，发送明显的错误数据给打印机后（或贴上新标签后），重新扫一下标签的长度是" + recheckLength + "mm";
								}
								else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
								{
									text = "看圖片，標簽識別的長度是" + labelLength + "mm，發送明顯的錯誤数据給打印機後（或貼上新標簽後），重新掃一下標簽的長度是" + recheckLength + "mm";
								}
								else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
								{
									text = "画像を確認すると、ラベルの長さの誤った検出は、プリンターに明らかな誤ったデータを送信した後、新しいラベルを貼った後に、ラベルの長さが再度スキャンされた後に発生します。";
								}
								else
								{
									text = "Looking at the picture, the length of the label identified is " + labelLength + "mm. After sending obvious wrong data to the printer (or after pasting a new label), rescanning the length of the label is " + recheckLength + "mm";
								}
								MessageBox.Show(text, CommonClass.MessageHintString, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								labelLength = recheckLength;
								// Repaints the old red row blue and marks the rechecked length in
								// red.
								graphics.FillRectangle(Brushes.Blue, 0f, (rowCount - previousLength) * rowHeight, image.Width, rowHeight);
								graphics.FillRectangle(Brushes.Red, 0f, (rowCount - labelLength) * rowHeight, image.Width, rowHeight);
								QuantityTextBox.Text = labelLength.ToString();
								if (CommonClass.LabelSoftLanguage.StartsWith("zh"))
								{
									text = "标签长度：";
								}
								else if (CommonClass.LabelSoftLanguage.StartsWith("zt"))
								{
									text = "標簽長度：";
								}
								else if (CommonClass.LabelSoftLanguage.StartsWith("jp"))
								{
									text = "ラベルの長さ:";
								}
								else
								{
									text = "Label Length:";
								}
								copyrightLabel.Text = text + labelLength + "mm";
								// Rewrites the last entry in the same "/NNN-1..." form parsed
								// above, so later draws and other readers see the rechecked
								// length.
								rssiReadings[rssiReadings.Length - 1] = "/" + labelLength.ToString("000") + "-1" + parts[1];
								isCalibrating = true;
							}
						}
					}
				}
			}
			// The marked row is painted last, so it sits on top of the other fills, and it
			// overwrites the quantity shown for the label length.
			if (markedRow > 0)
			{
				graphics.FillRectangle(Brushes.Pink, 0f, (rowCount - markedRow) * rowHeight, image.Width, rowHeight);
				QuantityTextBox.Text = markedRow.ToString();
			}
			graphics.Dispose();
			return image;
		}
	}
}
