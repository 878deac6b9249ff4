/*
 * Shows the product's details in a fixed dialog, reading everything from WindowsFramework.Instance
 * when the form loads. On Load it fills the labels, colours them when a material theme is
 * available and matches the main form's topmost state. It then builds the link table in two steps
 * that share the urls dictionary: GenerateLinks reflects over the framework's paths, and
 * PopulateLinks turns each entry into a table row. Closing removes the logo from IconographyCache,
 * and every paint draws the cached watermark behind the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Velberex.Win32;

namespace Velberex.Windows.Forms;

/// <summary>
/// About window: product name, version, edition and release date, plus a table of links built from
/// the framework's paths. Escape closes it.
/// </summary>
public class AboutForm : Form
{
	/// <summary>
	/// Composited once per form instance and drawn on every paint; the ! asserts the cache returned
	/// an image.
	/// </summary>
	private readonly Image watermarkImage = IconographyCache.GetCompositedImage("512;Information:C0,O0.1")!;
	/// <summary>
	/// Filled only by GenerateLinks and read only by PopulateLinks, so it must be filled before the
	/// table is built.
	/// </summary>
	private readonly Dictionary<UserVisibleAttribute, UrlRef> urls = new();

	public AboutForm()
	{
		InitializeComponent();
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		// Escape is caught here so it closes the dialog whichever control has focus. Returning
		// true marks the key as handled.
		if (keyData == Keys.Escape)
		{
			Close();
			return true;
		}

		return base.ProcessCmdKey(ref msg, keyData);
	}

	private void About_Load(object sender, EventArgs e)
	{
		labName.Text = WindowsFramework.Instance.Information.Name;
		labVersion.Text = WindowsFramework.Instance.Information.FileVersion.ToString();

		// The logo goes into the designer's 128 x 145 picture box; FormClosing later removes this
		// same image from the cache.
		picLogo.Image = WindowsFramework.Instance.Information.GetLogo(128, 128);

		// The CPU text and its tooltip are fixed strings, not detected from the machine.
		string cpuStr = "CPU: Auto";
		string cpuTtStr = $"This build of {WindowsFramework.Instance.Information.Name} will automatically use the appropriate features of the current CPU";

		// With no release date the label stays hidden. "-" is shown when the date gives no
		// readable text.
		labReleaseDate.Visible = WindowsFramework.Instance.Information.ReleaseDate != null;
		if (labReleaseDate.Visible)
			labReleaseDate.Text = WindowsFramework.Instance.Information.ReleaseDate!.Value.ToReadableDate() ?? "-";
		labCpu.Text = cpuStr;

		Edition edition = WindowsFramework.Instance.Information.Edition;

		// A Custom edition leaves labEdition hidden, as the designer sets it.
		if (edition != Edition.Custom)
		{
			labEdition.Text = $"This is the {edition} Edition of {WindowsFramework.Instance.Information.Name}";
			labEdition.Visible = true;
		}

		if (WindowsFramework.IsMaterialThemeAvailable)
		{
			labName.ForeColor = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.AccentColor
				.Lerp(Color.Black, 0.25f);

			lnkBy.LinkColor = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.AccentColor;

			labEdition.ForeColor = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.AccentColor;
		}

		toolTipEx.SetToolTip(labCpu, cpuTtStr);
		toolTipEx.SetToolTip(labReleaseDate, $"The date {WindowsFramework.Instance.Information.Name} was built");
		toolTipEx.SetToolTip(labVersion, $"The version of {WindowsFramework.Instance.Information.Name} that you're currently using");

		// GenerateLinks must run first, since PopulateLinks only reads the urls it collected.
		GenerateLinks();
		PopulateLinks();

		// Matches the main form's always-on-top state so the dialog does not open behind it.
		if (WindowsFramework.Instance.Forms.MainForm.TopMost || User32.IsWindowAlwaysOnTop(WindowsFramework.Instance.Forms.MainForm.Handle))
			TopMost = true;
	}

	private void About_FormClosing(object? sender, FormClosingEventArgs e)
	{
		// The logo image is taken out of IconographyCache when the dialog closes.
		IconographyCache.Remove(picLogo.Image);
	}

	private void lnkVelberex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Uses Paths.CompanyUrl directly, not the UrlRef that GenerateLinks stores in lnkBy.Tag.
		WindowsFramework.Instance.Paths.CompanyUrl.OpenInBrowser();
	}

	/// <summary>
	/// Shared by every generated link row. A sender whose Tag is not a UrlRef gets null from the
	/// as-cast, so nothing opens.
	/// </summary>
	private void lnkLink_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
	{
		((sender as Control)!.Tag as UrlRef?)?.OpenInBrowser();
	}

	/// <summary>
	/// Reads properties of the runtime type of Paths, so members declared on a derived type are
	/// included.
	/// </summary>
	private void GenerateLinks()
	{
		// Only public UrlRef properties that carry UserVisibleAttribute with a non-empty Label
		// become links.
		foreach (PropertyInfo propertyInfo in WindowsFramework.Instance.Paths.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty | BindingFlags.FlattenHierarchy))
		{
			UserVisibleAttribute? attr = propertyInfo.GetCustomAttribute<UserVisibleAttribute>();

			if (attr is null
			    || propertyInfo.PropertyType != typeof(UrlRef))
				continue;

			if (String.IsNullOrEmpty(attr.Label))
				continue;

			UrlRef url = (UrlRef)propertyInfo.GetValue(WindowsFramework.Instance.Paths)!;

			// The name check ignores case. The company URL fills the "by" link instead of a table
			// row, and it is used even when its Location is empty.
			if (propertyInfo.Name.ToLowerInvariant() == "companyurl")
			{
				// Replaces the designer's placeholder text and tooltip on lnkBy.
				toolTipEx.SetToolTip(lnkBy, attr.LinkText);
				lnkBy.Text = attr.Label;
				lnkBy.Tag = url;
				continue;
			}

			if (String.IsNullOrEmpty(url.Location))
				continue;

			// Dictionary.Add throws if an equal attribute key is already present.
			urls.Add(attr, url);
		}
	}

	private void PopulateLinks()
	{
		// With no links the table keeps its designer size of 357 x 60 and its single row.
		if (urls.Count == 0)
			return;

		int rowIndex = 0;

		// Each link row takes 25 px, so three links make the table 75 px high.
		tableLinks.Height = urls.Count * 25;
		tableLinks.RowCount = urls.Count;

		char[] chars = {'/', '\\'};
		foreach (KeyValuePair<UserVisibleAttribute, UrlRef> url in urls)
		{
			Label label = new()
			              {
				              Dock = DockStyle.Fill,
				              TextAlign = ContentAlignment.TopRight,
				              Font = Font
			              };

			LinkLabel linkLabel = new()
			                      {
				                      Dock = DockStyle.Fill,
				                      TextAlign = ContentAlignment.TopLeft,
				                      Font = Font
			                      };

			if (WindowsFramework.IsMaterialThemeAvailable)
			{
				linkLabel.LinkColor = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.AccentColor.Lerp(Color.Black, 0.2f);
			}

			label.Text = url.Key.Label;
			// When LinkText is null, the UrlRef value itself is used as the link text.
			linkLabel.Text = url.Key.LinkText ?? url.Value!;
			linkLabel.Tag = url.Value;
			// The tooltip shows the location without trailing slashes or backslashes: "a/b/"
			// becomes "a/b".
			toolTipEx.SetToolTip(linkLabel, url.Value.Location.TrimEnd(chars), url.Key.Label, "click to visit");

			if (!String.IsNullOrEmpty(url.Key.ToolTipText))
				toolTipEx.SetToolTip(label, url.Key.ToolTipText);

			// The shared handler opens whatever UrlRef was stored in Tag just above.
			linkLabel.LinkClicked += lnkLink_LinkClicked;

			tableLinks.Controls.AddRange(new Control[] {label, linkLabel});
			tableLinks.SetRow(label, rowIndex);
			tableLinks.SetRow(linkLabel, rowIndex);
			// The label keeps the default column 0, so each row reads label then link.
			tableLinks.SetColumn(linkLabel, 1);

			rowIndex++;
		}
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Owns toolTipEx, which is constructed with this container, so Dispose also disposes the
	/// tooltip.
	/// </summary>
	private IContainer? components;
	private PictureBox picLogo;
	private Label labName;
	private Label labVersion;
	private Label labBy;
	private LinkLabel lnkBy;
	private Label label1;
	private Label labCpu;
	private Label labReleaseDate;
	private TableLayoutPanel tableLinks;
	private ToolTipEx toolTipEx;
	private Label labEdition;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout; Load and FormClosing are wired at the end, so About_Load runs only after
	/// every control exists.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new(typeof(AboutForm));
		picLogo = new PictureBox();
		labName = new Label();
		labVersion = new Label();
		labBy = new Label();
		lnkBy = new LinkLabel();
		label1 = new Label();
		labCpu = new Label();
		labReleaseDate = new Label();
		tableLinks = new TableLayoutPanel();
		toolTipEx = new ToolTipEx(components);
		labEdition = new Label();
		((ISupportInitialize)picLogo).BeginInit();
		SuspendLayout();
		// 
		// picLogo
		// 
		picLogo.BackColor = Color.Transparent;
		picLogo.Location = new Point(18, 14);
		picLogo.Name = "picLogo";
		picLogo.Size = new Size(128, 145);
		picLogo.TabIndex = 0;
		picLogo.TabStop = false;
		// 
		// labName
		// 
		labName.BackColor = Color.Transparent;
		labName.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point);
		labName.ForeColor = SystemColors.MenuHighlight;
		labName.Location = new Point(160, 10);
		labName.Name = "labName";
		labName.Size = new Size(237, 35);
		labName.TabIndex = 1;
		labName.Text = "Application Name";
		// 
		// labVersion
		// 
		labVersion.BackColor = Color.Transparent;
		labVersion.Cursor = Cursors.Help;
		labVersion.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
		labVersion.Location = new Point(161, 46);
		labVersion.Name = "labVersion";
		labVersion.Size = new Size(112, 20);
		labVersion.TabIndex = 2;
		labVersion.Text = "1.0.0.0";
		toolTipEx.SetTTEXTitle(labVersion, "Version");
		// 
		// labBy
		// 
		labBy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		labBy.BackColor = Color.Transparent;
		labBy.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point);
		labBy.ForeColor = SystemColors.ActiveBorder;
		labBy.Location = new Point(626, 305);
		labBy.Name = "labBy";
		labBy.Size = new Size(44, 45);
		labBy.TabIndex = 3;
		labBy.Text = "by";
		labBy.TextAlign = ContentAlignment.TopRight;
		// 
		// lnkBy
		// 
		lnkBy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		lnkBy.BackColor = Color.Transparent;
		lnkBy.Font = new Font("Segoe UI", 21.75F, FontStyle.Regular, GraphicsUnit.Point);
		lnkBy.LinkBehavior = LinkBehavior.HoverUnderline;
		lnkBy.LinkColor = SystemColors.MenuHighlight;
		lnkBy.Location = new Point(236, 345);
		lnkBy.Name = "lnkBy";
		lnkBy.Size = new Size(437, 45);
		lnkBy.TabIndex = 4;
		lnkBy.TabStop = true;
		lnkBy.Text = "Velberex";
		lnkBy.TextAlign = ContentAlignment.TopRight;
		toolTipEx.SetToolTip(lnkBy, "Click to visit the Velberex website...");
		lnkBy.LinkClicked += lnkVelberex_LinkClicked;
		// 
		// label1
		// 
		label1.BackColor = Color.Transparent;
		label1.ForeColor = SystemColors.ControlDarkDark;
		label1.Location = new Point(161, 78);
		label1.Name = "label1";
		label1.Size = new Size(506, 110);
		label1.TabIndex = 5;
		label1.Text = resources.GetString("label1.Text");
		// 
		// labCpu
		// 
		labCpu.BackColor = Color.Transparent;
		labCpu.Cursor = Cursors.Help;
		labCpu.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
		labCpu.Location = new Point(513, 25);
		labCpu.Name = "labCpu";
		labCpu.Size = new Size(147, 20);
		labCpu.TabIndex = 6;
		labCpu.Text = "{cpu}";
		labCpu.TextAlign = ContentAlignment.TopRight;
		// 
		// labReleaseDate
		// 
		labReleaseDate.BackColor = Color.Transparent;
		labReleaseDate.Cursor = Cursors.Help;
		labReleaseDate.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
		labReleaseDate.Location = new Point(513, 46);
		labReleaseDate.Name = "labReleaseDate";
		labReleaseDate.Size = new Size(147, 20);
		labReleaseDate.TabIndex = 7;
		labReleaseDate.Text = "{release date}";
		labReleaseDate.TextAlign = ContentAlignment.TopRight;
		// 
		// tableLinks
		// 
		tableLinks.BackColor = Color.Transparent;
		tableLinks.ColumnCount = 2;
		tableLinks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
		tableLinks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
		tableLinks.Location = new Point(181, 233);
		tableLinks.Name = "tableLinks";
		tableLinks.RowCount = 1;
		tableLinks.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		tableLinks.Size = new Size(357, 60);
		tableLinks.TabIndex = 16;
		// 
		// toolTipEx
		// 
		toolTipEx.AutoPopDelay = 32766;
		toolTipEx.InitialDelay = 500;
		toolTipEx.OwnerDraw = true;
		toolTipEx.ReshowDelay = 100;
		toolTipEx.SubtitleColor = SystemColors.HotTrack;
		// 
		// labEdition
		// 
		labEdition.BackColor = Color.Transparent;
		labEdition.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point);
		labEdition.ForeColor = SystemColors.Highlight;
		labEdition.Location = new Point(161, 187);
		labEdition.Name = "labEdition";
		labEdition.Size = new Size(499, 23);
		labEdition.TabIndex = 17;
		labEdition.Text = "This is the Home edition of {appname}";
		labEdition.TextAlign = ContentAlignment.TopCenter;
		labEdition.Visible = false;
		// 
		// AboutForm
		// 
		AutoScaleDimensions = new SizeF(7F, 17F);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		ClientSize = new Size(681, 394);
		Controls.Add(labEdition);
		Controls.Add(tableLinks);
		Controls.Add(labReleaseDate);
		Controls.Add(labCpu);
		Controls.Add(label1);
		Controls.Add(lnkBy);
		Controls.Add(labBy);
		Controls.Add(labName);
		Controls.Add(picLogo);
		Controls.Add(labVersion);
		Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "AboutForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "About";
		FormClosing += About_FormClosing;
		Load += About_Load;
		((ISupportInitialize)picLogo).EndInit();
		ResumeLayout(false);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		// Anchors the watermark to the bottom-right corner, pushed 140 px right and 156 px down so
		// part of it is clipped. For a 512 px image and a form 697 px wide, x = 697 - 512 + 140 =
		// 325.
		int x = Width - watermarkImage.Width + 140;
		// For a 512 px image and a form 433 px high, y = 433 - 512 + 156 = 77.
		int y = Height - watermarkImage.Height + 156;

		e.Graphics.DrawImage(watermarkImage, x, y, watermarkImage.Width, watermarkImage.Height);
	}
	#endregion
}
