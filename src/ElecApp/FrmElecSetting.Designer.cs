namespace ElecApp
{
    partial class FrmElecSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmElecSetting));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbScaleTransType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdBrand = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comElecScaleBaudRate = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.comElecScalePort = new System.Windows.Forms.ComboBox();
            this.btnTest = new ControlEx.ButtonEx();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbScaleTransType);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmdBrand);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comElecScaleBaudRate);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.comElecScalePort);
            this.groupBox1.Controls.Add(this.btnTest);
            this.groupBox1.Location = new System.Drawing.Point(13, 24);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(381, 285);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // cmbScaleTransType
            // 
            this.cmbScaleTransType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScaleTransType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbScaleTransType.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbScaleTransType.FormattingEnabled = true;
            this.cmbScaleTransType.ItemHeight = 13;
            this.cmbScaleTransType.Location = new System.Drawing.Point(115, 127);
            this.cmbScaleTransType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbScaleTransType.Name = "cmbScaleTransType";
            this.cmbScaleTransType.Size = new System.Drawing.Size(234, 21);
            this.cmbScaleTransType.TabIndex = 6;
            this.cmbScaleTransType.SelectedIndexChanged += new System.EventHandler(this.cmbScaleTransType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(29, 126);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 26;
            this.label7.Text = "应答模式:";
            // 
            // cmdBrand
            // 
            this.cmdBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdBrand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdBrand.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmdBrand.FormattingEnabled = true;
            this.cmdBrand.ItemHeight = 13;
            this.cmdBrand.Location = new System.Drawing.Point(115, 37);
            this.cmdBrand.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmdBrand.Name = "cmdBrand";
            this.cmdBrand.Size = new System.Drawing.Size(234, 21);
            this.cmdBrand.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 37);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 20;
            this.label4.Text = "中继器类型:";
            // 
            // comElecScaleBaudRate
            // 
            this.comElecScaleBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comElecScaleBaudRate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comElecScaleBaudRate.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comElecScaleBaudRate.FormattingEnabled = true;
            this.comElecScaleBaudRate.ItemHeight = 13;
            this.comElecScaleBaudRate.Location = new System.Drawing.Point(115, 172);
            this.comElecScaleBaudRate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comElecScaleBaudRate.Name = "comElecScaleBaudRate";
            this.comElecScaleBaudRate.Size = new System.Drawing.Size(234, 21);
            this.comElecScaleBaudRate.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 83);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(96, 16);
            this.label13.TabIndex = 13;
            this.label13.Text = "中继器端口:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(44, 173);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 16);
            this.label12.TabIndex = 14;
            this.label12.Text = "波特率:";
            // 
            // comElecScalePort
            // 
            this.comElecScalePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comElecScalePort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comElecScalePort.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comElecScalePort.FormattingEnabled = true;
            this.comElecScalePort.ItemHeight = 13;
            this.comElecScalePort.Location = new System.Drawing.Point(115, 83);
            this.comElecScalePort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comElecScalePort.Name = "comElecScalePort";
            this.comElecScalePort.Size = new System.Drawing.Size(234, 21);
            this.comElecScalePort.TabIndex = 0;
            this.comElecScalePort.SelectedIndexChanged += new System.EventHandler(this.comElecScalePort_SelectedIndexChanged);
            // 
            // btnTest
            // 
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTest.FunctionName = null;
            this.btnTest.Location = new System.Drawing.Point(143, 224);
            this.btnTest.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 46);
            this.btnTest.TabIndex = 7;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // FrmElecSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 320);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmElecSetting";
            this.Text = "中继器测试程序";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmElecSetting_FormClosing);
            this.Load += new System.EventHandler(this.FrmElecSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comElecScaleBaudRate;
        private System.Windows.Forms.ComboBox comElecScalePort;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmdBrand;
        private System.Windows.Forms.Label label4;
        private ControlEx.ButtonEx btnTest;
        private System.Windows.Forms.ComboBox cmbScaleTransType;
        private System.Windows.Forms.Label label7;
    }
}
