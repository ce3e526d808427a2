/*
 * Shows the progress of an RFID calibration run and passes the user's choices back to the owning
 * RFIDCalibrationForm through its cancelcalibration and pausecalibration flags. Worker code can
 * call the public Show* methods and CloseForm from any thread: each checks InvokeRequired and, off
 * the UI thread, re-invokes itself synchronously through Invoke before touching a control.
 * ShowCalibraCurve parses a "#SourceData:" list of comma-separated integers plus a
 * "#Frequency:"/"#Fluor:"/"Value:" trailer and draws a line graph with a red horizontal marker.
 * ShowCalibraRSSI turns such a string into a striped strip image, alternating between two picture
 * boxes on successive calls. Closing the window by any route runs the FormClosing handler, which
 * sets the parent's cancel flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDCalibration
{
    /// <summary>
    /// Status window for one calibration run; the layout is built by hand in InitializeComponent
    /// and the handlers are wired there.
    /// </summary>
    public class RFIDCalibrationForm_status : Form
    {
        /// <summary>
        /// May be null, so every use of the parent's flags is guarded by a null check.
        /// </summary>
        private RFIDCalibrationForm _parent = null;
        /// <summary>
        /// Counts ShowCalibraRSSI calls on the UI thread; its parity picks the picture box, with
        /// even going to rssiPictureBox1 and odd to rssiPictureBox2.
        /// </summary>
        private int _calibracount = 0;

        /// <summary>
        /// Legend dimensions that are read, but never assigned, in this class; the grey legend band
        /// is drawn only when height &gt; 3 and gap &gt; 1.
        /// </summary>
        public float calibralabelheight = 0, calibralabelgap = 0;
        /// <summary>
        /// Reset to 0 by each calibraRSSIresultimage call, then set to the parsed "#Frequency:"
        /// value when the last data item carries a "#Fluor:" trailer.
        /// </summary>
        public Int32 readwriteposition = 0;

        /// <summary>
        /// The parent reference is stored after the controls are created; a null parent makes pause
        /// and close leave no trace outside this form.
        /// </summary>
        public RFIDCalibrationForm_status(RFIDCalibrationForm parent)
        {
            InitializeComponent();
            _parent = parent;
        }





        private void RFIDCalibrationForm_status_Load(object sender, EventArgs e)
        {
        }

        //关闭窗口的响应事件
        private void RFIDCalibrationForm_status_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close() raises FormClosing, so the cancel button, the title-bar close and CloseForm
            // all reach this point.
            if (_parent != null)
            {
                // Both flags are written together, so after closing the parent sees cancel set
                // with pause off, whatever state the pause button had left.
                _parent.cancelcalibration = true;
                _parent.pausecalibration = false;
            }
        }


        //取消 按钮的响应事件
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //暂停 按钮的响应事件
        private void pauseButton_Click(object sender, EventArgs e)
        {
            if (_parent != null)
            {
                // Toggles the parent's flag in place; the button caption then shows the action the
                // next click will perform, "继续" while paused and "暂停" while running.
                _parent.pausecalibration = !_parent.pausecalibration;
                if (_parent.pausecalibration)
                {
                    pauseButton.Text = "继续";
                }
                else
                {
                    pauseButton.Text = "暂停";
                }
            }
        }
        /// <summary>
        /// Shared by ShowMessage and ShowRFIDResultMessage, both of which take a single string.
        /// </summary>
        private delegate void SetTextDelegate(string msg);

        //显示提示信息
        public void ShowMessage(string msg)
        {
            try
            {
                // On a worker thread InvokeRequired is true and the else branch calls this same
                // method again on the UI thread, where the check is false and the text is set.
                if (!this.statusLabel.InvokeRequired)
                {
                    this.statusLabel.Text = msg;
                }
                else
                {
                    SetTextDelegate callback = new SetTextDelegate(ShowMessage);
                    // Invoke blocks the calling thread until the UI thread has run the callback.
                    this.statusLabel.Invoke(callback, new object[] { msg });//通过代理调用刷新方法
                }
            }
            catch (Exception)
            {
            }
        }
        //显示提示信息
        public void ShowRFIDResultMessage(string msg)
        {
            // Same marshalling pattern as ShowMessage; any exception, such as one from Invoke on a
            // disposed form, is swallowed so callers never see it.
            try
            {
                if (!this.rfidResultLabel.InvokeRequired)
                {
                    this.rfidResultLabel.Text = msg;
                }
                else
                {
                    SetTextDelegate callback = new SetTextDelegate(ShowRFIDResultMessage);
                    this.rfidResultLabel.Invoke(callback, new object[] { msg });//通过代理调用刷新方法
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets a worker close the window; the resulting FormClosing also sets the parent's cancel
        /// flag.
        /// </summary>
        public void CloseForm()
        {
            try
            {

                if (!this.InvokeRequired)
                {
                    this.Close();
                }
                else
                {
                    CloseFormDelegate callback = new CloseFormDelegate(CloseForm);
                    this.Invoke(callback);//通过代理调用刷新方法
                }
            }
            catch { }
        }
        private delegate void CloseFormDelegate();


        private delegate void CalibraCurveDelegate(string calibrationData);
        /// <summary>
        /// Parses the data string and redraws curvePictureBox. Any parse or drawing exception is
        /// caught and its message shown in rfidResultLabel, so a malformed string leaves the
        /// previous image in place.
        /// </summary>
        public void ShowCalibraCurve(string calibrationData)
        {
            try
            {
                if (!curvePictureBox.InvokeRequired)
                {
                    int frequency = 0;
                    // With no "#Frequency:" marker, or with nothing after it, nothing is drawn.
                    if (calibrationData.IndexOf("#Frequency:") != -1)
                    {
                        string[] strArrayFrequency = calibrationData.Split(new string[] { "#Frequency:" }, StringSplitOptions.RemoveEmptyEntries);


                        if (strArrayFrequency.Length > 1)
                        {
                            //解析荧光和频率值
                            if (strArrayFrequency[1].IndexOf("#Fluor:") != -1)
                            {
                                // Takes the text after "#Fluor:" and splits it on "Value:".
                                // Because empty pieces are dropped, index 1 exists only if the
                                // segment after "#Frequency:" has text before "#Fluor:".
                                string[] frequencyAndFluor = strArrayFrequency[1].Split(new string[] { "#Fluor:" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "Value:" }, StringSplitOptions.RemoveEmptyEntries);
                                // The first piece must parse as an integer, or the conversion
                                // throws and the catch reports it. Its value is not kept.
                                Convert.ToInt32(frequencyAndFluor[0]);
                                frequency = Convert.ToInt32(frequencyAndFluor[1]);
                            }



                            if (strArrayFrequency[0].IndexOf("#SourceData:") != -1)
                            {


                                // Needs text before "#SourceData:", since empty pieces are dropped
                                // before index 1 is taken. The comma split keeps empty pieces, and
                                // the last piece is not treated as a sample.
                                string[] strArraySourceData = strArrayFrequency[0].Split(new string[] { "#SourceData:" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "," }, StringSplitOptions.None);
                                int iPixelWidth = strArraySourceData.Length - 1;//图片宽度

                                // Starting at 1024 caps the minimum there; the maximum starts at
                                // 0.
                                long MaxRSSI = 1024;//RSSI的最大值
                                long MinRSSI = 1024;//RSSI的最小值

                                long DisMaxRSSI = 0;//RSSI的最大值

                                for (int i = 0; i < strArraySourceData.Length - 1; i++)
                                {
                                    if (MinRSSI > int.Parse(strArraySourceData[i]))
                                    {
                                        MinRSSI = int.Parse(strArraySourceData[i]);
                                    }

                                    if (DisMaxRSSI < int.Parse(strArraySourceData[i]))
                                    {
                                        DisMaxRSSI = int.Parse(strArraySourceData[i]);
                                    }
                                }

                                // The bitmap is one pixel row per unit of value range. Example:
                                // samples 100, 300, 250 followed by a trailing comma give width 3,
                                // min 100, max 300 and height 300 − 100 + 1 = 201.
                                MaxRSSI = DisMaxRSSI - MinRSSI + 1;//范围

                                // A width of 0, which happens when there is a single
                                // comma-separated piece, makes the Bitmap constructor throw
                                // ArgumentException, and that message is then shown.
                                Bitmap bg = new Bitmap(iPixelWidth, (int)MaxRSSI);

                                Graphics g = Graphics.FromImage(bg);
                                g.Clear(Color.LightGray);

                                //左侧脚标轴
                                using (SolidBrush sd = new SolidBrush(ColorTranslator.FromHtml("#4682b4")))
                                {
                                    g.FillRectangle(sd, 0, 0, 30, bg.Height);
                                }


                                int fontSize = 12;//字体大小
                                // Picks the tick-label font from the image height, from 5 below
                                // 150 rows up to 12 at 450 rows or more.
                                if (bg.Height < 150)
                                {
                                    fontSize = 5;
                                }
                                else if (bg.Height < 250)
                                {
                                    fontSize = 6;
                                }
                                else if (bg.Height < 350)
                                {
                                    fontSize = 8;
                                }
                                else if (bg.Height < 450)
                                {
                                    fontSize = 10;
                                }
                                else
                                {
                                    fontSize = 12;
                                }

                                Font fnt = new System.Drawing.Font("Arial", fontSize);
                                //水平分割线
                                float offsetY = bg.Height / 24f;
                                // Draws 24 ticks evenly spaced up from the bottom edge: tick 0 at
                                // y = height, tick 23 at height − 23·height/24. With height 201
                                // the spacing is 8.375 px.
                                for (int i = 0; i < 24; i++)
                                {
                                    float offsetcoordinate = bg.Height - i * offsetY;
                                    PointF ps = new PointF(0, offsetcoordinate);
                                    PointF pe = new PointF(25, offsetcoordinate);
                                    g.DrawLine(Pens.Black, ps, pe);
                                    g.DrawString(Convert.ToString(i), fnt, Brushes.Black, new PointF(30, offsetcoordinate - fontSize));
                                }
                                fnt.Dispose();

                                //戴绘制曲线
                                using (Pen pe = new Pen(Color.Black, 3))
                                {
                                    for (int i = 0; i < iPixelWidth - 1; i++)
                                    {
                                        // The Y axis is flipped: a sample equal to MinRSSI maps to
                                        // y = height and the maximum maps to y = 1. Each sample
                                        // index is one pixel column.
                                        int valuestart = (int)(bg.Height - (Convert.ToInt32(strArraySourceData[i]) - MinRSSI));
                                        int valueend = (int)(bg.Height - (Convert.ToInt32(strArraySourceData[i + 1]) - MinRSSI));
                                        g.DrawLine(pe, i, valuestart, i + 1, valueend);
                                    }
                                }
                                //绘制频率线
                                if (frequency != -1)
                                {
                                    //绘制频率线
                                    using (Pen pe = new Pen(Color.Red, 3))
                                    {
                                        // The frequency is placed on the same scale as the
                                        // samples. When no "#Fluor:" section was parsed it stays
                                        // 0, which puts the line at height + MinRSSI.
                                        g.DrawLine(pe, 0, (int)(bg.Height - (frequency - MinRSSI)), iPixelWidth, (int)(bg.Height - (frequency - MinRSSI)));
                                    }
                                }
                                g.Dispose();

                                //将图片绘制到界面


                                curvePictureBox.Image?.Dispose();
                                // The old image is disposed before the new bitmap replaces it, so
                                // repeated updates do not accumulate undisposed bitmaps.
                                curvePictureBox.Image = bg;

                            }
                        }
                    }
                }
                else
                {
                    CalibraCurveDelegate callback = new CalibraCurveDelegate(ShowCalibraCurve);
                    this.curvePictureBox.Invoke(callback, new object[] { calibrationData });//通过代理调用刷新方法
                }
            }
            catch (Exception ex)
            {
                ShowRFIDResultMessage(ex.Message);
            }
        }
        private delegate void RssiDelegate(string calibrationData);
        /// <summary>
        /// Shows each new result image in one of the two boxes in turn, clearing both captions,
        /// then counts the call. Exceptions are swallowed.
        /// </summary>
        public void ShowCalibraRSSI(string calibrationData)
        {
            try
            {
                if (!this.rssiPictureBox1.InvokeRequired)
                {
                    if (_calibracount % 2 == 0)
                    {
                        Image previous = rssiPictureBox1.Image;
                        rssiPictureBox1.Image = calibraRSSIresultimage(calibrationData);
                        // Disposed only after the box holds the new image.
                        previous?.Dispose();
                        rssiLabel1.Text = "";
                        rssiLabel2.Text = "";
                    }
                    else
                    {
                        Image previous = rssiPictureBox2.Image;
                        rssiPictureBox2.Image = calibraRSSIresultimage(calibrationData);
                        previous?.Dispose();
                        rssiLabel2.Text = "";
                        rssiLabel1.Text = "";
                    }

                    _calibracount++;
                }
                else
                {
                    RssiDelegate callback = new RssiDelegate(ShowCalibraRSSI);
                    this.rssiPictureBox1.Invoke(callback, new object[] { calibrationData });//通过代理调用刷新方法
                }
            }
            catch (Exception)
            {
            }
        }
        //校准的结果
        private Bitmap calibraRSSIresultimage(string m_result)
        {
            string[] split = null;
            readwriteposition = 0;
            Bitmap bg = new Bitmap(rssiPictureBox1.Width, rssiPictureBox1.Height);

            // Removes line breaks first, so a trailer split across lines still parses as one item.
            m_result = m_result.Replace("\n\r", "").Replace("\r\n", "").Replace("\r", "").Replace("\n", "");

            // Empty or comma-free input returns the new bitmap without drawing on it.
            if (String.IsNullOrEmpty(m_result) || m_result.IndexOf(",") == -1)
                return bg;


            // Empty pieces are dropped here, so a trailing comma adds no item.
            split = m_result.Split(new string[] { (",") }, StringSplitOptions.RemoveEmptyEntries);

            //去掉前面图例数据
            if (split[0].IndexOf("#SourceData:") != -1)
            {
                string[] paras = split[0].Split(new string[] { "#SourceData:" }, StringSplitOptions.None);
                split[0] = paras[1];
            }

            int continuitycount = 0;//连续数量值
            int valuecount = 0;//多少个值超过150

            int maxValue = 0;//最大庄

            // The last item is held back as the frequency trailer; offsetY is the band height per
            // sample. Example: 156 px and 13 items give len 12 and offsetY 13.
            int len = split.Length - 1;//长度
            float offsetY = 1.0f * bg.Height / len;//高度偏移值

            Graphics g = Graphics.FromImage(bg);
            g.Clear(Color.White);

            continuitycount = 0;
            bool isstart = false;

            DataTable dt = new DataTable();
            dt.Columns.Add("startpos");
            dt.Columns.Add("length");

            for (int i = 0; i < len; i++)
            {
                int redvalue = Int32.Parse(split[i]);
                if (redvalue < 0)
                {
                    redvalue = 0;
                }
                // Values above 255 are set to 0, not 255, so they count as below the threshold.
                if (redvalue > 255)
                {
                    redvalue = 0;
                }

                if (redvalue < 150)
                {
                    //目前处于选中状态
                    if (continuitycount > 0)
                    {
                        //提高了值的数量
                        valuecount++;

                        if (isstart && continuitycount > 3)
                        {
                            // Run start is the first index of the run. Example: samples 10, 200,
                            // 200, 200, 200, 20 close a run of 4 at i = 5, giving start 1, so
                            // bands 1 to 4 are filled from y = (len − 5)·offsetY.
                            int m_start = i - continuitycount;
                            dt.Rows.Add(m_start, continuitycount);

                            g.FillRectangle(Brushes.Blue, 0, (len - m_start - continuitycount) * offsetY, bg.Width, continuitycount * offsetY);
                        }
                    }
                    continuitycount = 0;
                }
                else
                {
                    isstart = true;

                    continuitycount++;

                    if (maxValue < continuitycount)
                    {
                        maxValue = continuitycount;
                    }
                }

                //如果是结尾
                if (i == len - 1 && redvalue > 0)
                {
                    //提高了值的数量
                    valuecount++;

                    if (isstart && continuitycount > 3)
                    {
                        int m_start = i + 1 - continuitycount;
                        dt.Rows.Add(m_start, continuitycount);

                        g.FillRectangle(Brushes.Blue, 0, (len - m_start - continuitycount) * offsetY, bg.Width, continuitycount * offsetY);
                    }
                }
            }

            if (calibralabelheight > 3 && calibralabelgap > 1)
            {
                //如果有数据图例，绘制数据图例范围
                SolidBrush sb = new SolidBrush(Color.FromArgb(80, 150, 150, 150));
                // Shades the top gap/(height + gap) share of the image. Example: height 30, gap 10
                // and 156 px give 10·156/40 = 39 px.
                g.FillRectangle(sb, 0, 0, bg.Width, calibralabelgap * bg.Height / (calibralabelheight + calibralabelgap));
                sb.Dispose();
            }
            //补丁高亮显示frequency


            string sf = split[split.Length - 1];


            // The trailer's frequency is the text before "#Fluor:" with "#Frequency:" removed; it
            // must be an integer, or Int32.Parse throws to the caller.
            if (sf.IndexOf("#Fluor:") != -1)
            {
                sf = sf.Split(new string[] { "#Fluor:" }, StringSplitOptions.None)[0].Replace("#Frequency:", "");
                int retentionFrequency = Int32.Parse(sf);
                // A red band one sample high, starting at y = (len − frequency)·offsetY.
                g.FillRectangle(Brushes.Red, 0, (len - retentionFrequency) * offsetY, bg.Width, offsetY);

                readwriteposition = retentionFrequency;
            }
            g.Dispose();
            return bg;
        }

        /// <summary>
        /// Disposes the component container only when disposing and only if it exists; the base
        /// Form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions every control, sets captions and wires the click, Load and
        /// FormClosing handlers; ShowMessage and the other methods rely on these controls existing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RFIDCalibrationForm_status));
            this.statusTitleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.pauseButton = new System.Windows.Forms.Button();
            this.rssiPictureBox1 = new System.Windows.Forms.PictureBox();
            this.curvePictureBox = new System.Windows.Forms.PictureBox();
            this.rssiPictureBox2 = new System.Windows.Forms.PictureBox();
            this.curveTitleLabel = new System.Windows.Forms.Label();
            this.resultGroupBox = new System.Windows.Forms.GroupBox();
            this.rfidResultLabel = new System.Windows.Forms.Label();
            this.rssiLabel2 = new System.Windows.Forms.Label();
            this.rssiLabel1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rssiPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.curvePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rssiPictureBox2)).BeginInit();
            this.resultGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusTitleLabel
            // 
            this.statusTitleLabel.AutoSize = true;
            this.statusTitleLabel.Location = new System.Drawing.Point(37, 26);
            this.statusTitleLabel.Name = "statusTitleLabel";
            this.statusTitleLabel.Size = new System.Drawing.Size(65, 12);
            this.statusTitleLabel.TabIndex = 0;
            this.statusTitleLabel.Text = "当前状态:";
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(108, 26);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(480, 81);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "准备中";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(423, 110);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 31);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // pauseButton
            // 
            this.pauseButton.Location = new System.Drawing.Point(242, 110);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(150, 31);
            this.pauseButton.TabIndex = 3;
            this.pauseButton.Text = "暂停";
            this.pauseButton.UseVisualStyleBackColor = true;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // rssiPictureBox1
            // 
            this.rssiPictureBox1.BackColor = System.Drawing.Color.White;
            this.rssiPictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rssiPictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rssiPictureBox1.Location = new System.Drawing.Point(93, 25);
            this.rssiPictureBox1.Name = "rssiPictureBox1";
            this.rssiPictureBox1.Size = new System.Drawing.Size(150, 156);
            this.rssiPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.rssiPictureBox1.TabIndex = 11;
            this.rssiPictureBox1.TabStop = false;
            // 
            // curvePictureBox
            // 
            this.curvePictureBox.BackColor = System.Drawing.Color.LightSteelBlue;
            this.curvePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.curvePictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.curvePictureBox.Location = new System.Drawing.Point(27, 172);
            this.curvePictureBox.Name = "curvePictureBox";
            this.curvePictureBox.Size = new System.Drawing.Size(561, 135);
            this.curvePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.curvePictureBox.TabIndex = 22;
            this.curvePictureBox.TabStop = false;
            // 
            // rssiPictureBox2
            // 
            this.rssiPictureBox2.BackColor = System.Drawing.Color.White;
            this.rssiPictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rssiPictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rssiPictureBox2.Location = new System.Drawing.Point(307, 25);
            this.rssiPictureBox2.Name = "rssiPictureBox2";
            this.rssiPictureBox2.Size = new System.Drawing.Size(150, 156);
            this.rssiPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.rssiPictureBox2.TabIndex = 23;
            this.rssiPictureBox2.TabStop = false;
            // 
            // curveTitleLabel
            // 
            this.curveTitleLabel.AutoSize = true;
            this.curveTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.curveTitleLabel.Location = new System.Drawing.Point(25, 157);
            this.curveTitleLabel.Name = "curveTitleLabel";
            this.curveTitleLabel.Size = new System.Drawing.Size(101, 12);
            this.curveTitleLabel.TabIndex = 26;
            this.curveTitleLabel.Text = "校准曲线:";
            // 
            // resultGroupBox
            // 
            this.resultGroupBox.Controls.Add(this.rfidResultLabel);
            this.resultGroupBox.Controls.Add(this.rssiLabel2);
            this.resultGroupBox.Controls.Add(this.rssiLabel1);
            this.resultGroupBox.Controls.Add(this.rssiPictureBox1);
            this.resultGroupBox.Controls.Add(this.rssiPictureBox2);
            this.resultGroupBox.Location = new System.Drawing.Point(27, 324);
            this.resultGroupBox.Name = "resultGroupBox";
            this.resultGroupBox.Size = new System.Drawing.Size(561, 244);
            this.resultGroupBox.TabIndex = 27;
            this.resultGroupBox.TabStop = false;
            this.resultGroupBox.Text = "校准结果";
            // 
            // rfidResultLabel
            // 
            this.rfidResultLabel.Location = new System.Drawing.Point(12, 205);
            this.rfidResultLabel.Name = "rfidResultLabel";
            this.rfidResultLabel.Size = new System.Drawing.Size(534, 36);
            this.rfidResultLabel.TabIndex = 30;
            // 
            // rssiLabel2
            // 
            this.rssiLabel2.AutoSize = true;
            this.rssiLabel2.Location = new System.Drawing.Point(362, 188);
            this.rssiLabel2.Name = "rssiLabel2";
            this.rssiLabel2.Size = new System.Drawing.Size(17, 12);
            this.rssiLabel2.TabIndex = 29;
            this.rssiLabel2.Text = "--";
            // 
            // rssiLabel1
            // 
            this.rssiLabel1.AutoSize = true;
            this.rssiLabel1.Location = new System.Drawing.Point(134, 188);
            this.rssiLabel1.Name = "rssiLabel1";
            this.rssiLabel1.Size = new System.Drawing.Size(53, 12);
            this.rssiLabel1.TabIndex = 28;
            this.rssiLabel1.Text = "";
            // 
            // RFIDCalibrationForm_status
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 580);
            this.Controls.Add(this.resultGroupBox);
            this.Controls.Add(this.curveTitleLabel);
            this.Controls.Add(this.curvePictureBox);
            this.Controls.Add(this.pauseButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.statusTitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RFIDCalibrationForm_status";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RFID校准";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RFIDCalibrationForm_status_FormClosing);
            this.Load += new System.EventHandler(this.RFIDCalibrationForm_status_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rssiPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.curvePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rssiPictureBox2)).EndInit();
            this.resultGroupBox.ResumeLayout(false);
            this.resultGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null because no component is added to it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label statusTitleLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.PictureBox rssiPictureBox1;
        private System.Windows.Forms.PictureBox curvePictureBox;
        private System.Windows.Forms.PictureBox rssiPictureBox2;
        private System.Windows.Forms.Label curveTitleLabel;
        private System.Windows.Forms.GroupBox resultGroupBox;
        private System.Windows.Forms.Label rssiLabel2;
        private System.Windows.Forms.Label rssiLabel1;
        private System.Windows.Forms.Label rfidResultLabel;

    }
}
