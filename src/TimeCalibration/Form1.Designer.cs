namespace TimeCalibration
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkStartup = new System.Windows.Forms.CheckBox();
            this.chkDesktop = new System.Windows.Forms.CheckBox();
            this.lblTimeDiff = new System.Windows.Forms.Label();
            this.numTimeDiff = new System.Windows.Forms.NumericUpDown();
            this.lblTryMaxValue = new System.Windows.Forms.Label();
            this.numTryMaxValue = new System.Windows.Forms.NumericUpDown();
            this.lblTryInterval = new System.Windows.Forms.Label();
            this.numTryInterval = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.lblNetTime = new System.Windows.Forms.Label();
            this.lblLocalTime = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numTimeDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTryMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTryInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // chkStartup
            // 
            this.chkStartup.AutoSize = true;
            this.chkStartup.Location = new System.Drawing.Point(24, 20);
            this.chkStartup.Name = "chkStartup";
            this.chkStartup.Size = new System.Drawing.Size(120, 16);
            this.chkStartup.TabIndex = 0;
            this.chkStartup.Text = "开机时自动校时";
            this.chkStartup.UseVisualStyleBackColor = true;
            // 
            // chkDesktop
            // 
            this.chkDesktop.AutoSize = true;
            this.chkDesktop.Location = new System.Drawing.Point(24, 46);
            this.chkDesktop.Name = "chkDesktop";
            this.chkDesktop.Size = new System.Drawing.Size(120, 16);
            this.chkDesktop.TabIndex = 1;
            this.chkDesktop.Text = "创建桌面快捷方式";
            this.chkDesktop.UseVisualStyleBackColor = true;
            // 
            // lblTimeDiff
            // 
            this.lblTimeDiff.AutoSize = true;
            this.lblTimeDiff.Location = new System.Drawing.Point(22, 78);
            this.lblTimeDiff.Name = "lblTimeDiff";
            this.lblTimeDiff.Size = new System.Drawing.Size(107, 12);
            this.lblTimeDiff.TabIndex = 2;
            this.lblTimeDiff.Text = "允许误差（秒）：";
            // 
            // numTimeDiff
            // 
            this.numTimeDiff.Location = new System.Drawing.Point(150, 74);
            this.numTimeDiff.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numTimeDiff.Name = "numTimeDiff";
            this.numTimeDiff.Size = new System.Drawing.Size(80, 21);
            this.numTimeDiff.TabIndex = 3;
            // 
            // lblTryMaxValue
            // 
            this.lblTryMaxValue.AutoSize = true;
            this.lblTryMaxValue.Location = new System.Drawing.Point(22, 106);
            this.lblTryMaxValue.Name = "lblTryMaxValue";
            this.lblTryMaxValue.Size = new System.Drawing.Size(95, 12);
            this.lblTryMaxValue.TabIndex = 4;
            this.lblTryMaxValue.Text = "最多尝试次数：";
            // 
            // numTryMaxValue
            // 
            this.numTryMaxValue.Location = new System.Drawing.Point(150, 102);
            this.numTryMaxValue.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numTryMaxValue.Name = "numTryMaxValue";
            this.numTryMaxValue.Size = new System.Drawing.Size(80, 21);
            this.numTryMaxValue.TabIndex = 5;
            // 
            // lblTryInterval
            // 
            this.lblTryInterval.AutoSize = true;
            this.lblTryInterval.Location = new System.Drawing.Point(22, 134);
            this.lblTryInterval.Name = "lblTryInterval";
            this.lblTryInterval.Size = new System.Drawing.Size(107, 12);
            this.lblTryInterval.TabIndex = 6;
            this.lblTryInterval.Text = "重试间隔（秒）：";
            // 
            // numTryInterval
            // 
            this.numTryInterval.Location = new System.Drawing.Point(150, 130);
            this.numTryInterval.Maximum = new decimal(new int[] {
            2147483,
            0,
            0,
            0});
            this.numTryInterval.Name = "numTryInterval";
            this.numTryInterval.Size = new System.Drawing.Size(80, 21);
            this.numTryInterval.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(24, 166);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存设置";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(140, 166);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(90, 28);
            this.btnCalibrate.TabIndex = 9;
            this.btnCalibrate.Text = "立即校时";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // lblNetTime
            // 
            this.lblNetTime.AutoSize = true;
            this.lblNetTime.Location = new System.Drawing.Point(22, 210);
            this.lblNetTime.Name = "lblNetTime";
            this.lblNetTime.Size = new System.Drawing.Size(65, 12);
            this.lblNetTime.TabIndex = 10;
            this.lblNetTime.Text = "网络时间：";
            // 
            // lblLocalTime
            // 
            this.lblLocalTime.AutoSize = true;
            this.lblLocalTime.Location = new System.Drawing.Point(22, 234);
            this.lblLocalTime.Name = "lblLocalTime";
            this.lblLocalTime.Size = new System.Drawing.Size(65, 12);
            this.lblLocalTime.TabIndex = 11;
            this.lblLocalTime.Text = "本机时间：";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(22, 258);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 12;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 286);
            this.Controls.Add(this.chkStartup);
            this.Controls.Add(this.chkDesktop);
            this.Controls.Add(this.lblTimeDiff);
            this.Controls.Add(this.numTimeDiff);
            this.Controls.Add(this.lblTryMaxValue);
            this.Controls.Add(this.numTryMaxValue);
            this.Controls.Add(this.lblTryInterval);
            this.Controls.Add(this.numTryInterval);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.lblNetTime);
            this.Controls.Add(this.lblLocalTime);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numTimeDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTryMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTryInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkStartup;
        private System.Windows.Forms.CheckBox chkDesktop;
        private System.Windows.Forms.Label lblTimeDiff;
        private System.Windows.Forms.NumericUpDown numTimeDiff;
        private System.Windows.Forms.Label lblTryMaxValue;
        private System.Windows.Forms.NumericUpDown numTryMaxValue;
        private System.Windows.Forms.Label lblTryInterval;
        private System.Windows.Forms.NumericUpDown numTryInterval;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Label lblNetTime;
        private System.Windows.Forms.Label lblLocalTime;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Timer timer1;
    }
}
