/*
 * Checks each painting tool against known pixels of the checker image. A tool is chosen, one
 * stroke at (16,16) covers A and B, and OK is pressed. The rendered pixel is then compared with an
 * expected number, a channel spread, a hue, a luminosity or an edge sum. Further tests cover a
 * replaced map being freed, unticked channels, ShadeLock, and undo, including on half-transparent
 * pixels.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QualeRex.Tests
{
    /// <summary>
    /// What each tool's map does to the stroked pixels, and the rules a stroke and undo keep.
    /// Pixel (8, 8) starts (200, 80, 60), pixel (12, 8) (60, 120, 180); the stroke covers both.
    /// </summary>
    public class ToolTests
    {
        /// <summary>
        /// A and B lie in differently coloured squares, and their red values start 140 apart.
        /// </summary>
        private static readonly Point A = new Point(8, 8);
        private static readonly Point B = new Point(12, 8);

        /// <summary>
        /// Chooses a tool, sets the Exposure slider where one is given, strokes over the top-left
        /// corner and presses OK; returns what the host renders.
        /// </summary>
        private static Bitmap Paint(Session s, string tool, int exposure = 0)
        {
            s.Choose(tool);
            // Zero leaves the slider at its default, which the dialog tests show as Exposure 20.
            if (exposure > 0) s.Find<HScrollBar>("xposure").Value = exposure;
            s.Stroke(new Point(16, 16));
            return s.Ok();
        }

        private static int Spread(Color c)
        {
            // The largest channel minus the smallest. A starts at 200 - 60 = 140.
            return Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B));
        }

        /// <summary>
        /// How much the red channel changes from pixel to pixel along row 8 of the stroke.
        /// </summary>
        private static int Edges(Bitmap image)
        {
            int sum = 0;
            // Sums |R(x+1) - R(x)| for x from 0 to 29 on row 8, so the checker's colour edges
            // dominate. Blurring lowers the sum and sharpening raises it.
            for (int x = 0; x < 30; x++) sum += Math.Abs(image.GetPixel(x + 1, 8).R - image.GetPixel(x, 8).R);
            return sum;
        }

        private static double Luminosity(Color c)
        {
            return 0.3 * c.R + 0.59 * c.G + 0.11 * c.B;
        }

        /// <summary>
        /// Each range mode of comboBox1 has its own expected red for A, which starts at 200, after
        /// one Dodge stroke, within ±1.
        /// </summary>
        [Theory]
        [InlineData(0, 253)]
        [InlineData(1, 213)]
        [InlineData(2, 221)]
        public void DodgeLightensByTheRangeModesGainAndLift(int mode, int red)
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Find<ComboBox>("comboBox1").SelectedIndex = mode;
                Assert.InRange(Paint(s, "radioButton1").GetPixel(A.X, A.Y).R, red - 1, red + 1);
            }
        }

        [Fact]
        public void BurnDarkens()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Color after = Paint(s, "radioButton2").GetPixel(A.X, A.Y);
                // Burn takes about 13 from both red (200 to 187) and blue (60 to 47).
                Assert.InRange(after.R, 186, 188);
                Assert.InRange(after.B, 46, 48);
            }
        }

        [Fact]
        public void BlurSoftensAndSharpenHardensEdges()
        {
            int original = Edges(Session.Checker(64, 64));
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Assert.True(Edges(Paint(s, "radioButton3")) < original);
            }
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Assert.True(Edges(Paint(s, "radioButton4")) > original);
            }
        }

        [Fact]
        public void ARebuiltMapFreesTheOneItReplaces()
        {
            // map is private, so it is read by reflection to hold on to the map built for
            // radioButton3.
            FieldInfo map = typeof(EffectPluginConfigDialog).GetField("map", BindingFlags.Instance | BindingFlags.NonPublic);
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Choose("radioButton3");
                Bitmap blurred = (Bitmap)map.GetValue(s.Dialog);
                Assert.True(Edges(Paint(s, "radioButton4")) > Edges(s.Image));
                // Painting with radioButton4 builds a new map. Reading Width of the old Bitmap
                // once it is disposed throws ArgumentException in GDI+.
                Assert.Throws<ArgumentException>(() => blurred.Width);
            }
        }

        [Fact]
        public void DesaturateAndSaturateChangeTheSpreadOfChannels()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Assert.True(Spread(Paint(s, "radioButton5").GetPixel(A.X, A.Y)) < 140);
            }
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Assert.True(Spread(Paint(s, "radioButton6").GetPixel(A.X, A.Y)) > 140);
            }
        }

        [Fact]
        public void HueShiftTurnsTheHueByTwiceTheAmount()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Color after = Paint(s, "radioButton7", 100).GetPixel(A.X, A.Y);
                // A starts at hue 60 × (80 - 60) / 140 ≈ 8.6°, and Exposure 100 must turn it by
                // about 30°.
                Assert.InRange(after.GetHue() - Color.FromArgb(200, 80, 60).GetHue(), 28, 32);
            }
        }

        [Fact]
        public void ContrastWidensTheGapBetweenColours()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Bitmap result = Paint(s, "radioButton8");
                // A and B start 140 apart in red, so contrast must add more than 40 to that gap.
                Assert.True(result.GetPixel(A.X, A.Y).R - result.GetPixel(B.X, B.Y).R > 140 + 40);
            }
        }

        [Fact]
        public void TintTakesTheColoursHueAndKeepsTheValue()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Color after = Paint(s, "radioButton9", 100).GetPixel(A.X, A.Y);
                // A hue near 240, which is blue, is expected, while the largest channel stays at
                // A's 200.
                Assert.InRange(after.GetHue(), 238, 242);
                Assert.InRange(Math.Max(after.R, Math.Max(after.G, after.B)), 199, 201);
            }
        }

        [Fact]
        public void ColourTakesTheColoursHueAndKeepsTheLuminosity()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                Color after = Paint(s, "radioButton10", 100).GetPixel(A.X, A.Y);
                Assert.InRange(after.GetHue(), 238, 242);
                // A's luminosity is 0.3·200 + 0.59·80 + 0.11·60 = 113.8, and the result must stay
                // within 2 of it.
                Assert.InRange(Luminosity(after), Luminosity(Color.FromArgb(200, 80, 60)) - 2, Luminosity(Color.FromArgb(200, 80, 60)) + 2);
            }
        }

        [Fact]
        public void AnUntickedChannelStays()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Find<CheckBox>("cbR").Checked = false;
                Color after = Paint(s, "radioButton1").GetPixel(A.X, A.Y);
                // Red stays exactly 200 while green and blue are still lightened.
                Assert.Equal(200, after.R);
                Assert.True(after.G > 80 && after.B > 60);
            }
        }

        [Fact]
        public void ShadeLockKeepsTheMapSoAStrokeOverAStrokeAddsNothing()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Stroke(new Point(16, 16));
                s.Find<CheckBox>("ShadeLock").Checked = true;
                s.Stroke(new Point(16, 16));
                // 213 ±1 matches one Dodge stroke in range mode 1 above, so with ShadeLock on, the
                // second stroke over the first changes nothing.
                Assert.InRange(s.Ok().GetPixel(A.X, A.Y).R, 212, 214);
            }
        }

        [Fact]
        public void UndoWithNoSnapshotLeftGivesBackTheOriginal()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Stroke(new Point(16, 16));
                Button undo = s.Find<Button>("ResetImage");
                undo.PerformClick();
                // The second click finds no snapshot left and must still leave A as it was before
                // the stroke.
                undo.PerformClick();
                Assert.Equal(s.Image.GetPixel(A.X, A.Y), s.Ok().GetPixel(A.X, A.Y));
            }
        }

        [Fact]
        public void HalfTransparentPixelsTakeEachStrokeAlikeAndUndoGivesThemBack()
        {
            Bitmap image = new Bitmap(128, 128);
            // Every pixel has alpha 128, so each stroke works on half-transparent pixels.
            using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.FromArgb(128, 200, 80, 60));
            using (Session s = new Session(image))
            {
                s.Stroke(new Point(20, 20));
                s.Stroke(new Point(64, 64));
                s.Stroke(new Point(108, 108));
                s.Find<Button>("ResetImage").PerformClick();
                Bitmap result = s.Ok();
                // The first two strokes must give equal pixels, and undo must remove only the
                // third stroke at (108,108).
                Assert.Equal(result.GetPixel(20, 20), result.GetPixel(64, 64));
                Assert.Equal(image.GetPixel(108, 108), result.GetPixel(108, 108));
            }
        }
    }
}
