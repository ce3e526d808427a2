using System.Windows.Forms;

namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : Form
    {
        /// <summary>
        /// raw answer of the last calibration scan (&amp;)
        /// </summary>
        private string calibrationData;

        /// <summary>
        /// last spectrum scan result, exported as the calibration backup
        /// </summary>
        private string testResult;

        /// <summary>
        /// Lets ShowResult call itself again on the UI thread when it is invoked from the worker.
        /// </summary>
        private delegate void ShowResultDelegate();

        /// <summary>
        /// settings handed to the automatic calibration
        /// </summary>
        public class AuxiliaryForm
        {
            public RFIDCalibrationForm OwnerForm;
            public int readpowerstep;
            public int writepowerstep;
            /// <summary>
            /// Default 9. Otherwise it is the position of the chosen frequency name plus 1, or 0 if
            /// the name is not in the list.
            /// </summary>
            public int workfrequency;
        }
    }
}
