/*
 * Saves the content text box to a file, shows a startup prompt, switches the action controls on or
 * off from the printer configuration, and builds and sends printer command strings. Both print
 * handlers follow the same order: CheckPrinterReady, a localized Yes/No confirmation, building the
 * command, encoding it with Encoding.Default, and sending it through PrinterClass. Localized texts
 * are picked by matching the start of CommonClass.LabelSoftLanguage against "en-US", "zh-CN" and
 * "zh-TW", and English is used for anything else.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using RFIDCalibration;
using Microsoft.Win32;


namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : Form
    {
        /// <summary>
        /// Does nothing while the text box is empty. Otherwise it asks for a target path and writes
        /// the whole text box content there as bytes in the platform's default encoding. Any
        /// exception thrown by the dialog or the file write is caught and shown as an error box
        /// instead of propagating.
        /// </summary>
        private void SaveContentToFile(object sender, EventArgs e)
        {
            if (ContentTextBox.TextLength > 0)
            {
                try
                {
                    // The default name and filter are set again on every call, so a name chosen in
                    // an earlier save is replaced by "test.xml" each time.
                    SaveDialog.FileName = "test.xml";
                    SaveDialog.Filter = "*.xml|*.xml";
                    if (SaveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path is lowercased before use, so the file is created under a
                        // lower-case name.
                        string strFileName = SaveDialog.FileName.ToLower();

                        if (strFileName.Length != 0)
                        {
                            // FileMode.Create truncates an existing file of the same name rather
                            // than appending to it.
                            using (FileStream stream = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                            {
                                byte[] data = System.Text.Encoding.Default.GetBytes(ContentTextBox.Text);
                                stream.Write(data, 0, data.Length);
                            }
                        }
                    }

                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shows one information box each time the form's Shown event fires. The match is by
        /// prefix, so a value such as "zh-CN" with a suffix still picks the Simplified Chinese
        /// text.
        /// </summary>
        private void RFIDCalibrationForm_Shown(object sender, EventArgs e)
        {
            string text = "";
            if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
            {
                text = "Develop in .Net Framework V2.0.50727";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
            {
                text = "使用.Net Framework V2.0.50727 开发";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
            {
                text = "使用.Net Framework V2.0.50727 開發";
            }
            else
            {
                text = "Develop in .Net Framework V2.0.50727";
            }
            MessageBox.Show(text, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Calls LoadPrinterConfiguration on every event and sets all five action controls to its
        /// result, so they are always enabled or disabled together. The early return keeps the
        /// disabled state from being overwritten.
        /// </summary>
        private void UpdateControlStates(object sender, EventArgs e)
        {
            if (!LoadPrinterConfiguration())
            {
                PrintButton.Enabled = false;
                TestPrintButton.Enabled = false;
                SaveButton.Enabled = false;
                ExportButton.Enabled = false;
                OptionsGroup.Enabled = false;
                return;
            }

            PrintButton.Enabled = true;
            TestPrintButton.Enabled = true;
            SaveButton.Enabled = true;
            ExportButton.Enabled = true;
            OptionsGroup.Enabled = true;
        }

        /// <summary>
        /// Has the same body as UpdateControlStates, so both handlers leave the controls in the
        /// same state for the same configuration result.
        /// </summary>
        private void RefreshControlStates(object sender, EventArgs e)
        {
            if (!LoadPrinterConfiguration())
            {
                PrintButton.Enabled = false;
                TestPrintButton.Enabled = false;
                SaveButton.Enabled = false;
                ExportButton.Enabled = false;
                OptionsGroup.Enabled = false;
                return;
            }

            PrintButton.Enabled = true;
            TestPrintButton.Enabled = true;
            SaveButton.Enabled = true;
            ExportButton.Enabled = true;
            OptionsGroup.Enabled = true;
        }

        /// <summary>
        /// Stops silently if CheckPrinterReady fails, and sends nothing unless the user answers
        /// Yes. The command is a position prefix plus optional mode and paper-size fragments taken
        /// from StringResources.
        /// </summary>
        private void PrintLabel(object sender, EventArgs e)
        {
            if (!CheckPrinterReady())
            {
                return;
            }

            string text = "";
            if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
            {
                text = "Are you sure to print the label?";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
            {
                text = "您确定需要打印标签吗？";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
            {
                text = "您确定需要打印標籤嗎？";
            }
            else
            {
                text = "Are you sure to print the label?";
            }
            if (MessageBox.Show(text, "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // For whole values, row 3, column 5 and position 1 give "!G51 3,5;!G62 1;".
                // Position 2 gives "!G50 3,5;!G62 2;" instead.
                text = @"!G51 " + UpDownRow.Value.ToString() + "," + UpDownColumn.Value.ToString() + @";";
                // Only a position value of exactly 2 switches the prefix. Every other value keeps
                // the "!G51" form.
                if (UpDownPosition.Value == 2)
                {
                    text = @"!G50 " + UpDownRow.Value.ToString() + "," + UpDownColumn.Value.ToString() + @";";
                }
                text += @"!G62 " + UpDownPosition.Value.ToString() + @";";

                // Mode fragments are appended only while the combo is visible. Index 0 adds one
                // fragment. Any other index adds a second fragment followed by one of two more,
                // chosen by the checkbox.
                if (ModeCombo.Visible)
                {
                    if (ModeCombo.SelectedIndex == 0)
                    {
                        text += StringResources.StringTable.Get(22652);
                    }
                    else
                    {
                        text += StringResources.StringTable.Get(22674);
                        if (OptionCheckBox.Checked)
                        {
                            text += StringResources.StringTable.Get(22696);
                        }
                        else
                        {
                            text += StringResources.StringTable.Get(22718);
                        }
                    }
                }

                // Nothing is appended when the combo is hidden or has no selection. The selected
                // text is compared, case-sensitively and in order, with the localized names from
                // the string table. The first match wins, and any unmatched name falls through to
                // the final fragment.
                if (PaperSizeCombo.Visible && PaperSizeCombo.SelectedIndex > -1)
                {
                    string paperSize = PaperSizeCombo.SelectedItem.ToString();
                    if (paperSize.Equals(StringResources.StringTable.Get(18194)))
                    {
                        text += StringResources.StringTable.Get(22740);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18210)))
                    {
                        text += StringResources.StringTable.Get(22762);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18226)))
                    {
                        text += StringResources.StringTable.Get(22784);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18242)))
                    {
                        text += StringResources.StringTable.Get(22806);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18258)))
                    {
                        text += StringResources.StringTable.Get(22828);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18274)))
                    {
                        text += StringResources.StringTable.Get(22850);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18290)))
                    {
                        text += StringResources.StringTable.Get(22872);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18306)))
                    {
                        text += StringResources.StringTable.Get(22894);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18322)))
                    {
                        text += StringResources.StringTable.Get(22916);
                    }
                    else
                    {
                        text += StringResources.StringTable.Get(22938);
                    }
                }

                // If neither a USB serial nor a network address is set, sent stays false and the
                // failure message is shown.
                bool sent = false;

                byte[] buffer = System.Text.Encoding.Default.GetBytes(text);

                // USB takes precedence: when both a serial and a network address are set, only the
                // USB path is used.
                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    string devicePath = "";
                    // ModelTabIndex chooses which combo's SelectedIndex is used to index
                    // usbPrinters. Any value other than 0 or 1 returns without sending and without
                    // any message.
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
                    sent = PrinterClass.SendBytestoPrinterNoDriver(devicePath, buffer, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    sent = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, buffer);
                }

                // ShowLanguageMessage reports a failed send. The success text is built afresh
                // here, overwriting the command string held in text.
                if (!sent)
                {
                    ShowLanguageMessage();
                    return;
                }
                else
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
                    {
                        text = "Command sent!";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
                    {
                        text = "发送成功！";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
                    {
                        text = "發送成功！";
                    }
                    else
                    {
                        text = "Command sent!";
                    }
                    MessageBox.Show(text, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Follows the same readiness, confirmation, routing and reporting steps as PrintLabel, but
        /// sends a single "!G65" command built from the two setting combos.
        /// </summary>
        private void PrintCalibrationLabel(object sender, EventArgs e)
        {
            if (!CheckPrinterReady())
            {
                return;
            }

            string text = "";
            if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
            {
                text = "Are you sure to print the label?";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
            {
                text = "您确定需要打印标签吗？";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
            {
                text = "您确定需要打印標籤嗎？";
            }
            else
            {
                text = "Are you sure to print the label?";
            }

            if (MessageBox.Show(text, "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The block address is the index of the first combo, not its displayed text.
                int blockAddress = ComboFirstSetting.SelectedIndex;

                // Index 0 and no selection (-1) are both rejected. An error is shown and focus
                // returns to the combo so the user can pick again.
                if (blockAddress < 1)
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
                    {
                        text = "Self-defined Binary Address can not be set as 0.";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
                    {
                        text = "自定义区块地址时不能设置值为0。";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
                    {
                        text = "自定義區塊地址時不能設置為0。";
                    }
                    else
                    {
                        text = "Self-defined Binary Address can not be set as 0.";
                    }
                    MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ComboFirstSetting.Focus();
                    return;
                }

                // Because blockAddress equals the first combo's index, that value appears twice.
                // For example, first index 2 and second index 1 give "!G65 2,1,2;".
                string command = @"!G65 " + ComboFirstSetting.SelectedIndex.ToString() + "," + ComboSecondSetting.SelectedIndex.ToString() + "," + blockAddress.ToString() + ";";

                bool sent = false;
                byte[] buffer = System.Text.Encoding.Default.GetBytes(command);

                // Routing matches PrintLabel: USB by the combo chosen through ModelTabIndex,
                // otherwise the network address, otherwise no send.
                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    string devicePath = "";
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
                    sent = PrinterClass.SendBytestoPrinterNoDriver(devicePath, buffer, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    sent = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, buffer);
                }
                // A failed or skipped send shows the failure message and returns. Only a
                // successful send shows the localized confirmation.
                if (!sent)
                {
                    ShowLanguageMessage();
                    return;
                }
                else
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
                    {
                        text = "Command sent!";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
                    {
                        text = "发送成功！";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
                    {
                        text = "發送成功！";
                    }
                    else
                    {
                        text = "Command sent!";
                    }
                    MessageBox.Show(text, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
