/*
 * A user control that defers ordinary repaints. A paint request first starts the render timer and
 * draws nothing. Only the timer tick, set to a one-second interval, or an explicit InvalidateNow
 * marks a paint as required, so the next OnPaint draws. SuspendDrawing blocks all drawing until
 * ResumeDrawing, and a color-scheme change triggers a deferred repaint.
 */
namespace Velberex.Windows.Forms;

public partial class DeferredBaseControl : UserControl
{
    private bool paintRequired = false;
    private string _testText;
    private bool suspendDrawing = false;

    public DeferredBaseControl()
    {
        InitializeComponent();
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        if (MaterialDesignManager.Scheme != null)
        {
            MaterialDesignManager.SchemeChanged += MaterialDesignManager_SchemeChanged;
        }
        tmrRender.Tick += tmrRender_Tick;
    }

    [Category("Behavior")]
    [Description("")]
    [Browsable(true)]
    [DefaultValue("")]
    public string TestText
    {
        get
        {
            return _testText;
        }
        set
        {
            _testText = value;
            InvalidateNow();
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (suspendDrawing) { return; }
        // Only a paint flagged as required reaches base.OnPaint, and it also stops the timer so a
        // pending deferred paint is not drawn again.
        if (paintRequired)
        {
            base.OnPaint(e);
            tmrRender.Enabled = false;
            paintRequired = false;
            return;
        }
        // Otherwise the request is dropped and the timer is started, so after about one second the
        // tick flags and invalidates again.
        if (!tmrRender.Enabled)
        {
            tmrRender.Enabled = true;
        }
        paintRequired = false;
    }

    private void tmrRender_Tick(object sender, EventArgs e)
    {
        tmrRender.Enabled = false;
        paintRequired = true;
        Invalidate();
    }

    private void MaterialDesignManager_SchemeChanged(object sender, EventArgs e)
    {
        Invalidate();
    }

    /// <summary>
    /// Skips the timer delay by flagging the next paint as required, as the TestText setter does.
    /// </summary>
    public virtual void InvalidateNow()
    {
        paintRequired = true;
        Invalidate();
    }

    public void SuspendDrawing()
    {
        suspendDrawing = true;
        tmrRender.Enabled = false;
        paintRequired = false;
    }

    public void ResumeDrawing(bool immediatePaint = true)
    {
        suspendDrawing = false;
        if (immediatePaint) { InvalidateNow(); }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            tmrRender.Enabled = false;
            if (MaterialDesignManager.Scheme != null)
            {
                MaterialDesignManager.SchemeChanged -= MaterialDesignManager_SchemeChanged;
            }
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
