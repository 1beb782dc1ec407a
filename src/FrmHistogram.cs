/*
 * Counts the red component of every pixel of each bitmap passed to the constructor into 256 bins,
 * then draws each count set as black bars on a white bitmap that is shown in its own picture box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageMatch
{
    /// <summary>
    /// 直方图窗口：显示模板图与待匹配图的灰度直方图（取红色分量，与各匹配算法比较的通道一致）。
    /// </summary>
    public class FrmHistogram : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblMatch;
        private System.Windows.Forms.PictureBox picModelHist;
        private System.Windows.Forms.PictureBox picMatchHist;

        public FrmHistogram(Bitmap modelBmp, Bitmap matchBmp)
        {
            InitializeComponent();

            // Bar images are as tall as the picture box, and their 256-pixel width sits centred in
            // the 258-pixel box.
            picModelHist.Image = DrawHistogram(modelBmp, picModelHist.Height);
            picMatchHist.Image = DrawHistogram(matchBmp, picMatchHist.Height);
        }

        /// <summary>
        /// 统计红色分量的256级直方图，并按最高一级的计数缩放画成柱状图
        /// </summary>
        private static Bitmap DrawHistogram(Bitmap bmp, int height)
        {
            int[] count = new int[256];
            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    // R ranges over 0–255, so it indexes the array directly.
                    count[bmp.GetPixel(i, j).R]++;
                }
            }

            int max = 0;
            foreach (int c in count)
                max = Math.Max(max, c);

            Bitmap hist = new Bitmap(256, height);
            using (Graphics g = Graphics.FromImage(hist))
            {
                g.Clear(Color.White);
                for (int i = 0; i < 256; i++)
                {
                    // Scaling by max makes the most frequent level fill the full height; with
                    // height 162, max 1000 and count 250 this gives 40, so the bar spans rows
                    // 122–161. The long cast keeps count*height from overflowing int on large
                    // images.
                    int barHeight = (int)((long)count[i] * height / max);
                    g.FillRectangle(Brushes.Black, i, height - barHeight, 1, barHeight);
                }
            }
            return hist;
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblModel = new System.Windows.Forms.Label();
            this.lblMatch = new System.Windows.Forms.Label();
            this.picModelHist = new System.Windows.Forms.PictureBox();
            this.picMatchHist = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picModelHist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMatchHist)).BeginInit();
            this.SuspendLayout();
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(12, 12);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(77, 12);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "模板图直方图";
            // 
            // lblMatch
            // 
            this.lblMatch.AutoSize = true;
            this.lblMatch.Location = new System.Drawing.Point(284, 12);
            this.lblMatch.Name = "lblMatch";
            this.lblMatch.Size = new System.Drawing.Size(89, 12);
            this.lblMatch.TabIndex = 1;
            this.lblMatch.Text = "待匹配图直方图";
            // 
            // picModelHist
            // 
            this.picModelHist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picModelHist.Location = new System.Drawing.Point(12, 32);
            this.picModelHist.Name = "picModelHist";
            this.picModelHist.Size = new System.Drawing.Size(258, 162);
            this.picModelHist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picModelHist.TabIndex = 2;
            this.picModelHist.TabStop = false;
            // 
            // picMatchHist
            // 
            this.picMatchHist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMatchHist.Location = new System.Drawing.Point(284, 32);
            this.picMatchHist.Name = "picMatchHist";
            this.picMatchHist.Size = new System.Drawing.Size(258, 162);
            this.picMatchHist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMatchHist.TabIndex = 3;
            this.picMatchHist.TabStop = false;
            // 
            // FrmHistogram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 206);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.lblMatch);
            this.Controls.Add(this.picModelHist);
            this.Controls.Add(this.picMatchHist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHistogram";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "直方图";
            ((System.ComponentModel.ISupportInitialize)(this.picModelHist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMatchHist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
