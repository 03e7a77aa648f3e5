using System.Drawing;
using PaintDotNet.Effects;

namespace QualeRex
{
    /// <summary>
    /// The dialog's settings. Save is set by OK, so the effect knows an edited image waits in
    /// passClass.editedImage.
    /// </summary>
    public class EffectPluginConfigToken : EffectConfigToken
    {
        public bool Save;
        public int DnB;
        public int Shader;
        public int Sizing;
        public bool cdRed;
        public bool cdGreen;
        public bool cdBlue;
        public int brushIdx;
        public bool UseClip;
        public Color BlendColor;
        public BrushSettings[] Settings;

        /// <summary>
        /// exposure and amount are the single slider values of the call's form; each tool now keeps
        /// its own in Settings, so they are not stored.
        /// </summary>
        public EffectPluginConfigToken(bool save, int dnb, int shader, int sizing, int exposure, bool red, bool green, bool blue,
            int brushIndex, bool useClip, int amount, Color blendColor, BrushSettings[] settings)
        {
            Save = save;
            DnB = dnb;
            Shader = shader;
            Sizing = sizing;
            cdRed = red;
            cdGreen = green;
            cdBlue = blue;
            brushIdx = brushIndex;
            UseClip = useClip;
            BlendColor = blendColor;
            Settings = settings;
        }
    }
}
