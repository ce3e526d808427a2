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
                int quantity = int.Parse(QuantityTextBox.Text);
                string message = "";
                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482)))
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(28898) + quantity.ToString() + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(28922);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(28932) + quantity.ToString() + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(28922);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5990)))
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(28956) + quantity.ToString() + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(28976);
                }
                else
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(29002) + quantity.ToString() + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(29068);
                }

                if (MessageBox.Show(message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(17086), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                string command = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(21864) + quantity.ToString(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(21880)) + StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(14270);
                bool sent = false;
                byte[] data = Encoding.Default.GetBytes(command);

                if (!string.IsNullOrEmpty(UsbPrinterPath))
                {
                    string devicePath;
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
                    sent = PrinterClass.SendBytestoPrinterNoDriver(devicePath, data, false);
                }
                else if (!string.IsNullOrEmpty(NetworkPrinterAddress))
                {
                    sent = new ZMNetClass().SendBytestoPrinterByNet(NetworkPrinterAddress, data, 5000);
                }

                if (!sent)
                {
                    ShowLanguageMessage();
                    return;
                }

                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(482)))
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(29128);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5950)))
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(29206);
                }
                else if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(5990)))
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(29284);
                }
                else
                {
                    message = StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(29412);
                }
                MessageBox.Show(message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(23256), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, StringResources.MuAn1ipopWchd4Ovsc.oUZb7Kmiom(6522), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnPrintClick2(object sender, System.EventArgs e)
        {
            PrintLabels();
        }

        private void OnPrimaryPrinterIndexChanged(object sender, System.EventArgs e)
        {
            if (ConnectionMode == 0)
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

        private void OnPrinterIndexChanged(object sender, System.EventArgs e)
        {
            if (ConnectionMode == 0)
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
