// Stand-in for the host image editor's plug-in API (a whole program that no registry serves):
// only the members the plug-in calls, written from those calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// The base of every effect's settings.
    /// </summary>
    public class EffectConfigToken
    {
    }

    public abstract class Effect : IDisposable
    {
        protected EffectConfigToken EffectToken { get; private set; }
        protected RenderArgs DstArgs { get; private set; }
        protected RenderArgs SrcArgs { get; private set; }

        /// <summary>
        /// Sets what the next renders read (src, with the token's values) and write (dst).
        /// </summary>
        public void SetRenderInfo(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            EffectToken = parameters;
            DstArgs = dstArgs;
            SrcArgs = srcArgs;
        }

        /// <summary>
        /// The host asks a configurable effect for its dialog; an effect with no dialog gives null.
        /// </summary>
        public virtual EffectConfigDialog CreateConfigDialog()
        {
            return null;
        }

        public void Dispose()
        {
            EffectToken = null;
            DstArgs = null;
            SrcArgs = null;
        }
    }

    public abstract class Effect<TToken> : Effect where TToken : EffectConfigToken
    {
        protected TToken Token
        {
            get { return (TToken)EffectToken; }
        }

        /// <summary>
        /// Renders rois[startIndex..startIndex + length) from the source into the destination.
        /// </summary>
        public void Render(Rectangle[] rois, int startIndex, int length)
        {
            OnRender(rois, startIndex, length);
        }

        protected abstract void OnRender(Rectangle[] rois, int startIndex, int length);
    }

    /// <summary>
    /// The form an effect's configuration dialog derives from. The host sets EffectSourceSurface
    /// (and may set EffectToken to the token of an earlier OK) before it shows the dialog.
    /// </summary>
    public class EffectConfigDialog : Form
    {
        protected EffectConfigToken theEffectToken;

        public EffectConfigDialog()
        {
            InitialInitToken();
        }

        public Surface EffectSourceSurface { get; set; }

        public EffectConfigToken EffectToken
        {
            get { return theEffectToken; }
            set { theEffectToken = value; }
        }

        protected virtual void InitialInitToken()
        {
        }

        protected virtual void InitTokenFromDialog()
        {
        }

        protected virtual void InitDialogFromToken(EffectConfigToken effectToken)
        {
        }

        /// <summary>
        /// Brings EffectToken up to the dialog's state.
        /// </summary>
        protected void FinishTokenUpdate()
        {
            InitTokenFromDialog();
        }

        /// <summary>
        /// The dialog's own Load handlers run first, then the controls take the token's values.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitDialogFromToken(theEffectToken);
        }
    }
}
