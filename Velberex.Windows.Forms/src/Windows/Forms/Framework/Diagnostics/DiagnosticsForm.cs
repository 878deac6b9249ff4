/*
 * Shows a diagnostics window that reports how full the drawing and iconography caches are and lets
 * the user pick the framework's resource bias. On load it takes its colours from the material
 * renderer, fills the mode combo box, subscribes to two option-change events and starts a
 * one-second refresh timer. Closing stops the timer and removes those subscriptions. The userFired
 * flag is shared by the combo handler and the options handler, so that a write from one side does
 * not echo back from the other. Escape closes the form, and F5 or the browser refresh key
 * refreshes the counts at once.
 */
using Velberex.Windows.Forms.Controls.Metro;

namespace Velberex.Windows.Forms.Framework.Diagnostics
{
	public partial class DiagnosticsForm : Form
    {
		/// <summary>
		/// Starts false so the selection made during Load is not written back to the options. It is
		/// set true only at the end of Load and cleared briefly around each programmatic change.
		/// </summary>
		private bool userFired = false;

		public DiagnosticsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs before the focused control sees the key, and base processing still runs afterwards,
		/// so these keys are not consumed here.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Escape: Close(); break;
				case Keys.F5: tmrRefresh_Tick(tmrRefresh, EventArgs.Empty); break;
				case Keys.BrowserRefresh: tmrRefresh_Tick(tmrRefresh, EventArgs.Empty); break;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void DiagnosticsForm_Load(object sender, EventArgs e)
		{
			// Without a framework instance the form keeps its default colours, the combo box stays
			// empty, the description keeps its designer text and the timer is never started.
			if (WindowsFramework.Instance == null)  return;

			if (WindowsFramework.Instance.Options.MaterialManager.Renderer != null)
			{
				var renderer = WindowsFramework.Instance.Options.MaterialManager.Renderer;
				BackColor = renderer.Theme?.WindowColor ?? SystemColors.Window;
				ForeColor = renderer.Theme?.ControlText ?? SystemColors.ControlText;
            }

			// Each item carries a FrameworkResourceBias as its data, which SelectItemByData
			// matches against the current option. Auto is not among the items.
			using (cboFrameworkMode.EditingLock(false))
			{
				cboFrameworkMode.Items.Add("Performance",				null!, "default",	FrameworkResourceBias.Performance);
				cboFrameworkMode.Items.Add("Lower Memory Usage",		null!,	null!,		FrameworkResourceBias.Memory);
				cboFrameworkMode.Items.Add("Minimised Memory Usage",	null!,	null!,		FrameworkResourceBias.LowMemory);

				cboFrameworkMode.SelectItemByData(WindowsFramework.Instance.Options.ResourceBias);
			}
			cboFrameworkMode.Enabled = WindowsFramework.Instance.Options.AllowUserToModifyResourceBias;

			UpdateModeDescription();

			// The removals in FormClosing mirror these two subscriptions, so any handler added
			// here needs a matching removal there.
			WindowsFramework.Instance.Options.ResourceBiasChanged += WindowsFrameworkOptions_ResourceBiasChanged;
			WindowsFramework.Instance.Options.AllowUserToModifyResourceBiasChanged += WindowsFrameworkOptions_AllowUserToModifyResourceBiasChanged;

			tmrRefresh.Enabled = true;

			// Set last, so that user selections are acted on only after setup has finished.
			userFired = true;
		}

		private void DiagnosticsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			tmrRefresh.Enabled = false;

			if (WindowsFramework.Instance != null)
			{
				WindowsFramework.Instance.Options.ResourceBiasChanged -= WindowsFrameworkOptions_ResourceBiasChanged;
				WindowsFramework.Instance.Options.AllowUserToModifyResourceBiasChanged -= WindowsFrameworkOptions_AllowUserToModifyResourceBiasChanged;
			}
		}

		private void tmrRefresh_Tick(object sender, EventArgs e)
		{
			// Object caches show the count against the capacity: 12 cached brushes with a
			// CacheSize of 64 show "12  of  64". A CacheSize of zero or less shows "off".
			labCaches_Brushes.Text			= DrawingCache.Brushes.CacheSize > 0			? $"{DrawingCache.Brushes.Cache.Count:N0}  of  {DrawingCache.Brushes.CacheSize:N0}" : "off";
			labCaches_Pens.Text				= DrawingCache.Pens.CacheSize > 0				? $"{DrawingCache.Pens.Cache.Count:N0}  of  {DrawingCache.Pens.CacheSize:N0}" : "off";
            labCaches_Fonts.Text			= DrawingCache.Fonts.CacheSize > 0				? $"{DrawingCache.Fonts.Cache.Count:N0}  of  {DrawingCache.Fonts.CacheSize:N0}" : "off";

			// Image caches have no capacity, so only the count is shown. Composited, Base64, PNG
			// and SVG show "off" when their caching flag is false, while both rendered counts are
			// always shown.
			labCaches_CompositedImages.Text	= IconographyCache.CacheCompositedImages		? $"{IconographyCache.GetCompositedImagesCacheCount():N0}"	: "off";
            labCaches_RenderedImages.Text	= $"{IconographyCache.GetRenderedImagesCacheCount():N0}";
            labCaches_Base64Images.Text		= IconographyCache.CacheBase64Images			? $"{IconographyCache.GetBase64CacheCount():N0}"			: "off";

            labCaches_Rendered.Text			= $"{IconographyCache.GetRenderedCacheCount():N0}";
			labCaches_PngImages.Text		= IconographyCache.CachePNGs					? $"{IconographyCache.GetPngCacheCount():N0}"				: "off";
			labCaches_SvgImages.Text		= IconographyCache.CacheSVGs					? $"{IconographyCache.GetSvgCacheCount():N0}"				: "off";
        }

        private void WindowsFrameworkOptions_AllowUserToModifyResourceBiasChanged(object? sender, EventArgs e)
        {
            if (WindowsFramework.Instance == null) return;
            cboFrameworkMode.Enabled = WindowsFramework.Instance.Options.AllowUserToModifyResourceBias;
        }

        private void WindowsFrameworkOptions_ResourceBiasChanged(object? sender, EventArgs e)
        {
            // Ignored while userFired is false, which is before Load finishes and while this form
            // is itself writing the option from the combo box.
            if (!userFired) return;
            if (WindowsFramework.Instance == null) return;

            // Clearing the flag stops the combo box's SelectedItemChanged handler from writing the
            // same value back to the options.
            userFired = false;
            cboFrameworkMode.SelectItemByData(WindowsFramework.Instance.Options.ResourceBias);
            userFired = true;

			// Refreshes the counts now instead of waiting for the next tick.
			tmrRefresh_Tick(tmrRefresh, EventArgs.Empty);
        }

        private void cboFrameworkMode_SelectedItemChanged(object? sender, SelectedItemChangedEventArgs e)
        {
            if (WindowsFramework.Instance == null) return;
            if (!userFired) return;
			// A null NewItem, meaning no selection, leaves the option unchanged.
			if (e.NewItem == null) return;

			userFired = false;
			// The cast relies on every item having been added in Load with a FrameworkResourceBias
			// as its Data.
			WindowsFramework.Instance.Options.ResourceBias = (FrameworkResourceBias)e.NewItem.Data!;
            userFired = true;

            UpdateModeDescription();
        }

        /// <summary>
        /// Empties the caches, then forces a full, blocking, compacting collection so the freed
        /// objects are reclaimed right away. The labels show the new counts on the next tick.
        /// </summary>
        private void sepCaches_SubtitleLinkClicked(object sender, MouseEventArgs e)
        {
            DrawingCache.Clear();
			IconographyCache.Clear(false, true, true, true, true, true);
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);
        }

        /// <summary>
        /// Chooses the text from the current option value rather than from the combo selection.
        /// Auto, which has no combo entry, still gets its own text, and an unrecognised value is
        /// printed by name.
        /// </summary>
        private void UpdateModeDescription()
        {
            if (WindowsFramework.Instance == null)
            {
                labFrameworkMode_Description.Text = "WindowsFramework.Instance isn't available!";
                return;
            }

            var newLine = Environment.NewLine;

            switch (WindowsFramework.Instance.Options.ResourceBias)
            {
                case FrameworkResourceBias.Auto:
                    labFrameworkMode_Description.Text = "The application will automatically determine the mode based on the system's total memory.";
                    break;

                case FrameworkResourceBias.Performance:
                    labFrameworkMode_Description.Text = $"The application will favour performance at the potential cost of increased memory consumption.{newLine}" +
                        $"{newLine}" +
                        $"This will almost eliminate the cost of object creation as any created objects - graphical or otherwise - will be created once and then cached for the application's duration.";
                    break;

                case FrameworkResourceBias.Memory:
                    labFrameworkMode_Description.Text = $"The application will lower performance slightly in order to reduce memory consumption.";
                    break;

                case FrameworkResourceBias.LowMemory:
                    labFrameworkMode_Description.Text = "The application will lower performance to a greater extent in an attempt to completely minimise any additional memory usage. This is not recommended unless the system is extremely tight on total memory (eg. 2GB or less)." +
                        $"{newLine}" +
                        $"{newLine}" +
                        "This will also result in many more objects - graphical and otherwise - being created when required, as opposed to being cached.";
                    break;

                default:
                    labFrameworkMode_Description.Text = $"An unknown mode has been selected: {WindowsFramework.Instance.Options.ResourceBias}";
                    break;
            }
        }
    }
}
