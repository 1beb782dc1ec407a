/*
 * Displays an image at its natural size: the picture box auto-sizes to the image inside a panel
 * that fills the window and scrolls when the image is larger than the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageMatch
{
    /// <summary>
    /// 图像查看窗口：以原始大小显示图像，可滚动。
    /// </summary>
    public class FrmImgView : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel pnlView;
        private System.Windows.Forms.PictureBox picView;

        public FrmImgView(Image image)
        {
            InitializeComponent();

            picView.Image = image;
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlView = new System.Windows.Forms.Panel();
            this.picView = new System.Windows.Forms.PictureBox();
            this.pnlView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlView
            // 
            this.pnlView.AutoScroll = true;
            this.pnlView.Controls.Add(this.picView);
            this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlView.Location = new System.Drawing.Point(0, 0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(640, 480);
            this.pnlView.TabIndex = 0;
            // 
            // picView
            // 
            this.picView.Location = new System.Drawing.Point(0, 0);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(256, 256);
            this.picView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picView.TabIndex = 0;
            this.picView.TabStop = false;
            // 
            // FrmImgView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.pnlView);
            this.Name = "FrmImgView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图像查看";
            this.pnlView.ResumeLayout(false);
            this.pnlView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
