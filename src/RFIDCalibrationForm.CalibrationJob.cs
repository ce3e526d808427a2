using System.Windows.Forms;
using System.IO.Ports;

namespace RFIDCalibration
{
    /// <summary>
    /// Represents the main windows form.
    /// </summary>
    public partial class RFIDCalibrationForm : Form
    {
        private sealed partial class CalibrationJob
        {
            /// <summary>
            /// These fields are public and set by the caller after construction; the constructor
            /// leaves every one of them null.
            /// </summary>
            public RFIDCalibrationForm_status statusform;
            public string printerdevpath;
            public RFIDCalibrationForm.AuxiliaryForm Auxiliary;

            /// <summary>
            /// Initializes a new instance of the CalibrationJob class.
            /// </summary>
            public CalibrationJob()
            {
            }
        }
    }
}
