namespace QualeRex
{
    /// <summary>
    /// The words of the size, exposure, amount and zoom labels.
    /// </summary>
    public static class Globalization
    {
        public static string SizeText = "Size";
        public static string ExposureText = "Exposure";
        public static string AmountText = "Amount";
        public static string ZoomText = "Zoom";
    }
}
