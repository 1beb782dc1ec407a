using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ImageMatch;
using Xunit;

// CGlobal is static and the forms share one X connection: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageMatch.Tests
{
    /// <summary>
    /// Saves CGlobal before each test and puts it back after, so that a test that changes a
    /// setting leaves the starting values to the others.
    /// </summary>
    public abstract class GlobalsTest : IDisposable
    {
        protected readonly object[] saved = Array.ConvertAll(typeof(CGlobal).GetFields(), f => f.GetValue(null));

        public void Dispose()
        {
            FieldInfo[] fields = typeof(CGlobal).GetFields();
            for (int i = 0; i < fields.Length; i++)
                fields[i].SetValue(null, saved[i]);
        }

        protected const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        protected static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Flags).GetValue(o);
        }

        protected static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Flags).SetValue(o, value);
        }

        protected static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, Flags).Invoke(o, args);
        }

        /// <summary>A smooth grey image with no repeats, so each cut fits in one place only.</summary>
        protected static Bitmap MakeImage(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    int v = (int)(128 + 50 * Math.Sin(x * 0.21 + y * 0.07) + 50 * Math.Cos(y * 0.17 - x * 0.05) + 0.01 * x * y);
                    v = Math.Max(0, Math.Min(255, v));
                    bmp.SetPixel(x, y, Color.FromArgb(v, v, v));
                }
            return bmp;
        }

        /// <summary>
        /// A main window holding the template cut at (x, y) from the image, both saved to files and
        /// opened from them as btnModel_Click and btnMatch_Click do.
        /// </summary>
        protected static FrmMain OpenMain(Bitmap image, int x, int y, int width, int height)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ImageMatch.Tests");
            Directory.CreateDirectory(dir);
            string modelPath = Path.Combine(dir, "model" + Guid.NewGuid() + ".png");
            string matchPath = Path.Combine(dir, "match" + Guid.NewGuid() + ".png");
            image.Clone(new Rectangle(x, y, width, height), image.PixelFormat).Save(modelPath);
            image.Save(matchPath);

            FrmMain frm = new FrmMain();
            Set(frm, "modelPath", modelPath);
            Set(frm, "modelBmp", new Bitmap(new MemoryStream(File.ReadAllBytes(modelPath))));
            Get<System.Windows.Forms.PictureBox>(frm, "picModel").Image = Get<Bitmap>(frm, "modelBmp");
            Set(frm, "matchPath", matchPath);
            Set(frm, "matchBmp", new Bitmap(new MemoryStream(File.ReadAllBytes(matchPath))));
            Get<System.Windows.Forms.PictureBox>(frm, "picMatch").Image = Get<Bitmap>(frm, "matchBmp");
            return frm;
        }
    }
}
