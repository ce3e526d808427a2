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
            public RFIDCalibrationForm_status statusform;
            public string printerdevpath;
            public RFIDCalibrationForm.AuxiliaryForm Auxiliary;

            /// <summary>
            /// Инициализирует экземпляр класса CalibrationJob.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CalibrationJob()
            {
            }
        }
    }
}
