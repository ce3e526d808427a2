using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static RFIDCalibration.Tests.Kit;

namespace RFIDCalibration.Tests
{
    /// <summary>One test for each job of shared/JOBS.md, driving the form as its user does, against the printer
    /// stand-in (default roll: 40 mm labels, 3 mm gaps, 203 dpi, tag at 20 mm, model "RT-400 V2.36-c", ETSI).</summary>
    static class JobTests
    {
        /// <summary>Opens the program on the stand-in and scans (job 5).</summary>
        static RFIDCalibrationForm OpenAndScan(out Standin printer)
        {
            RFIDCalibrationForm form = OpenWithPrinter(out printer);
            Call(form, "ReadTagsAndPrint");
            Check(Get<PictureBox>(form, "chartPictureBox").Image != null, "no spectrum chart after the scan");
            return form;
        }

        static string Temp(string name) { return Path.GetFullPath(name); }

        [Test]
        static void Job01_Start()
        {
            File.Delete("/usr/share\\RFID.tmp"); // the marker file, written at every start
            RFIDCalibrationForm form = OpenWithPrinter(out _);
            Check(form.Text.Contains("1.4.3.0"), "title without the version: " + form.Text);
            Equal("Prompt: Develop in .Net Framework V2.0.50727", Messages.FirstOrDefault(), "the only message, the start-up notice");
            Equal(1, Messages.Count, "messages");
            Equal("Language=en", ReadConfig(), "config line written");
            Equal("en", CommonClass.LabelSoftLanguage, "language");
            Equal("/usr/share", CommonClass.ProgramDataPath, "data folder");
            Check(File.Exists("/usr/share\\RFID.tmp"), "no marker file in the data folder");
            Check(new[] { "RFIDCalib", "RFIDCalib\\Backup", "RFIDLog" }.All(d => Directory.Exists("/usr/share\\" + d)), "data folders missing");
            var dpiTable = CommonClass.PrinterDpiTable;
            Equal("PrinterName,PrinterDpi", string.Join(",", dpiTable.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName)), "DPI table columns");
            Check(dpiTable.Rows.Count > 100, "DPI table rows: " + dpiTable.Rows.Count);
            Check(dpiTable.Rows.Cast<System.Data.DataRow>().All(r => "203 300 600".Split().Contains(r[1].ToString())), "a DPI other than 203/300/600");
            Check(Get<Button>(form, "PrintButton").Enabled && Get<Button>(form, "SaveButton").Enabled, "buttons disabled with a ready printer");
        }

        [Test]
        static void Job02_FindPrinters()
        {
            Spooler("Zebra ZT411R\tIP:127.0.0.1", "Office Laser\tUSB001");
            RFIDCalibrationForm form = OpenWithPrinter(out _);
            foreach (string list in new[] { "PrimaryPrinterComboBox", "NetworkPrinterCombo" })
            {
                var combo = Get<ComboBox>(form, list);
                Equal("RT-400 Standin,IP:127.0.0.1 | Zebra ZT411R,IP:127.0.0.1", string.Join(" | ", combo.Items.Cast<object>()), list);
                Equal(0, combo.SelectedIndex, list + " index");
            }
            Equal("127.0.0.1", Get<string>(form, "NetworkPrinterAddress"), "printer address");
            Check(Get<Label>(form, "stepLabel").Text.Contains("RT-400"), "model not shown: " + Get<Label>(form, "stepLabel").Text);
            Check(Get<Label>(form, "sensorLabel").Text.EndsWith("203dpi"), "DPI not shown: " + Get<Label>(form, "sensorLabel").Text);
            Equal(2.366f, Get<float>(form, "firmwareVersion"), "firmware version");
            Equal(1, Get<int>(form, "Polarity"), "sensor polarity");
            Equal("5,20,40,3,0,0,20,1", string.Join(",", Get<string[]>(form, "calibrationValues")), "position values");
            Equal(20m, Get<NumericUpDown>(form, "UpDownColumn").Value, "column");
            Equal(1m, Get<NumericUpDown>(form, "UpDownPosition").Value, "position");
            Equal("ETSI", Get<ComboBox>(form, "PaperSizeCombo").SelectedItem, "frequency");
            Equal(0, Get<TabControl>(form, "mainTabs").SelectedIndex, "tab of a model without the 标签 ending");
        }

        [Test]
        static void Job03_PrinterStatus()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out _, "--status", "Q");
            ExpectSaid("The printer is out of labels.");
            Check(!Get<Button>(form, "PrintButton").Enabled && !Get<Button>(form, "SaveButton").Enabled, "buttons enabled with a printer out of paper");
        }

        [Test]
        static void Job04_SwitchPrinter()
        {
            Spooler("Zebra ZT411R\tIP:127.0.0.1");
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Check(Get<PictureBox>(form, "chartPictureBox").Image == null, "scanned before the switch");
            Get<ComboBox>(form, "PrimaryPrinterComboBox").SelectedIndex = 1;
            printer.Expect("~NO.NO,0\r\n");
            Equal(1, Get<int>(form, "SelectedPrinterIndex"), "chosen printer");
            Equal(1, Get<ComboBox>(form, "NetworkPrinterCombo").SelectedIndex, "second list follows");
            Check(Get<PictureBox>(form, "chartPictureBox").Image != null, "no scan after the switch");
            NetPrinters(); // the printers are gone when Refresh is pressed, then back: choosing one in the list still loads it
            Spooler();
            Click(form, "UpdateControlStates");
            ExpectSaid("No USB or network printer was found.");
            NetPrinters(StandinLine);
            Spooler("Zebra ZT411R\tIP:127.0.0.1");
            Get<ComboBox>(form, "PrimaryPrinterComboBox").SelectedIndex = 0;
            Equal(0, Get<int>(form, "SelectedPrinterIndex"), "printer chosen after a Refresh that found none");
        }

        [Test]
        static void Job05_ScanLabelAndTag()
        {
            RFIDCalibrationForm form = OpenAndScan(out Standin printer);
            Image chart = Get<PictureBox>(form, "chartPictureBox").Image;
            Equal(new Size(3 * (320 + 24), 700 - 200 + 1), chart.Size, "spectrum chart: 3 pitches of samples × reading range");
            Equal("129mm", Get<Label>(form, "autoDetectLabel").Text, "scanned length");
            Match size = Regex.Match(Get<Label>(form, "authorLabel").Text, @"([\d.]+) \(\+/- ([\d.]+)m\)");
            Check(size.Success, "no label/gap size: " + Get<Label>(form, "authorLabel").Text);
            Near(40, double.Parse(size.Groups[1].Value, CultureInfo.InvariantCulture), 0.5, "label length");
            Near(3, double.Parse(size.Groups[2].Value, CultureInfo.InvariantCulture), 0.5, "gap length");
            Check(Get<PictureBox>(form, "logoPictureBox").Image != null, "no RSSI chart");
            Check(Get<TextBox>(form, "ContentTextBox").Text.StartsWith("RSSI频谱"), "RSSI text not shown");
            Equal("Label Length:40mm", Get<Label>(form, "copyrightLabel").Text, "label length from the RSSI scan");
            Equal("Maximum RSSI:1", Get<Label>(form, "maxrlabel").Text, "RSSI blocks");
            Equal("Minimum RSSI:11mm", Get<Label>(form, "idLabel").Text, "longest RSSI block");
            Equal("Philips(飞利浦)", Get<Label>(form, "noteLabel").Text, "inlay maker");
            printer.Expect("~NO.NO,0\r\n");
            Call(form, "ReadTagsAndPrint");
            printer.Expect("~NO.NO,0\r\n"); // sent again only when the result changes
        }

        [Test]
        static void Job06_SetLabelChannel()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Answer(DialogResult.No);
            Click(form, "OnResetClick");
            ExpectSaid("Confirm Set The Printer Used Label Channel");
            Check(Get<PictureBox>(form, "chartPictureBox").Image == null, "scanned though answered No");
            Click(form, "OnResetClick");
            printer.Expect("~NO.NO,0\r\n");
            Check(Get<PictureBox>(form, "chartPictureBox").Image != null, "no scan after Yes");
        }

        [Test]
        static void Job07_SetPosition()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Click(form, "PrintLabel");
            ExpectSaid("Are you sure to print the label?");
            ExpectSaid("Command sent!");
            string modeAndFrequency = "!G63 1;!G64 0;!G66 2;"; // mode 1 with the option off; ETSI
            printer.Expect("!G51 0,20;!G62 1;" + modeAndFrequency);
            Get<NumericUpDown>(form, "UpDownPosition").Value = 2;
            Click(form, "PrintLabel");
            printer.Expect("!G51 0,20;!G62 1;" + modeAndFrequency + "!G50 0,20;!G62 2;" + modeAndFrequency);
        }

        [Test]
        static void Job08_SetBlockAddress()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Get<ComboBox>(form, "ComboFirstSetting").SelectedIndex = 2;
            Get<ComboBox>(form, "ComboSecondSetting").SelectedIndex = 1;
            Click(form, "PrintCalibrationLabel");
            printer.Expect("!G65 2,1,2;");
            ExpectSaid("Command sent!");
        }

        [Test]
        static void Job09_PrintLabels()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Get<TextBox>(form, "QuantityTextBox").Text = "3";
            Click(form, "OnPrintClick2");
            printer.Expect("!G80 3\r\n");
            Check(Messages.Count == 3 && Messages[1].Contains("3"), "question without the count: " + Show(string.Join(" / ", Messages)));
            Get<TextBox>(form, "QuantityTextBox").Text = "12";
            CheckWired(form, "OnPreviewMouseUp");
            Call(form, "OnPreviewMouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            printer.Expect("!G80 3\r\n!G80 12\r\n");
        }

        [Test]
        static void Job10_ClearAndFeedBack()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Click(form, "OnPrintClick");
            printer.Expect("#UM>IF\r\n^@\r\n");
            ExpectSaid("清除标签数据");
            ExpectSaid("退纸命令");
            Answer(DialogResult.Yes);
            Answer(DialogResult.No);
            Click(form, "OnPrintClick");
            printer.Expect("#UM>IF\r\n^@\r\n#UM>IF\r\n");
            ExpectSaid("取消发送退纸命令给打印机");
        }

        [Test]
        static void Job11_SendZplText()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Get<TextBox>(form, "commandTextBox").Text = "^XA\n^FO50,50^FD标签^FS\r\n^XZ";
            Click(form, "OnSendTextClick");
            byte[] gbk = Encoding.GetEncoding("GBK").GetBytes("^XA\r\n^FO50,50^FD标签^FS\r\n^XZ\r\n");
            Check(gbk.Skip(16).Take(2).SequenceEqual(new byte[] { 0xB1, 0xEA }), "GBK code of 标");
            printer.Expect(gbk);
            Equal("打印机打印程序已经成功发送！", Get<Label>(form, "exportLabel").Text, "report");
        }

        [Test]
        static void Job12_SendCalibrationFile()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            byte[] content = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Temp("calibration.gb2"), content);
            ChooseFile(Temp("calibration.gb2"));
            Click(form, "OnOpenFileClick");
            ExpectSaid("文件大小为3000字节，是否继续发送？");
            printer.Expect(content);
            Equal("文件已经成功发送给打印机！", Get<Label>(form, "exportLabel").Text, "report");
        }

        [Test]
        static void Job13_ExportBackup()
        {
            RFIDCalibrationForm form = OpenAndScan(out _);
            ChooseFile(Temp("backup.gb2"));
            Click(form, "OnSaveTextClick");
            string scan = Get<string>(form, "testResult");
            Check(scan.StartsWith("传感器频谱"), "last scan result: " + scan.Substring(0, Math.Min(40, scan.Length)));
            Equal(scan, File.Exists(Temp("backup.gb2")) ? File.ReadAllText(Temp("backup.gb2")) : "(no file)", "backup content");
        }

        [Test]
        static void Job14_SaveSpectrumPicture()
        {
            RFIDCalibrationForm form = OpenAndScan(out _);
            ChooseFile(Temp("spectrum.jpg"));
            Click(form, "OnSaveImageClick");
            Check(File.Exists(Temp("spectrum.jpg")), "no picture saved");
            byte[] jpeg = File.ReadAllBytes(Temp("spectrum.jpg"));
            Check(jpeg[0] == 0xFF && jpeg[1] == 0xD8 && jpeg[2] == 0xFF, "not a JPEG");
            using (Image saved = Image.FromFile(Temp("spectrum.jpg")))
                Equal(Get<PictureBox>(form, "chartPictureBox").Image.Size, saved.Size, "picture size");
        }

        [Test]
        static void Job15_PreviewSpectrum()
        {
            RFIDCalibrationForm form = OpenAndScan(out _);
            Click(form, "OnOpenPreviewClick");
            RFIDCalibrationForm2 preview = Application.OpenForms.OfType<RFIDCalibrationForm2>().SingleOrDefault();
            Check(preview != null && preview.Visible, "no preview window");
            Image chart = Get<PictureBox>(form, "chartPictureBox").Image;
            Check(preview.calibrationImage == chart, "preview without the chart");
            Rectangle screen = Screen.GetWorkingArea(form);
            Equal(Math.Min(screen.Width, chart.Width), preview.Width, "preview width");
            Equal(Math.Min(screen.Height, chart.Height), preview.Height, "preview height");
        }

        [Test]
        static void Job16_SaveRssiText()
        {
            RFIDCalibrationForm form = OpenAndScan(out _);
            ChooseFile(Temp("rssi.xml"));
            Click(form, "SaveContentToFile");
            string text = Get<TextBox>(form, "ContentTextBox").Text;
            Check(text.StartsWith("RSSI频谱"), "RSSI text: " + text);
            Equal(text, File.Exists(Temp("rssi.xml")) ? File.ReadAllText(Temp("rssi.xml")) : "(no file)", "saved text");
        }

        [Test]
        static void Job17_RecallPositionValues()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out _);
            // stored values as the printer reports them (state 5), here all different: fields 4/1 are recalled
            // for positions 0 and 1, fields 5/6 for position 2
            Set(form, "calibrationValues", "5,11,40,3,14,15,16,1".Split(','));
            NumericUpDown position = Get<NumericUpDown>(form, "UpDownPosition"), row = Get<NumericUpDown>(form, "UpDownRow"), column = Get<NumericUpDown>(form, "UpDownColumn");
            position.Value = 2;
            Equal("15,16", row.Value + "," + column.Value, "row,column at position 2");
            position.Value = 0;
            Equal("14,11", row.Value + "," + column.Value, "row,column at position 0");
        }

        [Test]
        static void Job18_FollowRssiChart()
        {
            RFIDCalibrationForm form = OpenAndScan(out _);
            PictureBox chart = Get<PictureBox>(form, "logoPictureBox");
            Image before = chart.Image;
            int rows = Get<string[]>(form, "rssiReadings").Length - 1, y = chart.Height / 2;
            CheckWired(form, "OnPreviewMouseMove");
            Call(form, "OnPreviewMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, 5, y, 0));
            Check(chart.Image != before, "chart not redrawn");
            int mark = rows - (int)(1.0f * rows * y / chart.Height);
            Equal(mark.ToString(), Get<TextBox>(form, "QuantityTextBox").Text, "reading under the cursor");
            var bitmap = (Bitmap)chart.Image;
            Equal(Color.Pink.ToArgb(), bitmap.GetPixel(bitmap.Width / 2, (int)((rows - mark + 0.5f) * bitmap.Height / rows)).ToArgb(), "mark at the cursor");
            Set(form, "firmwareVersion", 2.30f); // firmware 2.30: no mark
            before = chart.Image;
            Call(form, "OnPreviewMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, 5, 1, 0));
            Check(chart.Image == before, "chart redrawn for firmware 2.30");
        }

        [Test]
        static void Job19_ResetCommand()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            Click(form, "OnTestPrintClick");
            printer.Expect("~RC\r\n");
            Equal(1, Messages.Count, "messages besides the start-up notice");
        }

        [Test]
        static void Job20_AutomaticCalibration()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer, "--uid", "E2 00 4F 1A 11 22"); // a chip of code 4f1a
            Call(form, "StartCalibrationInBackground"); // what OnTestPrintClick runs with Ctrl held
            var status = Application.OpenForms.OfType<RFIDCalibrationForm_status>().SingleOrDefault();
            Check(status != null && status.Visible, "no status window");
            Label statusText = Get<Label>(status, "statusLabel");
            Get<Button>(status, "pauseButton").PerformClick();
            Check(form.pausecalibration, "pause not set");
            Until(() => statusText.Text.Contains("等待校准测试继续"), 20000, "the paused state");
            Get<Button>(status, "pauseButton").PerformClick();
            Until(() => !statusText.Text.Contains("等待校准测试继续"), 5000, "the run to go on");
            bool curve = false, rssi = false;
            string result = "";
            Until(() =>
            {
                curve |= !status.IsDisposed && Get<PictureBox>(status, "curvePictureBox").Image != null;
                rssi |= !status.IsDisposed && Get<PictureBox>(status, "rssiPictureBox1").Image != null;
                result = status.IsDisposed ? result : Get<Label>(status, "rfidResultLabel").Text;
                return !status.Visible;
            }, 240000, "the end of the calibration");
            Check(curve, "no calibration curve drawn");
            Check(rssi, "no RSSI picture drawn");
            Equal(20, Get<int>(form, "calibrationIndex"), "tag position from the RSSI answer with its paper-length marker");
            Check(result.Contains("编辑码4f04"), "chip code of a 4f1a tag: " + result);
            printer.ExpectContains("~NO.NO,0\r\n"); // scanned again at the end
            string printed = printer.PrintedText();
            Check(printed.StartsWith("\r\n\r\n\r\n") && printed.Contains("TEST RFID"), "feed and test passes not sent: " + Show(printed.Substring(0, Math.Min(80, printed.Length))));
        }

        [Test]
        static void Job21_Language()
        {
            Config("Language=zh-CN");
            RFIDCalibrationForm form = OpenWithPrinter(out _);
            Equal("zh-CN", CommonClass.LabelSoftLanguage, "language");
            ExpectSaid("使用.Net Framework V2.0.50727 开发");
            var resources = new ComponentResourceManager(typeof(RFIDCalibrationForm));
            var chinese = new CultureInfo("zh-CN");
            var translated = Descendants(form) // texts the program does not overwrite
                .Where(c => (c is ButtonBase || c is GroupBox || c is TabPage) && resources.GetString(c.Name + ".Text", chinese) is string zh && zh != resources.GetString(c.Name + ".Text", CultureInfo.InvariantCulture))
                .ToList();
            Check(translated.Count >= 5, "controls with a Chinese text in the zh-CN resources: " + translated.Count);
            foreach (Control control in translated)
                Equal(resources.GetString(control.Name + ".Text", chinese), control.Text, control.Name);
        }

    }
}
