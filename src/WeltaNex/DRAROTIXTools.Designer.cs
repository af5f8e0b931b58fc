namespace WeltaNex
{
    partial class DRAROTIXTools
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Device = new System.Windows.Forms.TabPage();
            this.listView_Drive = new System.Windows.Forms.ListView();
            this.columnHeader_Drive = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Model = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Capacity = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Letters = new System.Windows.Forms.ColumnHeader();
            this.btn_Rescan = new System.Windows.Forms.Button();
            this.lbl_Platform = new System.Windows.Forms.Label();
            this.listView_Info = new System.Windows.Forms.ListView();
            this.columnHeader_InfoName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_InfoValue = new System.Windows.Forms.ColumnHeader();
            this.listView_Smart = new System.Windows.Forms.ListView();
            this.columnHeader_SmartID = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SmartName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SmartCurrent = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SmartWorst = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SmartThreshold = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SmartRaw = new System.Windows.Forms.ColumnHeader();
            this.btn_RefreshSmart = new System.Windows.Forms.Button();
            this.tabPage_Test = new System.Windows.Forms.TabPage();
            this.lbl_TestMode = new System.Windows.Forms.Label();
            this.comboBox_TestMode = new System.Windows.Forms.ComboBox();
            this.lbl_Loop = new System.Windows.Forms.Label();
            this.textBox_Loop = new System.Windows.Forms.TextBox();
            this.lbl_TestTime = new System.Windows.Forms.Label();
            this.textBox_TestTime = new System.Windows.Forms.TextBox();
            this.lbl_StartLBA = new System.Windows.Forms.Label();
            this.textBox_StartLBA = new System.Windows.Forms.TextBox();
            this.lbl_EndLBA = new System.Windows.Forms.Label();
            this.textBox_EndLBA = new System.Windows.Forms.TextBox();
            this.lbl_LBAStep = new System.Windows.Forms.Label();
            this.textBox_LBAStep = new System.Windows.Forms.TextBox();
            this.checkBox_RandomSize = new System.Windows.Forms.CheckBox();
            this.checkBox_LLF = new System.Windows.Forms.CheckBox();
            this.textBox_FormatData = new System.Windows.Forms.TextBox();
            this.checkBox_LogicalDrive = new System.Windows.Forms.CheckBox();
            this.checkBox_PowerCycle = new System.Windows.Forms.CheckBox();
            this.lbl_PowerPin = new System.Windows.Forms.Label();
            this.textBox_PowerPin = new System.Windows.Forms.TextBox();
            this.lbl_PowerOffMode = new System.Windows.Forms.Label();
            this.comboBox_PowerOffMode = new System.Windows.Forms.ComboBox();
            this.lbl_PowerOffTime = new System.Windows.Forms.Label();
            this.textBox_PowerOffTime = new System.Windows.Forms.TextBox();
            this.checkBox_AutoPicture = new System.Windows.Forms.CheckBox();
            this.btn_SaveSettings = new System.Windows.Forms.Button();
            this.btn_Start = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.pictureBox_Chart = new System.Windows.Forms.PictureBox();
            this.lbl_Info = new System.Windows.Forms.Label();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.lbl_Result = new System.Windows.Forms.Label();
            this.timer_Test = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage_Device.SuspendLayout();
            this.tabPage_Test.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Chart)).BeginInit();
            this.tabPage_Speed = new System.Windows.Forms.TabPage();
            this.lbl_SpeedDrive = new System.Windows.Forms.Label();
            this.cmb_SpeedDrive = new System.Windows.Forms.ComboBox();
            this.lbl_SpeedSize = new System.Windows.Forms.Label();
            this.txt_SpeedSize = new System.Windows.Forms.TextBox();
            this.chk_DoubleCheck = new System.Windows.Forms.CheckBox();
            this.btn_SpeedStart = new System.Windows.Forms.Button();
            this.btn_SpeedStop = new System.Windows.Forms.Button();
            this.lbl_SpeedResult = new System.Windows.Forms.Label();
            this.pictureBox_Speed = new System.Windows.Forms.PictureBox();
            this.tabPage_Multi = new System.Windows.Forms.TabPage();
            this.lbl_MultiDrive = new System.Windows.Forms.Label();
            this.cmb_MultiDrive = new System.Windows.Forms.ComboBox();
            this.lbl_MultiFile = new System.Windows.Forms.Label();
            this.txt_MultiFile = new System.Windows.Forms.TextBox();
            this.lbl_MultiSize = new System.Windows.Forms.Label();
            this.txt_MultiSize = new System.Windows.Forms.TextBox();
            this.lbl_MultiCount = new System.Windows.Forms.Label();
            this.txt_MultiCount = new System.Windows.Forms.TextBox();
            this.btn_MultiStart = new System.Windows.Forms.Button();
            this.btn_MultiStop = new System.Windows.Forms.Button();
            this.lbl_MultiStatus = new System.Windows.Forms.Label();
            this.lbl_MultiResult = new System.Windows.Forms.Label();
            this.tabPage_Sector = new System.Windows.Forms.TabPage();
            this.lbl_SectorDrive = new System.Windows.Forms.Label();
            this.lbl_SectorStartLBA = new System.Windows.Forms.Label();
            this.txt_StartLBA = new System.Windows.Forms.TextBox();
            this.lbl_SectorEndLBA = new System.Windows.Forms.Label();
            this.txt_EndLBA = new System.Windows.Forms.TextBox();
            this.lbl_SectorFile = new System.Windows.Forms.Label();
            this.txt_SectorFile = new System.Windows.Forms.TextBox();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.btn_ReadToFile = new System.Windows.Forms.Button();
            this.btn_WriteFromFile = new System.Windows.Forms.Button();
            this.btn_SectorRead = new System.Windows.Forms.Button();
            this.btn_SectorWrite = new System.Windows.Forms.Button();
            this.lbl_SectorStatus = new System.Windows.Forms.Label();
            this.txt_Hex = new System.Windows.Forms.TextBox();
            this.tabPage_Alarm = new System.Windows.Forms.TabPage();
            this.chk_MessageWarning = new System.Windows.Forms.CheckBox();
            this.chk_Email = new System.Windows.Forms.CheckBox();
            this.lbl_MailAccount = new System.Windows.Forms.Label();
            this.txt_MailAccount = new System.Windows.Forms.TextBox();
            this.lbl_DomainName = new System.Windows.Forms.Label();
            this.txt_DomainName = new System.Windows.Forms.TextBox();
            this.lbl_UserName = new System.Windows.Forms.Label();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.chk_Temperature = new System.Windows.Forms.CheckBox();
            this.txt_TempMin = new System.Windows.Forms.TextBox();
            this.lbl_TempTo = new System.Windows.Forms.Label();
            this.txt_TempMax = new System.Windows.Forms.TextBox();
            this.chk_Health = new System.Windows.Forms.CheckBox();
            this.txt_Health = new System.Windows.Forms.TextBox();
            this.chk_WearLeveling = new System.Windows.Forms.CheckBox();
            this.txt_WearLeveling = new System.Windows.Forms.TextBox();
            this.chk_WriteCount = new System.Windows.Forms.CheckBox();
            this.txt_WriteCount = new System.Windows.Forms.TextBox();
            this.btn_SaveAlarm = new System.Windows.Forms.Button();
            this.btn_PowerKey = new System.Windows.Forms.Button();
            this.timer_Speed = new System.Windows.Forms.Timer(this.components);
            this.timer_Multi = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog_Sector = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage_Device.SuspendLayout();
            this.tabPage_Speed.SuspendLayout();
            this.tabPage_Multi.SuspendLayout();
            this.tabPage_Sector.SuspendLayout();
            this.tabPage_Alarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Device);
            this.tabControl1.Controls.Add(this.tabPage_Test);
            this.tabControl1.Controls.Add(this.tabPage_Speed);
            this.tabControl1.Controls.Add(this.tabPage_Multi);
            this.tabControl1.Controls.Add(this.tabPage_Sector);
            this.tabControl1.Controls.Add(this.tabPage_Alarm);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(900, 620);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Device
            // 
            this.tabPage_Device.Controls.Add(this.btn_RefreshSmart);
            this.tabPage_Device.Controls.Add(this.listView_Smart);
            this.tabPage_Device.Controls.Add(this.listView_Info);
            this.tabPage_Device.Controls.Add(this.lbl_Platform);
            this.tabPage_Device.Controls.Add(this.btn_Rescan);
            this.tabPage_Device.Controls.Add(this.listView_Drive);
            this.tabPage_Device.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Device.Name = "tabPage_Device";
            this.tabPage_Device.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Device.Size = new System.Drawing.Size(892, 594);
            this.tabPage_Device.TabIndex = 0;
            this.tabPage_Device.Text = "Device";
            this.tabPage_Device.UseVisualStyleBackColor = true;
            // 
            // listView_Drive
            // 
            this.listView_Drive.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Drive,
            this.columnHeader_Model,
            this.columnHeader_Capacity,
            this.columnHeader_Letters});
            this.listView_Drive.FullRowSelect = true;
            this.listView_Drive.HideSelection = false;
            this.listView_Drive.Location = new System.Drawing.Point(6, 6);
            this.listView_Drive.MultiSelect = false;
            this.listView_Drive.Name = "listView_Drive";
            this.listView_Drive.Size = new System.Drawing.Size(560, 110);
            this.listView_Drive.TabIndex = 0;
            this.listView_Drive.UseCompatibleStateImageBehavior = false;
            this.listView_Drive.View = System.Windows.Forms.View.Details;
            this.listView_Drive.SelectedIndexChanged += new System.EventHandler(this.listView_Drive_SelectedIndexChanged);
            // 
            // columnHeader_Drive
            // 
            this.columnHeader_Drive.Text = "Drive";
            this.columnHeader_Drive.Width = 110;
            // 
            // columnHeader_Model
            // 
            this.columnHeader_Model.Text = "Model";
            this.columnHeader_Model.Width = 250;
            // 
            // columnHeader_Capacity
            // 
            this.columnHeader_Capacity.Text = "Capacity";
            this.columnHeader_Capacity.Width = 90;
            // 
            // columnHeader_Letters
            // 
            this.columnHeader_Letters.Text = "Letters";
            this.columnHeader_Letters.Width = 90;
            // 
            // btn_Rescan
            // 
            this.btn_Rescan.Location = new System.Drawing.Point(572, 6);
            this.btn_Rescan.Name = "btn_Rescan";
            this.btn_Rescan.Size = new System.Drawing.Size(100, 23);
            this.btn_Rescan.TabIndex = 1;
            this.btn_Rescan.Text = "Rescan";
            this.btn_Rescan.UseVisualStyleBackColor = true;
            this.btn_Rescan.Click += new System.EventHandler(this.btn_Rescan_Click);
            // 
            // lbl_Platform
            // 
            this.lbl_Platform.Location = new System.Drawing.Point(572, 36);
            this.lbl_Platform.Name = "lbl_Platform";
            this.lbl_Platform.Size = new System.Drawing.Size(314, 80);
            this.lbl_Platform.TabIndex = 2;
            // 
            // listView_Info
            // 
            this.listView_Info.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_InfoName,
            this.columnHeader_InfoValue});
            this.listView_Info.FullRowSelect = true;
            this.listView_Info.Location = new System.Drawing.Point(6, 122);
            this.listView_Info.Name = "listView_Info";
            this.listView_Info.Size = new System.Drawing.Size(330, 466);
            this.listView_Info.TabIndex = 3;
            this.listView_Info.UseCompatibleStateImageBehavior = false;
            this.listView_Info.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader_InfoName
            // 
            this.columnHeader_InfoName.Text = "Name";
            this.columnHeader_InfoName.Width = 130;
            // 
            // columnHeader_InfoValue
            // 
            this.columnHeader_InfoValue.Text = "Value";
            this.columnHeader_InfoValue.Width = 190;
            // 
            // listView_Smart
            // 
            this.listView_Smart.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_SmartID,
            this.columnHeader_SmartName,
            this.columnHeader_SmartCurrent,
            this.columnHeader_SmartWorst,
            this.columnHeader_SmartThreshold,
            this.columnHeader_SmartRaw});
            this.listView_Smart.FullRowSelect = true;
            this.listView_Smart.Location = new System.Drawing.Point(342, 122);
            this.listView_Smart.Name = "listView_Smart";
            this.listView_Smart.Size = new System.Drawing.Size(544, 437);
            this.listView_Smart.TabIndex = 4;
            this.listView_Smart.UseCompatibleStateImageBehavior = false;
            this.listView_Smart.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader_SmartID
            // 
            this.columnHeader_SmartID.Text = "ID";
            this.columnHeader_SmartID.Width = 50;
            // 
            // columnHeader_SmartName
            // 
            this.columnHeader_SmartName.Text = "Name";
            this.columnHeader_SmartName.Width = 210;
            // 
            // columnHeader_SmartCurrent
            // 
            this.columnHeader_SmartCurrent.Text = "Current";
            // 
            // columnHeader_SmartWorst
            // 
            this.columnHeader_SmartWorst.Text = "Worst";
            // 
            // columnHeader_SmartThreshold
            // 
            this.columnHeader_SmartThreshold.Text = "Threshold";
            this.columnHeader_SmartThreshold.Width = 70;
            // 
            // columnHeader_SmartRaw
            // 
            this.columnHeader_SmartRaw.Text = "Raw";
            this.columnHeader_SmartRaw.Width = 90;
            // 
            // btn_RefreshSmart
            // 
            this.btn_RefreshSmart.Location = new System.Drawing.Point(342, 565);
            this.btn_RefreshSmart.Name = "btn_RefreshSmart";
            this.btn_RefreshSmart.Size = new System.Drawing.Size(100, 23);
            this.btn_RefreshSmart.TabIndex = 5;
            this.btn_RefreshSmart.Text = "Refresh SMART";
            this.btn_RefreshSmart.UseVisualStyleBackColor = true;
            this.btn_RefreshSmart.Click += new System.EventHandler(this.btn_RefreshSmart_Click);
            // 
            // tabPage_Test
            // 
            this.tabPage_Test.Controls.Add(this.lbl_Result);
            this.tabPage_Test.Controls.Add(this.lbl_Status);
            this.tabPage_Test.Controls.Add(this.lbl_Info);
            this.tabPage_Test.Controls.Add(this.pictureBox_Chart);
            this.tabPage_Test.Controls.Add(this.btn_Stop);
            this.tabPage_Test.Controls.Add(this.btn_Start);
            this.tabPage_Test.Controls.Add(this.btn_SaveSettings);
            this.tabPage_Test.Controls.Add(this.checkBox_AutoPicture);
            this.tabPage_Test.Controls.Add(this.textBox_PowerOffTime);
            this.tabPage_Test.Controls.Add(this.lbl_PowerOffTime);
            this.tabPage_Test.Controls.Add(this.comboBox_PowerOffMode);
            this.tabPage_Test.Controls.Add(this.lbl_PowerOffMode);
            this.tabPage_Test.Controls.Add(this.textBox_PowerPin);
            this.tabPage_Test.Controls.Add(this.lbl_PowerPin);
            this.tabPage_Test.Controls.Add(this.checkBox_PowerCycle);
            this.tabPage_Test.Controls.Add(this.checkBox_LogicalDrive);
            this.tabPage_Test.Controls.Add(this.textBox_FormatData);
            this.tabPage_Test.Controls.Add(this.checkBox_LLF);
            this.tabPage_Test.Controls.Add(this.checkBox_RandomSize);
            this.tabPage_Test.Controls.Add(this.textBox_LBAStep);
            this.tabPage_Test.Controls.Add(this.lbl_LBAStep);
            this.tabPage_Test.Controls.Add(this.textBox_EndLBA);
            this.tabPage_Test.Controls.Add(this.lbl_EndLBA);
            this.tabPage_Test.Controls.Add(this.textBox_StartLBA);
            this.tabPage_Test.Controls.Add(this.lbl_StartLBA);
            this.tabPage_Test.Controls.Add(this.textBox_TestTime);
            this.tabPage_Test.Controls.Add(this.lbl_TestTime);
            this.tabPage_Test.Controls.Add(this.textBox_Loop);
            this.tabPage_Test.Controls.Add(this.lbl_Loop);
            this.tabPage_Test.Controls.Add(this.comboBox_TestMode);
            this.tabPage_Test.Controls.Add(this.lbl_TestMode);
            this.tabPage_Test.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Test.Name = "tabPage_Test";
            this.tabPage_Test.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Test.Size = new System.Drawing.Size(892, 594);
            this.tabPage_Test.TabIndex = 1;
            this.tabPage_Test.Text = "Test";
            this.tabPage_Test.UseVisualStyleBackColor = true;
            // 
            // lbl_TestMode
            // 
            this.lbl_TestMode.Location = new System.Drawing.Point(6, 9);
            this.lbl_TestMode.Name = "lbl_TestMode";
            this.lbl_TestMode.Size = new System.Drawing.Size(110, 20);
            this.lbl_TestMode.TabIndex = 0;
            this.lbl_TestMode.Text = "Test mode";
            // 
            // comboBox_TestMode
            // 
            this.comboBox_TestMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TestMode.FormattingEnabled = true;
            this.comboBox_TestMode.Location = new System.Drawing.Point(122, 6);
            this.comboBox_TestMode.Name = "comboBox_TestMode";
            this.comboBox_TestMode.Size = new System.Drawing.Size(360, 20);
            this.comboBox_TestMode.TabIndex = 1;
            // 
            // lbl_Loop
            // 
            this.lbl_Loop.Location = new System.Drawing.Point(6, 39);
            this.lbl_Loop.Name = "lbl_Loop";
            this.lbl_Loop.Size = new System.Drawing.Size(110, 20);
            this.lbl_Loop.TabIndex = 2;
            this.lbl_Loop.Text = "Loop count";
            // 
            // textBox_Loop
            // 
            this.textBox_Loop.Location = new System.Drawing.Point(122, 36);
            this.textBox_Loop.Name = "textBox_Loop";
            this.textBox_Loop.Size = new System.Drawing.Size(110, 21);
            this.textBox_Loop.TabIndex = 3;
            this.textBox_Loop.Text = "1";
            // 
            // lbl_TestTime
            // 
            this.lbl_TestTime.Location = new System.Drawing.Point(6, 66);
            this.lbl_TestTime.Name = "lbl_TestTime";
            this.lbl_TestTime.Size = new System.Drawing.Size(110, 20);
            this.lbl_TestTime.TabIndex = 4;
            this.lbl_TestTime.Text = "Test time (hours)";
            // 
            // textBox_TestTime
            // 
            this.textBox_TestTime.Location = new System.Drawing.Point(122, 63);
            this.textBox_TestTime.Name = "textBox_TestTime";
            this.textBox_TestTime.Size = new System.Drawing.Size(110, 21);
            this.textBox_TestTime.TabIndex = 5;
            this.textBox_TestTime.Text = "0";
            // 
            // lbl_StartLBA
            // 
            this.lbl_StartLBA.Location = new System.Drawing.Point(6, 93);
            this.lbl_StartLBA.Name = "lbl_StartLBA";
            this.lbl_StartLBA.Size = new System.Drawing.Size(110, 20);
            this.lbl_StartLBA.TabIndex = 6;
            this.lbl_StartLBA.Text = "Start LBA";
            // 
            // textBox_StartLBA
            // 
            this.textBox_StartLBA.Location = new System.Drawing.Point(122, 90);
            this.textBox_StartLBA.Name = "textBox_StartLBA";
            this.textBox_StartLBA.Size = new System.Drawing.Size(110, 21);
            this.textBox_StartLBA.TabIndex = 7;
            this.textBox_StartLBA.Text = "0";
            // 
            // lbl_EndLBA
            // 
            this.lbl_EndLBA.Location = new System.Drawing.Point(6, 120);
            this.lbl_EndLBA.Name = "lbl_EndLBA";
            this.lbl_EndLBA.Size = new System.Drawing.Size(110, 20);
            this.lbl_EndLBA.TabIndex = 8;
            this.lbl_EndLBA.Text = "End LBA";
            // 
            // textBox_EndLBA
            // 
            this.textBox_EndLBA.Location = new System.Drawing.Point(122, 117);
            this.textBox_EndLBA.Name = "textBox_EndLBA";
            this.textBox_EndLBA.Size = new System.Drawing.Size(110, 21);
            this.textBox_EndLBA.TabIndex = 9;
            this.textBox_EndLBA.Text = "0";
            // 
            // lbl_LBAStep
            // 
            this.lbl_LBAStep.Location = new System.Drawing.Point(6, 147);
            this.lbl_LBAStep.Name = "lbl_LBAStep";
            this.lbl_LBAStep.Size = new System.Drawing.Size(110, 20);
            this.lbl_LBAStep.TabIndex = 10;
            this.lbl_LBAStep.Text = "LBA step (sectors)";
            // 
            // textBox_LBAStep
            // 
            this.textBox_LBAStep.Location = new System.Drawing.Point(122, 144);
            this.textBox_LBAStep.Name = "textBox_LBAStep";
            this.textBox_LBAStep.Size = new System.Drawing.Size(110, 21);
            this.textBox_LBAStep.TabIndex = 11;
            this.textBox_LBAStep.Text = "128";
            // 
            // checkBox_RandomSize
            // 
            this.checkBox_RandomSize.AutoSize = true;
            this.checkBox_RandomSize.Location = new System.Drawing.Point(8, 173);
            this.checkBox_RandomSize.Name = "checkBox_RandomSize";
            this.checkBox_RandomSize.Size = new System.Drawing.Size(200, 16);
            this.checkBox_RandomSize.TabIndex = 12;
            this.checkBox_RandomSize.Text = "Random size";
            this.checkBox_RandomSize.UseVisualStyleBackColor = true;
            // 
            // checkBox_LLF
            // 
            this.checkBox_LLF.AutoSize = true;
            this.checkBox_LLF.Location = new System.Drawing.Point(8, 200);
            this.checkBox_LLF.Name = "checkBox_LLF";
            this.checkBox_LLF.Size = new System.Drawing.Size(200, 16);
            this.checkBox_LLF.TabIndex = 13;
            this.checkBox_LLF.Text = "Low-level format at end, data";
            this.checkBox_LLF.UseVisualStyleBackColor = true;
            // 
            // textBox_FormatData
            // 
            this.textBox_FormatData.Location = new System.Drawing.Point(200, 198);
            this.textBox_FormatData.Name = "textBox_FormatData";
            this.textBox_FormatData.Size = new System.Drawing.Size(32, 21);
            this.textBox_FormatData.TabIndex = 14;
            this.textBox_FormatData.Text = "255";
            // 
            // checkBox_LogicalDrive
            // 
            this.checkBox_LogicalDrive.AutoSize = true;
            this.checkBox_LogicalDrive.Location = new System.Drawing.Point(8, 227);
            this.checkBox_LogicalDrive.Name = "checkBox_LogicalDrive";
            this.checkBox_LogicalDrive.Size = new System.Drawing.Size(200, 16);
            this.checkBox_LogicalDrive.TabIndex = 15;
            this.checkBox_LogicalDrive.Text = "Logical drive";
            this.checkBox_LogicalDrive.UseVisualStyleBackColor = true;
            // 
            // checkBox_PowerCycle
            // 
            this.checkBox_PowerCycle.AutoSize = true;
            this.checkBox_PowerCycle.Location = new System.Drawing.Point(8, 254);
            this.checkBox_PowerCycle.Name = "checkBox_PowerCycle";
            this.checkBox_PowerCycle.Size = new System.Drawing.Size(200, 16);
            this.checkBox_PowerCycle.TabIndex = 16;
            this.checkBox_PowerCycle.Text = "Power cycle";
            this.checkBox_PowerCycle.UseVisualStyleBackColor = true;
            this.checkBox_PowerCycle.CheckedChanged += new System.EventHandler(this.checkBox_PowerCycle_CheckedChanged);
            // 
            // lbl_PowerPin
            // 
            this.lbl_PowerPin.Location = new System.Drawing.Point(6, 282);
            this.lbl_PowerPin.Name = "lbl_PowerPin";
            this.lbl_PowerPin.Size = new System.Drawing.Size(110, 20);
            this.lbl_PowerPin.TabIndex = 17;
            this.lbl_PowerPin.Text = "Power pin value";
            // 
            // textBox_PowerPin
            // 
            this.textBox_PowerPin.Location = new System.Drawing.Point(122, 279);
            this.textBox_PowerPin.Name = "textBox_PowerPin";
            this.textBox_PowerPin.Size = new System.Drawing.Size(110, 21);
            this.textBox_PowerPin.TabIndex = 18;
            this.textBox_PowerPin.Text = "0";
            // 
            // lbl_PowerOffMode
            // 
            this.lbl_PowerOffMode.Location = new System.Drawing.Point(6, 309);
            this.lbl_PowerOffMode.Name = "lbl_PowerOffMode";
            this.lbl_PowerOffMode.Size = new System.Drawing.Size(110, 20);
            this.lbl_PowerOffMode.TabIndex = 19;
            this.lbl_PowerOffMode.Text = "Off mode";
            // 
            // comboBox_PowerOffMode
            // 
            this.comboBox_PowerOffMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PowerOffMode.FormattingEnabled = true;
            this.comboBox_PowerOffMode.Items.AddRange(new object[] {
            "Fixed",
            "Random"});
            this.comboBox_PowerOffMode.Location = new System.Drawing.Point(122, 306);
            this.comboBox_PowerOffMode.Name = "comboBox_PowerOffMode";
            this.comboBox_PowerOffMode.Size = new System.Drawing.Size(110, 20);
            this.comboBox_PowerOffMode.TabIndex = 20;
            // 
            // lbl_PowerOffTime
            // 
            this.lbl_PowerOffTime.Location = new System.Drawing.Point(6, 336);
            this.lbl_PowerOffTime.Name = "lbl_PowerOffTime";
            this.lbl_PowerOffTime.Size = new System.Drawing.Size(110, 20);
            this.lbl_PowerOffTime.TabIndex = 21;
            this.lbl_PowerOffTime.Text = "Off time (sec.)";
            // 
            // textBox_PowerOffTime
            // 
            this.textBox_PowerOffTime.Location = new System.Drawing.Point(122, 333);
            this.textBox_PowerOffTime.Name = "textBox_PowerOffTime";
            this.textBox_PowerOffTime.Size = new System.Drawing.Size(110, 21);
            this.textBox_PowerOffTime.TabIndex = 22;
            this.textBox_PowerOffTime.Text = "0";
            // 
            // checkBox_AutoPicture
            // 
            this.checkBox_AutoPicture.AutoSize = true;
            this.checkBox_AutoPicture.Location = new System.Drawing.Point(8, 362);
            this.checkBox_AutoPicture.Name = "checkBox_AutoPicture";
            this.checkBox_AutoPicture.Size = new System.Drawing.Size(200, 16);
            this.checkBox_AutoPicture.TabIndex = 23;
            this.checkBox_AutoPicture.Text = "Auto picture";
            this.checkBox_AutoPicture.UseVisualStyleBackColor = true;
            // 
            // btn_SaveSettings
            // 
            this.btn_SaveSettings.Location = new System.Drawing.Point(6, 390);
            this.btn_SaveSettings.Name = "btn_SaveSettings";
            this.btn_SaveSettings.Size = new System.Drawing.Size(110, 23);
            this.btn_SaveSettings.TabIndex = 24;
            this.btn_SaveSettings.Text = "Save settings";
            this.btn_SaveSettings.UseVisualStyleBackColor = true;
            this.btn_SaveSettings.Click += new System.EventHandler(this.btn_SaveSettings_Click);
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(6, 419);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(110, 23);
            this.btn_Start.TabIndex = 25;
            this.btn_Start.Text = "Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Location = new System.Drawing.Point(122, 419);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(110, 23);
            this.btn_Stop.TabIndex = 26;
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // pictureBox_Chart
            // 
            this.pictureBox_Chart.Location = new System.Drawing.Point(246, 36);
            this.pictureBox_Chart.Name = "pictureBox_Chart";
            this.pictureBox_Chart.Size = new System.Drawing.Size(635, 215);
            this.pictureBox_Chart.TabIndex = 27;
            this.pictureBox_Chart.TabStop = false;
            // 
            // lbl_Info
            // 
            this.lbl_Info.Location = new System.Drawing.Point(246, 260);
            this.lbl_Info.Name = "lbl_Info";
            this.lbl_Info.Size = new System.Drawing.Size(635, 90);
            this.lbl_Info.TabIndex = 28;
            // 
            // lbl_Status
            // 
            this.lbl_Status.Location = new System.Drawing.Point(246, 356);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(635, 20);
            this.lbl_Status.TabIndex = 29;
            // 
            // lbl_Result
            // 
            this.lbl_Result.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_Result.Location = new System.Drawing.Point(246, 382);
            this.lbl_Result.Name = "lbl_Result";
            this.lbl_Result.Size = new System.Drawing.Size(635, 24);
            this.lbl_Result.TabIndex = 30;
            // 
            // timer_Test
            // 
            this.timer_Test.Interval = 500;
            this.timer_Test.Tick += new System.EventHandler(this.timer_Test_Tick);
            // tabPage_Speed
            // 
            this.tabPage_Speed.Controls.Add(this.pictureBox_Speed);
            this.tabPage_Speed.Controls.Add(this.lbl_SpeedResult);
            this.tabPage_Speed.Controls.Add(this.btn_SpeedStop);
            this.tabPage_Speed.Controls.Add(this.btn_SpeedStart);
            this.tabPage_Speed.Controls.Add(this.chk_DoubleCheck);
            this.tabPage_Speed.Controls.Add(this.txt_SpeedSize);
            this.tabPage_Speed.Controls.Add(this.lbl_SpeedSize);
            this.tabPage_Speed.Controls.Add(this.cmb_SpeedDrive);
            this.tabPage_Speed.Controls.Add(this.lbl_SpeedDrive);
            this.tabPage_Speed.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Speed.Name = "tabPage_Speed";
            this.tabPage_Speed.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Speed.Size = new System.Drawing.Size(892, 594);
            this.tabPage_Speed.TabIndex = 1;
            this.tabPage_Speed.Text = "Speed";
            this.tabPage_Speed.UseVisualStyleBackColor = true;
            // 
            // lbl_SpeedDrive
            // 
            this.lbl_SpeedDrive.Location = new System.Drawing.Point(6, 9);
            this.lbl_SpeedDrive.Name = "lbl_SpeedDrive";
            this.lbl_SpeedDrive.Size = new System.Drawing.Size(90, 12);
            this.lbl_SpeedDrive.TabIndex = 0;
            this.lbl_SpeedDrive.Text = "Logical drive";
            // 
            // cmb_SpeedDrive
            // 
            this.cmb_SpeedDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SpeedDrive.FormattingEnabled = true;
            this.cmb_SpeedDrive.Location = new System.Drawing.Point(106, 6);
            this.cmb_SpeedDrive.Name = "cmb_SpeedDrive";
            this.cmb_SpeedDrive.Size = new System.Drawing.Size(60, 20);
            this.cmb_SpeedDrive.TabIndex = 1;
            // 
            // lbl_SpeedSize
            // 
            this.lbl_SpeedSize.Location = new System.Drawing.Point(6, 35);
            this.lbl_SpeedSize.Name = "lbl_SpeedSize";
            this.lbl_SpeedSize.Size = new System.Drawing.Size(90, 12);
            this.lbl_SpeedSize.TabIndex = 2;
            this.lbl_SpeedSize.Text = "Data size (KB)";
            // 
            // txt_SpeedSize
            // 
            this.txt_SpeedSize.Location = new System.Drawing.Point(106, 32);
            this.txt_SpeedSize.Name = "txt_SpeedSize";
            this.txt_SpeedSize.Size = new System.Drawing.Size(80, 19);
            this.txt_SpeedSize.TabIndex = 3;
            this.txt_SpeedSize.Text = "16384";
            // 
            // chk_DoubleCheck
            // 
            this.chk_DoubleCheck.AutoSize = true;
            this.chk_DoubleCheck.Location = new System.Drawing.Point(6, 58);
            this.chk_DoubleCheck.Name = "chk_DoubleCheck";
            this.chk_DoubleCheck.Size = new System.Drawing.Size(130, 16);
            this.chk_DoubleCheck.TabIndex = 4;
            this.chk_DoubleCheck.Text = "Double check";
            this.chk_DoubleCheck.UseVisualStyleBackColor = true;
            // 
            // btn_SpeedStart
            // 
            this.btn_SpeedStart.Location = new System.Drawing.Point(6, 80);
            this.btn_SpeedStart.Name = "btn_SpeedStart";
            this.btn_SpeedStart.Size = new System.Drawing.Size(90, 23);
            this.btn_SpeedStart.TabIndex = 5;
            this.btn_SpeedStart.Text = "Start";
            this.btn_SpeedStart.UseVisualStyleBackColor = true;
            this.btn_SpeedStart.Click += new System.EventHandler(this.btn_SpeedStart_Click);
            // 
            // btn_SpeedStop
            // 
            this.btn_SpeedStop.Location = new System.Drawing.Point(102, 80);
            this.btn_SpeedStop.Name = "btn_SpeedStop";
            this.btn_SpeedStop.Size = new System.Drawing.Size(90, 23);
            this.btn_SpeedStop.TabIndex = 6;
            this.btn_SpeedStop.Text = "Stop";
            this.btn_SpeedStop.UseVisualStyleBackColor = true;
            this.btn_SpeedStop.Click += new System.EventHandler(this.btn_SpeedStop_Click);
            // 
            // lbl_SpeedResult
            // 
            this.lbl_SpeedResult.Location = new System.Drawing.Point(6, 112);
            this.lbl_SpeedResult.Name = "lbl_SpeedResult";
            this.lbl_SpeedResult.Size = new System.Drawing.Size(186, 40);
            this.lbl_SpeedResult.TabIndex = 7;
            // 
            // pictureBox_Speed
            // 
            this.pictureBox_Speed.Location = new System.Drawing.Point(200, 6);
            this.pictureBox_Speed.Name = "pictureBox_Speed";
            this.pictureBox_Speed.Size = new System.Drawing.Size(580, 400);
            this.pictureBox_Speed.TabIndex = 8;
            this.pictureBox_Speed.TabStop = false;
            // 
            // tabPage_Multi
            // 
            this.tabPage_Multi.Controls.Add(this.lbl_MultiResult);
            this.tabPage_Multi.Controls.Add(this.lbl_MultiStatus);
            this.tabPage_Multi.Controls.Add(this.btn_MultiStop);
            this.tabPage_Multi.Controls.Add(this.btn_MultiStart);
            this.tabPage_Multi.Controls.Add(this.txt_MultiCount);
            this.tabPage_Multi.Controls.Add(this.lbl_MultiCount);
            this.tabPage_Multi.Controls.Add(this.txt_MultiSize);
            this.tabPage_Multi.Controls.Add(this.lbl_MultiSize);
            this.tabPage_Multi.Controls.Add(this.txt_MultiFile);
            this.tabPage_Multi.Controls.Add(this.lbl_MultiFile);
            this.tabPage_Multi.Controls.Add(this.cmb_MultiDrive);
            this.tabPage_Multi.Controls.Add(this.lbl_MultiDrive);
            this.tabPage_Multi.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Multi.Name = "tabPage_Multi";
            this.tabPage_Multi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Multi.Size = new System.Drawing.Size(892, 594);
            this.tabPage_Multi.TabIndex = 2;
            this.tabPage_Multi.Text = "Multi R/W";
            this.tabPage_Multi.UseVisualStyleBackColor = true;
            // 
            // lbl_MultiDrive
            // 
            this.lbl_MultiDrive.Location = new System.Drawing.Point(6, 9);
            this.lbl_MultiDrive.Name = "lbl_MultiDrive";
            this.lbl_MultiDrive.Size = new System.Drawing.Size(90, 12);
            this.lbl_MultiDrive.TabIndex = 0;
            this.lbl_MultiDrive.Text = "Logical drive";
            // 
            // cmb_MultiDrive
            // 
            this.cmb_MultiDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_MultiDrive.FormattingEnabled = true;
            this.cmb_MultiDrive.Location = new System.Drawing.Point(106, 6);
            this.cmb_MultiDrive.Name = "cmb_MultiDrive";
            this.cmb_MultiDrive.Size = new System.Drawing.Size(60, 20);
            this.cmb_MultiDrive.TabIndex = 1;
            // 
            // lbl_MultiFile
            // 
            this.lbl_MultiFile.Location = new System.Drawing.Point(6, 35);
            this.lbl_MultiFile.Name = "lbl_MultiFile";
            this.lbl_MultiFile.Size = new System.Drawing.Size(90, 12);
            this.lbl_MultiFile.TabIndex = 2;
            this.lbl_MultiFile.Text = "File name";
            // 
            // txt_MultiFile
            // 
            this.txt_MultiFile.Location = new System.Drawing.Point(106, 32);
            this.txt_MultiFile.Name = "txt_MultiFile";
            this.txt_MultiFile.Size = new System.Drawing.Size(80, 19);
            this.txt_MultiFile.TabIndex = 3;
            this.txt_MultiFile.Text = "MRWTEST";
            // 
            // lbl_MultiSize
            // 
            this.lbl_MultiSize.Location = new System.Drawing.Point(6, 60);
            this.lbl_MultiSize.Name = "lbl_MultiSize";
            this.lbl_MultiSize.Size = new System.Drawing.Size(90, 12);
            this.lbl_MultiSize.TabIndex = 4;
            this.lbl_MultiSize.Text = "Data size (KB)";
            // 
            // txt_MultiSize
            // 
            this.txt_MultiSize.Location = new System.Drawing.Point(106, 57);
            this.txt_MultiSize.Name = "txt_MultiSize";
            this.txt_MultiSize.Size = new System.Drawing.Size(80, 19);
            this.txt_MultiSize.TabIndex = 5;
            this.txt_MultiSize.Text = "64";
            // 
            // lbl_MultiCount
            // 
            this.lbl_MultiCount.Location = new System.Drawing.Point(6, 85);
            this.lbl_MultiCount.Name = "lbl_MultiCount";
            this.lbl_MultiCount.Size = new System.Drawing.Size(90, 12);
            this.lbl_MultiCount.TabIndex = 6;
            this.lbl_MultiCount.Text = "File count";
            // 
            // txt_MultiCount
            // 
            this.txt_MultiCount.Location = new System.Drawing.Point(106, 82);
            this.txt_MultiCount.Name = "txt_MultiCount";
            this.txt_MultiCount.Size = new System.Drawing.Size(80, 19);
            this.txt_MultiCount.TabIndex = 7;
            this.txt_MultiCount.Text = "10";
            // 
            // btn_MultiStart
            // 
            this.btn_MultiStart.Location = new System.Drawing.Point(6, 108);
            this.btn_MultiStart.Name = "btn_MultiStart";
            this.btn_MultiStart.Size = new System.Drawing.Size(90, 23);
            this.btn_MultiStart.TabIndex = 8;
            this.btn_MultiStart.Text = "Start";
            this.btn_MultiStart.UseVisualStyleBackColor = true;
            this.btn_MultiStart.Click += new System.EventHandler(this.btn_MultiStart_Click);
            // 
            // btn_MultiStop
            // 
            this.btn_MultiStop.Location = new System.Drawing.Point(102, 108);
            this.btn_MultiStop.Name = "btn_MultiStop";
            this.btn_MultiStop.Size = new System.Drawing.Size(90, 23);
            this.btn_MultiStop.TabIndex = 9;
            this.btn_MultiStop.Text = "Stop";
            this.btn_MultiStop.UseVisualStyleBackColor = true;
            this.btn_MultiStop.Click += new System.EventHandler(this.btn_MultiStop_Click);
            // 
            // lbl_MultiStatus
            // 
            this.lbl_MultiStatus.Location = new System.Drawing.Point(6, 140);
            this.lbl_MultiStatus.Name = "lbl_MultiStatus";
            this.lbl_MultiStatus.Size = new System.Drawing.Size(300, 90);
            this.lbl_MultiStatus.TabIndex = 10;
            // 
            // lbl_MultiResult
            // 
            this.lbl_MultiResult.Location = new System.Drawing.Point(6, 236);
            this.lbl_MultiResult.Name = "lbl_MultiResult";
            this.lbl_MultiResult.Size = new System.Drawing.Size(300, 24);
            this.lbl_MultiResult.TabIndex = 11;
            // 
            // tabPage_Sector
            // 
            this.tabPage_Sector.Controls.Add(this.txt_Hex);
            this.tabPage_Sector.Controls.Add(this.lbl_SectorStatus);
            this.tabPage_Sector.Controls.Add(this.btn_SectorWrite);
            this.tabPage_Sector.Controls.Add(this.btn_SectorRead);
            this.tabPage_Sector.Controls.Add(this.btn_WriteFromFile);
            this.tabPage_Sector.Controls.Add(this.btn_ReadToFile);
            this.tabPage_Sector.Controls.Add(this.btn_Browse);
            this.tabPage_Sector.Controls.Add(this.txt_SectorFile);
            this.tabPage_Sector.Controls.Add(this.lbl_SectorFile);
            this.tabPage_Sector.Controls.Add(this.txt_EndLBA);
            this.tabPage_Sector.Controls.Add(this.lbl_SectorEndLBA);
            this.tabPage_Sector.Controls.Add(this.txt_StartLBA);
            this.tabPage_Sector.Controls.Add(this.lbl_SectorStartLBA);
            this.tabPage_Sector.Controls.Add(this.lbl_SectorDrive);
            this.tabPage_Sector.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Sector.Name = "tabPage_Sector";
            this.tabPage_Sector.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Sector.Size = new System.Drawing.Size(892, 594);
            this.tabPage_Sector.TabIndex = 3;
            this.tabPage_Sector.Text = "Sector";
            this.tabPage_Sector.UseVisualStyleBackColor = true;
            // 
            // lbl_SectorDrive
            // 
            this.lbl_SectorDrive.Location = new System.Drawing.Point(6, 9);
            this.lbl_SectorDrive.Name = "lbl_SectorDrive";
            this.lbl_SectorDrive.Size = new System.Drawing.Size(186, 12);
            this.lbl_SectorDrive.TabIndex = 0;
            // 
            // lbl_SectorStartLBA
            // 
            this.lbl_SectorStartLBA.Location = new System.Drawing.Point(6, 35);
            this.lbl_SectorStartLBA.Name = "lbl_SectorStartLBA";
            this.lbl_SectorStartLBA.Size = new System.Drawing.Size(90, 12);
            this.lbl_SectorStartLBA.TabIndex = 1;
            this.lbl_SectorStartLBA.Text = "Start LBA";
            // 
            // txt_StartLBA
            // 
            this.txt_StartLBA.Location = new System.Drawing.Point(106, 32);
            this.txt_StartLBA.Name = "txt_StartLBA";
            this.txt_StartLBA.Size = new System.Drawing.Size(80, 19);
            this.txt_StartLBA.TabIndex = 2;
            this.txt_StartLBA.Text = "0";
            // 
            // lbl_SectorEndLBA
            // 
            this.lbl_SectorEndLBA.Location = new System.Drawing.Point(6, 60);
            this.lbl_SectorEndLBA.Name = "lbl_SectorEndLBA";
            this.lbl_SectorEndLBA.Size = new System.Drawing.Size(90, 12);
            this.lbl_SectorEndLBA.TabIndex = 3;
            this.lbl_SectorEndLBA.Text = "End LBA";
            // 
            // txt_EndLBA
            // 
            this.txt_EndLBA.Location = new System.Drawing.Point(106, 57);
            this.txt_EndLBA.Name = "txt_EndLBA";
            this.txt_EndLBA.Size = new System.Drawing.Size(80, 19);
            this.txt_EndLBA.TabIndex = 4;
            this.txt_EndLBA.Text = "0";
            // 
            // lbl_SectorFile
            // 
            this.lbl_SectorFile.Location = new System.Drawing.Point(6, 85);
            this.lbl_SectorFile.Name = "lbl_SectorFile";
            this.lbl_SectorFile.Size = new System.Drawing.Size(90, 12);
            this.lbl_SectorFile.TabIndex = 5;
            this.lbl_SectorFile.Text = "File";
            // 
            // txt_SectorFile
            // 
            this.txt_SectorFile.Location = new System.Drawing.Point(106, 82);
            this.txt_SectorFile.Name = "txt_SectorFile";
            this.txt_SectorFile.Size = new System.Drawing.Size(330, 19);
            this.txt_SectorFile.TabIndex = 6;
            // 
            // btn_Browse
            // 
            this.btn_Browse.Location = new System.Drawing.Point(442, 80);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(30, 23);
            this.btn_Browse.TabIndex = 7;
            this.btn_Browse.Text = "...";
            this.btn_Browse.UseVisualStyleBackColor = true;
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // btn_ReadToFile
            // 
            this.btn_ReadToFile.Location = new System.Drawing.Point(6, 108);
            this.btn_ReadToFile.Name = "btn_ReadToFile";
            this.btn_ReadToFile.Size = new System.Drawing.Size(100, 23);
            this.btn_ReadToFile.TabIndex = 8;
            this.btn_ReadToFile.Text = "Read to file";
            this.btn_ReadToFile.UseVisualStyleBackColor = true;
            this.btn_ReadToFile.Click += new System.EventHandler(this.btn_ReadToFile_Click);
            // 
            // btn_WriteFromFile
            // 
            this.btn_WriteFromFile.Location = new System.Drawing.Point(112, 108);
            this.btn_WriteFromFile.Name = "btn_WriteFromFile";
            this.btn_WriteFromFile.Size = new System.Drawing.Size(100, 23);
            this.btn_WriteFromFile.TabIndex = 9;
            this.btn_WriteFromFile.Text = "Write from file";
            this.btn_WriteFromFile.UseVisualStyleBackColor = true;
            this.btn_WriteFromFile.Click += new System.EventHandler(this.btn_WriteFromFile_Click);
            // 
            // btn_SectorRead
            // 
            this.btn_SectorRead.Location = new System.Drawing.Point(218, 108);
            this.btn_SectorRead.Name = "btn_SectorRead";
            this.btn_SectorRead.Size = new System.Drawing.Size(100, 23);
            this.btn_SectorRead.TabIndex = 10;
            this.btn_SectorRead.Text = "Read";
            this.btn_SectorRead.UseVisualStyleBackColor = true;
            this.btn_SectorRead.Click += new System.EventHandler(this.btn_SectorRead_Click);
            // 
            // btn_SectorWrite
            // 
            this.btn_SectorWrite.Location = new System.Drawing.Point(324, 108);
            this.btn_SectorWrite.Name = "btn_SectorWrite";
            this.btn_SectorWrite.Size = new System.Drawing.Size(100, 23);
            this.btn_SectorWrite.TabIndex = 11;
            this.btn_SectorWrite.Text = "Write";
            this.btn_SectorWrite.UseVisualStyleBackColor = true;
            this.btn_SectorWrite.Click += new System.EventHandler(this.btn_SectorWrite_Click);
            // 
            // lbl_SectorStatus
            // 
            this.lbl_SectorStatus.Location = new System.Drawing.Point(430, 113);
            this.lbl_SectorStatus.Name = "lbl_SectorStatus";
            this.lbl_SectorStatus.Size = new System.Drawing.Size(300, 12);
            this.lbl_SectorStatus.TabIndex = 12;
            // 
            // txt_Hex
            // 
            this.txt_Hex.Font = new System.Drawing.Font("Courier New", 9F);
            this.txt_Hex.Location = new System.Drawing.Point(6, 138);
            this.txt_Hex.Multiline = true;
            this.txt_Hex.Name = "txt_Hex";
            this.txt_Hex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Hex.Size = new System.Drawing.Size(580, 450);
            this.txt_Hex.TabIndex = 13;
            // 
            // tabPage_Alarm
            // 
            this.tabPage_Alarm.Controls.Add(this.btn_PowerKey);
            this.tabPage_Alarm.Controls.Add(this.btn_SaveAlarm);
            this.tabPage_Alarm.Controls.Add(this.txt_WriteCount);
            this.tabPage_Alarm.Controls.Add(this.chk_WriteCount);
            this.tabPage_Alarm.Controls.Add(this.txt_WearLeveling);
            this.tabPage_Alarm.Controls.Add(this.chk_WearLeveling);
            this.tabPage_Alarm.Controls.Add(this.txt_Health);
            this.tabPage_Alarm.Controls.Add(this.chk_Health);
            this.tabPage_Alarm.Controls.Add(this.txt_TempMax);
            this.tabPage_Alarm.Controls.Add(this.lbl_TempTo);
            this.tabPage_Alarm.Controls.Add(this.txt_TempMin);
            this.tabPage_Alarm.Controls.Add(this.chk_Temperature);
            this.tabPage_Alarm.Controls.Add(this.txt_Password);
            this.tabPage_Alarm.Controls.Add(this.lbl_Password);
            this.tabPage_Alarm.Controls.Add(this.txt_UserName);
            this.tabPage_Alarm.Controls.Add(this.lbl_UserName);
            this.tabPage_Alarm.Controls.Add(this.txt_DomainName);
            this.tabPage_Alarm.Controls.Add(this.lbl_DomainName);
            this.tabPage_Alarm.Controls.Add(this.txt_MailAccount);
            this.tabPage_Alarm.Controls.Add(this.lbl_MailAccount);
            this.tabPage_Alarm.Controls.Add(this.chk_Email);
            this.tabPage_Alarm.Controls.Add(this.chk_MessageWarning);
            this.tabPage_Alarm.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Alarm.Name = "tabPage_Alarm";
            this.tabPage_Alarm.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Alarm.Size = new System.Drawing.Size(892, 594);
            this.tabPage_Alarm.TabIndex = 4;
            this.tabPage_Alarm.Text = "Alarm";
            this.tabPage_Alarm.UseVisualStyleBackColor = true;
            // 
            // chk_MessageWarning
            // 
            this.chk_MessageWarning.AutoSize = true;
            this.chk_MessageWarning.Location = new System.Drawing.Point(6, 8);
            this.chk_MessageWarning.Name = "chk_MessageWarning";
            this.chk_MessageWarning.Size = new System.Drawing.Size(130, 16);
            this.chk_MessageWarning.TabIndex = 0;
            this.chk_MessageWarning.Text = "Message warning";
            this.chk_MessageWarning.UseVisualStyleBackColor = true;
            // 
            // chk_Email
            // 
            this.chk_Email.AutoSize = true;
            this.chk_Email.Location = new System.Drawing.Point(6, 32);
            this.chk_Email.Name = "chk_Email";
            this.chk_Email.Size = new System.Drawing.Size(130, 16);
            this.chk_Email.TabIndex = 1;
            this.chk_Email.Text = "E-mail";
            this.chk_Email.UseVisualStyleBackColor = true;
            // 
            // lbl_MailAccount
            // 
            this.lbl_MailAccount.Location = new System.Drawing.Point(24, 57);
            this.lbl_MailAccount.Name = "lbl_MailAccount";
            this.lbl_MailAccount.Size = new System.Drawing.Size(90, 12);
            this.lbl_MailAccount.TabIndex = 2;
            this.lbl_MailAccount.Text = "Mail account";
            // 
            // txt_MailAccount
            // 
            this.txt_MailAccount.Location = new System.Drawing.Point(130, 54);
            this.txt_MailAccount.Name = "txt_MailAccount";
            this.txt_MailAccount.Size = new System.Drawing.Size(200, 19);
            this.txt_MailAccount.TabIndex = 3;
            // 
            // lbl_DomainName
            // 
            this.lbl_DomainName.Location = new System.Drawing.Point(24, 82);
            this.lbl_DomainName.Name = "lbl_DomainName";
            this.lbl_DomainName.Size = new System.Drawing.Size(90, 12);
            this.lbl_DomainName.TabIndex = 4;
            this.lbl_DomainName.Text = "Domain name";
            // 
            // txt_DomainName
            // 
            this.txt_DomainName.Location = new System.Drawing.Point(130, 79);
            this.txt_DomainName.Name = "txt_DomainName";
            this.txt_DomainName.Size = new System.Drawing.Size(200, 19);
            this.txt_DomainName.TabIndex = 5;
            // 
            // lbl_UserName
            // 
            this.lbl_UserName.Location = new System.Drawing.Point(24, 107);
            this.lbl_UserName.Name = "lbl_UserName";
            this.lbl_UserName.Size = new System.Drawing.Size(90, 12);
            this.lbl_UserName.TabIndex = 6;
            this.lbl_UserName.Text = "User name";
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(130, 104);
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(200, 19);
            this.txt_UserName.TabIndex = 7;
            // 
            // lbl_Password
            // 
            this.lbl_Password.Location = new System.Drawing.Point(24, 132);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(90, 12);
            this.lbl_Password.TabIndex = 8;
            this.lbl_Password.Text = "Password";
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(130, 129);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(200, 19);
            this.txt_Password.TabIndex = 9;
            // 
            // chk_Temperature
            // 
            this.chk_Temperature.AutoSize = true;
            this.chk_Temperature.Location = new System.Drawing.Point(6, 158);
            this.chk_Temperature.Name = "chk_Temperature";
            this.chk_Temperature.Size = new System.Drawing.Size(130, 16);
            this.chk_Temperature.TabIndex = 10;
            this.chk_Temperature.Text = "Temperature";
            this.chk_Temperature.UseVisualStyleBackColor = true;
            // 
            // txt_TempMin
            // 
            this.txt_TempMin.Location = new System.Drawing.Point(160, 156);
            this.txt_TempMin.Name = "txt_TempMin";
            this.txt_TempMin.Size = new System.Drawing.Size(50, 19);
            this.txt_TempMin.TabIndex = 11;
            // 
            // lbl_TempTo
            // 
            this.lbl_TempTo.Location = new System.Drawing.Point(216, 159);
            this.lbl_TempTo.Name = "lbl_TempTo";
            this.lbl_TempTo.Size = new System.Drawing.Size(20, 12);
            this.lbl_TempTo.TabIndex = 12;
            this.lbl_TempTo.Text = "to";
            // 
            // txt_TempMax
            // 
            this.txt_TempMax.Location = new System.Drawing.Point(240, 156);
            this.txt_TempMax.Name = "txt_TempMax";
            this.txt_TempMax.Size = new System.Drawing.Size(50, 19);
            this.txt_TempMax.TabIndex = 13;
            // 
            // chk_Health
            // 
            this.chk_Health.AutoSize = true;
            this.chk_Health.Location = new System.Drawing.Point(6, 183);
            this.chk_Health.Name = "chk_Health";
            this.chk_Health.Size = new System.Drawing.Size(130, 16);
            this.chk_Health.TabIndex = 14;
            this.chk_Health.Text = "Health less than";
            this.chk_Health.UseVisualStyleBackColor = true;
            // 
            // txt_Health
            // 
            this.txt_Health.Location = new System.Drawing.Point(160, 181);
            this.txt_Health.Name = "txt_Health";
            this.txt_Health.Size = new System.Drawing.Size(50, 19);
            this.txt_Health.TabIndex = 15;
            // 
            // chk_WearLeveling
            // 
            this.chk_WearLeveling.AutoSize = true;
            this.chk_WearLeveling.Location = new System.Drawing.Point(6, 208);
            this.chk_WearLeveling.Name = "chk_WearLeveling";
            this.chk_WearLeveling.Size = new System.Drawing.Size(130, 16);
            this.chk_WearLeveling.TabIndex = 16;
            this.chk_WearLeveling.Text = "WearLeveling count";
            this.chk_WearLeveling.UseVisualStyleBackColor = true;
            // 
            // txt_WearLeveling
            // 
            this.txt_WearLeveling.Location = new System.Drawing.Point(160, 206);
            this.txt_WearLeveling.Name = "txt_WearLeveling";
            this.txt_WearLeveling.Size = new System.Drawing.Size(130, 19);
            this.txt_WearLeveling.TabIndex = 17;
            // 
            // chk_WriteCount
            // 
            this.chk_WriteCount.AutoSize = true;
            this.chk_WriteCount.Location = new System.Drawing.Point(6, 233);
            this.chk_WriteCount.Name = "chk_WriteCount";
            this.chk_WriteCount.Size = new System.Drawing.Size(130, 16);
            this.chk_WriteCount.TabIndex = 18;
            this.chk_WriteCount.Text = "Flash write count";
            this.chk_WriteCount.UseVisualStyleBackColor = true;
            // 
            // txt_WriteCount
            // 
            this.txt_WriteCount.Location = new System.Drawing.Point(160, 231);
            this.txt_WriteCount.Name = "txt_WriteCount";
            this.txt_WriteCount.Size = new System.Drawing.Size(130, 19);
            this.txt_WriteCount.TabIndex = 19;
            // 
            // btn_SaveAlarm
            // 
            this.btn_SaveAlarm.Location = new System.Drawing.Point(6, 262);
            this.btn_SaveAlarm.Name = "btn_SaveAlarm";
            this.btn_SaveAlarm.Size = new System.Drawing.Size(100, 23);
            this.btn_SaveAlarm.TabIndex = 20;
            this.btn_SaveAlarm.Text = "Save alarm";
            this.btn_SaveAlarm.UseVisualStyleBackColor = true;
            this.btn_SaveAlarm.Click += new System.EventHandler(this.btn_SaveAlarm_Click);
            // 
            // btn_PowerKey
            // 
            this.btn_PowerKey.Location = new System.Drawing.Point(112, 262);
            this.btn_PowerKey.Name = "btn_PowerKey";
            this.btn_PowerKey.Size = new System.Drawing.Size(100, 23);
            this.btn_PowerKey.TabIndex = 21;
            this.btn_PowerKey.Text = "Power Key";
            this.btn_PowerKey.UseVisualStyleBackColor = true;
            this.btn_PowerKey.Click += new System.EventHandler(this.btn_PowerKey_Click);
            // 
            // timer_Speed
            // 
            this.timer_Speed.Interval = 500;
            this.timer_Speed.Tick += new System.EventHandler(this.timer_Speed_Tick);
            // 
            // timer_Multi
            // 
            this.timer_Multi.Interval = 500;
            this.timer_Multi.Tick += new System.EventHandler(this.timer_Multi_Tick);
            // 
            // openFileDialog_Sector
            // 
            this.openFileDialog_Sector.CheckFileExists = false;
            // 
            // DRAROTIXTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.tabControl1);
            this.Name = "DRAROTIXTools";
            this.Text = "WeltaNex";
            this.Load += new System.EventHandler(this.DRAROTIXTools_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRAROTIXTools_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Device.ResumeLayout(false);
            this.tabPage_Test.ResumeLayout(false);
            this.tabPage_Test.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Chart)).EndInit();
            this.tabPage_Speed.ResumeLayout(false);
            this.tabPage_Speed.PerformLayout();
            this.tabPage_Multi.ResumeLayout(false);
            this.tabPage_Multi.PerformLayout();
            this.tabPage_Sector.ResumeLayout(false);
            this.tabPage_Sector.PerformLayout();
            this.tabPage_Alarm.ResumeLayout(false);
            this.tabPage_Alarm.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Device;
        private System.Windows.Forms.ListView listView_Drive;
        private System.Windows.Forms.ColumnHeader columnHeader_Drive;
        private System.Windows.Forms.ColumnHeader columnHeader_Model;
        private System.Windows.Forms.ColumnHeader columnHeader_Capacity;
        private System.Windows.Forms.ColumnHeader columnHeader_Letters;
        private System.Windows.Forms.Button btn_Rescan;
        private System.Windows.Forms.Label lbl_Platform;
        private System.Windows.Forms.ListView listView_Info;
        private System.Windows.Forms.ColumnHeader columnHeader_InfoName;
        private System.Windows.Forms.ColumnHeader columnHeader_InfoValue;
        private System.Windows.Forms.ListView listView_Smart;
        private System.Windows.Forms.ColumnHeader columnHeader_SmartID;
        private System.Windows.Forms.ColumnHeader columnHeader_SmartName;
        private System.Windows.Forms.ColumnHeader columnHeader_SmartCurrent;
        private System.Windows.Forms.ColumnHeader columnHeader_SmartWorst;
        private System.Windows.Forms.ColumnHeader columnHeader_SmartThreshold;
        private System.Windows.Forms.ColumnHeader columnHeader_SmartRaw;
        private System.Windows.Forms.Button btn_RefreshSmart;
        private System.Windows.Forms.TabPage tabPage_Test;
        private System.Windows.Forms.Label lbl_TestMode;
        private System.Windows.Forms.ComboBox comboBox_TestMode;
        private System.Windows.Forms.Label lbl_Loop;
        private System.Windows.Forms.TextBox textBox_Loop;
        private System.Windows.Forms.Label lbl_TestTime;
        private System.Windows.Forms.TextBox textBox_TestTime;
        private System.Windows.Forms.Label lbl_StartLBA;
        private System.Windows.Forms.TextBox textBox_StartLBA;
        private System.Windows.Forms.Label lbl_EndLBA;
        private System.Windows.Forms.TextBox textBox_EndLBA;
        private System.Windows.Forms.Label lbl_LBAStep;
        private System.Windows.Forms.TextBox textBox_LBAStep;
        private System.Windows.Forms.CheckBox checkBox_RandomSize;
        private System.Windows.Forms.CheckBox checkBox_LLF;
        private System.Windows.Forms.TextBox textBox_FormatData;
        private System.Windows.Forms.CheckBox checkBox_LogicalDrive;
        private System.Windows.Forms.CheckBox checkBox_PowerCycle;
        private System.Windows.Forms.Label lbl_PowerPin;
        private System.Windows.Forms.TextBox textBox_PowerPin;
        private System.Windows.Forms.Label lbl_PowerOffMode;
        private System.Windows.Forms.ComboBox comboBox_PowerOffMode;
        private System.Windows.Forms.Label lbl_PowerOffTime;
        private System.Windows.Forms.TextBox textBox_PowerOffTime;
        private System.Windows.Forms.CheckBox checkBox_AutoPicture;
        private System.Windows.Forms.Button btn_SaveSettings;
        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.PictureBox pictureBox_Chart;
        private System.Windows.Forms.Label lbl_Info;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.Label lbl_Result;
        private System.Windows.Forms.Timer timer_Test;
        private System.Windows.Forms.TabPage tabPage_Speed;
        private System.Windows.Forms.Label lbl_SpeedDrive;
        private System.Windows.Forms.ComboBox cmb_SpeedDrive;
        private System.Windows.Forms.Label lbl_SpeedSize;
        private System.Windows.Forms.TextBox txt_SpeedSize;
        private System.Windows.Forms.CheckBox chk_DoubleCheck;
        private System.Windows.Forms.Button btn_SpeedStart;
        private System.Windows.Forms.Button btn_SpeedStop;
        private System.Windows.Forms.Label lbl_SpeedResult;
        private System.Windows.Forms.PictureBox pictureBox_Speed;
        private System.Windows.Forms.TabPage tabPage_Multi;
        private System.Windows.Forms.Label lbl_MultiDrive;
        private System.Windows.Forms.ComboBox cmb_MultiDrive;
        private System.Windows.Forms.Label lbl_MultiFile;
        private System.Windows.Forms.TextBox txt_MultiFile;
        private System.Windows.Forms.Label lbl_MultiSize;
        private System.Windows.Forms.TextBox txt_MultiSize;
        private System.Windows.Forms.Label lbl_MultiCount;
        private System.Windows.Forms.TextBox txt_MultiCount;
        private System.Windows.Forms.Button btn_MultiStart;
        private System.Windows.Forms.Button btn_MultiStop;
        private System.Windows.Forms.Label lbl_MultiStatus;
        private System.Windows.Forms.Label lbl_MultiResult;
        private System.Windows.Forms.TabPage tabPage_Sector;
        private System.Windows.Forms.Label lbl_SectorDrive;
        private System.Windows.Forms.Label lbl_SectorStartLBA;
        private System.Windows.Forms.TextBox txt_StartLBA;
        private System.Windows.Forms.Label lbl_SectorEndLBA;
        private System.Windows.Forms.TextBox txt_EndLBA;
        private System.Windows.Forms.Label lbl_SectorFile;
        private System.Windows.Forms.TextBox txt_SectorFile;
        private System.Windows.Forms.Button btn_Browse;
        private System.Windows.Forms.Button btn_ReadToFile;
        private System.Windows.Forms.Button btn_WriteFromFile;
        private System.Windows.Forms.Button btn_SectorRead;
        private System.Windows.Forms.Button btn_SectorWrite;
        private System.Windows.Forms.Label lbl_SectorStatus;
        private System.Windows.Forms.TextBox txt_Hex;
        private System.Windows.Forms.TabPage tabPage_Alarm;
        private System.Windows.Forms.CheckBox chk_MessageWarning;
        private System.Windows.Forms.CheckBox chk_Email;
        private System.Windows.Forms.Label lbl_MailAccount;
        private System.Windows.Forms.TextBox txt_MailAccount;
        private System.Windows.Forms.Label lbl_DomainName;
        private System.Windows.Forms.TextBox txt_DomainName;
        private System.Windows.Forms.Label lbl_UserName;
        private System.Windows.Forms.TextBox txt_UserName;
        private System.Windows.Forms.Label lbl_Password;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.CheckBox chk_Temperature;
        private System.Windows.Forms.TextBox txt_TempMin;
        private System.Windows.Forms.Label lbl_TempTo;
        private System.Windows.Forms.TextBox txt_TempMax;
        private System.Windows.Forms.CheckBox chk_Health;
        private System.Windows.Forms.TextBox txt_Health;
        private System.Windows.Forms.CheckBox chk_WearLeveling;
        private System.Windows.Forms.TextBox txt_WearLeveling;
        private System.Windows.Forms.CheckBox chk_WriteCount;
        private System.Windows.Forms.TextBox txt_WriteCount;
        private System.Windows.Forms.Button btn_SaveAlarm;
        private System.Windows.Forms.Button btn_PowerKey;
        private System.Windows.Forms.Timer timer_Speed;
        private System.Windows.Forms.Timer timer_Multi;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Sector;
    }
}
