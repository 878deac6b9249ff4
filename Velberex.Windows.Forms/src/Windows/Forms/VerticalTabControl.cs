/*
 * Hosts a set of pages beside a vertical strip of tabs, shows one page at a time, and keeps a
 * short list of recently activated page indexes. TabPageIndex, ActiveVerticalTabPageByIndex, the
 * Select* helpers, GoPageHistory and metrics restore all funnel into
 * ActivatePage(VerticalTabPage). That method hides the previous page, shows and positions the new
 * one, records history and raises ActiveVerticalTabPageChanged. Refresh2 lays out the child strip
 * and panels created in InitializeComponent, and appearance setters forward their values to those
 * children. The selected-tab color comes from an animation sequence that follows the material
 * theme's accent color through RendererChanged at runtime. GetMetrics and SetMetrics load and save
 * the history and active index.
 */
using Velberex.Windows.Forms.Controls.Material;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace Velberex.Windows.Forms;

[Designer(typeof(VerticalTabControlDesigner))]
[DefaultProperty("TabPages")]
[DefaultEvent("ActiveVerticalTabPageChanged")]
[ToolboxBitmap(typeof(VerticalTabControl), "ToolboxBitmaps.VerticalTabControl.png")]
public class VerticalTabControl : UserControl, IMetrics
{
	/// <summary>
	/// Initial capacity of TabPageHistory. ActivatePage drops the oldest entry when Count reaches
	/// Capacity, so this bounds the history while the list's capacity stays at this value.
	/// </summary>
	private const int PAGE_HISTORY_TOTAL = 5;
	/// <summary>
	/// Color animation whose FillColor sequence supplies SelectedTabColor; it is built in the
	/// constructor around animationAction.
	/// </summary>
	private readonly AnimationSequence animation;
	private readonly Action<AnimationSequence> animationAction;

	#region Standard
	private VerticalTabPage _activeVerticalTabPage;
	/// <summary>
	/// Fallback returned by ActiveVerticalTabPageByIndex while the active page is not found in
	/// TabPages; only that property's setter writes it.
	/// </summary>
	private int _activeVerticalTabPageByIndex = 0;
	private bool _UseCompatibleTextRendering;
	/// <summary>
	/// Copied from DesignMode in OnHandleCreated, so it reads false until the handle exists.
	/// </summary>
	protected bool _isDesignMode = false;

	/// <summary>
	/// The tab history. 
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public List<int> TabPageHistory { get; set; } = new List<int>(PAGE_HISTORY_TOTAL);

	private bool _Enabled = true;
	private Color _BackColor = SystemColors.Control;
	private Color _BorderColor = SystemColors.ScrollBar;
	private BorderedPanelBorderStyle _BorderStyle = BorderedPanelBorderStyle.PixelBorder;
	private Color _TabStripBackColor = Color.FromArgb(249, 249, 249);
	private Color _SelectedTabBackColor = SystemColors.Control;
	private Color _SelectedTabColor = Color.FromArgb(106, 139, 233);

	[Description("Gets or sets whether metrics are enabled. When set to true, metrics are saved and loaded when the control is initialized. Default: True")]
	[Category("Metrics")]
	[Browsable(true)]
	[DefaultValue(true)]
	public bool MetricsEnabled { get; set; } = true;


	#endregion

	#region Init
	public VerticalTabControl()
	{
		// Must run first: it creates tabs, panel and innerPanel, which the rest of the constructor
		// and every appearance setter dereference.
		InitializeComponent();
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

		// create all the child objects
		TabPages = new VerticalTabPageCollection(this);
		tabs.VerticalTabControl = this;
		// Each animation step eases the FillColor sequence from StartColor toward EndColor by
		// TargetColorsInterval and stores the result as CurrentColor. It then routes that color
		// through SelectedTabColor, which forwards it to the tab strip and repaints.
		animationAction = (AnimationSequence seq) =>
		{
			seq.Sequences[SequenceId.FillColor].CurrentColor = seq.Sequences[SequenceId.FillColor].StartColor.EaseColor(seq.Sequences[SequenceId.FillColor].EndColor, seq.TargetColorsInterval);
			SelectedTabColor = seq.Sequences[SequenceId.FillColor].CurrentColor;
		};
		animation = ControlSequencer.CreateAnimationSequence(this, animationAction);

		// The theme hookup runs only at runtime with a material theme available; in the designer
		// or without a theme, the fill color starts and ends at SystemColors.HotTrack.
		if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime && WindowsFramework.IsMaterialThemeAvailable)
		{
			WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;
			var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
			animation.AddColorSequence(SequenceId.FillColor, theme.AccentColor, null, theme.AccentColor, true);
			// Calling the handler directly with the current renderer applies the theme colors now
			// rather than at the next renderer change.
			MaterialManager_RendererChanged(null, new(WindowsFramework.Instance.Options.MaterialManager.Renderer, null));
		}
		else
		{
			animation.AddColorSequence(SequenceId.FillColor, SystemColors.HotTrack, null, SystemColors.HotTrack, true);
		}
		Refresh2();
	}
	#endregion

	/// <summary>
	/// Triggered when the active tab changes
	/// </summary>
	public event EventHandler ActiveVerticalTabPageChanged;
	protected void OnActiveVerticalTabPageChanged()
	{
		ActiveVerticalTabPageChanged?.Invoke(this, EventArgs.Empty);
	}

	#region Tabs
	/// <summary>
	/// Gets a collection of pages from the tab control
	/// </summary>
	[Category("Tabs")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("All pages in the Tab Control")]
	public VerticalTabPageCollection TabPages { get; }
	#endregion

	#region Active
	[Category("Appearance")]
	[Browsable(true)]
	[DefaultValue(0)]
	[Description("The index of the active tab page in the tab control.")]
	public int TabPageIndex
	{
		get
		{
			return this.TabPages.IndexOf(_activeVerticalTabPage);
		}
		set
		{
			// With no pages, ActivatePage(-1) returns at once, so nothing changes and no event is
			// raised. Values from -1 to Count - 1 are accepted, and ActivatePage(int) raises -1 to
			// 0. With 3 pages, 3 throws and -1 selects the first page.
			if (this.TabPages.Count == 0)
			{
				this.ActivatePage(-1);
				return;
			}
			if (value < -1 || value >= this.TabPages.Count)
			{
				throw new ArgumentOutOfRangeException("PageIndex", value,
				   "The page index must be between 0 and " +
				   Convert.ToString(this.TabPages.Count - 1));
			}
			ActivatePage(value);
		}
	}
	/// <summary>
	/// Gets or sets the selected tab page using a direct vertical tab page reference.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public VerticalTabPage ActiveVerticalTabPage
	{
		get
		{
			return _activeVerticalTabPage;
		}
		set
		{
			// Any assignment, including the already active page or null, runs ActivatePage with
			// history recording.
			this.ActivatePage(value);
		}
	}
	/// <summary>
	/// Gets or sets the selected tab page by index.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(true)]
	[DefaultValue(0)]
	public int ActiveVerticalTabPageByIndex
	{
		get
		{
			int i = this.TabPages.IndexOf(_activeVerticalTabPage);
			// Falls back to the stored index while the active page is absent from TabPages.
			return i > -1 ? i : _activeVerticalTabPageByIndex;
		}
		set
		{
			if (TabPages.Count == 0)
			{
				return;
			}
			// The value is passed through Clamp with bounds 0 and Count - 1 before indexing. The
			// fallback index is stored before activation.
			int val = value.Clamp(0, TabPages.Count - 1);
			_activeVerticalTabPageByIndex = val;
			ActiveVerticalTabPage = TabPages[val];
		}
	}
	#endregion

	#region Appearance
	/// <summary>
	/// Gets or sets height of tabs on the page
	/// </summary>
	[Category("Appearance")]
	[Browsable(true)]
	[DefaultValue(32)]
	[Description("Gets or sets the height of each tab on the control. Default: 32")]
	public int TabHeight
	{
		get
		{
			return tabs.TabHeight;
		}
		set
		{
			// The strip is re-measured for the new height and then repainted; MinimumTabWidth
			// below only re-measures.
			tabs.TabHeight = value;
			tabs.MeasureButtons();
			tabs.Refresh();
		}
	}

	/// <summary>
	/// Gets or sets the minimum width of tabs on the tab page
	/// </summary>
	[Category("Appearance")]
	[Browsable(true)]
	[DefaultValue(40)]
	[Description("Gets or sets the smallest width that tabs can be on the page. Default: 40")]
	public int MinimumTabWidth
	{
		get
		{
			return tabs.MinimumTabWidth;
		}
		set
		{
			tabs.MinimumTabWidth = value;
			tabs.MeasureButtons();
		}
	}

	public event EventHandler UseCompatibleTextRenderingChanged;
	protected virtual void OnUseCompatibleTextRenderingChanged()
	{
		UseCompatibleTextRenderingChanged?.Invoke(this, EventArgs.Empty);
	}


	/// <summary>
	/// The TabItem uses CompatibleTextRenderer if this value is true (default is false). Compatible Text Rendering utilises GDI+ instead of GDI
	/// </summary>
	[Browsable(true)]
	[DefaultValue(false)]
	[Category("Behavior")]
	[Description("Determines whether to use compatible text rendering engine (GDI+) or not (GDI).")]
	public bool UseCompatibleTextRendering
	{
		get
		{
			return _UseCompatibleTextRendering;
		}
		set
		{
			// Only a real change invalidates this control and the strip and raises the changed
			// event.
			if (_UseCompatibleTextRendering != value)
			{
				_UseCompatibleTextRendering = value;
				Invalidate();
				tabs.Invalidate();
				OnUseCompatibleTextRenderingChanged();
			}
		}
	}

	[DefaultValue(false)]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsDesignMode
	{
		get { return _isDesignMode; }
	}

	[Browsable(true)]
	[DefaultValue(null)]
	[Category("Behavior")]
	[Description("Determines whether the control can respond to user interaction. Default: True")]
	public new bool Enabled
	{
		get
		{
			return _Enabled;
		}
		set
		{
			// Hides the base Enabled. The value is cached in _Enabled and forwarded to
			// base.Enabled, which also disables the child controls.
			if (value != _Enabled)
			{
				_Enabled = value;
				base.Enabled = _Enabled;
				Invalidate();
			}
		}
	}
	[Browsable(true)]
	[DefaultValue(typeof(Color), "Control")]
	[Category("Appearance")]
	[Description("The background for the control. This applies to the border immediately surrounding the entire control. Default: SystemColors.Control")]
	public override Color BackColor
	{
		get { return _BackColor; }
		set
		{
			// Applied to the fill-docked background panel. BackColorChanged is raised through
			// base.OnBackColorChanged, since base.BackColor is never set here.
			_BackColor = value;
			panel.BackColor = value;
			base.OnBackColorChanged(EventArgs.Empty);
		}
	}
	public event EventHandler BorderColorChanged;
	protected virtual void OnBorderColorChanged()
	{
		BorderColorChanged?.Invoke(this, EventArgs.Empty);
	}
	[Browsable(true)]
	[DefaultValue(typeof(Color), "ScrollBar")]
	[Category("Appearance")]
	[Description("The color of the border surrounding the tab page content. Default: SystemColors.ScrollBar")]
	public Color BorderColor
	{
		get { return _BorderColor; }
		set
		{
			// One color serves both the inner panel's pixel border and the tab strip.
			_BorderColor = value;
			innerPanel.PixelBorderColor = value;
			tabs.BorderColor = value;
			OnBorderColorChanged();
		}
	}
	public event EventHandler BorderStyleChanged;
	protected virtual void OnBorderStyleChanged()
	{
		BorderStyleChanged?.Invoke(this, EventArgs.Empty);
	}
	[Browsable(true)]
	[DefaultValue(typeof(BorderedPanelBorderStyle), "PixelBorder")]
	[Category("Appearance")]
	[Description("the style to apply to the border surrounding the tab page. Default: PixelBorder")]
	public BorderedPanelBorderStyle BorderStyle
	{
		get { return _BorderStyle; }
		set
		{
			_BorderStyle = value;
			innerPanel.BorderStyle = _BorderStyle;
			OnBorderStyleChanged();
		}
	}

	[Category("Appearance")]
	[Description("")]
	[Browsable(true)]
	[DefaultValue(typeof(Color), "249,249,249")]
	public Color TabStripBackColor
	{
		get { return _TabStripBackColor; }
		set
		{
			// The strip color also becomes the inner panel's background, not only the tab strip's.
			_TabStripBackColor = value;
			innerPanel.BackColor = _TabStripBackColor;
			tabs.BackColor = _TabStripBackColor;
			Refresh();
		}
	}
	public event EventHandler SelectedTabBackColorChanged;
	protected virtual void OnSelectedTabBackColorChanged()
	{
		SelectedTabBackColorChanged?.Invoke(this, EventArgs.Empty);
	}
	/// <summary>
	/// The background color of the active tab
	/// </summary>
	[Browsable(true)]
	[DefaultValue(typeof(Color), "Control")]
	[Category("Appearance")]
	[Description("The background color of the active tab.")]
	public Color SelectedTabBackColor
	{
		get { return _SelectedTabBackColor; }
		set
		{
			// Not forwarded to the tab strip here; the value is stored, the control repainted and
			// the changed event raised.
			_SelectedTabBackColor = value;
			Refresh();
			OnSelectedTabBackColorChanged();
		}
	}

	/// <summary>
	/// Gets or sets the background color of the selected tab.
	/// </summary>
	[Category("Appearance")]
	[Description("Determines the colour of the small colourised rectanglar block within a selected tab.")]
	[Browsable(true)]
	[DefaultValue(typeof(Color), "106,139,233")]
	public Color SelectedTabColor
	{
		get { return _SelectedTabColor; }
		set
		{
			// Every animation step writes this too, so it changes repeatedly while the fill color
			// animates.
			_SelectedTabColor = value;
			tabs.SelectedTabColor = SelectedTabColor;
			Refresh();
		}
	}

	#endregion



	#region Events

	#region Sizing
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		Refresh2();
	}

	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);

		// DesignMode is read once the control is sited and cached for IsDesignMode; in the
		// designer, measuring and layout are skipped.
		this._isDesignMode = DesignMode;

		if (this._isDesignMode)
		{
			return;
		}

		this.MeasureTabs();
		this.Refresh2();
	}

	#endregion

	#region Control Change Events
	protected override void OnControlAdded(ControlEventArgs e)
	{
		base.OnControlAdded(e);

		VerticalTabPage tabPage = e.Control as VerticalTabPage;
		if (tabPage != null)
		{
			// have to move the tabPage into the vertical tab page panel and shift it down
			// so it doesn't display under the tabs.
			tabPage.RepositionInParent();

			// call this after
			EnsureSelection();
		}
	}

	protected override void OnControlRemoved(ControlEventArgs e)
	{
		VerticalTabPage tabPage = e.Control as VerticalTabPage;
		// Tab pages are unregistered from TabPages, the strip is re-measured and laid out, and
		// selection is repaired. base.OnControlRemoved, and with it the ControlRemoved event, is
		// reached only for other controls.
		if (tabPage != null)
		{
			TabPages.Remove(tabPage);

			this.MeasureTabs();
			this.Refresh2();
			EnsureSelection();
		}
		else
		{
			base.OnControlRemoved(e);
		}
	}
	#endregion
	#endregion
	#region Drawing Events

	/// <summary>
	/// With UserPaint and AllPaintingInWmPaint set, these empty overrides mean the control draws
	/// nothing itself. Everything visible comes from child controls, with the fill-docked panel
	/// covering the client area.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs e)
	{
		// gets rid of a flicker
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		// gets rid of a flicker
	}

	#endregion


	private void MaterialManager_RendererChanged(object sender, RendererChangedEventArgs e)
	{
		// Retargets the fill color to the theme accent, or MenuHighlight without a theme, and uses
		// the theme window color for background, border and strip. The sequence's CurrentColor is
		// read only after the update.
		animation.UpdateColorSequence(SequenceId.FillColor, e.IsThemeAvailable ? e.NewRenderer.Theme.AccentColor : SystemColors.MenuHighlight);
		BackColor = e.IsThemeAvailable ? e.NewRenderer.Theme.WindowColor : SystemColors.Control;
		BorderColor = e.IsThemeAvailable ? e.NewRenderer.Theme.WindowColor : SystemColors.ScrollBar;
		TabStripBackColor = e.IsThemeAvailable ? e.NewRenderer.Theme.WindowColor : Color.FromArgb(249, 249, 249);
		SelectedTabColor = animation.Sequences[SequenceId.FillColor].CurrentColor;
	}




	/// <summary>
	/// Activates a page specified by its index.
	/// </summary>
	/// <param name="index">The index.</param>
	/// <param name="addToHistory">true to add the <see cref="VerticalTabPage"/> to the tab history.</param>
	protected internal VerticalTabPage ActivatePage(int index, bool addToHistory = true)
	{
		// Out-of-range indexes are clamped, not rejected: with 3 pages, -2 becomes 0 and 7 becomes
		// 2. With no pages, nothing happens and null is returned.
		if (this.TabPages.Count == 0)
		{
			return null;
		}

		if (index < 0)
		{
			index = 0;
		}

		if (index >= this.TabPages.Count - 1)
		{
			index = this.TabPages.Count - 1;
		}

		VerticalTabPage page = this.TabPages[index];
		this.ActivatePage(page, addToHistory);
		this.tabs.Invalidate();

		return page;
	}

	/// <summary>
	/// Activates the specified page.
	/// </summary>
	/// <param name="page">The page.</param>
	/// <param name="addToHistory">true to add the <see cref="VerticalTabPage"/> to the tab history.</param>
	protected internal VerticalTabPage ActivatePage(VerticalTabPage page, bool addToHistory = true)
	{
		// The previous page is hidden first; re-activating the same page hides it and then shows
		// it again below. Passing null leaves no page visible and invalidates the control itself.
		if (this._activeVerticalTabPage != null)
		{
			this._activeVerticalTabPage.Visible = false;
		}

		this._activeVerticalTabPage = page;

		if (this._activeVerticalTabPage != null)
		{
			this._activeVerticalTabPage.Parent = this;

			// add to the container if it is not already there
			if (this.Container != null && !this.Contains(this._activeVerticalTabPage))
			{
				this.Container.Add(this._activeVerticalTabPage);
			}

			// Dock is cleared so docking does not override RepositionInParent's placement.
			// BringToFront then lifts the page above its siblings in z-order.
			this._activeVerticalTabPage.Dock = DockStyle.None;
			this._activeVerticalTabPage.RepositionInParent();
			this._activeVerticalTabPage.Visible = true;
			this._activeVerticalTabPage.BringToFront();
			this._activeVerticalTabPage.SelectFirstControl();
		}

		if (this._activeVerticalTabPage != null)
		{
			this._activeVerticalTabPage.Invalidate();
		}
		else
		{
			this.Invalidate();
		}

		tabs.Invalidate();

		if (page != null && addToHistory == true)
		{
			int i = TabPages.IndexOf(page);
			if (i > -1)
			{
				// History skips consecutive duplicates: with [0, 2], activating index 2 adds
				// nothing and activating 1 gives [0, 2, 1]. At Count == Capacity the oldest entry
				// goes first, so [0, 1, 2, 3, 4] plus 2 becomes [1, 2, 3, 4, 2]. Entries are
				// positions in TabPages at activation time.
				if (TabPageHistory.Count == 0 || (TabPageHistory.Count > 0 && TabPageHistory[^1] != i))
				{
					if (this.TabPageHistory.Count == TabPageHistory.Capacity)
					{
						TabPageHistory.RemoveAt(0);
					}

					this.TabPageHistory.Add(i);

				}
			}
		}

		// Raised on every call, including re-activation of the same page or activation of null.
		OnActiveVerticalTabPageChanged();
		return this._activeVerticalTabPage;
	}

	internal void MeasureTabs()
	{
		this.tabs.MeasureButtons();
	}

	public void Refresh2()
	{
		// The strip keeps its width and sits 8 px in from the left, with 8 px margins top and
		// bottom. The inner panel starts one pixel left of the strip's right edge, overlapping it
		// by one pixel, and stops 7 px from the right. Client 640×475 with strip width 106 gives a
		// strip at (8, 8, 106, 459) and an inner panel at (113, 8, 519, 459).
		this.tabs.SetBounds(8, 8, this.tabs.Width, this.ClientSize.Height - 16, BoundsSpecified.Location | BoundsSpecified.Size);

		this.innerPanel.SetBounds(
			this.tabs.Right - 1,
			8,
			this.ClientSize.Width - this.tabs.Right - 7,
			this.ClientSize.Height - 16,
			BoundsSpecified.Location | BoundsSpecified.Size);

		// also reposition the pages hosted in the control
		foreach (var control in Controls)
		{
			// Pages are children of this control, so each is repositioned after the strip and
			// inner panel move.
			VerticalTabPage page = control as VerticalTabPage;
			if (page != null)
			{
				page.RepositionInParent();
			}
		}
	}
	/// <summary>
	/// performs a case-insensitive ordinal comparison on the trimmed tab page text, selecting the first match found. Returns null if not found
	/// </summary>
	/// <param name="tabText">text to select</param>
	/// <param name="includeNonVisible">if true, the tab will be searched even if it is hidden. the tab will still be selected, and will result in controls hosted on the page being shown (this must be done in order to activate the control and to call its OnCreateControl method)</param>
	/// <returns>null if not found, else the VerticalTabPage selected.</returns>
	public VerticalTabPage SelectTabByText(string tabText, bool includeNonVisible = true)
	{
		// The Populated check runs again after trimming, so it judges the trimmed text. Trimmed
		// page texts are then compared, and the first match in collection order wins: " Settings "
		// finds a page titled "settings".
		if (StringExtensions.Populated(tabText))
		{
			tabText = tabText.Trim();
		}

		if (!StringExtensions.Populated(tabText))
		{
			return null;
		}

		tabText = tabText.Trim();

		for (int i = 0; i < this.TabPages.Count; i++)
		{
			var page = this.TabPages[i];

			if (page != null && page.Text != null)
			{
				// Hidden pages are skipped only when includeNonVisible is false.
				if (includeNonVisible || page.Hidden == false)
				{
					if (string.Equals(page.Text.Trim(), tabText, StringComparison.OrdinalIgnoreCase))
					{
						// Assigning through ActiveVerticalTabPage runs ActivatePage, so the match
						// is shown, recorded in history and announced.
						this.ActiveVerticalTabPage = page;
						return ActiveVerticalTabPage;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// performs a case-insensitive ordinal comparison on the trimmed tabPage.Name
	/// </summary>
	/// <param name="tabName">name to select</param>
	/// <param name="includeNonVisible">if true, the tab will be searched even if it is hidden. the tab will still be selected, and will result in controls hosted on the page being shown (this must be done in order to activate the control and to call its OnCreateControl method)</param>
	/// <returns>null if not found, else the VerticalTabPage selected.</returns>
	public VerticalTabPage SelectTabByName(string tabName, bool includeNonVisible = true)
	{
		// Same rules as SelectTabByText, applied to the trimmed Name instead of Text.
		if (StringExtensions.Populated(tabName))
		{
			tabName = tabName.Trim();
		}

		if (!StringExtensions.Populated(tabName))
		{
			return null;
		}

		for (int i = 0; i < this.TabPages.Count; i++)
		{
			var page = this.TabPages[i];

			if (page != null && page.Name != null)
			{
				if (includeNonVisible || page.Hidden == false)
				{
					if (string.Equals(page.Name.Trim(), tabName, StringComparison.OrdinalIgnoreCase))
					{
						this.ActiveVerticalTabPage = page;
						return ActiveVerticalTabPage;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Ensures that a selected tab page still exists and selects a new tab page if the active one was closed.
	/// </summary>
	internal void EnsureSelection()
	{
		// Populated is applied to the page object here. If it fails and pages exist, the first
		// page is selected. If the active page is no longer in TabPages, TabPageIndex = 0 is set;
		// with an empty collection, that reaches ActivatePage(-1) and changes nothing.
		if (!StringExtensions.Populated(_activeVerticalTabPage))
		{
			if (this.TabPages.Count > 0)
			{
				TabPageIndex = 0;
			}
		}
		else
		{
			if (!TabPages.Contains(_activeVerticalTabPage))
			{
				TabPageIndex = 0;
			}
		}
	}

	/// <summary>
	/// Reassigns only when a different page is active, so a repeated call neither re-runs
	/// ActivatePage nor adds history. Unlike SelectLastTabPage, it does not skip hidden pages, and
	/// Refresh runs either way.
	/// </summary>
	public VerticalTabPage SelectFirstTabPage()
	{
		if (this.TabPages.Count == 0)
		{
			return null;
		}
		if (this.ActiveVerticalTabPage != this.TabPages[0])
		{
			this.ActiveVerticalTabPage = this.TabPages[0];
		}
		this.Refresh();
		return ActiveVerticalTabPage;
	}

	/// <summary>
	/// Returns null when nothing is active, the active page is not in TabPages, it is already
	/// first, or every earlier page is Hidden. Otherwise it walks back to the nearest visible page:
	/// with A, B (hidden), C and C active, A is selected.
	/// </summary>
	public VerticalTabPage SelectPreviousTabPage()
	{
		if (this.TabPages.Count == 0 || this.ActiveVerticalTabPage == null)
		{
			return null;
		}
		if (!this.TabPages.Contains(this.ActiveVerticalTabPage))
		{
			return null;
		}
		int start = this.TabPages.IndexOf(this.ActiveVerticalTabPage);
		if (start <= 0)
		{
			return null;
		}
		for (int i = start - 1; i >= 0; i--)
		{
			var page = this.TabPages[i];
			if (page.Hidden == false)
			{
				this.ActiveVerticalTabPage = page;
				this.Refresh();
				return ActiveVerticalTabPage;
			}
		}

		return null;
	}

	/// <summary>
	/// Scans from the end for the last page that is not Hidden; null if every page is hidden.
	/// </summary>
	public VerticalTabPage SelectLastTabPage()
	{
		if (this.TabPages.Count == 0)
		{
			return null;
		}
		for (int i = this.TabPages.Count - 1; i >= 0; i--)
		{
			var page = this.TabPages[i];
			if (page.Hidden == false)
			{
				this.ActiveVerticalTabPage = page;
				this.Refresh();
				return ActiveVerticalTabPage;
			}
		}
		return null;
	}

	/// <summary>
	/// Mirror of SelectPreviousTabPage, walking forward to the nearest page that is not Hidden.
	/// Returns null at the last page or when every later page is hidden.
	/// </summary>
	public VerticalTabPage SelectNextTabPage()
	{
		if (this.TabPages.Count == 0 || this.ActiveVerticalTabPage == null)
		{
			return null;
		}
		if (!this.TabPages.Contains(this.ActiveVerticalTabPage))
		{
			return null;
		}
		int start = this.TabPages.IndexOf(this.ActiveVerticalTabPage);
		if (start >= this.TabPages.Count - 1)
		{
			return null;
		}
		for (int i = start + 1; i < this.TabPages.Count; i++)
		{
			var page = this.TabPages[i];
			if (page.Hidden == false)
			{
				this.ActiveVerticalTabPage = page;
				this.Refresh();
				return ActiveVerticalTabPage;
			}
		}

		return null;
	}




	/// <summary>
	/// Delta 0 re-activates the current page with recording. Other deltas pick an entry counted
	/// back from the newest and activate it without recording, leaving the history unchanged. With
	/// [0, 3, 1] (top 2), delta -1 reads entry 1 and activates page 3, while delta -5 is held at
	/// entry 0. For any positive delta, Math.Min(top + delta, top) is top.
	/// </summary>
	public VerticalTabPage GoPageHistory(int delta = 0)
	{
		if (this.TabPageHistory.Count == 0)
		{
			return null;
		}
		if (delta == 0)
		{
			return ActivatePage(this._activeVerticalTabPage, true);
		}

		int top = TabPageHistory.Count - 1;
		int val;

		if (delta < 0)
		{
			val = Math.Max(top + delta, 0);
			int i = this.TabPageHistory[val];
			return ActivatePage(i, false);
		}
		else
		{
			val = Math.Min(top + delta, top);
			int i = this.TabPageHistory[val];
			return ActivatePage(i, false);
		}
	}

	/// <summary>
	/// Storage key for metrics: the form name followed by the control name. With no form, the null
	/// part concatenates as empty, leaving just Name.
	/// </summary>
	[Browsable(false)]
	public string MetricsName => FindForm()?.Name + Name;

	/// <summary>
	/// Gets the metrics.
	/// </summary>
	/// <param name="file">The file.</param>
	public void GetMetrics(MetricsFile file)
	{
		// Runs only when metrics are enabled and stored data has a non-null PageHistory; the
		// current history is cleared before validation.
		if (MetricsEnabled)
		{
			var pageData = file.Get<VerticalTabControlMetrics>(this);
			if (pageData != null)
			{
				if (pageData.PageHistory != null)
				{
					this.TabPageHistory.Clear();
					bool valid = true;
					// One entry above TabPages.Count discards the whole stored history and leaves
					// TabPageHistory empty.
					for (int i = 0; i < pageData.PageHistory.Count; i++)
					{
						if (pageData.PageHistory[i] > TabPages.Count)
						{
							valid = false;
							break;
						}
					}
					if (valid)
					{
						if (pageData.PageHistory?.Count > 0)
						{
							this.TabPageHistory.AddRange(pageData.PageHistory);
						}
						if (pageData.PageIndex < TabPages.Count)
						{
							// This goes through ActivatePage with recording, so the restored page
							// is appended to the restored history unless it is already the newest
							// entry.
							TabPageIndex = pageData.PageIndex;
						}
					}
					else
					{
						pageData.PageHistory.Clear();
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets the metrics.
	/// </summary>
	/// <param name="file">The file.</param>
	public void SetMetrics(MetricsFile file)
	{
		if (MetricsEnabled)
		{
			// Writes the history list and active index under this control's metrics entry; with
			// MetricsEnabled false, nothing is written.
			file.Set(this, new VerticalTabControlMetrics
			{
				PageHistory = TabPageHistory,
				PageIndex = TabPageIndex
			});
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Detaches from the shared MaterialManager event so it stops referencing this control.
			// The guard requires the framework instance and a renderer.
			if (WindowsFramework.Instance != null && WindowsFramework.Instance.Options.MaterialManager.Renderer != null)
				WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
			components?.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Designer
	/// <summary>
	/// Bordered panel beside the strip that receives BorderColor, BorderStyle and the strip back
	/// color.
	/// </summary>
	internal BorderedPanel innerPanel;
	/// <summary>
	/// Background panel docked to fill the control; BackColor is forwarded here.
	/// </summary>
	private Panel panel;
	/// <summary>
	/// Tab strip; the constructor gives it a back-reference to this control.
	/// </summary>
	internal VerticalTabControlTabs tabs;
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Sets starting bounds that Refresh2 later recomputes from the client size. Children are added
	/// as tabs, innerPanel, panel, so the strip is frontmost and the fill panel is at the back of
	/// the z-order.
	/// </summary>
	private void InitializeComponent()
	{
		panel = new Panel();
		tabs = new VerticalTabControlTabs();
		innerPanel = new BorderedPanel();
		SuspendLayout();
		// 
		// panel
		// 
		panel.BackColor = Color.FromArgb(249, 249, 249);
		panel.Dock = DockStyle.Fill;
		panel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
		panel.Location = new Point(0, 0);
		panel.Name = "panel";
		panel.Size = new Size(640, 475);
		panel.TabIndex = 2;
		// 
		// tabs
		// 
		tabs.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
		tabs.Location = new Point(8, 8);
		tabs.MinimumTabWidth = 40;
		tabs.Name = "tabs";
		tabs.Size = new Size(106, 460);
		tabs.TabIndex = 1;
		// 
		// innerPanel
		// 
		innerPanel.BackColor = SystemColors.Control;
		innerPanel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
		innerPanel.Location = new Point(113, 8);
		innerPanel.Name = "innerPanel";
		innerPanel.PixelBorderColor = SystemColors.ScrollBar;
		innerPanel.Size = new Size(521, 461);
		innerPanel.TabIndex = 0;
		// 
		// VerticalTabControl
		// 
		BackColor = SystemColors.Control;
		Controls.Add(tabs);
		Controls.Add(innerPanel);
		Controls.Add(panel);
		Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
		Name = "VerticalTabControl";
		Size = new Size(640, 475);
		ResumeLayout(false);
	}
	#endregion
}
