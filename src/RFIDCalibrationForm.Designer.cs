namespace RFIDCalibration
{
    partial class RFIDCalibrationForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.calibrationTab = new System.Windows.Forms.TabPage();
            this.calibrationGroup = new System.Windows.Forms.GroupBox();
            this.modeLabel = new System.Windows.Forms.Label();
            this.PrimaryPrinterComboBox = new System.Windows.Forms.ComboBox();
            this.sensorButton = new System.Windows.Forms.Button();
            this.stepLabel = new System.Windows.Forms.Label();
            this.sensorLabel = new System.Windows.Forms.Label();
            this.resultLabel = new System.Windows.Forms.Label();
            this.gapLabel = new System.Windows.Forms.Label();
            this.speedLabel = new System.Windows.Forms.Label();
            this.columnLabel = new System.Windows.Forms.Label();
            this.UpDownColumn = new System.Windows.Forms.NumericUpDown();
            this.offsetLabel = new System.Windows.Forms.Label();
            this.UpDownRow = new System.Windows.Forms.NumericUpDown();
            this.thresholdLabel = new System.Windows.Forms.Label();
            this.UpDownPosition = new System.Windows.Forms.NumericUpDown();
            this.mediaTypeLabel = new System.Windows.Forms.Label();
            this.ModeCombo = new System.Windows.Forms.ComboBox();
            this.OptionCheckBox = new System.Windows.Forms.CheckBox();
            this.darknessLabel = new System.Windows.Forms.Label();
            this.PaperSizeCombo = new System.Windows.Forms.ComboBox();
            this.PrintButton = new System.Windows.Forms.Button();
            this.printerTab = new System.Windows.Forms.TabPage();
            this.printerGroup = new System.Windows.Forms.GroupBox();
            this.printerLabel = new System.Windows.Forms.Label();
            this.NetworkPrinterCombo = new System.Windows.Forms.ComboBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.dpiLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.ipLabel = new System.Windows.Forms.Label();
            this.widthLabel = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.ComboFirstSetting = new System.Windows.Forms.ComboBox();
            this.connectionLabel = new System.Windows.Forms.Label();
            this.ComboSecondSetting = new System.Windows.Forms.ComboBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.ComboThirdSetting = new System.Windows.Forms.ComboBox();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.TestPrintButton = new System.Windows.Forms.Button();
            this.settingsTab = new System.Windows.Forms.TabPage();
            this.commandLabel = new System.Windows.Forms.Label();
            this.commandTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.openFileButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.loadButton = new System.Windows.Forms.Button();
            this.exportLabel = new System.Windows.Forms.Label();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.zoomLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.autoDetectLabel = new System.Windows.Forms.Label();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.chartPictureBox = new System.Windows.Forms.PictureBox();
            this.zoomInButton = new System.Windows.Forms.Button();
            this.zoomOutButton = new System.Windows.Forms.Button();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.authorLabel = new System.Windows.Forms.Label();
            this.fileLabel = new System.Windows.Forms.Label();
            this.ContentTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.infoLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.labelNameLabel = new System.Windows.Forms.Label();
            this.QuantityTextBox = new System.Windows.Forms.TextBox();
            this.testLabel = new System.Windows.Forms.Label();
            this.testButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.calibrateButton = new System.Windows.Forms.Button();
            this.progressLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.sensorPanel = new System.Windows.Forms.Panel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.maxrlabel = new System.Windows.Forms.Label();
            this.idLabel = new System.Windows.Forms.Label();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainTabs.SuspendLayout();
            this.calibrationTab.SuspendLayout();
            this.calibrationGroup.SuspendLayout();
            this.printerTab.SuspendLayout();
            this.printerGroup.SuspendLayout();
            this.settingsTab.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.previewPanel.SuspendLayout();
            this.sensorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.calibrationTab);
            this.mainTabs.Controls.Add(this.printerTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Location = new System.Drawing.Point(6, 6);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.Size = new System.Drawing.Size(688, 240);
            // 
            // calibrationTab
            // 
            this.calibrationTab.Controls.Add(this.calibrationGroup);
            this.calibrationTab.Location = new System.Drawing.Point(4, 22);
            this.calibrationTab.Name = "calibrationTab";
            this.calibrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.calibrationTab.Size = new System.Drawing.Size(680, 214);
            this.calibrationTab.Text = "RFID position";
            // 
            // calibrationGroup
            // 
            this.calibrationGroup.Controls.Add(this.modeLabel);
            this.calibrationGroup.Controls.Add(this.PrimaryPrinterComboBox);
            this.calibrationGroup.Controls.Add(this.sensorButton);
            this.calibrationGroup.Controls.Add(this.stepLabel);
            this.calibrationGroup.Controls.Add(this.sensorLabel);
            this.calibrationGroup.Controls.Add(this.resultLabel);
            this.calibrationGroup.Controls.Add(this.gapLabel);
            this.calibrationGroup.Controls.Add(this.speedLabel);
            this.calibrationGroup.Controls.Add(this.columnLabel);
            this.calibrationGroup.Controls.Add(this.UpDownColumn);
            this.calibrationGroup.Controls.Add(this.offsetLabel);
            this.calibrationGroup.Controls.Add(this.UpDownRow);
            this.calibrationGroup.Controls.Add(this.thresholdLabel);
            this.calibrationGroup.Controls.Add(this.UpDownPosition);
            this.calibrationGroup.Controls.Add(this.mediaTypeLabel);
            this.calibrationGroup.Controls.Add(this.ModeCombo);
            this.calibrationGroup.Controls.Add(this.OptionCheckBox);
            this.calibrationGroup.Controls.Add(this.darknessLabel);
            this.calibrationGroup.Controls.Add(this.PaperSizeCombo);
            this.calibrationGroup.Controls.Add(this.PrintButton);
            this.calibrationGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrationGroup.Name = "calibrationGroup";
            this.calibrationGroup.Text = "Read/write position";
            // 
            // modeLabel
            // 
            this.modeLabel.Location = new System.Drawing.Point(10, 20);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(88, 23);
            this.modeLabel.Text = "Printer:";
            this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PrimaryPrinterComboBox
            // 
            this.PrimaryPrinterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrimaryPrinterComboBox.Location = new System.Drawing.Point(100, 21);
            this.PrimaryPrinterComboBox.Name = "PrimaryPrinterComboBox";
            this.PrimaryPrinterComboBox.Size = new System.Drawing.Size(440, 21);
            this.PrimaryPrinterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPrimaryPrinterIndexChanged);
            // 
            // sensorButton
            // 
            this.sensorButton.Location = new System.Drawing.Point(550, 19);
            this.sensorButton.Name = "sensorButton";
            this.sensorButton.Size = new System.Drawing.Size(112, 25);
            this.sensorButton.Text = "Refresh";
            this.sensorButton.Click += new System.EventHandler(this.UpdateControlStates);
            // 
            // stepLabel
            // 
            this.stepLabel.Location = new System.Drawing.Point(10, 50);
            this.stepLabel.Name = "stepLabel";
            this.stepLabel.Size = new System.Drawing.Size(320, 18);
            this.stepLabel.Text = "Model: -";
            // 
            // sensorLabel
            // 
            this.sensorLabel.Location = new System.Drawing.Point(340, 50);
            this.sensorLabel.Name = "sensorLabel";
            this.sensorLabel.Size = new System.Drawing.Size(322, 18);
            this.sensorLabel.Text = "Resolution: -";
            // 
            // resultLabel
            // 
            this.resultLabel.Location = new System.Drawing.Point(10, 70);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size(320, 18);
            this.resultLabel.Text = "Sensor: -";
            // 
            // gapLabel
            // 
            this.gapLabel.Location = new System.Drawing.Point(340, 70);
            this.gapLabel.Name = "gapLabel";
            this.gapLabel.Size = new System.Drawing.Size(322, 18);
            this.gapLabel.Text = "Polarity: -";
            // 
            // speedLabel
            // 
            this.speedLabel.Location = new System.Drawing.Point(10, 92);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(652, 18);
            this.speedLabel.Text = "RFID read/write position (as stored in the printer):";
            // 
            // columnLabel
            // 
            this.columnLabel.Location = new System.Drawing.Point(10, 112);
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.Size = new System.Drawing.Size(103, 23);
            this.columnLabel.Text = "Tag position:";
            this.columnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpDownColumn
            // 
            this.UpDownColumn.Location = new System.Drawing.Point(115, 114);
            this.UpDownColumn.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.UpDownColumn.Name = "UpDownColumn";
            this.UpDownColumn.Size = new System.Drawing.Size(75, 20);
            // 
            // offsetLabel
            // 
            this.offsetLabel.Location = new System.Drawing.Point(205, 112);
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.Size = new System.Drawing.Size(83, 23);
            this.offsetLabel.Text = "Offset:";
            this.offsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpDownRow
            // 
            this.UpDownRow.Location = new System.Drawing.Point(290, 114);
            this.UpDownRow.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.UpDownRow.Name = "UpDownRow";
            this.UpDownRow.Size = new System.Drawing.Size(75, 20);
            // 
            // thresholdLabel
            // 
            this.thresholdLabel.Location = new System.Drawing.Point(380, 112);
            this.thresholdLabel.Name = "thresholdLabel";
            this.thresholdLabel.Size = new System.Drawing.Size(163, 23);
            this.thresholdLabel.Text = "Position mode (0-2):";
            this.thresholdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpDownPosition
            // 
            this.UpDownPosition.Location = new System.Drawing.Point(545, 114);
            this.UpDownPosition.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.UpDownPosition.Name = "UpDownPosition";
            this.UpDownPosition.Size = new System.Drawing.Size(55, 20);
            this.UpDownPosition.ValueChanged += new System.EventHandler(this.LoadCalibrationValues);
            // 
            // mediaTypeLabel
            // 
            this.mediaTypeLabel.Location = new System.Drawing.Point(10, 140);
            this.mediaTypeLabel.Name = "mediaTypeLabel";
            this.mediaTypeLabel.Size = new System.Drawing.Size(103, 23);
            this.mediaTypeLabel.Text = "RFID mode:";
            this.mediaTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModeCombo
            // 
            this.ModeCombo.Items.AddRange(new object[] {
            "EPC", "User block"});
            this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeCombo.Location = new System.Drawing.Point(115, 141);
            this.ModeCombo.Name = "ModeCombo";
            this.ModeCombo.Size = new System.Drawing.Size(125, 21);
            // 
            // OptionCheckBox
            // 
            this.OptionCheckBox.Location = new System.Drawing.Point(250, 141);
            this.OptionCheckBox.Name = "OptionCheckBox";
            this.OptionCheckBox.Size = new System.Drawing.Size(125, 21);
            this.OptionCheckBox.Text = "Option (!G64)";
            this.OptionCheckBox.Visible = false;
            // 
            // darknessLabel
            // 
            this.darknessLabel.Location = new System.Drawing.Point(380, 140);
            this.darknessLabel.Name = "darknessLabel";
            this.darknessLabel.Size = new System.Drawing.Size(93, 23);
            this.darknessLabel.Text = "Frequency:";
            this.darknessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.darknessLabel.Visible = false;
            // 
            // PaperSizeCombo
            // 
            this.PaperSizeCombo.Items.AddRange(new object[] {
            "FCC", "ETSI", "CN920", "CN840", "JP916", "KR917", "AU920", "BR902",
            "IN865", "(not set)"});
            this.PaperSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PaperSizeCombo.Location = new System.Drawing.Point(475, 141);
            this.PaperSizeCombo.Name = "PaperSizeCombo";
            this.PaperSizeCombo.Size = new System.Drawing.Size(125, 21);
            this.PaperSizeCombo.Visible = false;
            // 
            // PrintButton
            // 
            this.PrintButton.Location = new System.Drawing.Point(10, 170);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(200, 28);
            this.PrintButton.Text = "Set read/write position";
            this.PrintButton.Click += new System.EventHandler(this.PrintLabel);
            // 
            // printerTab
            // 
            this.printerTab.Controls.Add(this.printerGroup);
            this.printerTab.Location = new System.Drawing.Point(4, 22);
            this.printerTab.Name = "printerTab";
            this.printerTab.Padding = new System.Windows.Forms.Padding(3);
            this.printerTab.Size = new System.Drawing.Size(680, 214);
            this.printerTab.Text = "Block address";
            // 
            // printerGroup
            // 
            this.printerGroup.Controls.Add(this.printerLabel);
            this.printerGroup.Controls.Add(this.NetworkPrinterCombo);
            this.printerGroup.Controls.Add(this.connectButton);
            this.printerGroup.Controls.Add(this.dpiLabel);
            this.printerGroup.Controls.Add(this.portLabel);
            this.printerGroup.Controls.Add(this.ipLabel);
            this.printerGroup.Controls.Add(this.widthLabel);
            this.printerGroup.Controls.Add(this.hostLabel);
            this.printerGroup.Controls.Add(this.ComboFirstSetting);
            this.printerGroup.Controls.Add(this.connectionLabel);
            this.printerGroup.Controls.Add(this.ComboSecondSetting);
            this.printerGroup.Controls.Add(this.heightLabel);
            this.printerGroup.Controls.Add(this.ComboThirdSetting);
            this.printerGroup.Controls.Add(this.portComboBox);
            this.printerGroup.Controls.Add(this.TestPrintButton);
            this.printerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printerGroup.Name = "printerGroup";
            this.printerGroup.Text = "Block address of the label";
            // 
            // printerLabel
            // 
            this.printerLabel.Location = new System.Drawing.Point(10, 20);
            this.printerLabel.Name = "printerLabel";
            this.printerLabel.Size = new System.Drawing.Size(88, 23);
            this.printerLabel.Text = "Printer:";
            this.printerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NetworkPrinterCombo
            // 
            this.NetworkPrinterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NetworkPrinterCombo.Location = new System.Drawing.Point(100, 21);
            this.NetworkPrinterCombo.Name = "NetworkPrinterCombo";
            this.NetworkPrinterCombo.Size = new System.Drawing.Size(440, 21);
            this.NetworkPrinterCombo.SelectedIndexChanged += new System.EventHandler(this.OnPrinterIndexChanged);
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(550, 19);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(112, 25);
            this.connectButton.Text = "Refresh";
            this.connectButton.Click += new System.EventHandler(this.RefreshControlStates);
            // 
            // dpiLabel
            // 
            this.dpiLabel.Location = new System.Drawing.Point(10, 50);
            this.dpiLabel.Name = "dpiLabel";
            this.dpiLabel.Size = new System.Drawing.Size(320, 18);
            this.dpiLabel.Text = "Model: -";
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(340, 50);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(322, 18);
            this.portLabel.Text = "Resolution: -";
            // 
            // ipLabel
            // 
            this.ipLabel.Location = new System.Drawing.Point(10, 70);
            this.ipLabel.Name = "ipLabel";
            this.ipLabel.Size = new System.Drawing.Size(320, 18);
            this.ipLabel.Text = "Sensor: -";
            // 
            // widthLabel
            // 
            this.widthLabel.Location = new System.Drawing.Point(340, 70);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(322, 18);
            this.widthLabel.Text = "Polarity: -";
            // 
            // hostLabel
            // 
            this.hostLabel.Location = new System.Drawing.Point(10, 100);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(103, 23);
            this.hostLabel.Text = "Block address:";
            this.hostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboFirstSetting
            // 
            this.ComboFirstSetting.Items.AddRange(new object[] {
            "0", "1", "2", "3", "4", "5", "6", "7",
            "8", "9", "10", "11", "12", "13", "14", "15"});
            this.ComboFirstSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboFirstSetting.Location = new System.Drawing.Point(115, 101);
            this.ComboFirstSetting.Name = "ComboFirstSetting";
            this.ComboFirstSetting.Size = new System.Drawing.Size(75, 21);
            // 
            // connectionLabel
            // 
            this.connectionLabel.Location = new System.Drawing.Point(205, 100);
            this.connectionLabel.Name = "connectionLabel";
            this.connectionLabel.Size = new System.Drawing.Size(123, 23);
            this.connectionLabel.Text = "Tag position (mm):";
            this.connectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboSecondSetting
            // 
            for (int i = 0; i < 128; i++)
            {
                this.ComboSecondSetting.Items.Add(i.ToString());
            }
            this.ComboSecondSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboSecondSetting.Location = new System.Drawing.Point(330, 101);
            this.ComboSecondSetting.Name = "ComboSecondSetting";
            this.ComboSecondSetting.Size = new System.Drawing.Size(75, 21);
            // 
            // heightLabel
            // 
            this.heightLabel.Location = new System.Drawing.Point(420, 100);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(70, 23);
            this.heightLabel.Text = "Antenna:";
            this.heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboThirdSetting
            // 
            this.ComboThirdSetting.Items.AddRange(new object[] {
            "0", "1", "2", "3"});
            this.ComboThirdSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboThirdSetting.Location = new System.Drawing.Point(490, 101);
            this.ComboThirdSetting.Name = "ComboThirdSetting";
            this.ComboThirdSetting.Size = new System.Drawing.Size(55, 21);
            // 
            // portComboBox
            // 
            this.portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portComboBox.Location = new System.Drawing.Point(555, 101);
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(107, 21);
            this.portComboBox.Visible = false;
            // 
            // TestPrintButton
            // 
            this.TestPrintButton.Location = new System.Drawing.Point(10, 134);
            this.TestPrintButton.Name = "TestPrintButton";
            this.TestPrintButton.Size = new System.Drawing.Size(200, 28);
            this.TestPrintButton.Text = "Set block address";
            this.TestPrintButton.Click += new System.EventHandler(this.PrintCalibrationLabel);
            // 
            // settingsTab
            // 
            this.settingsTab.Controls.Add(this.commandLabel);
            this.settingsTab.Controls.Add(this.commandTextBox);
            this.settingsTab.Controls.Add(this.saveButton);
            this.settingsTab.Controls.Add(this.openFileButton);
            this.settingsTab.Controls.Add(this.ExportButton);
            this.settingsTab.Controls.Add(this.loadButton);
            this.settingsTab.Controls.Add(this.exportLabel);
            this.settingsTab.Location = new System.Drawing.Point(4, 22);
            this.settingsTab.Name = "settingsTab";
            this.settingsTab.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTab.Size = new System.Drawing.Size(680, 214);
            this.settingsTab.Text = "Send and export";
            // 
            // commandLabel
            // 
            this.commandLabel.Location = new System.Drawing.Point(8, 8);
            this.commandLabel.Name = "commandLabel";
            this.commandLabel.Size = new System.Drawing.Size(480, 18);
            this.commandLabel.Text = "ZPL text to send:";
            // 
            // commandTextBox
            // 
            this.commandTextBox.AcceptsReturn = true;
            this.commandTextBox.Location = new System.Drawing.Point(8, 28);
            this.commandTextBox.Multiline = true;
            this.commandTextBox.Name = "commandTextBox";
            this.commandTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.commandTextBox.Size = new System.Drawing.Size(480, 150);
            this.commandTextBox.WordWrap = false;
            // 
            // saveButton
            // 
            // Name is not the field's: resource names ignore case, so "saveButton.Text" would clash with "SaveButton.Text"
            this.saveButton.Location = new System.Drawing.Point(498, 28);
            this.saveButton.Name = "sendTextButton";
            this.saveButton.Size = new System.Drawing.Size(172, 28);
            this.saveButton.Text = "Send ZPL text";
            this.saveButton.Click += new System.EventHandler(this.OnSendTextClick);
            // 
            // openFileButton
            // 
            this.openFileButton.Location = new System.Drawing.Point(498, 62);
            this.openFileButton.Name = "openFileButton";
            this.openFileButton.Size = new System.Drawing.Size(172, 28);
            this.openFileButton.Text = "Send calibration file...";
            this.openFileButton.Click += new System.EventHandler(this.OnOpenFileClick);
            // 
            // ExportButton
            // 
            this.ExportButton.Location = new System.Drawing.Point(498, 96);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(172, 28);
            this.ExportButton.Text = "Export calibration backup...";
            this.ExportButton.Click += new System.EventHandler(this.OnSaveTextClick);
            // 
            // loadButton
            // 
            this.loadButton.Location = new System.Drawing.Point(498, 130);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(172, 28);
            this.loadButton.Text = "Clear tag data";
            this.loadButton.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // exportLabel
            // 
            this.exportLabel.Location = new System.Drawing.Point(8, 184);
            this.exportLabel.Name = "exportLabel";
            this.exportLabel.Size = new System.Drawing.Size(662, 18);
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.zoomLabel);
            this.OptionsGroup.Controls.Add(this.versionLabel);
            this.OptionsGroup.Controls.Add(this.autoDetectLabel);
            this.OptionsGroup.Controls.Add(this.previewPanel);
            this.OptionsGroup.Controls.Add(this.zoomInButton);
            this.OptionsGroup.Controls.Add(this.zoomOutButton);
            this.OptionsGroup.Controls.Add(this.copyrightLabel);
            this.OptionsGroup.Controls.Add(this.authorLabel);
            this.OptionsGroup.Controls.Add(this.fileLabel);
            this.OptionsGroup.Controls.Add(this.ContentTextBox);
            this.OptionsGroup.Controls.Add(this.browseButton);
            this.OptionsGroup.Controls.Add(this.infoLabel);
            this.OptionsGroup.Controls.Add(this.noteLabel);
            this.OptionsGroup.Controls.Add(this.labelNameLabel);
            this.OptionsGroup.Controls.Add(this.QuantityTextBox);
            this.OptionsGroup.Controls.Add(this.testLabel);
            this.OptionsGroup.Controls.Add(this.testButton);
            this.OptionsGroup.Controls.Add(this.SaveButton);
            this.OptionsGroup.Controls.Add(this.calibrateButton);
            this.OptionsGroup.Controls.Add(this.progressLabel);
            this.OptionsGroup.Controls.Add(this.nameLabel);
            this.OptionsGroup.Controls.Add(this.sensorPanel);
            this.OptionsGroup.Controls.Add(this.maxrlabel);
            this.OptionsGroup.Controls.Add(this.idLabel);
            this.OptionsGroup.Location = new System.Drawing.Point(6, 252);
            this.OptionsGroup.Name = "OptionsGroup";
            this.OptionsGroup.Size = new System.Drawing.Size(688, 394);
            this.OptionsGroup.Text = "Label and tag scan";
            // 
            // zoomLabel
            // 
            this.zoomLabel.Location = new System.Drawing.Point(10, 18);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(230, 18);
            this.zoomLabel.Text = "Sensor spectrum:";
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(245, 18);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(150, 18);
            this.versionLabel.Text = "Length:";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // autoDetectLabel
            // 
            this.autoDetectLabel.Location = new System.Drawing.Point(395, 18);
            this.autoDetectLabel.Name = "autoDetectLabel";
            this.autoDetectLabel.Size = new System.Drawing.Size(95, 18);
            this.autoDetectLabel.Text = "-";
            // 
            // previewPanel
            // 
            this.previewPanel.Controls.Add(this.chartPictureBox);
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Location = new System.Drawing.Point(10, 38);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(480, 122);
            // 
            // chartPictureBox
            // 
            this.chartPictureBox.BackColor = System.Drawing.Color.White;
            this.chartPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPictureBox.Name = "chartPictureBox";
            this.chartPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.chartPictureBox.TabStop = false;
            // 
            // zoomInButton
            // 
            this.zoomInButton.Location = new System.Drawing.Point(10, 165);
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Size = new System.Drawing.Size(156, 26);
            this.zoomInButton.Text = "Preview spectrum";
            this.zoomInButton.Click += new System.EventHandler(this.OnOpenPreviewClick);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.Location = new System.Drawing.Point(172, 165);
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Size = new System.Drawing.Size(156, 26);
            this.zoomOutButton.Text = "Save spectrum picture...";
            this.zoomOutButton.Click += new System.EventHandler(this.OnSaveImageClick);
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new System.Drawing.Point(334, 165);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(156, 26);
            this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // authorLabel
            // 
            this.authorLabel.Location = new System.Drawing.Point(10, 195);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new System.Drawing.Size(480, 18);
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(10, 215);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(480, 18);
            this.fileLabel.Text = "RSSI readings:";
            // 
            // ContentTextBox
            // 
            this.ContentTextBox.Location = new System.Drawing.Point(10, 234);
            this.ContentTextBox.Multiline = true;
            this.ContentTextBox.Name = "ContentTextBox";
            this.ContentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ContentTextBox.Size = new System.Drawing.Size(480, 56);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(10, 295);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(156, 26);
            this.browseButton.Text = "Save RSSI text...";
            this.browseButton.Click += new System.EventHandler(this.SaveContentToFile);
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(172, 295);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(55, 26);
            this.infoLabel.Text = "Inlay:";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noteLabel
            // 
            this.noteLabel.Location = new System.Drawing.Point(227, 295);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(263, 26);
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNameLabel
            // 
            this.labelNameLabel.Location = new System.Drawing.Point(10, 327);
            this.labelNameLabel.Name = "labelNameLabel";
            this.labelNameLabel.Size = new System.Drawing.Size(88, 26);
            this.labelNameLabel.Text = "Print count:";
            this.labelNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // QuantityTextBox
            // 
            this.QuantityTextBox.Location = new System.Drawing.Point(100, 330);
            this.QuantityTextBox.Name = "QuantityTextBox";
            this.QuantityTextBox.Size = new System.Drawing.Size(60, 20);
            this.QuantityTextBox.Text = "1";
            // 
            // testLabel
            // 
            this.testLabel.Location = new System.Drawing.Point(165, 327);
            this.testLabel.Name = "testLabel";
            this.testLabel.Size = new System.Drawing.Size(60, 26);
            this.testLabel.Text = "labels";
            this.testLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // testButton
            // 
            this.testButton.Location = new System.Drawing.Point(230, 327);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(156, 26);
            this.testButton.Text = "Print labels";
            this.testButton.Click += new System.EventHandler(this.OnPrintClick2);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(10, 359);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(156, 26);
            this.SaveButton.Text = "Set label channel";
            this.SaveButton.Click += new System.EventHandler(this.OnResetClick);
            // 
            // calibrateButton
            // 
            this.calibrateButton.Location = new System.Drawing.Point(172, 359);
            this.calibrateButton.Name = "calibrateButton";
            this.calibrateButton.Size = new System.Drawing.Size(156, 26);
            this.calibrateButton.Text = "Reset printer";
            this.calibrateButton.Click += new System.EventHandler(this.OnTestPrintClick);
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(334, 359);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(346, 26);
            this.progressLabel.Text = "Ctrl+click \"Reset printer\": automatic calibration";
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(505, 18);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(175, 18);
            this.nameLabel.Text = "RSSI chart:";
            // 
            // sensorPanel
            // 
            this.sensorPanel.Controls.Add(this.logoPictureBox);
            this.sensorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sensorPanel.Location = new System.Drawing.Point(505, 38);
            this.sensorPanel.Name = "sensorPanel";
            this.sensorPanel.Size = new System.Drawing.Size(152, 282);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.BackColor = System.Drawing.Color.White;
            this.logoPictureBox.Location = new System.Drawing.Point(0, 0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(150, 280);
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnPreviewMouseMove);
            this.logoPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPreviewMouseUp);
            // 
            // maxrlabel
            // 
            this.maxrlabel.Location = new System.Drawing.Point(505, 322);
            this.maxrlabel.Name = "maxrlabel";
            this.maxrlabel.Size = new System.Drawing.Size(175, 18);
            // 
            // idLabel
            // 
            this.idLabel.Location = new System.Drawing.Point(505, 340);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(175, 18);
            // 
            // RFIDCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(729, 702);
            this.Controls.Add(this.OptionsGroup);
            this.Controls.Add(this.mainTabs);
            this.Name = "RFIDCalibrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RFID Calibration";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.RFIDCalibrationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownColumn)).EndInit();
            this.sensorPanel.ResumeLayout(false);
            this.previewPanel.ResumeLayout(false);
            this.OptionsGroup.ResumeLayout(false);
            this.OptionsGroup.PerformLayout();
            this.settingsTab.ResumeLayout(false);
            this.settingsTab.PerformLayout();
            this.printerGroup.ResumeLayout(false);
            this.printerGroup.PerformLayout();
            this.printerTab.ResumeLayout(false);
            this.printerTab.PerformLayout();
            this.calibrationGroup.ResumeLayout(false);
            this.calibrationGroup.PerformLayout();
            this.calibrationTab.ResumeLayout(false);
            this.calibrationTab.PerformLayout();
            this.mainTabs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        // used by the code (ReadTagsAndPrint, PrintCalibrationLabel, LoadPrinterConfiguration), declared nowhere else
        private System.Windows.Forms.Label maxrlabel;
        private System.Windows.Forms.ComboBox ComboFirstSetting;
        private System.Windows.Forms.ComboBox ComboThirdSetting;
    }
}
