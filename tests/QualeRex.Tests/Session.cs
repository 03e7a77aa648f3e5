using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using QualeRex;
using Xunit;

// Windows Forms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QualeRex.Tests
{
    /// <summary>
    /// Does what the host does (an effect, its dialog on a source surface, shown) and drives the
    /// dialog as a user would: controls by name, mouse and key events, button clicks.
    /// </summary>
    internal sealed class Session : IDisposable
    {
        public readonly Bitmap Image;
        public readonly Surface Source;
        public readonly EffectPlugin Effect = new EffectPlugin();
        public readonly EffectConfigDialog Dialog;

        public Session(Bitmap image, EffectConfigToken earlierToken = null)
        {
            Image = image;
            Source = Surface.CopyFromBitmap(image);
            Dialog = Effect.CreateConfigDialog();
            if (earlierToken != null) Dialog.EffectToken = earlierToken;
            Dialog.EffectSourceSurface = Source;
            Dialog.Show();
        }

        /// <summary>
        /// Blocks of 4x4 pixels, alternately (200, 80, 60) and (60, 120, 180).
        /// </summary>
        public static Bitmap Checker(int width, int height)
        {
            Bitmap image = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    image.SetPixel(x, y, (x / 4 + y / 4) % 2 == 0 ? Color.FromArgb(200, 80, 60) : Color.FromArgb(60, 120, 180));
            return image;
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Dialog.Controls.Find(name, true).Single();
        }

        public static void Raise(Control control, string handler, EventArgs e)
        {
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Presses a button at the first point, drags through the others and lets go.
        /// </summary>
        public void Drag(MouseButtons button, params Point[] points)
        {
            PictureBox pb = Find<PictureBox>("pb");
            Raise(pb, "OnMouseDown", new MouseEventArgs(button, 1, points[0].X, points[0].Y, 0));
            foreach (Point p in points.Skip(1)) Raise(pb, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
            Raise(pb, "OnMouseUp", new MouseEventArgs(button, 1, points.Last().X, points.Last().Y, 0));
        }

        public void Stroke(params Point[] points)
        {
            Drag(MouseButtons.Left, points);
        }

        public void Choose(string tool)
        {
            Find<RadioButton>(tool).Checked = true;
        }

        /// <summary>
        /// Renders the effect with the dialog's token over the whole image, as the host does after
        /// the dialog closes.
        /// </summary>
        public Bitmap Render()
        {
            Surface result = new Surface(Source.Size.Width, Source.Size.Height);
            Effect.SetRenderInfo(Dialog.EffectToken, new RenderArgs(result), new RenderArgs(Source));
            Effect.Render(new[] { new Rectangle(Point.Empty, Source.Size) }, 0, 1);
            return new RenderArgs(result).Bitmap;
        }

        public Bitmap Ok()
        {
            Find<Button>("buttonOK").PerformClick();
            return Render();
        }

        public static string[] Snapshots()
        {
            return Directory.GetFiles(Path.GetTempPath(), "NorraVel*.bmp");
        }

        public void Dispose()
        {
            if (!Dialog.IsDisposed) Find<Button>("CancelB").PerformClick();
            Dialog.Dispose();
        }
    }
}
