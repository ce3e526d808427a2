using System.Runtime.InteropServices;
using System.Text;

namespace RFIDCalibration
{
    //the printer maker's USB library (ZMPCL.dll): each call answers 0 on success and fills the StringBuilder
    public class ZMPCL
    {
        //sensor (AD) spectrum scan
        [DllImport("ZMPCL.dll", CharSet = CharSet.Ansi)]
        public static extern int ZM_Get_DectAD_SN(int porttype, int param, StringBuilder result, int timeoutms, string printersn);

        //printer state number "state"
        [DllImport("ZMPCL.dll", CharSet = CharSet.Ansi)]
        public static extern int ZM_GetUHFRfidStateMul(int porttype, string printersn, int state, StringBuilder result, int timeoutms);

        //RSSI spectrum over one label
        [DllImport("ZMPCL.dll", CharSet = CharSet.Ansi)]
        public static extern int ZM_Get_UHF_RSSI_SN(int porttype, int param, StringBuilder result, int timeoutms, string printersn);

        //UID of the inlay under the antenna
        [DllImport("ZMPCL.dll", CharSet = CharSet.Ansi)]
        public static extern int ZM_Get_DectInlay_SN(int porttype, int param, StringBuilder result, int timeoutms, string printersn);
    }
}
