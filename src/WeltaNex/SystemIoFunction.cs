/*
 * Reads disk identity, geometry, partition, volume and SMART data through Win32 device I/O calls,
 * and does raw sector and file I/O through two static handles. The enumeration methods walk
 * indices 0..25 and open \\.\PhysicalDriveN or volume paths from C: upward. They fill a
 * caller-owned DISKINFO array indexed by physical drive number, so one slot collects results from
 * several methods. GetPhysicalDriveInfo or GetRemovableDiskInfo supplies the model and serial.
 * GetSmartTable and InitRemovableDiskList read those values later. InitReadWrite and OpenData must
 * come before the read and write calls, and CloseReadWrite and CloseData end them.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using UseTool;
using System.Threading;
using System.Management;
using UseTool.Win32Lib;

namespace WeltaNex
{
    /// <summary>
    /// Holds no instance state apart from the two static handles, which every caller shares. Most
    /// enumeration methods index the caller's array with a loop counter up to 25, or with a device
    /// number below 26, so the arrays passed in need at least 26 entries.
    /// </summary>
    class SystemIoFunction
    {
        /// <summary>
        /// One record per physical drive. The slot index is the PhysicalDrive number, or the device
        /// number from IOCTL_STORAGE_GET_DEVICE_NUMBER, and that shared index is how the results of
        /// different methods meet in one entry. Most fields are display strings. "Unknown", "n/a"
        /// or null mean a field was not filled. strFileSystem, strLabelName and strDriveName can
        /// hold comma-separated lists, one item per volume.
        /// </summary>
        public struct DISKINFO
        {
            public System.String strModelName;     // 设备型号名称
            public System.String strLabelName;     // 设备Label名称
            public System.String strMediaType;     // 设备类型
            public System.String strPIOMode;       // PIO支持情况和当前PIO模式 0 = PIO mode 0...7 = PIO mode 7
            public System.String strUDMAMode;      // Ultra DMA支持情况和当前UDMA模式 0 = UDMA mode 0...6 = UDMA mode 6
            public System.String strCHS;           // 设备CHS数据
            public System.Int64 iCylinders;        // 柱面个数
            public System.Int32 iHeads;            // 磁头个数
            public System.Int32 iSectors;          // 扇区个数
            public System.String strLBA;           // LBA数据
            public System.String strCapacity;      // 设备容量
            public System.String strSMART;         // SMART功能支持情况
            public System.String strHPA;           // HPA功能支持情况
            public System.String strSecurity;      // Security功能支持情况
            public System.String strFirmware;      // 设备版本信息
            public System.String strFileSystem;    // 设备分区格式
            public System.String strSN;            // 设备序列号
            public System.String strCFA;           // compact flash ataを搭载-->yes
            public System.String strDriveName;     // 设备名称
            public System.String strRevision;      // 2.5, 3.0支持情况
            public System.String strManufacturer;  // 厂家信息
            public System.String strVID;           // 厂家VID
            public System.String strPID;           // 厂家PID
            public System.String strUSBSpeed;      // USB UASP / BOT
            public System.String strDiskType;      // Nmve / Pcie
            public System.String strDiskBusType;   // USB/PCIe/Nmve
            public System.String strProductName;   // 产品名称

            /// <summary>
            /// GetSmartTable allocates 40 entries here for each drive. For ATA drives each entry is
            /// a SMART attribute. For NVMe drives iAttribIndex holds the byte offset of the field
            /// in the health log rather than an attribute ID.
            /// </summary>
            public SMARTINFO[] mSmartInfo;
            /// <summary>
            /// Second list, filled only for the model names GetSmartTable tests for. Depending on
            /// the model it holds either per-ID decoded attributes or values read at fixed reply
            /// offsets. iSmartValueCSS counts its entries.
            /// </summary>
            public SMARTINFO[] mSmartInfoCSS;
            /// <summary>
            /// Entries 0 to iSmartValue-1 of mSmartInfo are the filled ones. GetSmartTable resets
            /// this count to 0 before each drive, and GetPCIeSmartValue and the ATA loop each
            /// advance it by one per stored entry.
            /// </summary>
            public Int32 iSmartValue;              // SMART信息个数
            public Int32 iSmartValueCSS;           // CSS getsmart number
        }

        /// <summary>
        /// Managed copy of the DISK_GEOMETRY values GetDriveGeometry keeps. Cylinders receives only
        /// the low 32 bits of the native count, and MediaType is the raw enum value as an int.
        /// </summary>
        public struct DEVICE_GEOMETRY_F
        {
            public long Cylinders;                 // 柱面个数
            public int MediaType;                  // 介质类型
            public int TracksPerCylinder;          // 磁头个数
            public int SectorsPerTrack;            // 扇区个数
            public int BytesPerSector;             // 每个扇区字节数
        }

        /// <summary>
        /// Partition figures from GetPartitionInfo for volume index i, where 0 is C:. StartLba and
        /// TotalLba are byte values divided by SECTOR_SIZE, so they assume 512-byte sectors.
        /// PartitionCapacity is the formatted length, for example "465.76GB" for 976771072 sectors,
        /// and stays null when the length is 0.
        /// </summary>
        public struct PARITIONINFO
        {
            public long StartLba;                  // 起始偏移LBA
            public long TotalLba;                  // 分区总扇区数
            public long HiddenSectors;             // 隐藏扇区个数
            public string PartitionCapacity;
        }

        /// <summary>
        /// One SMART entry. For ATA attributes, iAttribIndex is the attribute ID, iValue the
        /// current normalized value, iWorst the worst value, iAttribValue the raw counter and
        /// iThreshold the threshold matched by position. NVMe entries set only iAttribIndex and
        /// iAttribValue and leave the rest 0.
        /// </summary>
        public struct SMARTINFO
        {
            public int iAttribIndex;    // 属性编号
            public ulong iAttribValue;  // 属性值
            public int iValue;
            public ulong iWorst;
            public int iThreshold;
        }

        /// <summary>
        /// Handle opened by InitReadWrite and used by ReadLBA and WriteLBA. Because it is static,
        /// only one device can be open at a time, and a second InitReadWrite overwrites the stored
        /// handle. CloseReadWrite sets it to zero, and the ToInt32() &lt;= 0 checks treat zero as
        /// not open.
        /// </summary>
        public static IntPtr hRWDevice;
        /// <summary>
        /// Data-file handle set by OpenData, used by ReadData and WriteData and reset by CloseData.
        /// The same one-at-a-time rule applies as for hRWDevice.
        /// </summary>
        public static IntPtr hRWData;
        /// <summary>
        /// Bytes per sector assumed by every LBA-to-byte conversion here. It is also the divisor
        /// that turns DiskSize and partition lengths into sector counts, and the reason the
        /// capacity formatting takes sectors / 2 as kilobytes.
        /// </summary>
        public const int SECTOR_SIZE = 512;

        /// <summary>
        /// Returns true without reading or changing DiskInfo.
        /// </summary>
        public static bool InitDiskList(ref DISKINFO[] DiskInfo)
        {
            return true;
        }
        /// <summary>
        /// Instance method. It sends an NVMe Identify request through IOCTL_STORAGE_QUERY_PROPERTY
        /// on an already open disk handle. Only when the call succeeds does it copy the first
        /// SizeOf(ADMIN_IDENTIFY_CONTROLLER) bytes of the returned buffer to the native memory at
        /// Data, so Data must point to at least that many writable bytes. On failure nothing is
        /// written and nothing reports it.
        /// </summary>
        void GetPCIeModelNameSerialNumber(nint hDevice, nint Data)//取得PCIe硬盘的型号与序列号
        {
            TStorageQueryWithBuffer resultWithBuffer = new TStorageQueryWithBuffer();    // buffer-->modleName
            TStorageProtocolSpecificData storageProtocolSpecificData = new TStorageProtocolSpecificData();  // buffer-->sn
            // Created only so that its marshalled size sets how many bytes are copied to Data.
            Win32Lib.ADMIN_IDENTIFY_CONTROLLER adminIdentity = new Win32Lib.ADMIN_IDENTIFY_CONTROLLER();
            resultWithBuffer.ProtocolSpecific.ProtocolType = TStroageProtocolType.ProtocolTypeNvme;
            resultWithBuffer.ProtocolSpecific.DataType = (uint)TNVMeDataType.NVMeDataTypeIdentity;
            // The returned data starts right after the protocol-specific header, so the offset is
            // that header's marshalled size. The length of 0x1000 asks for 4096 bytes of Identify
            // data.
            resultWithBuffer.ProtocolSpecific.ProtocolDataOffset = (uint)Marshal.SizeOf(storageProtocolSpecificData);
            resultWithBuffer.ProtocolSpecific.ProtocolDataLength = 0x1000;

            // Adapter protocol-specific property with a standard query. The same structure carries
            // the request and receives the reply, which is why it is passed as both the input and
            // the output buffer.
            resultWithBuffer.Query.PropertyId = TStoragePropertyId.StorageAdapterProtocolSpecificProperty;
            resultWithBuffer.Query.QueryType = TStorageQueryType.PropertyStandardQuery;

            uint dataSize = 0;
            if (Win32Lib.Kernel.DeviceIoControl(
                        hDevice,
                        Win32Lib.Kernel.IOCTL_STORAGE_QUERY_PROPERTY,
                        ref resultWithBuffer,
                        (uint)Marshal.SizeOf(resultWithBuffer),
                        ref resultWithBuffer,
                        (uint)Marshal.SizeOf(resultWithBuffer),
                        ref dataSize,
                        IntPtr.Zero
            ) != 0)
            {
                // Copies from the start of resultWithBuffer.Buffer, the same array
                // GetPhysicalDriveInfo reads the serial, model and firmware from at offsets 4, 24
                // and 64.
                Marshal.Copy(resultWithBuffer.Buffer, 0, Data, Marshal.SizeOf(adminIdentity));
            }
        }
        //由PhysicalDriveInfo直接获取硬盘型号和序列号
        public static bool GetPhysicalDriveInfo(ref DISKINFO[] DiskInfo)
        {
            // For each PhysicalDrive0..25 that opens, it asks for the SMART version. If that
            // request fails, it resets the slot to "Unknown" and tries NVMe Identify. If
            // bIDEDeviceMap is nonzero, it sends IDENTIFY DEVICE. The results go into DiskInfo[i].
            // A drive that does not open leaves its slot unchanged. modelBytes and fieldBytes are
            // scratch buffers that are reassigned for each drive.
            byte[] modelBytes = new byte[256];
            byte[] fieldBytes = new byte[256];
            byte[] nvmeModelBytes = new byte[256];
            byte[] nvmeFirmwareBytes = new byte[256];
            uint j, k;

            // Declared once outside the loop and reused for the bus-type query of every drive.
            Win32Lib.STORAGE_PROPERTY_QUERY Query = new Win32Lib.STORAGE_PROPERTY_QUERY();
            Win32Lib.STORAGE_DEVICE_DESCRIPTOR dd = new Win32Lib.STORAGE_DEVICE_DESCRIPTOR();

            // Index i is both the PhysicalDrive number and the DiskInfo slot. A missing drive
            // therefore leaves a gap that keeps whatever the slot held before.
            for (int i = 0; i < 26; i++)
            {
                // Created fresh for each drive so no drive reads the previous drive's reply.
                // outParams is read by index as an array of 16-bit IDENTIFY words, and outParamsF
                // through named fields. Both receive the same IDENTIFY reply.
                Win32Lib.GetVersionOutParams version = new Win32Lib.GetVersionOutParams();
                Win32Lib.SendCmdInParams inParams = new Win32Lib.SendCmdInParams();
                Win32Lib.SendCmdOutParams outParams = new Win32Lib.SendCmdOutParams();
                Win32Lib.SendCmdOutParamsF outParamsF = new Win32Lib.SendCmdOutParamsF();
                uint cbBytesReturned = 0;

                string szFileName = @"\\.\PhysicalDrive" + i.ToString();

                var hDevice = Win32Lib.Kernel.CreateFile(szFileName,
                        Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                        Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                        0,
                        Win32Lib.Kernel.OPEN_EXISTING,
                        0,
                        0);

                // A positive handle value counts as success. An invalid handle (-1) and 0 both
                // fail this test, and the drive is skipped without touching its slot.
                if (hDevice.ToInt32() > 0)
                {
                    //Get Version 
                    var retry = 0;
                    // Retries the version request up to six times, with a one-second pause after
                    // each of the first five failures. A drive that never answers therefore costs
                    // about five seconds before the final attempt below.
                    while (Win32Lib.Kernel.DeviceIoControl(
                        hDevice,
                        Win32Lib.Kernel.DFP_GET_VERSION,
                        IntPtr.Zero,
                        0,
                        ref version,
                        (uint)Marshal.SizeOf(version),
                        ref cbBytesReturned,
                        IntPtr.Zero) == 0)
                    {
                        if (retry++ >= 5) break;
                        else Thread.Sleep(1000);
                    }

                    // The request is sent once more, and only this result picks the path. When it
                    // fails, the slot is reset to "Unknown" and the NVMe query is tried. When it
                    // succeeds, the NVMe block is skipped entirely.
                    if (Win32Lib.Kernel.DeviceIoControl(
                        hDevice,
                        Win32Lib.Kernel.DFP_GET_VERSION,
                        IntPtr.Zero,
                        0,
                        ref version,
                        (uint)Marshal.SizeOf(version),
                        ref cbBytesReturned,
                        IntPtr.Zero) == 0)
                    {
                        DiskInfo[i].strDiskType = "Unknown";
                        DiskInfo[i].strModelName = "Unknown";
                        DiskInfo[i].strManufacturer = "Unknown";
                        DiskInfo[i].strFirmware = "Unknown";
                        DiskInfo[i].strSN = "Unknown";
                        DiskInfo[i].iCylinders = 0;
                        DiskInfo[i].iHeads = 0;
                        DiskInfo[i].iSectors = 0;
                        DiskInfo[i].strCHS = "Unknown";
                        DiskInfo[i].strLBA = "Unknown";
                        DiskInfo[i].strCapacity = "Unknown";
                        DiskInfo[i].strUDMAMode = "Unknown";
                        DiskInfo[i].strPIOMode = "Unknown";
                        DiskInfo[i].strSMART = "Unknown";
                        DiskInfo[i].strHPA = "Unknown";
                        DiskInfo[i].strSecurity = "Unknown";
                        DiskInfo[i].strCFA = "Unknown";
                        DiskInfo[i].strDiskBusType = "Unknown";

                        //如果是PCIe NvMe
                        {
                            // The same NVMe Identify request as GetPCIeModelNameSerialNumber,
                            // built inline so the reply can be parsed straight from
                            // resultWithBuffer.Buffer.
                            TStorageQueryWithBuffer resultWithBuffer = new TStorageQueryWithBuffer();    // buffer-->modleName
                            TStorageProtocolSpecificData storageProtocolSpecificData = new TStorageProtocolSpecificData();  // buffer-->sn
                            resultWithBuffer.ProtocolSpecific.ProtocolType = TStroageProtocolType.ProtocolTypeNvme;
                            resultWithBuffer.ProtocolSpecific.DataType = (uint)TNVMeDataType.NVMeDataTypeIdentity;
                            resultWithBuffer.ProtocolSpecific.ProtocolDataOffset = (uint)Marshal.SizeOf(storageProtocolSpecificData);
                            resultWithBuffer.ProtocolSpecific.ProtocolDataLength = 0x1000;

                            resultWithBuffer.Query.PropertyId = TStoragePropertyId.StorageAdapterProtocolSpecificProperty;
                            resultWithBuffer.Query.QueryType = TStorageQueryType.PropertyStandardQuery;

                            uint dataSize = 0;
                            if (Win32Lib.Kernel.DeviceIoControl(
                                        hDevice,
                                        Win32Lib.Kernel.IOCTL_STORAGE_QUERY_PROPERTY,
                                        ref resultWithBuffer,
                                        (uint)Marshal.SizeOf(resultWithBuffer),
                                        ref resultWithBuffer,
                                        (uint)Marshal.SizeOf(resultWithBuffer),
                                        ref dataSize,
                                        IntPtr.Zero
                            ) != 0)
                            {
                                // The arrays are 256 bytes and at most 40 are copied, so the tail
                                // stays zero. That is why the strings below trim '\0' as well as
                                // spaces.
                                fieldBytes = new byte[256];
                                // Offsets into the returned Identify bytes as this code reads
                                // them: 4..23 for serial, 24..63 for model, 64..71 for firmware.
                                for (j = 4, k = 0; j < 24; j++, k++)
                                {
                                    fieldBytes[k] = resultWithBuffer.Buffer[j];
                                }

                                Array.Clear(nvmeModelBytes, 0, 256);
                                for (j = 24, k = 0; j < 64; j++, k++)
                                {
                                    nvmeModelBytes[k] = resultWithBuffer.Buffer[j];
                                }

                                Array.Clear(nvmeFirmwareBytes, 0, 256);
                                for (j = 64, k = 0; j < 72; j++, k++)
                                {
                                    nvmeFirmwareBytes[k] = resultWithBuffer.Buffer[j];
                                }

                                // Trim() stops at trailing '\0' characters because they are not
                                // white space, so TrimEnd then removes the zero padding and any
                                // spaces before it. For example, "ABC   \0\0" becomes "ABC".
                                DiskInfo[i].strFirmware = Encoding.ASCII.GetString(nvmeFirmwareBytes).Trim().TrimEnd(' ', '\0');
                                DiskInfo[i].strModelName = Encoding.ASCII.GetString(nvmeModelBytes).Trim().TrimEnd(' ', '\0');
                                // No vendor field is read on the NVMe path, so the manufacturer is
                                // this fixed text.
                                DiskInfo[i].strManufacturer = "Copyright (c) By LANDEZO Digital Co., Ltd";
                                DiskInfo[i].strSN = Encoding.ASCII.GetString(fieldBytes).Trim().TrimEnd(' ', '\0');
                                DiskInfo[i].strDiskBusType = "PCIe";

                                // Geometry comes from IOCTL_DISK_GET_DRIVE_GEOMETRY_EX. Only
                                // heads, sectors per track and the byte size DiskSize are taken
                                // from it.
                                Win32Lib.DISK_GEOMETRY_EX pdiskGeometryEx = new Win32Lib.DISK_GEOMETRY_EX();
                                if (Win32Lib.Kernel.DeviceIoControl(
                                  hDevice,
                                  Win32Lib.Kernel.IOCTL_DISK_GET_DRIVE_GEOMETRY_EX,
                                  0,
                                  0,
                                  ref pdiskGeometryEx,
                                  (uint)Marshal.SizeOf(pdiskGeometryEx),
                                  ref dataSize,
                                  IntPtr.Zero) != 0)
                                {
                                    // The cylinder count is set to 16383 rather than read, so on
                                    // this path strCHS always starts with it, for example
                                    // "16383/255/63".
                                    DiskInfo[i].iCylinders = 16383;
                                    DiskInfo[i].iHeads = (int)pdiskGeometryEx.Geometry.TracksPerCylinder;
                                    DiskInfo[i].iSectors = (int)pdiskGeometryEx.Geometry.SectorsPerTrack;
                                    DiskInfo[i].strCHS = DiskInfo[i].iCylinders + "/" + pdiskGeometryEx.Geometry.TracksPerCylinder + "/"
                                                        + pdiskGeometryEx.Geometry.SectorsPerTrack;

                                    // DiskSize is in bytes, and dividing by SECTOR_SIZE gives the
                                    // sector count. For example, 512110190592 bytes gives
                                    // 1000215216 sectors.
                                    DiskInfo[i].strLBA = (pdiskGeometryEx.DiskSize.QuadPart / SECTOR_SIZE).ToString();

                                    // The count is parsed back from the string just built and then
                                    // formatted by the capacity ladder below.
                                    long sectorCount = long.Parse(DiskInfo[i].strLBA);
                                    if (sectorCount > 0)
                                    {
                                        // sectors / 2 is kilobytes at 512 bytes per sector. Each
                                        // level divides by 1024 again, and the first quotient
                                        // below 1024 picks the unit. For example, 1000215216
                                        // sectors gives 500107608 KB, then 488386.3 MB, then
                                        // "476.94GB". A count of 0 or less leaves strCapacity as
                                        // "Unknown".
                                        if (sectorCount / 2 >= 1024)
                                        {
                                            if ((sectorCount / 2 / 1024) >= 1024)
                                            {
                                                if ((sectorCount / 2 / 1024 / 1024) >= 1024)
                                                    DiskInfo[i].strCapacity = (sectorCount / 2.0 / 1024.0 / 1024.0 / 1024.0).ToString("F2") + "TB";
                                                else
                                                    DiskInfo[i].strCapacity = (sectorCount / 2.0 / 1024.0 / 1024.0).ToString("F2") + "GB";
                                            }
                                            else
                                                DiskInfo[i].strCapacity = (sectorCount / 2.0 / 1024.0).ToString("F2") + "MB";
                                        }
                                        else
                                            DiskInfo[i].strCapacity = (sectorCount / 2.0).ToString("F2") + "KB";
                                    }
                                }
                            }
                        }
                    }

                    {
                        //Identify the IDE drives
                        if (version.bIDEDeviceMap > 0)
                        {
                            //Send IDENTIFY Command 
                            inParams.cBufferSize = Win32Lib.Kernel.IDENTIFY_BUFFER_SIZE;
                            // This block checks only bIDEDeviceMap, not which path ran above. The
                            // registers form an ATA IDENTIFY DEVICE request: sector count and
                            // sector number 1, both cylinder registers 0, and the command from
                            // ID_CMD.
                            inParams.irDriveRegs.bFeaturesReg = 0;
                            inParams.irDriveRegs.bSectorCountReg = 1;
                            inParams.irDriveRegs.bSectorNumberReg = 1;
                            inParams.irDriveRegs.bCylLowReg = 0;
                            inParams.irDriveRegs.bCylHighReg = 0;

                            // Odd drive numbers flip bit 4 (0x10) of DRIVE_HEAD_REG, the ATA
                            // device-select bit, so drives 1, 3, 5 and so on address the second
                            // device on a channel.
                            if ((i & 0x01) != 0)
                                inParams.irDriveRegs.bDriveHeadReg = (byte)(Win32Lib.Kernel.DRIVE_HEAD_REG ^ 0x10);
                            else
                                inParams.irDriveRegs.bDriveHeadReg = Win32Lib.Kernel.DRIVE_HEAD_REG;

                            inParams.irDriveRegs.bCommandReg = Win32Lib.Kernel.ID_CMD;

                            // The driver receives the same index i that names \\.\PhysicalDriveN.
                            inParams.bDriveNumber = (byte)i;

                            // IDENTIFY is sent twice with identical input, once into the word
                            // array and once into the field structure. Because || stops at the
                            // first true operand, the second call is made only after the first
                            // succeeds. If either fails, the handle is closed and the drive is
                            // skipped, keeping any values set earlier.
                            if (Win32Lib.Kernel.DeviceIoControl(
                              hDevice,
                              Win32Lib.Kernel.DFP_RECEIVE_DRIVE_DATA,
                              ref inParams,
                              (uint)Marshal.SizeOf(inParams),
                              ref outParams,
                              (uint)Marshal.SizeOf(outParams),
                              ref cbBytesReturned,
                              IntPtr.Zero
                              ) == 0 ||
                                Win32Lib.Kernel.DeviceIoControl(
                                  hDevice,
                                  Win32Lib.Kernel.DFP_RECEIVE_DRIVE_DATA,
                                  ref inParams,
                                  (uint)Marshal.SizeOf(inParams),
                                  ref outParamsF,
                                  (uint)Marshal.SizeOf(outParamsF),
                                  ref cbBytesReturned,
                                  IntPtr.Zero
                                  ) == 0)
                            {
                                Win32Lib.Kernel.CloseHandle(hDevice);
                                continue;
                            }
                            else
                            {
                                // Word 0 values 0x848A and 0x844A are reported as CompactFlash
                                // with the value in decimal, for example "CompactFlash ATA(33930)"
                                // for 0x848A. Other values are printed in hex.
                                if (outParamsF.bBuffer.wGenConfig == 0x848A || outParamsF.bBuffer.wGenConfig == 0x844A)
                                {
                                    DiskInfo[i].strDiskType = "CompactFlash ATA(" + outParamsF.bBuffer.wGenConfig + ")";
                                }
                                else
                                {
                                    // Bit 7 of word 0 marks removable media. For example, 0x0040
                                    // prints "FIXED(40)" and 0x0080 prints "REMOVABLE(80)".
                                    if ((outParamsF.bBuffer.wGenConfig & 0x80) == 0)
                                        DiskInfo[i].strDiskType = "FIXED(" + outParamsF.bBuffer.wGenConfig.ToString("X") + ")";
                                    else
                                        DiskInfo[i].strDiskType = "REMOVABLE(" + outParamsF.bBuffer.wGenConfig.ToString("X") + ")";
                                }

                                //ModelNumber
                                fieldBytes = new byte[outParamsF.bBuffer.sModelNumber.Length];

                                // IDENTIFY strings hold two characters per 16-bit word with the
                                // first character in the high byte, so each byte pair is swapped.
                                // Raw bytes 'T','S' become "ST". The bound Length - 1 keeps j + 1
                                // inside the array.
                                for (j = 0; j < outParamsF.bBuffer.sModelNumber.Length - 1; j += 2)
                                {
                                    fieldBytes[j] = outParamsF.bBuffer.sModelNumber[j + 1];
                                    fieldBytes[j + 1] = outParamsF.bBuffer.sModelNumber[j];
                                }

                                // Zero bytes become spaces so that Trim() below removes the
                                // padding. All other bytes, 0x26 included, are copied unchanged.
                                modelBytes = new byte[100];
                                for (j = 0, k = 0; j < fieldBytes.Length; j++, k++)
                                {
                                    switch (fieldBytes[j])
                                    {
                                        case 0:
                                            modelBytes[k] = 0x20;
                                            break;
                                        case 0x26:
                                            modelBytes[k] = 0x26;
                                            break;
                                        default:
                                            modelBytes[k] = fieldBytes[j];
                                            break;
                                    }
                                }

                                DiskInfo[i].strModelName = Encoding.ASCII.GetString(modelBytes).Trim();

                                // The first two characters choose the manufacturer text. For
                                // example, a model "ST1000DM003" gives "Seagate", and anything not
                                // starting with "HD" or "ST" gets the fixed default.
                                switch (DiskInfo[i].strModelName.Substring(0, 2))
                                {
                                    case "HD":
                                        DiskInfo[i].strManufacturer = "HITACHI";
                                        break;
                                    case "ST":
                                        DiskInfo[i].strManufacturer = "Seagate";
                                        break;
                                    default:
                                        DiskInfo[i].strManufacturer = "Copyright (c) By LANDEZO Digital Co., Ltd";
                                        break;
                                }

                                //SerialNumber
                                fieldBytes = new byte[outParamsF.bBuffer.sSerialNumber.Length];

                                // Same pair swap as for the model. Unlike the model, zero bytes
                                // are not turned into spaces here, and Trim() removes only white
                                // space.
                                for (j = 0; j < outParamsF.bBuffer.sSerialNumber.Length - 1; j += 2)
                                {
                                    fieldBytes[j] = outParamsF.bBuffer.sSerialNumber[j + 1];
                                    fieldBytes[j + 1] = outParamsF.bBuffer.sSerialNumber[j];
                                }
                                DiskInfo[i].strSN = Encoding.ASCII.GetString(fieldBytes).Trim();

                                //Firmware
                                fieldBytes = new byte[outParamsF.bBuffer.sFirmwareRev.Length];

                                for (j = 0; j < outParamsF.bBuffer.sFirmwareRev.Length - 1; j += 2)
                                {
                                    fieldBytes[j] = outParamsF.bBuffer.sFirmwareRev[j + 1];
                                    fieldBytes[j + 1] = outParamsF.bBuffer.sFirmwareRev[j];
                                }
                                DiskInfo[i].strFirmware = Encoding.ASCII.GetString(fieldBytes).Trim();

                                // CHS data
                                DiskInfo[i].iCylinders = outParamsF.bBuffer.wNumCurrentCyls;
                                // Current CHS translation words from IDENTIFY. They are kept as
                                // numbers and also joined into strCHS, for example "16383/16/63".
                                DiskInfo[i].iHeads = outParamsF.bBuffer.wNumCurrentHeads;
                                DiskInfo[i].iSectors = outParamsF.bBuffer.wNumCurrentSectorsPerTrack;
                                DiskInfo[i].strCHS = outParamsF.bBuffer.wNumCurrentCyls.ToString() + "/"
                                                    + outParamsF.bBuffer.wNumCurrentHeads.ToString() + "/"
                                                    + outParamsF.bBuffer.wNumCurrentSectorsPerTrack.ToString();

                                // LBA data
                                DiskInfo[i].strLBA = outParamsF.bBuffer.ulTotalAddressableSectors.ToString();

                                // Word 49 bit 9 (0x200) marks LBA support. Word 83 must read 01 in
                                // bits 15:14, the validity pattern tested here, with bit 10
                                // (0x400) set for 48-bit addressing. Only then does the 48-bit
                                // count replace the 28-bit total set just above.
                                if ((outParams.bBuffer[49] & 0x200) != 0)
                                {
                                    if ((outParams.bBuffer[83] & 0xC000) == 0x4000 && (outParams.bBuffer[83] & 0x0400) != 0)
                                    {
                                        UInt64 sectorLba48 = 0;
                                        // Words 100..103 hold the count lowest word first, each
                                        // shifted 16 bits further. For example, word 100 = 0x6DB0
                                        // and word 101 = 0x7470 give 0x74706DB0 = 1953525168
                                        // sectors.
                                        sectorLba48 = (ulong)outParams.bBuffer[103] << 48 |
                                                         (ulong)outParams.bBuffer[102] << 32 |
                                                         (ulong)outParams.bBuffer[101] << 16 |
                                                         outParams.bBuffer[100];
                                        DiskInfo[i].strLBA = sectorLba48.ToString();
                                    }
                                }

                                // Same capacity ladder as the NVMe path. For example, 1953525168
                                // sectors gives 976762584 KB, then 953869.7 MB, then "931.51GB".
                                long sectorCount = long.Parse(DiskInfo[i].strLBA);
                                if (sectorCount > 0)
                                {
                                    if (sectorCount / 2 >= 1024)
                                    {
                                        if ((sectorCount / 2 / 1024) >= 1024)
                                        {
                                            if ((sectorCount / 2 / 1024 / 1024) >= 1024)
                                                DiskInfo[i].strCapacity = (sectorCount / 2.0 / 1024.0 / 1024.0 / 1024.0).ToString("F2") + "TB";
                                            else
                                                DiskInfo[i].strCapacity = (sectorCount / 2.0 / 1024.0 / 1024.0).ToString("F2") + "GB";
                                        }
                                        else
                                            DiskInfo[i].strCapacity = (sectorCount / 2.0 / 1024.0).ToString("F2") + "MB";
                                    }
                                    else
                                        DiskInfo[i].strCapacity = (sectorCount / 2.0).ToString("F2") + "KB";
                                }

                                // UDMA
                                if ((outParams.bBuffer[49] & 256) == 0)
                                {
                                    // Word 49 bit 8 (256) is the DMA-supported bit. Without it,
                                    // UDMA is reported as unsupported.
                                    DiskInfo[i].strUDMAMode = "Unsupported";
                                }
                                else
                                {
                                    // Word 53 bit 2 marks word 88 as valid. Its low byte lists the
                                    // supported UDMA modes and its high byte the selected one, and
                                    // the loop keeps the highest mode set in either byte. For
                                    // example, 0x207F (modes 0-6 supported, mode 5 selected) gives
                                    // "UDMA6". If the bit or word 88 is 0, strUDMAMode keeps its
                                    // earlier value.
                                    if ((outParams.bBuffer[53] & 0x04) != 0 && outParams.bBuffer[88] != 0)
                                    {
                                        ushort mode, supportedModes;
                                        ushort iUDMAMode = (ushort)(outParams.bBuffer[88] >> 8);
                                        supportedModes = outParams.bBuffer[88];
                                        int iActive = 0;
                                        for (mode = 0; mode <= 7; mode++)
                                        {
                                            if ((iUDMAMode & 0x01) != 0 || (supportedModes & 0x01) != 0)
                                                iActive = mode;

                                            supportedModes >>= 1;
                                            iUDMAMode >>= 1;
                                        }
                                        DiskInfo[i].strUDMAMode = "UDMA" + iActive;
                                    }
                                }

                                // PIO
                                int iPIO = 0;
                                // Word 53 bit 1 marks word 64 as valid. Its low byte flags PIO 3
                                // (bit 0) and PIO 4 (bit 1). Shifting it left by 3 and setting
                                // bits 0-2 for modes 0-2 makes bit n stand for mode n, and the
                                // loop keeps the highest set bit. For example, word 64 = 0x0003
                                // gives pioModes 0x1F, which is "PIO4".
                                if ((outParams.bBuffer[53] & 0x02) != 0 && (outParams.bBuffer[64] & 0xff) != 0)
                                {
                                    ushort pioModes = (ushort)(((outParams.bBuffer[64] & 0xff) << 3) | 7);
                                    for (ushort i1 = 0; i1 <= 8; i1++)
                                    {
                                        if ((pioModes & 0x01) != 0)
                                            iPIO = i1;

                                        pioModes >>= 1;
                                    }
                                    DiskInfo[i].strPIOMode = "PIO" + iPIO;
                                }
                                else
                                {
                                    // Fallback when word 64 is not usable. The high byte of word
                                    // 51 is taken as the PIO mode when it is 0..2, and the loop
                                    // ends with iPIO equal to that byte, so 0x0200 gives "PIO2".
                                    // Larger values give "Unknown".
                                    if ((outParams.bBuffer[51] >> 8) <= 2)
                                    {
                                        for (ushort i1 = 0; i1 <= (outParams.bBuffer[51] >> 8); i1++)
                                            iPIO = i1;

                                        DiskInfo[i].strPIOMode = "PIO" + iPIO;
                                    }
                                    else
                                    {
                                        iPIO = -1;
                                        DiskInfo[i].strPIOMode = "Unknown";
                                    }
                                }

                                // SMART
                                if ((outParams.bBuffer[83] & 0xC000) == 0x4000)
                                {
                                    // Reached when word 83 reads 01 in bits 15:14. Word 82 bit 0
                                    // is SMART support and word 85 bit 0 means SMART is enabled.
                                    // If word 82 bit 0 is clear, strSMART keeps whatever it held
                                    // before.
                                    if ((outParams.bBuffer[82] & 0x7FFF & 0x01) != 0)
                                    {
                                        if ((outParams.bBuffer[85] & 0x01) != 0)
                                            DiskInfo[i].strSMART = "Enable";
                                        else
                                            DiskInfo[i].strSMART = "Supported";
                                    }
                                }
                                else
                                    DiskInfo[i].strSMART = "Disable";

                                // HPA
                                if ((outParams.bBuffer[82] & 0x0400) != 0)
                                {
                                    // Word 82 bit 10 is HPA support and word 85 bit 10 its enabled
                                    // state. Together they give Enable, Disable or Unsupported.
                                    if ((outParams.bBuffer[85] & 0x0400) != 0)
                                        DiskInfo[i].strHPA = "Enable";
                                    else
                                        DiskInfo[i].strHPA = "Disable";
                                }
                                else
                                    DiskInfo[i].strHPA = "Unsupported";

                                // Security
                                if ((outParams.bBuffer[128] & 0x01) != 0)
                                    DiskInfo[i].strSecurity = "Supported";
                                else
                                    DiskInfo[i].strSecurity = "Unsupported";

                                //CFA
                                if ((outParams.bBuffer[83] & 0x04) != 0)
                                    DiskInfo[i].strCFA = "Yes";
                                else
                                    DiskInfo[i].strCFA = "No";

                                // PropertyId 0 with QueryType 0 is StorageDeviceProperty with
                                // PropertyStandardQuery, which returns a STORAGE_DEVICE_DESCRIPTOR
                                // whose BusType is mapped below. Bus types not listed, and a
                                // failed query, leave strDiskBusType unchanged.
                                Query.PropertyId = 0;
                                Query.QueryType = 0;
                                if (Win32Lib.Kernel.DeviceIoControl(
                                    hDevice,
                                    Win32Lib.Kernel.IOCTL_STORAGE_QUERY_PROPERTY,
                                    ref Query,
                                    (uint)Marshal.SizeOf(Query),
                                    ref dd,
                                    (uint)Marshal.SizeOf(dd),
                                    ref cbBytesReturned,
                                    IntPtr.Zero
                                ) != 0)
                                {
                                    switch (dd.BusType)
                                    {
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeUnknown:
                                            DiskInfo[i].strDiskBusType = "UNKNOWN";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeScsi:
                                            DiskInfo[i].strDiskBusType = "SCSI";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeAtapi:
                                            DiskInfo[i].strDiskBusType = "ATAPI";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeAta:
                                            DiskInfo[i].strDiskBusType = "ATA";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusType1394:
                                            DiskInfo[i].strDiskBusType = "1394";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeSsa:
                                            DiskInfo[i].strDiskBusType = "SSA";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeFibre:
                                            DiskInfo[i].strDiskBusType = "FIBRE";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeUsb:
                                            DiskInfo[i].strDiskBusType = "USB";
                                            break;
                                        case Win32Lib.STORAGE_BUS_TYPE.BusTypeRAID:
                                            DiskInfo[i].strDiskBusType = "RAID";
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Closes the handle of every opened drive that the IDENTIFY failure branch has
                    // not already closed.
                    Win32Lib.Kernel.CloseHandle(hDevice);
                }
            }
            // Returns true even when no drive opened. Callers learn which drives exist only from
            // the filled slots.
            return true;
        }

        #region /* DISK Stage */
        // 取得硬盘扇区的相关参数
        /*------------------------------------------
        参数说明：
         DiskInfo 硬盘信息结构
        返回：bool
         成功 = true
         失败 = false
        --------------------------------------------*/
        public static bool GetDriveGeometry(ref DEVICE_GEOMETRY_F[] DiskGeoMetry, bool Physical)
        {
            // Scratch array of native DISK_GEOMETRY values, one per index. Only entries whose
            // request succeeds are copied into DiskGeoMetry, so other caller entries keep their
            // previous contents.
            Win32Lib.DISK_GEOMETRY[] DiskGeo = new Win32Lib.DISK_GEOMETRY[26];
            string Devicename;
            uint cbBytesReturned = 0;

            for (int i = 0; i < 26; i++)
            {
                // Physical selects \\.\PhysicalDriveN. Otherwise index 0 is C:, 1 is D: and so on,
                // since code point 67 is 'C'.
                if (Physical)
                    Devicename = @"\\.\PhysicalDrive" + i.ToString();
                else
                    Devicename = @"\\.\" + char.ConvertFromUtf32(67 + i) + ":"; //65 is A

                var hDevice = Win32Lib.Kernel.CreateFile(Devicename,
                        Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                        Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                        0,      //lpSecurityAttributes
                        Win32Lib.Kernel.OPEN_EXISTING,
                        0,      //dwFlagsAndAttributes
                        0);     //hTemplateFile
                if (hDevice.ToInt32() > 0)
                {
                    if (Win32Lib.Kernel.DeviceIoControl(
                        hDevice,
                        Win32Lib.Kernel.IOCTL_DISK_GET_DRIVE_GEOMETRY,
                        0,
                        0,
                        ref DiskGeo[i],
                        (uint)Marshal.SizeOf(DiskGeo[i]),
                        ref cbBytesReturned,
                        IntPtr.Zero
                    ) != 0)
                    {
                        DiskGeoMetry[i].Cylinders = DiskGeo[i].Cylinders.lowpart;
                        DiskGeoMetry[i].BytesPerSector = (int)DiskGeo[i].BytesPerSector;
                        DiskGeoMetry[i].SectorsPerTrack = (int)DiskGeo[i].SectorsPerTrack;
                        DiskGeoMetry[i].TracksPerCylinder = (int)DiskGeo[i].TracksPerCylinder;
                        DiskGeoMetry[i].MediaType = DiskGeo[i].MediaType;
                    }
                    Win32Lib.Kernel.CloseHandle(hDevice);
                }
            }
            // Returns true regardless of how many devices answered.
            return true;
        }
        // 取得分区的相关参数
        /*------------------------------------------
        参数说明：
         DiskInfo 分区信息结构
        返回：bool
         成功 = true
         失败 = false
        --------------------------------------------*/
        public static bool GetPartitionInfo(ref PARITIONINFO[] ParitionInfo)
        {
            // Volumes are opened from C: upward, so ParitionInfo[i] describes a drive letter, not
            // a physical drive. Indices whose volume does not open, or whose query fails, keep
            // their old values.
            Win32Lib.PARTITION_INFORMATION[] Parition = new Win32Lib.PARTITION_INFORMATION[26];
            string Devicename;
            uint cbBytesReturned = 0;

            for (int i = 0; i < 26; i++)
            {
                Devicename = @"\\.\" + char.ConvertFromUtf32(67 + i) + ":";

                var hDevice = Win32Lib.Kernel.CreateFile(Devicename,
                        Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                        Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                        0,      //lpSecurityAttributes
                        Win32Lib.Kernel.OPEN_EXISTING,
                        0,      //dwFlagsAndAttributes
                        0);     //hTemplateFile

                if (hDevice.ToInt32() > 0)
                {
                    if (Win32Lib.Kernel.DeviceIoControl(
                            hDevice,
                            Win32Lib.Kernel.IOCTL_DISK_GET_PARTITION_INFO,
                            0,
                            0,
                            ref Parition[i],
                            (uint)Marshal.SizeOf(Parition[i]),
                            ref cbBytesReturned,
                            IntPtr.Zero
                    ) != 0)
                    {
                        ParitionInfo[i].HiddenSectors = Parition[i].HiddenSectors;
                        // highpart * 4294967295 + highpart equals highpart * 2^32, so this
                        // rebuilds the 64-bit byte offset before dividing by 512. For example,
                        // high 1 and low 0x100000 give 4296015872 bytes, which is LBA 8390656.
                        ParitionInfo[i].StartLba = (Parition[i].StartingOffset.highpart * 4294967295 + Parition[i].StartingOffset.highpart + Parition[i].StartingOffset.lowpart) / SECTOR_SIZE;
                        ParitionInfo[i].TotalLba = (Parition[i].PartitionLength.highpart * 4294967295 + Parition[i].PartitionLength.highpart + Parition[i].PartitionLength.lowpart) / SECTOR_SIZE;

                        // Same capacity ladder as in GetPhysicalDriveInfo. For example, 976771072
                        // sectors gives "465.76GB", and a length of 0 leaves PartitionCapacity
                        // unset.
                        long sectorCount = ParitionInfo[i].TotalLba;
                        if (sectorCount > 0)
                        {
                            if (sectorCount / 2 >= 1024)
                            {
                                if ((sectorCount / 2 / 1024) >= 1024)
                                {
                                    if ((sectorCount / 2 / 1024 / 1024) >= 1024)
                                        ParitionInfo[i].PartitionCapacity = (sectorCount / 2.0 / 1024.0 / 1024.0 / 1024.0).ToString("F2") + "TB";
                                    else
                                        ParitionInfo[i].PartitionCapacity = (sectorCount / 2.0 / 1024.0 / 1024.0).ToString("F2") + "GB";
                                }
                                else
                                    ParitionInfo[i].PartitionCapacity = (sectorCount / 2.0 / 1024.0).ToString("F2") + "MB";
                            }
                            else
                                ParitionInfo[i].PartitionCapacity = (sectorCount / 2.0).ToString("F2") + "KB";
                        }
                    }
                    Win32Lib.Kernel.CloseHandle(hDevice);
                }
            }
            return true;
        }
        // 取得硬盘SMART信息
        /*------------------------------------------
        参数说明：
         DiskInfo 硬盘信息结构
        返回：bool
         成功 = true
         失败 = false
        --------------------------------------------*/
        public static bool GetSmartTable(ref DISKINFO[] DiskInfo)
        {
            // For each PhysicalDrive0..25 it resets both SMART lists and then tries ATA SMART READ
            // DATA. If that succeeds, it parses the attribute table, adds model-specific extras
            // and then reads thresholds; if it fails, it reads the NVMe SMART / Health log
            // instead. It reads DiskInfo[i].strModelName, so model names must already be filled. A
            // null model throws, and the catch logs it before the loop continues.
            string szFileName;
            uint cbBytesReturned = 0;

            // One input and one output structure are reused for every drive. The needed fields are
            // set again before each request.
            var InParams = new Win32Lib.SendCmdInParams();
            var OutParams = new Win32Lib.SendCmdOutParamsSmart();

            for (int i = 0; i < 26; i++)
            {
                try
                {
                    // Counters and fresh 40-entry arrays are set before the drive is opened, so a
                    // drive that does not open ends up with empty lists.
                    DiskInfo[i].iSmartValue = 0;
                    DiskInfo[i].iSmartValueCSS = 0;

                    DiskInfo[i].mSmartInfo = new SMARTINFO[40];
                    DiskInfo[i].mSmartInfoCSS = new SMARTINFO[40];

                    szFileName = @"\\.\PhysicalDrive" + i.ToString();

                    var hDevice = Win32Lib.Kernel.CreateFile(szFileName,
                            Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                            Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                            0,			//lpSecurityAttributes
                            Win32Lib.Kernel.OPEN_EXISTING,
                            0,			//dwFlagsAndAttributes
                            0);			//hTemplateFile

                    if (hDevice.ToInt32() > 0)
                    {
                        // These register values form the ATA SMART READ DATA request. The
                        // threshold read later changes only the feature register.
                        InParams.cBufferSize = Win32Lib.Kernel.READ_ATTRIBUTE_BUFFER_SIZE;   //512
                        InParams.bDriveNumber = (byte)i;
                        InParams.irDriveRegs.bFeaturesReg = Win32Lib.Kernel.SMART_READ_ATTRIBUTE_VALUES;    //D0H
                        InParams.irDriveRegs.bSectorCountReg = 1;							//Size of a sector
                        InParams.irDriveRegs.bSectorNumberReg = 1;                          //Number of the sector
                        InParams.irDriveRegs.bCylLowReg = Win32Lib.Kernel.SMART_CYL_LOW;	//0x4F
                        InParams.irDriveRegs.bCylHighReg = Win32Lib.Kernel.SMART_CYL_HI;    //0xC2
                        InParams.irDriveRegs.bDriveHeadReg = Win32Lib.Kernel.DRIVE_HEAD_REG;        //0xA0
                        InParams.irDriveRegs.bCommandReg = Win32Lib.Kernel.SMART_CMD;				//B0H

                        //Get Smart Table
                        if (Win32Lib.Kernel.DeviceIoControl(
                            hDevice,
                            Win32Lib.Kernel.DFP_RECEIVE_DRIVE_DATA,
                            ref InParams,
                            (uint)Marshal.SizeOf(InParams),
                            ref OutParams,
                            (uint)Marshal.SizeOf(OutParams),
                            ref cbBytesReturned,
                            IntPtr.Zero
                        ) != 0)
                        {
                            // Vendor-area bytes copied into the DRAROTIXTools tables for drive i.
                            // Bytes 396-397 form one big-endian value and byte 400 is taken alone.
                            // Bytes 407-410 are built big-endian over the four lines, so 00 00 01
                            // 2C gives 300.
                            DRAROTIXTools.Smart_InitialInvalidBlock[i] = (uint)OutParams.bBuffer[396] * 256 + OutParams.bBuffer[397];
                            DRAROTIXTools.Smart_SpareBlock[i] = OutParams.bBuffer[400];
                            DRAROTIXTools.Smart_AverageEraseCount[i] = OutParams.bBuffer[407];
                            DRAROTIXTools.Smart_AverageEraseCount[i] = DRAROTIXTools.Smart_AverageEraseCount[i] * 256 + OutParams.bBuffer[408];
                            DRAROTIXTools.Smart_AverageEraseCount[i] = DRAROTIXTools.Smart_AverageEraseCount[i] * 256 + OutParams.bBuffer[409];
                            DRAROTIXTools.Smart_AverageEraseCount[i] = DRAROTIXTools.Smart_AverageEraseCount[i] * 256 + OutParams.bBuffer[410];

                            // Character tests on the model name pick one of two layouts. A model
                            // shorter than 8 characters takes neither.
                            if (DiskInfo[i].strModelName.Length > 7 && DiskInfo[i].strModelName.Substring(0, 1) == "C" && DiskInfo[i].strModelName.Substring(1, 1) == "S" &&
                                 DiskInfo[i].strModelName.Substring(2, 1) == "S" && DiskInfo[i].strModelName.Substring(7, 1) == "4")
                            {
                                // Walks up to 40 twelve-byte slots starting at byte 2. A slot with
                                // ID 0 or current value 0 is skipped without using a list entry,
                                // so list positions can differ from slot numbers.
                                for (int j = 0; j < 40; j++)
                                {
                                    // Stops once a slot's first raw byte would fall outside the
                                    // reply buffer.
                                    if (2 + j * 12 + 5 >= OutParams.bBuffer.Length)
                                    {
                                        break;
                                    }

                                    if (OutParams.bBuffer[2 + j * 12] == 0 || OutParams.bBuffer[2 + j * 12 + 3] == 0)
                                        continue;

                                    ulong iValue = 0;
                                    long iWorst = 0;
                                    // rawOffset points at the first raw byte and worstOffset at the worst
                                    // byte; the per-ID reads below are offsets from these. IDs not
                                    // listed leave both values at 0.
                                    int rawOffset = 2 + j * 12 + 5;
                                    int worstOffset = 2 + j * 12 + 4;

                                    // The ID and the current value are recorded for every kept
                                    // slot before the per-ID decoding below.
                                    DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = OutParams.bBuffer[2 + j * 12];
                                    DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iValue = OutParams.bBuffer[2 + j * 12 + 3];

                                    switch (OutParams.bBuffer[2 + j * 12])
                                    {
                                        // For ID 0xC4, counting from the slot's ID byte, the value
                                        // comes from bytes 11 (high) and 10 (low) and the worst
                                        // from bytes 9 (high) and 8 (low).
                                        case 0xC4:
                                            iValue = (ulong)((OutParams.bBuffer[rawOffset + 6] << 8) + OutParams.bBuffer[rawOffset + 5]);
                                            iWorst = (OutParams.bBuffer[rawOffset + 4] << 8) + OutParams.bBuffer[rawOffset + 3];
                                            break;
                                        // For IDs 0xC7, 0xCB and 0xCC, the value is a
                                        // little-endian 32-bit number from slot bytes 4..7, which
                                        // are the worst byte and the first three raw bytes. For
                                        // example, 10 27 00 00 gives 10000.
                                        case 0xC7:
                                            iValue = (uint)(OutParams.bBuffer[worstOffset] + (OutParams.bBuffer[worstOffset + 1] << 8) + (OutParams.bBuffer[worstOffset + 2] << 16) + (OutParams.bBuffer[worstOffset + 3] << 24));
                                            iWorst = 0;
                                            break;
                                        case 0xCB:
                                            iValue = (uint)(OutParams.bBuffer[worstOffset] + (OutParams.bBuffer[worstOffset + 1] << 8) + (OutParams.bBuffer[worstOffset + 2] << 16) + (OutParams.bBuffer[worstOffset + 3] << 24));
                                            iWorst = 0;
                                            break;
                                        case 0xCC:
                                            iValue = (uint)(OutParams.bBuffer[worstOffset] + (OutParams.bBuffer[worstOffset + 1] << 8) + (OutParams.bBuffer[worstOffset + 2] << 16) + (OutParams.bBuffer[worstOffset + 3] << 24));
                                            iWorst = 0;
                                            break;
                                        // For IDs 0xE5 and 0xE8, the value is a little-endian
                                        // 64-bit number from slot bytes 4..11, built as two 32-bit
                                        // halves with the upper half shifted left by 32.
                                        case 0xE5:
                                            iValue = (uint)(OutParams.bBuffer[worstOffset] + (OutParams.bBuffer[worstOffset + 1] << 8) + (OutParams.bBuffer[worstOffset + 2] << 16) + (OutParams.bBuffer[worstOffset + 3] << 24)) +
                                                            ((ulong)(uint)(OutParams.bBuffer[worstOffset + 4] + (OutParams.bBuffer[worstOffset + 5] << 8) + (OutParams.bBuffer[worstOffset + 6] << 16) + (OutParams.bBuffer[worstOffset + 7] << 24)) << 32);
                                            iWorst = 0;
                                            break;
                                        case 0xE8:
                                            iValue = (uint)(OutParams.bBuffer[worstOffset] + (OutParams.bBuffer[worstOffset + 1] << 8) + (OutParams.bBuffer[worstOffset + 2] << 16) + (OutParams.bBuffer[worstOffset + 3] << 24)) +
                                                           ((ulong)(uint)(OutParams.bBuffer[worstOffset + 4] + (OutParams.bBuffer[worstOffset + 5] << 8) + (OutParams.bBuffer[worstOffset + 6] << 16) + (OutParams.bBuffer[worstOffset + 7] << 24)) << 32);
                                            iWorst = 0;
                                            break;
                                    }
                                    // Worst and value are stored and the count advances for every
                                    // kept slot, so the list can never grow past the 40 slots
                                    // walked.
                                    DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iWorst = (ulong)iWorst;
                                    DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = iValue;
                                    DiskInfo[i].iSmartValueCSS += 1;
                                }
                            }
                            else if (DiskInfo[i].strModelName.Length > 7 && DiskInfo[i].strModelName.Substring(0, 1) == "C" && DiskInfo[i].strModelName.Substring(1, 1) == "S" &&
                                 DiskInfo[i].strModelName.Substring(2, 1) == "S" && DiskInfo[i].strModelName.Substring(7, 1) == "7")
                            {
                                // In this layout iAttribIndex is a byte offset in the reply, not a
                                // SMART ID. x * 255 + x equals x * 256, so this is a 16-bit value
                                // with byte 116 high and byte 115 low. For example, 115 = 0x10 and
                                // 116 = 0x02 give 528.
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 115;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[116] * 255ul + OutParams.bBuffer[116] + OutParams.bBuffer[115];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 362;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[362];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 363;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[363];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 364;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[365] * 255ul + OutParams.bBuffer[365] + OutParams.bBuffer[364];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 367;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[367];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 368;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[369] * 255ul + OutParams.bBuffer[369] + OutParams.bBuffer[368];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 370;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[370];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 372;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[372];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 373;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[373];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 374;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[374];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 396;
                                // Unlike the other pairs, the lower offset is the high byte here
                                // and at 398 and 401. For example, 396 = 0x01 and 397 = 0x2C give
                                // 300.
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[396] * 255ul + OutParams.bBuffer[396] + OutParams.bBuffer[397];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 398;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[398] * 255ul + OutParams.bBuffer[398] + OutParams.bBuffer[399];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 400;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[400];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 401;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[402] * 255ul + OutParams.bBuffer[402] + OutParams.bBuffer[401];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 406;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[406];
                                DiskInfo[i].iSmartValueCSS += 1;

                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribIndex = 511;
                                DiskInfo[i].mSmartInfoCSS[DiskInfo[i].iSmartValueCSS].iAttribValue = OutParams.bBuffer[511];
                                // This layout adds a fixed 16 entries, leaving 24 of the 40 slots
                                // unused.
                                DiskInfo[i].iSmartValueCSS += 1;
                            }

                            // Generic pass over the same slots for mSmartInfo, run for every
                            // model. It uses the same skip and bound rules, and takes the worst
                            // value from slot byte 4.
                            for (int j = 0; j < 40; j++)
                            {
                                if (2 + j * 12 + 5 >= OutParams.bBuffer.Length)
                                {
                                    break;
                                }
                                if (OutParams.bBuffer[2 + j * 12] == 0 || OutParams.bBuffer[2 + j * 12 + 3] == 0) continue;

                                DiskInfo[i].mSmartInfo[DiskInfo[i].iSmartValue].iAttribIndex = OutParams.bBuffer[2 + j * 12];
                                DiskInfo[i].mSmartInfo[DiskInfo[i].iSmartValue].iValue = OutParams.bBuffer[2 + j * 12 + 3];
                                DiskInfo[i].mSmartInfo[DiskInfo[i].iSmartValue].iWorst = OutParams.bBuffer[2 + j * 12 + 4];

                                ulong iAttribValue;
                                // The raw value is the six bytes at slot offsets 5..10 read
                                // little-endian, built from the most significant byte down. For
                                // example, raw 34 12 00 00 00 00 gives 0x1234 = 4660.
                                iAttribValue = OutParams.bBuffer[2 + j * 12 + 10];
                                iAttribValue = iAttribValue * 256 + OutParams.bBuffer[2 + j * 12 + 9];
                                iAttribValue = iAttribValue * 256 + OutParams.bBuffer[2 + j * 12 + 8];
                                iAttribValue = iAttribValue * 256 + OutParams.bBuffer[2 + j * 12 + 7];
                                iAttribValue = iAttribValue * 256 + OutParams.bBuffer[2 + j * 12 + 6];
                                iAttribValue = iAttribValue * 256 + OutParams.bBuffer[2 + j * 12 + 5];
                                DiskInfo[i].mSmartInfo[DiskInfo[i].iSmartValue].iAttribValue = iAttribValue;

                                DiskInfo[i].iSmartValue++;
                            }

                            //Get Threshold Value
                            InParams.irDriveRegs.bFeaturesReg = Win32Lib.Kernel.SMART_READ_ATTRIBUTE_THRESHOLDS;   //D1H

                            // Only the feature register changes for READ THRESHOLDS. The reply
                            // overwrites OutParams, which is why the vendor-area values and all
                            // attributes were copied out before this call.
                            InParams.cBufferSize = 512;

                            if (Win32Lib.Kernel.DeviceIoControl(
                                    hDevice,
                                    Win32Lib.Kernel.DFP_RECEIVE_DRIVE_DATA,
                                    ref InParams,
                                    (uint)Marshal.SizeOf(InParams),
                                    ref OutParams,
                                    (uint)Marshal.SizeOf(OutParams),
                                    ref cbBytesReturned,
                                    IntPtr.Zero) != 0)
                            {
                                // Threshold slots share the 12-byte layout, with the threshold in
                                // byte 1. A threshold is stored only when entry j of a list has
                                // the same nonzero ID as threshold slot j, so matching is by
                                // position on both sides.
                                for (int j = 0; j < 40; j++)
                                {
                                    if (2 + j * 12 + 5 >= OutParams.bBuffer.Length)
                                    {
                                        break;
                                    }

                                    if (DiskInfo[i].mSmartInfo[j].iAttribIndex == OutParams.bBuffer[2 + j * 12] && DiskInfo[i].mSmartInfo[j].iAttribIndex != 0)
                                    {
                                        DiskInfo[i].mSmartInfo[j].iThreshold = OutParams.bBuffer[2 + j * 12 + 1];
                                    }

                                    if (DiskInfo[i].mSmartInfoCSS[j].iAttribIndex == OutParams.bBuffer[2 + j * 12] && DiskInfo[i].mSmartInfoCSS[j].iAttribIndex != 0)
                                    {
                                        DiskInfo[i].mSmartInfoCSS[j].iThreshold = OutParams.bBuffer[2 + j * 12 + 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            //===Get PCIe SsdSmartInfo===
                            TStorageQueryWithBuffer resultWithBuffer = new TStorageQueryWithBuffer();
                            // Reached when the ATA SMART ioctl fails. It requests 512 bytes of
                            // NVMe log page 2 (SMART / Health Information) through the adapter
                            // protocol-specific query.
                            TStorageProtocolSpecificData storageProtocolSpecificData = new TStorageProtocolSpecificData();
                            resultWithBuffer.ProtocolSpecific.ProtocolType = TStroageProtocolType.ProtocolTypeNvme;
                            resultWithBuffer.ProtocolSpecific.DataType = (uint)TNVMeDataType.NVMeDataTypeLogPage;
                            resultWithBuffer.ProtocolSpecific.ProtocolDataRequestValue = 2;//SMART data
                            resultWithBuffer.ProtocolSpecific.ProtocolDataRequestSubValue = uint.MaxValue;
                            resultWithBuffer.ProtocolSpecific.ProtocolDataOffset = (uint)Marshal.SizeOf(storageProtocolSpecificData);
                            resultWithBuffer.ProtocolSpecific.ProtocolDataLength = 512;
                            resultWithBuffer.Query.PropertyId = TStoragePropertyId.StorageAdapterProtocolSpecificProperty;
                            resultWithBuffer.Query.QueryType = TStorageQueryType.PropertyStandardQuery;
                            uint dataSize = 0;
                            if (Win32Lib.Kernel.DeviceIoControl(
                                        hDevice,
                                        Win32Lib.Kernel.IOCTL_STORAGE_QUERY_PROPERTY,
                                        ref resultWithBuffer,
                                        (uint)Marshal.SizeOf(resultWithBuffer),
                                        ref resultWithBuffer,
                                        (uint)Marshal.SizeOf(resultWithBuffer),
                                        ref dataSize,
                                        IntPtr.Zero
                            ) != 0)
                            {
                                // Each call appends one entry to mSmartInfo in call order, with
                                // the field's start byte as iAttribIndex. The 29 calls fill
                                // entries 0..28 of the 40.
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 0, 0);//Critical Warning:byte0
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 1, 2);//Composite Temperature:byte1 byte2
                                // Entry iSmartValue - 1 is the composite temperature just added.
                                // The log reports it in Kelvin, so 273 is subtracted: 0x0141 = 321
                                // becomes 48.
                                DiskInfo[i].mSmartInfo[DiskInfo[i].iSmartValue - 1].iAttribValue -= 273;//Temperature
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 3, 3);//Available Spare:byte3
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 4, 4);//Available Spare Threshold:byte4
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 5, 5);//Percentage Used:byte5
                                // The 16-byte counters go through GetPCIeSmartValue, which keeps
                                // only their low eight bytes.
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 32, 47);//Data Unit Read:byte32~47
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 48, 63);//Data Unit Written:byte48~63
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 64, 79);//Host Read Commands:byte64~79
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 80, 95);//Host Write Commands:byte80~95
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 96, 111);//Controller Busy Time:byte96~111
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 112, 127);//Power Cycles:byte112~127
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 128, 143);//Power On Hours:byte128~143
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 144, 159);//Unsafe Shutdowns:byte144~159
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 160, 175);//Media and Data Integrity Errors:byte160~175
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 176, 191);//Number of Error Information Log Entries:byte176~191
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 192, 195);//Warning Composite Temperature Time:byte192~195
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 196, 199);//Critical Composite Temperature Time:byte196~199
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 200, 201);//Temperature Sensor 1 (°C):byte200~201
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 202, 203);//Temperature Sensor 2:byte202~203
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 204, 205);//Temperature Sensor 3:byte204~205
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 206, 207);//Temperature Sensor 4:byte206~207
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 208, 209);//Temperature Sensor 5:byte208~209
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 210, 211);//Temperature Sensor 6:byte210~211
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 212, 213);//Temperature Sensor 7:byte212~213
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 214, 215);//Temperature Sensor 8:byte214~215
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 216, 219);//Thermal Management Temperature 1 Transition Count:byte216~219
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 220, 223);//Thermal Management Temperature 2 Transition Count:byte220~223
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 224, 227);//Total Time For Thermal Management Temperature 1:byte224~227
                                GetPCIeSmartValue(ref resultWithBuffer.Buffer, ref DiskInfo, i, 228, 231);//Total Time For Thermal Management Temperature 2:byte228~231
                            }
                        }
                        // Reached on both the ATA and the NVMe branch once the handle opened.
                        Win32Lib.Kernel.CloseHandle(hDevice);
                    }
                }
                catch (Exception Err)
                {
                    // An exception ends only the current drive. It is logged and the loop
                    // continues, and the method still returns true.
                    Debug.Write("ClassCommon::SystemIoFunction::GetSmartTable:" + Err.Message);
                }
            }
            return true;
        }
        /**
        * description:PCIe Smart value from Buffer
        */
        static ulong GetPCIeSmartValue(ref byte[] Buffer, ref DISKINFO[] DiskInfo, int drive, int StartIndex, int EndIndex)
        {
            //Caclulate Property Value
            ulong Value = 0;
            // Reads Buffer[StartIndex..EndIndex] as a little-endian number. It starts at the last
            // byte and multiplies by 256 before adding each lower byte, so bytes 1..2 = 41 01 give
            // 0x0141 = 321. StartIndex must not exceed EndIndex. In unchecked arithmetic a field
            // longer than 8 bytes keeps only its lowest 8, because the higher bytes are shifted
            // out of the ulong.
            while (true)
            {
                Value *= 256;
                Value += Buffer[EndIndex];
                if (EndIndex == StartIndex) break;
                EndIndex--;
            }

            // The entry is appended at iSmartValue. NVMe fields have no normalized, worst or
            // threshold values, so those are 0, and the 40-entry array limits how many calls fit
            // for one drive.
            DiskInfo[drive].mSmartInfo[DiskInfo[drive].iSmartValue].iAttribIndex = StartIndex;//Attribute Index
            DiskInfo[drive].mSmartInfo[DiskInfo[drive].iSmartValue].iValue = 0;
            DiskInfo[drive].mSmartInfo[DiskInfo[drive].iSmartValue].iWorst = 0;
            DiskInfo[drive].mSmartInfo[DiskInfo[drive].iSmartValue].iThreshold = 0;
            DiskInfo[drive].mSmartInfo[DiskInfo[drive].iSmartValue].iAttribValue = Value;//Attribute Value
            DiskInfo[drive].iSmartValue++;

            return Value;
        }
        // 取命令硬盘LBA数据个数
        /*------------------------------------------
        参数说明：
         hDevice = Device
         AtACmdArry = 
         pBuffer = 
         size = 
         StrErrInfo = 
        返回：bool
         成功 = true
         失败 = false
        --------------------------------------------*/
        public static bool SendATACommand_DataOut(nint hDevice, ref byte[] AtACmdArry, ref byte[] pBuffer, UInt16 size, string StrErrInfo)
        {
            // Sends one ATA command that writes size bytes from pBuffer to the open device hDevice
            // via IOCTL_ATA_PASS_THROUGH_DIRECT, with the DATA_OUT flag in AtaFlags. AtACmdArry
            // supplies task-file bytes 0..6, so it needs at least seven elements. The return value
            // is the ioctl's success.
            const int ATA_FLAGS_DATA_OUT = 1 << 2;        // Data is Written to  the device on commands which have data transfer
            int iRet;
            UInt16 uTotalBuffSize;
            uint Status = 0;

            var AtaCmd = new Win32Lib.ATA_PASS_THROUGH_DIRECT();
            AtaCmd.Length = (UInt16)Marshal.SizeOf(AtaCmd);
            AtaCmd.AtaFlags = ATA_FLAGS_DATA_OUT;
            AtaCmd.DataTransferLength = size;
            // TimeOutValue is in seconds.
            AtaCmd.TimeOutValue = 30;
            // The buffer is pinned so the garbage collector cannot move it while the driver uses
            // its address. pin.Free() runs right after the call, before the result is examined.
            GCHandle pin = GCHandle.Alloc(pBuffer, GCHandleType.Pinned);
            AtaCmd.DataBuffer = pin.AddrOfPinnedObject();
            AtaCmd.CurrentTaskFile.Byte0Reg = AtACmdArry[0];
            AtaCmd.CurrentTaskFile.Byte1Reg = AtACmdArry[1];
            AtaCmd.CurrentTaskFile.Byte2Reg = AtACmdArry[2];
            AtaCmd.CurrentTaskFile.Byte3Reg = AtACmdArry[3];
            AtaCmd.CurrentTaskFile.Byte4Reg = AtACmdArry[4];
            AtaCmd.CurrentTaskFile.Byte5Reg = AtACmdArry[5];
            AtaCmd.CurrentTaskFile.Byte6Reg = AtACmdArry[6];

            uTotalBuffSize = (ushort)(AtaCmd.Length + size);
            iRet = Win32Lib.Kernel.DeviceIoControl(hDevice, Win32Lib.Kernel.IOCTL_ATA_PASS_THROUGH_DIRECT, ref AtaCmd, uTotalBuffSize, ref AtaCmd, uTotalBuffSize, ref Status, IntPtr.Zero);
            pin.Free();

            if (iRet == 0)
            {
                Status = AtaCmd.CurrentTaskFile.Byte7Reg;
                return false;
            }
            else
            {
                return true;
            }
        }
        /*取得DiskList对应名称,将信息写入到DiskInfo数组中
        参数说明：
         DiskInfo = 
        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool DeviceNameList(ref DISKINFO[] DiskInfo)
        {
            // Maps drive letters to physical drives. For each volume from C: on,
            // IOCTL_STORAGE_GET_DEVICE_NUMBER gives the physical drive number, which becomes the
            // DiskInfo index, and the volume's file system, label and letter are added there.
            // Values are appended rather than replaced, so running it twice without clearing these
            // fields lists every volume twice.
            string szFileName;
            uint cbBytesReturned = 0;
            for (int i = 0; i < 26; i++)
            {
                var hDevice = new IntPtr();
                Win32Lib.STORAGE_DEVICE_NUMBER sdn = new Win32Lib.STORAGE_DEVICE_NUMBER();
                szFileName = @"\\.\" + char.ConvertFromUtf32(67 + i) + ":";

                hDevice = Win32Lib.Kernel.CreateFile(szFileName,
                           Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                           Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                           0,
                           Win32Lib.Kernel.OPEN_EXISTING,
                           0,
                           0);

                if (hDevice.ToInt32() > 0)
                {
                    if (Win32Lib.Kernel.DeviceIoControl(hDevice,
                        Win32Lib.Kernel.IOCTL_STORAGE_GET_DEVICE_NUMBER,
                        0,
                        0,
                        ref sdn,
                        (uint)Marshal.SizeOf(sdn),
                        ref cbBytesReturned,
                        IntPtr.Zero) != 0)
                    {
                        // Casting to uint makes a negative device number fail the bound check too.
                        // Device type 2 is FILE_DEVICE_CD_ROM, so optical drives are left out.
                        if ((uint)sdn.DeviceNumber < DiskInfo.Length && sdn.DeviceType != 2)
                        {
                            uint nVolumeSerialNumber, nMaximumComponentLength, nFileSystemFlags;
                            StringBuilder lpVolumeNameBuffer = new StringBuilder(256);
                            StringBuilder lpFileSystemNameBuffer = new StringBuilder(256);

                            // GetVolumeInformation is given the volume root, with a trailing
                            // backslash this time.
                            szFileName = @"\\.\" + char.ConvertFromUtf32(67 + i) + ":\\";

                            if (Win32Lib.Kernel.GetVolumeInformation(szFileName,
                                 lpVolumeNameBuffer,
                                 (uint)(lpVolumeNameBuffer.Capacity - 1),
                                 out nVolumeSerialNumber,
                                 out nMaximumComponentLength,
                                 out nFileSystemFlags,
                                 lpFileSystemNameBuffer,
                                 (uint)(lpFileSystemNameBuffer.Capacity - 1)))
                            {
                                // The first volume on a disk sets the field, and later ones are
                                // appended after a comma. For example, D: (NTFS) then E: (FAT32)
                                // on disk 1 give "NTFS,FAT32". An empty name is recorded as "n/a".
                                if (DiskInfo[sdn.DeviceNumber].strFileSystem == null || DiskInfo[sdn.DeviceNumber].strFileSystem.Length <= 0)
                                {
                                    if (lpFileSystemNameBuffer.Length <= 0)
                                        DiskInfo[sdn.DeviceNumber].strFileSystem = "n/a";
                                    else
                                        DiskInfo[sdn.DeviceNumber].strFileSystem = lpFileSystemNameBuffer.ToString();
                                }
                                else
                                {
                                    if (lpFileSystemNameBuffer.Length <= 0)
                                        DiskInfo[sdn.DeviceNumber].strFileSystem = DiskInfo[sdn.DeviceNumber].strFileSystem + ",n/a";
                                    else
                                        DiskInfo[sdn.DeviceNumber].strFileSystem = DiskInfo[sdn.DeviceNumber].strFileSystem + "," + lpFileSystemNameBuffer.ToString();
                                }

                                //Name           
                                if (DiskInfo[sdn.DeviceNumber].strLabelName == null || DiskInfo[sdn.DeviceNumber].strLabelName.Length <= 0)
                                {
                                    if (lpVolumeNameBuffer.Length <= 0)
                                        DiskInfo[sdn.DeviceNumber].strLabelName = "n/a";
                                    else
                                        DiskInfo[sdn.DeviceNumber].strLabelName = lpVolumeNameBuffer.ToString();
                                }
                                else
                                {
                                    if (lpVolumeNameBuffer.Length <= 0)
                                        DiskInfo[sdn.DeviceNumber].strLabelName = DiskInfo[sdn.DeviceNumber].strLabelName + ",n/a";
                                    else
                                        DiskInfo[sdn.DeviceNumber].strLabelName = DiskInfo[sdn.DeviceNumber].strLabelName + "," + lpVolumeNameBuffer.ToString();
                                }
                            }
                            // The letter is added even when GetVolumeInformation fails, giving for
                            // example "D,E" for the disk above.
                            if (DiskInfo[sdn.DeviceNumber].strDriveName == null || DiskInfo[sdn.DeviceNumber].strDriveName.Length <= 0)
                                DiskInfo[sdn.DeviceNumber].strDriveName = char.ConvertFromUtf32(67 + i);
                            else
                                DiskInfo[sdn.DeviceNumber].strDriveName = DiskInfo[sdn.DeviceNumber].strDriveName + "," + char.ConvertFromUtf32(67 + i);
                        }
                    }
                    Win32Lib.Kernel.CloseHandle(hDevice);
                }
            }

            return true;
        }
        /// <summary>
        /// Packs the Windows CTL_CODE fields (device type &lt;&lt; 16, access &lt;&lt; 14, function
        /// &lt;&lt; 2, method) for device type 7, access 1, function 1 and method 0. The result is
        /// 0x74004.
        /// </summary>
        static int CTL_CODE()
        {
            return ((0x07) << 16) |
            ((0x01) << 14) |
            (0x001 << 2) |
            0;
        }
        /*通过设备ID获取硬盘信息  
        参数说明：
         DiskInfo = 
        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool GetRemovableDiskInfo(ref DISKINFO[] DiskInfo)
        {
            // GUID_DEVINTERFACE_DISK. Every present disk interface is enumerated. Those whose path
            // shows the usbstor enumerator get bus type, a serial from the path, and firmware and
            // model from the device descriptor. Results go to DiskInfo[device number], which lines
            // them up with the PhysicalDrive slots.
            Guid guid = new Guid("53f56307-b6bf-11d0-94f2-00a0c91efb8b");

            var DeviceInfoSet = Win32Lib.SetupApi.SetupDiGetClassDevs(ref guid,
                0,
                IntPtr.Zero,
                (int)Win32Lib.Common.DIGCF_PRESENT | (int)Win32Lib.Common.DIGCF_INTERFACEDEVICE);

            // An invalid device-information set comes back as -1, which this test rejects along
            // with 0.
            if (DeviceInfoSet.ToInt64() <= 0)
            {
                return false;
            }

            bool Continue = true;
            int MemberIndex = 0;

            while (Continue)
            {
                var DeviceInterfaceData = new Win32Lib.SetupApi.SP_DEVICE_INTERFACE_DATA();
                DeviceInterfaceData.cbSize = (uint)Marshal.SizeOf(DeviceInterfaceData);
                // Returns false once MemberIndex passes the last interface, which ends the loop.
                // The index advances on every pass, including passes whose detail call fails.
                Continue = Win32Lib.SetupApi.SetupDiEnumDeviceInterfaces(
                    DeviceInfoSet,
                    IntPtr.Zero,
                    ref guid,
                    (uint)MemberIndex,
                    ref DeviceInterfaceData);

                if (Continue)
                {
                    var DeviceInfoData = new Win32Lib.SetupApi.SP_DEVINFO_DATA();
                    DeviceInfoData.cbSize = (uint)Marshal.SizeOf(DeviceInfoData);
                    var DevicePathBuffer = new Win32Lib.SetupApi.SP_DEVICE_INTERFACE_DETAIL_DATA();

                    // SetupAPI checks cbSize against the native header size, which depends on
                    // bitness: 8 in a 64-bit process, and 4 plus one character (6 for Unicode) in
                    // a 32-bit one.
                    if (IntPtr.Size == 8)  //64Bit
                        DevicePathBuffer.cbSize = 8;
                    else
                        DevicePathBuffer.cbSize = (uint)(4 + Marshal.SystemDefaultCharSize);

                    uint outSize;
                    uint Size = 1024;

                    if (Win32Lib.SetupApi.SetupDiGetDeviceInterfaceDetail(
                        DeviceInfoSet,
                        ref DeviceInterfaceData,
                        ref DevicePathBuffer,
                        Size,
                        out outSize,
                        ref DeviceInfoData))
                    {
                        var hDevice = Win32Lib.Kernel.CreateFile(DevicePathBuffer.DevicePath,
                            Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                            Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                            0,
                            Win32Lib.Kernel.OPEN_EXISTING,
                            0,
                            0);

                        //USB devices
                        if (hDevice.ToInt32() > 0)
                        {
                            var sdn = new Win32Lib.STORAGE_DEVICE_NUMBER();
                            uint cbBytesReturned = 0;

                            if (Win32Lib.Kernel.DeviceIoControl(
                                hDevice,
                                Win32Lib.Kernel.IOCTL_STORAGE_GET_DEVICE_NUMBER,
                                0,
                                0,
                                ref sdn,
                                (uint)Marshal.SizeOf(sdn),
                                ref cbBytesReturned,
                                IntPtr.Zero) != 0)
                            {
                                // Interface paths begin with the four characters \\?\, so
                                // characters 4..10 hold the enumerator name. Only lowercase
                                // "usbstor" matches, and device numbers of 26 and above are
                                // ignored.
                                string enumeratorName = DevicePathBuffer.DevicePath.Substring(4, 7);

                                if (enumeratorName == "usbstor" && sdn.DeviceNumber < 26)
                                {
                                    DiskInfo[sdn.DeviceNumber].strDiskBusType = "USB";
                                    // The serial is the third '#'-separated part up to its first
                                    // '&', upper-cased, so a part "ab12cd34&0" gives "AB12CD34".
                                    // InitRemovableDiskList later matches USB serial descriptors
                                    // against this value.
                                    string[] pathParts = DevicePathBuffer.DevicePath.Split('#');
                                    if (pathParts.Length >= 3)
                                    {
                                        //STOR#RAWDISK&Ven_Prolific&Prod_sp_ATA_SATA_ATAPIBridge&Rev_1034la78#D0733233084A02C1&0#{53f56307-b6bf-11d0-94f2-00a0c91efb8b}
                                        DiskInfo[sdn.DeviceNumber].strSN = pathParts[2].Substring(0, pathParts[2].IndexOf('&')).ToUpper();
                                    }
                                    //獲得裝置VID/PID/Rev
                                    var Query = new Win32Lib.STORAGE_PROPERTY_QUERY();
                                    var dd = new Win32Lib.STORAGE_DEVICE_DESCRIPTOR();

                                    // Same standard device-property query as in
                                    // GetPhysicalDriveInfo, here read for its vendor, product and
                                    // revision strings.
                                    Query.PropertyId = 0;
                                    Query.QueryType = 0;
                                    if (Win32Lib.Kernel.DeviceIoControl(
                                        hDevice,
                                        Win32Lib.Kernel.IOCTL_STORAGE_QUERY_PROPERTY,
                                        ref Query,
                                        (uint)Marshal.SizeOf(Query),
                                        ref dd,
                                        (uint)Marshal.SizeOf(dd),
                                        ref cbBytesReturned,
                                        IntPtr.Zero) != 0)
                                    {
                                        string vendorId = "";
                                        string productName = "";
                                        string productRevision = "";
                                        // The driver's offsets count from the start of
                                        // STORAGE_DEVICE_DESCRIPTOR, whose fixed header is 36
                                        // bytes, so 36 is subtracted to index RawDeviceProperties;
                                        // an offset of 0 (no such string) reads as empty. Each
                                        // string ends at the first byte below 32, and that test
                                        // already covers NUL.
                                        byte[] propertyBytes = new byte[dd.RawDeviceProperties.Length];
                                        int j = 0;
                                        // Bytes are copied until the terminator, and only the
                                        // first j are decoded. For example, 'S','D',' ',0 gives j
                                        // = 3 and "SD" after Trim().
                                        for (int i1 = (int)dd.ProductIdOffset - 36; i1 >= 0 && i1 < dd.RawDeviceProperties.Length; i1++)
                                        {
                                            propertyBytes[j] = dd.RawDeviceProperties[i1];
                                            if (dd.RawDeviceProperties[i1] == 0 || dd.RawDeviceProperties[i1] < 32)
                                            {
                                                break;
                                            }
                                            j++;
                                        }//for
                                        productName = System.Text.Encoding.ASCII.GetString(propertyBytes, 0, j).Trim();

                                        propertyBytes = new byte[dd.RawDeviceProperties.Length];
                                        j = 0;
                                        for (int i1 = (int)dd.ProductRevisionOffset - 36; i1 >= 0 && i1 < dd.RawDeviceProperties.Length; i1++)
                                        {
                                            propertyBytes[j] = dd.RawDeviceProperties[i1];
                                            if (dd.RawDeviceProperties[i1] == 0 || dd.RawDeviceProperties[i1] < 32)
                                            {
                                                break;
                                            }
                                            j++;
                                        }//for
                                        productRevision = System.Text.Encoding.ASCII.GetString(propertyBytes, 0, j).Trim();

                                        propertyBytes = new byte[dd.RawDeviceProperties.Length];
                                        j = 0;
                                        for (int i1 = (int)dd.VendorIdOffset - 36; i1 >= 0 && i1 < dd.RawDeviceProperties.Length; i1++)
                                        {
                                            propertyBytes[j] = dd.RawDeviceProperties[i1];
                                            if (dd.RawDeviceProperties[i1] == 0 || dd.RawDeviceProperties[i1] < 32)
                                            {
                                                break;
                                            }
                                            j++;
                                        }//for
                                        // vendorId is read from VendorIdOffset and productRevision from
                                        // ProductRevisionOffset. The model therefore becomes
                                        // "vendor product", and the firmware field gets the
                                        // revision.
                                        vendorId = System.Text.Encoding.ASCII.GetString(propertyBytes, 0, j).Trim();

                                        DiskInfo[sdn.DeviceNumber].strFirmware = productRevision.Trim();
                                        if (vendorId != "")
                                            DiskInfo[sdn.DeviceNumber].strModelName = vendorId.Trim() + " " + productName.Trim();
                                        else
                                            DiskInfo[sdn.DeviceNumber].strModelName = productName.Trim();
                                    }
                                }//if usbstor
                            }
                        }
                        Win32Lib.Kernel.CloseHandle(hDevice);
                    }
                }
                MemberIndex++;
            }
            // The device-information set is released once, after the last interface.
            Win32Lib.SetupApi.SetupDiDestroyDeviceInfoList(DeviceInfoSet);
            return true;
        }
        public static bool InitRemovableDiskList(ref DISKINFO[] DiskInfo)
        {
            // Walks USB host controllers \\.\HCD0..15, opens each root hub, and reads the serial,
            // manufacturer and product string descriptors of every connected port. A serial equal
            // to a non-empty DiskInfo[z].strSN copies manufacturer, product, VID and PID into that
            // slot, so GetRemovableDiskInfo must run first to store the serials. Only root-hub
            // ports are visited, and no further hub is opened.
            string szFileName;
            uint cbBytesReturned = 0;
            for (int i = 0; i < 16; i++)
            {
                var UsbRootHubName = new Win32Lib.USB_ROOT_HUB_NAME();
                var UsbHcdDriverKeyName = new Win32Lib.USB_HCD_DRIVERKEY_NAME();
                szFileName = @"\\.\HCD" + i.ToString();

                var hHCDev = Win32Lib.Kernel.CreateFile(
                    szFileName,
                    Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                    Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                    0,
                    Win32Lib.Kernel.OPEN_EXISTING,
                    0,
                    0);

                // A controller number with no device fails to open and is skipped. Every later
                // early exit closes hHCDev before moving on.
                if (hHCDev.ToInt32() <= 0)
                {
                    continue;
                }

                //Get HCD Driver Key Name (2K,ME,XP)
                if (Win32Lib.Kernel.DeviceIoControl(
                    hHCDev,
                    Win32Lib.Kernel.IOCTL_USB_GET_HCD_DRIVERKEY_NAME,
                    0,
                    0,
                    ref UsbHcdDriverKeyName,
                    (uint)Marshal.SizeOf(UsbHcdDriverKeyName),
                    ref cbBytesReturned,
                    IntPtr.Zero) == 0)
                {
                    Win32Lib.Kernel.CloseHandle(hHCDev);
                    continue;
                }

                // An empty driver key name is treated like a failed call, as is an empty root hub
                // name below.
                if (UsbHcdDriverKeyName.DriverKeyName.Length <= 0)
                {
                    Win32Lib.Kernel.CloseHandle(hHCDev);
                    continue;
                }

                // Get Root Hub Name
                if (Win32Lib.Kernel.DeviceIoControl(
                    hHCDev,
                    Win32Lib.Kernel.IOCTL_USB_GET_ROOT_HUB_NAME,
                    0,
                    0,
                    ref UsbRootHubName,
                    (uint)Marshal.SizeOf(UsbRootHubName),
                    ref cbBytesReturned,
                    IntPtr.Zero) == 0)
                {
                    Win32Lib.Kernel.CloseHandle(hHCDev);
                    continue;
                }

                if (UsbRootHubName.RootHubName.Length <= 0)
                {
                    Win32Lib.Kernel.CloseHandle(hHCDev);
                    continue;
                }

                // Get The Device ID From The DeviceName
                var hHubDevice = Win32Lib.Kernel.CreateFile(
                        @"\\.\" + UsbRootHubName.RootHubName,
                        Win32Lib.Kernel.GENERIC_WRITE,
                        Win32Lib.Kernel.FILE_SHARE_WRITE,
                        0,
                        Win32Lib.Kernel.OPEN_EXISTING,
                        0,
                        0);

                // The root hub name is opened with \\.\ added in front. If that open fails, the
                // ports of this controller are not scanned.
                if (hHubDevice.ToInt32() > 0)
                {
                    var UsbNodeInformation = new Win32Lib.USB_NODE_INFORMATION();
                    if (Win32Lib.Kernel.DeviceIoControl(
                        hHubDevice,
                        Win32Lib.Kernel.IOCTL_USB_GET_NODE_INFORMATION,
                        0,
                        0,
                        ref UsbNodeInformation,
                        (uint)Marshal.SizeOf(UsbNodeInformation),
                        ref cbBytesReturned,
                        IntPtr.Zero) != 0)
                    {
                        //拔插磁碟機會改變連線號碼
                        //PortNunber 有幾個就跑幾次,共有幾個port
                        for (int j = 1; j <= UsbNodeInformation.HubInformation.HubDescriptor.bNumberOfPorts; j++)
                        {
                            // Port numbers start at 1 and run to bNumberOfPorts from the hub
                            // descriptor. The same structure carries the port number in and the
                            // connection data out.
                            var ConnectionInfo = new Win32Lib.USB_NODE_CONNECTION_INFORMATION();
                            ConnectionInfo.ConnectionIndex = j;
                            if (Win32Lib.Kernel.DeviceIoControl(
                                hHubDevice,
                                Win32Lib.Kernel.IOCTL_USB_GET_NODE_CONNECTION_INFORMATION,
                                ref ConnectionInfo,
                                (uint)Marshal.SizeOf(ConnectionInfo),
                                ref ConnectionInfo,
                                (uint)Marshal.SizeOf(ConnectionInfo),
                                ref cbBytesReturned,
                                IntPtr.Zero) != 0)
                            {
                                if (ConnectionInfo.ConnectionStatus == Win32Lib.USB_CONNECTION_STATUS.DeviceConnected)
                                {
                                    string szSerialNumber = "", szManufacturer = "", szProductName = "", szNumConfigurations = "";

                                    // Each descriptor index from the device descriptor is looked
                                    // up as a string. A failed lookup leaves the "" the variable
                                    // started with.
                                    GetStringDescriptor(hHubDevice, j, ConnectionInfo.DeviceDescriptor.iSerialNumber, ref szSerialNumber);
                                    GetStringDescriptor(hHubDevice, j, ConnectionInfo.DeviceDescriptor.iManufacturer, ref szManufacturer);
                                    GetStringDescriptor(hHubDevice, j, ConnectionInfo.DeviceDescriptor.iProduct, ref szProductName);
                                    GetStringDescriptor(hHubDevice, j, ConnectionInfo.DeviceDescriptor.bNumConfigurations, ref szNumConfigurations);

                                    // A device without a readable serial cannot be matched. The
                                    // comparison is exact and case-sensitive, and every slot with
                                    // an equal serial is updated; for example, idVendor 0x0781
                                    // becomes strVID "0781".
                                    if (szSerialNumber != "")
                                    {
                                        for (int z = 0; z < 26; z++)
                                        {
                                            if (DiskInfo[z].strSN != null && DiskInfo[z].strSN != "" && DiskInfo[z].strSN == szSerialNumber)
                                            {
                                                DiskInfo[z].strManufacturer = szManufacturer;
                                                DiskInfo[z].strProductName = szProductName;
                                                DiskInfo[z].strPID = ConnectionInfo.DeviceDescriptor.idProduct.ToString("X4");
                                                DiskInfo[z].strVID = ConnectionInfo.DeviceDescriptor.idVendor.ToString("X4");
                                            }
                                        }
                                    }

                                }
                            }
                        } //for
                    }
                }
                Win32Lib.Kernel.CloseHandle(hHubDevice);
                Win32Lib.Kernel.CloseHandle(hHCDev);
            }
            return true;
        }
        static void GetStringDescriptor(nint hHubDevice, int ConnectionIndex, byte DescriptorIndex, ref string buffer)
        {
            // Builds a USB_DESCRIPTOR_REQUEST in a 2048-byte unmanaged block and sends it through
            // IOCTL_USB_GET_DESCRIPTOR_FROM_NODE_CONNECTION on the hub. It then reads the string
            // descriptor that the reply places after the request header in the same block. buffer
            // changes only when the ioctl succeeds.
            var DescriptorRequest = new Win32Lib.USB_DESCRIPTOR_REQUEST();
            // With 2-byte characters this is 1024 zero characters, which StringToHGlobalAuto turns
            // into 2048 zeroed bytes, matching the lengths passed to the ioctl.
            string requestBuffer = new string('\0', 1024 * 2 / Marshal.SystemDefaultCharSize);
            uint cbBytesReturned = 0;
            DescriptorRequest.ConnectionIndex = ConnectionIndex;
            // The high byte 3 is the USB STRING descriptor type and the low byte is the index, so
            // index 2 gives 0x0302. wIndex carries the system default language ID, and wLength
            // limits the reply to 255 bytes.
            DescriptorRequest.SetupPacket.wValue = (short)((0x03 << 8) + DescriptorIndex);  //STRING Descriptor
            DescriptorRequest.SetupPacket.wIndex = Win32Lib.Kernel.GetSystemDefaultLangID();
            DescriptorRequest.SetupPacket.wLength = 255;

            IntPtr ptrRequest = Marshal.StringToHGlobalAuto(requestBuffer);
            Marshal.StructureToPtr(DescriptorRequest, ptrRequest, true);

            if (Win32Lib.Kernel.DeviceIoControl(
              hHubDevice,
              Win32Lib.Kernel.IOCTL_USB_GET_DESCRIPTOR_FROM_NODE_CONNECTION,
              ptrRequest,
              1024*2,
              ptrRequest,
              1024 * 2,
              ref cbBytesReturned,
              IntPtr.Zero) != 0)
            {

                // The descriptor follows the request header, so it is read at the header's
                // marshalled size from the start of the block.
                IntPtr ptrStringDesc = ptrRequest + Marshal.SizeOf(DescriptorRequest);
                var StringDesc = (Win32Lib.USB_STRING_DESCRIPTOR)Marshal.PtrToStructure(ptrStringDesc, typeof(Win32Lib.USB_STRING_DESCRIPTOR));
                buffer = StringDesc.bString;
            }
            // The block is freed whether or not the ioctl succeeded.
            Marshal.FreeHGlobal(ptrRequest);
        }
        /// <summary>
        /// Empty body with the completion-routine signature. The overlapped calls in this class
        /// pass IntPtr.Zero instead of a routine.
        /// </summary>
        static void callback(uint dwErrorCode, uint dwNumberOfBytesTransfered, ref Win32Lib.OVERLAPPED lpOverlapped)
        {
            //Do Nothing
        }
        /*打开数据归档文件 
        参数说明：
         disk = 文件名
         Physical = 模式
        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool InitReadWrite(int drive, bool Physical, bool Overlap)
        {
            // Opens the device for raw sector I/O into hRWDevice. Drive N is \\.\PhysicalDriveN
            // when Physical, otherwise volume C: plus N. Overlap adds FILE_FLAG_OVERLAPPED
            // (0x40000000) to write-through (0x80000000) and no-buffering (0x20000000), giving
            // 0xE0000000 instead of 0xA0000000. Later ReadLBA and WriteLBA calls should pass the
            // same Overlap value.
            string Devicename;

            if (Physical)
                Devicename = @"\\.\PhysicalDrive" + drive.ToString();
            else
                Devicename = @"\\.\" + char.ConvertFromUtf32(67 + drive) + ":"; //65 is A

            if (Overlap)
            {
                // With no buffering, transfers must cover whole sectors. ReadLBA and WriteLBA
                // build offsets from LBAs, so the dwLength passed to them must be a multiple of
                // 512.
                hRWDevice = Win32Lib.Kernel.CreateFile(Devicename,
                   Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                   Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                   0,
                   Win32Lib.Kernel.OPEN_EXISTING,
                   unchecked((int)0xE0000000),
                   0);
            }
            else
            {
                hRWDevice = Win32Lib.Kernel.CreateFile(Devicename,
                   Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                   Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                   0,
                   Win32Lib.Kernel.OPEN_EXISTING,
                   unchecked((int)0xA0000000),
                   0);
            }

            // A failed open leaves the invalid handle value in hRWDevice, which the ToInt32() <= 0
            // checks in ReadLBA and WriteLBA reject.
            if (hRWDevice.ToInt32() <= 0) return false;

            return true;
        }
        /*关闭数据归档文件 
        参数说明：

        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool CloseReadWrite()
        {
            // Closing and then zeroing the static handle makes later ReadLBA and WriteLBA calls
            // return false until InitReadWrite runs again.
            Win32Lib.Kernel.CloseHandle(hRWDevice);
            hRWDevice = new nint();
            return true;
        }
        /*转换LBA数据类型 
        参数说明：
         QuadPart = 原始LBA数据
        返回：
       类型转换后的LBA数据
        --------------------------------------------*/
        static Win32Lib.LARGE_INTEGER Large_Integer(long QuadPart)
        {
            // Splits a byte offset into low and high 32-bit halves for OVERLAPPED and
            // SetFilePointerEx. For example, 0x100000200 gives lowpart 0x200, and the masked high
            // part 0x100000000 modulo 0xFFFFFFFF is 1, so highpart is 1. Values up to 0xFFFFFFFF
            // go entirely into lowpart, and bits 60 and up are removed by the mask.
            Win32Lib.LARGE_INTEGER largeInteger = new Win32Lib.LARGE_INTEGER();

            //断点数据
            if (QuadPart > 0xffffffff)
            {
                largeInteger.lowpart = (UInt32)(QuadPart & 0xffffffff);

                long highPart = QuadPart & 0x0FFFFFFF00000000;
                highPart = highPart % 0xffffffff;
                largeInteger.highpart = (int)highPart;
            }
            else
            {
                largeInteger.highpart = 0;
                largeInteger.lowpart = (UInt32)QuadPart;
            }

            return largeInteger;
        }
        /*往硬盘写入数据
        参数说明：
         dwLBA = 写入LBA起始地址
         dwLength = 写入数据的长度
        pBuffer = 写入的数据
        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool WriteLBA(long dwLBA, long dwLength, byte[] pBuffer, bool Overlap)
        {
            // Writes dwLength bytes of pBuffer at sector dwLBA through hRWDevice. For example, LBA
            // 8388608 is byte 4294967296, which splits into lowpart 0 and highpart 1.
            Win32Lib.LARGE_INTEGER byteOffset = new Win32Lib.LARGE_INTEGER();
            Win32Lib.LARGE_INTEGER RealPointer = new Win32Lib.LARGE_INTEGER();

            // Returns false at once if InitReadWrite has not opened the device or CloseReadWrite
            // has already run.
            if (hRWDevice.ToInt32() <= 0)
                return false;

            byteOffset = Large_Integer(dwLBA * SECTOR_SIZE);

            try
            {
                if (Overlap)
                {
                    // In overlapped mode the offset travels in the OVERLAPPED structure instead of
                    // the file pointer. The code then waits up to 7 seconds on the device handle,
                    // and any result other than 0 (WAIT_OBJECT_0), such as a timeout, returns
                    // false.
                    var Ovl = new Win32Lib.OVERLAPPED();
                    Ovl.OffsetHigh = (uint)byteOffset.highpart;
                    Ovl.Offset = byteOffset.lowpart;

                    //写数据到指定的文件或输入／输出(I／O)设备的重叠操作
                    if (!Win32Lib.Kernel.WriteFileEx(
                        hRWDevice,
                        pBuffer,
                        (uint)dwLength,
                        ref Ovl,
                        IntPtr.Zero))
                        return false;

                    //HANDLE中等待重叠操作的完成
                    if (Win32Lib.Kernel.WaitForSingleObjectEx(
                        hRWDevice,
                        7000,
                        false) != 0)
                        return false;
                }
                else
                {
                    //当读写句柄改变时，原先的位置将丢失，需要重新设定文件指针
                    Win32Lib.Kernel.SetFilePointerEx(
                        hRWDevice,
                        byteOffset,
                        ref RealPointer,
                        /*文件指针的移动方法*/
                        Win32Lib.Kernel.FILE_BEGIN);

                    // In synchronous mode the file pointer was moved to the byte offset just
                    // above, and WriteFile writes from there. A result of 0 or less returns false.
                    ulong bytesWritten = 0;

                    //写数据到指定的文件或输入／输出(I／O)设备
                    if (Win32Lib.Kernel.WriteFile(hRWDevice,
                        pBuffer,
                        (uint)dwLength,
                        ref bytesWritten,
                        0) <= 0)
                        return false;
                }
            }
            catch (Exception Err)
            {
                // Any exception is logged with its full text and reported as false.
                Debug.Write("class common::WritePhysicalLBA: " + Err.ToString());
                return false;
            }
            return true;
        }
        /*从硬盘读取数据
        参数说明：
         dwLBA = 读取LBA起始地址
         dwLength = 读取数据的长度

        返回：
        pBuffer = 读取的数据
       成功 = true
       失败 = false
        --------------------------------------------*/
        public static bool ReadLBA(long dwLBA, long dwLength, ref byte[] pBuffer, bool Overlap)
        {
            // Mirror of WriteLBA for reads. pBuffer must hold at least dwLength bytes. For
            // example, LBA 0x40000 is byte 134217728 (0x8000000), below 4 GiB, so highpart stays
            // 0.
            Win32Lib.LARGE_INTEGER byteOffset = new Win32Lib.LARGE_INTEGER();
            Win32Lib.LARGE_INTEGER RealPointer = new Win32Lib.LARGE_INTEGER();

            if (hRWDevice.ToInt32() <= 0)
                return false;

            //(0x40000* 512)转換成"32位的LONG"格式             
            byteOffset = Large_Integer(dwLBA * SECTOR_SIZE);

            try
            {
                if (Overlap)
                {
                    // Same offset handling as WriteLBA, with a wait limit of 60000 ms instead of
                    // 7000.
                    var Ovl = new Win32Lib.OVERLAPPED();

                    Ovl.OffsetHigh = (uint)byteOffset.highpart;
                    Ovl.Offset = byteOffset.lowpart;

                    //读数据由文件或输入／输出(I/o)设备的重叠操作
                    if (!Win32Lib.Kernel.ReadFileEx(
                        hRWDevice,
                        pBuffer,
                        (uint)dwLength,
                        ref Ovl,
                        IntPtr.Zero))
                        return false;

                    //时间到或获得一个特定的对象
                    if (Win32Lib.Kernel.WaitForSingleObjectEx(
                        hRWDevice,
                        60000,  //读的时间中好可能会更长一些
                        false) != 0)
                        return false;
                }
                else
                {
                    Win32Lib.Kernel.SetFilePointerEx(
                    hRWDevice,
                    byteOffset,
                    ref RealPointer,
                    /*文件指针的移动方法*/
                    Win32Lib.Kernel.FILE_BEGIN);

                    ulong bytesRead = 0;
                    // The NativeOverlapped carries the same offset as the file pointer set above,
                    // so both name the same position.
                    var lpOverlapped = new NativeOverlapped(); //Overlaped
                    lpOverlapped.OffsetHigh = byteOffset.highpart;
                    lpOverlapped.OffsetLow = (Int32)byteOffset.lowpart;

                    //从文件中读出多个字节，并且从制定开始的地方读取数据
                    if (!Win32Lib.Kernel.ReadFile(
                    hRWDevice,
                    pBuffer,
                    (uint)dwLength,
                    out bytesRead,
                    ref lpOverlapped))
                        return false;
                }
            }
            catch (Exception Err)
            {
                Debug.Write("class common::ReadPhysicalLBA: " + Err.ToString());
                return false;
            }
            return true;
        }
        //获取最后出现的system错误原因码
        /*--------------------------------------------*/
        public static int GetLastError()
        {
            // Forwards to Win32Lib.Kernel.GetLastError. The methods above report failure only as
            // false, and this is how a caller can ask for a reason.
            return Win32Lib.Kernel.GetLastError();
        }
        public static void InitalWinIo()
        {
            // Must run before SetParallelPort, and CloseWinIo ends the session.
            ParallelPort.PortAccess.InitializeWinIo();
        }
        /// <summary>
        /// Sends value to the port through WinIo, which InitalWinIo must have set up.
        /// </summary>
        public static void SetParallelPort(uint value)
        {
            // LPT1's data port, one byte.
            ParallelPort.PortAccess.SetPortVal(0x378, value, 1);
        }
        public static void CloseWinIo()
        {
            ParallelPort.PortAccess.ShutdownWinIo();
        }
        /*打开数据归档文件 
        参数说明：
         disk = 文件名
         Physical = 模式
        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool OpenData(string diskname, bool CreateNew)
        {
            // CreateNew uses CREATE_NEW, which fails if the file exists, with no-buffering
            // (0x20000000). Otherwise an existing file is opened with write-through and
            // no-buffering (0xA0000000). Either way the handle goes to the static hRWData used by
            // ReadData and WriteData.
            if (CreateNew)
                hRWData = Win32Lib.Kernel.CreateFile(diskname,
                    Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                    Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                    0,
                    Win32Lib.Kernel.CREATE_NEW,
                    0x20000000,
                    0);

            else
                hRWData = Win32Lib.Kernel.CreateFile(diskname,
                        Win32Lib.Kernel.GENERIC_READ | Win32Lib.Kernel.GENERIC_WRITE,
                        Win32Lib.Kernel.FILE_SHARE_READ | Win32Lib.Kernel.FILE_SHARE_WRITE,
                        0,
                        Win32Lib.Kernel.OPEN_EXISTING,
                        unchecked((int)0xA0000000),
                        0);

            if (hRWData.ToInt32() <= 0) return false;
            return true;
        }
        /*关闭数据归档文件 
        参数说明：

        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static void CloseData()
        {
            // Same close-then-zero pattern as CloseReadWrite, applied to hRWData.
            Win32Lib.Kernel.CloseHandle(hRWData);
            hRWData = new nint();
        }
        /*往文件写入数据 
        参数说明：
         offset = 文件指针偏移起始位置
         dwLength = 数据长度
         pBuffer = 数据
        返回：bool
        成功 = true
        失败 = false
        --------------------------------------------*/
        public static bool WriteData(int offset, long dwLength, byte[] pBuffer)
        {
            // Writes dwLength bytes at a file offset given as an int, so only offsets up to
            // 2147483647 can be reached. offsetHigh 0 is the high half passed to SetFilePointer.
            uint offsetHigh = 0;
            ulong bytesWritten = 0;

            //当读写句柄改变时，原先的位置将丢失，需要重新设定文件指针
            Win32Lib.Kernel.SetFilePointer(
                hRWData,
               offset,
               ref offsetHigh,
               /*文件指针的移动方法*/
              /*位移量参照文件开头计算*/
              Win32Lib.Kernel.FILE_BEGIN);


            //write文件,把缓冲区内容写进指定文件中 
            if (Win32Lib.Kernel.WriteFile(hRWData,
                pBuffer,
                /*写入长度*/
                (uint)dwLength,
                ref bytesWritten,
                0) <= 0)
            {
                // The error code is read with Marshal.GetLastWin32Error right after the failing
                // write and logged before returning false.
                Debug.Write("ClassCommon::SystemIoFunction::WriteData" + Marshal.GetLastWin32Error());
                return false;
            }
            else
            {
                //时间到或获得一个特定的对象
                if (Win32Lib.Kernel.WaitForSingleObjectEx(
                     hRWData,
                     5000,
                     false) != 0)
                    return false;
            }
            return true;
        }
        /*从文件读取数据 
        参数说明：
         dwLBA = 文件指针偏移起始位置
         dwLength = 读取数据长度

        返回：
         pBuffer = 数据
         bool
         成功 = true
         失败 = false
        --------------------------------------------*/
        public static bool ReadData(int offset, long dwLength, ref byte[] pBuffer)
        {
            // Reads dwLength bytes into pBuffer after moving the file pointer to offset. Success
            // also requires the wait on hRWData to return 0 within 5 seconds.
            var lpOverlapped = new NativeOverlapped(); //Overlaped 
            uint offsetHigh = 0;
            ulong bytesRead = 0;

            //当读写句柄改变时，原先的位置将丢失，需要重新设定文件指针
            Win32Lib.Kernel.SetFilePointer(
                hRWData,
                offset,
                ref offsetHigh,
                /*文件指针的移动方法*/
              /*位移量参照文件开头计算*/
               Win32Lib.Kernel.FILE_BEGIN);

            if (!Win32Lib.Kernel.ReadFile(
                hRWData,
                pBuffer,
                (uint)dwLength,
                out bytesRead,
                ref lpOverlapped))
            {
                Debug.Write("error");
                return false;
            }
            else
            {
                //时间到或获得一个特定的对象
                if (Win32Lib.Kernel.WaitForSingleObjectEx(
                     hRWData,
                     5000,
                     false) != 0)
                    return false;
            }
            return true;
        }

        #endregion /* DISK Stage */
    }
}
