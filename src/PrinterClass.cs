/*
 * Declares the winspool.drv entry points and marshaled structures used to list and open Windows
 * printers, and offers three static calls for printing without a spooler driver.
 * SendBytestoPrinterNoDriver and SendBytestoPrinterByNet only forward to CommonClass and
 * ZMNetClass. GetPrinterStatusNoDriver opens a device path, writes one query, reads one answer and
 * turns it into an int. Once it holds a valid handle, it closes that handle on every way out.
 */
using System;
using System.Runtime.InteropServices;

namespace RFIDCalibration
{
    //the Windows spooler (winspool.drv) as CommonClass uses it, and the printer calls of the form
    //CharSet.Auto: UTF-16 (the ...W functions) under Windows, UTF-8 under Mono; structures and strings alike
    public class PrinterClass
    {
        #region winspool.drv

        [Flags]
        public enum PrinterEnumFlags
        {
            /// <summary>
            /// These are Win32 enumeration bits and can be OR-ed: LOCAL | CONNECTIONS = 0x6 lists
            /// local and connected printers in one call.
            /// </summary>
            PRINTER_ENUM_LOCAL = 0x00000002,
            PRINTER_ENUM_CONNECTIONS = 0x00000004
        }

        /// <summary>
        /// Field order and types mirror the native PRINTER_INFO_2 record. With sequential layout,
        /// reordering or retyping any field shifts every later field when a Level 2 buffer from
        /// EnumPrinters is read into this structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PRINTER_INFO_2
        {
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DEVMODE
        {
            /// <summary>
            /// ByValTStr with SizeConst 32 embeds a fixed 32-character buffer in the structure
            /// instead of a pointer, so this field and dmFormName fix the structure's size; longer
            /// names are truncated when marshaled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        /// <summary>
        /// Follows the Win32 two-call contract: when cbBuf is too small, the call returns false and
        /// reports the required byte count in pcbNeeded; pcReturned receives the number of records
        /// written at the given Level.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool EnumPrinters(PrinterEnumFlags Flags, string Name, uint Level, IntPtr pPrinterEnum, uint cbBuf, ref uint pcbNeeded, ref uint pcReturned);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// Releases a handle obtained from OpenPrinter; each successful OpenPrinter needs exactly
        /// one matching call.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        #endregion

        public static bool SendBytestoPrinterNoDriver(string printerdevpath, byte[] data, bool printsound)
        {
            return CommonClass.SendBytestoPrinterNoDriver(printerdevpath, data);
        }

        public static bool SendBytestoPrinterByNet(string printerip, byte[] data)
        {
            return new ZMNetClass().SendBytestoPrinterByNet(printerip, data, 5000);
        }

        //status of a USB printer, read as ZMNetClass.GetPrinterStatusByNet reads it:
        //-101 device not opened, -102 query not written, -103 no answer (a USB printer that does not answer is ready)
        public static int GetPrinterStatusNoDriver(string devpath)
        {
            IntPtr pFile = IntPtr.Zero;
            try
            {
                // Requests read and write access (0x80000000 | 0x40000000), shares reading only
                // (1) and opens only an existing device (3). An exception from the call itself is
                // reported as -101, the same as a failed open.
                pFile = CommonClass.CreateFile(devpath, 0x80000000 | 0x40000000, 1, 0, 3, 0, 0);
            }
            catch
            {
                return -101;
            }
            // Both zero and INVALID_HANDLE_VALUE count as a failed open. Returning here happens
            // before the try, so the finally does not run and no handle is closed.
            if (pFile == IntPtr.Zero || pFile == UsbPrinterClass.INVALID_HANDLE_VALUE)
            {
                return -101;
            }

            try
            {
                // ownsHandle is false, so disposing the stream leaves pFile open; the finally
                // block closes it exactly once.
                using (System.IO.FileStream strm = new System.IO.FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(pFile, false), System.IO.FileAccess.ReadWrite))
                {
                    try
                    {
                        byte[] query = System.Text.Encoding.ASCII.GetBytes(StringResources.StringTable.Get(42866));
                        strm.Write(query, 0, query.Length);
                        // Flushing pushes the query to the device before the code waits for an
                        // answer.
                        strm.Flush();
                    }
                    catch
                    {
                        return -102;
                    }

                    string printerStatus = "";
                    try
                    {
                        byte[] answer = new byte[1024];
                        // Only one Read is made, so any answer beyond what that call returns, or
                        // beyond 1024 bytes, is cut off. A read error leaves printerStatus empty,
                        // which yields -103.
                        int n = strm.Read(answer, 0, answer.Length);
                        if (n > 0)
                        {
                            printerStatus = System.Text.Encoding.UTF8.GetString(answer, 0, n);
                        }
                    }
                    catch
                    {
                    }
                    if (string.IsNullOrEmpty(printerStatus))
                    {
                        return -103;
                    }

                    try
                    {
                        // A numeric answer such as "12" is returned as 12.
                        return int.Parse(printerStatus);
                    }
                    catch
                    {
                        // Otherwise the ASCII code of the first character is returned: an answer
                        // of "A" gives 65. A non-ASCII first character encodes as '?' and gives
                        // 63.
                        return System.Text.Encoding.ASCII.GetBytes(printerStatus)[0];
                    }
                }
            }
            catch
            {
                // Failures outside the inner handlers, such as constructing the stream, also
                // report -101.
                return -101;
            }
            finally
            {
                CommonClass.CloseHandle(pFile);
            }
        }
    }
}
