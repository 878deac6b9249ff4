/*
 * Lets a property grid edit a documentation value in a modal DocumentationEditor dialog, and can
 * draw a 16 by 16 preview of the value's text through CompositeImage.
 */
using System.Drawing.Design;

using Velberex.Windows.Forms.Components.ControlHelp;

namespace Velberex.Windows.Forms.Components.Documentation;

public class DocumentationUITypeEditor : UITypeEditor
{
    public const string RTF_TEST = @"{\rtf1\ansi\ansicpg1252\deff0\nouicompat\deflang2057{\fonttbl{\f0\fnil\fcharset0 Segoe UI; } }{\*\generator Riched20 10.0.19041}\viewkind4\uc1\pard\f0\fs20 This is a test!\par";

    /// <summary>
    /// Modal makes the property grid show an ellipsis button that calls EditValue.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;
    public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context) => false;
    public override void PaintValue(PaintValueEventArgs e)
    {
        base.PaintValue(e);

        var bounds = e.Bounds;
        // The drawing target is one pixel smaller in each direction, while the white fill still
        // covers the full e.Bounds.
        bounds.Width -= 1;
        bounds.Height -= 1;

        e.Graphics.FillRectangle(System.Drawing.Brushes.White, e.Bounds);
        if (!(e.Value?.ToString()).Populated()) return;

        var compositeImage = new CompositeImage(e.Value.ToString());
        if (compositeImage.Size.Width > 0 && compositeImage.Size.Height > 0)
        {
            compositeImage.Size = new System.Drawing.Size(16, 16);
            using (var image = compositeImage.Render(System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
            {
                e.Graphics.DrawImage(
                    image,
                    bounds,
                    new System.Drawing.Rectangle(0, 0, bounds.Width, bounds.Height),
                    System.Drawing.GraphicsUnit.Pixel
                );
            }
        }
    }
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {
        using (var dialog = new DocumentationEditor())
        {
            // A null value starts a new DocumentationProperties, and a value of any other type
            // fails the cast.
            dialog.Document = value is null ? new DocumentationProperties() : (DocumentationProperties)value;

            // Returning the original value on any result other than OK leaves the property
            // unchanged when the dialog is cancelled.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                return dialog.Document;
            
            return value;
        }
    }
}
