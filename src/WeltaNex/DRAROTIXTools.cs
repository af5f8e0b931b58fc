/*
 * Runs the WeltaNex main window: it scans the physical drives, shows each drive's identity and
 * SMART table, and drives four worker threads: the Test tab's ReadWriteThread, the file speed
 * test, the multi-file read/write loop and sector reads and writes. Every tab works on
 * config.iDriveList, which the drive list's selection keeps up to date. Worker events arrive off
 * the UI thread, so handlers copy values there and post window changes with BeginInvoke. A test
 * run fills a TESTLOG header, logs each phase and the result, then calls CheckAlarms, which
 * compares SMART values to the Alarm tab's limits and can raise a message box or send a mail.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TestThread;

namespace WeltaNex
{
    /// <summary>
    /// The event signatures that the worker threads raise and this form handles. nCode is the
    /// status or result code of the raising thread.
    /// </summary>
    public delegate void TestEvent_Finish(int nCode, int nErrCount, string sInfo);
    public delegate void TestEvent_Progress(int nCode, string sInfo);
    public delegate void TestEvent_SavePic(int nCode, string sPhase);
    public delegate void TestEvent_StartPowerCycle(int nCode, string sInfo);
    public delegate void TestEvent_MRWFinish(int nNumber, int nStatus, string sInfo);
    public delegate void TestEvent_LBARW(int nCode, string sInfo, byte[] data);

    public partial class DRAROTIXTools : Form
    {
        /// <summary>
        /// One slot per PhysicalDrive number 0 to 25, the same range the scan loop walks.
        /// ShowDevice shows slot iDriveList of each array.
        /// </summary>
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
        /// <summary>
        /// Set once on Load and copied into every test report's header.
        /// </summary>
        internal string sOS, sCPU, sChipset, sTotalMemory, sAvailMemory;
        internal SystemReadWriteThread speedTest;
        internal MultiReadWriteThread multiTest;
        /// <summary>
        /// The alarm texts found by the last CheckAlarms; empty when there were none.
        /// </summary>
        internal List<string> alarms = new List<string>();

        /// <summary>
        /// The run of the Test tab: its report, model and thread; sPhaseInfo is the phase in progress.
        /// </summary>
        internal TESTLOG testlog;
        internal ReadWriteModel rwModel;
        internal ReadWriteThread rwThread;
        string sPhaseInfo;

        /// <summary>
        /// The modes of ReadWriteThread.Proc_Thread and Proc_Thread_PowerCycle, in SelectMod order.
        /// </summary>
        static readonly string[] TestModes = { "Sequential Write -> Sequential Read", "Sequential Write/Read",
            "Random Write -> Random Read", "Random Write/Read", "Random Mode : Full", "Data Erase and Check(SMCrypto-level2)",
            "Data Write -> Data Read", "Sequential Read Only", "Sequential Write Only", "Random Read Only", "Random Write Only",
            "Add latest rule" };
        static readonly string[] PowerCycleModes = { "Sequential Write -> power OFF/ON -> Sequential Read",
            "Sequential Write/Read -> power OFF/ON -> Sequential Read", "Random Write -> power OFF/ON -> Random Read",
            "Random Write/Read -> power OFF/ON -> Random Read", "Data Erase and Check" };

        public DRAROTIXTools()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ReadTestSettings runs before the file is loaded, so config starts from the values the
        /// designer put in the Test tab's boxes. LoadConfigFile then replaces them, and
        /// ShowTestSettings writes the result back to the boxes.
        /// </summary>
        private void DRAROTIXTools_Load(object sender, EventArgs e)
        {
            SystemIoFunction.InitalWinIo();
            // A missing file reads every key as empty, which leaves the defaults (the Test tab's).
            ReadTestSettings();
            config.LoadConfigFile(sConfigFile);
            ShowTestSettings();
            ShowAlarm();

            UseTool.GetComputerInfo computer = new UseTool.GetComputerInfo();
            sOS = Environment.OSVersion.ToString();
            sCPU = computer.GetCpuInfo();
            sChipset = computer.GetChipset();
            computer.GetMemoryInfo(ref sTotalMemory, ref sAvailMemory);
            lbl_Platform.Text = "OS: " + sOS + "\nCPU: " + sCPU + "\nChipset: " + sChipset +
                "\nMemory: " + sTotalMemory + " total, " + sAvailMemory + " available";

            // The scan comes last so that the selection it makes sees the iDriveList loaded from
            // the ini.
            ScanDrives();
        }

        private void DRAROTIXTools_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tests still running are stopped; a power cycle in progress runs out, as Stop leaves it.
            if (rwThread != null) rwThread.Stop();
            if (speedTest != null) speedTest.Stop();
            if (multiTest != null) multiTest.Stop();
            // Runs after the Stop calls so the worker threads are stopped before WinIo closes.
            SystemIoFunction.CloseWinIo();
        }

        private void btn_Rescan_Click(object sender, EventArgs e)
        {
            ScanDrives();
        }

        private void btn_RefreshSmart_Click(object sender, EventArgs e)
        {
            // Re-reads the SMART tables of the existing scan without rebuilding the drive list.
            scanDevice.ScanSMARTTable();
            if (listView_Drive.SelectedItems.Count > 0) ShowDevice();
            // Runs the alarm check on every refresh, with no failed test and no report to attach.
            CheckAlarms(false, null);
        }

        /// <summary>
        /// Scans with a fresh ScanDevice and lists the drives found. The drive of iDriveList is
        /// selected again when it was found, else the first one.
        /// </summary>
        internal void ScanDrives()
        {
            // A new ScanDevice replaces the old one, so DiskInfo always reflects this scan.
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
                // The first drive found is kept unless a later one matches iDriveList. With drives
                // 0, 2 and 3 and iDriveList 2, drive 2 is selected; with iDriveList 5, drive 0 is
                // selected.
                if (select == null || i == config.iDriveList) select = item;
            }
            // Selecting raises SelectedIndexChanged, which sets iDriveList and fills the other
            // lists. When no drive is found, nothing is selected and iDriveList keeps its old
            // value.
            if (select != null) select.Selected = true;
        }

        private void listView_Drive_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised when the old item is deselected, with nothing selected.
            if (listView_Drive.SelectedItems.Count == 0) return;
            // Tag is the int drive number that ScanDrives stored.
            config.iDriveList = (int)listView_Drive.SelectedItems[0].Tag;
            ShowDevice();
            // Each change of drive overwrites the End LBA box with that drive's LBA count.
            textBox_EndLBA.Text = Cut(scanDevice.DiskInfo[config.iDriveList].strLBA);
            ShowLetters();
        }

        /// <summary>
        /// Lists the letters of drive iDriveList on the Speed and Multi R/W tabs and names the drive
        /// on the Sector tab.
        /// </summary>
        void ShowLetters()
        {
            // strDriveName holds the letters separated by commas. RemoveEmptyEntries means a drive
            // with no letters gives an empty array, so both boxes are left empty with no
            // selection.
            string[] letters = Cut(scanDevice.DiskInfo[config.iDriveList].strDriveName).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (ComboBox box in new ComboBox[] { cmb_SpeedDrive, cmb_MultiDrive })
            {
                box.Items.Clear();
                box.Items.AddRange(letters);
                if (letters.Length > 0) box.SelectedIndex = 0;
            }
            lbl_SectorDrive.Text = "PhysicalDrive" + config.iDriveList;
        }

        /// <summary>
        /// Shows the identity and SMART table of drive iDriveList from the last scan.
        /// </summary>
        internal void ShowDevice()
        {
            int i = config.iDriveList;
            SystemIoFunction.DISKINFO info = scanDevice.DiskInfo[i];
            // names and values are parallel arrays of 24 entries each. The loop below indexes
            // values by names.Length, so adding a row to one array means adding it to the other at
            // the same position.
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
            // count, not the array length, bounds the rows, so only the valid entries are shown.
            SystemIoFunction.SMARTINFO[] smart = SmartList(info, out count);
            listView_Smart.Items.Clear();
            for (int j = 0; j < count; j++)
            {
                // Columns: entry id, name from the controller family's table, current value, worst
                // value, threshold, raw value.
                ListViewItem item = listView_Smart.Items.Add(smart[j].iAttribIndex.ToString());
                item.SubItems.Add(SmartName(info, smart[j].iAttribIndex));
                item.SubItems.Add(smart[j].iValue.ToString());
                item.SubItems.Add(smart[j].iWorst.ToString());
                item.SubItems.Add(smart[j].iThreshold.ToString());
                item.SubItems.Add(smart[j].iAttribValue.ToString());
            }
        }

        /// <summary>
        /// Shows the test settings of config on the Test tab.
        /// </summary>
        void ShowTestSettings()
        {
            checkBox_PowerCycle.Checked = config.bPowerCycle;
            // Rebuilds the mode list for the power-cycle choice before the mode index is restored.
            // The handler clears the list and selects index 0, so running it after the restore
            // would lose the saved mode.
            checkBox_PowerCycle_CheckedChanged(null, null);
            // A saved index outside the current list leaves index 0. For example, mode 7 with the
            // five power-cycle modes shown stays at 0.
            if (config.iTestMode >= 0 && config.iTestMode < comboBox_TestMode.Items.Count)
                comboBox_TestMode.SelectedIndex = config.iTestMode;
            textBox_Loop.Text = config.iLoop.ToString();
            textBox_TestTime.Text = config.iTestTime.ToString();
            textBox_StartLBA.Text = config.sStartLBA;
            textBox_EndLBA.Text = config.sEndLBA;
            textBox_LBAStep.Text = config.sLBAStep;
            checkBox_RandomSize.Checked = config.bRandomSize;
            checkBox_LLF.Checked = config.bExecuteLLF;
            textBox_FormatData.Text = config.iFormatData.ToString();
            textBox_PowerPin.Text = config.iPowerPin.ToString();
            // Any off mode other than 1 is shown as the first entry.
            comboBox_PowerOffMode.SelectedIndex = config.iPowerOffMode == 1 ? 1 : 0;
            textBox_PowerOffTime.Text = config.iPowerOffTime.ToString();
            checkBox_AutoPicture.Checked = config.bAutoPicture;
        }

        /// <summary>
        /// Copies the Test tab into config. A number that does not parse is named on the status
        /// line, config is left as it was and false is returned.
        /// </summary>
        bool ReadTestSettings()
        {
            int loop, time, pin, offTime;
            long lba;
            byte data;
            // Every box is checked before config is touched, so a bad box changes nothing. When
            // several boxes fail, the last one checked is named; for example, a bad Loop count and
            // a bad Off time report "Off time".
            string bad = null;
            if (!int.TryParse(textBox_Loop.Text, out loop)) bad = "Loop count";
            if (!int.TryParse(textBox_TestTime.Text, out time)) bad = "Test time";
            // The three LBA boxes are parsed only to validate them. config keeps them as text, and
            // StartTest parses them again.
            if (!long.TryParse(textBox_StartLBA.Text, out lba)) bad = "Start LBA";
            if (!long.TryParse(textBox_EndLBA.Text, out lba)) bad = "End LBA";
            if (!long.TryParse(textBox_LBAStep.Text, out lba)) bad = "LBA step";
            // Format data must fit a byte, 0 to 255.
            if (!byte.TryParse(textBox_FormatData.Text, out data)) bad = "Format data";
            if (!int.TryParse(textBox_PowerPin.Text, out pin)) bad = "Power pin value";
            if (!int.TryParse(textBox_PowerOffTime.Text, out offTime)) bad = "Off time";
            if (bad != null)
            {
                lbl_Status.Text = bad + " is not a number: nothing saved or started.";
                return false;
            }
            config.iTestMode = comboBox_TestMode.SelectedIndex;
            // Both the index and the shown text are kept. The text names the mode in the report.
            config.sTestModeList = comboBox_TestMode.Text;
            config.iLoop = loop;
            config.iTestTime = time;
            config.sStartLBA = textBox_StartLBA.Text;
            config.sEndLBA = textBox_EndLBA.Text;
            config.sLBAStep = textBox_LBAStep.Text;
            config.bRandomSize = checkBox_RandomSize.Checked;
            config.bExecuteLLF = checkBox_LLF.Checked;
            config.iFormatData = data;
            config.bPowerCycle = checkBox_PowerCycle.Checked;
            config.iPowerPin = pin;
            config.iPowerOffMode = comboBox_PowerOffMode.SelectedIndex;
            config.iPowerOffTime = offTime;
            config.bAutoPicture = checkBox_AutoPicture.Checked;
            return true;
        }

        private void checkBox_PowerCycle_CheckedChanged(object sender, EventArgs e)
        {
            comboBox_TestMode.Items.Clear();
            comboBox_TestMode.Items.AddRange(checkBox_PowerCycle.Checked ? PowerCycleModes : TestModes);
            // Each toggle resets the mode to the first entry of the new list, because the indices
            // of the two lists mean different modes.
            comboBox_TestMode.SelectedIndex = 0;
        }

        private void btn_SaveSettings_Click(object sender, EventArgs e)
        {
            if (!ReadTestSettings()) return;
            config.SaveConfigFile(sConfigFile);
            lbl_Status.Text = "Settings saved.";
        }

        private void btn_Start_Click(object sender, EventArgs e)
        {
            StartTest();
        }

        private void btn_Stop_Click(object sender, EventArgs e)
        {
            // A power cycle in progress is left to run out, so the drive gets its power back.
            if (rwThread != null) rwThread.Stop();
            timer_Test.Stop();
            lbl_Status.Text = "Stopped.";
            btn_Start.Enabled = true;
        }

        /// <summary>
        /// What Start does: saves the settings, fills the report's header values and starts a
        /// ReadWriteThread on drive iDriveList. False, with the reason on the status line, when a
        /// setting is refused or the thread does not start.
        /// </summary>
        internal bool StartTest()
        {
            if (!ReadTestSettings()) return false;
            SystemIoFunction.DISKINFO info = scanDevice.DiskInfo[config.iDriveList];
            string letters = Cut(info.strDriveName);
            // A logical-drive test needs a letter, which comes from the first character of the
            // trimmed letter list.
            if (checkBox_LogicalDrive.Checked && letters == "")
            {
                lbl_Status.Text = "The drive has no letter to test as a logical drive.";
                return false;
            }
            // Settings are saved before the thread starts, so they are kept even when the start
            // fails.
            config.SaveConfigFile(sConfigFile);

            DateTime now = DateTime.Now;
            testlog = new TESTLOG();
            // The report is named from its start time to the second.
            testlog.FileName = now.ToString("yyyyMMdd_HHmmss") + ".html";
            testlog.ReportTitle = "WeltaNex ";
            testlog.ModelName = Cut(info.strModelName);
            testlog.SN = Cut(info.strSN);
            testlog.DiskType = Cut(info.strDiskType);
            testlog.LBA = Cut(info.strLBA);
            testlog.Capacity = Cut(info.strCapacity);
            testlog.CFCard = Cut(info.strCFA);
            testlog.Firmware = Cut(info.strFirmware);
            testlog.Label = Cut(info.strLabelName);
            testlog.FileSystem = Cut(info.strFileSystem);
            testlog.Security = Cut(info.strSecurity);
            testlog.VID = Cut(info.strVID);
            testlog.PID = Cut(info.strPID);
            testlog.Manufacture = Cut(info.strManufacturer);
            testlog.Speed = Cut(info.strUSBSpeed);
            testlog.SMART = Cut(info.strSMART);
            testlog.HPA = Cut(info.strHPA);
            testlog.UDMA = Cut(info.strUDMAMode);
            testlog.PIO = Cut(info.strPIOMode);
            testlog.OStype = sOS;
            testlog.CPU = sCPU;
            testlog.Chipset = sChipset;
            testlog.PhysicalMemory = sTotalMemory;
            testlog.PhysicalMemoryAvailable = sAvailMemory;
            // letters[0] is the first character of the letter list, for example 'E' from "E,F".
            testlog.TestMode = config.sTestModeList + (checkBox_LogicalDrive.Checked ? " (logical drive " + letters[0] + ":)" : "");
            testlog.TestLoop = config.iLoop.ToString();
            testlog.PowerPin = config.bPowerCycle ? config.iPowerPin.ToString() : "No power cycle";
            testlog.TestRange = config.sStartLBA + " - " + config.sEndLBA;
            testlog.DataSize = config.sLBAStep + " sectors" + (config.bRandomSize ? ", random size" : "");
            testlog.TestTime = config.iTestTime + " hours";
            testlog.PowerOfftime = config.iPowerOffMode == 1 ? "Random" : config.iPowerOffTime + " sec.";
            testlog.ExecuteLLF = config.bExecuteLLF ? "Yes, data " + config.iFormatData : "No";
            testlog.StartTime = now.ToString();
            // The drive counts as removable only when its bus type is exactly "USB".
            testlog.bRemovable = info.strDiskBusType == "USB";

            rwModel = new ReadWriteModel();
            rwModel.Testlog = testlog;
            // Mode 6 writes its files on the drive's volume.
            if (letters != "") rwModel.RealDriverFlag = 1;
            rwThread = new ReadWriteThread();
            rwThread.RWModel = rwModel;
            rwThread.SelectMod = config.iTestMode;
            rwThread.Physical = !checkBox_LogicalDrive.Checked;
            // A logical drive is given as its letter's offset from 'C'. For example, 'E' gives 2;
            // a physical test passes the PhysicalDrive number instead.
            rwThread.Drive = rwThread.Physical ? config.iDriveList : letters[0] - 'C';
            rwThread.Loop = config.iLoop;
            rwThread.TestTime = config.iTestTime;
            // These cannot fail here, because ReadTestSettings validated the same text before
            // copying it into config.
            rwThread.StartSector = long.Parse(config.sStartLBA);
            rwThread.EndSector = long.Parse(config.sEndLBA);
            rwThread.SectorAmount = long.Parse(config.sLBAStep);
            rwThread.LowLevelFormat = config.bExecuteLLF;
            rwThread.FormatData = (byte)config.iFormatData;
            rwThread.PowerCycleOnOff = config.bPowerCycle;
            rwThread.RandomSize = config.bRandomSize;
            // The handlers are attached before Start so that no event is missed.
            rwThread.OnProgress += new TestEvent_Progress(Test_Progress);
            rwThread.OnSavePic += new TestEvent_SavePic(Test_SavePic);
            rwThread.OnFinish += new TestEvent_Finish(Test_Finish);
            rwThread.OnStartPowCyc += new TestEvent_StartPowerCycle(Test_StartPowCyc);

            lbl_Result.Text = "";
            if (!rwThread.Start())
            {
                lbl_Status.Text = "The test thread did not start.";
                return false;
            }
            btn_Start.Enabled = false;
            // The timer polls the model's values for the chart and info label until Test_Finish or
            // Stop.
            timer_Test.Start();
            return true;
        }

        // The test events come on the worker thread (the power cycle's on its own): values are
        // read there, the window is changed on the UI thread.
        private void Test_Progress(int nCode, string sInfo)
        {
            // Kept for Test_SavePic, which writes the phase in progress into the log.
            sPhaseInfo = sInfo;
            ShowStatus(nCode, sInfo);
        }

        private void ShowStatus(int nCode, string sInfo)
        {
            // BeginInvoke posts the change and returns, so the worker does not wait on the UI. The
            // power-cycle thread reports through this method too, since it has the same signature.
            BeginInvoke(new MethodInvoker(delegate { lbl_Status.Text = sInfo; }));
        }

        private void Test_SavePic(int nCode, string sPhase)
        {
            // testlog, the phase, the loop and the speeds are captured on the worker thread. This
            // way the log line gets the values at the time of the event, even if a new test
            // replaces testlog before the post runs.
            TESTLOG log = testlog;
            string phase = sPhaseInfo, loop = rwThread.Info_Loop;
            string max = rwModel.Info_maxspeed ?? "", min = rwModel.Info_minspeed ?? "", avg = rwModel.Info_avgspeed ?? "";
            BeginInvoke(new MethodInvoker(delegate
            {
                string pic = "";
                if (config.bAutoPicture)
                {
                    // Refreshes the chart and info label first so that the screenshot shows the
                    // current values. pic receives the picture's path and stays empty when auto
                    // picture is off.
                    timer_Test_Tick(null, null);
                    new PrintScreen().PrintScreenToJPG(sPhase + loop, new Point(0, 0), new Point(0, 0), Width, Height, log.SN, ref pic);
                }
                log.WriteLog(true, phase, max, min, avg, loop, pic);
            }));
        }

        private void Test_Finish(int nCode, int nErrCount, string sInfo)
        {
            TESTLOG log = testlog;
            // nCode 1 is a pass. Any other code gets the error count appended, labelled as a
            // system error code, for example "(system error code 5)".
            string result = rwModel.errorinfo.GetInfo(nCode), loop = rwThread.Info_Loop;
            if (nCode != 1) result = result + " (system error code " + nErrCount + ")";
            string max = rwModel.Info_maxspeed ?? "", min = rwModel.Info_minspeed ?? "", avg = rwModel.Info_avgspeed ?? "";
            BeginInvoke(new MethodInvoker(delegate
            {
                log.WriteLog(nCode == 1, result, max, min, avg, loop, "");
                timer_Test.Stop();
                timer_Test_Tick(null, null);
                lbl_Result.Text = result;
                btn_Start.Enabled = true;
                // The report is passed as SN\FileName, so any mail attaches this run's report. A
                // failed test adds its own alarm.
                CheckAlarms(nCode != 1, Path.Combine(log.SN, log.FileName));
            }));
        }

        /// <summary>
        /// Cuts and restores the power once; the test's idle stays 1 until the power is back.
        /// </summary>
        private void Test_StartPowCyc(int nCode, string sInfo)
        {
            // The thread is held in a local, so the finish delegate clears idle on the thread this
            // cycle paused, even if rwThread is replaced meanwhile.
            ReadWriteThread thread = rwThread;
            // idle is set before the power thread starts. The worker sees it at once, and it goes
            // back to 0 only in the power thread's OnFinish.
            thread.idle = 1;
            PowerCyclingThread power = new PowerCyclingThread();
            power.PowerPin = config.iPowerPin;
            // Off mode 1 is a random off time. Otherwise offTime is used.
            power.bRandom = config.iPowerOffMode == 1;
            power.offTime = config.iPowerOffTime;
            power.OnProgress += new TestEvent_Progress(ShowStatus);
            power.OnFinish += delegate { thread.idle = 0; };
            power.Start();
        }

        private void timer_Test_Tick(object sender, EventArgs e)
        {
            // Reads the latest values the worker left in rwModel and rwThread. Besides the timer,
            // the finish and picture handlers call this to refresh once more.
            pictureBox_Chart.Image = rwModel.chart;
            lbl_Info.Text = "LBA: " + rwModel.Info_Lba + "\nLoop: " + rwThread.Info_Loop +
                "\nCurrent speed: " + rwModel.Info_currspeed + "\nMax speed: " + rwModel.Info_maxspeed +
                "\nMin speed: " + rwModel.Info_minspeed + "\nAvg speed: " + rwModel.Info_avgspeed;
        }

        /// <summary>
        /// The name of SMART entry index (an attribute id, or a log offset on PCIe) in the table
        /// of the drive's controller family.
        /// </summary>
        internal static string SmartName(SystemIoFunction.DISKINFO info, int index)
        {
            // The checks run in order, so a PCIe drive always uses the PCIe table even when its
            // model starts with "CSS". CompactFlash is decided by disk type only after the CSS
            // families.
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
            // PCIe is excluded first, matching SmartName's order. The CSS entries are used only
            // for the HyperStone family and never for a PCIe drive.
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
            // The length test guards model[7]. For example, "CSSxxxx4" gives '4', while "CSS"
            // alone gives ' '.
            return model.StartsWith("CSS") && model.Length > 7 ? model[7] : ' ';
        }

        /// <summary>
        /// Cuts trailing NULs and spaces for display; DiskInfo keeps its strings as read.
        /// </summary>
        static string Cut(string s)
        {
            // A null string becomes "", so callers can compare with "" and split without null
            // checks.
            return (s ?? "").TrimEnd('\0', ' ');
        }

        private void btn_SpeedStart_Click(object sender, EventArgs e)
        {
            int size;
            if (!int.TryParse(txt_SpeedSize.Text, out size))
            {
                lbl_SpeedResult.Text = "Data size is not a number: nothing started.";
                return;
            }
            // The drive letter is taken from the box as typed or selected, and is not checked
            // here.
            StartSpeed(cmb_SpeedDrive.Text, size, chk_DoubleCheck.Checked);
        }

        /// <summary>
        /// Starts the file speed test of SystemReadWriteThread on the letter; the timer shows its
        /// chart until OnFinish.
        /// </summary>
        internal void StartSpeed(string letter, int size, bool doubleCheck)
        {
            speedTest = new SystemReadWriteThread();
            speedTest.LogicalDrive = letter;
            speedTest.DataSize = size;
            speedTest.DoubleCheck = doubleCheck;
            speedTest.drawhistogram = new DrawHistogram();
            speedTest.OnFinish += new TestEvent_Finish(speedTest_OnFinish);
            speedTest.OnProgress += new TestEvent_Progress(speedTest_OnProgress);
            lbl_SpeedResult.Text = "Running";
            // The timer starts before the thread so that the chart is shown from the first tick.
            timer_Speed.Start();
            speedTest.Start();
        }

        private void btn_SpeedStop_Click(object sender, EventArgs e)
        {
            if (speedTest != null) speedTest.Stop();
            timer_Speed.Stop();
            lbl_SpeedResult.Text = "Stopped";
        }

        private void timer_Speed_Tick(object sender, EventArgs e)
        {
            // Shows whatever chart the histogram holds at the moment.
            pictureBox_Speed.Image = speedTest.drawhistogram.chart;
        }

        // Both events come on the worker thread.
        void speedTest_OnFinish(int nCode, int nErrCount, string sInfo)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                timer_Speed.Stop();
                // One last tick so that the final chart is shown after the timer stops.
                timer_Speed_Tick(null, null);
                lbl_SpeedResult.Text = sInfo;
            });
        }

        void speedTest_OnProgress(int nCode, string sInfo)
        {
            BeginInvoke((MethodInvoker)delegate { lbl_SpeedResult.Text = sInfo; });
        }

        private void btn_MultiStart_Click(object sender, EventArgs e)
        {
            int size, count;
            string bad = null;
            if (!int.TryParse(txt_MultiSize.Text, out size)) bad = "Data size";
            // As on the Test tab, when both boxes fail, the last one is named.
            if (!int.TryParse(txt_MultiCount.Text, out count)) bad = "File count";
            if (bad != null)
            {
                lbl_MultiResult.Text = bad + " is not a number: nothing started.";
                return;
            }
            StartMulti(cmb_MultiDrive.Text, txt_MultiFile.Text, size, count);
        }

        /// <summary>
        /// Starts MultiReadWriteThread on the letter; it loops until Stop or an error, and the timer
        /// shows its state.
        /// </summary>
        internal void StartMulti(string letter, string file, int size, int count)
        {
            multiTest = new MultiReadWriteThread();
            multiTest.sLogicalDrive = letter;
            multiTest.sFileName = file;
            multiTest.DataSize = size;
            multiTest.DataCount = count;
            multiTest.OnMRWFinish += new TestEvent_MRWFinish(multiTest_OnMRWFinish);
            lbl_MultiResult.Text = "";
            // The timer starts before the thread so the status label follows from the first tick.
            timer_Multi.Start();
            multiTest.Start();
        }

        private void btn_MultiStop_Click(object sender, EventArgs e)
        {
            // Stop also removes the test files.
            if (multiTest != null) multiTest.Stop();
            timer_Multi.Stop();
        }

        private void timer_Multi_Tick(object sender, EventArgs e)
        {
            // Speeds are shown with no decimals, for example 1234.6 as "1235".
            lbl_MultiStatus.Text = "Loop: " + multiTest.iLoop + "\nFile: " + multiTest.iFileNumber + "\nStatus: " + multiTest.iStatus +
                "\nWrite: " + multiTest.fWSpeed.ToString("F0") + " KB/s, average " + multiTest.fWASpeed.ToString("F0") + " KB/s" +
                "\nRead: " + multiTest.fRSpeed.ToString("F0") + " KB/s, average " + multiTest.fRASpeed.ToString("F0") + " KB/s";
        }

        void multiTest_OnMRWFinish(int nNumber, int nStatus, string sInfo)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                timer_Multi.Stop();
                timer_Multi_Tick(null, null);
                // nStatus is the failing step as a negative number, so -3 shows as "step 3".
                lbl_MultiResult.Text = "Failed at step " + (-nStatus) + ": " + sInfo;
            });
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            // Only an OK from the dialog changes the path box.
            if (openFileDialog_Sector.ShowDialog() == DialogResult.OK) txt_SectorFile.Text = openFileDialog_Sector.FileName;
        }

        /// <summary>
        /// Reads the Sector tab's LBA range; a box that is not a number is named on the status line
        /// and false is returned.
        /// </summary>
        bool ReadSectorRange(out long start, out long end)
        {
            string bad = null;
            // Both out values are set whether or not their box parses.
            if (!long.TryParse(txt_StartLBA.Text, out start)) bad = "Start LBA";
            if (!long.TryParse(txt_EndLBA.Text, out end)) bad = "End LBA";
            if (bad != null) lbl_SectorStatus.Text = bad + " is not a number: nothing started.";
            return bad == null;
        }

        private void btn_ReadToFile_Click(object sender, EventArgs e)
        {
            long start, end;
            // Mode 2: the range is read into the file named in the path box.
            if (ReadSectorRange(out start, out end)) StartSector(2, start, end, txt_SectorFile.Text, null);
        }

        private void btn_WriteFromFile_Click(object sender, EventArgs e)
        {
            long start, end;
            // Mode 3: the file is written to the drive from the start LBA.
            if (ReadSectorRange(out start, out end)) StartSector(3, start, end, txt_SectorFile.Text, null);
        }

        private void btn_SectorRead_Click(object sender, EventArgs e)
        {
            long start, end;
            // The buffer covers the range with both ends included. For example, start 10 and end
            // 11 give two sectors' worth of bytes.
            if (ReadSectorRange(out start, out end)) StartSector(0, start, end, "", new byte[(end - start + 1) * SystemIoFunction.SECTOR_SIZE]);
        }

        private void btn_SectorWrite_Click(object sender, EventArgs e)
        {
            long start, end;
            if (!ReadSectorRange(out start, out end)) return;
            List<byte> data = new List<byte>();
            // Each row of the hex box is its offset, then bytes.
            foreach (string row in txt_Hex.Lines)
            {
                // The layout matches the dump that lba_OnLBAFinish writes, so a read can be edited
                // and written back. Field 0, the offset, is skipped, and blank rows add nothing.
                string[] fields = row.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < fields.Length; i++)
                {
                    byte b;
                    // Each field is parsed as a hex byte, for example "AB" as 171. A field that is
                    // not a byte stops the write before anything starts.
                    if (!byte.TryParse(fields[i], NumberStyles.HexNumber, null, out b))
                    {
                        MessageBox.Show("\"" + fields[i] + "\" in the hex box is not a byte.");
                        return;
                    }
                    data.Add(b);
                }
            }
            // The bytes must fill the inclusive range exactly. With start 0 and end 1, the box
            // must hold two sectors' worth of bytes.
            if (data.Count != (end - start + 1) * SystemIoFunction.SECTOR_SIZE)
            {
                MessageBox.Show("The hex box holds " + data.Count + " bytes; LBA " + start + " to " + end + " take " + (end - start + 1) * SystemIoFunction.SECTOR_SIZE + ".");
                return;
            }
            StartSector(1, start, end, "", data.ToArray());
        }

        /// <summary>
        /// Runs LBAReadWriteThread in mode on drive iDriveList: 0 reads the range into data, 1
        /// writes data over it, 2 reads it to the file, 3 writes the file from start.
        /// </summary>
        internal LBAReadWriteThread StartSector(int mode, long start, long end, string file, byte[] data)
        {
            // Sector access is always on the physical drive iDriveList. The thread is returned so
            // that a caller can keep hold of it.
            LBAReadWriteThread lba = new LBAReadWriteThread();
            lba.mode = mode;
            lba.drive = config.iDriveList;
            lba.physical = true;
            lba.slba = start;
            lba.elba = end;
            lba.filepath = file;
            lba.data = data;
            lba.OnLBAFinish += new TestEvent_LBARW(lba_OnLBAFinish);
            lbl_SectorStatus.Text = "";
            lba.Start();
            return lba;
        }

        void lba_OnLBAFinish(int nCode, string sInfo, byte[] data)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // Code 5 prefixes the info with "LBA ". Every other code shows the info as it is.
                lbl_SectorStatus.Text = nCode == 5 ? "LBA " + sInfo : sInfo;
                if (nCode == 0)
                {
                    StringBuilder dump = new StringBuilder();
                    // Code 0 means the read into the buffer finished. The dump shows 16 bytes a
                    // row after an eight-digit hex offset, so the second row starts "00000010",
                    // and the last row may be shorter.
                    for (int i = 0; i < data.Length; i += 16)
                    {
                        dump.Append(i.ToString("X8") + " ");
                        for (int j = i; j < i + 16 && j < data.Length; j++) dump.Append(" " + data[j].ToString("X2"));
                        dump.Append("\r\n");
                    }
                    txt_Hex.Text = dump.ToString();
                }
                // Negative codes are failures, and these are also shown in a message box.
                if (nCode < 0) MessageBox.Show(sInfo, "Sector");
            });
        }

        /// <summary>
        /// Fills the Alarm tab from config.
        /// </summary>
        internal void ShowAlarm()
        {
            chk_MessageWarning.Checked = config.chkMessageWarning;
            chk_Email.Checked = config.chkEmail;
            txt_MailAccount.Text = config.txtMailAccount;
            txt_DomainName.Text = config.txtDomainName;
            txt_UserName.Text = config.txtUserName;
            txt_Password.Text = config.txtPassword;
            chk_Temperature.Checked = config.chkTemperture;
            txt_TempMin.Text = config.TempertureMin.ToString();
            txt_TempMax.Text = config.TempertureMax.ToString();
            chk_Health.Checked = config.chkHealthLessThan;
            // The limit fields are numbers in config and are shown as their decimal text.
            txt_Health.Text = config.txtHealthLessThan.ToString();
            chk_WearLeveling.Checked = config.chkWearLevelingini;
            txt_WearLeveling.Text = config.txtWearLevelingini.ToString();
            chk_WriteCount.Checked = config.chkWriteCountini;
            txt_WriteCount.Text = config.txtWriteCountini.ToString();
        }

        private void btn_SaveAlarm_Click(object sender, EventArgs e)
        {
            SaveAlarm();
        }

        /// <summary>
        /// Sets config from the Alarm tab and saves it with SaveAlarmToConfig; a number box that
        /// does not hold a number is 0.
        /// </summary>
        internal void SaveAlarm()
        {
            config.chkMessageWarning = chk_MessageWarning.Checked;
            config.chkEmail = chk_Email.Checked;
            config.txtMailAccount = txt_MailAccount.Text;
            config.txtDomainName = txt_DomainName.Text;
            config.txtUserName = txt_UserName.Text;
            config.txtPassword = txt_Password.Text;
            config.chkTemperture = chk_Temperature.Checked;
            // TryParse writes straight into the config fields, so a box that does not parse stores
            // 0 rather than keeping the old value.
            int.TryParse(txt_TempMin.Text, out config.TempertureMin);
            int.TryParse(txt_TempMax.Text, out config.TempertureMax);
            config.chkHealthLessThan = chk_Health.Checked;
            int.TryParse(txt_Health.Text, out config.txtHealthLessThan);
            config.chkWearLevelingini = chk_WearLeveling.Checked;
            ulong.TryParse(txt_WearLeveling.Text, out config.txtWearLevelingini);
            config.chkWriteCountini = chk_WriteCount.Checked;
            ulong.TryParse(txt_WriteCount.Text, out config.txtWriteCountini);
            // SaveAlarmToConfig writes the alarm settings to the same ini as the test settings.
            config.SaveAlarmToConfig(sConfigFile);
        }

        private void btn_PowerKey_Click(object sender, EventArgs e)
        {
            new PowerKey().Show();
        }

        /// <summary>
        /// Checks the SMART list of drive iDriveList, re-read with ScanSMARTTable, against the
        /// alarm settings, adds a failed test when testFailed, and keeps the texts in alarms. Any
        /// alarm gives a message box when Message warning is on, and a mail with report (the
        /// last test report, or null) attached when E-mail is on; a mail that fails to send is
        /// told by a message box.
        /// </summary>
        internal void CheckAlarms(bool testFailed, string report)
        {
            int d = config.iDriveList;
            // The SMART tables are re-read first, so the check uses current values rather than
            // those of the last full scan.
            scanDevice.ScanSMARTTable();
            SystemIoFunction.DISKINFO info = scanDevice.DiskInfo[d];
            bool nvme = info.strDiskBusType == "PCIe";
            int count;
            SystemIoFunction.SMARTINFO[] smart = SmartList(info, out count);
            // A new list replaces the old one, so alarms holds only the texts of this check.
            alarms = new List<string>();
            for (int j = 0; j < count; j++)
            {
                int id = smart[j].iAttribIndex;
                ulong raw = smart[j].iAttribValue;
                // On NVMe the entries are health log offsets: 1 the composite temperature, 5 the
                // percentage used.
                if (config.chkTemperture && id == (nvme ? 1 : 194) && ((long)raw < config.TempertureMin || (long)raw > config.TempertureMax))
                    alarms.Add("Temperature " + raw + " C is outside " + config.TempertureMin + " to " + config.TempertureMax);
                // For NVMe, health is 100 minus the percentage used, so raw 12 gives 88. For other
                // drives, it is the normalized value of entry 169.
                int health = nvme ? 100 - (int)raw : smart[j].iValue;
                if (config.chkHealthLessThan && id == (nvme ? 5 : 169) && health < config.txtHealthLessThan)
                    alarms.Add("Health " + health + " is less than " + config.txtHealthLessThan);
                // The wear-leveling and write-count limits apply only to non-NVMe drives, and are
                // compared with the raw values of entries 177 and 245.
                if (config.chkWearLevelingini && !nvme && id == 177 && raw > config.txtWearLevelingini)
                    alarms.Add("WearLeveling count " + raw + " is above " + config.txtWearLevelingini);
                if (config.chkWriteCountini && !nvme && id == 245 && raw > config.txtWriteCountini)
                    alarms.Add("Flash write count " + raw + " is above " + config.txtWriteCountini);
            }
            if (testFailed) alarms.Add("The test failed");
            // With no alarm there is no box and no mail, and alarms is left empty.
            if (alarms.Count == 0) return;

            string drive = "PhysicalDrive" + d + " (" + Cut(info.strModelName) + ")";
            if (config.chkMessageWarning) MessageBox.Show(string.Join("\n", alarms.ToArray()), "WeltaNex alarm: " + drive);
            if (config.chkEmail)
            {
                EmailClass mail = new EmailClass();
                mail.CreateMail(config.txtDomainName);
                mail.CreateCredentials(config.txtUserName, config.txtPassword);
                // The mail is sent from and to the same account.
                mail.CreateMailMessage(config.txtMailAccount, config.txtMailAccount);
                mail.MailSubject("WeltaNex alarm on " + drive + ": " + string.Join(", ", alarms.ToArray()));
                mail.MailBody("<html><body><p>WeltaNex alarm on " + drive + ":</p><p>" + string.Join("<br>", alarms.ToArray()) + "</p></body></html>");
                // report is only a file name and folder, so it is resolved against the current
                // directory.
                if (report != null) mail.AddAttachment(report);
                // Only the send is guarded. A failure shows its message in a box rather than
                // stopping the caller.
                try { mail.Send(); }
                catch (Exception ex) { MessageBox.Show("The alarm mail was not sent: " + ex.Message, "WeltaNex alarm: " + drive); }
            }
        }
    }
}
