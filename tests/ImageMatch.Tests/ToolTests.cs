/*
 * Checks the image-information, histogram and image-view dialogs, FrmMain's zoom buttons, and the
 * help file built next to the program. Each dialog is built directly from made-up bitmaps, and its
 * controls are read through reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ImageMatch;
using Xunit;

namespace ImageMatch.Tests
{
    public class ToolTests : GlobalsTest
    {
        [Fact]
        public void ImgInfoShowsFileSizeDimensionsFormatAndResolution()
        {
            string path = Path.Combine(Path.GetTempPath(), "ImageMatch.Tests.info.bin");
            // 1234 zero bytes: the size shown comes from the file on disk, whatever it holds.
            File.WriteAllBytes(path, new byte[1234]);
            Bitmap model = new Bitmap(7, 5, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Different horizontal and vertical resolutions, so each line can only pass with its
            // own value.
            model.SetResolution(150, 75);
            Bitmap match = new Bitmap(30, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            string text = Get<TextBox>(new FrmImgInfo(path, path, model, match), "txtInfo").Text;

            Assert.Contains("1234 字节", text);
            Assert.Contains("7 × 5 像素", text);
            Assert.Contains("Format24bppRgb", text);
            Assert.Contains("水平分辨率：150 dpi", text);
            Assert.Contains("垂直分辨率：75 dpi", text);
            Assert.Contains("30 × 20 像素", text);
            Assert.Contains("Format32bppArgb", text);
        }

        /// <summary>The height of the black bar drawn in column x.</summary>
        private static int Bar(Image hist, int x)
        {
            // The cast holds only if the histogram image is a Bitmap; each column is read as one
            // grey level.
            Bitmap bmp = (Bitmap)hist;
            int n = 0;
            for (int y = 0; y < bmp.Height; y++)
                if (bmp.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                    n++;
            return n;
        }

        [Fact]
        public void HistogramBarsFollowTheRedCounts()
        {
            Bitmap model = new Bitmap(4, 2);
            // Six pixels have red 10 and two have red 200; green and blue are 99 in all eight.
            for (int i = 0; i < 8; i++)
                model.SetPixel(i % 4, i / 4, Color.FromArgb(i < 6 ? 10 : 200, 99, 99));
            Bitmap match = new Bitmap(3, 3);

            FrmHistogram frm = new FrmHistogram(model, match);

            Image hist = Get<PictureBox>(frm, "picModelHist").Image;
            // The largest count fills the full height, and red 200 with 2 of 6 gets height * 2 /
            // 6, so bars scale to the largest count.
            Assert.Equal(hist.Height, Bar(hist, 10));
            Assert.Equal(hist.Height * 2 / 6, Bar(hist, 200));
            // 99 occurs only in green and blue, so an empty column here shows that only red is
            // counted.
            Assert.Equal(0, Bar(hist, 99));
            hist = Get<PictureBox>(frm, "picMatchHist").Image;
            // A new 3 x 3 bitmap is all transparent black, so all nine pixels count at red 0.
            Assert.Equal(hist.Height, Bar(hist, 0));
            Assert.Equal(0, Bar(hist, 10));
        }

        [Fact]
        public void ImgViewShowsTheGivenImage()
        {
            Bitmap image = new Bitmap(300, 200);
            Assert.Same(image, Get<PictureBox>(new FrmImgView(image), "picView").Image);
        }

        [Fact]
        public void ZoomButtonsRescaleFromTheSourceBitmap()
        {
            // The template is the whole blank 100 x 80 image, so all three pictures start at 100 x
            // 80.
            FrmMain frm = OpenMain(new Bitmap(100, 80), 0, 0, 100, 80);
            Set(frm, "resultBmp", new Bitmap(100, 80));
            Get<PictureBox>(frm, "picResult").Image = Get<Bitmap>(frm, "resultBmp");

            foreach (string n in new[] { "1", "2", "3" })
            {
                PictureBox pic = Get<PictureBox>(frm, n == "1" ? "picModel" : n == "2" ? "picMatch" : "picResult");
                Call(frm, "btnOut" + n + "_Click", null, EventArgs.Empty);
                // Zooming out scales by 1.1, so 100 x 80 becomes 110 x 88.
                Assert.Equal(new Size(110, 88), pic.Image.Size);
                Call(frm, "btnIn" + n + "_Click", null, EventArgs.Empty);
                // 99 x 79 is 0.99 of the source (1.1 then 0.9), with the height 79.2 cut to 79.
                Assert.Equal(new Size(99, 79), pic.Image.Size);
            }
        }

        [Fact]
        public void HelpFileIsBuiltBesideTheProgram()
        {
            // The help file is looked for in the folder of the assembly that holds FrmMain.
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(FrmMain).Assembly.CodeBase).LocalPath), "help.chm");
            byte[] head = new byte[4];
            using (FileStream f = File.OpenRead(path))
                f.Read(head, 0, 4);
            // A CHM file begins with the four ASCII bytes ITSF.
            Assert.Equal("ITSF", Encoding.ASCII.GetString(head));
        }
    }
}
