namespace WeltaNex
{
    partial class PowerKey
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
            this.btn_pwkey1 = new System.Windows.Forms.Button();
            this.btn_pwkey2 = new System.Windows.Forms.Button();
            this.btn_pwkey3 = new System.Windows.Forms.Button();
            this.btn_pwkey4 = new System.Windows.Forms.Button();
            this.btn_pwkey5 = new System.Windows.Forms.Button();
            this.btn_pwkey6 = new System.Windows.Forms.Button();
            this.btn_pwkey7 = new System.Windows.Forms.Button();
            this.btn_pwkey8 = new System.Windows.Forms.Button();
            this.btn_pwkey9 = new System.Windows.Forms.Button();
            this.btn_clear = new System.Windows.Forms.Button();
            this.btn_pwkey10 = new System.Windows.Forms.Button();
            this.btn_pwkey11 = new System.Windows.Forms.Button();
            this.btn_pwkey12 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_pwkey1
            // 
            this.btn_pwkey1.Location = new System.Drawing.Point(12, 12);
            this.btn_pwkey1.Name = "btn_pwkey1";
            this.btn_pwkey1.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey1.TabIndex = 0;
            this.btn_pwkey1.Text = "#1";
            this.btn_pwkey1.UseVisualStyleBackColor = true;
            this.btn_pwkey1.Click += new System.EventHandler(this.btn_pwkey1_Click);
            // 
            // btn_pwkey2
            // 
            this.btn_pwkey2.Location = new System.Drawing.Point(93, 12);
            this.btn_pwkey2.Name = "btn_pwkey2";
            this.btn_pwkey2.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey2.TabIndex = 1;
            this.btn_pwkey2.Text = "#2";
            this.btn_pwkey2.UseVisualStyleBackColor = true;
            this.btn_pwkey2.Click += new System.EventHandler(this.btn_pwkey2_Click);
            // 
            // btn_pwkey3
            // 
            this.btn_pwkey3.Location = new System.Drawing.Point(174, 12);
            this.btn_pwkey3.Name = "btn_pwkey3";
            this.btn_pwkey3.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey3.TabIndex = 2;
            this.btn_pwkey3.Text = "#3";
            this.btn_pwkey3.UseVisualStyleBackColor = true;
            this.btn_pwkey3.Click += new System.EventHandler(this.btn_pwkey3_Click);
            // 
            // btn_pwkey4
            // 
            this.btn_pwkey4.Location = new System.Drawing.Point(12, 41);
            this.btn_pwkey4.Name = "btn_pwkey4";
            this.btn_pwkey4.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey4.TabIndex = 3;
            this.btn_pwkey4.Text = "#4";
            this.btn_pwkey4.UseVisualStyleBackColor = true;
            this.btn_pwkey4.Click += new System.EventHandler(this.btn_pwkey4_Click);
            // 
            // btn_pwkey5
            // 
            this.btn_pwkey5.Location = new System.Drawing.Point(93, 41);
            this.btn_pwkey5.Name = "btn_pwkey5";
            this.btn_pwkey5.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey5.TabIndex = 4;
            this.btn_pwkey5.Text = "#5";
            this.btn_pwkey5.UseVisualStyleBackColor = true;
            this.btn_pwkey5.Click += new System.EventHandler(this.btn_pwkey5_Click);
            // 
            // btn_pwkey6
            // 
            this.btn_pwkey6.Location = new System.Drawing.Point(174, 41);
            this.btn_pwkey6.Name = "btn_pwkey6";
            this.btn_pwkey6.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey6.TabIndex = 5;
            this.btn_pwkey6.Text = "#6";
            this.btn_pwkey6.UseVisualStyleBackColor = true;
            this.btn_pwkey6.Click += new System.EventHandler(this.btn_pwkey6_Click);
            // 
            // btn_pwkey7
            // 
            this.btn_pwkey7.Location = new System.Drawing.Point(12, 70);
            this.btn_pwkey7.Name = "btn_pwkey7";
            this.btn_pwkey7.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey7.TabIndex = 6;
            this.btn_pwkey7.Text = "#7";
            this.btn_pwkey7.UseVisualStyleBackColor = true;
            this.btn_pwkey7.Click += new System.EventHandler(this.btn_pwkey7_Click);
            // 
            // btn_pwkey8
            // 
            this.btn_pwkey8.Location = new System.Drawing.Point(93, 70);
            this.btn_pwkey8.Name = "btn_pwkey8";
            this.btn_pwkey8.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey8.TabIndex = 7;
            this.btn_pwkey8.Text = "#8";
            this.btn_pwkey8.UseVisualStyleBackColor = true;
            this.btn_pwkey8.Click += new System.EventHandler(this.btn_pwkey8_Click);
            // 
            // btn_pwkey9
            // 
            this.btn_pwkey9.Location = new System.Drawing.Point(174, 70);
            this.btn_pwkey9.Name = "btn_pwkey9";
            this.btn_pwkey9.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey9.TabIndex = 8;
            this.btn_pwkey9.Text = "#9";
            this.btn_pwkey9.UseVisualStyleBackColor = true;
            this.btn_pwkey9.Click += new System.EventHandler(this.btn_pwkey9_Click);
            // 
            // btn_clear
            // 
            this.btn_clear.Location = new System.Drawing.Point(12, 128);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 23);
            this.btn_clear.TabIndex = 9;
            this.btn_clear.Text = "clear all";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // btn_pwkey10
            // 
            this.btn_pwkey10.Location = new System.Drawing.Point(12, 99);
            this.btn_pwkey10.Name = "btn_pwkey10";
            this.btn_pwkey10.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey10.TabIndex = 10;
            this.btn_pwkey10.Text = "#10";
            this.btn_pwkey10.UseVisualStyleBackColor = true;
            this.btn_pwkey10.Click += new System.EventHandler(this.btn_pwkey10_Click);
            // 
            // btn_pwkey11
            // 
            this.btn_pwkey11.Location = new System.Drawing.Point(93, 99);
            this.btn_pwkey11.Name = "btn_pwkey11";
            this.btn_pwkey11.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey11.TabIndex = 11;
            this.btn_pwkey11.Text = "#11";
            this.btn_pwkey11.UseVisualStyleBackColor = true;
            this.btn_pwkey11.Click += new System.EventHandler(this.btn_pwkey11_Click);
            // 
            // btn_pwkey12
            // 
            this.btn_pwkey12.Location = new System.Drawing.Point(174, 99);
            this.btn_pwkey12.Name = "btn_pwkey12";
            this.btn_pwkey12.Size = new System.Drawing.Size(75, 23);
            this.btn_pwkey12.TabIndex = 12;
            this.btn_pwkey12.Text = "#12";
            this.btn_pwkey12.UseVisualStyleBackColor = true;
            this.btn_pwkey12.Click += new System.EventHandler(this.btn_pwkey12_Click);
            // 
            // PowerKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 156);
            this.Controls.Add(this.btn_pwkey12);
            this.Controls.Add(this.btn_pwkey11);
            this.Controls.Add(this.btn_pwkey10);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.btn_pwkey9);
            this.Controls.Add(this.btn_pwkey8);
            this.Controls.Add(this.btn_pwkey7);
            this.Controls.Add(this.btn_pwkey6);
            this.Controls.Add(this.btn_pwkey5);
            this.Controls.Add(this.btn_pwkey4);
            this.Controls.Add(this.btn_pwkey3);
            this.Controls.Add(this.btn_pwkey2);
            this.Controls.Add(this.btn_pwkey1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PowerKey";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PowerKey";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PowerKey_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PowerKey_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btn_pwkey1;
        private System.Windows.Forms.Button btn_pwkey2;
        private System.Windows.Forms.Button btn_pwkey3;
        private System.Windows.Forms.Button btn_pwkey4;
        private System.Windows.Forms.Button btn_pwkey5;
        private System.Windows.Forms.Button btn_pwkey6;
        private System.Windows.Forms.Button btn_pwkey7;
        private System.Windows.Forms.Button btn_pwkey8;
        private System.Windows.Forms.Button btn_pwkey9;
        private System.Windows.Forms.Button btn_clear;
        private System.Windows.Forms.Button btn_pwkey10;
        private System.Windows.Forms.Button btn_pwkey11;
        private System.Windows.Forms.Button btn_pwkey12;
    }
}
