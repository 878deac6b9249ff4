using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Velberex.Win32.Constants;
using static Velberex.Win32.Gdi32;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// Used to open an editor dialog for an object
	/// </summary>
	[ToolboxBitmap(typeof(ObjectEditorControl), "Velberex.Windows.Forms.Images.Diamond.bmp")]
	public class ObjectEditorDialog : Component
	{
		private Point? memberOverrideLocation;
		private IContainer components;

		#region Appearance

		[Description("Whether or not to show the header."), Category("Appearance"), Browsable(true), DefaultValue(true)]
		public bool ShowHeader { get; set; } = true;

		[Description("The style of border to use on the form."), Category("Appearance"), Browsable(true), DefaultValue(FormBorderStyle.FixedSingle)]
		public FormBorderStyle BorderStyle { get; set; } = FormBorderStyle.FixedSingle;

		/// <summary>
		/// The DefaultValue of 6 differs from the initializer of 8, so the designer treats 8 as a
		/// non-default value and serializes it.
		/// </summary>
		[Description("The padding to apply around the edge of the object editor."), Category("Appearance"), Browsable(true), DefaultValue(6)]
		public int ObjectEditorEdgePadding { get; set; } = 8;

		[Description("The text to appear in the OK button"), Category("Appearance"), Browsable(true), DefaultValue("OK")]
		public string OKButtonText { get; set; } = "OK";

		[Description("Spacing between controls on the object editor."), Category("Appearance"), Browsable(true), DefaultValue(6)]
		public int ObjectEditorControlSpacing { get; set; } = 6;

		[Description("Gets or sets the header's starting gradient color."), Category("Appearance"), Browsable(true), DefaultValue(KnownColor.White)]
		public Color HeaderStartColor { get; set; } = Color.White;

		[Description("The ending color of the gradient in the header."), Category("Appearance"), Browsable(true), DefaultValue(KnownColor.ControlLight)]
		public Color HeaderEndColor { get; set; } = SystemColors.ControlLight;

		[Description("The start color of the gradient for the footer."), Category("Appearance"), Browsable(true), DefaultValue(KnownColor.White)]
		public Color FooterStartColor { get; set; } = Color.White;

		[Description("The end color of the gradient for the footer."), Category("Appearance"), Browsable(true), DefaultValue(KnownColor.ControlLight)]
		public Color FooterEndColor { get; set; } = SystemColors.ControlLight;

		#endregion


		public ObjectEditorDialog()
		{
			InitializeComponent();
		}

		public ObjectEditorDialog(IContainer container)
		{
			// The component is registered with the container first, so the container disposes it
			// along with its other components.
			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// This event fires when the dialog is closed when Show() is used. You can then use DialogResult to read the state of the dialog.
		/// </summary>
		[Description("This event fires when the dialog is closed when Show() is used. You can then use DialogResult to read the state of the dialog.")]
		public event EventHandler Closed;

		/// <summary>
		/// Calls the closed event
		/// </summary>
		protected void OnClosed()
		{
			if (Closed != null)
				Closed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Gets or sets the title of the dialog
		/// </summary>
		[Description("The title of the form."), Category("Appearance"), Browsable(true), DefaultValue(null)]
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets the title of the header
		/// </summary>
		[Description("The title of the header (if not set the Title will be used)"), Category("Appearance"), Browsable(true), DefaultValue(null)]
		public string HeaderTitle { get; set; }
		/// <summary>
		/// Gets or sets the header description
		/// </summary>
		[Description("A description to use in the header"), Category("Appearance"), Browsable(true), DefaultValue(null)]
		public string HeaderDescription { get; set; }

		#region HeaderImageRef

		private string _HeaderImageRefString = null;
		[Category("Appearance"), DisplayName("HeaderImage (ImageRef)"),
		Description("The ImageRef for an internal Iconography CompositeImage to be used within the control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		EditorBrowsable(EditorBrowsableState.Never),
		Editor(typeof(Velberex.ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string HeaderImageRefString
		{
			get { return _HeaderImageRefString; }
			set
			{
				// The event fires only on a real change; setting the same string twice raises
				// nothing.
				if (_HeaderImageRefString != value)
				{
					_HeaderImageRefString = value;
					OnHeaderImageRefChanged();
				}
			}
		}

		/// <summary>
		/// Raises when the HeaderImageRef property value has changed.
		/// </summary>
		[Category("Appearance"), Description("Raised when the HeaderImageRef property changes.")]
		public event EventHandler HeaderImageRefChanged;

		/// <summary>
		/// Default implementation for HeaderImageRefChanged event.
		/// </summary>
		protected virtual void OnHeaderImageRefChanged()
		{
			HeaderImageRefChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Always false, so the typed HeaderImageRef is never serialized; only the string form is
		/// persisted.
		/// </summary>
		private bool ShouldSerializeHeaderImageRef
		{
			get { return false; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), RefreshProperties(RefreshProperties.All)]
		public ImageRef HeaderImageRef
		{
			// The typed property is a view over the stored string; a null string converts through
			// ImageRef's own cast.
			get { return (ImageRef)_HeaderImageRefString; }
			// Assigning null here throws, because the reference is read from the value without a
			// null check.
			set { HeaderImageRefString = value._Reference; }
		}

		#endregion

		/// <summary>
		/// Gets or sets the image for the header bar
		/// </summary>
		[Description("The image for the header bar. This should be 48x48 pixels.")]
		[Category("Appearance"), Browsable(true), DefaultValue(null)]
		public Image HeaderImage { get; set; }

		/// <summary>
		/// Gets or sets the icon to use for the form
		/// </summary>
		[Description("The icon used for the form."), Category("Appearance"), Browsable(true), DefaultValue(null)]
		public Icon Icon { get; set; }

		#region IconImageRef

		private string _IconImageRefString = null;
		[
		Category("Appearance"), DisplayName("Icon (ImageRef)"),
		Description("The ImageRef for an internal Iconography CompositeImage to use as the icon for the dialog."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		EditorBrowsable(EditorBrowsableState.Never),
		Editor(typeof(Velberex.ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string IconImageRefString
		{
			get { return _IconImageRefString; }
			set
			{
				if (_IconImageRefString != value)
				{
					_IconImageRefString = value;
					OnIconImageRefChanged();
				}
			}
		}

		/// <summary>
		/// Raises when the IconImageRef property value has changed.
		/// </summary>
		[Category("Appearance"), Description("Raised when the IconImageRef property changes.")]
		public event EventHandler IconImageRefChanged;

		/// <summary>
		/// Default implementation for IconImageRefChanged event.
		/// </summary>
		protected virtual void OnIconImageRefChanged()
		{
			IconImageRefChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Always false; only IconImageRefString is persisted by the designer.
		/// </summary>
		private bool ShouldSerializeIconImageRef
		{
			get { return false; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), RefreshProperties(RefreshProperties.All)]
		public ImageRef IconImageRef
		{
			get { return (ImageRef)_IconImageRefString; }
			// As with HeaderImageRef, a null value throws when its reference is read.
			set { IconImageRefString = value._Reference; }
		}

		#endregion

		/// <summary>
		/// Gets or sets the location of the form
		/// </summary>
		[Description("The location of the form if not centred on screen."), Category("Appearance"), Browsable(true), DefaultValue(null)]
		public Point? OverrideLocation
		{
			get { return memberOverrideLocation; }
			set { memberOverrideLocation = value; }
		}

		/// <summary>
		/// Gets or sets the client width for the ObjectEditorControl control
		/// </summary>
		[Description("The client size width of the central ObjectEditorControl control if overridden to provide a specifically sized window."), Category("Appearance"), Browsable(true), DefaultValue(0)]
		public int OverrideControlWidth { get; set; }
		/// <summary>
		/// Gets or sets the client height of the ObjectEditorControl control
		/// </summary>
		[Description("The client size height of the central ObjectEditorControl control if overridden to provide a specifically sized window."), Category("Appearance"), Browsable(true), DefaultValue(0)]
		public int OverrideControlHeight { get; set; }

		/// <summary>
		/// Gets or sets the display options to use
		/// </summary>
		[Description("The display options to use when rendering the object."), Category("Appearance"), Browsable(true), DefaultValue(ObjectOptions.Properties)]
		public ObjectOptions ObjectEditorDisplayOptions { get; set; } = ObjectOptions.Properties;

		/// <summary>
		/// Gets or sets the selected object
		/// </summary>
		[Description("The selected object that will appear in the dialog"), Category("Behavior"), Browsable(true), DefaultValue(null)]
		public object SelectedObject { get; set; }
		/// <summary>
		/// Gets or sets the collection of items which are available
		/// </summary>
		[Description("Gets or sets the collection of items which are available"), Category("Behavior"), Browsable(false), DefaultValue(null)]
		public System.Collections.IList Collection { get; set; }

		/// <summary>
		/// Gets or sets the result of the dialog
		/// </summary>
		[Browsable(false)]
		public DialogResult DialogResult { get; private set; }

		/// <summary>
		/// Opens the editor as a dialog.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="apply">Applying the changes before dialog closes to an object of the form.</param>
		/// <returns></returns>
		public DialogResult ShowDialog(IWin32Window owner, Action apply = null)
		{
			// The form is disposed when this block exits, so the result is read before disposal
			// and the apply callback runs only while the form is still alive.
			using (FormObjectEditor editor = new FormObjectEditor(this, apply))
			{
				// A null owner gives an unowned modal dialog instead of passing null to the owner
				// overload.
				if (owner == null) 
				{
					return editor.ShowDialog();
				}
				else
				{
					return editor.ShowDialog(owner);
				}
			}
		}

		/// <summary>
		/// Shows the ObjectEditorDialog as a non-modal form
		/// </summary>
		public void Show()
		{
			// The form is not disposed here; it stays alive until editor_FormClosed disposes it
			// after the Closed event has been raised.
			FormObjectEditor form = new FormObjectEditor(this, null);

			form.FormClosed += editor_FormClosed;
			form.Show();
		}

		/// <summary>
		/// Called when the form is closed in Show() mode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void editor_FormClosed(object sender, FormClosedEventArgs e)
		{
			// DialogResult is copied before the Closed event so that handlers reading it see the
			// outcome of this form.
			this.DialogResult = ((FormObjectEditor)sender).DialogResult;

			((FormObjectEditor)sender).FormClosed -= editor_FormClosed;
			// Closed is raised before the form is disposed, so handlers may still touch the sender
			// form through this component.
			this.OnClosed();

			((FormObjectEditor)sender).Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}

	/// <summary>
	/// Opens an <see cref="ObjectEditorDialog"/> for any object.
	/// </summary>
	public static class ObjectEditorDialogExtensions
	{
		/// <summary>
		/// Edits the object in a modal <see cref="ObjectEditorDialog"/>; the changes are written to
		/// it only when the dialog is accepted.
		/// </summary>
		public static DialogResult Edit(this object value, IWin32Window owner)
		{
			using (ObjectEditorDialog dialog = new ObjectEditorDialog())
			{
				dialog.SelectedObject = value;
				return dialog.ShowDialog(owner);
			}
		}
	}
}
