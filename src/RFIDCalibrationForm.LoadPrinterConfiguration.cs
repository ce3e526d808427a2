/*
 * Refreshes the calibration form from the attached printer. It first builds the printer list from
 * USB devices or, if there are none, from installed drivers whose port matches a network pattern,
 * and reselects the remembered printer. It then queries that printer in a fixed order: identity,
 * sensor state and position settings, plus a frequency-style setting on newer firmware. Each query
 * goes over USB through ZMPCL.ZM_GetUHFRfidStateMul with a numeric code, or over the network
 * through ExchangeWithPrinter with a command string. Replies are cleaned and split on one shared
 * separator, and the fields are written into form state (Dpi, Polarity, firmwareVersion,
 * calibrationValues, ModelTabIndex) and controls. Controls are locked and selection handlers
 * detached for the whole run, and the finally block restores them on every exit.
 */
using System;
using System.Windows.Forms;
using StringTable = StringResources.StringTable;

namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : Form
    {
        /// <summary>
        /// Returns true only when every required query answered and was parsed; each early failure
        /// shows a localized error box and returns false. Parse and index errors that are not
        /// caught locally fall through to the outer catch, which also returns false. Later queries
        /// depend on state set by earlier ones (transport fields, stepLabel text, firmwareVersion),
        /// so the order of the blocks below matters.
        /// </summary>
        private bool LoadPrinterConfiguration()
        {
            CommonClass.saveToDebugFile(StringTable.Get(13458));
            // Locking the tabs, options and Save/Export buttons first keeps the user from saving
            // or exporting half-loaded values while the printer is being queried. The finally
            // block re-enables them on every path, including the early returns.
            mainTabs.Enabled = false;
            OptionsGroup.Enabled = false;
            SaveButton.Enabled = false;
            ExportButton.Enabled = false;
            try
            {
                // Detaching both SelectedIndexChanged handlers before the combo boxes are cleared
                // and refilled keeps Items.Clear and the SelectedIndex assignments below from
                // firing printer-change logic in the middle of the load. The finally block
                // attaches them again.
                this.PrimaryPrinterComboBox.SelectedIndexChanged -= new System.EventHandler(this.OnPrimaryPrinterIndexChanged);
                this.NetworkPrinterCombo.SelectedIndexChanged -= new System.EventHandler(this.OnPrinterIndexChanged);
                // Holds the localized text for whichever error box is shown. Every dialog here
                // picks one of four strings by the prefix of CommonClass.LabelSoftLanguage, and
                // the last string is the fallback for any other language.
                string message = "";
                // driverPrinters is rebuilt on each call. It stays empty whenever USB printers are
                // found, because it is only filled inside the no-USB branch.
                this.driverPrinters.Clear();
                this.usbPrinters = CommonClass.GetUSBPrinters();
                // Driver printers are consulted only when no USB printer is present, so a USB
                // connection always takes precedence over a network one.
                if (this.usbPrinters.Count == 0)
                {
                    CommonClass.saveToDebugFile(StringTable.Get(13480));
                    System.Collections.Generic.List<CommonClass.PrinterDriverINFO> printers = CommonClass.GetPrinterDrivers(1);
                    if (printers.Count > 0)
                    {
                        for (int i = 0; i < printers.Count; i++)
                        {
                            CommonClass.PrinterDriverINFO printer = printers[i];
                            // A driver is kept when its port text starts with the prefix string or
                            // matches the regular expression, both taken from the string table;
                            // every other driver is ignored.
                            if (printer.printerport.StartsWith(StringTable.Get(660)) || System.Text.RegularExpressions.Regex.IsMatch(printer.printerport, StringTable.Get(13508)))
                            {
                                this.driverPrinters.Add(printer);
                            }
                        }
                    }
                    // With neither USB nor matching driver printers there is nothing to query, so
                    // the method warns and returns false before the combo boxes are touched.
                    if (this.driverPrinters.Count == 0)
                    {
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                        {
                            message = StringTable.Get(13646);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                        {
                            message = StringTable.Get(13694);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                        {
                            message = StringTable.Get(13742);
                        }
                        else
                        {
                            message = StringTable.Get(13810);
                        }
                        System.Windows.Forms.MessageBox.Show(message, StringTable.Get(13970), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return false;
                    }
                    // Logs the port of selectedPrinter, the record remembered from an earlier
                    // selection, rather than a port from the list just built.
                    CommonClass.saveToDebugFile(StringTable.Get(14006) + this.selectedPrinter.printerport);
                }
                // Both combo boxes receive identical entries in the same order as the source list.
                // One index is therefore valid for both boxes and for usbPrinters or
                // driverPrinters.
                this.PrimaryPrinterComboBox.Items.Clear();
                this.NetworkPrinterCombo.Items.Clear();
                if (this.usbPrinters.Count > 0)
                {
                    for (int i = 0; i < this.usbPrinters.Count; i++)
                    {
                        CommonClass.PrinterUSBINFO pui = this.usbPrinters[i];
                        string tmpPrintername = pui.printername;
                        // When the name contains the separator string, it is split with empty
                        // pieces removed. The second piece is kept if there is one, otherwise the
                        // first. For example, "A<sep>B" and "<sep>B" both become "B", and
                        // "A<sep>B<sep>C" also becomes "B".
                        if (tmpPrintername.IndexOf(StringTable.Get(14040)) != -1)
                        {
                            string[] split = tmpPrintername.Split(new string[] { StringTable.Get(14040) }, StringSplitOptions.RemoveEmptyEntries);
                            if (split.Length > 1)
                            {
                                tmpPrintername = split[1];
                            }
                            else
                            {
                                tmpPrintername = split[0];
                            }
                        }
                        pui.printername = tmpPrintername;
                        // The shortened name is written back into usbPrinters so the list and the
                        // combo text agree.
                        this.usbPrinters[i] = pui;
                        // Each USB entry joins name, port and serial with the same separator
                        // string that is later used to split printer replies.
                        this.PrimaryPrinterComboBox.Items.Add(pui.printername + StringTable.Get(1440) + pui.printerport + StringTable.Get(1440) + pui.printermbsn);
                        this.NetworkPrinterCombo.Items.Add(pui.printername + StringTable.Get(1440) + pui.printerport + StringTable.Get(1440) + pui.printermbsn);
                    }
                }
                else if (this.driverPrinters.Count > 0)
                {
                    for (int i = 0; i < this.driverPrinters.Count; i++)
                    {
                        CommonClass.PrinterDriverINFO pdi = this.driverPrinters[i];
                        // Driver entries carry only name and port, because driver records have no
                        // serial here.
                        this.PrimaryPrinterComboBox.Items.Add(pdi.printername + StringTable.Get(1440) + pdi.printerport);
                        this.NetworkPrinterCombo.Items.Add(pdi.printername + StringTable.Get(1440) + pdi.printerport);
                    }
                }
                // Both connection targets are cleared so that only the value set below decides the
                // transport. If both stay empty, every query is skipped and the first reply check
                // reports failure.
                this.UsbPrinterSerial = "";
                this.NetworkPrinterAddress = "";
                // Looks up the remembered printer by name in driverPrinters, and only when a name
                // was remembered. A match sets SelectedPrinterIndex; otherwise the field keeps the
                // value it already had.
                for (int i = 0; i < this.driverPrinters.Count; i++)
                {
                    if (this.selectedPrinter.printername.Length > 0 && string.Compare(this.driverPrinters[i].printername, this.selectedPrinter.printername) == 0)
                    {
                        this.SelectedPrinterIndex = i;
                        break;
                    }
                }
                // Falls back to entry 0 when the index is -1 or past the end of the list. For
                // example, a stored 3 with two entries becomes 0. An empty list was rejected
                // earlier, so entry 0 always exists here.
                if (this.SelectedPrinterIndex == -1 || this.SelectedPrinterIndex >= this.PrimaryPrinterComboBox.Items.Count)
                {
                    this.SelectedPrinterIndex = 0;
                }
                // These assignments raise no change events because the handlers are still
                // detached.
                this.PrimaryPrinterComboBox.SelectedIndex = this.SelectedPrinterIndex;
                this.NetworkPrinterCombo.SelectedIndex = this.SelectedPrinterIndex;
                // The chosen entry fixes the transport: a USB printer supplies its serial, and a
                // driver printer supplies a network address.
                if (this.usbPrinters.Count > 0)
                {
                    this.UsbPrinterSerial = this.usbPrinters[this.SelectedPrinterIndex].printermbsn;
                }
                else if (this.driverPrinters.Count > 0)
                {
                    // A port that begins with the prefix string yields its remaining text,
                    // trimmed, as the address. Any other port name is resolved through
                    // CommonClass.GetPortIPaddress, and a null or empty result is stored as "".
                    if (this.driverPrinters[this.SelectedPrinterIndex].printerport.StartsWith(StringTable.Get(660)))
                    {
                        this.NetworkPrinterAddress = this.driverPrinters[this.SelectedPrinterIndex].printerport.Replace(StringTable.Get(660), "").Trim();
                    }
                    else
                    {
                        string printerIP = CommonClass.GetPortIPaddress(this.driverPrinters[this.SelectedPrinterIndex].printerport);
                        if (string.IsNullOrEmpty(printerIP))
                        {
                            this.NetworkPrinterAddress = "";
                        }
                        else
                        {
                            this.NetworkPrinterAddress = printerIP;
                        }
                    }
                }
                // CheckPrinterReady runs only after UsbPrinterSerial or NetworkPrinterAddress is
                // set. If it reports not ready, the load stops here and the finally block restores
                // the controls.
                if (!this.CheckPrinterReady())
                {
                    return false;
                }
                // One 50000-capacity buffer is shared by every USB query below, and it is read
                // with ToString only when the call returns 0. res starts at -1, so on the network
                // path, where no USB call updates it, the error boxes append -1.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(50000);
                string outputPayload = "";
                int res = -1;
                // Checking the USB serial first makes USB win whenever it is set; the network
                // branch runs only when the serial is empty.
                if (!string.IsNullOrEmpty(this.UsbPrinterSerial))
                {
                    CommonClass.saveToDebugFile(StringTable.Get(14046));
                    // First query, USB code 1; its reply supplies the model/firmware text and the
                    // resolution field used below.
                    res = ZMPCL.ZM_GetUHFRfidStateMul(1, this.UsbPrinterSerial, 1, sb, 1000);
                    if (res == 0)
                    {
                        outputPayload = sb.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(this.NetworkPrinterAddress))
                {
                    CommonClass.saveToDebugFile(StringTable.Get(14106) + this.NetworkPrinterAddress);
                    outputPayload = this.ExchangeWithPrinter(this.NetworkPrinterAddress, StringTable.Get(14166), 3000);
                    CommonClass.saveToDebugFile(StringTable.Get(14184) + outputPayload);
                }
                // A reply counts only when it is non-empty and contains the separator. A failed
                // USB call, a missing transport or an empty network answer all go to the else
                // branch, which reports res.
                if (!string.IsNullOrEmpty(outputPayload) && outputPayload.IndexOf(StringTable.Get(1440)) != -1)
                {
                    // The same four substrings are removed from every reply before it is split, so
                    // field positions are counted on the cleaned text.
                    outputPayload = outputPayload.Replace(StringTable.Get(14258), "").Replace(StringTable.Get(14264), "").Replace(StringTable.Get(14270), "").Replace(StringTable.Get(14278), "");
                    string[] split = outputPayload.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                    // At least four fields are required because split[1] and split[3] are read
                    // below. Fewer fields mark the printer not ready and stop the load.
                    if (split.Length < 4)
                    {
                        this.isReady = false;
                        if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                        {
                            message = StringTable.Get(14284);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                        {
                            message = StringTable.Get(14332);
                        }
                        else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                        {
                            message = StringTable.Get(14380);
                        }
                        else
                        {
                            message = StringTable.Get(14426);
                        }
                        System.Windows.Forms.MessageBox.Show(message, StringTable.Get(14514), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        return false;
                    }
                    // When field 1 starts with the prefix string, a further query (USB code 11, or
                    // the matching network command) reads a mode reply and shows the mode
                    // controls. Otherwise those controls are hidden.
                    if (split[1].StartsWith(StringTable.Get(14544)))
                    {
                        string modeAnswer = "";
                        if (!string.IsNullOrEmpty(this.UsbPrinterSerial))
                        {
                            CommonClass.saveToDebugFile(StringTable.Get(14554));
                            res = ZMPCL.ZM_GetUHFRfidStateMul(1, this.UsbPrinterSerial, 11, sb, 1000);
                            if (res == 0)
                            {
                                modeAnswer = sb.ToString();
                            }
                        }
                        else if (!string.IsNullOrEmpty(this.NetworkPrinterAddress))
                        {
                            CommonClass.saveToDebugFile(StringTable.Get(14616) + this.NetworkPrinterAddress);
                            modeAnswer = this.ExchangeWithPrinter(this.NetworkPrinterAddress, StringTable.Get(14678), 3000);
                            CommonClass.saveToDebugFile(StringTable.Get(14698) + modeAnswer);
                        }
                        if (!string.IsNullOrEmpty(modeAnswer))
                        {
                            modeAnswer = modeAnswer.Replace(StringTable.Get(14258), "").Replace(StringTable.Get(14264), "").Replace(StringTable.Get(14270), "").Replace(StringTable.Get(14278), "");
                            string[] modeFields = modeAnswer.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                            // If the mode reply is empty or splits into nothing, the mode controls
                            // keep whatever visibility and selection they already had.
                            if (modeFields.Length != 0)
                            {
                                this.mediaTypeLabel.Visible = true;
                                this.ModeCombo.Visible = true;
                                // A first field equal to the compared string selects ModeCombo
                                // entry 0. Any other value selects entry 1, and when the reply has
                                // five or more fields, OptionCheckBox is shown and left unchecked
                                // only when field 4 equals the second compared string.
                                if (modeFields[0].Equals(StringTable.Get(14774)))
                                {
                                    this.ModeCombo.SelectedIndex = 0;
                                }
                                else
                                {
                                    this.ModeCombo.SelectedIndex = 1;
                                    if (modeFields.Length >= 5)
                                    {
                                        this.OptionCheckBox.Visible = true;
                                        if (modeFields[4].Equals(StringTable.Get(14780)))
                                        {
                                            this.OptionCheckBox.Checked = false;
                                        }
                                        else
                                        {
                                            this.OptionCheckBox.Checked = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        this.mediaTypeLabel.Visible = false;
                        this.ModeCombo.Visible = false;
                    }
                    // stepLabel and dpiLabel both show field 1 with two substrings removed. The
                    // position query below tests stepLabel.Text, not the raw field, for its suffix
                    // when choosing a branch.
                    this.stepLabel.Text = StringTable.Get(14786) + split[1].Replace(StringTable.Get(14810), "").Replace(StringTable.Get(14824), "");
                    this.dpiLabel.Text = StringTable.Get(14786) + split[1].Replace(StringTable.Get(14810), "").Replace(StringTable.Get(14824), "");
                    // The test-print controls start hidden and are shown again only when the
                    // parsed firmware version exceeds 2.3.
                    this.labelNameLabel.Visible = false;
                    this.testLabel.Visible = false;
                    this.QuantityTextBox.Visible = false;
                    this.testButton.Visible = false;
                    // The suffix of field 1 picks the working tab. With the suffix, tab 1 is used,
                    // printerGroup is enabled and calibrationGroup is disabled; without it, the
                    // opposite. ModelTabIndex records the choice for other members of the form.
                    if (split[1].EndsWith(StringTable.Get(14836)))
                    {
                        this.ModelTabIndex = 1;
                        this.mainTabs.SelectedIndex = 1;
                        this.calibrationGroup.Enabled = false;
                        this.printerGroup.Enabled = true;
                    }
                    else
                    {
                        this.ModelTabIndex = 0;
                        this.mainTabs.SelectedIndex = 0;
                        this.calibrationGroup.Enabled = true;
                        this.printerGroup.Enabled = false;
                    }
                    string nameStr = split[1];
                    // The first pattern strips parts of field 1. If the remainder matches the
                    // second pattern, its first character is dropped and the rest is parsed with
                    // the invariant culture, so text such as "2.36" gives 2.36 on any locale. When
                    // it does not match, firmwareVersion keeps its previous value.
                    nameStr = System.Text.RegularExpressions.Regex.Replace(nameStr, StringTable.Get(14844), "");
                    if (System.Text.RegularExpressions.Regex.IsMatch(nameStr, StringTable.Get(14864)))
                    {
                        nameStr = nameStr.Substring(1);
                        this.firmwareVersion = float.Parse(nameStr, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        // A parsed 2.36 equals the literal 2.36f because both round to the same
                        // float. The suffix of field 1 then refines it to 2.364, 2.365 or 2.366,
                        // which lets the later threshold of 2.366 tell these builds apart.
                        if (this.firmwareVersion == 2.36f)
                        {
                            if (split[1].EndsWith(StringTable.Get(14902)))
                            {
                                this.firmwareVersion = 2.364f;
                            }
                            else if (split[1].EndsWith(StringTable.Get(14910)))
                            {
                                this.firmwareVersion = 2.365f;
                            }
                            else if (split[1].EndsWith(StringTable.Get(14918)))
                            {
                                this.firmwareVersion = 2.366f;
                            }
                        }
                    }
                    if (this.firmwareVersion > 2.3F)
                    {
                        this.labelNameLabel.Visible = true;
                        this.testLabel.Visible = true;
                        this.QuantityTextBox.Visible = true;
                        this.testButton.Visible = true;
                    }
                    // Dpi is field 3 with one substring removed, converted to an integer. For
                    // example, "300" followed by that substring becomes 300. Non-numeric text
                    // makes Convert.ToInt32 throw into the outer catch.
                    this.Dpi = System.Convert.ToInt32(split[3].Replace(StringTable.Get(908), ""));
                    // sensorLabel and portLabel both get a language-specific prefix followed by
                    // the raw field 3.
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                    {
                        this.sensorLabel.Text = StringTable.Get(14926) + split[3];
                        this.portLabel.Text = StringTable.Get(14926) + split[3];
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                    {
                        this.sensorLabel.Text = StringTable.Get(14944) + split[3];
                        this.portLabel.Text = StringTable.Get(14944) + split[3];
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                    {
                        this.sensorLabel.Text = StringTable.Get(14962) + split[3];
                        this.portLabel.Text = StringTable.Get(14962) + split[3];
                    }
                    else
                    {
                        this.sensorLabel.Text = StringTable.Get(14984) + split[3];
                        this.portLabel.Text = StringTable.Get(14984) + split[3];
                    }
                }
                else
                {
                    // Reached when the first reply is missing or lacks the separator. The error
                    // text is followed by res, which is the USB return code or -1 on the network
                    // path.
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                    {
                        message = StringTable.Get(15010);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                    {
                        message = StringTable.Get(15072);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                    {
                        message = StringTable.Get(15136);
                    }
                    else
                    {
                        message = StringTable.Get(15254);
                    }
                    System.Windows.Forms.MessageBox.Show(message + res.ToString(), StringTable.Get(6522), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                // Second query, USB code 2 or the matching network command. Field 1 of its reply
                // is parsed into Polarity with int.Parse, so a non-numeric field or a reply with
                // fewer than two fields throws into the outer catch.
                outputPayload = "";
                if (!string.IsNullOrEmpty(this.UsbPrinterSerial))
                {
                    CommonClass.saveToDebugFile(StringTable.Get(15476));
                    res = ZMPCL.ZM_GetUHFRfidStateMul(1, this.UsbPrinterSerial, 2, sb, 1000);
                    if (res == 0)
                    {
                        outputPayload = sb.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(this.NetworkPrinterAddress))
                {
                    CommonClass.saveToDebugFile(StringTable.Get(15534) + this.NetworkPrinterAddress);
                    outputPayload = this.ExchangeWithPrinter(this.NetworkPrinterAddress, StringTable.Get(15594), 3000);
                    CommonClass.saveToDebugFile(StringTable.Get(15612) + outputPayload);
                }
                if (!string.IsNullOrEmpty(outputPayload) && outputPayload.IndexOf(StringTable.Get(1440)) != -1)
                {
                    outputPayload = outputPayload.Replace(StringTable.Get(14258), "").Replace(StringTable.Get(14264), "").Replace(StringTable.Get(14270), "").Replace(StringTable.Get(14278), "");
                    string[] sensorFields = outputPayload.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                    this.Polarity = int.Parse(sensorFields[1]);
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                    {
                        // resultLabel and ipLabel reflect field 0, and gapLabel and widthLabel
                        // reflect field 1. Each label picks one of two localized strings by
                        // whether the field equals the same compared string used for the mode
                        // reply.
                        this.resultLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(15704) : StringTable.Get(15686);
                        this.ipLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(15704) : StringTable.Get(15686);
                        this.gapLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(15746) : StringTable.Get(15724);
                        this.widthLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(15746) : StringTable.Get(15724);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                    {
                        this.resultLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(15786) : StringTable.Get(15768);
                        this.ipLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(15786) : StringTable.Get(15768);
                        this.gapLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(15828) : StringTable.Get(15806);
                        this.widthLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(15828) : StringTable.Get(15806);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                    {
                        this.resultLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(15874) : StringTable.Get(15850);
                        this.ipLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(15874) : StringTable.Get(15850);
                        this.gapLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(15922) : StringTable.Get(15896);
                        this.widthLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(15922) : StringTable.Get(15896);
                    }
                    else
                    {
                        this.resultLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(16010) : StringTable.Get(15954);
                        this.ipLabel.Text = (sensorFields[0] == StringTable.Get(14774)) ? StringTable.Get(16010) : StringTable.Get(15954);
                        this.gapLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(16126) : StringTable.Get(16070);
                        this.widthLabel.Text = (sensorFields[1] == StringTable.Get(14774)) ? StringTable.Get(16126) : StringTable.Get(16070);
                    }
                }
                else
                {
                    // Reached when the second reply is missing or lacks the separator; the same
                    // messages are reused when the third query fails.
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                    {
                        message = StringTable.Get(16178);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                    {
                        message = StringTable.Get(16216);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                    {
                        message = StringTable.Get(16254);
                    }
                    else
                    {
                        message = StringTable.Get(16308);
                    }
                    System.Windows.Forms.MessageBox.Show(message + res.ToString(), StringTable.Get(6522), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                // Third query, USB code 5 or the matching network command; it supplies the
                // position fields.
                outputPayload = "";
                if (!string.IsNullOrEmpty(this.UsbPrinterSerial))
                {
                    CommonClass.saveToDebugFile(StringTable.Get(16418));
                    res = ZMPCL.ZM_GetUHFRfidStateMul(1, this.UsbPrinterSerial, 5, sb, 1000);
                    if (res == 0)
                    {
                        outputPayload = sb.ToString();
                        // A USB call that succeeds but returns empty text marks the printer not
                        // ready and shows a warning, but does not return. Control then reaches the
                        // generic failure branch below, which shows its own error box and returns
                        // false.
                        if (string.IsNullOrEmpty(outputPayload))
                        {
                            this.isReady = false;
                            if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                            {
                                message = StringTable.Get(16478);
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                            {
                                message = StringTable.Get(16568);
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                            {
                                message = StringTable.Get(16658);
                            }
                            else
                            {
                                message = StringTable.Get(16784);
                            }
                            System.Windows.Forms.MessageBox.Show(message, StringTable.Get(17086), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    CommonClass.saveToDebugFile(StringTable.Get(17104) + this.NetworkPrinterAddress);
                    outputPayload = this.ExchangeWithPrinter(this.NetworkPrinterAddress, StringTable.Get(17164), 3000);
                    CommonClass.saveToDebugFile(StringTable.Get(17182) + outputPayload);
                }
                if (!string.IsNullOrEmpty(outputPayload) && outputPayload.IndexOf(StringTable.Get(1440)) != -1)
                {
                    outputPayload = outputPayload.Replace(StringTable.Get(14258), "").Replace(StringTable.Get(14264), "").Replace(StringTable.Get(14270), "").Replace(StringTable.Get(14278), "");
                    string[] positionFields = outputPayload.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                    // calibrationValues keeps the full split reply for other members of the form.
                    // positionFields is a separate array that the code-7 query may replace.
                    this.calibrationValues = outputPayload.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                    // Branches on the suffix of stepLabel's text, the same suffix that chose tab 1
                    // above.
                    if (this.stepLabel.Text.EndsWith(StringTable.Get(14836)))
                    {
                        // Field 1 selects the second setting; a negative value is clamped to 0
                        // before it is used as a combo index.
                        int secondSetting = int.Parse(positionFields[1]);
                        if (secondSetting < 0)
                        {
                            secondSetting = 0;
                        }
                        this.ComboSecondSetting.SelectedIndex = secondSetting;
                        // The third setting defaults to entry 0 until the code-7 reply overrides
                        // it.
                        this.ComboThirdSetting.SelectedIndex = 0;
                        outputPayload = "";
                        if (!string.IsNullOrEmpty(this.UsbPrinterSerial))
                        {
                            CommonClass.saveToDebugFile(StringTable.Get(17256));
                            // Query code 7, or the matching network command; field 1 of its reply
                            // becomes the third setting's index.
                            res = ZMPCL.ZM_GetUHFRfidStateMul(1, this.UsbPrinterSerial, 7, sb, 1000);
                            if (res == 0)
                            {
                                outputPayload = sb.ToString();
                            }
                        }
                        else if (!string.IsNullOrEmpty(this.NetworkPrinterAddress))
                        {
                            CommonClass.saveToDebugFile(StringTable.Get(17314) + this.NetworkPrinterAddress);
                            outputPayload = this.ExchangeWithPrinter(this.NetworkPrinterAddress, StringTable.Get(17374), 3000);
                            CommonClass.saveToDebugFile(StringTable.Get(17392) + outputPayload);
                        }
                        if (!string.IsNullOrEmpty(outputPayload) && outputPayload.IndexOf(StringTable.Get(1440)) != -1)
                        {
                            outputPayload = outputPayload.Replace(StringTable.Get(14258), "").Replace(StringTable.Get(14264), "").Replace(StringTable.Get(14270), "").Replace(StringTable.Get(14278), "");
                            positionFields = outputPayload.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                            this.ComboThirdSetting.SelectedIndex = int.Parse(positionFields[1]);
                        }
                        else
                        {
                            // A missing or separator-less code-7 reply aborts the load with res
                            // appended to the message.
                            if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                            {
                                message = StringTable.Get(17466);
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                            {
                                message = StringTable.Get(17502);
                            }
                            else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                            {
                                message = StringTable.Get(17538);
                            }
                            else
                            {
                                message = StringTable.Get(17598);
                            }
                            System.Windows.Forms.MessageBox.Show(message + res.ToString(), StringTable.Get(6522), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    else
                    {
                        // Reads column from field 1, row from field 4 when there are more than
                        // four fields, and position from field 7 when there are more than seven.
                        // Each is clamped to 0 when negative, and a missing field gives 0. For
                        // example, five fields "a,3,b,c,-1" give column 3, row 0 and position 0.
                        int row = 0;
                        int column = int.Parse(positionFields[1]);
                        if (column < 0)
                        {
                            column = 0;
                        }
                        // Setting a NumericUpDown Value outside its Minimum..Maximum range throws
                        // ArgumentOutOfRangeException, which the outer catch reports.
                        this.UpDownColumn.Value = column;
                        if (positionFields.Length > 4)
                        {
                            row = int.Parse(positionFields[4]);
                            if (row < 0)
                            {
                                row = 0;
                            }
                            this.UpDownRow.Value = row;
                        }
                        else
                        {
                            this.UpDownRow.Value = 0;
                        }
                        if (positionFields.Length > 7)
                        {
                            int position = int.Parse(positionFields[7]);
                            if (position < 0)
                            {
                                position = 0;
                            }
                            this.UpDownPosition.Value = position;
                        }
                        else
                        {
                            this.UpDownPosition.Value = 0;
                        }
                        // A position of 2 replaces row and column with fields 5 and 6, without
                        // clamping. Position can only be 2 when field 7 was read, so the reply has
                        // at least eight fields and both indexes exist.
                        if (this.UpDownPosition.Value == 2)
                        {
                            row = int.Parse(positionFields[5]);
                            column = int.Parse(positionFields[6]);
                            this.UpDownRow.Value = row;
                            this.UpDownColumn.Value = column;
                        }
                    }
                }
                else
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(482)))
                    {
                        message = StringTable.Get(16178);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5950)))
                    {
                        message = StringTable.Get(16216);
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith(StringTable.Get(5990)))
                    {
                        message = StringTable.Get(16254);
                    }
                    else
                    {
                        message = StringTable.Get(16308);
                    }
                    System.Windows.Forms.MessageBox.Show(message + res.ToString(), StringTable.Get(6522), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }

                // Runs only for firmware 2.366 or later, either a refined 2.36 build or any higher
                // parsed version. It reuses USB code 11 and the same network command as the mode
                // query.
                if (firmwareVersion >= 2.366F)
                {
                    outputPayload = "";
                    if (!string.IsNullOrEmpty(this.UsbPrinterSerial))
                    {
                        CommonClass.saveToDebugFile(StringTable.Get(17700));
                        res = ZMPCL.ZM_GetUHFRfidStateMul(1, this.UsbPrinterSerial, 11, sb, 1000);
                        if (res == 0)
                        {
                            outputPayload = sb.ToString();
                        }
                    }
                    else if (!string.IsNullOrEmpty(this.NetworkPrinterAddress))
                    {
                        CommonClass.saveToDebugFile(StringTable.Get(14616) + this.NetworkPrinterAddress);
                        outputPayload = this.ExchangeWithPrinter(this.NetworkPrinterAddress, StringTable.Get(14678), 3000);
                        CommonClass.saveToDebugFile(StringTable.Get(14698) + outputPayload);
                    }
                    if (!string.IsNullOrEmpty(outputPayload) && outputPayload.IndexOf(StringTable.Get(1440)) != -1)
                    {
                        outputPayload = outputPayload.Replace(StringTable.Get(14258), "").Replace(StringTable.Get(14264), "").Replace(StringTable.Get(14270), "").Replace(StringTable.Get(14278), "");
                        // Failures in this block are handled locally: a parse error only hides the
                        // two controls and does not fail the load.
                        try
                        {
                            string[] frequencyFields = outputPayload.Split(new string[] { StringTable.Get(1440) }, StringSplitOptions.RemoveEmptyEntries);
                            // Requires exactly two fields. A first field equal to the compared
                            // string selects entry 9, a numeric 0 selects entry 0, and any other
                            // number selects the item whose text equals field 1, or entry 0 when
                            // no item matches. A non-numeric first field throws into the inner
                            // catch.
                            if (outputPayload.IndexOf(StringTable.Get(1440)) != -1 && frequencyFields.Length == 2)
                            {
                                this.darknessLabel.Visible = true;
                                this.PaperSizeCombo.Visible = true;
                                if (frequencyFields[0].Equals(StringTable.Get(17760)))
                                {
                                    this.PaperSizeCombo.SelectedIndex = 9;
                                }
                                else
                                {
                                    if (int.Parse(frequencyFields[0]) == 0)
                                    {
                                        this.PaperSizeCombo.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        if (this.PaperSizeCombo.Items.Contains(frequencyFields[1]))
                                        {
                                            this.PaperSizeCombo.SelectedItem = frequencyFields[1];
                                        }
                                        else
                                        {
                                            this.PaperSizeCombo.SelectedIndex = 0;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            this.darknessLabel.Visible = false;
                            this.PaperSizeCombo.Visible = false;
                        }
                    }
                }
                // Reached only after every required query succeeded; the finally block still runs
                // before the caller sees true.
                return true;
            }
            catch (Exception exception)
            {
                // Any exception not handled above, including parse or index errors, is shown with
                // its message and turns into a false result.
                System.Windows.Forms.MessageBox.Show(exception.Message, StringTable.Get(6522), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                // Runs on every exit path, including early returns and exceptions. It reattaches
                // both selection handlers and unlocks the controls disabled at the start.
                this.PrimaryPrinterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPrimaryPrinterIndexChanged);
                this.NetworkPrinterCombo.SelectedIndexChanged += new System.EventHandler(this.OnPrinterIndexChanged);
                mainTabs.Enabled = true;
                OptionsGroup.Enabled = true;
                SaveButton.Enabled = true;
                ExportButton.Enabled = true;
            }
        }
    }
}
