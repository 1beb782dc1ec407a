using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ImageMatch;
using Xunit;

namespace ImageMatch.Tests
{
    public class MatchTests : GlobalsTest
    {
        [Theory]
        [InlineData(1024)]  // 基于灰度相关的匹配算法
        [InlineData(256)]   // 序贯相似检测算法（SSDA）
        [InlineData(0)]     // 基于灰度投影的图像匹配算法
        public void SsdaFindsTheTemplateReportsAndFramesIt(double threshold)
        {
            FrmMain frm = OpenMain(MakeImage(64, 64), 18, 22, 20, 16);

            Call(frm, "SSDA", threshold);

            Assert.Contains("匹配位置：(18,22)", Get<TextBox>(frm, "txtResult").Text);
            Bitmap model = Get<Bitmap>(frm, "modelBmp");
            Bitmap result = Get<Bitmap>(frm, "resultBmp");
            Assert.Same(result, Get<PictureBox>(frm, "picResult").Image);
            Assert.Equal(model.GetPixel(5, 5), result.GetPixel(18 + 5, 22 + 5));
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(18, 22 + 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(18 + 20, 22 + 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(18 + 5, 22 + 16).ToArgb());
        }

        [Fact]
        public void WaveWithTheStartingSettingsFindsTheTemplate()
        {
            FrmMain frm = OpenMain(MakeImage(64, 64), 18, 22, 32, 32);

            Call(frm, "Wave", CGlobal.waveDepth, CGlobal.roughPtNum, CGlobal.eeTop, CGlobal.eeButtom);

            string text = Get<TextBox>(frm, "txtResult").Text;
            Assert.Contains("粗匹配位置0：(9,11)", text);
            Assert.Contains("匹配位置：(18,22)", text);
        }

        [Fact]
        public void PsoWithTheStartingSettingsFindsTheTemplateInALaterBand()
        {
            // Four particles over a height difference of 32 give bands of 8 rows; row 22 is in the third.
            FrmMain frm = OpenMain(MakeImage(64, 64), 18, 22, 32, 32);

            Call(frm, "Pso", CGlobal.particleNum, CGlobal.ee2);

            Assert.Contains("最佳匹配位置：(18,22)", Get<TextBox>(frm, "txtResult").Text);
            Assert.Equal(Color.White.ToArgb(), Get<Bitmap>(frm, "resultBmp").GetPixel(18, 22 + 5).ToArgb());
        }

        [Fact]
        public void PsoReportsTheFirstOffsetOfABandAtItsRow()
        {
            // A height difference of 30 over 4 particles: particle 1's band starts at row 7.
            FrmMain frm = OpenMain(MakeImage(40, 40), 0, 7, 10, 10);

            Call(frm, "Pso", 4, 256.0);

            string text = Get<TextBox>(frm, "txtResult").Text;
            Assert.Contains("最佳匹配位置：(0,7)", text);
            Assert.DoesNotContain("(0,0)", text);
        }

        [Fact]
        public async Task ManySmallPsoSearchesAllReturn()
        {
            Bitmap image = MakeImage(12, 12);
            Bitmap model = image.Clone(new Rectangle(4, 5, 3, 3), image.PixelFormat);
            Task run = Task.Run(() =>
            {
                for (int i = 0; i < 1000; i++)
                {
                    CPSO pso = new CPSO(4, new Bitmap(model), new Bitmap(image), 256);
                    Assert.True(pso.BeginSearch());
                    pso.GetResult();
                    Assert.All(pso.GetTime(), t => Assert.NotNull(t));
                }
            });
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(180))));
            await run;
        }
    }
}
