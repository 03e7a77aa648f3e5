/*
 * Drives the plug-in's settings dialog through the Session helper on generated images. Controls
 * are found and set by name, and strokes, mouse and key events are sent to the dialog. Each test
 * then checks the labels, picture box, rendered bitmap, token fields or snapshots that result. The
 * last test carries a token from one Session into a second one.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace QualeRex.Tests
{
    /// <summary>
    /// One test for each thing the dialog does, started as the host starts it.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// The sum of the three channels, from 0 to 765. It is used only to say that one pixel is
        /// lighter than another.
        /// </summary>
        private static int Brightness(Color c)
        {
            return c.R + c.G + c.B;
        }

        [Fact]
        public void OpensOnTheImageWithItsLabelsAndDefaultBrush()
        {
            using (Session s = new Session(Session.Checker(64, 48)))
            {
                // At 100% zoom the picture box is exactly the image's size.
                Assert.Equal(new Size(64, 48), s.Find<PictureBox>("pb").Size);
                // The title must be "QualeRex ver. " followed by three dot-separated numbers and
                // nothing else.
                Assert.Matches(new Regex(@"^QualeRex ver\. \d+\.\d+\.\d+$"), s.Dialog.Text);
                Assert.Equal("Size 20", s.Find<Label>("radiusTxt").Text);
                Assert.Equal("Exposure 20", s.Find<Label>("xposureTxt").Text);
                Assert.Equal("Amount 5", s.Find<Label>("amountTxt").Text);
                Assert.Equal("Zoom 100%", s.Find<Label>("zoomtxt").Text);
                Assert.Equal("SoftBrush", s.Find<ComboBox>("comboBox2").Text);
                Assert.True(s.Find<RadioButton>("radioButton1").Checked);
            }
        }

        [Fact]
        public void StrokePaintsTheToolUnderTheBrush()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Stroke(new Point(16, 16), new Point(30, 16));
                Bitmap result = s.Ok();

                // Pixel (10,10) is 6 px left of and above the stroke's start, and (40,10) is 10 px
                // right of and 6 px above its end. Both must get lighter, so the default Size 20
                // brush reaches them.
                Assert.True(Brightness(result.GetPixel(10, 10)) > Brightness(s.Image.GetPixel(10, 10)));
                Assert.True(Brightness(result.GetPixel(40, 10)) > Brightness(s.Image.GetPixel(40, 10)));
            }
        }

        [Fact]
        public void ChosenBrushPaintsOnlyUnderItselfAndIsKept()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Find<ComboBox>("comboBox2").SelectedIndex = 5;
                s.Stroke(new Point(16, 16));
                Bitmap result = s.Ok();

                // With brush 5 and the stroke at (16,16), the pixel at offset (19,19) must change
                // while offsets (20,4) and (34,34) stay unchanged, which pins down this brush's
                // footprint.
                Assert.NotEqual(s.Image.GetPixel(35, 35), result.GetPixel(35, 35));
                Assert.Equal(s.Image.GetPixel(36, 20), result.GetPixel(36, 20));
                Assert.Equal(s.Image.GetPixel(50, 50), result.GetPixel(50, 50));
                Assert.Equal(5, ((EffectPluginConfigToken)s.Dialog.EffectToken).brushIdx);
            }
        }

        [Fact]
        public void CtrlZUndoesTheLastStroke()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Stroke(new Point(10, 10));
                s.Stroke(new Point(50, 50));
                // Ctrl+Z must undo only the later stroke at (50,50); the earlier one at (10,10)
                // stays.
                Session.Raise(s.Dialog, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
                Bitmap result = s.Ok();

                Assert.NotEqual(s.Image.GetPixel(10, 10), result.GetPixel(10, 10));
                Assert.Equal(s.Image.GetPixel(50, 50), result.GetPixel(50, 50));
            }
        }

        [Fact]
        public void WheelZoomsAndRightDragPansALargePicture()
        {
            using (Session s = new Session(new Bitmap(600, 600)))
            {
                PictureBox pb = s.Find<PictureBox>("pb");
                // One wheel notch (delta 120) raises the zoom scrollbar from 100 to 105, and the
                // picture box grows to 600 × 1.05 = 630.
                Session.Raise(s.Dialog, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));

                Assert.Equal(105, s.Find<HScrollBar>("hs1").Value);
                Assert.Equal(new Size(630, 630), pb.Size);
                Assert.Contains("105", s.Find<Label>("zoomtxt").Text);

                Point before = pb.Location;
                s.Drag(MouseButtons.Right, new Point(300, 300), new Point(280, 290));
                // A right drag of (-20,-10) moves the picture box by the same amount.
                Assert.Equal(new Point(before.X - 20, before.Y - 10), pb.Location);
            }
        }

        [Fact]
        public void OkHandsTheEditedImageOnAndDeletesTheSnapshots()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Stroke(new Point(16, 16));
                Assert.NotEmpty(Session.Snapshots());
                Bitmap result = s.Ok();

                Assert.True(((EffectPluginConfigToken)s.Dialog.EffectToken).Save);
                Assert.NotEqual(s.Image.GetPixel(10, 10), result.GetPixel(10, 10));
                Assert.Equal(s.Image.GetPixel(50, 50), result.GetPixel(50, 50));
                Assert.Empty(Session.Snapshots());
            }
        }

        [Fact]
        public void CancelHandsNothingOnAndDeletesTheSnapshots()
        {
            using (Session s = new Session(Session.Checker(64, 64)))
            {
                s.Stroke(new Point(16, 16));
                s.Find<Button>("CancelB").PerformClick();

                Assert.True(s.Dialog.IsDisposed);
                Assert.False(((EffectPluginConfigToken)s.Dialog.EffectToken).Save);
                // After Cancel the host still renders, but the stroked pixel equals the original.
                Assert.Equal(s.Image.GetPixel(10, 10), s.Render().GetPixel(10, 10));
                Assert.Empty(Session.Snapshots());
            }
        }

        [Fact]
        public void SettingsOfAnEarlierOkComeBack()
        {
            PaintDotNet.Effects.EffectConfigToken earlier;
            using (Session s = new Session(Session.Checker(32, 32)))
            {
                // Exposure is set while radioButton1, the default tool, is chosen. After that
                // radioButton4 is chosen, and the later sliders are set under it.
                s.Find<HScrollBar>("xposure").Value = 40;
                s.Choose("radioButton4");
                s.Find<HScrollBar>("amount").Value = 33;
                s.Find<HScrollBar>("radius").Value = 50;
                s.Find<ComboBox>("comboBox2").SelectedIndex = 5;
                s.Find<ComboBox>("comboBox1").SelectedIndex = 2;
                s.Find<CheckBox>("cbG").Checked = false;
                s.Find<CheckBox>("UseClip").Checked = true;
                // Compared as ARGB, because Color.Red and a colour built from the same numbers are
                // not equal under Color's own equality.
                s.Find<Button>("ColorPanel").BackColor = Color.Red;
                s.Ok();
                earlier = s.Dialog.EffectToken;
            }

            using (Session s = new Session(Session.Checker(32, 32), earlier))
            {
                Assert.True(s.Find<RadioButton>("radioButton4").Checked);
                Assert.Equal(33, s.Find<HScrollBar>("amount").Value);
                Assert.Equal(50, s.Find<HScrollBar>("radius").Value);
                Assert.Equal(5, s.Find<ComboBox>("comboBox2").SelectedIndex);
                Assert.Equal(2, s.Find<ComboBox>("comboBox1").SelectedIndex);
                Assert.False(s.Find<CheckBox>("cbG").Checked);
                Assert.True(s.Find<CheckBox>("cbR").Checked);
                Assert.True(s.Find<CheckBox>("UseClip").Checked);
                Assert.Equal(Color.Red.ToArgb(), s.Find<Button>("ColorPanel").BackColor.ToArgb());

                s.Choose("radioButton1");
                // Exposure 40 reappears only when radioButton1 is chosen again, so the token keeps
                // that tool's Exposure apart from radioButton4's.
                Assert.Equal(40, s.Find<HScrollBar>("xposure").Value);
            }
        }
    }
}
