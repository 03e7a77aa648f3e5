using System.Drawing;

namespace QualeRex
{
    /// <summary>
    /// Hands the edited image from the dialog's OK to the effect's render.
    /// </summary>
    public static class passClass
    {
        public static Bitmap editedImage;
    }
}
