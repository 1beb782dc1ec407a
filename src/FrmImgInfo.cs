/*
 * Fills a read-only, non-wrapping text box with a report for the template image and the image to
 * match, combining each file's path and size on disk with the bitmap's dimensions, pixel format
 * and resolution.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ImageMatch
{
    /// <summary>
    /// 图像信息窗口：显示模板图与待匹配图的文件及图像信息。
    /// </summary>
    public class FrmImgInfo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Button btnOK;

        public FrmImgInfo(string modelPath, string matchPath, Bitmap modelBmp, Bitmap matchBmp)
        {
            InitializeComponent();

            // Each block already ends with "\r\n", so this extra one leaves a blank line between
            // the two reports.
            txtInfo.Text = GetInfo("模板图", modelPath, modelBmp) + "\r\n"
                         + GetInfo("待匹配图", matchPath, matchBmp);
        }

        /// <summary>
        /// 生成一幅图像的信息文本
        /// </summary>
        private static string GetInfo(string title, string path, Bitmap bmp)
        {
            // FileInfo.Length reads the file's size at the time the window is built, and it throws
            // if the path no longer names an existing file.
            return "【" + title + "】\r\n"
                 + "文件路径：" + path + "\r\n"
                 + "文件大小：" + new FileInfo(path).Length + " 字节\r\n"
                 + "图像尺寸：" + bmp.Width + " × " + bmp.Height + " 像素\r\n"
                 + "像素格式：" + bmp.PixelFormat + "\r\n"
                 + "水平分辨率：" + bmp.HorizontalResolution + " dpi\r\n"
                 + "垂直分辨率：" + bmp.VerticalResolution + " dpi\r\n";
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(12, 12);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(400, 250);
            this.txtInfo.TabIndex = 0;
            this.txtInfo.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(337, 272);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // FrmImgInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 307);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImgInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图像信息";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
