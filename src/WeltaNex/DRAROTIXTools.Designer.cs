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
            this.tabControl1.SuspendLayout();
            this.tabPage_Device.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Device);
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
    }
}
