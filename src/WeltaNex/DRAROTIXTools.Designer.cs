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
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Device);
            this.tabControl1.Controls.Add(this.tabPage_Test);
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
    }
}
