/*
 * Tests StartSector's sector read and write against drive 0's image file, checking the status
 * label, the image bytes and the hex box. Image builds a known image, Sectors reads it back
 * without going through the form, and each test waits up to ten seconds for the status text.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace WeltaNex.Tests
{
    public class SectorTests
    {
        /// <summary>
        /// Drive 0's image with LBA 100 to 103 holding a pattern.
        /// </summary>
        static string Image(out byte[] pattern)
        {
            string image = Path.Combine(Disks.Copy(), "PhysicalDrive0.img");
            // Four sectors of 512 bytes, for LBA 100 to 103.
            pattern = new byte[4 * 512];
            // A fixed seed, so the pattern is the same on every run.
            new Random(7).NextBytes(pattern);
            using (FileStream fs = new FileStream(image, FileMode.Create))
            {
                // 131072 sectors of 512 bytes make a 64 MiB image that is zero apart from the
                // pattern.
                fs.SetLength(131072L * 512);
                fs.Position = 100 * 512;
                fs.Write(pattern, 0, pattern.Length);
            }
            return image;
        }

        static byte[] Sectors(string image, long lba, int count)
        {
            byte[] data = new byte[count * 512];
            // ReadWrite sharing lets this read proceed while the form may still hold the image
            // open.
            using (FileStream fs = new FileStream(image, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Position = lba * 512;
                fs.Read(data, 0, data.Length);
            }
            return data;
        }

        [Fact]
        public void ReadToFileThenWriteFromFileCopiesSectors()
        {
            byte[] pattern;
            string image = Image(out pattern);
            string file = Path.Combine(Path.GetDirectoryName(image), "sectors.bin");
            DRAROTIXTools form = Ui.Form();
            // Mode 2 reads LBA 100 to 103, both ends included, into the file. Mode 3 then writes
            // that file back starting at LBA 5000, with 0 as the end.
            form.StartSector(2, 100, 103, file, null);
            Assert.True(Ui.Wait(() => Ui.Text(form, "lbl_SectorStatus") == "Read Lba OK", 10), Ui.Text(form, "lbl_SectorStatus"));
            form.StartSector(3, 5000, 0, file, null);
            Assert.True(Ui.Wait(() => Ui.Text(form, "lbl_SectorStatus") == "Write Lba OK", 10), Ui.Text(form, "lbl_SectorStatus"));
            Assert.Equal(pattern, File.ReadAllBytes(file));
            Assert.Equal(pattern, Sectors(image, 5000, 4));
        }

        [Fact]
        public void ReadShowsImageBytes()
        {
            byte[] pattern;
            Image(out pattern);
            DRAROTIXTools form = Ui.Form();
            byte[] data = new byte[2 * 512];
            // Mode 0 reads LBA 101 to 102 into data with no file; those sectors hold pattern bytes
            // 512 to 1535.
            form.StartSector(0, 101, 102, "", data);
            Assert.True(Ui.Wait(() => Ui.Text(form, "lbl_SectorStatus") == "Read Lba OK", 10), Ui.Text(form, "lbl_SectorStatus"));
            Assert.Equal(pattern.Skip(512).Take(1024).ToArray(), data);
            // Row 00000010 of the hex box shows bytes 16 to 31 of the read, which are pattern
            // bytes 528 to 543, with BitConverter's dashes turned into spaces.
            string row = "00000010  " + BitConverter.ToString(pattern, 512 + 16, 16).Replace("-", " ");
            Assert.Contains(row, Ui.Text(form, "txt_Hex"));
        }

        [Fact]
        public void MissingDriveIsNotFound()
        {
            Disks.Copy();
            DRAROTIXTools form = Ui.Form();
            form.config.iDriveList = 9;
            // The copy has no file for drive 9.
            form.StartSector(0, 0, 0, "", new byte[512]);
            Assert.True(Ui.Wait(() => Ui.Text(form, "lbl_SectorStatus") == "Not find device", 10), Ui.Text(form, "lbl_SectorStatus"));
        }
    }
}
