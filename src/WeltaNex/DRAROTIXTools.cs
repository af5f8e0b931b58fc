using System;
using System.IO;
using System.Windows.Forms;

namespace WeltaNex
{
    public delegate void TestEvent_Finish(int nCode, int nErrCount, string sInfo);
    public delegate void TestEvent_Progress(int nCode, string sInfo);
    public delegate void TestEvent_SavePic(int nCode, string sPhase);
    public delegate void TestEvent_StartPowerCycle(int nCode, string sInfo);
    public delegate void TestEvent_MRWFinish(int nNumber, int nStatus, string sInfo);
    public delegate void TestEvent_LBARW(int nCode, string sInfo, byte[] data);

    public partial class DRAROTIXTools : Form
    {
        public static uint[] Smart_InitialInvalidBlock = new uint[26];
        public static uint[] Smart_SpareBlock = new uint[26];
        public static uint[] Smart_AverageEraseCount = new uint[26];

        /// <summary>
        /// Settings of WeltaNex.ini beside the exe; iDriveList is the PhysicalDrive number that
        /// every tab works on.
        /// </summary>
        internal CONFIG config = new CONFIG();
        internal string sConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WeltaNex.ini");
        internal ScanDevice scanDevice;
        internal string sOS, sCPU, sChipset, sTotalMemory, sAvailMemory;

        public DRAROTIXTools()
        {
            InitializeComponent();
        }

        private void DRAROTIXTools_Load(object sender, EventArgs e)
        {
            SystemIoFunction.InitalWinIo();
            // A missing file reads every key as empty, which leaves the defaults.
            config.LoadConfigFile(sConfigFile);

            UseTool.GetComputerInfo computer = new UseTool.GetComputerInfo();
            sOS = Environment.OSVersion.ToString();
            sCPU = computer.GetCpuInfo();
            sChipset = computer.GetChipset();
            computer.GetMemoryInfo(ref sTotalMemory, ref sAvailMemory);
            lbl_Platform.Text = "OS: " + sOS + "\nCPU: " + sCPU + "\nChipset: " + sChipset +
                "\nMemory: " + sTotalMemory + " total, " + sAvailMemory + " available";

            ScanDrives();
        }

        private void DRAROTIXTools_FormClosing(object sender, FormClosingEventArgs e)
        {
            SystemIoFunction.CloseWinIo();
        }

        private void btn_Rescan_Click(object sender, EventArgs e)
        {
            ScanDrives();
        }

        private void btn_RefreshSmart_Click(object sender, EventArgs e)
        {
            scanDevice.ScanSMARTTable();
            if (listView_Drive.SelectedItems.Count > 0) ShowDevice();
        }

        /// <summary>
        /// Scans with a fresh ScanDevice and lists the drives found. The drive of iDriveList is
        /// selected again when it was found, else the first one.
        /// </summary>
        internal void ScanDrives()
        {
            scanDevice = new ScanDevice();
            scanDevice.StartScanDevice();
            listView_Drive.Items.Clear();
            listView_Info.Items.Clear();
            listView_Smart.Items.Clear();
            ListViewItem select = null;
            for (int i = 0; i < 26; i++)
            {
                if (!scanDevice.DiskState[i]) continue;
                ListViewItem item = listView_Drive.Items.Add("PhysicalDrive" + i);
                item.Tag = i;
                item.SubItems.Add(Cut(scanDevice.DiskInfo[i].strModelName));
                item.SubItems.Add(Cut(scanDevice.DiskInfo[i].strCapacity));
                item.SubItems.Add(Cut(scanDevice.DiskInfo[i].strDriveName));
                if (select == null || i == config.iDriveList) select = item;
            }
            if (select != null) select.Selected = true;
        }

        private void listView_Drive_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised when the old item is deselected, with nothing selected.
            if (listView_Drive.SelectedItems.Count == 0) return;
            config.iDriveList = (int)listView_Drive.SelectedItems[0].Tag;
            ShowDevice();
        }

        /// <summary>
        /// Shows the identity and SMART table of drive iDriveList from the last scan.
        /// </summary>
        internal void ShowDevice()
        {
            int i = config.iDriveList;
            SystemIoFunction.DISKINFO info = scanDevice.DiskInfo[i];
            string[] names = { "Model", "Serial", "Firmware", "Capacity", "LBA", "CHS", "Disk type", "Bus type",
                "Letters", "Label", "File system", "PIO", "UDMA", "SMART", "HPA", "Security", "CFA",
                "Manufacturer", "VID", "PID", "Product", "Initial invalid blocks", "Spare blocks", "Average erase count" };
            string[] values = { info.strModelName, info.strSN, info.strFirmware, info.strCapacity, info.strLBA, info.strCHS,
                info.strDiskType, info.strDiskBusType, info.strDriveName, info.strLabelName, info.strFileSystem,
                info.strPIOMode, info.strUDMAMode, info.strSMART, info.strHPA, info.strSecurity, info.strCFA,
                info.strManufacturer, info.strVID, info.strPID, info.strProductName, Smart_InitialInvalidBlock[i].ToString(),
                Smart_SpareBlock[i].ToString(), Smart_AverageEraseCount[i].ToString() };
            listView_Info.Items.Clear();
            for (int j = 0; j < names.Length; j++)
                listView_Info.Items.Add(names[j]).SubItems.Add(Cut(values[j]));

            int count;
            SystemIoFunction.SMARTINFO[] smart = SmartList(info, out count);
            listView_Smart.Items.Clear();
            for (int j = 0; j < count; j++)
            {
                ListViewItem item = listView_Smart.Items.Add(smart[j].iAttribIndex.ToString());
                item.SubItems.Add(SmartName(info, smart[j].iAttribIndex));
                item.SubItems.Add(smart[j].iValue.ToString());
                item.SubItems.Add(smart[j].iWorst.ToString());
                item.SubItems.Add(smart[j].iThreshold.ToString());
                item.SubItems.Add(smart[j].iAttribValue.ToString());
            }
        }

        /// <summary>
        /// The name of SMART entry index (an attribute id, or a log offset on PCIe) in the table
        /// of the drive's controller family.
        /// </summary>
        internal static string SmartName(SystemIoFunction.DISKINFO info, int index)
        {
            SmartTable table = new SmartTable();
            if (info.strDiskBusType == "PCIe") return table.GetSmartTable_PCIe_SMI2260(index);
            if (CssFamily(info) == '4') return table.GetSmartTable_CSS_HyperStone(index);
            if (CssFamily(info) == '7') return table.GetSmartTable_CSS_SiliconMotion(index);
            if ((info.strDiskType ?? "").StartsWith("CompactFlash")) return table.GetSmartTable_ECF_HyperStone(index);
            return table.GetSmartTable(index);
        }

        /// <summary>
        /// The SMART entries shown: mSmartInfoCSS for a CSS HyperStone drive, else mSmartInfo.
        /// </summary>
        internal static SystemIoFunction.SMARTINFO[] SmartList(SystemIoFunction.DISKINFO info, out int count)
        {
            bool css = info.strDiskBusType != "PCIe" && CssFamily(info) == '4';
            count = css ? info.iSmartValueCSS : info.iSmartValue;
            return css ? info.mSmartInfoCSS : info.mSmartInfo;
        }

        /// <summary>
        /// The 8th character of a model starting "CSS" ('4' HyperStone, '7' SiliconMotion), else ' '.
        /// </summary>
        static char CssFamily(SystemIoFunction.DISKINFO info)
        {
            string model = info.strModelName ?? "";
            return model.StartsWith("CSS") && model.Length > 7 ? model[7] : ' ';
        }

        /// <summary>
        /// Cuts trailing NULs and spaces for display; DiskInfo keeps its strings as read.
        /// </summary>
        static string Cut(string s)
        {
            return (s ?? "").TrimEnd('\0', ' ');
        }
    }
}
