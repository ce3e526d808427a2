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
        private void SaveContentToFile(object sender, EventArgs e)
        {
            if (ContentTextBox.TextLength > 0)
            {
                try
                {
                    SaveDialog.FileName = "test.xml";
                    SaveDialog.Filter = "*.xml|*.xml";
                    if (SaveDialog.ShowDialog() == DialogResult.OK)
                    {
                        string strFileName = SaveDialog.FileName.ToLower();

                        if (strFileName.Length != 0)
                        {
                            FileStream stream = new FileStream(strFileName, FileMode.Create, FileAccess.Write);
                            byte[] data = System.Text.Encoding.Default.GetBytes(ContentTextBox.Text);
                            stream.Write(data, 0, data.Length);
                            stream.Dispose();
                        }
                    }

                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void RFIDCalibrationForm_Shown(object sender, EventArgs e)
        {
            string qrcodestr = "";
            if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
            {
                qrcodestr = "Develop in .Net Framework V2.0.50727";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
            {
                qrcodestr = "使用.Net Framework V2.0.50727 开发";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
            {
                qrcodestr = "使用.Net Framework V2.0.50727 開發";
            }
            else
            {
                qrcodestr = "Develop in .Net Framework V2.0.50727";
            }
            MessageBox.Show(qrcodestr, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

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

        private void PrintLabel(object sender, EventArgs e)
        {
            if (!CheckPrinterReady())
            {
                return;
            }

            string qrcodestr = "";
            if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
            {
                qrcodestr = "Are you sure to print the label?";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
            {
                qrcodestr = "您确定需要打印标签吗？";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
            {
                qrcodestr = "您确定需要打印標籤嗎？";
            }
            else
            {
                qrcodestr = "Are you sure to print the label?";
            }
            if (MessageBox.Show(qrcodestr, "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                qrcodestr = @"!G51 " + UpDownRow.Value.ToString() + "," + UpDownColumn.Value.ToString() + @";";
                if (UpDownPosition.Value == 2)
                {
                    qrcodestr = @"!G50 " + UpDownRow.Value.ToString() + "," + UpDownColumn.Value.ToString() + @";";
                }
                qrcodestr += @"!G62 " + UpDownPosition.Value.ToString() + @";";

                if (ModeCombo.Visible)
                {
                    if (ModeCombo.SelectedIndex == 0)
                    {
                        qrcodestr += StringResources.StringTable.Get(22652);
                    }
                    else
                    {
                        qrcodestr += StringResources.StringTable.Get(22674);
                        if (OptionCheckBox.Checked)
                        {
                            qrcodestr += StringResources.StringTable.Get(22696);
                        }
                        else
                        {
                            qrcodestr += StringResources.StringTable.Get(22718);
                        }
                    }
                }

                if (PaperSizeCombo.Visible && PaperSizeCombo.SelectedIndex > -1)
                {
                    string paperSize = PaperSizeCombo.SelectedItem.ToString();
                    if (paperSize.Equals(StringResources.StringTable.Get(18194)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22740);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18210)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22762);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18226)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22784);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18242)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22806);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18258)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22828);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18274)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22850);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18290)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22872);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18306)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22894);
                    }
                    else if (paperSize.Equals(StringResources.StringTable.Get(18322)))
                    {
                        qrcodestr += StringResources.StringTable.Get(22916);
                    }
                    else
                    {
                        qrcodestr += StringResources.StringTable.Get(22938);
                    }
                }

                bool RetValue = false;

                byte[] buffer = System.Text.Encoding.Default.GetBytes(qrcodestr);

                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    string devicePath = "";
                    if (ConnectionMode == 0)
                    {
                        devicePath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                    }
                    else if (ConnectionMode == 1)
                    {
                        devicePath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                    }
                    else
                    {
                        return;
                    }
                    RetValue = PrinterClass.SendBytestoPrinterNoDriver(devicePath, buffer, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    RetValue = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, buffer);
                }

                if (!RetValue)
                {
                    ShowLanguageMessage();
                    return;
                }
                else
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
                    {
                        qrcodestr = "Command sent!";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
                    {
                        qrcodestr = "发送成功！";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
                    {
                        qrcodestr = "發送成功！";
                    }
                    else
                    {
                        qrcodestr = "Command sent!";
                    }
                    MessageBox.Show(qrcodestr, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void PrintCalibrationLabel(object sender, EventArgs e)
        {
            if (!CheckPrinterReady())
            {
                return;
            }

            string qrcodestr1 = "";
            if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
            {
                qrcodestr1 = "Are you sure to print the label?";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
            {
                qrcodestr1 = "您确定需要打印标签吗？";
            }
            else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
            {
                qrcodestr1 = "您确定需要打印標籤嗎？";
            }
            else
            {
                qrcodestr1 = "Are you sure to print the label?";
            }

            if (MessageBox.Show(qrcodestr1, "Prompt", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                int numRFIDMBN = ComboFirstSetting.SelectedIndex;

                if (numRFIDMBN < 1)
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
                    {
                        qrcodestr1 = "Self-defined Binary Address can not be set as 0.";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
                    {
                        qrcodestr1 = "自定义区块地址时不能设置值为0。";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
                    {
                        qrcodestr1 = "自定義區塊地址時不能設置為0。";
                    }
                    else
                    {
                        qrcodestr1 = "Self-defined Binary Address can not be set as 0.";
                    }
                    MessageBox.Show(qrcodestr1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ComboFirstSetting.Focus();
                    return;
                }

                string qrcodestrR = @"!G65 " + ComboFirstSetting.SelectedIndex.ToString() + "," + ComboSecondSetting.SelectedIndex.ToString() + "," + numRFIDMBN.ToString() + ";";

                bool RetValue = false;
                byte[] buffer = System.Text.Encoding.Default.GetBytes(qrcodestrR);

                if (!string.IsNullOrEmpty(UsbPrinterSerial))
                {
                    string devicePath = "";
                    if (ConnectionMode == 0)
                    {
                        devicePath = usbPrinters[PrimaryPrinterComboBox.SelectedIndex].printerdevpath;
                    }
                    else if (ConnectionMode == 1)
                    {
                        devicePath = usbPrinters[NetworkPrinterCombo.SelectedIndex].printerdevpath;
                    }
                    else
                    {
                        return;
                    }
                    RetValue = PrinterClass.SendBytestoPrinterNoDriver(devicePath, buffer, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    RetValue = PrinterClass.SendBytestoPrinterByNet(NetworkPrinterAddress, buffer);
                }
                if (!RetValue)
                {
                    ShowLanguageMessage();
                    return;
                }
                else
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith("en-US"))
                    {
                        qrcodestr1 = "Command sent!";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-CN"))
                    {
                        qrcodestr1 = "发送成功！";
                    }
                    else if (CommonClass.LabelSoftLanguage.StartsWith("zh-TW"))
                    {
                        qrcodestr1 = "發送成功！";
                    }
                    else
                    {
                        qrcodestr1 = "Command sent!";
                    }
                    MessageBox.Show(qrcodestr1, "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
