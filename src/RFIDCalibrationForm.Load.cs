/*
 * Handles the form's load event and prepares shared state on CommonClass before the user can act.
 * It fits the window to the primary screen's working area, fills the shared PrinterDpiTable with
 * 170 two-column rows, and derives the program directory from the executable path. It then finds a
 * writable data folder by writing a marker file, first under the machine-wide application data
 * folder and then under the per-user one, and creates three subfolders there; if both marker
 * writes fail, or the subfolders cannot be made, it shows an error and shuts the application down.
 * Next it reads or creates a one-line language config file beside the executable, applies the
 * chosen language through SetLang and sizes the window for it. Finally it sets the title with the
 * assembly version and enables or disables five controls according to LoadPrinterConfiguration,
 * with nearly all text, file names and messages taken from StringResources.StringTable by number.
 */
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
		/// <summary>
		/// Runs start-up as one fixed sequence, and the order matters: ProgramDataPath must be
		/// settled before the subfolders are built, and the printer step runs only after the
		/// language is applied. The two fatal paths, marker failure and folder failure, end with
		/// return so none of the later steps run on a half-built state. The language file's read
		/// and write failures are swallowed instead, so they never stop start-up.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
            // The working area leaves out the taskbar and docked toolbars, so these two values are
            // the space a window can fill without being covered.
            int ScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            // Only the primary screen is measured, so on a multi-monitor setup the limits come
            // from that screen even if the form opens on another.
            int ScreenHeight = Screen.PrimaryScreen.WorkingArea.Height;
        
            //Correct the Form size if its bigger than the screen size
            if (this.Width > ScreenWidth) { this.Width = ScreenWidth; }
            //Correct the Form size if its bigger than the screen size
            if (this.Height > ScreenHeight) { this.Height = ScreenHeight; }


            // PrinterDpiTable is static state on CommonClass and outlives this form, so it is
            // emptied first. Without Columns.Clear, adding a column whose name already exists
            // would throw DuplicateNameException if this handler ran a second time in the same
            // process.
            CommonClass.PrinterDpiTable.Rows.Clear();
            CommonClass.PrinterDpiTable.Columns.Clear();
            // Column names come from entries 1728 and 828, and each row below gives its two values
            // in this same order, first column then second.
            CommonClass.PrinterDpiTable.Columns.Add(StringResources.StringTable.Get(1728));
            CommonClass.PrinterDpiTable.Columns.Add(StringResources.StringTable.Get(828));
            // Rows from here to the end of the block number 170, and Rows.Add appends, so this
            // order is the order any reader of the table sees. The second value in each row is one
            // of three entries, 1772, 1802 or 3286, so the table pairs each first-column entry
            // with one of three shared values. No primary key is set here, so a repeated first
            // value would be accepted without error.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1754), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1782), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1812), StringResources.StringTable.Get(1802) });
            // Entries in the first column step up irregularly rather than by a fixed stride, so a
            // new row needs its own string entry added to the table of strings rather than a
            // computed number.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1840), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1860), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1882), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1902), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1924), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1944), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1966), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(1986), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2008), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2030), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2054), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2076), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2100), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2120), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2142), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2162), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2184), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2204), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2226), StringResources.StringTable.Get(1802) });
            // Runs of the same second value, such as the pair above, are plain repetition; each
            // row is independent and can be moved or removed without touching its neighbours.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2246), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2268), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2288), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2310), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2330), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2352), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2372), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2394), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2414), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2436), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2456), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2478), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2498), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2520), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2540), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2562), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2582), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2604), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2626), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2650), StringResources.StringTable.Get(1772) });
            // A run of five rows sharing entry 1772 starts here; nothing groups them beyond their
            // order in the table.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2668), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2688), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2708), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2728), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2748), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2766), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2786), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2806), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2826), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2846), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2866), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2884), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2904), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2924), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2942), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2962), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(2984), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3006), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3026), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3048), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3066), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3084), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3108), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3140), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3172), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3190), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3208), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3226), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3246), StringResources.StringTable.Get(1802) });
            // This row and the fifteen that follow are the only ones whose second value is entry
            // 3286.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3266), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3296), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3318), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3340), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3360), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3380), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3400), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3420), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3440), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3460), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3482), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3500), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3520), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3540), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3560), StringResources.StringTable.Get(3286) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3580), StringResources.StringTable.Get(3286) });
            // The pattern of rows using entries 1772 and 1802 resumes here and continues to the
            // last row.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3600), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3634), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3668), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3692), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3716), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3742), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3760), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3778), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3798), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3818), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3838), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3860), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3882), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3904), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3926), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3950), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3974), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(3998), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4026), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4058), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4090), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4112), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4134), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4160), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4186), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4216), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4246), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4276), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4306), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4336), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4366), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4396), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4426), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4456), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4486), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4504), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4524), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4544), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4564), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4584), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4602), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4622), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4642), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4662), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4682), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4702), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4722), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4742), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4760), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4780), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4800), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4820), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4840), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4860), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4878), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4898), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4918), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4938), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4958), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4976), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(4996), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5016), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5036), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5056), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5074), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5094), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5114), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5134), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5154), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5174), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5196), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5218), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5240), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5278), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5312), StringResources.StringTable.Get(1772) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5336), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5360), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5388), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5404), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5440), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5476), StringResources.StringTable.Get(1802) });
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5494), StringResources.StringTable.Get(1802) });
            // Last row; a row added after it lands at the end of the table.
            CommonClass.PrinterDpiTable.Rows.Add(new object[] { StringResources.StringTable.Get(5514), StringResources.StringTable.Get(1802) });
			
			// Keeps the executable path up to and including the last occurrence of entry 294,
			// giving the directory prefix the language config path is built on later. For example,
			// if that entry is last found at index 10, Substring(0, 11) keeps characters 0 to 10.
			// If it is not found, LastIndexOf returns -1, the length becomes 0 and
			// currentDirectory is an empty string.
			CommonClass.currentDirectory = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(StringResources.StringTable.Get(294)) + 1);
			
			// Probes whether the machine-wide application data folder can be written by creating a
			// marker file there; on success ProgramDataPath keeps pointing at it for every folder
			// created later in this method.
			try
			{
				// ProgramDataPath is set before the write so the marker path uses it; if anything
				// below throws, the catch replaces it with the per-user folder.
				CommonClass.ProgramDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				// Debug entries bracket each attempt, so the log shows which stage was reached
				// before a failure.
				CommonClass.saveToDebugFile(StringResources.StringTable.Get(5532));
                // FileStream writes raw bytes, so the marker text is turned into bytes with
                // CommonClass.softwareencoding first.
                byte[] markerBytes = CommonClass.softwareencoding.GetBytes(StringResources.StringTable.Get(5582));
                // The path is built by plain concatenation, so for the file to land inside the
                // folder entry 5594 must begin with a separator. FileMode.Create makes a new file
                // or truncates an existing one, so repeated starts overwrite the marker rather
                // than fail, and the using block closes the handle even if Write throws.
                using (FileStream markerFile = new FileStream(CommonClass.ProgramDataPath + StringResources.StringTable.Get(5594), FileMode.Create))
                {
                    markerFile.Write(markerBytes, 0, markerBytes.Length);
                }
				// Reached only when creation and write both succeeded, since any exception jumps
				// straight to the catch.
				CommonClass.saveToDebugFile(StringResources.StringTable.Get(5620));
			}
			catch
			{
				// The bare catch does not look at the exception type, so every failure of the
				// machine-wide attempt, whatever its cause, takes the per-user fallback.
				CommonClass.saveToDebugFile(StringResources.StringTable.Get(5674));
				try
				{
					// Falls back to the roaming per-user application data folder and repeats the
					// same write. ProgramDataPath is replaced before the write, so a success here
					// makes every later folder per-user.
					CommonClass.ProgramDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					CommonClass.saveToDebugFile(StringResources.StringTable.Get(5734));
					// Same marker text and same file name as the first attempt, so both locations
					// would hold an identical file.
					byte[] userMarkerBytes = CommonClass.softwareencoding.GetBytes(StringResources.StringTable.Get(5582));
                    using (FileStream userMarkerFile = new FileStream(CommonClass.ProgramDataPath + StringResources.StringTable.Get(5594), FileMode.Create))
                    {
                        userMarkerFile.Write(userMarkerBytes, 0, userMarkerBytes.Length);
                    }
					// Logged only after the per-user write has succeeded.
					CommonClass.saveToDebugFile(StringResources.StringTable.Get(5792));
				}
				catch
				{
					// Both locations failed, so start-up cannot continue. The message is picked
					// from LabelSoftLanguage as it stands when this method starts, because the
					// language file is read only further down.
					CommonClass.saveToDebugFile(StringResources.StringTable.Get(5854));
					// Four branches choose the base text by prefix: entries 482, 5950 and 5990
					// each have their own text, and any other value gets entry 6052. The tests run
					// in order and the first match wins.
					string message = "";
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                    {
                        // This text and the three alternatives below are whole messages; the
                        // optional extra text is appended to whichever was chosen.
                        message = StringResources.StringTable.Get(5922);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                    {
                        message = StringResources.StringTable.Get(5960);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                    {
                        message = StringResources.StringTable.Get(5998);
                    }
                    else
                    {
                        message = StringResources.StringTable.Get(6052);
                    }
					// An extra sentence is appended when the program directory contains either
					// entry 6146 or entry 6168. IndexOf returns -1 when absent, and with no
					// StringComparison passed the search is case-sensitive and uses the current
					// culture's rules.
					if (CommonClass.currentDirectory.IndexOf(StringResources.StringTable.Get(6146)) != -1
					    || CommonClass.currentDirectory.IndexOf(StringResources.StringTable.Get(6168)) != -1)
					{
					    // Same prefixes in the same order as the base message, so the appended
					    // sentence is in the same language as the text it extends.
					    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
					    {
					        message += StringResources.StringTable.Get(6180);
					    }
					    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
					    {
					        message += StringResources.StringTable.Get(6234);
					    }
					    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
					    {
					        message += StringResources.StringTable.Get(6290);
					    }
					    else
					    {
					        message += StringResources.StringTable.Get(6378);
					    }
					}
					// The caption, entry 6522, is the same for every language; the box has a
					// single OK button and an error icon.
					MessageBox.Show(message, StringResources.StringTable.Get(6522), MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Neither Close nor Application.Exit stops this method from running on, so
					// return is what keeps the folder, language and printer steps from executing
					// after the shutdown starts.
					Close();
					Application.Exit();
					return;
				}
			}
			
            // Creates three subfolders under whichever data folder the probe settled on, each
            // guarded by Directory.Exists. CreateDirectory also builds any missing parent folders
            // in the path, and as with the marker, entries 6536, 6560 and 6600 are joined by
            // concatenation.
            try
            {
                if (!System.IO.Directory.Exists(CommonClass.ProgramDataPath + StringResources.StringTable.Get(6536)))
                {
                    System.IO.Directory.CreateDirectory(CommonClass.ProgramDataPath + StringResources.StringTable.Get(6536));
                }
                if (!System.IO.Directory.Exists(CommonClass.ProgramDataPath + StringResources.StringTable.Get(6560)))
                {
                    System.IO.Directory.CreateDirectory(CommonClass.ProgramDataPath + StringResources.StringTable.Get(6560));
                }
                // Folders are created one at a time, so a failure on this third one leaves the
                // first two in place for the next start.
                if (!System.IO.Directory.Exists(CommonClass.ProgramDataPath + StringResources.StringTable.Get(6600)))
                {
                    System.IO.Directory.CreateDirectory(CommonClass.ProgramDataPath + StringResources.StringTable.Get(6600));
                }
            }
            catch (System.Exception ex) {
                // Unlike the marker failure, this message ends with ex.Message, so the user sees
                // the exception's own text. The leading text is chosen by the same four language
                // prefixes, and the caption, entry 6690, is shared by all of them.
                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                {
                    MessageBox.Show(StringResources.StringTable.Get(6620) + ex.Message, StringResources.StringTable.Get(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                {
                    // Only the leading text differs between branches; the exception text and
                    // caption are appended the same way in each.
                    MessageBox.Show(StringResources.StringTable.Get(6736) + ex.Message, StringResources.StringTable.Get(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                {
                    MessageBox.Show(StringResources.StringTable.Get(6808) + ex.Message, StringResources.StringTable.Get(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    // Any language value that matches none of the three prefixes falls through to
                    // entry 6932.
                    MessageBox.Show(StringResources.StringTable.Get(6932) + ex.Message, StringResources.StringTable.Get(6690), MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                // Same shutdown as the marker failure: return stops the method so no language or
                // printer setup runs without its folders.
                Close();
                Application.Exit();
                return;
            }
			// Logged only when all three folders already existed or were created without an
			// exception.
			CommonClass.saveToDebugFile(StringResources.StringTable.Get(7176));

            // lang stays null unless a non-empty first line is read and split without error; null
            // is the signal to detect the language from the culture and rewrite the file.
            object lang = null;
            // The config file lives beside the executable in currentDirectory, not in the data
            // folder found above. If currentDirectory is empty, this is a bare file name and
            // resolves against the process's working directory.
            string langFilePath = CommonClass.currentDirectory + CommonClass.configFilename;
            if (System.IO.File.Exists(langFilePath))
            {
                try
                {
                    string line = null;
                    using (var readConfigFile = new StreamReader(langFilePath))
                    {
                        // Only the first line is read; anything after it is ignored.
                        line = readConfigFile.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            // Splits on entry 7192 and keeps the second piece. For text of the
                            // form key, separator, value, piece 1 is the value; with a second
                            // separator, everything after it is dropped. If the separator is
                            // missing, index 1 is out of range, the empty catch swallows the
                            // exception and lang stays null.
                            lang = line.Split(new string[] { StringResources.StringTable.Get(7192) }, StringSplitOptions.None)[1];
                        }
                    }
                }
                catch
                { }
            }
            // Reached when the file is absent, empty, unreadable or lacks the separator. The
            // current thread's culture name picks one of two languages: a name starting with entry
            // 5950 selects entry 482, and anything else selects entry 7198.
            if (lang == null)
            {
                // CurrentCulture rather than CurrentUICulture is consulted, so the regional format
                // setting, not the display language, decides the default.
                if (Thread.CurrentThread.CurrentCulture.Name.StartsWith(StringResources.StringTable.Get(5950)))
                {
                    // SetLang and LabelSoftLanguage get the same entry, keeping the applied
                    // language and the stored one in step for the size check and later messages.
                    SetLang(StringResources.StringTable.Get(482), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.StringTable.Get(482);
                }
                else
                {
                    // Every culture not matching entry 5950 lands here, so this is the default for
                    // all other regions.
                    SetLang(StringResources.StringTable.Get(7198), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.StringTable.Get(7198);
                }
                // Writes entry 7206 followed by the chosen language as the file's only line,
                // overwriting it because append is false. A write failure is ignored by the empty
                // catch, and on the next start the culture check simply runs again if no usable
                // line is found.
                try
                {
                    using (var createConfigFile = new StreamWriter(langFilePath, false))
                    {
                        createConfigFile.WriteLine(StringResources.StringTable.Get(7206) + CommonClass.LabelSoftLanguage);
                    }
                }
                catch
                { }
            }
            else
            {
                // A stored value is mapped the same way as a culture name: only a value starting
                // with entry 5950 yields entry 482, and every other stored value yields entry
                // 7198.
                if (lang.ToString().StartsWith(StringResources.StringTable.Get(5950)))
                {
                    SetLang(StringResources.StringTable.Get(482), this, typeof(RFIDCalibrationForm));
                    CommonClass.LabelSoftLanguage = StringResources.StringTable.Get(482);
                }
                else
                {
                    SetLang(StringResources.StringTable.Get(7198), this, typeof(RFIDCalibrationForm));
                    // As in the detection branch, LabelSoftLanguage ends up as one of exactly two
                    // entries, 482 or 7198, whichever branch ran.
                    CommonClass.LabelSoftLanguage = StringResources.StringTable.Get(7198);
                }
            }
            // These fixed sizes replace the width and height fitted to the screen at the start of
            // this method. Width and Height are the outer window size in pixels.
            if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
            {
                // A LabelSoftLanguage starting with entry 5950 gets 717 by 698 pixels.
                this.Width = 717;
                this.Height = 698;
            }
            else
            {
                // Every other language gets 745 by 741 pixels.
                this.Width = 745;
                this.Height = 741;
            }
            this.Text = StringResources.StringTable.Get(7228) + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() ;
            // LoadPrinterConfiguration runs last, after the data folders and the language are in
            // place. Its boolean result drives five controls together, so printing, test printing,
            // saving, export and the options group are either all enabled or all disabled.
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
                // On false all five are set disabled explicitly, whatever state the designer gave
                // them, so none of these actions can start until something else enables them.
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
