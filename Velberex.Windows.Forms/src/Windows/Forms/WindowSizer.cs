using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using static Velberex.Win32.User32.UnsafeNativeMethods;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// Represents a direction in space or on a plane.
	/// </summary>
	[ComVisible(false)]
	public enum SizingDirection
	{
		/// <summary>
		/// An invalid or missing sizing direction.
		/// </summary>
		None = 0,
		/// <summary>
		/// A sizing operation will occur along the top edge.
		/// </summary>
		Top = 1,
		/// <summary>
		/// A sizing operation will occur along the top-right corner.
		/// </summary>
		TopRight = 2,
		/// <summary>
		/// A sizing operation will occur along the right edge.
		/// </summary>
		Right = 3,
		/// <summary>
		/// A sizing operation will occur along the bottom-right corner.
		/// </summary>
		BottomRight = 4,
		/// <summary>
		/// A sizing operation will occur along the bottom edge.
		/// </summary>
		Bottom = 5,
		/// <summary>
		/// A sizing operation will occur along the bottom-left corner.
		/// </summary>
		BottomLeft = 6,
		/// <summary>
		/// A sizing operation will occur along the left edge.
		/// </summary>
		Left = 7,
		/// <summary>
		/// A sizing operation will occur along the top-left corner.
		/// </summary>
		TopLeft = 8
	}

	/// <summary>
	/// Control that lets the user size its parent form by dragging it, shows an optional grip, and
	/// offers a menu command that stretches the form to the matching edge of the current display.
	/// </summary>
	[ToolboxBitmap(typeof(WindowSizer), "ToolboxBitmaps.WindowSizer.png")]
	public class WindowSizer : UserControl
	{
		public WindowSizer()
		{
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint lets OnPaint do all painting. ResizeRedraw is
			// needed because the grip position depends on Width and Height.
			SetStyle(
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.UserPaint,
			true);
		}

		#region Private fields

		private SizingDirection _SizingDirection;
		#endregion
		#region Property: ShowSizingGrip
		/// <summary>
		/// Raises the <see cref="ShowSizingGripChanged"/> event.
		/// </summary>
		protected virtual void OnShowSizingGripChanged()
		{
			ShowSizingGripChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the value of the <see cref="ShowSizingGrip"/> property has changed.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Determines whether the sizing grip image should be drawn.")]
		public event EventHandler ShowSizingGripChanged;
		private bool _ShowSizingGrip = true;
		/// <summary>
		/// Gets or sets whether the <see cref="WindowSizer"/> should draw the sizing grip icon.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Determines whether the sizing grip image should be drawn.")]
		public bool ShowSizingGrip
		{
			set
			{
				// The event and the repaint happen only on a real change.
				if (_ShowSizingGrip != value)
				{
					_ShowSizingGrip = value;
					OnShowSizingGripChanged();
					Invalidate();
				}
			}
			get { return _ShowSizingGrip; }
		}
		#endregion
		#region Property: SizingDirection
		/// <summary>
		/// Raises the <see cref="SizingDirectionChanged"/> event.
		/// </summary>
		protected virtual void OnSizingDirectionChanged()
		{
			SizingDirectionChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the value of the <see cref="SizingDirection"/> property has changed.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(typeof(SizingDirection), "None")]
		[Description("The direction the sizing should be performed for this WindowSizer.")]
		public event EventHandler SizingDirectionChanged;
		/// <summary>
		/// Gets or sets the direction in which the form containing this control is sized.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(typeof(SizingDirection), "None")]
		[Description("The direction the sizing should be performed for this WindowSizer.")]
		public SizingDirection SizingDirection
		{
			set
			{
				// Setting the same value does nothing: no cursor change, repaint or event.
				if (_SizingDirection != value)
				{
					_SizingDirection = value;

					//	Switch up the cursors ...
					switch (_SizingDirection)
					{
						case SizingDirection.Top:
						case SizingDirection.Bottom:
							Cursor = Cursors.SizeNS;
							break;
						case SizingDirection.TopRight:
						case SizingDirection.BottomLeft:
							Cursor = Cursors.SizeNESW;
							break;
						case SizingDirection.TopLeft:
						case SizingDirection.BottomRight:
							Cursor = Cursors.SizeNWSE;
							break;
						case SizingDirection.Left:
						case SizingDirection.Right:
							Cursor = Cursors.SizeWE;
							break;
						default:
							Cursor = Cursors.Default;
							break;
					}

					// Repaints because the grip appears or disappears depending on the direction.
					Invalidate();

					OnSizingDirectionChanged();
				}
			}
			get { return _SizingDirection; }
		}
		#endregion
		#region Property: HighlightOnInteractionColor

		private Color highlightOnInteractionColor = Color.Empty;
		/// <summary>
		/// Gets or sets the color to apply to the control when the user mouse's over it
		/// </summary>
		/// <value>
		/// The colour to apply to the control when the user mouse overs it; set to Color.Empty to disable. Default: Color.Empty
		/// </value>
		[Browsable(true)]
		[DefaultValue(typeof(Color), "0,0,0,0")]
		[Category("Appearance")]
		[Description("The colour to apply to the control when the user mouse overs it; set to Color.Empty to disable. Default: Color.Empty")]
		public Color HighlightOnInteractionColor
		{
			// Repaints on every set, even an unchanged value, and raises no change event.
			set { highlightOnInteractionColor = value; Invalidate(); }
			get { return highlightOnInteractionColor; }
		}
		#endregion

		#region Method: OnPaint(PaintEventArgs e)
		private Color activeBackColor = Color.Empty;
		protected override void OnPaint(PaintEventArgs e)
		{
			// Empty means no highlight is active, so the normal background painting runs.
			if (activeBackColor.Equals(Color.Empty))
				base.OnPaint(e);
			else
				e.Graphics.Clear(activeBackColor);

			// The grip is drawn only for BottomRight, the corner where a sizing grip normally
			// sits.
			if (_ShowSizingGrip && _SizingDirection == SizingDirection.BottomRight)
			{
				bool  GripNotRendered = false;
				if (VisualStyleRenderer.IsSupported)
				{
					// The renderer can throw if the current theme lacks the gripper element, so
					// failures fall back to ControlPaint.
					try
					{
						VisualStyleRenderer VisualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Status.Gripper.Normal);
						VisualStyleRenderer.DrawBackground(e.Graphics,
							new Rectangle(Width - 16, Height - 16, 16, 16));
					}
					catch (Exception)
					{
						GripNotRendered = true;
					}
				}
				else
				{
					GripNotRendered = true;
				}

				if (GripNotRendered)
				{
					ControlPaint.DrawSizeGrip(e.Graphics, Color.Transparent,
						Width - 16 - 1, Height - 16,
						16, 16);
				}
			}
		}
		#endregion

		private void WindowSizer_MouseEnter(object sender, EventArgs e)
		{
			// With no highlight colour, hover leaves the painting untouched.
			if (HighlightOnInteractionColor.Equals(Color.Empty))
				return;
			activeBackColor = HighlightOnInteractionColor;
			Invalidate();
		}

		private void WindowSizer_MouseLeave(object sender, EventArgs e)
		{
			if (HighlightOnInteractionColor.Equals(Color.Empty))
				return;
			// After the first hover, activeBackColor holds BackColor rather than Empty, so later
			// paints clear with that colour instead of calling base.OnPaint.
			activeBackColor = BackColor;
			Invalidate();
		}

		private void WindowSizer_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			// The message's wParam is the hit-test code of the border being pressed (HTLEFT 10 to
			// HTBOTTOMRIGHT 17).
			const uint WM_NCLBUTTONDOWN = 0xA1;
			int hitTest = _SizingDirection switch
			{
				SizingDirection.Left => 10, SizingDirection.Right => 11, SizingDirection.Top => 12, SizingDirection.TopLeft => 13,
				SizingDirection.TopRight => 14, SizingDirection.Bottom => 15, SizingDirection.BottomLeft => 16, SizingDirection.BottomRight => 17,
				_ => 0
			};

			IntPtr hwnd = FindForm().Handle;
			if (!hwnd.Equals(IntPtr.Zero))
			{
				// Releases the capture this control took on button-down, so the form's own sizing
				// loop gets the mouse after the message below.
				ReleaseCapture();
				SendMessage(hwnd,
					WM_NCLBUTTONDOWN,
					new IntPtr(hitTest),
					IntPtr.Zero);
			}
		}

		private void ctxWindowSizer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string ItemText = "Size to Top of Display";
			string ItemToolTipText = "Size the window to the top of the current display";
			string ItemIcon = "16;ArrowUp";

			// Top and None both keep the defaults set above.
			switch (SizingDirection)
			{
				case SizingDirection.TopRight:
					ItemText = "Size to Top-Right of Display";
					ItemIcon = "16;ArrowUpRight";
					ItemToolTipText = "Size the window to the top-right corner of the current display";
					break;
				case SizingDirection.Right:
					ItemText = "Size to Right of Display";
					ItemIcon = "16;ArrowRight";
					ItemToolTipText = "Size the window to the right of the current display";
					break;
				case SizingDirection.BottomRight:
					ItemText = "Size to Bottom-Right of Display";
					ItemIcon = "16;ArrowDownRight";
					ItemToolTipText = "Size the window to the bottom-right corner of the current display";
					break;
				case SizingDirection.Bottom:
					ItemText = "Size to Bottom of Display";
					ItemIcon = "16;ArrowDown";
					ItemToolTipText = "Size the window to the bottom of the current display";
					break;
				case SizingDirection.BottomLeft:
					ItemText = "Size to Bottom-Left of Display";
					ItemIcon = "16;ArrowDownLeft";
					ItemToolTipText = "Size the window to the bottom-left corner of the current display";
					break;
				case SizingDirection.Left:
					ItemText = "Size to Left of Display";
					ItemIcon = "16;ArrowLeft";
					ItemToolTipText = "Size the window to the left of the current display";
					break;
				case SizingDirection.TopLeft:
					ItemText = "Size to Top-Left of Display";
					ItemIcon = "16;ArrowUpLeft";
					ItemToolTipText = "Size the window to the top-left corner of the current display";
					break;
			}

			ctxWindowSizer_SizeToDisplayEdge.Text = ItemText;
			ctxWindowSizer_SizeToDisplayEdge.ToolTipText = ItemToolTipText;
			iconographyProvider.SetIRToolStripMenuItemImage(ctxWindowSizer_SizeToDisplayEdge, ItemIcon);
		}

		private void ctxWindowSizer_SizeToDisplayEdge_Click(object sender, EventArgs e)
		{
			SizeToDirection(SizingDirection);
		}

		public void SizeToDirection(SizingDirection direction)
		{
			Screen screen = Screen.FromControl(this);
			Form frm = ParentForm;
			
			frm.SuspendLayout();
			frm.SuspendDrawing();

			// None matches no case, so the form is left unchanged apart from the suspend and
			// resume calls.
			switch (direction)
			{
				case SizingDirection.Top:
				{
					// Read Top before moving it: moving the form keeps its height, so adding the
					// distance moved keeps the bottom edge in place. For example, Top 100 and Height
					// 600 on an area starting at 0 give Top 0 and Height 700.
					int deltaY = frm.Top - screen.WorkingArea.Top;
					frm.Top = screen.WorkingArea.Top;
					frm.Height += deltaY;
					break;
				}
				case SizingDirection.TopRight:
				{
					int deltaY = frm.Top - screen.WorkingArea.Top;
					frm.Top = screen.WorkingArea.Top;
					frm.Size = new Size(frm.Width + (screen.WorkingArea.Right - frm.Right), frm.Height + deltaY);
					break;
				}
				case SizingDirection.Right:
				{
					// Grows the form so its right edge meets the working area's. For example,
					// Right 1500 on a 1920-wide area starting at 0 adds 420. A form already past
					// that edge gets a negative delta and shrinks.
					frm.Width += screen.WorkingArea.Right - frm.Right;
					break;
				}
				case SizingDirection.BottomRight:
				{
					frm.Size = new Size(frm.Width + (screen.WorkingArea.Right - frm.Right), frm.Height + (screen.WorkingArea.Bottom - frm.Bottom));
					break;
				}
				case SizingDirection.Bottom:
				{
					frm.Height += screen.WorkingArea.Bottom - frm.Bottom;
					break;
				}
				case SizingDirection.BottomLeft:
				{
					int deltaX = frm.Left - screen.WorkingArea.Left;
					frm.Left = screen.WorkingArea.Left;
					frm.Size = new Size(frm.Width + deltaX, frm.Height + (screen.WorkingArea.Bottom - frm.Bottom));
					break;
				}
				case SizingDirection.Left:
				{
					int deltaX = frm.Left - screen.WorkingArea.Left;
					frm.Left = screen.WorkingArea.Left;
					frm.Width += deltaX;
					break;
				}
				case SizingDirection.TopLeft:
				{
					int deltaX = frm.Left - screen.WorkingArea.Left;
					int deltaY = frm.Top - screen.WorkingArea.Top;
					// Both offsets are read first because moving to the area's corner overwrites
					// Left and Top.
					frm.Location = screen.WorkingArea.Location;
					frm.Size = new Size(frm.Width + deltaX, frm.Height + deltaY);
					break;
				}
			}

			frm.ResumeDrawing();
			frm.ResumeLayout();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ContextMenuStrip ctxWindowSizer;
		private System.Windows.Forms.ToolStripMenuItem ctxWindowSizer_SizeToDisplayEdge;
		private IconographyProvider iconographyProvider;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Disposing the container also disposes the context menu created with it.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            ctxWindowSizer = new System.Windows.Forms.ContextMenuStrip(components);
            ctxWindowSizer_SizeToDisplayEdge = new System.Windows.Forms.ToolStripMenuItem();
            iconographyProvider = new IconographyProvider(components);
            ctxWindowSizer.SuspendLayout();
            SuspendLayout();
            // 
            // ctxWindowSizer
            // 
            ctxWindowSizer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ctxWindowSizer_SizeToDisplayEdge });
            ctxWindowSizer.Name = "ctxWindowSizer";
            ctxWindowSizer.Size = new System.Drawing.Size(179, 26);
            ctxWindowSizer.Opening += ctxWindowSizer_Opening;
            // 
            // ctxWindowSizer_SizeToDisplayEdge
            // 
            iconographyProvider.SetIRToolStripMenuItemImage(ctxWindowSizer_SizeToDisplayEdge, "16;ArrowRight");
            ctxWindowSizer_SizeToDisplayEdge.Name = "ctxWindowSizer_SizeToDisplayEdge";
            ctxWindowSizer_SizeToDisplayEdge.Size = new System.Drawing.Size(178, 22);
            ctxWindowSizer_SizeToDisplayEdge.Text = "Size to Display Edge";
            ctxWindowSizer_SizeToDisplayEdge.Click += ctxWindowSizer_SizeToDisplayEdge_Click;
            // 
            // WindowSizer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ContextMenuStrip = ctxWindowSizer;
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "WindowSizer";
            Size = new System.Drawing.Size(436, 63);
            MouseDown += WindowSizer_MouseDown;
            MouseEnter += WindowSizer_MouseEnter;
            MouseLeave += WindowSizer_MouseLeave;
            ctxWindowSizer.ResumeLayout(false);
            ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
