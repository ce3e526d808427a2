using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using static RFIDCalibration.Tests.Kit;

namespace RFIDCalibration.Tests
{
    /// <summary>The rules and error paths the jobs rest on.</summary>
    static class RuleTests
    {
        /// <summary>Sensor readings at 203 dpi: runs of (value, count), then the trailing empty field of the answer.</summary>
        static string[] Readings(params int[] runs)
        {
            // For example, Readings(700, 2, 200, 1) gives "700", "700", "200" and a final "".
            var readings = new System.Collections.Generic.List<string>();
            for (int i = 0; i < runs.Length; i += 2)
                readings.AddRange(Enumerable.Repeat(runs[i].ToString(), runs[i + 1]));
            readings.Add("");
            return readings.ToArray();
        }

        static float[] SizeFromReadings(RFIDCalibrationForm form, int polarity, string[] readings)
        {
            // A threshold of 450 lies between the tests' high value of 700 and low value of 200.
            Set(form, "Polarity", polarity);
            Set(form, "Threshold", 450);
            // The two zero floats are output slots that Invoke fills with the label length and the
            // gap length, in the order the assertions read them.
            object[] args = { readings, 0f, 0f };
            Call(form, "CalculateSizeFromReadings", args);
            return new[] { (float)args[1], (float)args[2] };
        }

        [Test]
        static void Rule_CalculateSizeFromReadings()
        {
            using (var form = new RFIDCalibrationForm())
            {
                const int hi = 700, lo = 200; // label 320 dots (40 mm), gap 24 dots (3 mm)
                // The 160-dot runs at both ends are partial labels. At 203 dpi, 320 dots × 25.4 /
                // 203 ≈ 40.04 mm and 24 dots ≈ 3.00 mm, both within the 0.5 mm tolerance.
                float[] size = SizeFromReadings(form, 1, Readings(hi, 160, lo, 24, hi, 320, lo, 24, hi, 320, lo, 24, hi, 160));
                Near(40, size[0], 0.5, "label, two labels, polarity 1");
                Near(3, size[1], 0.5, "gap, two labels, polarity 1");
                // With polarity 0 and the high and low values swapped, the result must be exactly
                // the same numbers, compared as text.
                float[] swapped = SizeFromReadings(form, 0, Readings(lo, 160, hi, 24, lo, 320, hi, 24, lo, 320, hi, 24, lo, 160));
                Equal(string.Join(",", size), string.Join(",", swapped), "polarity 0");
                // A single whole label between two gaps is still enough to give a size.
                size = SizeFromReadings(form, 1, Readings(hi, 160, lo, 24, hi, 320, lo, 24, hi, 100));
                Near(40, size[0], 0.5, "label, one label");
                Near(3, size[1], 0.5, "gap, one label");
                // Whole labels of 320 and 200 dots are too unequal, so both results must be 0.
                size = SizeFromReadings(form, 1, Readings(hi, 160, lo, 24, hi, 320, lo, 24, hi, 200, lo, 24, hi, 50));
                Equal("0,0", string.Join(",", size), "labels too uneven");
            }
        }

        [Test]
        static void Rule_DrawReadingsChart()
        {
            using (var form = new RFIDCalibrationForm())
            {
                // Set to English so that the label text matches the expected English wording.
                CommonClass.LabelSoftLanguage = "en";
                // 40 RSSI readings: blocks of ≥150 longer than 3 count (6 at 5..10, 20 at 20..39), 2 at 15..16 don't; label 30 mm
                string[] rssi = Readings(60, 5, 200, 6, 60, 4, 200, 2, 60, 3, 200, 20);
                // The last field carries the 30 mm label length the comment above gives.
                rssi[rssi.Length - 1] = "/030-1";
                Set(form, "rssiReadings", rssi);
                // Set to 43, so the expected 30 shows that the shown length comes from the
                // readings.
                Set(form, "measuredLabelLength", 43f);
                // The four zeros are output slots; only the first two are checked, the block count
                // and the longest block.
                object[] args = { new Bitmap(100, 400), 0, 0, 0, 0 };
                var chart = (Bitmap)Call(form, "DrawReadingsChart", args);
                Equal(2, (int)args[1], "blocks counted");
                Equal(20, (int)args[2], "longest block");
                Equal("30", Get<TextBox>(form, "QuantityTextBox").Text, "label length in QuantityTextBox");
                Equal("Label Length:30mm", Get<Label>(form, "copyrightLabel").Text, "label length text");
                Equal(Color.Red.ToArgb(), chart.GetPixel(50, (40 - 30) * 10 + 5).ToArgb(), "label length mark");
                // Each reading is a 10-pixel row, with index 0 at the bottom of the 400-pixel
                // bitmap. So (40 − 5 − 6) × 10 + 5 = 295 lies in the row of index 10, the top of
                // the block at 5..10.
                Equal(Color.Blue.ToArgb(), chart.GetPixel(50, (40 - 5 - 6) * 10 + 5).ToArgb(), "block at 5..10");
                Equal(Color.Blue.ToArgb(), chart.GetPixel(50, 5).ToArgb(), "block at 20..39");
                Equal(Color.White.ToArgb(), chart.GetPixel(50, (40 - 15 - 2) * 10 + 5).ToArgb(), "short run at 15..16");
                // Drawing the chart must not show any message box.
                Equal(0, Messages.Count, "messages");
            }
        }

        [Test]
        static void Rule_CheckPrinterReady()
        {
            using (var form = new RFIDCalibrationForm())
            {
                Set(form, "NetworkPrinterAddress", "127.0.0.1");
                Standin.Start("--status", "0");
                // Status 0 must count as ready and show nothing.
                Check((bool)Call(form, "CheckPrinterReady"), "ready printer refused");
                Equal(0, Messages.Count, "messages for a ready printer");
                Standin.StopAll();
                string[] said = new[] { "X", "7", null }.Select(status =>
                {
                    if (status != null) Standin.Start("--status", status);
                    Check(!(bool)Call(form, "CheckPrinterReady"), "status " + status + " taken as ready");
                    Standin.StopAll();
                    return Messages.Last();
                }).ToArray();
                ExpectSaid("The ribbon is out.");
                // An unknown status must be reported with its value at the end and must differ
                // from the ribbon message.
                Check(said[1].EndsWith("7") && said[1] != said[0], "unknown status message: " + said[1]);
                Check(said[2].Contains("127.0.0.1") && !said[2].EndsWith("7"), "cannot-connect message: " + said[2]);
                Equal(3, Messages.Count, "messages");
            }
        }

        [Test]
        static void Rule_GetPrinterDrivers()
        {
            // Points the program at the directory where NetPrinters writes its file.
            CommonClass.ProgramDataPath = "/usr/share";
            // The middle line has a non-numeric dpi and too few fields and must be skipped, while
            // the other two keep their order.
            NetPrinters("RT-400 Standin@300@127.0.0.1@4@10@1@true", "Broken Line@dpi@127.0.0.2", "Second Standin@203@127.0.0.1@4@10@1@true");
            var printers = CommonClass.GetPrinterDrivers(0);
            // The port is shown as IP: followed by the address, and the dpi values 300 and 203
            // come from the second field.
            Equal("RT-400 Standin IP:127.0.0.1 300 | Second Standin IP:127.0.0.1 203", string.Join(" | ", printers.Select(p => p.printername + " " + p.printerport + " " + p.printerdpi)), "printers");
            Check(printers[0].labelhavegap && printers[0].printSpeed == 4 && printers[0].printDarkness == 10, "line fields");
        }

        [Test]
        static void Rule_Checkifneedverify()
        {
            // Only the recognised brand gives false; the unrecognised name and the empty name both
            // give true.
            Check(!CommonClass.Checkifneedverify("TSC TTP-244 Pro"), "known brand needs verifying");
            Check(CommonClass.Checkifneedverify("Office Laser"), "unknown brand needs no verifying");
            Check(CommonClass.Checkifneedverify(""), "empty name needs no verifying");
        }

        [Test]
        static void Rule_HostAddressAndPorts()
        {
            Equal("127.0.0.1", CommonClass.getHostIPaddress("127.0.0.1"), "host address for the printer");
            // Port 0 lets the system pick a free port, read back from the endpoint, so the same
            // port can be checked while busy and again after Stop.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Check(CommonClass.isPortOccuped(port), "listening port taken as free");
            listener.Stop();
            Check(!CommonClass.isPortOccuped(port), "free port taken as in use");
        }

        [Test]
        static void Rule_GetPrinterStatusByNet()
        {
            Standin.Start("--status", "4");
            // A numeric status comes back as its number, while a letter comes back as its
            // character code, 82 for R.
            Equal(4, new ZMNetClass().GetPrinterStatusByNet("127.0.0.1", 3000), "number");
            Standin.StopAll();
            Standin.Start("--status", "R");
            Equal(82, new ZMNetClass().GetPrinterStatusByNet("127.0.0.1", 3000), "character");
            using (var form = new RFIDCalibrationForm())
                Equal("", Call(form, "ExchangeWithPrinter", "127.0.0.1", "~RS,99\r\n", 1000), "a query the printer never answers");
            Standin.StopAll();
            Equal(-202, new ZMNetClass().GetPrinterStatusByNet("127.0.0.1", 1000), "nothing listening");
            using (var form = new RFIDCalibrationForm())
            {
                // The answer is held open for 3 s, longer than the 1 s timeout, so a partial
                // answer counts as none.
                SlowPrinter("1,RT-400 V2.3", 3000);
                Equal("", Call(form, "ExchangeWithPrinter", "127.0.0.1", "~RS,1\r\n", 1000), "an answer not finished in time");
                var taken = new TcpListener(IPAddress.Loopback, 0);
                taken.Start();
                // controlPort is where the program waits for the printer's reply; when another
                // listener already holds it, the result must also be an empty string.
                Set(form, "controlPort", ((IPEndPoint)taken.LocalEndpoint).Port);
                Equal("", Call(form, "ExchangeWithPrinter", "127.0.0.1", "~RS,1\r\n", 1000), "the reply port taken by another program");
                taken.Stop();
            }
        }

        /// <summary>A printer on 127.0.0.1:9100 that takes the reply address and one query, connects back, sends the
        /// start of its answer and holds the connection.</summary>
        static void SlowPrinter(string answerStart, int holdMs)
        {
            var printer = new TcpListener(IPAddress.Loopback, 9100);
            printer.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    string received = "";
                    // Two connections are read to their end, and the reply address is taken from
                    // text of the form ~H port, address; within them.
                    for (int i = 0; i < 2; i++)
                        using (TcpClient client = printer.AcceptTcpClient())
                            received += new System.IO.StreamReader(client.GetStream()).ReadToEnd();
                    // Stops listening on 9100 before connecting back, so the port is free for
                    // later tests.
                    printer.Stop();
                    var address = System.Text.RegularExpressions.Regex.Match(received, @"~H(\d+),([\d.]+);");
                    using (var back = new TcpClient(address.Groups[2].Value, int.Parse(address.Groups[1].Value)))
                    {
                        byte[] start = System.Text.Encoding.UTF8.GetBytes(answerStart);
                        back.GetStream().Write(start, 0, start.Length);
                        // Sleeping inside the using keeps the connection open without ever
                        // finishing the answer.
                        System.Threading.Thread.Sleep(holdMs);
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
        }

        [Test]
        static void Rule_Refusals()
        {
            RFIDCalibrationForm form = OpenWithPrinter(out Standin printer);
            // An empty command text must be refused with the shown message.
            Get<TextBox>(form, "commandTextBox").Text = "";
            Click(form, "OnSendTextClick");
            ExpectSaid("请输入有效的ZPL数据！");
            // Index 0 leaves the self-defined address at 0, which printing the calibration label
            // must refuse.
            Get<ComboBox>(form, "ComboFirstSetting").SelectedIndex = 0;
            Click(form, "PrintCalibrationLabel");
            ExpectSaid("Self-defined Binary Address can not be set as 0.");
            Pump(500);
            printer.Expect("");
        }

        [Test]
        static void Rule_LanguageChoice()
        {
            // no printer: each start shows the no-printer message too
            var cases = new[] { new[] { null, "zh-TW", "zh-CN" }, new[] { "Language=en", "zh-TW", "en" }, new[] { "Language=zh-TW", "en-US", "zh-CN" } };
            foreach (string[] c in cases)
            {
                Config(c[0]);
                // Program restores the thread culture after the test.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(c[1]);
                RFIDCalibrationForm form = OpenProgram();
                Equal(c[2], CommonClass.LabelSoftLanguage, "language with config " + c[0] + " and culture " + c[1]);
                Equal(c[0] ?? "Language=zh-CN", ReadConfig(), "config line");
                // Closed inside the loop so that each case starts a fresh form; CleanUp removes
                // the config after the test.
                form.Close();
                form.Dispose();
            }
        }
    }
}
