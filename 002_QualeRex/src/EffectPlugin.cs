using System.Drawing;
using System.Drawing.Drawing2D;
using PaintDotNet.Effects;

namespace QualeRex
{
    /// <summary>
    /// The effect the host loads: it gives the retouching dialog, and renders the image edited there.
    /// </summary>
    public class EffectPlugin : Effect<EffectPluginConfigToken>
    {
        public static string StaticName
        {
            get { return "QualeRex"; }
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectPluginConfigDialog();
        }

        /// <summary>
        /// Copies the edited image after an OK (Save set), otherwise the source, inside each rectangle.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            Bitmap from = Token.Save && passClass.editedImage != null ? passClass.editedImage : SrcArgs.Bitmap;
            using (Graphics g = Graphics.FromImage(DstArgs.Bitmap))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    g.DrawImage(from, rois[i], rois[i], GraphicsUnit.Pixel);
                }
            }
        }
    }
}
