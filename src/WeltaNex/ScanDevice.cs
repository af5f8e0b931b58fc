/*
 * Builds a 26-slot table of disks. The constructor gives every slot empty strings and its own
 * SMART arrays. StartScanDevice then passes the shared arrays by ref to a chain of
 * SystemIoFunction calls, and for USB or Unknown bus disks it works out a sector count and a
 * readable capacity string. DiskInfo, DiskState and Device_Geometry line up by slot index, while
 * PartionInfo is indexed by drive letter starting at C. ScanSMARTTable repeats only the SMART read
 * on the same array.
 */
using System;

namespace WeltaNex
{
    class ScanDevice
    {
        /// <summary>
        /// One entry per slot, 26 in all. Its string fields must hold strings before
        /// StartScanDevice runs, because that method calls Length and Split on them.
        /// </summary>
        public SystemIoFunction.DISKINFO[] DiskInfo;
        /// <summary>
        /// True when the slot's model name is non-empty after a scan. It is set for every slot,
        /// including slots the capacity step skips.
        /// </summary>
        public bool[] DiskState;
        public int[] SelectIndex;
        /// <summary>
        /// Read by the same slot index as DiskInfo. Only Cylinders, TracksPerCylinder and
        /// SectorsPerTrack are used, and only when the drive name has no letter before its first
        /// comma.
        /// </summary>
        public SystemIoFunction.DEVICE_GEOMETRY_F[] Device_Geometry;
        /// <summary>
        /// Indexed by drive letter rather than by slot: C maps to 0, D to 1, and so on.
        /// </summary>
        public SystemIoFunction.PARITIONINFO[] PartionInfo;


        public ScanDevice() {
            DiskInfo = new SystemIoFunction.DISKINFO[26];
            DiskState = new bool[26];
            SelectIndex = new int[26];
            Device_Geometry = new SystemIoFunction.DEVICE_GEOMETRY_F[26];
            PartionInfo = new SystemIoFunction.PARITIONINFO[26];

            // Gives every string field an empty starting value, so the Length and Split calls in
            // StartScanDevice have a string to work on even for slots no scan fills.
            InitDiskInfoStruct();

        }

        public void StartScanDevice() {
            int i;
            long lba;

            // These calls fill the shared arrays in place. The capacity loop below reads
            // Device_Geometry and PartionInfo, so GetDriveGeometry and GetPartitionInfo have to
            // run before it.
            SystemIoFunction.DeviceNameList(ref DiskInfo);
            SystemIoFunction.GetPhysicalDriveInfo(ref DiskInfo);
            SystemIoFunction.GetSmartTable(ref DiskInfo);
            SystemIoFunction.GetDriveGeometry(ref Device_Geometry, true);

            SystemIoFunction.GetRemovableDiskInfo(ref DiskInfo);
            SystemIoFunction.InitRemovableDiskList(ref DiskInfo);
            SystemIoFunction.GetPartitionInfo(ref PartionInfo);

            for (i = 0; i < 26; i++)
            {
                
                // A non-empty model name is the only test used for whether a slot holds a disk.
                if (DiskInfo[i].strModelName.Length > 0)
                    DiskState[i] = true;
                else DiskState[i] = false;
                // Only USB and Unknown bus types get a capacity computed here; every other slot
                // keeps whatever strLBA and strCapacity the earlier calls left.
                if ((DiskInfo[i].strDiskBusType != "USB") && (DiskInfo[i].strDiskBusType != "Unknown"))
                {
                    continue;
                }

                //計算容量
                lba = 0;
                // The text before the first comma is treated as the drive letter. An empty first
                // part means there is no letter, so the size comes from the geometry instead.
                string[] res = DiskInfo[i].strDriveName.Split(',');
                if (res[0].Length == 0)
                {
                    // Cylinders is a long, so the product of the three geometry values is not
                    // limited to int range.
                    lba = Device_Geometry[i].Cylinders * Device_Geometry[i].TracksPerCylinder * Device_Geometry[i].SectorsPerTrack;
                    DiskInfo[i].strLBA = lba.ToString();
                }
                else
                {
                    // Only the first character's code point is used, so 'E' (0x45) reads
                    // PartionInfo[2]. A letter below C leaves lba at 0 and strLBA unchanged, and
                    // the capacity then shows as 0.00KB.
                    UInt32 drvChar = (UInt32)char.ConvertToUtf32(res[0], 0);
                    if (drvChar >= 0x43)
                    {
                        lba = PartionInfo[drvChar - 0x43].TotalLba;
                        DiskInfo[i].strLBA = lba.ToString();
                    }
                }
                // Converts sectors to kilobytes. With 512-byte sectors, 1,000,000 sectors give
                // 500,000 KB, which the steps below turn into 488.28MB.
                double siz = lba * SystemIoFunction.SECTOR_SIZE / 1024;
                // Each step divides by 1024 only when the value is strictly above 1024, so exactly
                // 1024 KB stays "1024.00KB". Every unit prints with two decimals.
                if (siz > 1024)
                {
                    siz /= 1024;
                    if (siz > 1024)
                    {
                        siz /= 1024;
                        // whether less than 1TB
                        if (siz > 1024)
                        {
                            siz /= 1024;
                            DiskInfo[i].strCapacity = string.Format("{0:F2}", siz) + "TB";
                        }
                        else DiskInfo[i].strCapacity = string.Format("{0:F2}", siz) + "GB";
                    }
                    else DiskInfo[i].strCapacity = string.Format("{0:F2}", siz) + "MB";
                }
                else DiskInfo[i].strCapacity = string.Format("{0:F2}", siz) + "KB";
            }
        }

        public void ScanSMARTTable() {
            // Rereads SMART data into the same DiskInfo array without repeating the name,
            // geometry, partition or capacity work of StartScanDevice.
            SystemIoFunction.GetSmartTable(ref DiskInfo);
        }

        /// <summary>
        /// Strips trailing spaces from one slot's model, label and manufacturer names. index must
        /// be 0 to 25.
        /// </summary>
        void FormatInfoStruct(int index) {

            char[] tempChar = DiskInfo[index].strModelName.ToCharArray();
            // Scans back from the end to the last non-space character: for "ABC  " it stops at 2
            // and keeps "ABC". An empty or all-space string never reaches the break and stays as
            // it is.
            for (int i = tempChar.Length - 1; i >= 0; i--)
            {
                if (tempChar[i] != ' ')
                {
                    DiskInfo[index].strModelName = DiskInfo[index].strModelName.Substring(0, i + 1); //cuts off trailing spaces
                    break;
                }
            }
            DiskInfo[index].strModelName.Trim();

            tempChar = DiskInfo[index].strLabelName.ToCharArray();
            for (int i = tempChar.Length - 1; i >= 0; i--)
            {
                if (tempChar[i] != ' ')
                {
                    DiskInfo[index].strLabelName = DiskInfo[index].strLabelName.Substring(0, i + 1); //cuts off trailing spaces
                    break;
                }
            }
            DiskInfo[index].strLabelName.Trim();
            DiskInfo[index].strMediaType.Trim();
            DiskInfo[index].strPIOMode.Trim();
            DiskInfo[index].strUDMAMode.Trim();
            DiskInfo[index].strCHS.Trim();
            DiskInfo[index].strLBA.Trim();
            DiskInfo[index].strCapacity.Trim();
            DiskInfo[index].strSMART.Trim();
            DiskInfo[index].strHPA.Trim();
            DiskInfo[index].strSecurity.Trim();
            DiskInfo[index].strFirmware.Trim();
            DiskInfo[index].strFileSystem.Trim();
            DiskInfo[index].strSN.Trim();
            DiskInfo[index].strCFA.Trim();
            DiskInfo[index].strDriveName.Trim();
            DiskInfo[index].strRevision.Trim();
            tempChar = DiskInfo[index].strManufacturer.ToCharArray();
            for (int i = tempChar.Length - 1; i >= 0; i--)
            {
                if (tempChar[i] != ' ')
                {
                    DiskInfo[index].strManufacturer = DiskInfo[index].strManufacturer.Substring(0, i + 1); //cuts off trailing spaces
                    break;
                }
            }
            DiskInfo[index].strManufacturer.Trim();
            DiskInfo[index].strVID.Trim();
            DiskInfo[index].strPID.Trim();
            DiskInfo[index].strUSBSpeed.Trim();
            DiskInfo[index].strDiskType.Trim();
            DiskInfo[index].strDiskBusType.Trim();
        }

        /// <summary>
        /// Runs once, from the constructor. For all 26 slots it sets every string to "" and every
        /// numeric field to 0.
        /// </summary>
        void InitDiskInfoStruct() {
            for (int i = 0; i < 26; i++)
            {
                DiskInfo[i].strModelName = "";
                DiskInfo[i].strLabelName = "";
                DiskInfo[i].strMediaType = "";
                DiskInfo[i].strPIOMode = "";
                DiskInfo[i].strUDMAMode = "";
                DiskInfo[i].strCHS = "";
                DiskInfo[i].strLBA = "";
                DiskInfo[i].strCapacity = "";
                DiskInfo[i].strSMART = "";
                DiskInfo[i].strHPA = "";
                DiskInfo[i].strSecurity = "";
                DiskInfo[i].strFirmware = "";
                DiskInfo[i].strFileSystem = "";
                DiskInfo[i].strSN = "";
                DiskInfo[i].strCFA = "";
                DiskInfo[i].strDriveName = "";
                DiskInfo[i].strRevision = "";
                DiskInfo[i].strManufacturer = "";
                DiskInfo[i].strVID = "";
                DiskInfo[i].strPID = "";
                DiskInfo[i].strUSBSpeed = "";
                DiskInfo[i].strDiskType = "";
                DiskInfo[i].strDiskBusType = "";
                DiskInfo[i].strProductName = "";

                DiskInfo[i].iCylinders = 0;
                DiskInfo[i].iHeads = 0;
                DiskInfo[i].iSectors = 0;
                DiskInfo[i].iSmartValue = 0;
                DiskInfo[i].iSmartValueCSS = 0;

                // Each slot gets its own pair of 40-entry arrays for mSmartInfo and mSmartInfoCSS,
                // so no two slots share SMART storage.
                DiskInfo[i].mSmartInfo = new SystemIoFunction.SMARTINFO[40];
                DiskInfo[i].mSmartInfoCSS = new SystemIoFunction.SMARTINFO[40];
            }
        }
    }
}
