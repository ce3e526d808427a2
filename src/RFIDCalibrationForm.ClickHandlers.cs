/*
 * Click handlers of the calibration form that send data to a label printer and export calibration
 * results. Send handlers first pass the CheckPrinterReady guard, then pick a transport. A
 * non-empty UsbPrinterSerial means a raw USB write to the printerdevpath of the usbPrinters entry
 * chosen by ModelTabIndex. Otherwise a non-empty NetworkPrinterAddress means a network send. Any
 * failed or skipped send ends in ShowLanguageMessage. The preview, export and chart handlers read
 * shared form state: calibrationBitmap, calibrationLevel, testResult, calibrationValues,
 * rssiReadings and firmwareVersion.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : Form
    {
        #region 点击方法

        /// <summary>
        /// 设置打印机 - 发送
        /// </summary>
        private void OnPrintClick(object sender, EventArgs e)
        {
            // Every send handler stops here first; without this guard the combo indexes used below
            // could point at no printer.
            if (!CheckPrinterReady())
            {
                return;
            }

            string showmessage = "";

            // The prompt names the selected printer only for the three listed language prefixes.
            // Any other language gets a generic prompt. If a listed language is set but neither a
            // USB serial nor a network address is, showmessage stays empty and the dialog shows no
            // text.
            if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
            {
                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    // On tab 1 the USB printer comes from NetworkPrinterCombo and on any other tab
                    // from PrimaryPrinterComboBox, matching the device path lookup used for the
                    // actual send.
                    showmessage = "发送清除标签数据给" + usbPrinters[ModelTabIndex == 1 ? NetworkPrinterCombo.SelectedIndex : PrimaryPrinterComboBox.SelectedIndex].printername + "打印机？";
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    // For the network case the name comes from driverPrinters, indexed by
                    // PrimaryPrinterComboBox, not from usbPrinters.
                    showmessage = "发送清除标签数据给" + driverPrinters[PrimaryPrinterComboBox.SelectedIndex].printername + "打印机？";
                }
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("语言2"))
            {
                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    showmessage = "发送清除标签数据给" + usbPrinters[ModelTabIndex == 1 ? NetworkPrinterCombo.SelectedIndex : PrimaryPrinterComboBox.SelectedIndex].printername + "打印机？";
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    showmessage = "发送清除标签数据给" + driverPrinters[PrimaryPrinterComboBox.SelectedIndex].printername + "打印机？";
                }
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("语言3"))
            {
                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    showmessage = "发送清除标签数据给" + usbPrinters[ModelTabIndex == 1 ? NetworkPrinterCombo.SelectedIndex : PrimaryPrinterComboBox.SelectedIndex].printername + "打印机？";
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    showmessage = "发送清除标签数据给" + driverPrinters[PrimaryPrinterComboBox.SelectedIndex].printername + "打印机？";
                }
            }
            else
            {
                showmessage = "注意：是否发送清除标签数据给打印机?";
            }

            // Nothing is sent unless the user answers Yes; a No closes the handler with no further
            // message.
            if (MessageBox.Show(showmessage, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Fixed command bytes ending in a CR LF pair, sent unchanged over whichever
                // transport is chosen below.
                byte[] sendbytes = { 0x23, 0x55, 0x4D, 0x3E, 0x49, 0x46, 0x0D, 0x0A };
                // Stays false when neither a USB serial nor a network address is set, so that case
                // also reaches the failure message.
                bool issendsucess = false;

                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    string usbnode = "";

                    // ModelTabIndex picks which combo box holds the USB printer: 0 uses
                    // PrimaryPrinterComboBox and 1 uses NetworkPrinterCombo.
                    if (ModelTabIndex == 0)
                    {
                        //A端口
                        usbnode = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                    }
                    else if (ModelTabIndex == 1)
                    {
                        //B端口
                        usbnode = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                    }
                    else
                    {
                        // Any other tab index leaves without sending and without showing a
                        // message.
                        return;
                    }

                    // The false argument is passed the same way by every USB send in this file.
                    issendsucess = PrinterClass.SendBytestoPrinterNoDriver(usbnode, sendbytes, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    issendsucess = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, sendbytes);
                }

                // On failure the second command is never offered; the user only sees
                // ShowLanguageMessage.
                if (!issendsucess)
                {
                    ShowLanguageMessage();
                    return;
                }

                if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                {
                    showmessage = "命令已经成功发送给打印机？！";
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith("语言2"))
                {
                    showmessage = "命令已经成功发送给打印机？！";
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith("语言3"))
                {
                    showmessage = "命令已经成功发送给打印机！";
                }
                else
                {
                    showmessage = "命令已经成功发送给打印机！";
                }

                // The success notice is modal, so the second confirmation appears only after it is
                // closed.
                MessageBox.Show(showmessage, "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                {
                    showmessage = "注意：是否发送退纸命令给打印机?";
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith("语言2"))
                {
                    showmessage = "注意：是否发送退纸命令给打印机?";
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith("语言3"))
                {
                    showmessage = "注意：是否发送退纸命令给打印机?";
                }
                else
                {
                    showmessage = "注意：是否发送退纸命令给打印机?";
                }

                // A second, independent confirmation; the first command has already been sent
                // whatever the answer is here.
                if (MessageBox.Show(showmessage, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Second fixed command, also terminated by CR LF, sent over the same transport
                    // choice as the first.
                    byte[] feedBackCommand = { 0x5E, 0x40, 0x0D, 0x0A };
                    issendsucess = false;

                    if (!string.IsNullOrEmpty(UsbPrinterSerial))
                    {
                        string usbnode = "";
                        // Same tab-to-combo mapping as the first send, so both commands reach the
                        // same device.
                        if (ModelTabIndex == 0)
                        {
                            //A端口
                            usbnode = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                        }
                        else if (ModelTabIndex == 1)
                        {
                            //B端口
                            usbnode = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                        }
                        else
                        {
                            return;
                        }

                        issendsucess = PrinterClass.SendBytestoPrinterNoDriver(usbnode, feedBackCommand, false);
                    }
                    else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                    {
                        issendsucess = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, feedBackCommand);
                    }

                    // A failure here leaves the first command already applied; only the error
                    // message is shown.
                    if (!issendsucess)
                    {
                        ShowLanguageMessage();
                        return;
                    }

                    if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                    {
                        showmessage = "命令已经成功发送给打印机？";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("语言2") || CommonClass.LabelSoftLanguage.StartsWith("语言3"))
                    {
                        showmessage = "命令已经成功发送给打印机？";
                    }
                    else
                    {
                        showmessage = "命令已经成功发送给打印机？";
                    }

                    MessageBox.Show(showmessage, "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Declining the second command is reported with an OK-only warning instead of
                    // closing silently.
                    if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                    {
                        showmessage = "取消发送退纸命令给打印机";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("语言2") || CommonClass.LabelSoftLanguage.StartsWith("语言3"))
                    {
                        showmessage = "取消发送退纸命令给打印机";
                    }
                    else
                    {
                        showmessage = "取消发送退纸命令给打印机";
                    }

                    MessageBox.Show(showmessage, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// 发送打印机程序
        /// </summary>
        private void OnSendTextClick(object sender, EventArgs e)
        {
            if (!CheckPrinterReady())
            {
                return;
            }

            string showmessage = "";

            // The command box text is sent as typed, apart from the line ending normalization
            // below.
            String zpldata = commandTextBox.Text;
            // An empty box moves focus back to the text box and warns, instead of sending zero
            // bytes.
            if (zpldata.Length == 0)
            {
                commandTextBox.Focus();
                if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                {
                    showmessage = "请输入有效的ZPL数据！";
                }
                else
                {
                    showmessage = "请输入有效的ZPL数据！";
                }
                MessageBox.Show(showmessage, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Collapsing CR LF to LF first keeps the next replace from doubling endings. For
            // example "A\r\nB\nC" becomes "A\nB\nC" and then "A\r\nB\r\nC", and the check below
            // appends a final CR LF. A lone CR is left as it is.
            zpldata = zpldata.Replace("\r\n", "\n");
            zpldata = zpldata.Replace("\n", "\r\n");
            if (!zpldata.EndsWith("\r\n"))
            {
                zpldata += "\r\n";
            }

            bool issendsucess = false;
            // The text is encoded as GBK, so Chinese characters in the command text become GBK
            // byte sequences.
            byte[] sendbytes = Encoding.GetEncoding("GBK").GetBytes(zpldata);
            if (!string.IsNullOrEmpty(UsbPrinterSerial))
            {
                string usbnode = "";

                // Same tab-to-combo mapping as the other send handlers; a tab index other than 0
                // or 1 returns silently.
                if (ModelTabIndex == 0)
                {
                    //A端口
                    usbnode = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                }
                else if (ModelTabIndex == 1)
                {
                    //B端口
                    usbnode = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                }
                else
                {
                    return;
                }

                issendsucess = PrinterClass.SendBytestoPrinterNoDriver(usbnode, sendbytes, false);
            }
            else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
            {
                issendsucess = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, sendbytes);
            }

            if (!issendsucess)
            {
                ShowLanguageMessage();
                return;
            }

            if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
            {
                showmessage = "打印机打印程序已经成功发送！";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("语言2") || CommonClass.LabelSoftLanguage.StartsWith("语言3"))
            {
                showmessage = "打印机打印程序已经成功发送！";
            }
            else
            {
                showmessage = "打印机打印程序已经成功发送！";
            }

            // Success is shown in exportLabel rather than in a dialog, so repeated sends do not
            // open message boxes.
            exportLabel.Text = showmessage;
        }

        /// <summary>
        /// 发送文件给打印机
        /// </summary>
        private void OnOpenFileClick(object sender, EventArgs e)
        {
            if (!CheckPrinterReady())
            {
                return;
            }

            openDialog.FileName = "";
            // Only .gb2 files are offered, the same extension OnSaveTextClick writes.
            openDialog.Filter = "校正备份(*.gb2)|*.gb2";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                string filepath = openDialog.FileName;
                if (filepath.Length != 0)
                {
                    try
                    {
                        byte[] filebytes;
                        // The whole file is read into memory in one buffer sized from the stream
                        // length before anything is sent.
                        using (FileStream filestream = new FileStream(filepath, FileMode.Open))
                        {
                            filebytes = new byte[filestream.Length];
                            filestream.Read(filebytes, 0, filebytes.Length);
                        }

                        // An empty file does nothing and shows no message.
                        if (filebytes != null && filebytes.Length != 0)
                        {
                            // Files over 2048 bytes need explicit confirmation; for example, a
                            // 3000-byte file asks first, while a 2048-byte file is sent directly.
                            if (filebytes.Length > 2048)
                            {
                                // This text serves as the default for any language; the two
                                // branches below assign the same text for their prefixes.
                                string warning = "文件大小为" + filebytes.Length + "字节，是否继续发送？";
                                if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                                {
                                    warning = "文件大小为" + filebytes.Length + "字节，是否继续发送？";
                                }
                                else if (CommonClass.LabelSoftLanguage.StartsWith("语言2"))
                                {
                                    warning = "文件大小为" + filebytes.Length + "字节，是否继续发送？";
                                }

                                if (MessageBox.Show(warning, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                                {
                                    return;
                                }
                            }

                            string showmessage = "";
                            bool issendsucess = false;
                            if (!string.IsNullOrEmpty(UsbPrinterSerial))
                            {
                                string usbnode = "";
                                // Tab index picks the USB device exactly as in the other send
                                // handlers.
                                if (ModelTabIndex == 0)
                                {
                                    //A端口
                                    usbnode = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                                }
                                else if (ModelTabIndex == 1)
                                {
                                    //B端口
                                    usbnode = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                                }
                                else
                                {
                                    return;
                                }

                                issendsucess = PrinterClass.SendBytestoPrinterNoDriver(usbnode, filebytes, false);
                            }
                            else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                            {
                                // Unlike the other handlers, file sends over the network use a new
                                // ZMNetClass instance and pass 5000 as an extra argument.
                                issendsucess = new ZMNetClass().SendBytestoPrinterByNet(NetworkPrinterAddress, filebytes, 5000);
                            }

                            if (!issendsucess)
                            {
                                ShowLanguageMessage();
                                return;
                            }

                            if (CommonClass.LabelSoftLanguage.StartsWith("语言1"))
                            {
                                showmessage = "文件已经成功发送给打印机！";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("语言2"))
                            {
                                showmessage = "文件已经成功发送给打印机！";
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith("语言3"))
                            {
                                showmessage = "文件已经成功发送给打印机！";
                            }
                            else
                            {
                                showmessage = "文件已经成功发送给打印机！";
                            }

                            exportLabel.Text = showmessage;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// 加载校正值
        /// </summary>
        private void LoadCalibrationValues(object sender, EventArgs e)
        {
            // Position 2 reads row and column from elements 5 and 6, so it needs at least seven
            // entries. Any other position reads row from element 4 and column from element 1,
            // which needs at least five. Shorter or null arrays leave both controls unchanged.
            if (this.UpDownPosition.Value == 2)
            {
                if (calibrationValues != null && calibrationValues.Length > 6)
                {
                    // int.Parse throws on non-numeric text, and nothing in this handler catches
                    // it.
                    int row = int.Parse(calibrationValues[5]);
                    int column = int.Parse(calibrationValues[6]);

                    this.UpDownRow.Value = row;
                    this.UpDownColumn.Value = column;
                }
            }
            else
            {
                if (calibrationValues != null && calibrationValues.Length > 4)
                {
                    int row = int.Parse(calibrationValues[4]);
                    int column = int.Parse(calibrationValues[1]);

                    this.UpDownRow.Value = row;
                    this.UpDownColumn.Value = column;
                }
            }
        }

        /// <summary>
        /// RFID打印预览
        /// </summary>
        private void OnOpenPreviewClick(object sender, EventArgs e)
        {

            //打印预览功能RFID
            if (this.calibrationBitmap != null)
            {
                // The preview window gets the shared bitmap and level, plus either a USB device
                // path or a network address, never both.
                RFIDCalibrationForm2 rfidCalibration2 = new RFIDCalibrationForm2();
                rfidCalibration2.calibrationImage = calibrationBitmap;
                rfidCalibration2.calibrationlevel = this.calibrationLevel;

                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    // Here any tab other than 0 uses NetworkPrinterCombo, while the send handlers
                    // return for tabs other than 0 and 1.
                    if (ModelTabIndex == 0)
                    {
                        rfidCalibration2.printerdevpath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                    }
                    else
                    {
                        rfidCalibration2.printerdevpath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                    }
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    rfidCalibration2.printerip = NetworkPrinterAddress;
                }

                // The window is sized to the smaller of the bitmap and the screen working area.
                // For example, a 1200×900 bitmap on a 1920×1040 area gives 1200×900, while a
                // 2400-pixel-wide bitmap is cut to 1920.
                Rectangle rc = System.Windows.Forms.Screen.GetWorkingArea(this);

                rfidCalibration2.Width = (rc.Width > calibrationBitmap.Width ? calibrationBitmap.Width : rc.Width);
                rfidCalibration2.Height = (rc.Height) > calibrationBitmap.Height ? calibrationBitmap.Height : rc.Height;
                // Show opens the preview modeless, so this form stays usable while it is open.
                rfidCalibration2.Show();
            }
        }

        /// <summary>
        /// RFID导出
        /// </summary>
        private void OnSaveTextClick(object sender, EventArgs e)
        {
            // Export does nothing until testResult holds text.
            if (!string.IsNullOrEmpty(testResult))
            {
                try
                {
                    SaveDialog.FileName = "rfidZpldata.lablel";
                    SaveDialog.Filter = "校正备份(*.gb2)|*.gb2";
                    if (SaveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path is lower-cased before use, so the written file name is
                        // always lower case.
                        string filepath = SaveDialog.FileName.ToLower();
                        if (filepath.Length != 0)
                        {
                            // FileMode.Create replaces any existing file at that path.
                            using (FileStream filestream = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                            {
                                // The text is written with the system default ANSI code page, not
                                // GBK as in OnSendTextClick.
                                byte[] data = Encoding.Default.GetBytes(testResult);
                                filestream.Write(data, 0, data.Length);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// RFID图像导出
        /// </summary>
        private void OnSaveImageClick(object sender, EventArgs e)
        {
            if (this.calibrationBitmap != null)
            {
                SaveDialog.Title = "保存图片";
                SaveDialog.FileName = "rfidImage";
                SaveDialog.Filter = "打印机图像(*.jpg)|*.jpg";
                if (SaveDialog.ShowDialog() == DialogResult.OK)
                {
                    string backupfile = SaveDialog.FileName;
                    int quality = 100;
                    System.Drawing.Imaging.ImageCodecInfo[] iciInfo = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
                    System.Drawing.Imaging.ImageCodecInfo icinf = null;
                    // The loop keeps the last encoder whose MIME type is image/jpeg.
                    foreach (System.Drawing.Imaging.ImageCodecInfo info in iciInfo)
                    {
                        if (info.MimeType == "image/jpeg")
                            icinf = info;
                    }
                    System.Drawing.Imaging.EncoderParameters p = new System.Drawing.Imaging.EncoderParameters();
                    // Quality 100 asks the JPEG encoder for its least lossy setting.
                    p.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    this.calibrationBitmap.Save(backupfile, icinf, p);
                }
            }
        }

        /// <summary>
        /// RFID预览
        /// </summary>
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Firmware below 2.31 gets no interactive chart, so mouse movement over the preview is
            // ignored.
            if (this.firmwareVersion < 2.31f)
            {
                return;
            }

            if (rssiReadings == null)
            {
                return;
            }

            // Rows are counted as the reading count minus one, so the top edge maps to the last
            // index.
            int rowCount = this.rssiReadings.Length - 1;
            int errorNumber = 0;
            int maxErrorNumber = 0;
            int currentErrorNumber = 0;

            // Maps the pointer height to a row index, inverted so the top is the highest row. With
            // 11 readings (rowCount 10) in a 200-pixel box, Y=50 gives 10 − (int)2.5 = 8.
            int cursorRow = rowCount - (int)(1.0f * rowCount * e.Y / logoPictureBox.Height);
            // A scratch bitmap the size of the picture box is handed to DrawReadingsChart; the
            // three error counters are filled by that call and then discarded.
            Bitmap bmp = new Bitmap(logoPictureBox.Width, logoPictureBox.Height);
            Image previous = logoPictureBox.Image;
            logoPictureBox.Image = DrawReadingsChart(bmp, ref errorNumber, ref maxErrorNumber, ref currentErrorNumber, cursorRow);
            // The old image is disposed only after the new one is assigned, so the picture box is
            // never left holding a disposed image.
            previous?.Dispose();
            bmp.Dispose();
        }

        /// <summary>
        /// RFID预览
        /// </summary>
        private void OnPreviewMouseUp(object sender, MouseEventArgs e)
        {
            // The same firmware gate as the mouse-move handler; on newer firmware releasing the
            // mouse button starts PrintLabels.
            if (this.firmwareVersion < 2.31f)
            {
                return;
            }

            PrintLabels();
        }

        #endregion
    }
}
