/*
 * Finds label printers on this machine and holds process-wide settings for the calibration tool.
 * GetUSBPrinters walks USB printer device interfaces through SetupAPI, keeps paths carrying the
 * vendor id filter, and joins each one to its spooler registry entry. GetPrinterDrivers lists
 * spooler printers whose names match the brand list, adds network printers read from
 * netprinterlist.txt, and can probe each spooler driver's DPI on a worker thread with a timeout.
 * SendBytestoPrinterNoDriver writes raw bytes to a USB device path of the kind GetUSBPrinters
 * returns. Main creates the form with a default PrinterInfo and runs the message loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
	
namespace RFIDCalibration
{
	
	//main class, define global variables
	public class CommonClass
	{
	  #region 字段

        /// <summary>
        /// Selects the language of the status strings built below: any value starting with "en"
        /// gives the English text, and anything else gives the alternative text.
        /// </summary>
        public static string LabelSoftLanguage = "en";  
        
        public static System.Text.Encoding softwareencoding = System.Text.Encoding.UTF8;

        /// <summary>
        /// Process-wide list of USB printers; GetUSBPrinters returns a new list and does not write
        /// to this one.
        /// </summary>
        public static List<RFIDCalibration.CommonClass.PrinterUSBINFO> usbprinterslist = new List<RFIDCalibration.CommonClass.PrinterUSBINFO>();
        
        //record DPI of some known USB Brand of printers, to mitigate the at-times unreliability of driver communication
        public static System.Data.DataTable PrinterDpiTable = new System.Data.DataTable("PrinterDpiTable");

        //to support these brands of printers
        public static string printerBrands = "ZEBRA鈩?,TSC";

        //the application program data folder
        public static string ProgramDataPath = "";

        public static string currentDirectory = "";

        /// <summary>
        /// Starts with a backslash so it can be appended directly to a directory path, e.g. a
        /// folder C:\Data gives C:\Data\RFIDCalibration.config.
        /// </summary>
        public static string configFilename = "\\RFIDCalibration.config";

        //caption of the prompts
        public static string MessageHintString = "Prompt";

        #endregion

        #region 函数

        /// <summary>
        /// create a file in win32 api
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateFile(
            string FilePathName, 
            uint DesiredAccess, 
            uint ShareMode, 
            uint SecurityAttributes, 
            uint CreationDisposition, 
            uint FlagsAndAttributes, 
            int hTemplateFile);

        /// <summary>
        /// close a handle in win32 api
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr hObject);

        /// <summary>
        /// find usb printers
        /// </summary>
        public static List<RFIDCalibration.CommonClass.PrinterUSBINFO> GetUSBPrinters()
        {

            // Every exit path returns this list, possibly empty or partial, so callers never
            // receive null.
            List<RFIDCalibration.CommonClass.PrinterUSBINFO> getusbprinters = new List<RFIDCalibration.CommonClass.PrinterUSBINFO>();

            // Any exception escaping the enumeration reaches the outer catch, which returns
            // whatever was collected so far.
            try
            {
                //global device id
                Guid DiskClassGuid = new Guid(UsbPrinterClass.GUID_DEVINTERFACE_USBPRINT);
                //to get printer guid
                IntPtr handle = RFIDCalibration.UsbPrinterClass.SetupDiGetClassDevs(ref DiskClassGuid,
                    0, IntPtr.Zero, RFIDCalibration.UsbPrinterClass.DIGCF.DIGCF_PRESENT | RFIDCalibration.UsbPrinterClass.DIGCF.DIGCF_DEVICEINTERFACE);


                // If SetupDiGetClassDevs fails, the method ends early with an empty list, and
                // there is no device info set to destroy.
                if (handle == RFIDCalibration.UsbPrinterClass.INVALID_HANDLE_VALUE)
                {
                    return getusbprinters;
                }

                // Count is the member index passed to SetupDiEnumDeviceInterfaces. It advances
                // only after a device's path has been read, and the loop stops at the first index
                // the enumeration rejects, which is how the end of the set is detected.
                int Count = 0;
                int requiredSize = 0;
                System.Collections.ArrayList fullname = new System.Collections.ArrayList();
                while (true)
                {
                    // cbSize must hold the structure's marshalled size before the call, or
                    // SetupAPI rejects the structure.
                    RFIDCalibration.UsbPrinterClass.SP_DEVICE_INTERFACE_DATA spDevInterfaceData = new RFIDCalibration.UsbPrinterClass.SP_DEVICE_INTERFACE_DATA();
                    spDevInterfaceData.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(spDevInterfaceData);
                    if (!RFIDCalibration.UsbPrinterClass.SetupDiEnumDeviceInterfaces(handle,
                        IntPtr.Zero, ref DiskClassGuid, (uint)Count, ref spDevInterfaceData))
                        break;


                    RFIDCalibration.UsbPrinterClass.SP_DEVINFO_DATA dev = new RFIDCalibration.UsbPrinterClass.SP_DEVINFO_DATA();

                    // The first detail call passes no buffer and size 0 only to learn
                    // requiredSize, so its false result is expected and ignored.
                    RFIDCalibration.UsbPrinterClass.SetupDiGetDeviceInterfaceDetail(handle,
                        ref spDevInterfaceData, IntPtr.Zero, 0, ref requiredSize, dev);



                    // The buffer is sized from that first call and is freed on both branches below
                    // before the loop continues or ends.
                    IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(requiredSize);

                    // Only the cbSize header is written into the unmanaged buffer; the detail call
                    // needs it before it fills in the device path that follows the header.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(new RFIDCalibration.UsbPrinterClass.SP_DEVICE_INTERFACE_DETAIL_DATA()
                    {
                        cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(RFIDCalibration.UsbPrinterClass.SP_DEVICE_INTERFACE_DETAIL_DATA))
                    }, buffer, false);



                    // A failure here ends the whole enumeration instead of skipping one device, so
                    // devices at later indexes are not listed.
                    if (!RFIDCalibration.UsbPrinterClass.SetupDiGetDeviceInterfaceDetail(handle,
                        ref spDevInterfaceData, buffer, requiredSize, ref requiredSize, dev))
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
                        break;
                    }
                    {
                        //devicepath for read/write printer
                        string devPath = System.Runtime.InteropServices.Marshal.PtrToStringAuto((IntPtr)((long)buffer + 4));
                        // The line above copies the path into a managed string before the buffer
                        // is released; its offset of 4 skips the 32-bit cbSize field that precedes
                        // the path text.
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);

                        // IndexOf is case-sensitive here, so only paths that carry this id in
                        // lower case match.
                        if (devPath.IndexOf("vid_0a5f&pid") != -1) //only keep the printers of this vendor id
                            //keep the printerdevpath
                            fullname.Add(devPath);

                        Count++;//next printer on the USB port
                    }
                }

                //close
                RFIDCalibration.UsbPrinterClass.SetupDiDestroyDeviceInfoList(handle);


                //all printers on the USB Interface
                for (int tt = 0; tt < fullname.Count; tt++)
                {
                    //USBPRINT PATH
                    string curkey = @"SYSTEM\CurrentControlSet\Control\Print\Printers\" + fullname[tt].ToString().Replace(@"\\", @"\");

                    // Each device is looked up separately. A missing registry key makes OpenSubKey
                    // return null, the GetValue that follows throws, and the empty catch drops
                    // just that device.
                    try
                    {
                        // The key name is the device path with doubled backslashes collapsed. From
                        // it come the name, a port label and a serial segment; e.g. a Port Number
                        // of 1 is padded to USB001, and the serial is the third
                        // backslash-separated piece of the device path.
                        Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(curkey);

                        //  get the printer name from registry.
                        string devName = reg.GetValue("Name").ToString();


                        //  get the printer port from registry.
                        string printerport = @"USB" + string.Format(@"{0:000}", reg.GetValue("Port Number"));


                        //  get the printer MB sn 
                        string printermbsn = fullname[tt].ToString().Split(new string[] { @"\" }, System.StringSplitOptions.None)[2];


                        // The += operators on fresh struct fields act as plain assignment, because
                        // concatenating onto a null string yields the right-hand value.
                        RFIDCalibration.CommonClass.PrinterUSBINFO devinfo = new RFIDCalibration.CommonClass.PrinterUSBINFO();
                        devinfo.printerdevpath = fullname[tt].ToString();
                        devinfo.printername += devName;
                        devinfo.printerport += printerport;
                        devinfo.printermbsn += printermbsn;

                        getusbprinters.Add(devinfo);

                    }
                    catch
                    {

                    }
                }

                // Sorts by printer name with String.CompareTo, which is culture-sensitive, so
                // callers get alphabetical order instead of enumeration order.
                getusbprinters.Sort(
                    delegate(RFIDCalibration.CommonClass.PrinterUSBINFO x, RFIDCalibration.CommonClass.PrinterUSBINFO y)
                    {
                        return x.printername.CompareTo(y.printername);
                    }
                    );



                return getusbprinters;
            }
            catch
            {
                return getusbprinters;
            }

        }
        /// <summary>
        /// When returnmode is 1, each spooler printer's DPI is also probed; any other value leaves
        /// printerdpi at 0 for those entries. Network entries always carry the DPI written in the
        /// file.
        /// </summary>
        public static List<RFIDCalibration.CommonClass.PrinterDriverINFO> GetPrinterDrivers(int returnmode)
        {
            // Because this string is empty, IndexOf on any name returns 0, so the first test of
            // the filter below is true and every spooler printer is listed.
            string printernotaccess = "";

            List<RFIDCalibration.CommonClass.PrinterDriverINFO> getprinterdrivers = new List<RFIDCalibration.CommonClass.PrinterDriverINFO>();

            try
            {
                RFIDCalibration.PrinterClass.PRINTER_INFO_2[] printinfo = null;
                UInt32 dwNeeded = 0;
                UInt32 dwReturned = 0;
                // The first EnumPrinters call passes no buffer and only reports the byte count in
                // dwNeeded. The second call fills a buffer of that size with dwReturned
                // PRINTER_INFO_2 records, followed by the strings they point to.
                RFIDCalibration.PrinterClass.EnumPrinters(RFIDCalibration.PrinterClass.PrinterEnumFlags.PRINTER_ENUM_LOCAL | RFIDCalibration.PrinterClass.PrinterEnumFlags.PRINTER_ENUM_CONNECTIONS, null, 2, IntPtr.Zero, 0, ref dwNeeded, ref dwReturned);
                IntPtr pAddr = System.Runtime.InteropServices.Marshal.AllocHGlobal((Int32)dwNeeded);
                if (RFIDCalibration.PrinterClass.EnumPrinters(RFIDCalibration.PrinterClass.PrinterEnumFlags.PRINTER_ENUM_LOCAL | RFIDCalibration.PrinterClass.PrinterEnumFlags.PRINTER_ENUM_CONNECTIONS, null, 2, pAddr, dwNeeded, ref dwNeeded, ref dwReturned))
                {
                    saveToDebugFile("local printers count=" + dwReturned.ToString());

                    printinfo = new RFIDCalibration.PrinterClass.PRINTER_INFO_2[dwReturned];
                    Int32 i; Int64 offset = pAddr.ToInt64();
                    for (i = 0; i < dwReturned; i++)
                    {
                        // Records sit back to back at the start of the buffer, so each is read at
                        // an offset advanced by the marshalled struct size. Their string fields
                        // become managed strings here, which is why pAddr can be freed after the
                        // loop.
                        printinfo[i] = (RFIDCalibration.PrinterClass.PRINTER_INFO_2)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(offset), typeof(RFIDCalibration.PrinterClass.PRINTER_INFO_2));
                        offset += System.Runtime.InteropServices.Marshal.SizeOf(typeof(RFIDCalibration.PrinterClass.PRINTER_INFO_2));

                        if ((printinfo[i].pPrinterName.IndexOf(printernotaccess) != -1)
                            || !Checkifneedverify(printinfo[i].pPrinterName)
                            )
                        {
                            //0x400: printer works offline
                            if ((printinfo[i].Attributes & 0x400u) == 0)
                            {
                                // Printers without the offline attribute are labelled shared, and
                                // those with it are labelled not visible or not installed, but
                                // both kinds are added to the result.
                                saveToDebugFile(printinfo[i].pPrinterName + "@" + printinfo[i].pPortName + " shared");
                                RFIDCalibration.CommonClass.PrinterDriverINFO devinfo = new RFIDCalibration.CommonClass.PrinterDriverINFO();
                                devinfo.printername = printinfo[i].pPrinterName;
                                devinfo.printerport = printinfo[i].pPortName;
                                devinfo.printerstatus = (LabelSoftLanguage.StartsWith("en") ? "[shared]" : "[已共享]");

                                //query the dpi if  required
                                if (returnmode == 1)
                                {
                                    bool isColorPrinter = false;
                                    // Each probe can wait up to five seconds, so returnmode 1 can
                                    // make this method slow when many printers are installed.
                                    devinfo.printerdpi = GetDPIByDriverDMPrintQuality(devinfo.printername, out isColorPrinter);
                                }

                                getprinterdrivers.Add(devinfo);
                            }
                            else
                            {
                                saveToDebugFile(printinfo[i].pPrinterName + "@" + printinfo[i].pPortName + " invisible");
                                RFIDCalibration.CommonClass.PrinterDriverINFO devinfo = new RFIDCalibration.CommonClass.PrinterDriverINFO();
                                devinfo.printername = printinfo[i].pPrinterName;
                                devinfo.printerport = printinfo[i].pPortName;
                                devinfo.printerstatus = (LabelSoftLanguage.StartsWith("en") ? "[not visible or not installed]" : "[涓嶅彲瑙丄鏈畨瑁匽");

                                //query the dpi if  required
                                if (returnmode == 1)
                                {
                                    bool isColorPrinter = false;
                                    devinfo.printerdpi =GetDPIByDriverDMPrintQuality(devinfo.printername, out isColorPrinter);
                                }


                                getprinterdrivers.Add(devinfo);
                            }
                        }
                    }
                }
                // Freed only on the success path; the records already copied out hold managed
                // strings and no longer reference this memory.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pAddr);

                //find the printers that come from network , using the config file to find these printers
                try
                {
                    // While ProgramDataPath is still empty, this resolves to a root-relative path
                    // on the current drive.
                    string printernetconfigfile = ProgramDataPath + @"\netprinterlist.txt";
                    if (System.IO.File.Exists(printernetconfigfile))
                    {
                        saveToDebugFile("Add network printers from the netprinterlist.txt");
                        using (System.IO.StreamReader r = new System.IO.StreamReader(printernetconfigfile))
                        {
                            string strLine = "";
                            // Each line must read name@dpi@ip@speed@darkness@direction@gap. E.g. a
                            // line whose fields are a name, 300, an address, 4, 10, 1 and true
                            // gives a 300 DPI entry on port IP: plus that address, with gap
                            // labels; fields beyond the seventh are ignored.
                            while ((strLine = r.ReadLine()) != null)
                            {
                                // A line with too few fields throws IndexOutOfRangeException, and
                                // a non-numeric or non-boolean field throws FormatException. The
                                // empty catch drops only that line, and reading continues.
                                try
                                {
                                    RFIDCalibration.CommonClass.PrinterDriverINFO devinfo = new RFIDCalibration.CommonClass.PrinterDriverINFO();

                                    string[] items = strLine.Split(new string[] { "@" }, System.StringSplitOptions.None);
                                    devinfo.printername = items[0];                         //name of printer
                                    devinfo.printerdpi = Int32.Parse(items[1]);             //dpi of printer
                                    devinfo.printerport = "IP:" + items[2];                 //ipaddress of printer
                                    devinfo.printSpeed = Int32.Parse(items[3]);             //speed of printer
                                    devinfo.printDarkness = Int32.Parse(items[4]);             //darkness of printer
                                    devinfo.pageDirection = Int16.Parse(items[5]);             //page direction of printer
                                    devinfo.labelhavegap = Boolean.Parse(items[6]);         //label has gap or not
                                    devinfo.printerstatus = (LabelSoftLanguage.StartsWith("en") ? "[shared]" : "[已共享]");   //status


                                    getprinterdrivers.Add(devinfo);
                                }
                                catch
                                {
                                }

                            }
                        }


                    }
                }
                catch
                {
                }


                // Spooler and network entries are merged into one name-ordered list, so a network
                // entry with the same name as a spooler printer appears twice.
                getprinterdrivers.Sort(
                    delegate(RFIDCalibration.CommonClass.PrinterDriverINFO x, RFIDCalibration.CommonClass.PrinterDriverINFO y)
                    {
                        return x.printername.CompareTo(y.printername);
                    }
                    );
                saveToDebugFile("Get GetPrinterDrivers seccessfully");

            }

            catch (Exception err)
            {
                // On failure, one placeholder entry is appended after any entries already
                // collected. Its name carries the error text, its port and status read Error, and
                // its DPI is 203.
                saveToDebugFile("Get GetPrinterDrivers failed,Error:" + err.Message);
                RFIDCalibration.CommonClass.PrinterDriverINFO devinfo = new RFIDCalibration.CommonClass.PrinterDriverINFO();
                devinfo.printername = "Get GetPrinterDrivers failed,Error:" + err.Message;
                devinfo.printerport = "Error";
                devinfo.printerstatus = "Error";
                devinfo.printerdpi = 203;
                getprinterdrivers.Add(devinfo);
            }

            return getprinterdrivers;
        }

        /// <summary>
        /// Always returns a usable DPI: the driver's DEVMODE value when positive, 600 when the
        /// driver reports a negative quality level, and otherwise the PrinterDpiTable entry for the
        /// name, or 203.
        /// </summary>
        private static int GetDPIByDriverDMPrintQuality(string printername, out bool isColorPrinter)
        {
            // The probe object is the only state shared with the worker thread; its fields are
            // read after the wait below.
            CommonClass.PrinterDpiProbe tool = new CommonClass.PrinterDpiProbe();
            tool.printername = printername;
            tool.printerdpi = 0;
            tool.thisisColorPrinter = false;


            //使用多线程方式调用，防止驱动偶发异常引起程序挂死
            System.Threading.Thread thread = new System.Threading.Thread(tool.ProbePrinterDpi);
            // The worker makes the driver calls, so a driver call that never returns blocks only
            // that thread and not the caller.
            thread.Start();

            // The WaitOne result is not checked. After a timeout, printerdpi holds whatever the
            // worker has written so far; if that is still 0, the table lookup below applies.
            tool.probeDone.WaitOne(5000, false); //wait 5 seconds


            //if dpi get failed
            if (tool.printerdpi < 0)
            {
                // A negative dmPrintQuality is one of the DEVMODE device-independent quality
                // levels rather than a resolution, so a fixed 600 is used.
                saveToDebugFile("printerdpi < 0, modified to 600, from:" + tool.printerdpi + "@");
                tool.printerdpi = 600;
            }
            else if (tool.printerdpi == 0)
            {
                try
                {
                    // Single quotes in the name are doubled so the DataTable filter expression
                    // stays valid. If no row matches, indexing [0] throws, and the empty catch
                    // leaves the value at 0.
                    tool.printerdpi = System.Convert.ToInt32(PrinterDpiTable.Select("PrinterName='" + tool.printername.Replace("'", "''") + "'")[0]["PrinterDpi"]);
                }
                catch
                {
                }

                if (tool.printerdpi == 0)
                {
                    // Final fallback, used when neither the driver nor the table supplied a value.
                    tool.printerdpi = 203;
                }
                saveToDebugFile("get printer quality of :" + tool.printername + ", found " + tool.printerdpi + " DPI");

            }

            isColorPrinter = tool.thisisColorPrinter;

            return tool.printerdpi;
        }

        /// <summary>
        /// Carries the input and the results between GetDPIByDriverDMPrintQuality and its worker
        /// thread. probeDone is signalled once ProbePrinterDpi ends, whether or not it succeeded.
        /// </summary>
        private sealed class PrinterDpiProbe
        {
            // internal fields
            public string printername;
            public int printerdpi;
            public bool thisisColorPrinter;
            public System.Threading.ManualResetEvent probeDone = new System.Threading.ManualResetEvent(false);

            // Methods
            internal void ProbePrinterDpi()
            {
                IntPtr printerHandle = IntPtr.Zero;
                IntPtr devModeBuffer = IntPtr.Zero;
                try
                {
                    RFIDCalibration.CommonClass.saveToDebugFile("get printer quality of :" + this.printername + "@");
                    // Value 2 is DM_OUT_BUFFER, which makes DocumentProperties write the printer's
                    // current DEVMODE into the supplied buffer.
                    int dwFlags = 2;
                    RFIDCalibration.PrinterClass.DEVMODE mode;

                    if (RFIDCalibration.PrinterClass.OpenPrinter(this.printername, out printerHandle, IntPtr.Zero))
                    {
                        // DocumentProperties with mode 0 and no buffers returns the full DEVMODE
                        // size, including driver-private data that can exceed the public
                        // structure, so the buffer is sized from that call.
                        devModeBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(RFIDCalibration.PrinterClass.DocumentProperties(IntPtr.Zero, printerHandle, this.printername, IntPtr.Zero, IntPtr.Zero, 0));

                        // A return of 1 (IDOK) means the buffer now holds a DEVMODE; on any other
                        // result printerdpi stays 0.
                        if (RFIDCalibration.PrinterClass.DocumentProperties(IntPtr.Zero, printerHandle, this.printername, devModeBuffer, IntPtr.Zero, dwFlags) == 1)
                        {
                            mode = (RFIDCalibration.PrinterClass.DEVMODE)System.Runtime.InteropServices.Marshal.PtrToStructure(devModeBuffer, typeof(RFIDCalibration.PrinterClass.DEVMODE));
                            this.printerdpi = mode.dmPrintQuality;
                            // dmColor 2 is DMCOLOR_COLOR, and monochrome drivers report 1.
                            this.thisisColorPrinter = mode.dmColor == 2;
                        }
                    }



                    RFIDCalibration.CommonClass.saveToDebugFile("get printer quality of :" + this.printername + "@" + this.printerdpi + " DPI");

                }
                catch (Exception ex)
                {
                    RFIDCalibration.CommonClass.saveToDebugFile("get printer quality of " + this.printername + " by(DM_PRINTQUALITY) failed,Error:" + ex.Message);
                }
                finally
                {
                    // These releases sit in finally, so the buffer and the printer handle are
                    // freed even when marshalling throws.
                    if (devModeBuffer != IntPtr.Zero)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(devModeBuffer);
                    }
                    if (printerHandle != IntPtr.Zero)
                    {
                        RFIDCalibration.PrinterClass.ClosePrinter(printerHandle);
                    }
                    // Setting the event last, inside finally, releases the waiting caller as soon
                    // as the probe ends on any path.
                    this.probeDone.Set();
                }
            }
        }
        #endregion
        /// <summary>
        /// Writes raw bytes straight to a device path such as printerdevpath from GetUSBPrinters,
        /// bypassing the spooler. Returns false on an empty path, an open failure or any exception
        /// while writing, and true otherwise.
        /// </summary>
        public static bool SendBytestoPrinterNoDriver(string printerdevpath, byte[] data)
        {
            IntPtr pFile = IntPtr.Zero;

            // printerdevpath must not be null, because this check runs outside the try; an empty
            // path returns false before any handle is opened.
            if (printerdevpath.Length == 0)
            {
                return false;
            }
            try
            {
                // The flags are GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ and OPEN_EXISTING:
                // the device must already exist, and while this handle is held other opens may
                // only request read access.
                pFile = CommonClass.CreateFile(printerdevpath, 0x80000000 | 0x40000000, 1, 0, 3, 0, 0);

                if (pFile == UsbPrinterClass.INVALID_HANDLE_VALUE)
                {
                    return false;
                }


                //create bulkwriter
                System.IO.FileStream tstrm = new System.IO.FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(pFile, false), System.IO.FileAccess.ReadWrite);
                // The SafeFileHandle is created with ownsHandle false, so closing the streams
                // leaves pFile open, and CloseHandle below releases it.
                System.IO.BinaryWriter writestrm = new System.IO.BinaryWriter(tstrm);

                //write blocks
                int j = 0;
                // Data is sent in 250-byte blocks; e.g. 600 bytes go out as 250, 250 and a final
                // 100, with the size shrinking only for the last block.
                int byteswritetoPrinter = 250;  //用250最稳定
                while (j < data.Length)
                {
                    if ((data.Length - j) < 250)
                        byteswritetoPrinter = data.Length - j;

                    byte[] sendbytes = new byte[byteswritetoPrinter];
                    Array.Copy(data, j, sendbytes, 0, sendbytes.Length);
                    writestrm.Write(sendbytes);

                    // j always advances by the full 250, so after the shorter last block it passes
                    // data.Length and ends the loop.
                    j = j + 250;
                }

                writestrm.Close();
                tstrm.Close();
                CommonClass.CloseHandle(pFile);

                // Empty data still opens and closes the device and returns true without writing
                // anything.
                return true;
            }
            catch
            {
                // Only the raw handle is released here; the streams wrap it without owning it.
                if (pFile != IntPtr.Zero)
                {
                    CommonClass.CloseHandle(pFile);
                }

                return false;
            }
        }


        //关闭调试
        public static void saveToDebugFile(string linemsg)
        {
        }

        #region utils

        //find the port's IP address from registry

        public static string GetPortIPaddress(string portname)
        {

            // The empty string is both the default and the failure result. Anything that is not a
            // dotted IPv4 address, including a missing key or a host name, returns "".
            string thisportipaddress = ""; //default value

            try
            {
                //use the port's full name
                string curkey = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\" + portname;

                // Reads the Standard TCP/IP Port monitor entry for this port. If the key is
                // absent, OpenSubKey returns null, the next call throws into the empty catch, and
                // the empty default remains.
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(curkey);
                // get the port's ipaddress from registry.
                thisportipaddress = reg.GetValue("IPAddress").ToString();
                // HostName is tried when IPAddress is empty, but a host name then fails the IPv4
                // check below unless it is itself written as an address.
                if (string.IsNullOrEmpty(thisportipaddress))
                {
                    thisportipaddress = reg.GetValue("HostName").ToString();
                }

                if (string.IsNullOrEmpty(thisportipaddress))
                {
                    //use the port's short name
                    curkey = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\" + portname;

                    reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(curkey);
                    // get the port's ipaddress from registry.
                    thisportipaddress = reg.GetValue("IPAddress").ToString();

                }
                //return the result
            }
            catch (Exception)
            {
            }

            //validate the ip address

            System.Text.RegularExpressions.Regex myRegex = new System.Text.RegularExpressions.Regex(@"^(25[0-5]|2[0-4]\d|[0-1]\d{2}|[1-9]?\d)\.(25[0-5]|2[0-4]\d|[0-1]\d{2}|[1-9]?\d)\.(25[0-5]|2[0-4]\d|[0-1]\d{2}|[1-9]?\d)\.(25[0-5]|2[0-4]\d|[0-1]\d{2}|[1-9]?\d)$");
            // The pattern accepts exactly four dot-separated numbers from 0 to 255; a part above
            // 255, a missing part, or any letters make it fail.
            if (myRegex.IsMatch(thisportipaddress))
            {
                return thisportipaddress;
            }

            return "";
        }

        /// <summary>
        /// Picks the local IPv4 address that best matches printerip by shared leading parts: first
        /// the same three parts, then the same two, and otherwise the first local IPv4 address
        /// found.
        /// </summary>
        public static string getHostIPaddress(string printerip)
        {
            string hostip = @"";

            try
            {
                //find the ipaddress localhost
                List<string> myaddr = new List<string>();
                IPHostEntry myHostEntry = Dns.GetHostEntry(Dns.GetHostName());
                for (int i = 0; i < myHostEntry.AddressList.Length; i++)
                {
                    if (myHostEntry.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        myaddr.Add(myHostEntry.AddressList[i].ToString());
                }

                // A host with no IPv4 address returns null, unlike the other failure paths, which
                // return an empty string.
                if (myaddr.Count == 0)
                {
                    return null;
                }


                //use them to find printer available localhost node(try level 3)
                string machineipprefix = printerip.Substring(0, printerip.LastIndexOf(".")); //trim to first 3 block                
                // For a printer address a.b.c.d, the prefix is a.b.c plus the dot patched here. A
                // printerip with no dot makes LastIndexOf return -1, so Substring throws, and the
                // catch returns the empty string.
                if (!(machineipprefix.EndsWith(".")))
                {
                    machineipprefix += ".";    //patch the last dot
                }

                //find a suitable ip that prefix with the saim 3 block
                for (int j = 0; j < myaddr.Count; j++)
                {
                    // Matching is by string prefix; the trailing dot keeps a prefix whose third
                    // part is 1 from matching a host whose third part is 10 or 12.
                    if (myaddr[j].StartsWith(machineipprefix))
                    {
                        hostip = myaddr[j];
                        break;
                    }
                }


                //not find a suitable ip that prefix with the same 2(level 2) or 1 block(level 1)
                if (string.IsNullOrEmpty(hostip))
                {

                    // LastIndexOf starts searching at Length-2 to step over the trailing dot, so
                    // a.b.c. becomes a.b, and then a.b. once the dot is patched back.
                    machineipprefix = machineipprefix.Substring(0, machineipprefix.LastIndexOf(@".", machineipprefix.Length - 2)); //trim to first 2 block                
                    if (!(machineipprefix.EndsWith(".")))
                    {
                        machineipprefix += ".";    //patch the last dot
                    }


                    //find a suitable ip that prefix the same 2(level 2) block
                    for (int j = 0; j < myaddr.Count; j++)
                    {
                        if (myaddr[j].StartsWith(machineipprefix))
                        {
                            hostip = myaddr[j];
                            break;
                        }
                    }


                    //not find a suitable ip that prefix the same 2(level 2) block
                    //try level 1:                
                    if (string.IsNullOrEmpty(hostip))
                    {
                        // Last resort: the first IPv4 address from the host entry, whatever
                        // network it is on.
                        hostip = myaddr[0]; //no validate
                    }
                }



            }
            catch (Exception)
            {
            }

            return hostip;
        }

        //validate if a port is in use by other application
        public static bool isPortOccuped(int port)
        {

            // Only active TCP listeners are checked, not UDP or outgoing connections. If the query
            // throws, the result stays false and the port is reported free.
            bool _isPortOccuped = false;

            try
            {
                IPEndPoint[] ipends = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
                foreach (IPEndPoint ipendPoint in ipends)
                {
                    if (ipendPoint.Port == port)
                    {
                        _isPortOccuped = true;
                        break;
                    }
                }
            }
            catch
            {
            }

            return _isPortOccuped;
        }


        /// <summary>
        /// Returns false when the name contains any brand from printerBrands, compared
        /// case-insensitively; e.g. a name containing tsc matches TSC. Returns true for everything
        /// else, including a null or empty name or an empty brand list.
        /// </summary>
        public static bool Checkifneedverify(string printername)
        {
            bool needverifyprinter = true;

            if (!string.IsNullOrEmpty(printername) && !string.IsNullOrEmpty(printerBrands))
            {
                // RemoveEmptyEntries drops blanks left by stray commas, since an empty entry would
                // match every name through IndexOf.
                string[] printerbrands = printerBrands.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < printerbrands.Length; i++)
                {
                    if (printername.ToLower().IndexOf(printerbrands[i].ToLower()) != -1)
                    {
                        needverifyprinter = false;
                        break;
                    }
                }

            }

            return needverifyprinter;
        }
        #endregion


        //USB打印信息对象
        [Serializable]
        public struct PrinterUSBINFO
        {
            /// <summary>
            /// The spooler name read from the registry; GetUSBPrinters sorts on this field.
            /// </summary>
            public string printername;
            public string printerport;
            public string printermbsn;
            /// <summary>
            /// The raw device path that SendBytestoPrinterNoDriver opens to write to the printer
            /// directly.
            /// </summary>
            public string printerdevpath;
        };

        //驱动打印对象
        [Serializable]
        public struct PrinterDriverINFO
        {
            public string printername;
            /// <summary>
            /// Holds the spooler port name, or IP: followed by the address for entries read from
            /// netprinterlist.txt.
            /// </summary>
            public string printerport;
            public string printerstatus;
            /// <summary>
            /// Stays 0 for spooler printers when GetPrinterDrivers runs without DPI probing.
            /// </summary>
            public int printerdpi;
            public int printSpeed;
            public int printDarkness;
            public bool labelhavegap;
            public short pageDirection;
            /// <summary>
            /// GetPrinterDrivers never sets this field.
            /// </summary>
            public string printerdevpath;
        };



    }


    //裸端口打印传递对象
    [Serializable]
    public class PrinterInfo
    {
        public string printername;
        public string printerport;
        public string printermbsn;
        public string printerstatus;
        public int printerdpi;
        public int printSpeed;
        public int printDarkness;
        public bool labelhavegap;
        public short pageDirection;
        public string printerdevpath;
        public byte[] printerdrvdata;
        public bool isColorPrinter;
        public bool isSecondPrinter;

        /// <summary>
        /// Sets every string field except printerdrvdata to empty, with defaults of 203 DPI, speed
        /// 4, darkness 10, gap labels and direction 1. printerdrvdata stays null and both flags
        /// stay false, and the 203 DPI matches the fallback used in CommonClass.
        /// </summary>
        public PrinterInfo()
        {
            printername = "";
            printerport = "";
            printermbsn = "";
            printerstatus = "";
            printerdpi = 203;
            printSpeed = 4;
            printDarkness = 10;
            labelhavegap = true;
            pageDirection = 1;
            printerdevpath = "";
        }

    };


    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for the clipboard,
        /// drag-and-drop and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            RFIDCalibrationForm form = new RFIDCalibrationForm();
            // ThisPrinterInfo is filled with the defaults before the message loop starts.
            form.ThisPrinterInfo = new PrinterInfo();
            Application.Run(form);
        }
    }
}
