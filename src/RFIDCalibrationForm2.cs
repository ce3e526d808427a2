/*
 * Shows a caller-supplied image in a window, with the image scaled to fill the client area, and
 * titles it in Chinese or English with an optional level suffix. Callers set the public fields
 * before showing the form, because the load handler reads them once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RFIDCalibration
{
    /// <summary>
    /// Preview of the sensor spectrum chart (opened by OnOpenPreviewClick, which sizes it to the screen).
    /// </summary>
    public class RFIDCalibrationForm2 : Form
    {
        /// <summary>
        /// This is copied into the picture box only on load, so setting it afterwards leaves the
        /// old image on screen.
        /// </summary>
        public Image calibrationImage;
        public int calibrationlevel;
        public string printerdevpath;
        public string printerip;

        private readonly PictureBox previewPictureBox;

        public RFIDCalibrationForm2()
        {
            previewPictureBox = new PictureBox();
            previewPictureBox.Name = "previewPictureBox";
            previewPictureBox.BackColor = Color.White;
            previewPictureBox.Dock = DockStyle.Fill;
            // Zoom fits the image inside the box and keeps its aspect ratio.
            previewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(previewPictureBox);
            Name = "RFIDCalibrationForm2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Sensor spectrum";
            Load += OnPreviewLoad;
        }

        private void OnPreviewLoad(object sender, EventArgs e)
        {
            bool chinese = CommonClass.LabelSoftLanguage.StartsWith("zh");
            // For example, English with level 3 gives "Sensor spectrum (level 3)". A level of zero
            // or less drops the suffix.
            Text = (chinese ? "传感器频谱" : "Sensor spectrum") + (calibrationlevel > 0 ? " (" + (chinese ? "级别 " : "level ") + calibrationlevel + ")" : "");
            previewPictureBox.Image = calibrationImage;
        }
    }
}
