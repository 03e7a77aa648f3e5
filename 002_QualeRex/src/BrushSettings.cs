namespace QualeRex
{
    /// <summary>
    /// The amount (Intensity) and exposure slider values that one tool keeps.
    /// </summary>
    public class BrushSettings
    {
        public int Intensity;
        public int Exposure;

        public BrushSettings(int intensity, int exposure)
        {
            Intensity = intensity;
            Exposure = exposure;
        }
    }
}
