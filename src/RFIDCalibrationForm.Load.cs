using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Security;
using System.Data;
using System.Text;
using RFIDCalibration;

namespace RFIDCalibration
{
	public partial class RFIDCalibrationForm : Form
	{
		#region Init Form
		private void OnFormLoad(object sender, EventArgs e)
		{
            int ScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            int ScreenHeigth = Screen.PrimaryScreen.WorkingArea.Height;
        
            //Correct the Form size if its bigger than the screen size
            if (this.Width > ScreenWidth) { this.Width = ScreenWidth; }
            //Correct the Form size if its bigger than the screen size
            if (this.Height > ScreenHeigth) { this.Height = ScreenHeigth; }


            CommonClass.PrinterDpiTable.Rows.Clear();
            CommonClass.PrinterDpiTable.Columns.Clear();
            CommonClass.PrinterDpiTable.Columns.Add(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1728));
            CommonClass.PrinterDpiTable.Columns.Add(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(828));
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1754), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1782), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1812), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1840), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1860), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1882), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1902), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1924), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1944), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1966), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1986), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2008), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2030), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2054), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2076), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2100), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2120), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2142), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2162), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2184), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2204), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2226), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2246), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2268), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2288), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2310), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2330), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2352), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2372), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2394), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2414), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2436), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2456), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2478), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2498), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2520), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2540), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2562), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2582), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2604), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2626), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2650), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2668), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2688), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2708), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2728), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2748), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2766), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2786), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2806), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2826), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2846), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2866), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2884), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2904), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2924), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2942), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2962), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(2984), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3006), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3026), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3048), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3066), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3084), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3108), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3140), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3172), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3190), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3208), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3226), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3246), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3266), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3296), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3318), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3340), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3360), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3380), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3400), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3420), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3440), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3460), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3482), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3500), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3520), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3540), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3560), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3580), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3600), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3634), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3668), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3692), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3716), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3742), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3760), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3778), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3798), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3818), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3838), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3860), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3882), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3904), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3926), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3950), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3974), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(3998), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4026), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4058), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4090), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4112), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4134), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4160), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4186), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4216), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4246), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4276), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4306), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4336), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4366), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4396), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4426), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4456), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4486), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4504), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4524), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4544), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4564), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4584), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4602), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4622), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4642), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4662), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4682), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4702), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4722), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4742), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4760), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4780), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4800), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4820), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4840), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4860), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4878), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4898), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4918), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4938), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4958), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4976), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(4996), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5016), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5036), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5056), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5074), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5094), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5114), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5134), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5154), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5174), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5196), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5218), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5240), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5278), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5312), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5336), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5360), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5388), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5404), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5440), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5476), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5494), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5514), StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(1802) });
			
			CommonClass.currentDirectory = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(294)) + 1);
			
			try
			{
				CommonClass.ProgramDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5532));
                byte[] markerBytes = CommonClass.softwareencoding.GetBytes(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5582));
                using (FileStream markerFile = new FileStream(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5594), FileMode.Create))
                {
                    markerFile.Write(markerBytes, 0, markerBytes.Length);
                }
				CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5620));
			}
			catch
			{
				CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5674));
				try
				{
					CommonClass.ProgramDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5734));
					byte[] userMarkerBytes = CommonClass.softwareencoding.GetBytes(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5582));
                    using (FileStream userMarkerFile = new FileStream(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5594), FileMode.Create))
                    {
                        userMarkerFile.Write(userMarkerBytes, 0, userMarkerBytes.Length);
                    }
					CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5792));
				}
				catch
				{
					CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5854));
					string msg1 = "";
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482)))
                    {
                        msg1 = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5922);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
                    {
                        msg1 = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5960);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5990)))
                    {
                        msg1 = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5998);
                    }
                    else
                    {
                        msg1 = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6052);
                    }
					if (CommonClass.currentDirectory.IndexOf(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6146)) != -1
					    || CommonClass.currentDirectory.IndexOf(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6168)) != -1)
					{
					    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482)))
					    {
					        msg1 += StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6180);
					    }
					    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
					    {
					        msg1 += StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6234);
					    }
					    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5990)))
					    {
					        msg1 += StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6290);
					    }
					    else
					    {
					        msg1 += StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6378);
					    }
					}
					MessageBox.Show(msg1, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6522), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Close();
					Application.Exit();
					return;
				}
			}
			
            try
            {
                if (!System.IO.Directory.Exists(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6536)))
                {
                    System.IO.Directory.CreateDirectory(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6536));
                }
                if (!System.IO.Directory.Exists(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6560)))
                {
                    System.IO.Directory.CreateDirectory(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6560));
                }
                if (!System.IO.Directory.Exists(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6600)))
                {
                    System.IO.Directory.CreateDirectory(CommonClass.ProgramDataPath + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6600));
                }
            }
            catch (System.Exception ex) {
                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482)))
                {
                    MessageBox.Show(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6620) + ex.Message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
                {
                    MessageBox.Show(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6736) + ex.Message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5990)))
                {
                    MessageBox.Show(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6808) + ex.Message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    MessageBox.Show(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6932) + ex.Message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                Close();
                Application.Exit();
                return;
            }
			CommonClass.saveToDebugFile(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7176));

            object lang = null;
            string langFilePath = CommonClass.currentDirectory + CommonClass.configFilename;
            if (System.IO.File.Exists(langFilePath))
            {
                try
                {
                    string line = null;
                    using (var readConfigFile = new StreamReader(langFilePath))
                    {
                        line = readConfigFile.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            lang = line.Split(new string[] { StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7192) }, StringSplitOptions.None)[1];
                        }
                    }
                }
                catch
                { }
            }
            if (lang == null)
            {
                if (Thread.CurrentThread.CurrentCulture.Name.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
                {
                    SetLang(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482);
                }
                else
                {
                    SetLang(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7198), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7198);
                }
                try
                {
                    using (var createConfigFile = new StreamWriter(langFilePath, false))
                    {
                        createConfigFile.WriteLine(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7206) + CommonClass.LabelSoftLanguage);
                    }
                }
                catch
                { }
            }
            else
            {
                if (lang.ToString().StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
                {
                    SetLang(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482);
                }
                else
                {
                    SetLang(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7198), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7198);
                }
            }
            if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
            {
                this.Width = 717;
                this.Height = 698;
            }
            else
            {
                this.Width = 745;
                this.Height = 741;
            }
            this.Text = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(7228) + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() ;
            if (LoadPrinterConfiguration())
            {
                PrintButton.Enabled = true;
                TestPrintButton.Enabled = true;
                SaveButton.Enabled = true;
                ExportButton.Enabled = true;
                OptionsGroup.Enabled = true;
            }
            else
            {
                PrintButton.Enabled = false;
                TestPrintButton.Enabled = false;
                SaveButton.Enabled = false;
                ExportButton.Enabled = false;
                OptionsGroup.Enabled = false;
            }

		}
		#endregion
	}
}
