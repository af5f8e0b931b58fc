/*
 * Checks what ScanDevice reads from the sample disk files: identity strings, capacity, bus type
 * and SMART attributes for the ATA (0), USB (1) and NVMe (2) drives. It also covers the naming and
 * list helpers of DRAROTIXTools. Read-only tests share one scan through Scan. The CSS test changes
 * files, so it makes its own copy and runs its own scan. The last two tests check memory figures
 * against /proc/meminfo and a CONFIG ini round trip.
 */
using System;
using System.IO;
using Xunit;

namespace WeltaNex.Tests
{
    public class DeviceTests
    {
        static ScanDevice shared;

        /// <summary>
        /// One scan of a fresh copy of the sample disks, shared by the tests that only read it
        /// (a scan waits ~5 s on each drive that is not ATA).
        /// </summary>
        static ScanDevice Scan()
        {
            // Only the first caller pays for the scan; every later caller gets the same object, so
            // no test here may change its data.
            if (shared != null) return shared;
            Disks.Copy();
            shared = new ScanDevice();
            shared.StartScanDevice();
            return shared;
        }

        [Fact]
        public void ScanFindsSampleAtaDrive()
        {
            ScanDevice scan = Scan();
            SystemIoFunction.DISKINFO d = scan.DiskInfo[0];
            Assert.True(scan.DiskState[0]);
            // Trimmed of spaces and NUL characters, which the ATA strings carry; the USB and NVMe
            // strings below are compared untrimmed.
            Assert.Equal("WELTA WN-A64 SSD", d.strModelName.Trim(' ', '\0'));
            Assert.Equal("WNA0M64000123", d.strSN.Trim(' ', '\0'));
            Assert.Equal("WA1.02", d.strFirmware.Trim(' ', '\0'));
            Assert.Equal("64.00MB", d.strCapacity);
            Assert.Equal("D", d.strDriveName);
            SystemIoFunction.SMARTINFO t = Array.Find(d.mSmartInfo, s => s.iAttribIndex == 194);
            // iAttribValue is the fourth field of the file's "194=65,58,10,35" line, and
            // iThreshold is the third.
            Assert.Equal(35ul, t.iAttribValue);
            Assert.Equal(10, t.iThreshold);
        }

        [Fact]
        public void ScanFindsSampleUsbAndNvmeDrives()
        {
            ScanDevice scan = Scan();
            SystemIoFunction.DISKINFO u = scan.DiskInfo[1];
            Assert.Equal("USB", u.strDiskBusType);
            Assert.Equal("WELTA FlashKey U64", u.strModelName);
            Assert.Equal("1.00", u.strFirmware);
            Assert.Equal("WX20240601USB01", u.strSN);
            Assert.Equal("5745", u.strVID);
            Assert.Equal("4E58", u.strPID);
            Assert.Equal("WeltaNex Labs", u.strManufacturer);
            Assert.Equal("FlashKey U64 Drive", u.strProductName);
            Assert.Equal("64.00MB", u.strCapacity);
            SystemIoFunction.DISKINFO n = scan.DiskInfo[2];
            Assert.Equal("PCIe", n.strDiskBusType);
            Assert.Equal("WELTA WN-P64 NVMe Solid State Drive", n.strModelName);
            Assert.Equal("WNP0M64000777", n.strSN);
            Assert.Equal("WP2.10", n.strFirmware);
            Assert.Equal("64.00MB", n.strCapacity);
            Assert.Equal(29, n.iSmartValue);
            // Stored as 310 in the file, attribute 1 reads as 37.
            Assert.Equal(37ul, Array.Find(n.mSmartInfo, s => s.iAttribIndex == 1).iAttribValue);
            Assert.Equal(321ul, Array.Find(n.mSmartInfo, s => s.iAttribIndex == 128).iAttribValue);
        }

        [Fact]
        public void ScanReadsCssCountersAndUsbWithoutVendor()
        {
            string dir = Disks.Copy(), ata = Path.Combine(dir, "PhysicalDrive0.ini"), usb = Path.Combine(dir, "PhysicalDrive1.ini");
            // Renames the model to start with "CSS", the prefix the counter reading depends on.
            // The two added lines give E5 and E8 their worst and raw fields.
            File.WriteAllText(ata, File.ReadAllText(ata).Replace("WELTA WN-A64 SSD", "CSS00004 WELTA CF") + "229=100,33,0,0x12876543\n232=100,5,0,0x2000000\n");
            // Dropping the Vendor line makes the USB model come out without the "WELTA " prefix
            // seen in the shared scan.
            File.WriteAllText(usb, File.ReadAllText(usb).Replace("Vendor=WELTA", ""));
            // With no drive 2, this fresh scan has no NVMe drive to wait on.
            File.Delete(Path.Combine(dir, "PhysicalDrive2.ini"));
            ScanDevice scan = new ScanDevice();
            scan.StartScanDevice();
            int count;
            // count is not checked here.
            SystemIoFunction.SMARTINFO[] css = DRAROTIXTools.SmartList(scan.DiskInfo[0], out count);
            SystemIoFunction.SMARTINFO e5 = Array.Find(css, s => s.iAttribIndex == 0xE5), e8 = Array.Find(css, s => s.iAttribIndex == 0xE8);
            // The counter is the 8 bytes from the worst byte on: 21 43 65 87 12 00 00 00.
            Assert.Equal(0x1287654321ul, e5.iAttribValue);
            // The worst byte is taken into the counter, so iWorst reads 0.
            Assert.Equal(0ul, e5.iWorst);
            // Same rule for E8: worst 5 is the low byte and 0x2000000 moves up one byte, so
            // 0x2000000 << 8 plus 5 gives 0x200000005.
            Assert.Equal(0x200000005ul, e8.iAttribValue);
            Assert.Equal("FlashKey U64", scan.DiskInfo[1].strModelName);
        }

        static string Name(string bus, string model, string type, int id)
        {
            // Only bus, model and disk type are filled in, so they are the only inputs SmartName
            // has for choosing a name.
            return DRAROTIXTools.SmartName(new SystemIoFunction.DISKINFO { strDiskBusType = bus, strModelName = model, strDiskType = type }, id);
        }

        [Fact]
        public void SmartNameFollowsFamily()
        {
            // One id can map to different names by family. 160 is "Uncorrectable Sector Count On
            // Line" for a CSS00007 model and plain "Uncorrectable Sector Count" otherwise.
            Assert.Equal("Composite Temperature", Name("PCIe", "NVME SSD", "FIXED(0)", 1));
            Assert.Equal("Spare Block Count Attribute", Name("ATA", "CSS00004X", "FIXED(40)", 0xc4));
            Assert.Equal("Uncorrectable Sector Count On Line", Name("ATA", "CSS00007X", "FIXED(40)", 160));
            Assert.Equal("Supplier Spec", Name("ATA", "SDCF", "CompactFlash ATA(35466)", 0xe5));
            Assert.Equal("Uncorrectable Sector Count", Name("ATA", "SAMPLE", "FIXED(40)", 160));
        }

        [Fact]
        public void PlatformShowsWholeMemory()
        {
            string total = "", avail = "";
            new UseTool.GetComputerInfo().GetMemoryInfo(ref total, ref avail);
            // MemTotal is given in kB and is the second whitespace-separated token on its line.
            string kb = Array.Find(File.ReadAllLines("/proc/meminfo"), l => l.StartsWith("MemTotal:")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
            // Integer division: 16384000 kB gives 16000MB, with any fraction dropped.
            Assert.Equal(ulong.Parse(kb) / 1024 + "MB", total);
            // Available memory changes between reads, so only its range is checked.
            Assert.InRange(ulong.Parse(avail.Replace("MB", "")), 1ul, ulong.Parse(kb) / 1024);
        }

        [Fact]
        public void ConfigRoundTripsThroughIni()
        {
            string file = Path.Combine(Disks.Copy(), "WeltaNex.ini");
            // Every field is set away from its default, so one that is not saved or loaded shows
            // as a mismatch.
            CONFIG c = new CONFIG { iTestMode = 3, sTestModeList = "Random Write", iLoop = 5, iPowerPin = 2, sStartLBA = "10",
                sEndLBA = "2000", sLBAStep = "128", iTestTime = 4, iPowerOffMode = 1, iPowerOffTime = 7, bExecuteLLF = true,
                bPowerCycle = true, bRandomSize = true, iFormatData = 170, bAutoPicture = true, iDriveList = 2 };
            c.SaveConfigFile(file);
            CONFIG back = new CONFIG();
            back.LoadConfigFile(file);
            foreach (var f in typeof(CONFIG).GetFields())
                Assert.Equal(f.GetValue(c), f.GetValue(back));
        }
    }
}
