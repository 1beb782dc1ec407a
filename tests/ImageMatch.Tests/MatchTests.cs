/*
 * Calls FrmMain's private matching methods through reflection on windows built by OpenMain, and
 * checks txtResult and the framed result bitmap. Each template is cut from a known place in a
 * generated image, so the expected position is the cut point. Some searches run on a worker thread
 * while the test thread pumps messages. The last test drives CPSO directly.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ImageMatch;
using Xunit;

namespace ImageMatch.Tests
{
    public class MatchTests : GlobalsTest
    {
        /// <summary>
        /// Runs a method as MatchThread does, on its own thread while this UI thread pumps messages,
        /// and fails if it throws or has not ended within 60 s.
        /// </summary>
        private static void RunOnWorker(Action run)
        {
            Exception error = null;
            // The exception is kept rather than left unhandled, because an unhandled exception on
            // a plain thread ends the whole test process instead of failing one test.
            Thread worker = new Thread(() => { try { run(); } catch (Exception e) { error = e; } });
            // A background thread, so a worker still hung after the timeout does not keep the test
            // host running.
            worker.IsBackground = true;
            worker.Start();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (worker.IsAlive && DateTime.Now < end)
            {
                // DoEvents dispatches messages posted to this thread, such as Invoke calls from
                // the worker; without it a worker that invokes onto this thread would wait
                // forever.
                Application.DoEvents();
                Thread.Sleep(1);
            }
            // The timeout is checked first, so a hang is reported as one and not as a missing
            // exception.
            Assert.False(worker.IsAlive, "The method did not end within 60 s.");
            Assert.Null(error);
        }

        [Theory]
        [InlineData(1024)]  // 基于灰度相关的匹配算法
        [InlineData(256)]   // 序贯相似检测算法（SSDA）
        public void SsdaFindsTheTemplateReportsAndFramesIt(double threshold)
        {
            // A 20 x 16 template cut at (18,22) from a 64 x 64 image; SSDA must find it with
            // either threshold.
            FrmMain frm = OpenMain(MakeImage(64, 64), 18, 22, 20, 16);

            Call(frm, "SSDA", threshold);

            Assert.Contains("匹配位置：(18,22)", Get<TextBox>(frm, "txtResult").Text);
            Bitmap model = Get<Bitmap>(frm, "modelBmp");
            Bitmap result = Get<Bitmap>(frm, "resultBmp");
            Assert.Same(result, Get<PictureBox>(frm, "picResult").Image);
            // Inside the frame the image is kept, so template pixel (5,5) reappears at (23,27).
            Assert.Equal(model.GetPixel(5, 5), result.GetPixel(18 + 5, 22 + 5));
            // The frame is white and has the size of a rectangle drawn at (18,22) with size 20 x
            // 16: its left line is at x = 18, its right line at 18 + 20 = 38 and its bottom at 22
            // + 16 = 38, one past the template.
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(18, 22 + 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(18 + 20, 22 + 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(18 + 5, 22 + 16).ToArgb());
        }

        [Fact]
        public void MatchRunOnAWorkerThreadChangesTheControlsOnTheUiThread()
        {
            FrmMain frm = OpenMain(MakeImage(64, 64), 18, 22, 20, 16);
            // Showing the form creates the window handles that Invoke from the worker needs.
            frm.Show();
            int ui = Thread.CurrentThread.ManagedThreadId;
            var writers = new System.Collections.Generic.List<int>();
            // These handlers record the thread on which each control is changed.
            Get<TextBox>(frm, "txtResult").TextChanged += (s, e) => writers.Add(Thread.CurrentThread.ManagedThreadId);
            Get<PictureBox>(frm, "picResult").Resize += (s, e) => writers.Add(Thread.CurrentThread.ManagedThreadId);

            RunOnWorker(() => Call(frm, "SSDA", 1024.0));

            Assert.Contains("匹配位置：(18,22)", Get<TextBox>(frm, "txtResult").Text);
            Assert.Same(Get<Bitmap>(frm, "resultBmp"), Get<PictureBox>(frm, "picResult").Image);
            Assert.NotEmpty(writers);
            // Every recorded change must come from the UI thread and none from the worker.
            Assert.All(writers, id => Assert.Equal(ui, id));
            frm.Close();
        }

        [Fact]
        public void ProjectionWithTheStartingSettingsFindsTheTemplate()
        {
            FrmMain frm = OpenMain(MakeImage(64, 64), 18, 22, 32, 32);

            Call(frm, "Wave_Projection", CGlobal.waveDepth, CGlobal.roughPtNum);

            string text = Get<TextBox>(frm, "txtResult").Text;
            // The coarse point (9,11) is half the final (18,22), which is then refined at full
            // size.
            Assert.Contains("粗匹配位置0：(9,11)", text);
            Assert.Contains("匹配位置：(18,22)", text);
        }

        [Fact]
        public void WaveRefinesACoarsePointAtTheRightEdgeInsideTheImage()
        {
            // From column 130 the picture changes only downwards. At depth 2 the coarse column is 33,
            // and its refining window would reach offsets past the last one that fits, where the
            // summed difference stays 0 and the reads run off the image.
            Bitmap image = MakeImage(200, 150);
            // Columns 130 to 199 get a grey that depends only on the row, so every column in that
            // strip looks the same.
            for (int x = 130; x < 200; x++)
                for (int y = 0; y < 150; y++)
                    image.SetPixel(x, y, Color.FromArgb(40 + y, 40 + y, 40 + y));
            // The 67-wide template covers columns 132 to 198. Any x from 130 to 133 fits it
            // equally, and the test expects the first, 130.
            FrmMain frm = OpenMain(image, 132, 80, 67, 67);

            Call(frm, "Wave", 2, CGlobal.roughPtNum, CGlobal.eeTop, CGlobal.eeButtom);

            string text = Get<TextBox>(frm, "txtResult").Text;
            // At depth 2 the coarse point is a quarter of the cut point: 132 / 4 = 33 and 80 / 4 =
            // 20.
            Assert.Contains("粗匹配位置0：(33,20)", text);
            Assert.Contains("匹配位置：(130,80)", text);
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

            // Uses the starting particle count and ee2 threshold.
            Call(frm, "Pso", CGlobal.particleNum, CGlobal.ee2);

            Assert.Contains("最佳匹配位置：(18,22)", Get<TextBox>(frm, "txtResult").Text);
            // The frame's left line at x = 18 shows the result was drawn at the reported place.
            Assert.Equal(Color.White.ToArgb(), Get<Bitmap>(frm, "resultBmp").GetPixel(18, 22 + 5).ToArgb());
        }

        [Theory]
        [InlineData(30, 3, 9)]  // a height difference of 10: the last band also takes row 9
        [InlineData(38, 4, 1)]  // a height difference of 2: three bands have no rows
        public void PsoSearchesTheRowsLeftOverByTheBands(int height, int particles, int row)
        {
            // The image is 40 high, so the template height sets the height difference: 40 - 30 =
            // 10 and 40 - 38 = 2.
            FrmMain frm = OpenMain(MakeImage(40, 40), 5, row, 20, height);

            // Run through RunOnWorker for its 60 s limit, since a band with no rows must not stall
            // the search.
            RunOnWorker(() => Call(frm, "Pso", particles, 256.0));

            Assert.Contains("最佳匹配位置：(5," + row + ")", Get<TextBox>(frm, "txtResult").Text);
        }

        [Fact]
        public void PsoReportsTheFirstOffsetOfABandAtItsRow()
        {
            // A height difference of 30 over 4 particles: particle 1's band starts at row 7.
            FrmMain frm = OpenMain(MakeImage(40, 40), 0, 7, 10, 10);

            // 40 - 10 = 30 and 30 / 4 = 7, so particle 1's band starts at row 7.
            Call(frm, "Pso", 4, 256.0);

            string text = Get<TextBox>(frm, "txtResult").Text;
            Assert.Contains("最佳匹配位置：(0,7)", text);
            // No other position, such as (0,0), may appear in the report.
            Assert.DoesNotContain("(0,0)", text);
        }

        [Fact]
        public async Task ManySmallPsoSearchesAllReturn()
        {
            Bitmap image = MakeImage(12, 12);
            // A 3 x 3 template from (4,5) in a 12 x 12 image gives a height difference of 9 over 4
            // particles.
            Bitmap model = image.Clone(new Rectangle(4, 5, 3, 3), image.PixelFormat);
            Task run = Task.Run(() =>
            {
                for (int i = 0; i < 1000; i++)
                {
                    // Each run gets its own copies of the bitmaps.
                    CPSO pso = new CPSO(4, new Bitmap(model), new Bitmap(image), 256);
                    Assert.True(pso.BeginSearch());
                    pso.GetResult();
                    // Every entry GetTime returns must have been set.
                    Assert.All(pso.GetTime(), t => Assert.NotNull(t));
                }
            });
            // WhenAny with a 180 s delay turns a hang in any of the 1000 runs into a failure; the
            // await below rethrows any assert that failed inside the task.
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(180))));
            await run;
        }
    }
}
