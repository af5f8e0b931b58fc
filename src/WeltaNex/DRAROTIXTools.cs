using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TestThread;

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
        internal SystemReadWriteThread speedTest;
        internal MultiReadWriteThread multiTest;
        /// <summary>
        /// The alarm texts found by the last CheckAlarms; empty when there were none.
        /// </summary>
        internal List<string> alarms = new List<string>();

        public DRAROTIXTools()
        {
            InitializeComponent();
        }

        private void DRAROTIXTools_Load(object sender, EventArgs e)
        {
            SystemIoFunction.InitalWinIo();
            // A missing file reads every key as empty, which leaves the defaults.
            config.LoadConfigFile(sConfigFile);
            ShowAlarm();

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
            CheckAlarms(false, null);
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
            ShowLetters();
        }

        /// <summary>
        /// Lists the letters of drive iDriveList on the Speed and Multi R/W tabs and names the drive
        /// on the Sector tab.
        /// </summary>
        void ShowLetters()
        {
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

        private void btn_SpeedStart_Click(object sender, EventArgs e)
        {
            StartSpeed(cmb_SpeedDrive.Text, int.Parse(txt_SpeedSize.Text), chk_DoubleCheck.Checked);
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
            pictureBox_Speed.Image = speedTest.drawhistogram.flag;
        }

        // Both events come on the worker thread.
        void speedTest_OnFinish(int nCode, int nErrCount, string sInfo)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                timer_Speed.Stop();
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
            StartMulti(cmb_MultiDrive.Text, txt_MultiFile.Text, int.Parse(txt_MultiSize.Text), int.Parse(txt_MultiCount.Text));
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
                lbl_MultiResult.Text = "Failed at step " + (-nStatus) + ": " + sInfo;
            });
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            if (openFileDialog_Sector.ShowDialog() == DialogResult.OK) txt_SectorFile.Text = openFileDialog_Sector.FileName;
        }

        private void btn_ReadToFile_Click(object sender, EventArgs e)
        {
            StartSector(2, long.Parse(txt_StartLBA.Text), long.Parse(txt_EndLBA.Text), txt_SectorFile.Text, null);
        }

        private void btn_WriteFromFile_Click(object sender, EventArgs e)
        {
            StartSector(3, long.Parse(txt_StartLBA.Text), long.Parse(txt_EndLBA.Text), txt_SectorFile.Text, null);
        }

        private void btn_SectorRead_Click(object sender, EventArgs e)
        {
            long start = long.Parse(txt_StartLBA.Text), end = long.Parse(txt_EndLBA.Text);
            StartSector(0, start, end, "", new byte[(end - start + 1) * 512]);
        }

        private void btn_SectorWrite_Click(object sender, EventArgs e)
        {
            long start = long.Parse(txt_StartLBA.Text), end = long.Parse(txt_EndLBA.Text);
            List<byte> data = new List<byte>();
            // Each row of the hex box is its offset, then bytes.
            foreach (string row in txt_Hex.Lines)
            {
                string[] fields = row.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < fields.Length; i++) data.Add(Convert.ToByte(fields[i], 16));
            }
            if (data.Count != (end - start + 1) * 512)
            {
                MessageBox.Show("The hex box holds " + data.Count + " bytes; LBA " + start + " to " + end + " take " + (end - start + 1) * 512 + ".");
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
                lbl_SectorStatus.Text = nCode == 5 ? "LBA " + sInfo : sInfo;
                if (nCode == 0)
                {
                    StringBuilder dump = new StringBuilder();
                    for (int i = 0; i < data.Length; i += 16)
                    {
                        dump.Append(i.ToString("X8") + " ");
                        for (int j = i; j < i + 16 && j < data.Length; j++) dump.Append(" " + data[j].ToString("X2"));
                        dump.Append("\r\n");
                    }
                    txt_Hex.Text = dump.ToString();
                }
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
            int.TryParse(txt_TempMin.Text, out config.TempertureMin);
            int.TryParse(txt_TempMax.Text, out config.TempertureMax);
            config.chkHealthLessThan = chk_Health.Checked;
            int.TryParse(txt_Health.Text, out config.txtHealthLessThan);
            config.chkWearLevelingini = chk_WearLeveling.Checked;
            ulong.TryParse(txt_WearLeveling.Text, out config.txtWearLevelingini);
            config.chkWriteCountini = chk_WriteCount.Checked;
            ulong.TryParse(txt_WriteCount.Text, out config.txtWriteCountini);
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
        /// last test report, or null) attached when E-mail is on.
        /// </summary>
        internal void CheckAlarms(bool testFailed, string report)
        {
            int d = config.iDriveList;
            scanDevice.ScanSMARTTable();
            SystemIoFunction.DISKINFO info = scanDevice.DiskInfo[d];
            bool nvme = info.strDiskBusType == "PCIe";
            int count;
            SystemIoFunction.SMARTINFO[] smart = SmartList(info, out count);
            alarms = new List<string>();
            for (int j = 0; j < count; j++)
            {
                int id = smart[j].iAttribIndex;
                ulong raw = smart[j].iAttribValue;
                // On NVMe the entries are health log offsets: 1 the composite temperature, 5 the
                // percentage used.
                if (config.chkTemperture && id == (nvme ? 1 : 194) && ((long)raw < config.TempertureMin || (long)raw > config.TempertureMax))
                    alarms.Add("Temperature " + raw + " C is outside " + config.TempertureMin + " to " + config.TempertureMax);
                int health = nvme ? 100 - (int)raw : smart[j].iValue;
                if (config.chkHealthLessThan && id == (nvme ? 5 : 169) && health < config.txtHealthLessThan)
                    alarms.Add("Health " + health + " is less than " + config.txtHealthLessThan);
                if (config.chkWearLevelingini && !nvme && id == 177 && raw > config.txtWearLevelingini)
                    alarms.Add("WearLeveling count " + raw + " is above " + config.txtWearLevelingini);
                if (config.chkWriteCountini && !nvme && id == 245 && raw > config.txtWriteCountini)
                    alarms.Add("Flash write count " + raw + " is above " + config.txtWriteCountini);
            }
            if (testFailed) alarms.Add("The test failed");
            if (alarms.Count == 0) return;

            string drive = "PhysicalDrive" + d + " (" + Cut(info.strModelName) + ")";
            if (config.chkMessageWarning) MessageBox.Show(string.Join("\n", alarms.ToArray()), "WeltaNex alarm: " + drive);
            if (config.chkEmail)
            {
                EmailClass mail = new EmailClass();
                mail.CreateMail(config.txtDomainName);
                mail.CreateCredentials(config.txtUserName, config.txtPassword);
                mail.CreateMailMessage(config.txtMailAccount, config.txtMailAccount);
                mail.MailSubject("WeltaNex alarm on " + drive + ": " + string.Join(", ", alarms.ToArray()));
                mail.MailBody("<html><body><p>WeltaNex alarm on " + drive + ":</p><p>" + string.Join("<br>", alarms.ToArray()) + "</p></body></html>");
                if (report != null) mail.AddAttachment(report);
                mail.Send();
            }
        }
    }
}
