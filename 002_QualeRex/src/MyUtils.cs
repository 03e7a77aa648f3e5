/*
 * Holds small numeric and image helpers: two clamps, a row-by-row copy of a bitmap into a new
 * 32-bit ARGB bitmap, and a luminosity blend whose channels are pulled back into range and then
 * rounded through clampD.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace QualeRex
{
    public static class MyUtils
    {
        public static int clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static double clampD(double value, double min, double max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// An independent Format32bppArgb copy, 4 bytes a pixel as B, G, R, A.
        /// </summary>
        public static unsafe Bitmap CloneBitmap(Bitmap source)
        {
            Bitmap copy = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            Rectangle all = new Rectangle(0, 0, source.Width, source.Height);
            BitmapData from = source.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData to = copy.LockBits(all, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < source.Height; y++)
            {
                // Rows are copied one at a time because Stride can include padding past width*4
                // bytes; only the pixel bytes of each row are moved.
                Buffer.MemoryCopy((byte*)from.Scan0 + y * from.Stride, (byte*)to.Scan0 + y * to.Stride, to.Stride, source.Width * 4);
            }
            copy.UnlockBits(to);
            source.UnlockBits(from);
            return copy;
        }

        /// <summary>
        /// The hue and saturation of blend with the luminosity (0.3 R + 0.59 G + 0.11 B) of pixel,
        /// clipped into range, with the pixel's alpha.
        /// </summary>
        public static Color blendLuminosity(Color blend, Color pixel)
        {
            // The weights sum to 1, so adding the same shift to all three channels raises
            // luminosity by exactly shift. Example: blend (255,0,0), pixel (128,128,128) gives
            // shift 128 - 76.5 = 51.5 and channels (306.5, 51.5, 51.5) with lum 128.
            double shift = Luminosity(pixel.R, pixel.G, pixel.B) - Luminosity(blend.R, blend.G, blend.B);
            double r = blend.R + shift, g = blend.G + shift, b = blend.B + shift;
            double lum = Luminosity(r, g, b);
            double min = Math.Min(r, Math.Min(g, b));
            double max = Math.Max(r, Math.Max(g, b));
            double scale = 1;
            if (min < 0) scale = lum / (lum - min);
            // Scaling toward lum keeps the luminosity while pulling the channels into 0 to 255. In
            // the example, max 306.5 gives scale 127/178.5 ≈ 0.711, so the result is (255, 74,
            // 74).
            if (max > 255) scale = (255 - lum) / (max - lum);
            return Color.FromArgb(pixel.A, Channel(lum + (r - lum) * scale), Channel(lum + (g - lum) * scale), Channel(lum + (b - lum) * scale));
        }

        private static double Luminosity(double r, double g, double b)
        {
            return 0.3 * r + 0.59 * g + 0.11 * b;
        }

        private static int Channel(double value)
        {
            // Clamps before rounding, so values such as -3.2 or 300 become 0 and 255.
            return (int)Math.Round(clampD(value, 0, 255));
        }
    }
}
