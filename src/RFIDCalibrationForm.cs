/*
 * Holds the state of a Windows Forms window for calibrating a printer: printer lists, the chosen
 * printer, calibration values and readings, network host and port settings, and a socket receive
 * buffer with a wait event. The constructor assigns default values first and only then calls
 * InitializeComponent, so any code that call runs already sees those defaults. The ThisPrinterInfo
 * property reads and writes the same field the form keeps for the selected printer.
 */
using System.Threading;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using static RFIDCalibration.CommonClass;


namespace RFIDCalibration
{
	public partial class RFIDCalibrationForm : Form
	{
        private Bitmap calibrationBitmap;
        private string statusMessage;
        /// <summary>
        /// The constructor creates driverPrinters but assigns nothing here, so this list starts out
        /// null.
        /// </summary>
        private List<PrinterUSBINFO> usbPrinters;
        private List<PrinterDriverINFO> driverPrinters;


		private PrinterInfo selectedPrinter;
		private int Dpi;
		private int calibrationLevel;
		private int Polarity;
		private int Threshold;
		private string[] calibrationValues;

		private float firmwareVersion;
		private float measuredLabelLength;
		private float measuredGapLength;

		private string[] rssiReadings;
		private bool isCalibrating;

		private string[] baselineReadings;
		private int ModelTabIndex;
		private string UsbPrinterSerial;
		private int SelectedPrinterIndex;
		private string NetworkPrinterAddress;
		private int firstPortTried;
		private string hostAddress;
		private int controlPort;
		private string lastInlayResult;
		private bool isReady;
		/// <summary>
		/// The receive state is shared: receiveDone is created unsignaled, receiveBuffer is a fixed
		/// 1024-byte array, and receivedBytes is a growing list for collected data.
		/// </summary>
		private ManualResetEvent receiveDone;
		private List<byte> receivedBytes;
		private byte[] receiveBuffer;


		/// <summary>
		/// These public flags start false and can be set from outside the form, since they are not
		/// private.
		/// </summary>
		public bool cancelcalibration;
		public bool pausecalibration;
        private int calibrationIndex;

		private IContainer components;
		private TabControl mainTabs;
		private TabPage calibrationTab;
		private GroupBox calibrationGroup;
		private Button sensorButton;
		private Label sensorLabel;
		private Button PrintButton;
		private NumericUpDown UpDownPosition;
		private Label thresholdLabel;
		private NumericUpDown UpDownColumn;
		private Label columnLabel;
		private NumericUpDown UpDownRow;
		private Button calibrateButton;
		private Label offsetLabel;
		private Label resultLabel;
		private Label progressLabel;
		private Label stepLabel;
		private Label gapLabel;
		private Label speedLabel;
		private Label modeLabel;
		private TabPage printerTab;
		private GroupBox printerGroup;
		private Label portLabel;
		private Label printerLabel;
		private ComboBox portComboBox;
		private ComboBox ComboSecondSetting;
		private Button TestPrintButton;
		private Label connectionLabel;
		private Button connectButton;
		private Label ipLabel;
		private Label hostLabel;
		private Label dpiLabel;
		private Label widthLabel;
		private Label heightLabel;
		private TabPage settingsTab;
		private Button saveButton;
		private Button loadButton;
		private TextBox commandTextBox;
		private Label commandLabel;
		private Button ExportButton;
		private GroupBox OptionsGroup;
		private Panel previewPanel;
		private Button zoomInButton;
		private Label zoomLabel;
		private Button zoomOutButton;
		private PictureBox chartPictureBox;
		private Panel sensorPanel;
		private Button testButton;
		private Label testLabel;
		private TextBox QuantityTextBox;
		private Label labelNameLabel;
		private Button browseButton;
		private TextBox ContentTextBox;
		private Label fileLabel;
		private Label noteLabel;
		private Label versionLabel;
		private PictureBox logoPictureBox;
		private Label copyrightLabel;
		private Label authorLabel;
		private Label infoLabel;
		private Label idLabel;
		private Label nameLabel;
		private Button SaveButton;
		private Label exportLabel;
		private SaveFileDialog SaveDialog;
		private ComboBox PrimaryPrinterComboBox;
		private ComboBox ModeCombo;
		private Label mediaTypeLabel;
		private ComboBox NetworkPrinterCombo;
		private ComboBox PaperSizeCombo;
		private Label darknessLabel;
		private Button openFileButton;
		private OpenFileDialog openDialog;
		private CheckBox OptionCheckBox;
		private Label autoDetectLabel;

		/// <summary>
		/// Getter and setter go straight to selectedPrinter with no check and no copy, so a
		/// caller's set replaces the form's current printer, null included.
		/// </summary>
		public PrinterInfo ThisPrinterInfo
		{
			get
			{
				return selectedPrinter;
			}
			set
			{
				selectedPrinter = value;
			}
		}


		/// <summary>
		/// The order matters: every default below is assigned before InitializeComponent runs.
		/// </summary>
		public RFIDCalibrationForm()
		{
			driverPrinters = new List<PrinterDriverINFO>();
			Dpi = 203;
			calibrationLevel = 12;
			// Starts at -1 rather than a default level.
			Threshold = -1;
			UsbPrinterSerial = "";
			// -1 is not a valid list index, so no printer is selected at start.
			SelectedPrinterIndex = -1;
			NetworkPrinterAddress = "";
			// Default port numbers, 9100 for firstPortTried and 9210 for controlPort, remain until
			// other code changes them.
			firstPortTried = 9100;
			hostAddress = "";
			controlPort = 9210;
			lastInlayResult = "";
			// isReady starts true, while every bool without an assignment here starts false.
			isReady = true;
			// Passing false creates the event unsignaled, so a wait on it blocks until some code
			// calls Set.
			receiveDone = new ManualResetEvent(false);
			receivedBytes = new List<byte>();
			receiveBuffer = new byte[1024];
            InitializeComponent();
		}
	}
}
