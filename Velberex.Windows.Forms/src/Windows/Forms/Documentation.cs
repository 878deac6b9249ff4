using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Velberex.Windows.Forms.Components.ControlHelp;
using Velberex.Windows.Forms.Components.Documentation;

namespace Velberex.Windows.Forms
{
	/// <summary>Provides documentation features for Windows forms and their related controls.</summary>
	[ProvideProperty("DocHelpForControl", typeof(Control))]
	[ProvideProperty("DocHelpForToolStripItem", typeof(ToolStripItem))]
	[ToolboxBitmap(typeof(Keyboard), "ToolboxBitmaps.Documentation.png")]
	public class Documentation : System.ComponentModel.Component, IDisposable, IExtenderProvider
	{
		public const string RTF_TEST = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Segoe UI; } }{\\*\\generator Riched20 10.0.19041}\\viewkind4\\uc1\\pard\\f0\\fs20 This is a test!\\par";

		private const int WM_SYSCOMMAND = 0x0112;
		private const int SC_CONTEXTHELP = 0xF180;

		private readonly Dictionary<object, DocumentationProperties> properties = new Dictionary<object, DocumentationProperties>();
		private DocumentationViewer helpViewerForm;
		private Form lastRequestedHelpForm;
		private ContainerControl _containerControl;
		private bool helpRequestedHooked;

		//  Required designer variable.
		private System.ComponentModel.Container components = null;

		public Documentation(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// Regular constructor.
		/// </summary>
		public Documentation()
		{
			InitializeComponent();
		}

		/// <summary>Initializes the properties for the requested Control or ToolStripItem.</summary>
		/// <param name="key">Contains the reference to the instance being initialized..</param>
		/// <returns>The existing or newly created documentation properties for the instance.</returns>
		private DocumentationProperties EnsurePropertiesExist(object key)
		{
			if (properties.TryGetValue(key, out DocumentationProperties props)) return props;

			props = new DocumentationProperties();
			properties.Add(key, props);
			return props;
		}

		/// <summary>The ContainerControl that this component is associated with.</summary>
		[Browsable(false)]
		public System.Windows.Forms.ContainerControl ContainerControl
		{
			get
			{
				return _containerControl;
			}
			set
			{
				_containerControl = value;
			}
		}

		public override System.ComponentModel.ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;
				if (value == null)
					return;

				// The root component is looked up only when a designer host is available, so at
				// run time ContainerControl must be set by code, and RequestHelp throws without
				// it.
				IDesignerHost designerHost = value.GetService(typeof(IDesignerHost)) as IDesignerHost;

				if (designerHost != null)
				{
					if (designerHost.RootComponent is System.Windows.Forms.ContainerControl container)
					{
						ContainerControl = container;
					}
				}
			}
		}

		//	Whether or not the property is serialized (copied at design-time to InitializeComponents())
		private bool ShouldSerializeDocHelpForControl(Control c)
		{
			// Reading through the getter adds an empty entry for the control if it has none.
			return GetDocHelpForControl(c).Populated();
		}

		/// <summary>Gets or sets the Control's documentation display text.</summary>
		[Category("Documentation")]
		[Description("The documentation title for the control.")]
		[DisplayName("Documentation")]
		[Editor(typeof(DocumentationUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DocumentationProperties GetDocHelpForControl(Control c)
		{
			return EnsurePropertiesExist(c);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public void SetDocHelpForControl(Control c, DocumentationProperties value)
		{
			// The lookup adds an entry before it is overwritten, so the effect is a plain add or
			// replace. Null values are stored as given.
			EnsurePropertiesExist(c);
			properties[c] = value;
		}

		//	Whether or not the property is serialized (copied at design-time to InitializeComponents())
		private bool ShouldSerializeDocHelpForToolStripItem(ToolStripItem tsi)
		{
			// ToolStripItem values are always serialized, even when they are empty.
			return true;
		}

		/// <summary>Gets or sets the ToolStripItem documentation display text.</summary>
		[Category("Documentation")]
		[Description("The documentation title for the ToolStripItem.")]
		[DisplayName("Documentation")]
		[Editor(typeof(DocumentationUITypeEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DocumentationProperties GetDocHelpForToolStripItem(ToolStripItem tsi)
		{
			return EnsurePropertiesExist(tsi);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public void SetDocHelpForToolStripItem(ToolStripItem tsi, DocumentationProperties value)
		{
			EnsurePropertiesExist(tsi);
			properties[tsi] = value;
		}

		/// <summary>Occurs when the user requests help for a control on the active form.</summary>
		private void Form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// The handler removes itself on first use, so each RequestHelp covers one help
			// request.
			if (helpRequestedHooked)
			{
				lastRequestedHelpForm.HelpRequested -= Form_HelpRequested;
				helpRequestedHooked = false;
			}

			//  Convert the screen coordinates of the help request into the form's client coordinates.
			Point MouseCoordinates = lastRequestedHelpForm.PointToClient(hlpevent.MousePos);

			// GetControlAtPoint picks which control the help belongs to; a point with no control
			// or no documentation shows nothing.
			Control request = lastRequestedHelpForm.GetControlAtPoint(MouseCoordinates);
			if (request == null) return;

			if (!properties.TryGetValue(request, out DocumentationProperties docProperties)) return;

			ShowHelp(docProperties, request);
		}

		/// <summary>Removes the Click event handler.</summary>
		private void LastRequestedHelpForm_Click(object sender, EventArgs e)
		{
			// Only the Click handler is removed; HelpRequested stays hooked and the flag stays
			// set, so the next RequestHelp does not hook it again.
			lastRequestedHelpForm.Click -= LastRequestedHelpForm_Click;
		}

		/// <summary>Puts the associated form into context help mode.</summary>
		public void RequestHelp()
		{
			var form = _containerControl as Form;
			if (form == null)
				throw new ArgumentNullException(nameof(form));
			if (form.IsDisposed)
				throw new ObjectDisposedException(nameof(form));

			//  Remember the form that requested help, then hook the events needed
			lastRequestedHelpForm = form;
			// The flag stops a second call from adding the handlers twice before help has been
			// shown.
			if (!helpRequestedHooked)
			{
				lastRequestedHelpForm.HelpRequested += Form_HelpRequested;
				lastRequestedHelpForm.Click += LastRequestedHelpForm_Click;
				helpRequestedHooked = true;
			}

			//  Release the mouse capture and send the context help system command to the form
			Velberex.Win32.User32.UnsafeNativeMethods.ReleaseCapture();
			// SC_CONTEXTHELP switches the form into the help-cursor mode of its help button; the
			// click that follows raises HelpRequested.
			Velberex.Win32.User32.UnsafeNativeMethods.SendMessage(lastRequestedHelpForm.Handle, WM_SYSCOMMAND, SC_CONTEXTHELP, IntPtr.Zero);
		}

		/// <summary>Primary method for loading and displaying documentation based on the request; if active, updated the view.</summary>
		/// <param name="docProperties">The documentation to display.</param>
		/// <param name="control">The control the documentation belongs to.</param>
		public void ShowHelp(DocumentationProperties docProperties=null, Control control=null)
		{
			// IsAvailable is called on a field that may still be null, so a new viewer is created
			// the first time, or after the old one becomes unavailable.
			if (!helpViewerForm.IsAvailable())
			{
				// The viewer is owned by the form that last asked for help, so it stays above that
				// form.
				helpViewerForm = new DocumentationViewer(lastRequestedHelpForm);
				helpViewerForm.SetDocumentation(docProperties, control);
				helpViewerForm.Show(lastRequestedHelpForm);
			}
			else
			{
				helpViewerForm.SetDocumentation(docProperties, control);
				helpViewerForm.BringToFront();
			}
		}

		//  Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required for designer support
		/// </summary>
		private void InitializeComponent()
		{
			//  required for designer support
			components = new System.ComponentModel.Container();
		}

		bool IExtenderProvider.CanExtend(object extendee)
		{
			// Only controls and tool strip items get the two Documentation properties.
			return extendee is Control || extendee is ToolStripItem;
		}
	}
}
