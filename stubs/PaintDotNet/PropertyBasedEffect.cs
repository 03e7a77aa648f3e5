// Stand-in for the host image editor's plug-in API (a whole program that no registry serves):
// only the members the plug-in calls, written from those calls, and the four adjustments it uses,
// each a plain algorithm written here.
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.PropertySystem
{
    /// <summary>
    /// An effect's properties by name, with their default values.
    /// </summary>
    public class PropertyCollection
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal PropertyCollection(params object[] namesAndDefaults)
        {
            for (int i = 0; i < namesAndDefaults.Length; i += 2)
            {
                values[namesAndDefaults[i].ToString()] = namesAndDefaults[i + 1];
            }
        }
    }
}

namespace PaintDotNet.Effects
{
    public class PropertyBasedEffectConfigToken : EffectConfigToken
    {
        private readonly Dictionary<string, object> values;

        public PropertyBasedEffectConfigToken(PropertyCollection properties)
        {
            values = new Dictionary<string, object>(properties.values);
        }

        public void SetPropertyValue(object propertyName, object value)
        {
            values[propertyName.ToString()] = value;
        }

        /// <summary>
        /// A value as a number, whether it was given as int, float or double.
        /// </summary>
        internal double GetNumber(object propertyName)
        {
            return Convert.ToDouble(values[propertyName.ToString()]);
        }
    }

    /// <summary>
    /// An effect whose settings are a property collection. It renders the whole source through
    /// Process and writes the result inside the rectangles asked for.
    /// </summary>
    public abstract class PropertyBasedEffect : Effect<PropertyBasedEffectConfigToken>
    {
        public abstract PropertyCollection CreatePropertyCollection();

        protected abstract int[] Process(int[] pixels, int width, int height);

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            Bitmap source = SrcArgs.Bitmap;
            DstArgs.Surface.WritePixels(Process(Surface.ReadPixels(source), source.Width, source.Height), rois, startIndex, length);
        }

        /// <summary>
        /// Applies a colour function to every pixel.
        /// </summary>
        protected static int[] Map(int[] pixels, Func<Color, Color> change)
        {
            int[] result = new int[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                result[i] = change(Color.FromArgb(pixels[i])).ToArgb();
            }
            return result;
        }
    }

    /// <summary>
    /// A separable Gaussian blur of the colour channels; Radius in pixels, 0 copies.
    /// </summary>
    public class GaussianBlurEffect : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Radius
        }

        public override PropertyCollection CreatePropertyCollection()
        {
            return new PropertyCollection(PropertyNames.Radius, 2);
        }

        protected override int[] Process(int[] pixels, int width, int height)
        {
            return Blur(pixels, width, height, Token.GetNumber(PropertyNames.Radius));
        }

        internal static int[] Blur(int[] pixels, int width, int height, double radius)
        {
            int reach = (int)Math.Ceiling(radius);
            if (reach <= 0) return (int[])pixels.Clone();
            double[] kernel = new double[2 * reach + 1];
            double sum = 0;
            for (int k = -reach; k <= reach; k++)
            {
                kernel[k + reach] = Math.Exp(-k * k / (radius * radius / 2));
                sum += kernel[k + reach];
            }
            for (int k = 0; k < kernel.Length; k++) kernel[k] /= sum;
            return Pass(Pass(pixels, width, height, kernel, 1, 0), width, height, kernel, 0, 1);
        }

        /// <summary>
        /// One pass of the kernel along x (dx 1) or y (dy 1), clamping at the edges; alpha is kept.
        /// </summary>
        private static int[] Pass(int[] pixels, int width, int height, double[] kernel, int dx, int dy)
        {
            int reach = kernel.Length / 2;
            int[] result = new int[pixels.Length];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double r = 0, g = 0, b = 0;
                    for (int k = -reach; k <= reach; k++)
                    {
                        int sx = Math.Max(0, Math.Min(width - 1, x + k * dx));
                        int sy = Math.Max(0, Math.Min(height - 1, y + k * dy));
                        Color c = Color.FromArgb(pixels[sy * width + sx]);
                        r += c.R * kernel[k + reach];
                        g += c.G * kernel[k + reach];
                        b += c.B * kernel[k + reach];
                    }
                    Color own = Color.FromArgb(pixels[y * width + x]);
                    result[y * width + x] = Color.FromArgb(own.A, HsvColor.Clamp(r), HsvColor.Clamp(g), HsvColor.Clamp(b)).ToArgb();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Sharpens by adding the difference from a blur of the given Radius; 0 copies.
    /// </summary>
    public class SharpenEffect : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Radius
        }

        public override PropertyCollection CreatePropertyCollection()
        {
            return new PropertyCollection(PropertyNames.Radius, 2);
        }

        protected override int[] Process(int[] pixels, int width, int height)
        {
            int[] blurred = GaussianBlurEffect.Blur(pixels, width, height, Token.GetNumber(PropertyNames.Radius));
            int[] result = new int[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color c = Color.FromArgb(pixels[i]), soft = Color.FromArgb(blurred[i]);
                result[i] = Color.FromArgb(c.A, HsvColor.Clamp(2 * c.R - soft.R), HsvColor.Clamp(2 * c.G - soft.G), HsvColor.Clamp(2 * c.B - soft.B)).ToArgb();
            }
            return result;
        }
    }

    /// <summary>
    /// Turns the hue by Hue degrees and scales the saturation by Saturation percent (100 keeps it).
    /// </summary>
    public class HueAndSaturationAdjustment : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Hue,
            Saturation
        }

        public override PropertyCollection CreatePropertyCollection()
        {
            return new PropertyCollection(PropertyNames.Hue, 0, PropertyNames.Saturation, 100);
        }

        protected override int[] Process(int[] pixels, int width, int height)
        {
            double hue = Token.GetNumber(PropertyNames.Hue);
            double saturation = Token.GetNumber(PropertyNames.Saturation);
            return Map(pixels, c =>
            {
                HsvColor hsv = HsvColor.FromColor(c);
                hsv.Hue += hue;
                hsv.Saturation = Math.Min(100, hsv.Saturation * saturation / 100);
                return hsv.ToColor();
            });
        }
    }

    /// <summary>
    /// Adds Brightness to each channel and scales it about middle grey by (100 + Contrast) / 100.
    /// </summary>
    public class BrightnessAndContrastAdjustment : PropertyBasedEffect
    {
        public enum PropertyNames
        {
            Brightness,
            Contrast
        }

        public override PropertyCollection CreatePropertyCollection()
        {
            return new PropertyCollection(PropertyNames.Brightness, 0, PropertyNames.Contrast, 0);
        }

        protected override int[] Process(int[] pixels, int width, int height)
        {
            double brightness = Token.GetNumber(PropertyNames.Brightness);
            double scale = (100 + Token.GetNumber(PropertyNames.Contrast)) / 100;
            Func<int, int> channel = v => HsvColor.Clamp((v - 128) * scale + 128 + brightness);
            return Map(pixels, c => Color.FromArgb(c.A, channel(c.R), channel(c.G), channel(c.B)));
        }
    }
}
