/*
 * Exercises the main window's alarm checks against the sample disk files. Each test builds a
 * window through Form or Armed, sets CONFIG thresholds, calls CheckAlarms, and then inspects the
 * alarms list, a received mail or a message box. Every test in the class shares one folder and one
 * ScanDevice, held in static fields. ThresholdsRaiseAlarms rewrites that folder's drive files
 * through Edit, so what a later test sees depends on the order the tests run in. The mail test
 * answers on loopback port 25 with Receive on a worker task while CheckAlarms sends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace WeltaNex.Tests
{
    public class AlarmTests
    {
        /// <summary>
        /// Folder of the shared disk copy. It is set once by the first Form call and then reused by
        /// Edit and the mail test.
        /// </summary>
        static string dir;
        /// <summary>
        /// Set only once, so the slow scan runs a single time and every later window reuses its
        /// result.
        /// </summary>
        static ScanDevice scan;

        /// <summary>
        /// A window on drive n of one shared scan (a scan waits ~5 s on each drive without ATA
        /// SMART); drive 0 also has attributes 169, 177 and 245.
        /// </summary>
        static DRAROTIXTools Form(int n)
        {
            // The first call copies the disks and appends the three extra ATA attributes to drive
            // 0 before scanning, so the scan sees them. Later calls skip all of this.
            if (scan == null)
            {
                dir = Disks.Copy();
                File.AppendAllText(Path.Combine(dir, "PhysicalDrive0.ini"), "169=80,80,10,0\n177=100,100,0,500\n245=100,100,0,4000\n");
                scan = new ScanDevice();
                scan.StartScanDevice();
            }
            // Set on every call, not only alongside the scan, so each window is pointed at this
            // class's folder whatever the variable held before.
            Environment.SetEnvironmentVariable("WINSTUB_DIR", dir);
            DRAROTIXTools form = new DRAROTIXTools { scanDevice = scan };
            // Selects the drive the checks look at: 0 is the ATA sample and 2 the NVMe one.
            form.config.iDriveList = n;
            return form;
        }

        static void Edit(int n, string from, string to)
        {
            string ini = Path.Combine(dir, "PhysicalDrive" + n + ".ini");
            // Replaces a whole line: the newline on each side keeps "1=310" from matching inside
            // "21=310" or "1=3100". A line that is not found, including the file's first line,
            // which has no newline before it, leaves the file unchanged without any error.
            File.WriteAllText(ini, File.ReadAllText(ini).Replace("\n" + from + "\n", "\n" + to + "\n"));
        }

        /// <summary>
        /// A window on drive n with all four SMART checks on: temperature 30 to 40, health below
        /// 50, wear leveling above 1000, flash writes above 5000.
        /// </summary>
        static DRAROTIXTools Armed(int n)
        {
            DRAROTIXTools form = Form(n);
            CONFIG c = form.config;
            // The baseline drive 0 values pass all four checks: temperature 35 lies inside 30 to
            // 40, health 80 is not below 50, wear leveling 500 is not above 1000, and flash writes
            // 4000 are not above 5000.
            c.chkTemperture = c.chkHealthLessThan = c.chkWearLevelingini = c.chkWriteCountini = true;
            c.TempertureMin = 30;
            c.TempertureMax = 40;
            c.txtHealthLessThan = 50;
            c.txtWearLevelingini = 1000;
            c.txtWriteCountini = 5000;
            return form;
        }

        [Fact]
        public void ThresholdsRaiseAlarms()
        {
            foreach (int n in new int[] { 0, 2 })
            {
                DRAROTIXTools form = Armed(n);
                // With every value in range, a run that did not fail raises nothing. Passing true
                // as the first argument adds only the failure alarm.
                form.CheckAlarms(false, null);
                Assert.Empty(form.alarms);
                form.CheckAlarms(true, null);
                Assert.Equal(new[] { "The test failed" }, form.alarms);
            }
            // From here on, drive 0's file stays changed for later tests in this class.
            // Temperature 35 becomes 45, health 80 becomes 40, wear leveling 500 becomes 1500 and
            // flash writes 4000 become 6000, each past its limit.
            Edit(0, "194=65,58,10,35", "194=65,58,10,45");
            Edit(0, "169=80,80,10,0", "169=40,40,10,0");
            Edit(0, "177=100,100,0,500", "177=100,100,0,1500");
            Edit(0, "245=100,100,0,4000", "245=100,100,0,6000");
            // Drive 2's attribute 1 reads as 37 from the stored 310, so 300 gives the 27 C below
            // the minimum of 30 asserted further down.
            Edit(2, "1=310", "1=300");
            // Raising attribute 5 from 3 to 60 brings drive 2's health to the 40 asserted below.
            Edit(2, "5=3", "5=60");
            // New windows made after the edits report the edited values, not those seen by the
            // scan taken before the edits.
            DRAROTIXTools ata = Armed(0), nvme = Armed(2);
            ata.CheckAlarms(false, null);
            nvme.CheckAlarms(false, null);
            // Sorted so the assertion does not depend on the order CheckAlarms adds alarms in.
            ata.alarms.Sort();
            Assert.Equal(new[] { "Flash write count 6000 is above 5000", "Health 40 is less than 50", "Temperature 45 C is outside 30 to 40",
                "WearLeveling count 1500 is above 1000" }, ata.alarms);
            nvme.alarms.Sort();
            // Drive 2 got none of the appended 177 or 245 lines, so only health and temperature
            // can fire for it.
            Assert.Equal(new[] { "Health 40 is less than 50", "Temperature 27 C is outside 30 to 40" }, nvme.alarms);
        }

        [Fact]
        public void AlarmMailCarriesReport()
        {
            DRAROTIXTools form = Form(0);
            CONFIG c = form.config;
            c.chkEmail = c.chkTemperture = true;
            // A range of 0 to 10 puts drive 0 outside it whether its temperature is the original
            // 35 or the 45 written by ThresholdsRaiseAlarms, so the test holds in either run
            // order.
            c.TempertureMin = 0;
            c.TempertureMax = 10;
            c.txtDomainName = "127.0.0.1";
            c.txtMailAccount = "burnin@localhost";
            c.txtUserName = "burnin";
            c.txtPassword = "secret";
            string report = Path.Combine(dir, "report.html");
            File.WriteAllText(report, "<html>FAIL at LBA 4096</html>");
            // The listener's certificate is self-signed, so this test alone accepts it.
            string pfx = Path.Combine(dir, "smtp.pfx");
            // Two openssl runs in the shared folder. The first writes a one-day self-signed key
            // and certificate for localhost; the second bundles them into smtp.pfx with password
            // x, which is loaded next.
            foreach (string args in new[] { "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 1 -subj /CN=localhost",
                "pkcs12 -export -in cert.pem -inkey key.pem -out smtp.pfx -passout pass:x -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1" })
                Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            X509Certificate2 cert = new X509Certificate2(pfx, "x");
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            // Receive blocks on accepting and reading, so it runs on another thread while
            // CheckAlarms sends on this one.
            Task<string> mail = Task.Run(() => Receive(listener, cert));
            form.CheckAlarms(false, report);
            Assert.True(mail.Wait(10000));
            listener.Stop();
            // Reset so later code in the process checks server certificates again.
            ServicePointManager.ServerCertificateValidationCallback = null;
            // Unfolds header lines: a CRLF followed by a space continues the previous line, so a
            // long Subject split by the sender is joined back before matching.
            string text = mail.Result.Replace("\r\n ", " ");
            // Receive records STARTTLS ahead of any message lines, so this shows the upgrade came
            // before DATA.
            Assert.StartsWith("STARTTLS", text);
            Assert.Contains("Subject: WeltaNex alarm on PhysicalDrive0 (WELTA WN-A64 SSD): Temperature", text);
            Assert.Contains("report.html", text);
            // The attachment body must be the base64 of the report's exact bytes.
            Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(report)), text);
            // With no server listening the send fails, and a message box says so.
            Ui.Messages.Clear();
            // The listener has been stopped, so this second send finds nothing on port 25 and
            // fails.
            using (Ui.Closer()) form.CheckAlarms(false, report);
            Assert.Contains(Ui.Messages, m => m.StartsWith("The alarm mail was not sent"));
        }

        /// <summary>
        /// Answers one SMTP session, offering STARTTLS with cert, and returns its message after
        /// "STARTTLS" when the session was encrypted.
        /// </summary>
        static string Receive(TcpListener listener, X509Certificate2 cert)
        {
            // Serves exactly one client and disposes it on return.
            using (TcpClient client = listener.AcceptTcpClient())
            {
                Stream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder data = new StringBuilder();
                writer.WriteLine("220 localhost");
                // The loop ends on QUIT, or when the client closes the connection and ReadLine
                // returns null.
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    // Only the first word of a command decides the reply. Any verb not handled
                    // below, MAIL or RCPT for example, gets "250 ok".
                    string verb = line.Split(' ')[0].ToUpper();
                    // STARTTLS is offered only before the upgrade; an EHLO on the encrypted stream
                    // falls through to the plain 250 reply. The two-line reply uses the "250-"
                    // continuation form.
                    if (verb == "EHLO" && !(stream is SslStream)) writer.WriteLine("250-localhost\r\n250 STARTTLS");
                    else if (verb == "STARTTLS")
                    {
                        // This 220 reply goes out on the plain stream, before the handshake that
                        // follows.
                        writer.WriteLine("220 go on");
                        SslStream ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(cert);
                        stream = ssl;
                        // The reader and writer are rebuilt because the old ones still wrap the
                        // unencrypted stream.
                        reader = new StreamReader(stream, Encoding.ASCII);
                        writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        data.Append("STARTTLS\r\n");
                    }
                    else if (verb == "DATA")
                    {
                        // Every line up to the lone dot is collected as the message, with CRLF
                        // restored on each.
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != ".") data.Append(line + "\r\n");
                        writer.WriteLine("250 ok");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else writer.WriteLine("250 ok");
                }
                // Holds "STARTTLS" first when the session was upgraded, then the DATA lines. It is
                // empty if the client quit without sending anything.
                return data.ToString();
            }
        }

        [Fact]
        public void AlarmSettingsRoundTripThroughIni()
        {
            // A fresh copy with no scan, since only the settings file path matters here.
            DRAROTIXTools form = new DRAROTIXTools { sConfigFile = Path.Combine(Disks.Copy(), "WeltaNex.ini") };
            CONFIG c = form.config;
            c.chkMessageWarning = c.chkEmail = c.chkTemperture = c.chkHealthLessThan = c.chkWearLevelingini = c.chkWriteCountini = true;
            c.txtMailAccount = "burnin@localhost";
            c.txtDomainName = "127.0.0.1";
            c.txtUserName = "burnin";
            c.txtPassword = "secret";
            c.TempertureMin = 5;
            c.TempertureMax = 70;
            c.txtHealthLessThan = 20;
            c.txtWearLevelingini = 3000;
            c.txtWriteCountini = 90000;
            // ShowAlarm then SaveAlarm, in that order. Every value set above differs from its
            // default, so one lost along the way shows up after reload.
            form.ShowAlarm();
            form.SaveAlarm();
            CONFIG back = new CONFIG();
            back.LoadConfigFile(form.sConfigFile);
            // Compares every public CONFIG field by reflection, so fields added to CONFIG are
            // covered without editing this test.
            foreach (var f in typeof(CONFIG).GetFields())
                Assert.Equal(f.GetValue(c), f.GetValue(back));
            // Saving a default CONFIG over the same file must clear the stored password rather
            // than keep the one from the first save.
            form.config = new CONFIG();
            form.ShowAlarm();
            form.SaveAlarm();
            Assert.Equal("", new UseTool.IniFile(form.sConfigFile).ReadValue("WeltaNex", "Password"));
        }
    }
}
