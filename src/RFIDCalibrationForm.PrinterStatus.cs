/*
 * Decides whether the configured label printer can be used by asking it for a numeric status and
 * turning that number into a yes/no answer. When the answer is no, it also shows a message box. A
 * printer on USB is looked up by serial in the usbPrinters list and queried through its device
 * path. Otherwise the network address is queried over the network. Positive codes are treated as
 * printer faults and negative codes as query errors, each reported in one of four message sets
 * chosen by the interface language. Only a status of 0, or the special value -103, makes the
 * method return true; it reads UsbPrinterSerial, NetworkPrinterAddress and usbPrinters but assigns
 * none of them.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : Form
    {

        #region 查标签内置打印机状态

        /// <summary>
        /// 查标签内置打印机状态
        /// </summary>

        private bool CheckPrinterReady()
        {
            // With neither a USB serial nor a network address configured there is nothing to
            // query. The check fails at once, and no message box is shown for this case, so the
            // user learns the reason only if the caller reports it.
            if (string.IsNullOrEmpty(UsbPrinterSerial) && string.IsNullOrEmpty(NetworkPrinterAddress))
            {
                return false;
            }
            // -1 is only a starting value. The guard above ensures exactly one of the two branches
            // below runs and overwrites it, unless the USB lookup fails and returns first. So the
            // classification after them always sees a value returned by one of the two status
            // queries.
            int PRINTER_STATUS = -1;
            // USB takes precedence: when both a serial and a network address are set, only the USB
            // printer is queried and the network branch is skipped.
            if (!string.IsNullOrEmpty(UsbPrinterSerial))
            {
                // Stays empty unless a matching entry is found; the emptiness check after the loop
                // treats empty as printer not available.
                string udiskpath = "";

                // Linear scan of usbPrinters; the list is only read here, so it must already hold
                // the devices to be matched when this method runs.
                for (int i = 0; i < usbPrinters.Count; i++)
                {
                    // Two-argument string.Compare is case-sensitive and culture-aware, so serials
                    // that differ only in letter case do not match. The loop breaks at the first
                    // hit, so if two entries carry the same serial, the earlier entry's device
                    // path is used.
                    if (string.Compare(usbPrinters[i].printermbsn, UsbPrinterSerial) == 0)
                    {
                        udiskpath = usbPrinters[i].printerdevpath;
                        break;
                    }

                }

                // Returns false silently, without querying or showing a message, when the serial
                // is absent from usbPrinters (including an empty list) or the matching entry has
                // an empty device path.
                if (string.IsNullOrEmpty(udiskpath)) return false;

                // Queries the status directly through the device path found above; the integer
                // returned drives every branch that follows.
                PRINTER_STATUS = PrinterClass.GetPrinterStatusNoDriver(udiskpath);
            }
            else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
            {
                // A new ZMNetClass instance is created on every check and nothing from it is kept
                // on the form afterwards.
                ZMNetClass printerclass_net = new ZMNetClass();
                // Only reached when no USB serial is set, so the guard at the top guarantees
                // NetworkPrinterAddress is non-empty here. The value 5000 is passed unchanged as
                // the second argument on every call.
                PRINTER_STATUS = printerclass_net.GetPrinterStatusByNet(NetworkPrinterAddress, 5000);
            }

            // Every positive status means the printer cannot be used. The switch below chooses a
            // message for the code, and the method then returns false whichever case ran.
            if (PRINTER_STATUS > 0)
            {
                // Every case has the same shape. The first of three StringTable prefixes that
                // LabelSoftLanguage starts with picks a message and title pair, and any other
                // language falls through to a fourth pair. A new code needs all four branches, or
                // some language would get no message.
                switch (PRINTER_STATUS)
                {
                    // Codes 4 and 1 fall into the same case and so show identical messages.
                    case 4:
                    case 1:
                        // Languages are tested in a fixed order, so if LabelSoftLanguage started
                        // with more than one of the prefixes, the earliest test wins and later
                        // branches are never reached.
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            // Each box uses only an OK button and the Hand (error) icon, and
                            // MessageBox.Show blocks until the user closes it, so the method does
                            // not return before then.
                            MessageBox.Show(StringResources.StringTable.Get(7268), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7314), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7360), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            // Fallback for any language not matched by the three prefixes; its
                            // title is shared by most of the other fault cases in the same branch
                            // position.
                            MessageBox.Show(StringResources.StringTable.Get(7432), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        break;
                    // Code 96 has its own message in each language; only the message text differs
                    // from the case above, while the four titles are reused.
                    case 96:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7570), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7620), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7670), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7742), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        break;
                    // Codes 88, 81, 82, 83, 86, 89 and 90 below each get a distinct message in the
                    // same four-language pattern, each with the error icon.
                    case 88:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7902), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7940), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(7978), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8008), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        break;
                    // Case order in a switch does not matter, so codes can be listed in any order
                    // without changing which message a status produces.
                    case 81:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8112), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8146), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8180), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8258), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        break;
                    case 82:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8372), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8422), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8472), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8510), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        break;
                    case 83:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8690), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8786), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8882), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(8968), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    // Code 86 follows the same pattern; every branch here ends in break, so no
                    // case falls through into the next one.
                    case 86:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9282), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9336), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9390), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9424), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case 89:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9596), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9628), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9660), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9720), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case 90:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9822), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(9932), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(10042), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(10210), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    // Codes 91 and 92 are reported with one shared message.
                    case 91:
                    case 92:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(10616), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(10730), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(10844), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(11020), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        break;
                    // Codes 99 and 120 stand apart: they use the Asterisk (information) icon and
                    // their own title strings instead of the error titles. The method still
                    // returns false for them, so an informational box does not mean the check
                    // passed.
                    case 99:
                    case 120:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(11446), StringResources.StringTable.Get(11490), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(11504), StringResources.StringTable.Get(11548), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(11562), StringResources.StringTable.Get(11648), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(11664), StringResources.StringTable.Get(11824), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                    // Any positive code not listed above is still a failure. Its number is
                    // appended to the text, so a status of 7 would show the fallback message
                    // immediately followed by the characters "7".
                    default:
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                        {
                            // ToString on an int uses the current culture, but for a positive
                            // integer the result is just its digits.
                            MessageBox.Show(StringResources.StringTable.Get(12424) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(12444) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                        {
                            MessageBox.Show(StringResources.StringTable.Get(12464) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show(StringResources.StringTable.Get(12500) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                }

                // Reached after whichever message was shown; a positive status can never make the
                // method report the printer ready.
                return false;
            }

            // Negative values come back from either query when it could not give a normal status;
            // they are split into one accepted value, one special error and the rest.
            if (PRINTER_STATUS < 0)
            {
                if (PRINTER_STATUS == -103)
                {
                    // -103 is the only negative value treated as ready: the method returns true at
                    // once and shows nothing.
                    return true;
                }
                else if (PRINTER_STATUS == -202)
                {
                    // -202 gets its own message with NetworkPrinterAddress appended and its own
                    // title strings, chosen in the same language order as above.
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                    {
                        // The address is appended whichever branch produced the status, so when
                        // the USB branch ran, the text shows whatever that field holds, possibly
                        // an empty string.
                        MessageBox.Show(StringResources.StringTable.Get(12530) + NetworkPrinterAddress, StringResources.StringTable.Get(12596), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                    {
                        MessageBox.Show(StringResources.StringTable.Get(12608) + NetworkPrinterAddress, StringResources.StringTable.Get(12676), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                    {
                        MessageBox.Show(StringResources.StringTable.Get(12688) + NetworkPrinterAddress, StringResources.StringTable.Get(12804), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(StringResources.StringTable.Get(12818) + NetworkPrinterAddress, StringResources.StringTable.Get(13080), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    // Every other negative value gets a generic message with the code appended.
                    // For example a status of -5 would show the message text followed by "-5".
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                    {
                        MessageBox.Show(StringResources.StringTable.Get(13116) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7300), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                    {
                        MessageBox.Show(StringResources.StringTable.Get(13170) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7346), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                    {
                        MessageBox.Show(StringResources.StringTable.Get(13224) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7414), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(StringResources.StringTable.Get(13318) + PRINTER_STATUS.ToString(), StringResources.StringTable.Get(7540), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                // Reached after either the -202 message or the generic one; a negative status
                // other than -103 always ends in false.
                return false;
            }

            // Only a status of exactly 0 gets here, because every positive and every negative
            // value has already returned above.
            return true;
        }


        #endregion
    }
}
