using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// Provides a user interface to the system tray.
/// </summary>
public class SystemTray : WindowsFrameworkSubObject
{
    #region Events

    public event EventHandler<EventArgs>? SystemTray_Click;
    protected virtual void OnSystemTray_ClickChanged(EventArgs e)
    {
        this.SystemTray_Click?.Invoke(this, e);
    }

    public event EventHandler<EventArgs>? SystemTray_DoubleClick;
    protected virtual void OnSystemTray_DoubleClickChanged(EventArgs e)
    {
        this.SystemTray_DoubleClick?.Invoke(this, e);
    }

    #endregion

    private bool enabled;
    private string? text;
    private Image? image;
    private ContextMenuStrip? contextMenu;
    private bool visible = true;
    private bool eventsHooked;

    #region Properties

    /// <summary>
    /// Gets or sets the underlying <see cref="NotifyIcon" /> control.
    /// </summary>
    /// <value>The <see cref="NotifyIcon" /> control.</value>
    [Browsable(true)]
    [DefaultValue(typeof(NotifyIcon), null)]
    [Category("Behavior")]
    [Ignore]
    [Description("The backing NotifyIcon.")]
    public NotifyIcon? NotifyIcon { get; internal set; }

    /// <summary>
    /// Gets or sets a value indicating whether system tray support is <see cref="Enabled" />.
    /// </summary>
    /// <value><c>true</c> if <see cref="Enabled" />; otherwise, <c>false</c>.</value>
    [Browsable(true)]
    [DefaultValue(false)]
    [Category("Appearance")]
    [Description("Determines whether system tray support is enabled.")]
    public bool Enabled
    {
        get => this.enabled;
        set
        {
            this.enabled = value;
            this.UpdateSystemTray();
        }
    }

    /// <summary>
    /// Gets or sets the visibility of the tray icon without tearing down any of the SystemTray infrastructure. Default: <c>True</c>
    /// </summary>
    /// <value><c>true</c> if <see cref="Visible" />; otherwise, <c>false</c>.</value>
    [Browsable(true)]
    [DefaultValue(true)]
    [Category("Appearance")]
    [Description("the visibility of the tray icon without tearing down any of the SystemTray infrastructure. Default: True")]
    public bool Visible
    {
        get => this.visible;
        set
        {
            this.visible = value;
            this.UpdateSystemTray();
        }
    }

    /// <summary>
    /// True only once the click handlers are hooked and the NotifyIcon really is showing;
    /// HideMainForm relies on this.
    /// </summary>
    public bool IsVisible => this.eventsHooked && this.NotifyIcon != null && this.NotifyIcon.Visible;

    /// <summary>
    /// Gets or sets the displayed tooltip text of the system tray icon. If not set, the application name is used.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(null)]
    [Category("Appearance")]
    [Description("The text to display for the system tray icon; if set, this will override the default application name.")]
    public string? Text
    {
        get => this.text;
        set
        {
            this.text = value;
            this.UpdateSystemTray();
        }
    }

    /// <summary>
    /// Gets or sets the image to display as an icon in the tray. Default: <c>&lt;inherited&gt;</c>.
    /// </summary>
    /// <value>The <see cref="System.Drawing.Image" /> that is displayed as an icon.</value>
    [Browsable(true)]
    [DefaultValue(typeof(Image), null)]
    [Category("Appearance")]
    [Description("The image to display for the system tray icon. Default: <inherited>")]
    public Image? Image
    {
        get => this.image;
        set
        {
            this.image = value;
            this.UpdateSystemTray();
        }
    }

    /// <summary>
    /// Gets or sets the <see cref="ContextMenuStrip" /> for the tray icon; this is displayed upon
    /// right-clicking on the icon.
    /// </summary>
    /// <value>The <see cref="ContextMenuStrip" /> that should be displayed upon right-click.</value>
    [Browsable(true)]
    [DefaultValue(typeof(ContextMenuStrip), null)]
    [Category("Behavior")]
    [Ignore]
    [Description("The ContextMenuStrip for the system tray icon; this is displayed upon right-clicking on the icon.")]
    public ContextMenuStrip? ContextMenu
    {
        get => this.contextMenu;
        set
        {
            this.contextMenu = value;
            this.UpdateSystemTray();
        }
    }


    #endregion

    public override int InitializationPriority => 700;

    public override bool Initialize()
    {
        return base.Initialize();
    }

    /// <summary>
    /// Clearing enabled makes UpdateSystemTray dispose the icon, so no tray icon is left behind
    /// after exit.
    /// </summary>
    public override void Shutdown()
    {
        base.Shutdown();
        this.enabled = false;
        this.UpdateSystemTray();
    }

    public override int ShutdownPriority => 700;

    private void NotifyIcon_Click(object? sender, EventArgs e)
    {
        this.OnSystemTray_ClickChanged(e);
    }

    private void NotifyIcon_DoubleClick(object? sender, EventArgs e)
    {
        this.OnSystemTray_DoubleClickChanged(e);
    }

    /// <summary>
    /// Every property setter calls this: when enabled it creates the NotifyIcon or updates it in
    /// place; when disabled it unhooks and disposes the icon.
    /// </summary>
    internal void UpdateSystemTray()
    {
        if (this.enabled)
        {
            if (this.NotifyIcon is null)
            {
                this.NotifyIcon = new NotifyIcon();
                // Create our icon.
            }

            this.HookEvents();

            // A custom text is used only if it is non-empty and the framework instance exists;
            // otherwise the application name is used, which may be null.
            string? text = !string.IsNullOrEmpty(this.text) && Velberex.Framework.Instance != null ? this.text : Velberex.Framework.Instance?.Information.Name;
            // NotifyIcon refuses a text of 64 characters or more, so a longer one is cut short.
            if (text?.Length > 63)
            {
                text = text.Substring(0, 63);
            }
            if (this.image is null)
            {
                ImageRef? logo = WindowsFramework.Instance?.Information.Logo;
                // The logo is loaded once at small-icon size and cached in the image field, so
                // later updates do not load it again.
                this.image = IconographyCache.GetImage(logo.HasValue ? (string)logo.Value : null, SystemInformation.SmallIconSize.Width, SystemInformation.SmallIconSize.Height);
            }
            // A new Icon is made on every update, so the reference check below always sets the
            // icon when one is produced.
            Icon? icon = this.image?.ToIcon();
            if (this.NotifyIcon.Text != text)
            {
                this.NotifyIcon.Text = text;
            }

            if (this.NotifyIcon.Icon != icon)
            {
                this.NotifyIcon.Icon = icon;
            }

            if (NotifyIcon.ContextMenuStrip != this.contextMenu)
            {
                NotifyIcon.ContextMenuStrip = this.contextMenu;
            }

            // Visibility is set last, after text, icon and menu, so the icon does not appear half
            // set up.
            if (NotifyIcon.Visible != this.visible)
            {
                NotifyIcon.Visible = this.visible;
            }
        }
        else
        {
            if (this.NotifyIcon != null)
            {
                // Handlers are detached before Dispose so the eventsHooked flag is correct when a
                // new NotifyIcon is created.
                this.UnhookEvents();

                this.NotifyIcon.Dispose();
                this.NotifyIcon = null;
            }
        }
    }

    private void HookEvents()
    {
        if (this.NotifyIcon == null) { return; }

        // The flag prevents duplicate subscriptions, because UpdateSystemTray calls this on every
        // property change.
        if (this.eventsHooked) { return; }
        this.NotifyIcon.Click += this.NotifyIcon_Click;
        this.NotifyIcon.DoubleClick += this.NotifyIcon_DoubleClick;
        this.eventsHooked = true;
    }

    private void UnhookEvents()
    {
        if (this.NotifyIcon == null) { return; }
        if (!this.eventsHooked) { return; }
        this.NotifyIcon.Click -= this.NotifyIcon_Click;
        this.NotifyIcon.DoubleClick -= this.NotifyIcon_DoubleClick;
        this.eventsHooked = false;
    }
}
