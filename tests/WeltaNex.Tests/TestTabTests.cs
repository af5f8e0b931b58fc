/*
 * Drives full runs of the Test tab through StartTest and checks the result label, the HTML report
 * and the bytes left in the image. Open sets the current directory to a fresh copy, so relative
 * paths resolve there: PhysicalDrive0.img, the C:0 data file and the report folder named after the
 * serial number. Handlers on rwThread events and on lbl_Status watch a run, or change its data,
 * while it goes. The power-cycle test reads the port value through libwinapi.so.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace WeltaNex.Tests
{
    /// <summary>
    /// Runs the Test tab as the Start button does, on drive 0 of a fresh copy of the sample disks;
    /// the settings file and the report are written in that folder.
    /// </summary>
    public class TestTabTests
    {
        static DRAROTIXTools Open(string mode, string start, string end, string step)
        {
            string dir = Disks.Copy();
            // Set before the window is made, so everything the run reads or writes by relative
            // path lands in this copy.
            Directory.SetCurrentDirectory(dir);
            DRAROTIXTools form = new DRAROTIXTools();
            form.sConfigFile = Path.Combine(dir, "WeltaNex.ini");
            form.Show();
            // Lets the shown window finish creating its controls before they are set.
            Application.DoEvents();
            Ui.Set(form, "comboBox_TestMode", mode);
            Ui.Set(form, "textBox_StartLBA", start);
            Ui.Set(form, "textBox_EndLBA", end);
            Ui.Set(form, "textBox_LBAStep", step);
            return form;
        }

        static Control Find(Form form, string name)
        {
            // Searches nested containers too, and throws when no control has the name.
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps the window until the result is shown (at most 60 s).
        /// </summary>
        static string Result(Form form)
        {
            Ui.Wait(() => Ui.Text(form, "lbl_Result") != "", 60);
            return Ui.Text(form, "lbl_Result");
        }

        static string Report(DRAROTIXTools form)
        {
            // The report sits in a folder named after the drive's serial number, relative to the
            // current directory.
            return File.ReadAllText(Path.Combine(form.testlog.SN, form.testlog.FileName));
        }

        [Fact]
        public void SequentialWriteReadPasses()
        {
            DRAROTIXTools form = Open("Sequential Write -> Sequential Read", "0", "4096", "128");
            Assert.True(form.StartTest());
            Assert.Equal("PASS", Result(form));
            string report = Report(form);
            form.Dispose();
            Assert.Contains("WNA0M64000123", report);
            Assert.Contains("Sequential Write ,Loop:1<br>Max speed: ", report);
            Assert.Contains("Sequential Read ,Loop:1<br>Max speed: ", report);
            Assert.Contains("PASS ,Loop:1<br>Max speed: ", report);
            byte[] first = new byte[16];
            using (FileStream img = File.OpenRead("PhysicalDrive0.img")) img.Read(first, 0, 16);
            // The image's first sector starts with this text after the run, so the write pattern
            // reached the image.
            Assert.Equal("SMI BURN-IN PATT", System.Text.Encoding.ASCII.GetString(first));
        }

        [Fact]
        public void DataEraseAndCheckPassesAndLeavesTheFormatData()
        {
            DRAROTIXTools form = Open("Data Erase and Check(SMCrypto-level2)", "128", "4096", "128");
            Assert.True(form.StartTest());
            Assert.Equal("PASS", Result(form));
            string report = Report(form);
            form.Dispose();
            Assert.Contains("Low Level Format Check ,Loop:1", report);
            Assert.Contains("Sequential Read(power cycle) ,Loop:1", report);
            using (FileStream img = File.OpenRead("PhysicalDrive0.img"))
            {
                img.Position = 128 * 512;
                // Sector 128, the first of the tested range, holds 0xFF after the run.
                Assert.Equal(255, img.ReadByte());
            }
        }

        [Theory]
        [InlineData("Sequential Write -> Sequential Read", "Sequential Read", "PhysicalDrive0.img", 32000L * 512 + 100, "32000")]
        // The last chunk of the power-cycle sequential read, and chunk 0 of the data-file read.
        [InlineData("Random Mode : Full", "Random mode Full --- Sequential Read", "PhysicalDrive0.img", 32700L * 512 + 100, "32700")]
        [InlineData("Data Write -> Data Read", "Data Read", "C:0", 100L, "0")]
        public void SectorChangedBeforeReadFailsCompare(string mode, string phase, string file, long offset, string lba)
        {
            // 0 to 32768 in steps of 128 makes 256 chunks. The failed LBA is the sector holding
            // the changed byte: offset 32000 × 512 + 100 lies in sector 32000, and byte 100 of C:0
            // lies in chunk 0.
            DRAROTIXTools form = Open(mode, "0", "32768", "128");
            // Of the two loops, the failed compare ends the run in the first.
            Ui.Set(form, "textBox_Loop", "2");
            Assert.True(form.StartTest());
            // Attached after Start: the writes over 32768 sectors leave ample time.
            form.rwThread.OnProgress += delegate(int nCode, string sInfo)
            {
                // Acts only on progress reports naming the case's read phase, changing one byte of
                // the image or data file while that phase runs.
                if (sInfo != phase) return;
                using (FileStream img = File.OpenWrite(file))
                {
                    img.Position = offset;
                    img.WriteByte(0xFF);
                }
            };
            string result = Result(form);
            string report = Report(form);
            form.Dispose();
            Assert.StartsWith("Compare LBA Fail", result);
            // The loop count stays at 1 although two loops were set.
            Assert.Equal("1", form.rwThread.Info_Loop);
            Assert.Contains("The test failed", form.alarms);
            Assert.Contains("Error LBA (" + lba + ") Read data / Write data", report);
            Assert.Contains("<font color=\"white\">Compare LBA Fail", report);
        }

        [Fact]
        public void RandomModeWithRandomSizePasses()
        {
            DRAROTIXTools form = Open("Random Write -> Random Read", "0", "4096", "64");
            ((CheckBox)Find(form, "checkBox_RandomSize")).Checked = true;
            Assert.True(form.StartTest());
            Assert.Equal("PASS", Result(form));
            string report = Report(form);
            double[] reads = form.rwThread.rtesttime;
            // Random Read Only reads back the same chunks; Add latest rule's random read leaves
            // the write timings of its random write as they were.
            Ui.Set(form, "comboBox_TestMode", "Random Read Only");
            Assert.True(form.StartTest());
            Assert.Equal("PASS", Result(form));
            double[] readsOnly = form.rwThread.rtesttime;
            Ui.Set(form, "comboBox_TestMode", "Add latest rule");
            Assert.True(form.StartTest());
            // The handler stores clones, not references, so each copy keeps the timings as they
            // stood at that picture save.
            double[] atWrite = null, atRead = null;
            form.rwThread.OnSavePic += delegate(int nCode, string sPhase)
            {
                if (sPhase == "RW") atWrite = (double[])form.rwThread.wtesttime.Clone();
                if (sPhase == "RR") atRead = (double[])form.rwThread.wtesttime.Clone();
            };
            Assert.Equal("PASS", Result(form));
            form.Dispose();
            Assert.Contains("Random Write(size unfixed) ,Loop:1<br>Max speed: ", report);
            Assert.Contains("Random Read(size unfixed) ,Loop:1<br>Max speed: ", report);
            // A 0.0 would mark a chunk that got no timing.
            Assert.DoesNotContain(0.0, reads);
            Assert.DoesNotContain(0.0, readsOnly);
            Assert.Equal(atWrite, atRead);
        }

        [Fact]
        public void FormatAfterTestCoversARangeOfOneChunk()
        {
            DRAROTIXTools form = Open("Sequential Write -> Sequential Read", "0", "128", "128");
            ((CheckBox)Find(form, "checkBox_LLF")).Checked = true;
            // The format fills the range with byte 90. Start 0, end 128 and step 128 make a single
            // chunk, and all 128 sectors of it must hold 90.
            Ui.Set(form, "textBox_FormatData", "90");
            Assert.True(form.StartTest());
            Assert.Equal("PASS", Result(form));
            form.Dispose();
            byte[] sectors = new byte[128 * 512];
            using (FileStream img = File.OpenRead("PhysicalDrive0.img")) img.Read(sectors, 0, sectors.Length);
            Assert.DoesNotContain(sectors, b => b != 90);
        }

        [Fact]
        public void EndLbaNotANumberIsRefused()
        {
            DRAROTIXTools form = Open("Sequential Write -> Sequential Read", "0", "40x96", "128");
            // Refused before anything starts, so neither a thread nor a log is created.
            Assert.False(form.StartTest());
            string status = Find(form, "lbl_Status").Text;
            form.Dispose();
            Assert.StartsWith("End LBA is not a number", status);
            Assert.Null(form.rwThread);
            Assert.Null(form.testlog);
        }

        /// <summary>
        /// Reads back the port that power cycling drives.
        /// </summary>
        [DllImport("libwinapi.so")]
        static extern bool GetPortVal(ushort port, out uint value, byte size);

        [Fact]
        public void PowerCycleCutsAndRestoresPower()
        {
            DRAROTIXTools form = Open("Sequential Write -> Sequential Read", "0", "1024", "128");
            ((CheckBox)Find(form, "checkBox_PowerCycle")).Checked = true;
            Ui.Set(form, "textBox_PowerPin", "5");
            Ui.Set(form, "textBox_PowerOffTime", "0");
            // Each status shown, with the LPT1 data port at that moment.
            List<string> seen = new List<string>();
            Find(form, "lbl_Status").TextChanged += delegate(object sender, EventArgs e)
            {
                uint port;
                // Read inside TextChanged, so each entry pairs a status with the port value at
                // that moment.
                GetPortVal(0x378, out port, 1);
                seen.Add(((Control)sender).Text + " port=" + port);
            };
            Assert.True(form.StartTest());
            string result = Result(form);
            // The cycle (10 s off, 15 s on) outlasts the small run; the test goes on when it ends.
            Ui.Wait(() => form.rwThread.idle == 0, 60);
            Application.DoEvents();
            int idle = form.rwThread.idle;
            form.Dispose();
            Assert.Equal("PASS", result);
            Assert.Equal(0, idle);
            // The port holds pin 5 while off and 255 while on. Both the 10 and the 1 second texts
            // appear, so the countdown is shown each second even though PowerOffTime is 0.
            Assert.Contains("Power OFF (wait 10 sec.) port=5", seen);
            Assert.Contains("Power OFF (wait 1 sec.) port=5", seen);
            Assert.Contains("Power On (wait 15 sec.) port=255", seen);
            Assert.Contains("Power On (wait 1 sec.) port=255", seen);
        }
    }
}
