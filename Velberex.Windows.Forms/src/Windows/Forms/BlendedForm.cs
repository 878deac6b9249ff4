/*
 * A borderless layered window whose whole look comes from a 32-bit bitmap drawn with per-pixel
 * alpha and an overall opacity. At run time, loading registers the form with the framework's
 * active list and restores saved bounds. Closing saves the bounds and unregisters it. SetOpacity
 * only works after SetBitmap has stored a bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Velberex.Win32;
using Velberex.Win32.Structures;
using Size = System.Drawing.Size;

namespace Velberex.Windows.Forms;

[DefaultProperty("Bitmap")]
public class BlendedForm : Form, IMetrics
{
	public BlendedForm()
	{
		InitializeComponent();
	}

	/// <summary>
	///     Gets or sets whether metrics are enabled.  When set to <c>true</c>, metrics are saved and loaded when the form is initialized.
	/// </summary>
	[Description("Gets or sets whether metrics are enabled. When set to true, metrics are saved and loaded when the form is initialized.")]
	[Category("Metrics")]
	[Browsable(true)]
	[DefaultValue(true)]
	public bool MetricsEnabled { get; set; } = true;

	/// <summary>
	/// The key under which metrics are stored, for example "Form-Splash" for a form named Splash;
	/// forms with the same Name share one entry.
	/// </summary>
	public string MetricsName => "Form-" + Name;

	/// <summary>
	/// A stored value that is empty is filled from the form's current value instead, so later saves
	/// start from real numbers. State is applied before size, and size is restored only for a
	/// sizable form in Normal state.
	/// </summary>
	public void GetMetrics(MetricsFile file)
	{
		if (MetricsEnabled)
		{
			BlendedFormMetrics metric = file.Get<BlendedFormMetrics>(this);

			if (metric is not null)
			{
				// Set the window's arrangement (position, size)
				if (!metric.Location.IsEmpty)
					Location = metric.Location;
				else
					metric.Location = Location;

				WindowState = metric.State;

				if (FormBorderStyle == FormBorderStyle.Sizable && WindowState == FormWindowState.Normal)
				{
					if (!metric.Size.IsEmpty)
						Size = metric.Size;
					else
						metric.Size = Size;
				}
			}
		}
	}

	/// <summary>
	/// Location and size are recorded only in Normal state, so maximized or minimized bounds never
	/// replace the normal ones. A form that is not sizable stores no size, so GetMetrics keeps its
	/// designed size.
	/// </summary>
	public void SetMetrics(MetricsFile file)
	{
		if (MetricsEnabled)
		{
			BlendedFormMetrics metrics = new()
			                             {
				                             State = WindowState
			                             };

			if (metrics.State == FormWindowState.Normal)
			{
				metrics.Location = Location;

				if (FormBorderStyle == FormBorderStyle.Sizable)
					metrics.Size = Size;
			}

			file.Set(this, metrics);
		}
	}

	public Bitmap? Bitmap { get; private set; }

	/// <summary>
	/// UpdateLayeredWindow needs WS_EX_LAYERED. The flag is left off in the designer, so the form
	/// paints normally there.
	/// </summary>
	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams createParams = base.CreateParams;

			if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
				createParams.ExStyle |= ExtendedWindowStyles.WS_EX_LAYERED;

			return createParams;
		}
	}

	/// <summary>
	/// Registration and metrics run before base.OnLoad raises Load, so Load handlers already see
	/// the restored bounds.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
		{
			WindowsFramework.Instance.Forms.Active.Add(this);
			WindowsFramework.Instance.Forms.Metrics.GetMetrics(this);
		}

		base.OnLoad(e);
	}

	/// <summary>
	/// Metrics are saved before the form is unregistered, while it still has the bounds it is
	/// closing with.
	/// </summary>
	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
		{
			WindowsFramework.Instance.Forms.Metrics.SetMetrics(this);
			WindowsFramework.Instance.Forms.Active.Remove(this);
		}

		base.OnFormClosing(e);
	}

	/// <summary>
	/// A screen-compatible memory DC holds the bitmap's HBITMAP, and the window is placed at its
	/// current Left/Top at the bitmap's size. Opacity scales every pixel's alpha: 255 keeps the
	/// bitmap as drawn, and 128 roughly halves it.
	/// </summary>
	public void SetBitmap(Bitmap bitmap, byte opacity)
	{
		if (bitmap == null)
			throw new ArgumentNullException("bitmap", "Parameter cannot be null (Nothing in Visual Basic).");

		// Only formats with an alpha channel are accepted, because AC_SRC_ALPHA reads per-pixel
		// alpha.
		if (bitmap.PixelFormat != PixelFormat.Format32bppPArgb && bitmap.PixelFormat != PixelFormat.Format32bppArgb)
			throw new ArgumentException("bitmap.PixelFormat must be Format32bppPArgb.", "bitmap");

		Bitmap = bitmap;
		this.opacity = opacity;
		IntPtr screenDc = User32.UnsafeNativeMethods.GetDC(IntPtr.Zero);
		IntPtr memDc = Gdi32.UnsafeNativeMethods.CreateCompatibleDC(screenDc);
		IntPtr hBitmap = IntPtr.Zero;
		IntPtr hOldBitmap = IntPtr.Zero;

		try
		{
			hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
			hOldBitmap = Gdi32.UnsafeNativeMethods.SelectObject(memDc, hBitmap);

			Win32.Structures.Size size = new(bitmap.Width, bitmap.Height);
			Win32.Structures.Point pointSource = new(0, 0);
			Win32.Structures.Point topPos = new(Left, Top);
			BlendFunction blend = new()
			                      {
				                      BlendOp = ArgbBlendOps.AC_SRC_OVER,
				                      BlendFlags = ArgbBlendOps.None,
				                      SourceConstantAlpha = opacity,
				                      AlphaFormat = ArgbBlendOps.AC_SRC_ALPHA
			                      };

			// Once the form is disposed, the window is not updated, but the bitmap and opacity are
			// still stored.
			if (!IsDisposed)
				User32.UnsafeNativeMethods.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, ULWHandler.ULW_ALPHA);
		}
		finally
		{
			// The old bitmap is selected back into the DC before the HBITMAP is deleted, and then
			// the memory DC is freed.
			User32.UnsafeNativeMethods.ReleaseDC(IntPtr.Zero, screenDc);

			if (!hBitmap.Equals(IntPtr.Zero))
			{
				Gdi32.UnsafeNativeMethods.SelectObject(memDc, hOldBitmap);
				Gdi32.UnsafeNativeMethods.DeleteObject(hBitmap);
			}

			Gdi32.UnsafeNativeMethods.DeleteDC(memDc);
		}
	}

	/// <summary>
	/// Draws at full opacity.
	/// </summary>
	public void SetBitmap(Bitmap bitmap)
	{
		SetBitmap(bitmap, 255);
	}

	/// <summary>
	/// Draws the stored bitmap again with the new constant alpha. It throws if SetBitmap was never
	/// called.
	/// </summary>
	public void SetOpacity(byte opacity)
	{
		if (Bitmap is null)
			throw new InvalidOperationException("The Bitmap property cannot be null (Nothing in Visual Basic) or disposed.");

		SetBitmap(Bitmap, opacity);
	}

	public void SetRegion()
	{
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private IContainer components = null!;

	/// <summary>
	/// The last opacity passed to SetBitmap.
	/// </summary>
	private byte opacity;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		SuspendLayout();
		// 
		// BlendedForm
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(149, 128);
		Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		FormBorderStyle = FormBorderStyle.None;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "BlendedForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		Text = "ImageForm";
		ResumeLayout(false);
	}

	#endregion
}
