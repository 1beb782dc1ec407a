/*
 * Edits the six display flags in CGlobal through six check boxes: the constructor ticks them from
 * the current flags, OK writes each box back to the flag with the same number and closes, and
 * Cancel or Esc closes with the flags unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageMatch
{
    /// <summary>
    /// 匹配结果显示设置对话框：选择匹配信息栏中显示的内容。
    /// </summary>
    public class FrmResultFormat : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.CheckBox chk2;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chk4;
        private System.Windows.Forms.CheckBox chk5;
        private System.Windows.Forms.CheckBox chk6;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FrmResultFormat()
        {
            // The check boxes exist only after InitializeComponent, so their states are set after
            // this call.
            InitializeComponent();

            //显示当前的设置
            chk1.Checked = CGlobal.showChk1;
            chk2.Checked = CGlobal.showChk2;
            chk3.Checked = CGlobal.showChk3;
            chk4.Checked = CGlobal.showChk4;
            chk5.Checked = CGlobal.showChk5;
            chk6.Checked = CGlobal.showChk6;
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.chk2 = new System.Windows.Forms.CheckBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.chk5 = new System.Windows.Forms.CheckBox();
            this.chk6 = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(24, 14);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(120, 16);
            this.chk1.TabIndex = 0;
            this.chk1.Text = "匹配算法";
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // chk2
            // 
            this.chk2.AutoSize = true;
            this.chk2.Location = new System.Drawing.Point(24, 38);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(120, 16);
            this.chk2.TabIndex = 1;
            this.chk2.Text = "模板图文件";
            this.chk2.UseVisualStyleBackColor = true;
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(24, 62);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(120, 16);
            this.chk3.TabIndex = 2;
            this.chk3.Text = "匹配图文件";
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chk4
            // 
            this.chk4.AutoSize = true;
            this.chk4.Location = new System.Drawing.Point(24, 86);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(120, 16);
            this.chk4.TabIndex = 3;
            this.chk4.Text = "各匹配点信息";
            this.chk4.UseVisualStyleBackColor = true;
            // 
            // chk5
            // 
            this.chk5.AutoSize = true;
            this.chk5.Location = new System.Drawing.Point(24, 110);
            this.chk5.Name = "chk5";
            this.chk5.Size = new System.Drawing.Size(120, 16);
            this.chk5.TabIndex = 4;
            this.chk5.Text = "耗时";
            this.chk5.UseVisualStyleBackColor = true;
            // 
            // chk6
            // 
            this.chk6.AutoSize = true;
            this.chk6.Location = new System.Drawing.Point(24, 134);
            this.chk6.Name = "chk6";
            this.chk6.Size = new System.Drawing.Size(120, 16);
            this.chk6.TabIndex = 5;
            this.chk6.Text = "匹配位置";
            this.chk6.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(24, 162);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(105, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmResultFormat
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(204, 197);
            this.Controls.Add(this.chk1);
            this.Controls.Add(this.chk2);
            this.Controls.Add(this.chk3);
            this.Controls.Add(this.chk4);
            this.Controls.Add(this.chk5);
            this.Controls.Add(this.chk6);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmResultFormat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "匹配结果显示设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 确定：保存显示设置
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // chkN maps to showChkN; keep the two numberings and the box captions in step when
            // adding or reordering items.
            CGlobal.showChk1 = chk1.Checked;
            CGlobal.showChk2 = chk2.Checked;
            CGlobal.showChk3 = chk3.Checked;
            CGlobal.showChk4 = chk4.Checked;
            CGlobal.showChk5 = chk5.Checked;
            CGlobal.showChk6 = chk6.Checked;
            // As in FrmParameter, no DialogResult is set, so ShowDialog returns Cancel for both
            // buttons.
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
