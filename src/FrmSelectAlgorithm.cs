/*
 * Shows the matching algorithms in a list with the entry at CGlobal.aIndex selected, and on OK
 * writes the list's selected index back to CGlobal.aIndex before closing. Cancel, or Esc through
 * CancelButton, closes without writing. The list position is the value stored, so reordering the
 * items changes what a saved index refers to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageMatch
{
    /// <summary>
    /// 匹配算法选择对话框。
    /// </summary>
    public class FrmSelectAlgorithm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstAlgorithm;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FrmSelectAlgorithm()
        {
            // This must run first, because lstAlgorithm is null and empty until it does; a stored
            // index outside -1 to 4 then makes the next line throw.
            InitializeComponent();

            //显示当前选用的算法
            lstAlgorithm.SelectedIndex = CGlobal.aIndex;
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lstAlgorithm = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择匹配算法：";
            // 
            // lstAlgorithm
            // 
            this.lstAlgorithm.FormattingEnabled = true;
            this.lstAlgorithm.Items.AddRange(new object[] {
            "基于灰度相关的匹配算法",
            "序贯相似检测算法（SSDA）",
            "基于灰度投影的图像匹配算法",
            "基于多尺度塔式小波分解的图像匹配算法",
            "基于PSO图像匹配算法"});
            this.lstAlgorithm.Location = new System.Drawing.Point(12, 32);
            this.lstAlgorithm.Name = "lstAlgorithm";
            this.lstAlgorithm.Size = new System.Drawing.Size(300, 76);
            this.lstAlgorithm.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(237, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSelectAlgorithm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 155);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstAlgorithm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectAlgorithm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "匹配算法";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 确定：保存所选的算法
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Within this dialog only this handler writes aIndex, so any other way of closing
            // keeps the previous choice.
            CGlobal.aIndex = lstAlgorithm.SelectedIndex;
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
