/*
 * Tests the speed test, the multi-file read/write test and the form's refusal of bad input, each
 * on a drive letter backed by a folder such as "D:" under the current directory. Tests wait on
 * result labels with Ui.Wait and inspect the speed chart pixel by pixel. The multi-file worker
 * thread is reached by reflection so the test can see it end when the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using TestThread;
using Xunit;

namespace WeltaNex.Tests
{
    public class SpeedTests
    {
        /// <summary>
        /// True when the chart's column of pixels at x holds colour somewhere in the plot.
        /// </summary>
        static bool Bar(Bitmap chart, float x, Color colour)
        {
            // Scans rows 20 to 379 of column x, with x truncated to a whole pixel. Colours are
            // compared as ARGB values, so named and built colours match.
            return Enumerable.Range(20, 360).Any(y => chart.GetPixel((int)x, y).ToArgb() == colour.ToArgb());
        }

        [Fact]
        public void SpeedTestDrawsBothSeriesAndPasses()
        {
            Disks.Copy();
            // Makes the folder that stands for drive D.
            Directory.CreateDirectory("D:");
            DRAROTIXTools form = Ui.Form();
            form.StartSpeed("D", 16384, true);
            Assert.True(Ui.Wait(() => Ui.Text(form, "lbl_SpeedResult") == "PASS", 180), Ui.Text(form, "lbl_SpeedResult"));
            Bitmap chart = form.speedTest.drawhistogram.chart;
            // Fifteen gridlines 33.75 px apart, starting from x = 20. For i = 1 the line is at
            // 53.75, so the samples fall at columns 56, 61, 44 and 49: reads left of the line,
            // writes right.
            for (int i = 1; i <= 15; i++)
            {
                // The first run's bars (dark, 5 px) beside the second run's (bright, 5 px).
                float line = 20 + 33.75f * i;
                Assert.True(Bar(chart, line + 3, Color.Red), "second write " + i);
                Assert.True(Bar(chart, line + 8, Color.DarkRed), "first write " + i);
                Assert.True(Bar(chart, line - 9, Color.Blue), "second read " + i);
                Assert.True(Bar(chart, line - 4, Color.DarkBlue), "first read " + i);
            }
        }

        [Fact]
        public void MultiReadWriteCompletesPassAndCleansUp()
        {
            Directory.CreateDirectory("D:");
            DRAROTIXTools form = Ui.Form();
            form.StartMulti("D", "MRWTEST", 16, 4);
            // Waiting for two loops shows a loop can finish and the next begin before Stop.
            Assert.True(Ui.Wait(() => form.multiTest.iLoop >= 2, 30));
            form.multiTest.Stop();
            // Only pumps the window for one second so the stop can reach the label and the
            // cleanup.
            Ui.Wait(() => false, 1);
            Assert.Equal("", Ui.Text(form, "lbl_MultiResult"));
            // Stopping removes every MRWTEST file the run made.
            Assert.Empty(Directory.GetFiles("D:", "MRWTEST*"));
        }

        [DllImport("libc")]
        static extern int symlink(string target, string link);

        [Fact]
        public void MultiFileThatReadsBackShortFailsCompare()
        {
            Directory.CreateDirectory("D:");
            // A file that keeps nothing of what is written to it.
            File.Delete(Path.Combine("D:", "MRWNULL0"));
            // Deleted first because symlink fails when a link from an earlier run is already
            // there; 0 means it was made. Reading a link to /dev/null returns nothing, so the
            // compare fails.
            Assert.Equal(0, symlink("/dev/null", Path.Combine("D:", "MRWNULL0")));
            DRAROTIXTools form = Ui.Form();
            form.StartMulti("D", "MRWNULL", 16, 1);
            bool failed = Ui.Wait(() => Ui.Text(form, "lbl_MultiResult") != "", 10);
            // Stopped before asserting, so the worker ends even if the wait timed out.
            form.multiTest.Stop();
            Assert.True(failed);
            Assert.Equal("Failed at step 5: Compare file Error", Ui.Text(form, "lbl_MultiResult"));
        }

        [Fact]
        public void LetterWithoutFolderFails()
        {
            DRAROTIXTools form = Ui.Form();
            // No "Q:" folder exists, so both starts fail on their first file.
            form.StartSpeed("Q", 4, false);
            form.StartMulti("Q", "MRWTEST", 4, 1);
            Assert.True(Ui.Wait(() => Ui.Text(form, "lbl_SpeedResult") == "Open file error" && Ui.Text(form, "lbl_MultiResult") != "", 10),
                Ui.Text(form, "lbl_SpeedResult"));
            Assert.Equal("Failed at step 1: Create file Error", Ui.Text(form, "lbl_MultiResult"));
        }

        [Fact]
        public void BoxesThatAreNotNumbersAreRefused()
        {
            DRAROTIXTools form = Ui.Shown();
            Ui.Set(form, "txt_SpeedSize", "");
            Ui.Click(form, "btn_SpeedStart");
            Assert.Equal("Data size is not a number: nothing started.", Ui.Text(form, "lbl_SpeedResult"));
            // The refusal comes before any speed test object is made.
            Assert.Null(form.speedTest);
            Ui.Set(form, "lbl_SectorStatus", "idle");
            // 41 is a byte but 414D is four hex digits, so the whole write is refused and the
            // status label keeps the "idle" set above.
            Ui.Set(form, "txt_Hex", "00000000  41 414D");
            Ui.Messages.Clear();
            Ui.Click(form, "btn_SectorWrite");
            Assert.Equal(new[] { "\"414D\" in the hex box is not a byte." }, Ui.Messages);
            Assert.Equal("idle", Ui.Text(form, "lbl_SectorStatus"));
            // The bad input leaves the window open.
            Assert.True(form.Visible);
            form.Close();
        }

        [Fact]
        public void ClosingTheWindowStopsAMultiFileRun()
        {
            Directory.CreateDirectory("D:");
            DRAROTIXTools form = Ui.Shown();
            Ui.Click(form, "btn_MultiStart");
            Assert.True(Ui.Wait(() => Directory.GetFiles("D:", "MRWTEST*").Length > 0, 10));
            // The private worker thread is taken before Close so its state can be checked
            // afterwards.
            Thread thread = (Thread)typeof(MultiReadWriteThread).GetField("threadTest", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.multiTest);
            form.Close();
            // Close returns only after the worker has ended and its files are gone.
            Assert.False(thread.IsAlive);
            Assert.Empty(Directory.GetFiles("D:", "MRWTEST*"));
        }
    }
}
