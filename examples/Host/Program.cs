/*
 * Takes an input path and an output path and returns 2 for any other argument count. The image
 * becomes the source Surface the dialog works on, and only OK leads on to rendering into a
 * same-sized destination Surface with the dialog's token.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using QualeRex;

namespace Host
{
    /// <summary>
    /// Does the host's part: loads an image, shows the plug-in's dialog on it and, on OK, renders
    /// the effect and saves the result as PNG.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Host.exe <input image> <output png>");
                return 2;
            }

            Surface source;
            using (Bitmap image = new Bitmap(args[0]))
            {
                source = Surface.CopyFromBitmap(image);
            }

            EffectPlugin effect = new EffectPlugin();
            EffectConfigDialog dialog = effect.CreateConfigDialog();
            dialog.EffectSourceSurface = source;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                Console.WriteLine("Cancelled: nothing was applied.");
                return 0;
            }

            Surface result = new Surface(source.Size.Width, source.Size.Height);
            // Render info must be set before Render is called. The token carries the dialog's
            // settings, and the single rectangle covers the whole image.
            effect.SetRenderInfo(dialog.EffectToken, new RenderArgs(result), new RenderArgs(source));
            effect.Render(new Rectangle[] { new Rectangle(Point.Empty, source.Size) }, 0, 1);
            new RenderArgs(result).Bitmap.Save(args[1], ImageFormat.Png);
            Console.WriteLine("Saved " + args[1]);
            return 0;
        }
    }
}
