/*
 * Provides an interactive brush tool for a Paint.NET effect: the user paints a chosen adjustment
 * onto a working copy of the source image. Two same-size bitmaps drive it. `bitmap` is the image
 * being edited, and `map` is a fully adjusted version that resetmap rebuilds from `bitmap`
 * according to the selected mode: exposure by color matrix, Gaussian blur, sharpen, saturation,
 * hue, contrast, or a hue or luminosity blend with a picked color. Left-button strokes call
 * DodgeBurn, which blends `map` into `bitmap` under a grayscale brush mask; makeBrush builds that
 * mask and bilinearInt samples it. Before each stroke a temp BMP snapshot is pushed on a stack for
 * undo. OK hands the result to passClass.editedImage and finishes the token; OK and Cancel both
 * delete the snapshot files.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.IO;

namespace QualeRex
{
    /// <summary>
    /// The three overrides in the PaintDotNet Goo region move settings between the controls and the
    /// effect token; every other member is an event handler working on the shared fields declared
    /// below.
    /// </summary>
    public class EffectPluginConfigDialog : EffectConfigDialog
    {
        /// <summary>
        /// Becomes true only in buttonOK_Click, and InitTokenFromDialog copies it into the token's
        /// Save flag.
        /// </summary>
        bool saver = false;
        /// <summary>
        /// True while the right button is held, meaning the picture box is being panned.
        /// </summary>
        bool MoveInProg = false;
        /// <summary>
        /// Mouse position in picture-box coordinates from the last button press or painted step;
        /// panning measures drag distance from it.
        /// </summary>
        Point mLoc = new Point();
        /// <summary>
        /// Latest cursor position in picture-box coordinates, used by pb_Paint to center the brush
        /// outline.
        /// </summary>
        Point cLoc = new Point();
        /// <summary>
        /// True while the left button is held; pb_Paint hides the brush outline during a stroke and
        /// timer1_Tick only scrolls while it is set.
        /// </summary>
        bool ModInProg = false;

        /// <summary>
        /// Working image that strokes modify in place; the Load handler replaces it with a clone of
        /// the source surface.
        /// </summary>
        Bitmap bitmap = new System.Drawing.Bitmap(1, 1);
        Surface dst = new Surface(1, 1);
        /// <summary>
        /// Target image that DodgeBurn blends toward; it must match `bitmap` in size and 4-byte
        /// pixel layout because both are indexed with the same offsets.
        /// </summary>
        Bitmap map = new System.Drawing.Bitmap(1, 1);
        /// <summary>
        /// Brush shape image; makeBrush reads its top-left 256 by 256 pixels.
        /// </summary>
        Bitmap xbrush = new System.Drawing.Bitmap(QualeRex.Properties.Resources.HardBrush);
        /// <summary>
        /// Clipboard picture drawn behind the image when UseClip is checked; cboardFlag says
        /// whether one was captured.
        /// </summary>
        Bitmap cboard = new Bitmap(1, 1);
        bool cboardFlag = false;
        /// <summary>
        /// Brush mask indexed [x, y]; each entry is the pixel's mean of R, G and B over 255, so
        /// white is 1 and black is 0.
        /// </summary>
        float[,] brushmap = new float[256, 256];
        /// <summary>
        /// Paths of undo snapshots, with the most recent on top.
        /// </summary>
        Stack<string> stack = new Stack<string>();

        #region UICode
        private Label radiusTxt;
        private Button CancelB;
        private HScrollBar xposure;
        private Label xposureTxt;
        private HScrollBar radius;
        private Button ResetImage;
        private Panel panel2;
        private Timer timer1;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox comboBox1;
        private CheckBox cbR;
        private CheckBox cbG;
        private CheckBox cbB;
        private ComboBox comboBox2;
        private Panel ZoomPanel;
        private HScrollBar hs1;
        private Label zoomtxt;
        internal PictureBox pb;
        private CheckBox ShadeLock;
        private HScrollBar amount;
        private Label amountTxt;
        private CheckBox UseClip;
        private PictureBox prev;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private RadioButton radioButton8;
        private RadioButton radioButton5;
        private RadioButton radioButton7;
        private RadioButton radioButton6;
        private Panel panel1;
        private RadioButton radioButton10;
        private RadioButton radioButton9;
        private Button ColorPanel;

        private Button buttonOK;
        #endregion

        public EffectPluginConfigDialog()
        {
            this.InitializeComponent();
            // The wheel handler is attached to the form rather than to pb, so it responds whenever
            // the dialog receives wheel input.
            this.MouseWheel += new MouseEventHandler(pb_MouseWheel);
        }

        #region PaintDotNet Goo
        /// <summary>
        /// Fills the ten per-mode settings slots, whose indexes match CurrentFunction and the
        /// token's DnB, then builds the default token around that array.
        /// </summary>
        protected override void InitialInitToken()
        {
            BSet[0] = new BrushSettings(5, 20);
            BSet[1] = new BrushSettings(5, 20);
            BSet[2] = new BrushSettings(20, 20);
            BSet[3] = new BrushSettings(20, 20);
            BSet[4] = new BrushSettings(20, 20);
            BSet[5] = new BrushSettings(5, 5);
            BSet[6] = new BrushSettings(15, 20);
            BSet[7] = new BrushSettings(73, 20);
            BSet[8] = new BrushSettings(5, 2);
            BSet[9] = new BrushSettings(5, 5);

            theEffectToken = new EffectPluginConfigToken(false, 0, 1, 20, 5, true, true, true, 0, false, 5, Color.Blue, BSet);
        }

        /// <summary>
        /// Maps the radio buttons to DnB 0 to 9. The first checked button wins, and 9 is the
        /// fallback when none of the first nine is checked.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            ((EffectPluginConfigToken)EffectToken).Save = saver;
            ((EffectPluginConfigToken)EffectToken).DnB = radioButton1.Checked ? 0:
                radioButton2.Checked ? 1 :
                 radioButton3.Checked ? 2 :
                  radioButton4.Checked ? 3 :
                   radioButton5.Checked ? 4 :
                    radioButton6.Checked ? 5 :
                     radioButton7.Checked ? 6 :
                      radioButton8.Checked ? 7 :
                       radioButton9.Checked ? 8 :
                                              9;

            // The active mode's slider values are written back here because
            // radioButton1_CheckedChanged only saves them when the mode changes.
            BSet[CurrentFunction].Intensity = amount.Value;
            BSet[CurrentFunction].Exposure = xposure.Value;
            ((EffectPluginConfigToken)EffectToken).Settings = BSet;
            ((EffectPluginConfigToken)EffectToken).Shader = comboBox1.SelectedIndex;
            ((EffectPluginConfigToken)EffectToken).Sizing = radius.Value;
            ((EffectPluginConfigToken)EffectToken).cdBlue = cbB.Checked;
            ((EffectPluginConfigToken)EffectToken).cdRed = cbR.Checked;
            ((EffectPluginConfigToken)EffectToken).cdGreen = cbG.Checked;
            ((EffectPluginConfigToken)EffectToken).brushIdx = comboBox2.SelectedIndex != 13 ? comboBox2.SelectedIndex:0;
            ((EffectPluginConfigToken)EffectToken).UseClip = UseClip.Checked;
            ((EffectPluginConfigToken)EffectToken).BlendColor = ColorPanel.BackColor;
        }

        /// <summary>
        /// Checking a radio button raises radioButton1_CheckedChanged, which reads BSet and
        /// CurrentFunction before they are replaced from the token further down; the sliders are
        /// then reloaded from the token's own slot.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)effectToken;

            comboBox1.SelectedIndex = token.Shader;
            radioButton1.Checked = token.DnB.Equals(0);
            radioButton2.Checked = token.DnB.Equals(1);
            radioButton3.Checked = token.DnB.Equals(2);
            radioButton4.Checked = token.DnB.Equals(3);
            radioButton5.Checked = token.DnB.Equals(4);
            radioButton6.Checked = token.DnB.Equals(5);
            radioButton7.Checked = token.DnB.Equals(6);
            radioButton8.Checked = token.DnB.Equals(7);
            radioButton9.Checked = token.DnB.Equals(8);
            radioButton10.Checked = token.DnB.Equals(9);

            // Assigns the token's array reference, not a copy, so later writes to BSet slots also
            // change the token's settings.
            BSet = token.Settings;
            CurrentFunction = token.DnB;
            // Setting a scroll bar Value outside its Minimum..Maximum range throws, so stored
            // Exposure and Intensity must stay within the sliders' ranges.
            xposure.Value = BSet[CurrentFunction].Exposure;
            amount.Value = BSet[CurrentFunction].Intensity;

            radius.Value = token.Sizing;
            cbR.Checked = token.cdRed;
            cbG.Checked = token.cdGreen;
            cbB.Checked = token.cdBlue;
            // Setting SelectedIndex raises comboBox2_SelectedIndexChanged, which loads that brush
            // image and rebuilds brushmap.
            comboBox2.SelectedIndex = token.brushIdx;

            ColorPanel.BackColor = token.BlendColor;
            UseClip.Checked = token.UseClip;
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EffectPluginConfigDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.radiusTxt = new System.Windows.Forms.Label();
            this.CancelB = new System.Windows.Forms.Button();
            this.xposure = new System.Windows.Forms.HScrollBar();
            this.xposureTxt = new System.Windows.Forms.Label();
            this.radius = new System.Windows.Forms.HScrollBar();
            this.ResetImage = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.amount = new System.Windows.Forms.HScrollBar();
            this.amountTxt = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cbR = new System.Windows.Forms.CheckBox();
            this.cbG = new System.Windows.Forms.CheckBox();
            this.cbB = new System.Windows.Forms.CheckBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.hs1 = new System.Windows.Forms.HScrollBar();
            this.zoomtxt = new System.Windows.Forms.Label();
            this.ShadeLock = new System.Windows.Forms.CheckBox();
            this.UseClip = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.ColorPanel = new System.Windows.Forms.Button();
            this.prev = new System.Windows.Forms.PictureBox();
            this.ZoomPanel = new System.Windows.Forms.Panel();
            this.pb = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prev)).BeginInit();
            this.ZoomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // radiusTxt
            // 
            this.radiusTxt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.radiusTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.radiusTxt, "radiusTxt");
            this.radiusTxt.Name = "radiusTxt";
            // 
            // CancelB
            // 
            resources.ApplyResources(this.CancelB, "CancelB");
            this.CancelB.Name = "CancelB";
            this.CancelB.UseVisualStyleBackColor = true;
            this.CancelB.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // xposure
            // 
            resources.ApplyResources(this.xposure, "xposure");
            this.xposure.LargeChange = 1;
            this.xposure.Minimum = 1;
            this.xposure.Name = "xposure";
            this.xposure.Value = 5;
            this.xposure.Scroll += new System.Windows.Forms.ScrollEventHandler(this.xposure_Scroll);
            this.xposure.ValueChanged += new System.EventHandler(this.xposure_ValueChanged);
            // 
            // xposureTxt
            // 
            this.xposureTxt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.xposureTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.xposureTxt, "xposureTxt");
            this.xposureTxt.Name = "xposureTxt";
            // 
            // radius
            // 
            resources.ApplyResources(this.radius, "radius");
            this.radius.LargeChange = 1;
            this.radius.Maximum = 200;
            this.radius.Minimum = 2;
            this.radius.Name = "radius";
            this.radius.Value = 10;
            this.radius.Scroll += new System.Windows.Forms.ScrollEventHandler(this.radius_Scroll);
            this.radius.ValueChanged += new System.EventHandler(this.radius_ValueChanged);
            // 
            // ResetImage
            // 
            resources.ApplyResources(this.ResetImage, "ResetImage");
            this.ResetImage.Name = "ResetImage";
            this.ResetImage.UseVisualStyleBackColor = true;
            this.ResetImage.Click += new System.EventHandler(this.ResetImage_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.radius);
            this.panel2.Controls.Add(this.amount);
            this.panel2.Controls.Add(this.xposure);
            this.panel2.Controls.Add(this.amountTxt);
            this.panel2.Controls.Add(this.xposureTxt);
            this.panel2.Controls.Add(this.radiusTxt);
            this.panel2.Name = "panel2";
            // 
            // amount
            // 
            resources.ApplyResources(this.amount, "amount");
            this.amount.LargeChange = 1;
            this.amount.Minimum = 1;
            this.amount.Name = "amount";
            this.amount.Value = 5;
            this.amount.Scroll += new System.Windows.Forms.ScrollEventHandler(this.xposure_Scroll);
            this.amount.ValueChanged += new System.EventHandler(this.amount_ValueChanged);
            // 
            // amountTxt
            // 
            this.amountTxt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.amountTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.amountTxt, "amountTxt");
            this.amountTxt.Name = "amountTxt";
            // 
            // timer1
            // 
            this.timer1.Interval = 5;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2")});
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.TabStop = false;
            this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // cbR
            // 
            resources.ApplyResources(this.cbR, "cbR");
            this.cbR.Checked = true;
            this.cbR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbR.Name = "cbR";
            this.cbR.UseVisualStyleBackColor = true;
            // 
            // cbG
            // 
            resources.ApplyResources(this.cbG, "cbG");
            this.cbG.Checked = true;
            this.cbG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbG.Name = "cbG";
            this.cbG.UseVisualStyleBackColor = true;
            // 
            // cbB
            // 
            resources.ApplyResources(this.cbB, "cbB");
            this.cbB.Checked = true;
            this.cbB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbB.Name = "cbB";
            this.cbB.UseVisualStyleBackColor = true;
            this.cbB.CheckedChanged += new System.EventHandler(this.cbB_CheckedChanged);
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.BackColor = System.Drawing.Color.White;
            this.comboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox2.DropDownHeight = 140;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.DropDownWidth = 20;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            resources.GetString("comboBox2.Items"),
            resources.GetString("comboBox2.Items1"),
            resources.GetString("comboBox2.Items2"),
            resources.GetString("comboBox2.Items3"),
            resources.GetString("comboBox2.Items4"),
            resources.GetString("comboBox2.Items5"),
            resources.GetString("comboBox2.Items6"),
            resources.GetString("comboBox2.Items7"),
            resources.GetString("comboBox2.Items8"),
            resources.GetString("comboBox2.Items9"),
            resources.GetString("comboBox2.Items10"),
            resources.GetString("comboBox2.Items11"),
            resources.GetString("comboBox2.Items12"),
            resources.GetString("comboBox2.Items13")});
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox2_DrawItem);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // hs1
            // 
            resources.ApplyResources(this.hs1, "hs1");
            this.hs1.LargeChange = 1;
            this.hs1.Maximum = 500;
            this.hs1.Minimum = -100;
            this.hs1.Name = "hs1";
            this.hs1.Value = 100;
            this.hs1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hs1_Scroll);
            // 
            // zoomtxt
            // 
            resources.ApplyResources(this.zoomtxt, "zoomtxt");
            this.zoomtxt.BackColor = System.Drawing.Color.Transparent;
            this.zoomtxt.Name = "zoomtxt";
            this.zoomtxt.Click += new System.EventHandler(this.zoomtxt_Click);
            // 
            // ShadeLock
            // 
            resources.ApplyResources(this.ShadeLock, "ShadeLock");
            this.ShadeLock.Name = "ShadeLock";
            this.ShadeLock.UseVisualStyleBackColor = true;
            this.ShadeLock.CheckedChanged += new System.EventHandler(this.ShadeLock_CheckedChanged);
            // 
            // UseClip
            // 
            resources.ApplyResources(this.UseClip, "UseClip");
            this.UseClip.Name = "UseClip";
            this.UseClip.UseVisualStyleBackColor = true;
            this.UseClip.CheckedChanged += new System.EventHandler(this.UseClip_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton8
            // 
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.radioButton6);
            this.panel1.Controls.Add(this.radioButton10);
            this.panel1.Controls.Add(this.radioButton9);
            this.panel1.Controls.Add(this.radioButton7);
            this.panel1.Controls.Add(this.radioButton5);
            this.panel1.Controls.Add(this.radioButton8);
            this.panel1.Controls.Add(this.radioButton4);
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Name = "panel1";
            // 
            // radioButton10
            // 
            resources.ApplyResources(this.radioButton10, "radioButton10");
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.UseVisualStyleBackColor = true;
            this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton9
            // 
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // ColorPanel
            // 
            resources.ApplyResources(this.ColorPanel, "ColorPanel");
            this.ColorPanel.BackColor = System.Drawing.Color.Blue;
            this.ColorPanel.ForeColor = System.Drawing.Color.White;
            this.ColorPanel.Name = "ColorPanel";
            this.ColorPanel.UseVisualStyleBackColor = false;
            this.ColorPanel.Click += new System.EventHandler(this.ColorPanel_Click);
            // 
            // prev
            // 
            resources.ApplyResources(this.prev, "prev");
            this.prev.BackgroundImage = global::QualeRex.Properties.Resources.BG;
            this.prev.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.prev.Name = "prev";
            this.prev.TabStop = false;
            // 
            // ZoomPanel
            // 
            resources.ApplyResources(this.ZoomPanel, "ZoomPanel");
            this.ZoomPanel.BackColor = System.Drawing.Color.Transparent;
            this.ZoomPanel.BackgroundImage = global::QualeRex.Properties.Resources.BG;
            this.ZoomPanel.Controls.Add(this.pb);
            this.ZoomPanel.Name = "ZoomPanel";
            // 
            // pb
            // 
            resources.ApplyResources(this.pb, "pb");
            this.pb.Name = "pb";
            this.pb.TabStop = false;
            this.pb.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_Paint);
            this.pb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_MouseDown);
            this.pb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb_MouseMove);
            this.pb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pb_MouseUp);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.ColorPanel);
            this.Controls.Add(this.prev);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.UseClip);
            this.Controls.Add(this.ShadeLock);
            this.Controls.Add(this.hs1);
            this.Controls.Add(this.ZoomPanel);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.cbB);
            this.Controls.Add(this.zoomtxt);
            this.Controls.Add(this.cbG);
            this.Controls.Add(this.cbR);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.CancelB);
            this.Controls.Add(this.ResetImage);
            this.Controls.Add(this.buttonOK);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = true;
            this.Name = "EffectPluginConfigDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.EffectPluginConfigDialog_Load);
            this.Shown += new System.EventHandler(this.EffectPluginConfigDialog_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EffectPluginConfigDialog_KeyDown);
            this.Resize += new System.EventHandler(this.EffectPluginConfigDialog_Resize);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.ResetImage, 0);
            this.Controls.SetChildIndex(this.CancelB, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.cbR, 0);
            this.Controls.SetChildIndex(this.cbG, 0);
            this.Controls.SetChildIndex(this.zoomtxt, 0);
            this.Controls.SetChildIndex(this.cbB, 0);
            this.Controls.SetChildIndex(this.comboBox2, 0);
            this.Controls.SetChildIndex(this.ZoomPanel, 0);
            this.Controls.SetChildIndex(this.hs1, 0);
            this.Controls.SetChildIndex(this.ShadeLock, 0);
            this.Controls.SetChildIndex(this.UseClip, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.prev, 0);
            this.Controls.SetChildIndex(this.ColorPanel, 0);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prev)).EndInit();
            this.ZoomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// With Ctrl alone held, the wheel changes the brush radius by 10 per event; otherwise it
        /// changes the zoom slider by 5. Only the sign of Delta is used, so a large delta still
        /// counts as one step, and Ctrl combined with another modifier falls through to zooming.
        /// </summary>
        private void pb_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == System.Windows.Forms.Keys.Control)
            {
                // Example: radius 195, wheel up gives 205, which is clamped to the maximum of 200.
                radius.Value = MyUtils.clamp(radius.Value + Math.Sign(e.Delta) * 10, radius.Minimum, radius.Maximum);
            }
            else
            {
                 int newSize = Math.Sign(e.Delta) * 5 + hs1.Value;
                 // Clamps to the slider's -100..500 range; for example 498 plus 5 becomes 500.
                 newSize = newSize <= hs1.Minimum ? hs1.Minimum : newSize >= hs1.Maximum ? hs1.Maximum : newSize;
                 hs1.Value = newSize;
                 ScrollEventArgs sea = new ScrollEventArgs(ScrollEventType.EndScroll, hs1.Value);
                 // Assigning Value does not raise Scroll, so the handler is called directly to
                 // recompute zoom and resize pb.
                 hs1_Scroll(sender, sea);
            }
        }

        /// <summary>
        /// saver must be set before FinishTokenUpdate so the token records Save as true, and the
        /// edited image is cloned before the dialog closes.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            buttonOK.Enabled = false;
            saver = true;
            passClass.editedImage = MyUtils.CloneBitmap(bitmap);
            this.DialogResult = DialogResult.OK;

            string dir = System.IO.Path.GetTempPath();
            try
            {

                // The pattern matches the numbered snapshots written by pb_MouseDown; any error,
                // such as a file still in use, is swallowed so closing still proceeds.
                string[] files = Directory.GetFiles(dir, "NorraVel*.bmp");
                foreach (string file in files)
                {
                    System.IO.File.Delete(file);
                }
            }
            catch { }

            // Processes pending window messages before the token is finalized and the form closes.
            Application.DoEvents();
            FinishTokenUpdate();
            this.Close();
        }

        /// <summary>
        /// Cancel deletes the same snapshot files but neither sets saver nor calls
        /// FinishTokenUpdate.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {

            string dir = System.IO.Path.GetTempPath();
            try
            {
                string[] files = Directory.GetFiles(dir, "NorraVel*.bmp");
                foreach (string file in files) { System.IO.File.Delete(file); }
            }
            catch { }

            Application.DoEvents();

            this.Close();
        }

        private void EffectPluginConfigDialog_Load(object sender, EventArgs e)
        {
            // At this point pb shows the image at 100 percent, matching the zoom slider's initial
            // value of 100.
            pb.Size = this.EffectSourceSurface.Size;
            // `bitmap` and `map` are separate clones, so edits to one never show through the
            // other.
            bitmap = MyUtils.CloneBitmap(new RenderArgs(EffectSourceSurface).Bitmap);
            map = MyUtils.CloneBitmap(new RenderArgs(EffectSourceSurface).Bitmap);

            cboard = new System.Drawing.Bitmap(pb.Width, pb.Height);
            // The clipboard image is drawn at its own size from the top-left corner into a bitmap
            // the size of the source, so any part beyond those bounds is cut off.
            if (Clipboard.ContainsImage())
            {
                cboard = new Bitmap(pb.Width, pb.Height);
                using (Graphics bg = System.Drawing.Graphics.FromImage(cboard))
                {
                    bg.DrawImage(Clipboard.GetImage(), 0, 0);
                }
                cboardFlag = true;
            }

            prev.Image = bitmap;
            pb.Left = (ZoomPanel.Width - pb.Width) / 2;
            pb.Top = (ZoomPanel.Height - pb.Height) / 2;
            // Builds the mask from the initial HardBrush image before any stroke can sample
            // brushmap.
            makeBrush();
            System.Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            // The title shows major.minor.build of the executing assembly.
            this.Text = EffectPlugin.StaticName + " ver. " + ver.Major + "." + ver.Minor + "." + ver.Build;

            radiusTxt.Text = string.Format("{0} {1}", Globalization.SizeText, radius.Value);
            xposureTxt.Text = string.Format("{0} {1}", Globalization.ExposureText, xposure.Value);
            amountTxt.UseMnemonic = false;
            amountTxt.Text = string.Format("{0} {1}", Globalization.AmountText, amount.Value);
            zoomtxt.Text = string.Format("{0} {1}%", Globalization.ZoomText, hs1.Value);
        }

        /// <summary>
        /// Rebuilds `map` from the current `bitmap` for the selected mode. It returns early while
        /// ShadeLock is checked, so `map` keeps its earlier content and later strokes keep moving
        /// toward that frozen target.
        /// </summary>
        private void resetmap()
        {
            if (ShadeLock.Checked) return;

            // Each radio button adds its own power of two. With exactly one checked, btnMode
            // equals that single bit; zero or several checked match no case, leaving `map`
            // unchanged.
            int btnMode = radioButton1.Checked ? 1 : 0;
            btnMode += radioButton2.Checked ? 2 : 0;
            btnMode += radioButton3.Checked ? 4 : 0;
            btnMode += radioButton4.Checked ? 8 : 0;
            btnMode += radioButton5.Checked ? 16 : 0;
            btnMode += radioButton6.Checked ? 32 : 0;
            btnMode += radioButton7.Checked ? 64 : 0;
            btnMode += radioButton8.Checked ? 128 : 0;
            btnMode += radioButton9.Checked ? 256 : 0;
            btnMode += radioButton10.Checked ? 512 : 0;

            switch (btnMode)
            {
                case 1:
                case 2:
                    // Exposure mode. The offset is xposure/400 in 0..1 color units, added by
                    // radioButton1 and subtracted by radioButton2; for example xposure 20 gives
                    // 0.05, roughly 13 of 255.
                    float expover = xposure.Value / 400f;
                    float expshift = radioButton1.Checked ? expover : -expover;
                    float gmp = 1.25f;
                    // The channel scale depends on comboBox1: 1.2, 1.0, or 0.85 with an extra 0.15
                    // offset. The 1.25 default applies only when nothing is selected.
                    switch (comboBox1.SelectedIndex)
                    {
                        case 0: gmp = 1.2f; break;
                        case 1: gmp = 1.0f; break;
                        case 2: gmp = 0.85f; expshift += .15f; break;
                    }
                    using (System.Drawing.Graphics dg = System.Drawing.Graphics.FromImage(map))
                    {
                        ImageAttributes attributes = new ImageAttributes();
                        int wide = map.Width;
                        int hi = map.Height;
                        float rs = gmp, gs = gmp, bs = gmp,
                              ros = expshift, gos = expshift, bos = expshift;
                        // Diagonal entries scale R, G and B; the last row adds the offset.
                        // Example: R 100 is 0.392, times 1.2 is 0.47, plus 0.05 is 0.52, about
                        // 133.
                        float[][] mtx = new float[5][]{
                            new float[5] { rs,  0,  0,  0, 0 },
                            new float[5] {  0, gs,  0,  0, 0 },
                            new float[5] {  0,  0, bs,  0, 0 },
                            new float[5] {  0,  0,  0,  1, 0 },
                            new float[5] {ros,gos,bos,  0, 1 }
                        };
                        ColorMatrix cm = new ColorMatrix(mtx);
                        attributes.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                        // SourceCopy with a transparent fill clears the old contents, so the
                        // result does not blend with the previous map, including its alpha.
                        dg.CompositingMode = CompositingMode.SourceCopy;
                        dg.FillRectangle(Brushes.Transparent, new Rectangle(0, 0, wide, hi));
                        dg.DrawImage(bitmap, new Rectangle(0, 0, wide, hi), 0, 0, wide, hi, GraphicsUnit.Pixel, attributes);
                    }
                    break;
                case 4:
                    {
                        // map is taken from dst's RenderArgs, so dst is held in a field until the
                        // next rebuild replaces it, unlike src.
                        Surface oldDst = dst;
                        dst = Surface.CopyFromBitmap(map);
                        Surface src = Surface.CopyFromBitmap(bitmap);
                        GaussianBlurEffect blur = new GaussianBlurEffect();
                        PropertyCollection pc = ((PropertyBasedEffect)blur).CreatePropertyCollection();

                        PropertyBasedEffectConfigToken mytoken = new PropertyBasedEffectConfigToken(pc);
                        // The blur radius is amount divided by 5 as a float; for example amount 20
                        // gives 4.0.
                        mytoken.SetPropertyValue(GaussianBlurEffect.PropertyNames.Radius, amount.Value / 5f);
                        blur.SetRenderInfo(mytoken, new RenderArgs(dst), new RenderArgs(src));
                        // Renders the whole image in one rectangle, reading src (a copy of
                        // `bitmap`) and writing dst.
                        blur.Render(new Rectangle[1] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) }, 0, 1);

                        map.Dispose();
                        map = new RenderArgs(dst).Bitmap;
                        blur.Dispose();
                        src.Dispose();
                        // The previous surface is released only now, after the map that was taken
                        // from it has been disposed.
                        oldDst.Dispose();
                    }
                    break;
                case 8:
                    {
                        Surface oldDst = dst;
                        dst = Surface.CopyFromBitmap(map);
                        Surface src = Surface.CopyFromBitmap(bitmap);
                        SharpenEffect sharpen = new SharpenEffect();
                        PropertyCollection pc = ((PropertyBasedEffect)sharpen).CreatePropertyCollection();

                        PropertyBasedEffectConfigToken mytoken = new PropertyBasedEffectConfigToken(pc);
                        // Integer division here, unlike the blur case: amount 12 gives radius 2.
                        mytoken.SetPropertyValue(SharpenEffect.PropertyNames.Radius, amount.Value/5);
                        sharpen.SetRenderInfo(mytoken, new RenderArgs(dst), new RenderArgs(src));
                        sharpen.Render(new Rectangle[1] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) }, 0, 1);

                        map.Dispose();
                        map = new RenderArgs(dst).Bitmap;
                        sharpen.Dispose();
                        src.Dispose();
                        oldDst.Dispose();
                    }
                    break;
                case 16:
                case 32:
                    {
                        float amt = xposure.Value;
                        Surface oldDst = dst;
                        dst = Surface.CopyFromBitmap(map);
                        Surface src = Surface.CopyFromBitmap(bitmap);
                        HueAndSaturationAdjustment hueSaturation = new HueAndSaturationAdjustment();
                        PropertyCollection pc = ((PropertyBasedEffect)hueSaturation).CreatePropertyCollection();

                        PropertyBasedEffectConfigToken mytoken = new PropertyBasedEffectConfigToken(pc);
                        // radioButton5 lowers saturation and radioButton6 raises it by the
                        // exposure slider; xposure 30 gives 70 or 130.
                        if (btnMode == 16)
                        {
                            mytoken.SetPropertyValue(HueAndSaturationAdjustment.PropertyNames.Saturation, 100 - amt);
                        }
                        else
                        {
                            mytoken.SetPropertyValue(HueAndSaturationAdjustment.PropertyNames.Saturation, 100 + amt);
                        }
                        hueSaturation.SetRenderInfo(mytoken, new RenderArgs(dst), new RenderArgs(src));
                        hueSaturation.Render(new Rectangle[1] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) }, 0, 1);

                        map.Dispose();
                        map = new RenderArgs(dst).Bitmap;
                        hueSaturation.Dispose();
                        src.Dispose();
                        oldDst.Dispose();
                    }
                    break;
                case 64:
                    {
                        float amt = amount.Value;
                        Surface oldDst = dst;
                        dst = Surface.CopyFromBitmap(map);
                        Surface src = Surface.CopyFromBitmap(bitmap);
                        HueAndSaturationAdjustment hueSaturation = new HueAndSaturationAdjustment();
                        PropertyCollection pc = ((PropertyBasedEffect)hueSaturation).CreatePropertyCollection();
                        PropertyBasedEffectConfigToken mytoken = new PropertyBasedEffectConfigToken(pc);

                        // Hue is twice the amount slider; for example amount 20 gives 40.
                        mytoken.SetPropertyValue(HueAndSaturationAdjustment.PropertyNames.Hue, amt * 2.0f);
                        hueSaturation.SetRenderInfo(mytoken, new RenderArgs(dst), new RenderArgs(src));
                        hueSaturation.Render(new Rectangle[1] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) }, 0, 1);

                        map.Dispose();
                        map = new RenderArgs(dst).Bitmap;
                        hueSaturation.Dispose();
                        src.Dispose();
                        oldDst.Dispose();
                        break;
                    }
                case 128:
                    {
                        float amt = amount.Value;
                        Surface oldDst = dst;
                        dst = Surface.CopyFromBitmap(map);
                        Surface src = Surface.CopyFromBitmap(bitmap);
                        BrightnessAndContrastAdjustment brightnessContrast = new BrightnessAndContrastAdjustment();
                        PropertyCollection pc = ((PropertyBasedEffect)brightnessContrast).CreatePropertyCollection();

                        PropertyBasedEffectConfigToken mytoken = new PropertyBasedEffectConfigToken(pc);
                        mytoken.SetPropertyValue(BrightnessAndContrastAdjustment.PropertyNames.Brightness, 0);
                        // Brightness is left at 0, and contrast maps amount to amount*2 - 100, so
                        // 50 gives 0, 20 gives -60, and 73 gives 46.
                        mytoken.SetPropertyValue(BrightnessAndContrastAdjustment.PropertyNames.Contrast, amt * 2 - 100);
                        brightnessContrast.SetRenderInfo(mytoken, new RenderArgs(dst), new RenderArgs(src));
                        brightnessContrast.Render(new Rectangle[1] { new Rectangle(0, 0, bitmap.Width, bitmap.Height) }, 0, 1);

                        map.Dispose();
                        map = new RenderArgs(dst).Bitmap;
                        brightnessContrast.Dispose();
                        src.Dispose();
                        oldDst.Dispose();
                        break;
                    }
                case 512:
                case 256:
                    {
                        // radioButton9 (256) and radioButton10 (512) both start from an exact copy
                        // of `bitmap` in `map` and then recolor every pixel.
                        HsvColor thecolor = HsvColor.FromColor(ColorPanel.BackColor);
                        Color blendColor = ColorPanel.BackColor;
                        using (System.Drawing.Graphics dg = System.Drawing.Graphics.FromImage(map))
                        {
                            dg.CompositingMode = CompositingMode.SourceCopy;
                            dg.DrawImage(bitmap, 0, 0);
                        }

                        int i, j;

                        BitmapData dstData = map.LockBits(
                            new Rectangle(0, 0, map.Width, map.Height),
                            ImageLockMode.ReadWrite, map.PixelFormat);

                        unsafe
                        {
                            byte* scan = (byte*)dstData.Scan0;
                            for (i = 0; i < map.Height; i++)
                            {
                                for (j = 0; j < map.Width; j++)
                                {
                                    // Assumes 4 bytes per pixel stored as B, G, R, A, which is why
                                    // A is read from offset 3 and B from offset 0.
                                    int offset = (i * dstData.Stride) + (j * 4);
                                    Color holdColor = Color.FromArgb(
                                                scan[offset + 3],
                                                scan[offset + 2],
                                                scan[offset + 1],
                                                scan[offset + 0]);

                                    HsvColor oldhsv = HsvColor.FromColor(holdColor);
                                    // Mode 256 keeps each pixel's value and takes hue and
                                    // saturation from the picked color; mode 512 passes the picked
                                    // color and the pixel to MyUtils.blendLuminosity.
                                    if (btnMode == 256)
                                    {
                                        oldhsv.Hue = thecolor.Hue;
                                        oldhsv.Saturation = thecolor.Saturation;
                                        holdColor = oldhsv.ToColor();
                                    }
                                    else
                                    {
                                        holdColor = MyUtils.blendLuminosity(blendColor, holdColor);
                                    }

                                    scan[offset + 3] = holdColor.A;
                                    scan[offset + 2] = holdColor.R;
                                    scan[offset + 1] = holdColor.G;
                                    scan[offset + 0] = holdColor.B;
                                }
                            }
                        }

                        map.UnlockBits(dstData);
                        break;
                    }
            }
            // The preview box shows the adjusted target, or the unchanged map when no case
            // matched.
            prev.Image = map;
        }

        /// <summary>
        /// Set after a handler has just rebuilt `map`, so the next left press skips a redundant
        /// rebuild; every left press clears it again.
        /// </summary>
        bool mapped = false;
        private void pb_MouseDown(object sender, MouseEventArgs e)
        {

            // The right button starts panning. The left button starts a stroke: it enables edge
            // auto-scroll, saves an undo snapshot, and may rebuild `map`.
            if (e.Button == MouseButtons.Right)
            {
                MoveInProg = true;
                mLoc = e.Location;
            }
            else if (e.Button == MouseButtons.Left)
            {
                ModInProg = true;
                mLoc = e.Location;
                timer1.Enabled = true;
                string dir = System.IO.Path.GetTempPath();
                // Before each left-button stroke the current image is saved as a numbered temp
                // snapshot for undo. The number is the stack depth, so NorraVel0.bmp is the
                // oldest. After an undo pops a snapshot, the next stroke reuses and overwrites
                // that name.
                bitmap.Save(dir + "NorraVel" + stack.Count.ToString() + ".bmp");
                stack.Push(dir + "NorraVel" + stack.Count.ToString() + ".bmp");

                // Rebuilding at each stroke start derives the target from the image as already
                // painted, unless radioButton9 or radioButton10 is selected or a handler has just
                // rebuilt it.
                if (!(radioButton10.Checked || radioButton9.Checked || mapped)) resetmap();
                mapped = false;

                // Paints the first dab at the press point instead of waiting for the mouse to
                // move.
                pb_MouseMove(sender, e);
            }
        }

        /// <summary>
        /// Ends both panning and painting whichever button was released, and stops the auto-scroll
        /// timer.
        /// </summary>
        private void pb_MouseUp(object sender, MouseEventArgs e)
        {
            MoveInProg = false;
            ModInProg = false;
            timer1.Enabled = false;
        }

        private void pb_MouseMove(object sender, MouseEventArgs e)
        {
            cLoc = e.Location;

            // Outside the picture box it only repaints, which redraws the brush outline at the
            // current position.
            if (!pb.ClientRectangle.Contains(e.Location))
                pb.Refresh();
            else
            {
                // Panning happens only when pb does not fit inside ZoomPanel's client area.
                // Because pb moves with the cursor, mLoc stays under the cursor as a fixed anchor
                // in pb coordinates.
                if (MoveInProg && ZoomPanel.ClientRectangle.Contains(pb.ClientRectangle) == false)
                {
                    Rectangle thisRect = getRange();

                    int resultX = pb.Left + (e.X - mLoc.X);
                    int resultY = pb.Top + (e.Y - mLoc.Y);

                    // Clamps the new location into the range from getRange so no gap opens between
                    // the image edge and the panel edge.
                    if (resultX <= thisRect.Left) resultX = thisRect.Left;
                    if (resultX >= thisRect.Right) resultX = thisRect.Right;
                    if (resultY <= thisRect.Top) resultY = thisRect.Top;
                    if (resultY >= thisRect.Bottom) resultY = thisRect.Bottom;

                    Point toMove = new Point(resultX, resultY);
                    pb.Location = toMove;
                    pb.Refresh();
                }
                else if (ModInProg)
                {
                    // Converts picture-box coordinates to image pixels; at zoom 2, x 300 maps to
                    // pixel 150.
                    Point modPos = new Point((int)(e.X / zoomamnt), (int)(e.Y / zoomamnt));
                    // Ordered blue, green, red to match DodgeBurn's channel index k, which follows
                    // the B, G, R byte order.
                    bool[] flags = { cbB.Checked, cbG.Checked, cbR.Checked };

                    // Every mode except radioButton7, 9 and 10 applies the full target. Those
                    // three scale it by xposure/100, so xposure 40 moves each dab 40 percent
                    // toward `map`.
                    if (!(radioButton7.Checked || radioButton9.Checked || radioButton10.Checked))
                    {
                        DodgeBurn(modPos, radius.Value, 1, flags);
                    }
                    else
                    {
                        DodgeBurn(modPos, radius.Value, xposure.Value / 100.0, flags);
                    }
                    // Updates the anchor to the latest painted point.
                    mLoc = e.Location;
                    pb.Refresh();
                }
                else
                {
                    pb.Refresh();
                }
            }
        }

        private void pb_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            // The clipboard image is drawn first, so it shows only through transparent or
            // translucent parts of `bitmap`.
            if (cboardFlag && UseClip.Checked)
            {
                e.Graphics.DrawImage(cboard, 0, 0, pb.ClientRectangle.Width, pb.ClientRectangle.Height);
            }
            
            // `bitmap` is stretched to the box's size, which is how the zoom level is rendered.
            e.Graphics.DrawImage(bitmap, 0, 0, pb.ClientRectangle.Width, pb.ClientRectangle.Height);

            if (!ModInProg)
            {
                // The outline radius is scaled by zoom, so radius 10 at zoom 2 draws a 40-pixel
                // circle. The black copy is offset by one pixel so the ring stays visible on light
                // or dark areas.
                int circSize = (int)(radius.Value * zoomamnt);
                e.Graphics.DrawEllipse(Pens.White, cLoc.X - circSize, cLoc.Y - circSize, circSize * 2, circSize * 2);
                e.Graphics.DrawEllipse(Pens.Black, cLoc.X - circSize - 1, cLoc.Y - circSize - 1, circSize * 2, circSize * 2);
            }
        }

        /// <summary>
        /// Fills only the four strips around ZoomPanel, leaving the area beneath the panel
        /// unpainted by the form.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush back = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(back, new Rectangle(0, 0, this.ClientRectangle.Width, ZoomPanel.Top));
                e.Graphics.FillRectangle(back, new Rectangle(0, ZoomPanel.Bottom, this.ClientRectangle.Width, this.ClientRectangle.Bottom));
                e.Graphics.FillRectangle(back, new Rectangle(0, 0, ZoomPanel.Left, this.ClientRectangle.Height));
                e.Graphics.FillRectangle(back, new Rectangle(ZoomPanel.Right, 0, this.ClientRectangle.Width - ZoomPanel.Right, this.ClientRectangle.Height));
            }
        }


        /// <summary>
        /// Reads 256 by 256 pixels with GetPixel, so xbrush must be at least that size or GetPixel
        /// throws.
        /// </summary>
        public void makeBrush()
        {
            for (int j = 0; j < 256; j++)
            {
                for (int i = 0; i < 256; i++)
                {
                    Color cTemp = xbrush.GetPixel(i, j);
                    brushmap[i, j] = (cTemp.R + cTemp.G + cTemp.B) / (255.0F * 3.0F);
                }
            }
        }
        /// <summary>
        /// Bilinearly samples brushmap at a fractional position clamped to [0, 255]. When a
        /// coordinate is a whole number, floor and ceiling coincide and that axis contributes no
        /// interpolation.
        /// </summary>
        double bilinearInt(double wide, double hi)
        {
            wide = MyUtils.clampD(wide, 0, 255);
            hi = MyUtils.clampD(hi, 0, 255);
            double x11 = brushmap[(int)Math.Floor(wide), (int)Math.Floor(hi)];
            double x21 = brushmap[(int)Math.Ceiling(wide), (int)Math.Floor(hi)];
            double x12 = brushmap[(int)Math.Floor(wide), (int)Math.Ceiling(hi)];
            double x22 = brushmap[(int)Math.Ceiling(wide), (int)Math.Ceiling(hi)];

            double wf = wide - Math.Floor(wide);
            double hf = hi - Math.Floor(hi);

            // Each line is a lerp written as a*f + b - b*f; for example wide 10.25 gives x1 =
            // 0.75*x11 + 0.25*x21.
            double x1 = x21 * wf + x11 - x11 * wf;
            double x2 = x22 * wf + x12 - x12 * wf;
            return x2 * hf + x1 - x1 * hf;
        }

        /// <summary>
        /// Blends `map` into `bitmap` over the square from pt minus radius up to, but not
        /// including, pt plus radius, stretching the 256-pixel mask across 2*radius pixels. Pixels
        /// outside the image are skipped, and alpha (byte 3) is never changed.
        /// </summary>
        public unsafe void DodgeBurn(Point pt, int radius, double amt, bool[] usage)
        {
            BitmapData resultData = bitmap.LockBits(
                new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, bitmap.PixelFormat);

            BitmapData mapData = map.LockBits(
                new Rectangle(0, 0, map.Width, map.Height),
                ImageLockMode.ReadOnly, map.PixelFormat);

            byte* bmp = (byte*)resultData.Scan0;
            byte* dat = (byte*)mapData.Scan0;

            int sy = pt.Y - radius;
            int sx = pt.X - radius;
            int ey = pt.Y + radius;
            int ex = pt.X + radius;
            double scx = radius * 2;

            for (int j = sy; j < ey; j++)
            {
                // Maps the row to mask space: with radius 10, scx is 20, so row offset 5 samples
                // mask row 64.
                double brushY = (j - sy) * 256.0 / scx;
                for (int i = sx; i < ex; i++)
                {
                    if (j >= 0 && j < bitmap.Height && i >= 0 && i < bitmap.Width)
                    {
                        // The mask value weights the original pixel, so white parts of the brush
                        // leave the image unchanged and black parts apply the full target.
                        double bri = bilinearInt((i - sx) * 256.0 / scx, brushY);
                        for (int k = 0; k < 3; k++)
                        {
                            double src = bmp[j * resultData.Stride + i * 4 + k];
                            double rot = dat[j * mapData.Stride + i * 4 + k];

                            // rot moves from src toward the map pixel by amt. Example: src 100,
                            // map 200, amt 0.5 gives 150; then bri 0.25 gives 0.25*100 + 0.75*150
                            // = 137.
                            rot = amt * rot + src - src * amt;
                            int temp = (int)(bri * src + rot - rot * bri);
                            temp = temp < 0 ? 0 : temp > 255 ? 255 : temp;
                            // Unchecked channels get their original byte written back unchanged.
                            if (usage[k] == true) bmp[j * resultData.Stride + i * 4 + k] = (byte)(temp);
                            else bmp[j * resultData.Stride + i * 4 + k] = (byte)src;
                        }
                    }
                }
            }

            bitmap.UnlockBits(resultData);
            map.UnlockBits(mapData);
        }

        private void radius_ValueChanged(object sender, EventArgs e)
        {
            radiusTxt.Text = string.Format("{0} {1}", Globalization.SizeText, radius.Value);
            // Repaints so the brush outline immediately shows the new size.
            pb.Refresh();
        }

        private void xposure_ValueChanged(object sender, EventArgs e)
        {
            xposureTxt.Text = string.Format("{0} {1}", Globalization.ExposureText, xposure.Value);
        }

        private void amount_ValueChanged(object sender, EventArgs e)
        {

            // With UseMnemonic off, an ampersand in the localized text is shown literally instead
            // of underlining the next letter.
            amountTxt.UseMnemonic = false;
            amountTxt.Text = string.Format("{0} {1}", Globalization.AmountText, amount.Value);
        }
        
        /// <summary>
        /// Undo. It restores the most recent snapshot into `bitmap`, or the untouched source when
        /// the stack is empty, then copies the result into `map` before rebuilding it.
        /// </summary>
        private void ResetImage_Click(object sender, EventArgs e)
        {
            if (stack.Count != 0)
            {
                string snapshotPath = stack.Pop();
                // A Bitmap loaded from a path keeps its file open until disposed; disposing it
                // below frees the name, so the next stroke can overwrite it and OK or Cancel can
                // delete it.
                Bitmap bt = new Bitmap(snapshotPath);
                using (Graphics bg = System.Drawing.Graphics.FromImage(bitmap))
                {
                    // SourceCopy replaces pixels outright, so transparent areas of the snapshot
                    // are restored rather than blended over the current image.
                    bg.CompositingMode = CompositingMode.SourceCopy;
                    bg.DrawImage(bt, 0, 0);
                }
                bt.Dispose();

                using (Graphics bg = System.Drawing.Graphics.FromImage(map))
                {
                    bg.DrawImage(bitmap, 0, 0);
                }
            }
            else
            {
                using (Graphics bg = System.Drawing.Graphics.FromImage(bitmap))
                {
                    bg.CompositingMode = CompositingMode.SourceCopy;
                    bg.DrawImage((new RenderArgs(EffectSourceSurface)).Bitmap, 0, 0);
                }
                
                using (Graphics bg = System.Drawing.Graphics.FromImage(map))
                {
                    bg.DrawImage(bitmap, 0, 0);
                }
            }

            // Clearing the lock raises ShadeLock_CheckedChanged, which already rebuilds when the
            // box was checked; resetmap then runs again so the map matches the restored image
            // either way.
            ShadeLock.Checked = false;
            resetmap();
            // Tells the next left press that `map` is already current.
            mapped = true;
            pb.Refresh();
        }

        /// <summary>
        /// Returns the rectangle of allowed pb locations. When pb is wider than the panel, X runs
        /// from panel width minus pb width up to 0; for a panel of 800 and an image of 1200 that is
        /// -400 to 0. When pb is narrower, the range collapses to the centering offset with width
        /// 0.
        /// </summary>
        private Rectangle getRange()
        {
            Rectangle thisRect = pb.ClientRectangle;
            if (pb.ClientRectangle.Width >= ZoomPanel.ClientRectangle.Width)
            {
                thisRect.X = ZoomPanel.ClientRectangle.Width - pb.ClientRectangle.Width;
                thisRect.Width = pb.ClientRectangle.Width - ZoomPanel.ClientRectangle.Width;
            }
            else
            {
                thisRect.X = (ZoomPanel.ClientRectangle.Width - pb.ClientRectangle.Width) / 2;
                thisRect.Width = 0;
            }
            if (pb.ClientRectangle.Height >= ZoomPanel.ClientRectangle.Height)
            {
                thisRect.Y = ZoomPanel.ClientRectangle.Height - pb.ClientRectangle.Height;
                thisRect.Height = pb.ClientRectangle.Height - ZoomPanel.ClientRectangle.Height;
            }
            else
            {
                thisRect.Y = (ZoomPanel.ClientRectangle.Height - pb.ClientRectangle.Height) / 2;
                thisRect.Height = 0;
            }

            return thisRect;
        }

        /// <summary>
        /// Runs on the timer's short interval only while a left stroke is active. When the cursor
        /// leaves ZoomPanel and the image does not fit, it shifts pb toward the side the cursor
        /// left, so painting can continue past the visible edge.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Point mylocation = ZoomPanel.PointToClient(System.Windows.Forms.Cursor.Position);
            if (ModInProg && !ZoomPanel.ClientRectangle.Contains(mylocation) && ZoomPanel.ClientRectangle.Contains(pb.ClientRectangle) == false)
            {
                Rectangle rr = getRange();
                // The zoom is truncated before multiplying, so zoom 2.5 gives a step of 20 pixels.
                int spd = (int)zoomamnt * 10;
                // A cursor right of the panel gives a negative step, which moves the image left
                // and reveals more of its right side.
                int xx = pb.ClientRectangle.Width >= ZoomPanel.ClientRectangle.Width ?
                    mylocation.X > ZoomPanel.ClientRectangle.Width ? -spd : 
                    mylocation.X < 0 ? spd : 
                    0 : 0;
                // When the range has width 0, the offset starts from 0 and the clamp below pins it
                // to the centering position.
                xx += rr.Width != 0 ?  pb.Left : 0;

                int yy = pb.ClientRectangle.Height >= ZoomPanel.ClientRectangle.Height ?
                    mylocation.Y > ZoomPanel.ClientRectangle.Height ? -spd :
                    mylocation.Y < 0 ? spd :
                    0 : 0;
                yy += rr.Height != 0 ? pb.Top : 0;

                if (xx <= rr.Left) xx = rr.Left;
                if (xx >= rr.Right) xx = rr.Right;
                if (yy <= rr.Top) yy = rr.Top;
                if (yy >= rr.Bottom) yy = rr.Bottom;

                Point toMove = new Point(xx, yy);
                pb.Location = toMove;
                pb.Refresh();
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void cbB_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Owner-draws each brush entry as a square icon the height of the item at x 2, with its
        /// text to the right. An index outside 0 to 13, such as -1 when drawing the empty edit
        /// area, draws nothing.
        /// </summary>
        private void comboBox2_DrawItem(object sender, DrawItemEventArgs e)
        {
            Rectangle imageRect = new Rectangle(2, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
            bool itWorked = false;

            switch (e.Index)
            {
                case 0:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.SoftBrush, imageRect);
                    itWorked = true;
                    break;
                case 1:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.HardBrush, imageRect);
                    itWorked = true;
                    break;
                case 2:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.MushBrush, imageRect);
                    itWorked = true;
                    break;
                case 3:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.StarBrush, imageRect);
                    itWorked = true;
                    break;
                case 4:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.ChalkBrush, imageRect);
                    itWorked = true;
                    break;
                case 5:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.DotBrush, imageRect);
                    itWorked = true;
                    break;
                case 6:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.Smoke_Brush, imageRect);
                    itWorked = true;
                    break;
                case 7:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.Rain_Brush, imageRect);
                    itWorked = true;
                    break;
                case 8:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.Grass_Brush, imageRect);
                    itWorked = true;
                    break;
                case 9:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.Dirty_Snowball, imageRect);
                    itWorked = true;
                    break;
                case 10:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.HalfToneI, imageRect);
                    itWorked = true;
                    break;
                case 11:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.HalfToneII, imageRect);
                    itWorked = true;
                    break;
                case 12:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.Nested, imageRect);
                    itWorked = true;
                    break;
                case 13:
                    e.Graphics.DrawImage(QualeRex.Properties.Resources.CustomBrush, imageRect);
                    itWorked = true;
                    break;
            }
            
            if (itWorked)
                e.Graphics.DrawString(comboBox2.GetItemText(comboBox2.Items[e.Index]), comboBox2.Font, Brushes.Black, new Point(e.Bounds.X + imageRect.Width, e.Bounds.Y+1));
        }

        private void zoomtxt_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each built-in choice loads a fresh copy of its resource and rebuilds brushmap. Choice 13
        /// asks for a PNG file and draws it scaled to 256 by 256 onto the current xbrush.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox2.SelectedIndex)
            {
                case 0:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.SoftBrush);
                    makeBrush();
                    break;
                case 1:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.HardBrush);
                    makeBrush();
                    break;
                case 2:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.MushBrush);
                    makeBrush();
                    break;
                case 3:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.StarBrush);
                    makeBrush();
                    break;
                case 4:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.ChalkBrush);
                    makeBrush();
                    break;
                case 5:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.DotBrush);
                    makeBrush();
                    break;
                case 6:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.Smoke_Brush);
                    makeBrush();
                    break;
                case 7:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.Rain_Brush);
                    makeBrush();
                    break;
                case 8:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.Grass_Brush);
                    makeBrush();
                    break;
                case 9:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.Dirty_Snowball);
                    makeBrush();
                    break;
                case 10:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.HalfToneI);
                    makeBrush();
                    break;
                case 11:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.HalfToneII);
                    makeBrush();
                    break;
                case 12:
                    xbrush = new Bitmap(QualeRex.Properties.Resources.Nested);
                    makeBrush();
                    break;
                case 13:
                    bool success = false;
                    string fileName = GetImageFromFile(ref success);
                    if (success)
                    {
                        try
                        {
                            using (Bitmap updbrush = (Bitmap)Image.FromFile(fileName))
                            {
                                using (Graphics g = Graphics.FromImage(xbrush))
                                {
                                    // DrawImage uses the default source-over compositing, so
                                    // transparent parts of the file leave the previous brush's
                                    // pixels in place.
                                    g.DrawImage(updbrush, 0, 0, 256, 256);
                                    makeBrush();
                                }
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Not a Valid File");
                            // Resetting to 0 raises this handler again, which loads the first
                            // built-in brush.
                            comboBox2.SelectedIndex = 0;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the chosen path and sets the flag to true, or returns an empty string with the
        /// flag false when the dialog is cancelled.
        /// </summary>
        public string GetImageFromFile(ref bool GetImage)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            //set the file location to the suggested folder
            ofd.InitialDirectory = folder;
            //set the default file extension filter to use PNG
            ofd.Filter = "PNG file (*.png)|*.png";
            //set the default filter to the first type of file
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = false;

            //Show the dialog and get result.
            if (ofd.ShowDialog() == DialogResult.OK) // Test result.
            {
                GetImage = true;
                return ofd.FileName;
            }
            else
            {
                GetImage = false;
                return String.Empty;
            }
        }

        private void hs1_Scroll(object sender, ScrollEventArgs e)
        {
            float zoom;
            // At 100 or above, zoom is value/100, so 250 gives 2.5. Below 100, zoom is 100/(200 -
            // value), so 50 gives 0.67 and -100 gives 0.33. Both formulas give exactly 1 at 100.
            if (e.NewValue >= 100)
            {
                zoom = (float)e.NewValue / 100;
            }
            else
            {
                zoom = ((float)e.NewValue - 200) / -100;
                zoom = 1 / zoom;
            }

            zoomamnt = zoom;
            zoomtxt.Text = string.Format("{0} {1:p0}", Globalization.ZoomText, zoom);
            int wide = (int)(bitmap.Width * zoom);
            int hi = (int)(bitmap.Height * zoom);
            // Resizes pb to the zoomed image and centers it; the offsets become negative when the
            // image is larger than the panel.
            pb.Bounds = new Rectangle((ZoomPanel.Width - wide) / 2, (ZoomPanel.Height - hi) / 2, wide, hi);
            
            pb.Refresh();
        }

        /// <summary>
        /// Handles CheckedChanged for all ten mode buttons. Enable states come from the sender's
        /// name, while CurrentFunction comes from whichever button is currently checked.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

            bool oldShadeCheckstate = ShadeLock.Checked;
            // The lock is cleared so the resetmap call below really rebuilds, then restored at the
            // end. Clearing it raises ShadeLock_CheckedChanged, which rebuilds once more if it was
            // set.
            ShadeLock.Checked = false;

            // The amount slider applies to radioButton3, 4, 7 and 8, which are blur, sharpen, hue
            // and contrast in resetmap.
            amount.Enabled = ((RadioButton)sender).Name == (radioButton3.Name) ||
                             ((RadioButton)sender).Name == (radioButton4.Name) ||
                             ((RadioButton)sender).Name == (radioButton7.Name) ||
                             ((RadioButton)sender).Name == (radioButton8.Name);

            amountTxt.Enabled = amount.Enabled;
            // Saves the slider values into the outgoing mode's slot before CurrentFunction
            // changes.
            BSet[CurrentFunction].Intensity = amount.Value;

            // The exposure slider applies to the exposure, saturation, hue and color-blend modes.
            xposure.Enabled = ((RadioButton)sender).Name == (radioButton1.Name) ||
                             ((RadioButton)sender).Name == (radioButton2.Name) ||
                             ((RadioButton)sender).Name == (radioButton5.Name) ||
                             ((RadioButton)sender).Name == (radioButton6.Name) ||
                             ((RadioButton)sender).Name == (radioButton7.Name) ||
                             ((RadioButton)sender).Name == (radioButton9.Name) ||
                             ((RadioButton)sender).Name == (radioButton10.Name);

            xposureTxt.Enabled = xposure.Enabled;
            BSet[CurrentFunction].Exposure = xposure.Value;

            comboBox1.Enabled = ((RadioButton)sender).Name == (radioButton1.Name) ||
                ((RadioButton)sender).Name == (radioButton2.Name);

            ColorPanel.Enabled = ((RadioButton)sender).Name == (radioButton9.Name) ||
                ((RadioButton)sender).Name == (radioButton10.Name);

            CurrentFunction = radioButton1.Checked ? 0 : 
                            radioButton2.Checked ? 1 : 
                            radioButton3.Checked ? 2 : 
                            radioButton4.Checked ? 3 : 
                            radioButton5.Checked ? 4 : 
                            radioButton6.Checked ? 5 : 
                            radioButton7.Checked ? 6 : 
                            radioButton8.Checked ? 7 : 
                            radioButton9.Checked ? 8 : 
                                                   9;

            resetmap();

            // Loads the incoming mode's saved slider values; setting Value does not raise Scroll.
            amount.Value = BSet[CurrentFunction].Intensity;
            xposure.Value = BSet[CurrentFunction].Exposure;
            
            mapped = true;
            ShadeLock.Checked = oldShadeCheckstate;
        }

        private void EffectPluginConfigDialog_Shown(object sender, EventArgs e)
        {
            // The maximum size is frozen at the size the dialog has when shown, which is maximized
            // according to WindowState.
            this.MinimumSize = new Size(835, 526);
            this.MaximumSize = this.Size;
        }

        private void EffectPluginConfigDialog_Resize(object sender, EventArgs e)
        {
            // Re-centers pb in the resized panel, which discards any panning offset.
            pb.Left = (ZoomPanel.Width - pb.Width) / 2;
            pb.Top = (ZoomPanel.Height - pb.Height) / 2;
        }

        private void UseClip_CheckedChanged(object sender, EventArgs e)
        {
            pb.Refresh();
        }

        /// <summary>
        /// Index 0 to 9 of the active mode, using the same numbering as DnB and the BSet slots.
        /// </summary>
        int CurrentFunction = 0;

        /// <summary>
        /// Shared by the exposure and amount sliders. The map is rebuilt when a drag ends; for
        /// radioButton7 and radioButton8 it is rebuilt on every scroll event, so the preview
        /// updates while dragging.
        /// </summary>
        private void xposure_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.Type == ScrollEventType.EndScroll)
            {
                resetmap();
                mapped = true;
            }
            else if (radioButton7.Checked || radioButton8.Checked)
            {
                resetmap();
                mapped = true;
            }
        }

        /// <summary>
        /// One slot per mode holding its amount (Intensity) and exposure (Exposure) slider values.
        /// </summary>
        private BrushSettings[] BSet = new BrushSettings[10];

        /// <summary>
        /// Rebuilds the exposure target when the user commits a different curve choice.
        /// </summary>
        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            resetmap();
            mapped = true;
        }

        /// <summary>
        /// A single dialog instance is reused on every click, so its state carries over between
        /// openings.
        /// </summary>
        ColorDialog CD1 = new System.Windows.Forms.ColorDialog();
        private void ColorPanel_Click(object sender, EventArgs e)
        {
            CD1.FullOpen = true;
            CD1.Color = ColorPanel.BackColor;
            if (CD1.ShowDialog() == DialogResult.OK)
            {
                ColorPanel.BackColor = CD1.Color;
                // The button text uses the RGB inverse of the picked color; for example blue (0,
                // 0, 255) gets yellow (255, 255, 0).
                Color fg = Color.FromArgb(255 - CD1.Color.R,
                                          255 - CD1.Color.G,
                                          255 - CD1.Color.B);
                ColorPanel.ForeColor = fg;
                resetmap();
                mapped = true;
            }
        }

        private void radius_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Unlocking rebuilds `map` from the current image at once; locking leaves `map` frozen at
        /// its last content.
        /// </summary>
        private void ShadeLock_CheckedChanged(object sender, EventArgs e)
        {
            if (!ShadeLock.Checked)
            {
                resetmap();
                mapped = true;
            }
        }

        private void EffectPluginConfigDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Z)
            {
                // KeyPreview lets the form see Ctrl+Z before the focused control does, and the
                // shortcut runs the same undo as the button.
                this.ResetImage_Click(this, e);
            }
        }

        /// <summary>
        /// Current zoom factor, where 1 means 100 percent. It is set only in hs1_Scroll and
        /// converts picture-box coordinates to image pixels.
        /// </summary>
        float zoomamnt = 1;
    }
}
