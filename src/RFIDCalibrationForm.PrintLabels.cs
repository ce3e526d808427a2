/*
 * Prints labels for the calibration form. After the printer reports ready and the user confirms
 * the quantity, it builds a text command from string-table pieces and that quantity, encodes it,
 * and sends it over USB without a driver or over the network. A USB serial takes precedence over a
 * network address. Both combo-box handlers store the selected printer index, load that printer's
 * configuration and, only if loading succeeds, run the tag read-and-print routine.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Text;

namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : Form
    {
        private void PrintLabels()
        {
            if (!CheckPrinterReady())
            {
                return;
            }
            try
            {
                // int.Parse throws on empty, non-numeric or out-of-range text. The catch below
                // shows that error in a message box, so nothing is sent.
                int quantity = int.Parse(QuantityTextBox.Text);
                string message = "";
                // The language is matched by prefix and the branches are tested in order, so the
                // first match wins. Any unmatched language falls through to the last branch's
                // text.
                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                {
                    message = StringResources.StringTable.Get(28898) + quantity.ToString() + StringResources.StringTable.Get(28922);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                {
                    message = StringResources.StringTable.Get(28932) + quantity.ToString() + StringResources.StringTable.Get(28922);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                {
                    message = StringResources.StringTable.Get(28956) + quantity.ToString() + StringResources.StringTable.Get(28976);
                }
                else
                {
                    message = StringResources.StringTable.Get(29002) + quantity.ToString() + StringResources.StringTable.Get(29068);
                }

                // Any answer other than Yes, including closing the dialog, cancels before a
                // command is built or sent.
                if (MessageBox.Show(message, StringResources.StringTable.Get(17086), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                // The quantity is formatted with a format string from the table, between a fixed
                // prefix and suffix.
                string command = StringResources.StringTable.Get(21864) + quantity.ToString(StringResources.StringTable.Get(21880)) + StringResources.StringTable.Get(14270);
                bool sent = false;
                // Encoding.Default depends on the runtime and system settings, so the same command
                // can produce different bytes on different machines.
                byte[] data = Encoding.Default.GetBytes(command);

                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    string devicePath;
                    // The tab index decides which combo box's selection picks the device path. Any
                    // other tab returns quietly without sending or showing a message.
                    if (ModelTabIndex == 0)
                    {
                        devicePath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                    }
                    else if (ModelTabIndex == 1)
                    {
                        devicePath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                    }
                    else
                    {
                        return;
                    }
                    sent = PrinterClass.SendBytestoPrinterNoDriver(devicePath, data, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    sent = new ZMNetClass().SendBytestoPrinterByNet(NetworkPrinterAddress, data, 5000);
                }

                // If neither a USB serial nor a network address is set, sent stays false. That
                // case also ends here with the language message.
                if (!sent)
                {
                    ShowLanguageMessage();
                    return;
                }

                // The same prefix order as above picks the success text, so both dialogs use the
                // same language.
                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
                {
                    message = StringResources.StringTable.Get(29128);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                {
                    message = StringResources.StringTable.Get(29206);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                {
                    message = StringResources.StringTable.Get(29284);
                }
                else
                {
                    message = StringResources.StringTable.Get(29412);
                }
                MessageBox.Show(message, StringResources.StringTable.Get(23256), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, StringResources.StringTable.Get(6522), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Forwards the button click to PrintLabels, whose own checks and confirmation still apply.
        /// </summary>
        private void OnPrintClick2(object sender, System.EventArgs e)
        {
            PrintLabels();
        }

        /// <summary>
        /// The stored index comes from whichever combo box matches the current tab. Any tab other
        /// than 0 uses the network combo.
        /// </summary>
        private void OnPrimaryPrinterIndexChanged(object sender, System.EventArgs e)
        {
            if (ModelTabIndex == 0)
            {
                SelectedPrinterIndex = PrimaryPrinterComboBox.SelectedIndex;
            }
            else
            {
                SelectedPrinterIndex = NetworkPrinterCombo.SelectedIndex;
            }
            // If the configuration fails to load, the index stays changed but no tags are read or
            // printed.
            if (!LoadPrinterConfiguration())
            {
                return;
            }
            ReadTagsAndPrint();
        }

        /// <summary>
        /// Does the same as the primary handler: it records the index for the current tab, then
        /// loads the configuration before reading and printing.
        /// </summary>
        private void OnPrinterIndexChanged(object sender, System.EventArgs e)
        {
            if (ModelTabIndex == 0)
            {
                SelectedPrinterIndex = PrimaryPrinterComboBox.SelectedIndex;
            }
            else
            {
                SelectedPrinterIndex = NetworkPrinterCombo.SelectedIndex;
            }
            if (!LoadPrinterConfiguration())
            {
                return;
            }
            ReadTagsAndPrint();
        }
    }
}
