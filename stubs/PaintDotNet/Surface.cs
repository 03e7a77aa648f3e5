// Stand-in for the host image editor's plug-in API (a whole program that no registry serves):
// only the members the plug-in calls, written from those calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PaintDotNet
{
    /// <summary>
    /// An image held as 32-bit pixels, B, G, R, A in memory, in one Format32bppArgb Bitmap.
    /// </summary>
    public sealed class Surface : IDisposable
    {
        internal readonly Bitmap bitmap;

        public Surface(int width, int height)
        {
            bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        }

        public Size Size
        {
            get { return bitmap.Size; }
        }

        /// <summary>
        /// A new surface holding a copy of the bitmap's pixels.
        /// </summary>
        public static Surface CopyFromBitmap(Bitmap source)
        {
            Surface surface = new Surface(source.Width, source.Height);
            surface.WritePixels(ReadPixels(source), new Rectangle[] { new Rectangle(Point.Empty, source.Size) }, 0, 1);
            return surface;
        }

        /// <summary>
        /// All pixels of a bitmap as ARGB ints, row by row.
        /// </summary>
        internal static int[] ReadPixels(Bitmap bitmap)
        {
            int[] pixels = new int[bitmap.Width * bitmap.Height];
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bitmap.Width, bitmap.Width);
            }
            bitmap.UnlockBits(data);
            return pixels;
        }

        /// <summary>
        /// Writes the pixels of a whole-image ARGB array that lie inside rois[startIndex..startIndex + length).
        /// </summary>
        internal void WritePixels(int[] pixels, Rectangle[] rois, int startIndex, int length)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            for (int i = startIndex; i < startIndex + length; i++)
            {
                Rectangle roi = Rectangle.Intersect(rois[i], new Rectangle(Point.Empty, bitmap.Size));
                for (int y = roi.Top; y < roi.Bottom; y++)
                {
                    Marshal.Copy(pixels, y * bitmap.Width + roi.Left, data.Scan0 + y * data.Stride + roi.Left * 4, roi.Width);
                }
            }
            bitmap.UnlockBits(data);
        }

        public void Dispose()
        {
            bitmap.Dispose();
        }
    }

    /// <summary>
    /// What an effect renders from or into.
    /// </summary>
    public class RenderArgs
    {
        public RenderArgs(Surface surface)
        {
            Surface = surface;
        }

        internal Surface Surface { get; }

        /// <summary>
        /// The surface's own Format32bppArgb Bitmap: what is drawn into it shows in the surface.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return Surface.bitmap; }
        }
    }

    /// <summary>
    /// A colour as hue (0-360), saturation (0-100) and value (0-100), with its alpha kept.
    /// </summary>
    public struct HsvColor
    {
        private double value;
        private int alpha;

        public double Hue { get; set; }
        public double Saturation { get; set; }

        public static HsvColor FromColor(Color color)
        {
            double max = Math.Max(color.R, Math.Max(color.G, color.B));
            double delta = max - Math.Min(color.R, Math.Min(color.G, color.B));
            double hue = 0;
            if (delta > 0)
            {
                if (max == color.R) hue = 60 * ((color.G - color.B) / delta);
                else if (max == color.G) hue = 60 * ((color.B - color.R) / delta + 2);
                else hue = 60 * ((color.R - color.G) / delta + 4);
            }
            HsvColor hsv = new HsvColor();
            hsv.Hue = hue < 0 ? hue + 360 : hue;
            hsv.Saturation = max == 0 ? 0 : delta / max * 100;
            hsv.value = max / 255 * 100;
            hsv.alpha = color.A;
            return hsv;
        }

        public Color ToColor()
        {
            double v = value / 100 * 255;
            double s = Saturation / 100;
            double h = (Hue % 360 + 360) % 360 / 60;
            int sector = (int)Math.Floor(h);
            double f = h - sector;
            double p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            switch (sector)
            {
                case 0: return FromRgb(v, t, p);
                case 1: return FromRgb(q, v, p);
                case 2: return FromRgb(p, v, t);
                case 3: return FromRgb(p, q, v);
                case 4: return FromRgb(t, p, v);
                default: return FromRgb(v, p, q);
            }
        }

        private Color FromRgb(double r, double g, double b)
        {
            return Color.FromArgb(alpha, Clamp(r), Clamp(g), Clamp(b));
        }

        internal static int Clamp(double channel)
        {
            return (int)Math.Max(0, Math.Min(255, Math.Round(channel)));
        }
    }
}
