/*
 * Edits the six matching parameters in CGlobal: the constructor loads the current values into
 * bounded numeric fields, OK copies all six back and closes, and Cancel or Esc closes without
 * writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageMatch
{
    /// <summary>
    /// 匹配参数设置对话框。
    /// </summary>
    public class FrmParameter : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblWaveDepth;
        private System.Windows.Forms.NumericUpDown numWaveDepth;
        private System.Windows.Forms.Label lblPtNum;
        private System.Windows.Forms.NumericUpDown numPtNum;
        private System.Windows.Forms.Label lblEETop;
        private System.Windows.Forms.NumericUpDown numEETop;
        private System.Windows.Forms.Label lblEEButtom;
        private System.Windows.Forms.NumericUpDown numEEButtom;
        private System.Windows.Forms.Label lblPNum;
        private System.Windows.Forms.NumericUpDown numPNum;
        private System.Windows.Forms.Label lblEE2;
        private System.Windows.Forms.NumericUpDown numEE2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FrmParameter()
        {
            InitializeComponent();

            //显示当前的参数
            numWaveDepth.Value = CGlobal.waveDepth;
            // Assigning a Value outside a control's Minimum–Maximum throws
            // ArgumentOutOfRangeException, so the globals must lie in the designer ranges: wave
            // depth 1–6, points 1–100, particles 1–10, and thresholds 0–100000000.
            numPtNum.Value = CGlobal.roughPtNum;
            // The thresholds are doubles and are converted because NumericUpDown.Value is a
            // decimal.
            numEETop.Value = Convert.ToDecimal(CGlobal.eeTop);
            numEEButtom.Value = Convert.ToDecimal(CGlobal.eeButtom);
            numPNum.Value = CGlobal.particleNum;
            numEE2.Value = Convert.ToDecimal(CGlobal.ee2);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWaveDepth = new System.Windows.Forms.Label();
            this.numWaveDepth = new System.Windows.Forms.NumericUpDown();
            this.lblPtNum = new System.Windows.Forms.Label();
            this.numPtNum = new System.Windows.Forms.NumericUpDown();
            this.lblEETop = new System.Windows.Forms.Label();
            this.numEETop = new System.Windows.Forms.NumericUpDown();
            this.lblEEButtom = new System.Windows.Forms.Label();
            this.numEEButtom = new System.Windows.Forms.NumericUpDown();
            this.lblPNum = new System.Windows.Forms.Label();
            this.numPNum = new System.Windows.Forms.NumericUpDown();
            this.lblEE2 = new System.Windows.Forms.Label();
            this.numEE2 = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWaveDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPtNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEETop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEEButtom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEE2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWaveDepth
            // 
            this.lblWaveDepth.AutoSize = true;
            this.lblWaveDepth.Location = new System.Drawing.Point(12, 17);
            this.lblWaveDepth.Name = "lblWaveDepth";
            this.lblWaveDepth.Size = new System.Drawing.Size(77, 12);
            this.lblWaveDepth.TabIndex = 0;
            this.lblWaveDepth.Text = "小波尺度：";
            // 
            // numWaveDepth
            // 
            this.numWaveDepth.Location = new System.Drawing.Point(100, 14);
            this.numWaveDepth.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numWaveDepth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWaveDepth.Name = "numWaveDepth";
            this.numWaveDepth.Size = new System.Drawing.Size(120, 21);
            this.numWaveDepth.TabIndex = 1;
            // 
            // lblPtNum
            // 
            this.lblPtNum.AutoSize = true;
            this.lblPtNum.Location = new System.Drawing.Point(12, 47);
            this.lblPtNum.Name = "lblPtNum";
            this.lblPtNum.Size = new System.Drawing.Size(77, 12);
            this.lblPtNum.TabIndex = 2;
            this.lblPtNum.Text = "粗匹配点数：";
            // 
            // numPtNum
            // 
            this.numPtNum.Location = new System.Drawing.Point(100, 44);
            this.numPtNum.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPtNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPtNum.Name = "numPtNum";
            this.numPtNum.Size = new System.Drawing.Size(120, 21);
            this.numPtNum.TabIndex = 3;
            // 
            // lblEETop
            // 
            this.lblEETop.AutoSize = true;
            this.lblEETop.Location = new System.Drawing.Point(12, 77);
            this.lblEETop.Name = "lblEETop";
            this.lblEETop.Size = new System.Drawing.Size(77, 12);
            this.lblEETop.TabIndex = 4;
            this.lblEETop.Text = "粗匹配阈值：";
            // 
            // numEETop
            // 
            this.numEETop.Location = new System.Drawing.Point(100, 74);
            this.numEETop.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numEETop.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numEETop.Name = "numEETop";
            this.numEETop.Size = new System.Drawing.Size(120, 21);
            this.numEETop.TabIndex = 5;
            // 
            // lblEEButtom
            // 
            this.lblEEButtom.AutoSize = true;
            this.lblEEButtom.Location = new System.Drawing.Point(12, 107);
            this.lblEEButtom.Name = "lblEEButtom";
            this.lblEEButtom.Size = new System.Drawing.Size(77, 12);
            this.lblEEButtom.TabIndex = 6;
            this.lblEEButtom.Text = "精匹配阈值：";
            // 
            // numEEButtom
            // 
            this.numEEButtom.Location = new System.Drawing.Point(100, 104);
            this.numEEButtom.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numEEButtom.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numEEButtom.Name = "numEEButtom";
            this.numEEButtom.Size = new System.Drawing.Size(120, 21);
            this.numEEButtom.TabIndex = 7;
            // 
            // lblPNum
            // 
            this.lblPNum.AutoSize = true;
            this.lblPNum.Location = new System.Drawing.Point(12, 137);
            this.lblPNum.Name = "lblPNum";
            this.lblPNum.Size = new System.Drawing.Size(77, 12);
            this.lblPNum.TabIndex = 8;
            this.lblPNum.Text = "粒子数：";
            // 
            // numPNum
            // 
            this.numPNum.Location = new System.Drawing.Point(100, 134);
            this.numPNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPNum.Name = "numPNum";
            this.numPNum.Size = new System.Drawing.Size(120, 21);
            this.numPNum.TabIndex = 9;
            // 
            // lblEE2
            // 
            this.lblEE2.AutoSize = true;
            this.lblEE2.Location = new System.Drawing.Point(12, 167);
            this.lblEE2.Name = "lblEE2";
            this.lblEE2.Size = new System.Drawing.Size(77, 12);
            this.lblEE2.TabIndex = 10;
            this.lblEE2.Text = "PSO阈值：";
            // 
            // numEE2
            // 
            this.numEE2.Location = new System.Drawing.Point(100, 164);
            this.numEE2.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numEE2.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numEE2.Name = "numEE2";
            this.numEE2.Size = new System.Drawing.Size(120, 21);
            this.numEE2.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(64, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(145, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmParameter
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 231);
            this.Controls.Add(this.lblWaveDepth);
            this.Controls.Add(this.numWaveDepth);
            this.Controls.Add(this.lblPtNum);
            this.Controls.Add(this.numPtNum);
            this.Controls.Add(this.lblEETop);
            this.Controls.Add(this.numEETop);
            this.Controls.Add(this.lblEEButtom);
            this.Controls.Add(this.numEEButtom);
            this.Controls.Add(this.lblPNum);
            this.Controls.Add(this.numPNum);
            this.Controls.Add(this.lblEE2);
            this.Controls.Add(this.numEE2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmParameter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数设置";
            ((System.ComponentModel.ISupportInitialize)(this.numWaveDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPtNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEETop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEEButtom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEE2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 确定：保存各项参数
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Everything saved here comes from the bounded controls, so the constructor can load
            // it again the next time the dialog opens.
            CGlobal.waveDepth = Convert.ToInt32(numWaveDepth.Value);
            CGlobal.roughPtNum = Convert.ToInt32(numPtNum.Value);
            CGlobal.eeTop = Convert.ToDouble(numEETop.Value);
            CGlobal.eeButtom = Convert.ToDouble(numEEButtom.Value);
            CGlobal.particleNum = Convert.ToInt32(numPNum.Value);
            CGlobal.ee2 = Convert.ToDouble(numEE2.Value);
            // No DialogResult is set, so a caller using ShowDialog sees Cancel after either
            // button, and the change shows only in CGlobal.
            this.Close();
        }

        /// <summary>
        /// 取消：不做任何修改
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
