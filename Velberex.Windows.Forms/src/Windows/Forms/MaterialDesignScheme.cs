/*
 * Applies a colour scheme to Windows Forms controls and tool strips. Setting
 * MaterialDesignManager.Scheme replaces the process-wide ToolStrip renderer and raises
 * SchemeChanged. Materialize then walks a control tree, colouring known control types from the
 * current scheme and applying string tags that name a scheme property. MaterialDesignScheme parses
 * a few required colour strings and derives every omitted colour from them. ColorCombo turns one
 * background colour into a text colour, shades and cached GDI+ brushes. Materialize does nothing
 * until a scheme has been set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
	public static class MaterialDesignManager
	{
		/// <summary>
		/// The Scheme setter replaces this with a new renderer on every assignment.
		/// </summary>
		private static ToolStripRenderer? renderer;
		private static MaterialDesignScheme? scheme;

		/// <summary>
		/// Optional hook, run on each control that reaches the generic path of MaterializeControls,
		/// after tag colours are applied and before its children are visited.
		/// </summary>
		public static Action<Control>? MaterializeControl { get; set; }
		public static event EventHandler? SchemeChanged;
		private static void OnSchemeChanged()
		{
			// The sender is null because the manager is static; handlers read the new colours from
			// Scheme.
			SchemeChanged?.Invoke(null, EventArgs.Empty);
		}

		public static MaterialDesignScheme? Scheme
		{
			get
			{
				return scheme;
			}
			set
			{
				scheme = value;
				// The renderer is installed as ToolStripManager.Renderer, which is used by
				// ToolStrips in manager render mode, so those strips follow the scheme without a
				// Materialize call.
				renderer = new MaterialToolMenuRenderer(scheme!);
				ToolStripManager.Renderer = renderer;
				OnSchemeChanged();
			}
		}

		public static void SetScheme(KnownMaterialDesignScheme scheme)
		{
			// Goes through the Scheme setter, so the renderer swap and SchemeChanged also happen
			// here.
			Scheme = scheme.GetScheme();
		}

		public static bool RequestMaterial(Form? parent = null)
		{
			// The selector is shown modally and disposed when this method returns; the result is
			// whatever it recorded in ChangedMaterial.
			using var selector = new FormMaterialSelector();
			selector.ShowDialog(parent);
			return selector.ChangedMaterial;
		}

		public static void Materialize(Control control)
		{
			// Every scheme! further down relies on this check having passed.
			if (Scheme == null) return;
			TestMaterialTags(control);
			MaterializeControls(control.Controls);
		}

		private static void TestMaterialTags(Control c)
		{
			if (c.Tag is null || c.Tag is not string)
			{
				return;
			}
			var str = c.Tag as string;
			if (str!.StartsWith("//Material."))
			{
				str = str.TrimStart("//Material.");
				// The text after the prefix is used as a property name, so a tag of
				// "//Material.StatusBar" sets BackColor to StatusBar.Back and ForeColor to
				// StatusBar.Text. For a name that matches no property, GetProperty returns null
				// and the GetValue call throws; a property that is not a ColorCombo makes the cast
				// throw.
				var solid = (ColorCombo)scheme!.GetType().GetProperty(str)!.GetValue(scheme)!;
				c.BackColor = solid.Back;
				c.ForeColor = solid.Text;
			}
		}

		private static void MaterializeControls(Control.ControlCollection controls)
		{
			// ListView, TreeView, SplitContainer, PropertyGrid and Button are coloured and then
			// skipped with continue, so their own tags, the hook and their children are not
			// visited, apart from the SplitContainer panels. IMaterialControlOld controls that
			// return true are done as well. Everything else, including StatusStrip, falls through
			// to the tag test, hook and recursion at the end of the loop.
			foreach (Control? c in controls)
			{
				if (c is not IMaterialControlOld && c is not StatusStrip)
				{
					if (c is ListView l)
					{
						l.BackColor = scheme!.Window.Back;
						l.ForeColor = scheme.Window.Text;
						continue;
					}
					else if (c is SplitContainer s)
					{
						s.BackColor = scheme!.Splitters.Back;
						// Only the container takes the splitter colour. The panels are reset to
						// the system control colour, so the scheme colour shows only where the
						// panels do not cover it, and recursion goes straight into each panel's
						// children.
						s.Panel1.BackColor = SystemColors.Control;
						s.Panel2.BackColor = SystemColors.Control;
						MaterializeControls(s.Panel1.Controls);
						MaterializeControls(s.Panel2.Controls);
						continue;
					}
					else if (c is TreeView t)
					{
						t.BackColor = scheme!.Window.Back;
						t.ForeColor = scheme.Window.Text;
						continue;
					}
					else if (c is PropertyGrid p)
					{
						// Mono's PropertyGrid lacks these colours: only this call fails there.
						try { MaterializePropertyGrid(p); }
						catch (MissingMethodException) { }
						continue;
					}
					else if (c is Button b)
					{
						b.FlatStyle = FlatStyle.Flat;
						b.ForeColor = scheme!.ButtonFace.Text;
						b.BackColor = scheme.ButtonFace.Back;
						// The border matches the face colour, so the flat border blends into the
						// button.
						b.FlatAppearance.BorderColor = scheme.ButtonFace.Back;
						b.FlatAppearance.MouseDownBackColor = scheme.ButtonFaceClick.Back;
						b.FlatAppearance.MouseOverBackColor = scheme.ButtonFaceHover.Back;
						continue;
					}
				}
				else if (c is IMaterialControlOld mc)
				{
					// A false return sends the control down the generic path below.
					if (mc.SetMaterialDesignScheme(Scheme!))
					{
						continue;
					}
				}
				else if (c is StatusStrip ss)
				{
					// The tag test below runs after these assignments, so a //Material. tag on a
					// StatusStrip overrides them.
					ss.BackColor = scheme!.StatusBar.Back;
					ss.ForeColor = scheme.StatusBar.Text;
				}
				TestMaterialTags(c!);
				MaterializeControl?.Invoke(c!);
				// The walk is depth first, and a parent's tag and hook run before any of its
				// children.
				MaterializeControls(c!.Controls);
			}
		}

		// Not inlined, so the JIT fails this method alone where the properties are missing.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void MaterializePropertyGrid(PropertyGrid p)
		{
			p.SelectedItemWithFocusBackColor = scheme!.Selection.Back;
			p.SelectedItemWithFocusForeColor = scheme.Selection.Text;
			p.ViewBorderColor = Color.White;
		}
	}

	public static class Form_Extensions
	{
		/// <summary>
		/// Extends Control rather than Form, so any subtree can be coloured.
		/// </summary>
		public static void Materialize(this Control form)
		{
			MaterialDesignManager.Materialize(form);
		}
	}

	public class MaterialDesignScheme
	{
		/// <summary>
		/// Each colour argument is an HTML colour string parsed by ColorTranslator.FromHtml; only
		/// the first three are required.
		/// </summary>
		public MaterialDesignScheme(KnownMaterialDesignScheme known, string name, string headersAndFooters, string mainMenuBar,
			string windowTitleBarSelected, string? toolBar = null, string? windowTitleBarUnselected = null,
			string? splitters = null, string? buttonFace = null, string? buttonFaceHover = null, string? buttonFaceClick = null,
			string? selection = null, string? window = null, string? documentTabsSelected = null, string? documentTabsUnselected = null,
			string? statusBar = null, string? documentContainer = null, string? toolTip = null, string? toolTipBorder = null,
			string? toolTipSubtitle = null)
		{
			Name = name;
			KnownType = known;
			HeadersAndFooters = new(headersAndFooters);
			MainMenuBar = new(mainMenuBar);
			WindowTitleBarSelected = new(windowTitleBarSelected);
			// Order matters because each fallback reads properties already assigned above it. With
			// only the three required colours, for example, ButtonFaceClick is ButtonFace blended
			// toward black, and ButtonFace is itself HeadersAndFooters blended toward white.
			// ToolTip, ToolTipBorder, ToolTipSubtitle and ToolBar fall back to the very same
			// ColorCombo instance and share its cached brushes.
			ToolTip = toolTip == null ? HeadersAndFooters : new(toolTip);
			ToolTipBorder = toolTipBorder == null ? MainMenuBar : new(toolTipBorder);
			ToolTipSubtitle = toolTipSubtitle == null ? WindowTitleBarSelected : new(toolTipSubtitle);
			ToolBar = toolBar == null ? HeadersAndFooters : ColorTranslator.FromHtml(toolBar).ToColorCombo();
			WindowTitleBarUnselected = windowTitleBarUnselected == null ? WindowTitleBarSelected.Back.Lerp(Color.Black, 0.15f).ToColorCombo() : new(windowTitleBarUnselected);
			Splitters = splitters == null ? HeadersAndFooters.Back.Lerp(Color.White, 0.6f).ToColorCombo() : new(splitters);
			ButtonFace = buttonFace == null ? HeadersAndFooters.Back.Lerp(Color.White, 0.2f).ToColorCombo() : new(buttonFace);
			ButtonFaceHover = buttonFaceHover == null ? ButtonFace.Back.Lerp(Color.White, 0.2f).ToColorCombo() : new(buttonFaceHover);
			ButtonFaceClick = buttonFaceClick == null ? ButtonFace.Back.Lerp(Color.Black, 0.2f).ToColorCombo() : new(buttonFaceClick);
			// These fallbacks wrap the Back colour in a new instance, which has the same colour
			// but its own brush cache.
			Selection = selection == null ? HeadersAndFooters.Back.ToColorCombo() : new(selection!);
			DocumentTabsSelected = documentTabsSelected == null ? WindowTitleBarSelected.Back.ToColorCombo() : new(documentTabsSelected);
			DocumentTabsUnselected = documentTabsUnselected == null ? WindowTitleBarUnselected.Back.ToColorCombo() : new(documentTabsUnselected);
			// The fallback is the system window colour, not one derived from the scheme.
			Window = window == null ? SystemColors.Window.ToColorCombo() : ColorTranslator.FromHtml(window).ToColorCombo();
			StatusBar = statusBar == null ? MainMenuBar.Back.ToColorCombo() : ColorTranslator.FromHtml(statusBar).ToColorCombo();
			DocumentContainer = documentContainer == null ? MainMenuBar.Light5.ToColorCombo() : ColorTranslator.FromHtml(documentContainer).ToColorCombo();
		}

		public string Name { get; }
		public KnownMaterialDesignScheme KnownType { get; }

		public ColorCombo HeadersAndFooters { get; }
		public ColorCombo MainMenuBar { get; }
		public ColorCombo ToolBar { get; }
		public ColorCombo WindowTitleBarSelected { get; }
		public ColorCombo WindowTitleBarUnselected { get; }
		public ColorCombo Splitters { get; }
		public ColorCombo ButtonFace { get; }
		public ColorCombo ButtonFaceHover { get; }
		public ColorCombo ButtonFaceClick { get; }
		public ColorCombo Window { get; }
		public ColorCombo Selection { get; }
		public ColorCombo DocumentTabsSelected { get; }
		public ColorCombo DocumentTabsUnselected { get; }
		public ColorCombo StatusBar { get; }
		public ColorCombo DocumentContainer { get; }
		public ColorCombo ToolTip { get; }
		public ColorCombo ToolTipBorder { get; }
		public ColorCombo ToolTipSubtitle { get; }

		public Color GradientFrom => Color.White;
		public Color GradientTo => HeadersAndFooters.Back.Lerp(Color.White, 0.1f);
	}

	public class ColorCombo
	{
		/// <summary>
		/// Only Back is stored; Text and the shades are recomputed from it on every read.
		/// </summary>
		private SolidBrush? _backBrush, _textBrush;
		private Pen? _backPen;

		public ColorCombo(string back)
		{
			Back = ColorTranslator.FromHtml(back);
		}

		public ColorCombo(Color back)
		{
			Back = back;
		}

		/// <summary>
		/// Brushes and the pen are created on first use and cached. Back is set only by the
		/// constructors, so the cached objects keep matching it.
		/// </summary>
		public SolidBrush BackBrush => _backBrush ??= new(Back);
		public Pen BackPen => _backPen ??= new(Back);
		public SolidBrush TextBrush => _textBrush ??= new(Text);
		public Color Back { get; private set; }
		/// <summary>
		/// TextBrush captures this value at its first use.
		/// </summary>
		public Color Text => Back.ContrastBrightness();
		public Color Disabled => Back.LerpToContrastBrightness(0.5f);
		/// <summary>
		/// The factor passed to Lerp rises by 0.1 per step, from Dark1 at 0.1 to Dark9 at 0.9;
		/// Light1 to Light9 do the same toward white.
		/// </summary>
		public Color Dark1 => Back.Lerp(Color.Black, 0.1f);
		public Color Dark2 => Back.Lerp(Color.Black, 0.2f);
		public Color Dark3 => Back.Lerp(Color.Black, 0.3f);
		public Color Dark4 => Back.Lerp(Color.Black, 0.4f);
		public Color Dark5 => Back.Lerp(Color.Black, 0.5f);
		public Color Dark6 => Back.Lerp(Color.Black, 0.6f);
		public Color Dark7 => Back.Lerp(Color.Black, 0.7f);
		public Color Dark8 => Back.Lerp(Color.Black, 0.8f);
		public Color Dark9 => Back.Lerp(Color.Black, 0.9f);
		public Color Light1 => Back.Lerp(Color.White, 0.1f);
		public Color Light2 => Back.Lerp(Color.White, 0.2f);
		public Color Light3 => Back.Lerp(Color.White, 0.3f);
		public Color Light4 => Back.Lerp(Color.White, 0.4f);
		public Color Light5 => Back.Lerp(Color.White, 0.5f);
		public Color Light6 => Back.Lerp(Color.White, 0.6f);
		public Color Light7 => Back.Lerp(Color.White, 0.7f);
		public Color Light8 => Back.Lerp(Color.White, 0.8f);
		public Color Light9 => Back.Lerp(Color.White, 0.9f);
	}

	public static class ColorCombo_Extensions
	{
		public static ColorCombo ToColorCombo(this Color color)
		{
			// Each call returns a new instance with an empty brush cache.
			return new(color);
		}
	}
}
