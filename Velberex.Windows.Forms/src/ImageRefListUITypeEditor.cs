/*
 * Property-grid editor for a string that holds a list of image entries. The grid shows a 16x16
 * preview of the first entry, and editing opens a modal list editor form. PaintValue takes the
 * text before the first '|', splits it at the first '=', and draws only when that split yields an
 * image part. EditValue sizes the form from the ImageList being edited, or 16x16 for other
 * objects.
 */
using System.ComponentModel;
using System.Drawing.Design;
using Velberex.Windows.Forms;

namespace Velberex;


public class ImageRefListUITypeEditor : UITypeEditor
{
    // Displays the UI for value selection.
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

    public override bool GetPaintValueSupported(ITypeDescriptorContext context) => true;

    public override void PaintValue(PaintValueEventArgs e)
    {
        base.PaintValue(e);
        Rectangle r = e.Bounds;
        r.Width -= 1;
        r.Height -= 1;

        e.Graphics.FillRectangle(Brushes.White, e.Bounds);

        var val = e.Value?.ToString();

        if (val.Populated() is not true)
            return;

        val = val.Split('|').FirstOrDefault();
        var (_, valImg, _, hasImg) = val.SplitAtFirst('=');
        if (hasImg is false) return;
        var gi = new CompositeImage(valImg);

        if (gi.Size.Width <= 0) return;
        if (gi.Size.Height <= 0) return;

        gi.Size = new Size(16, 16);
        using Image image = gi.Render();
        // The source rectangle has the destination's size, so the rendering is drawn at 1:1 pixel
        // scale and clipped rather than stretched.
        e.Graphics.DrawImage(image, r, new Rectangle(0, 0, r.Width, r.Height), GraphicsUnit.Pixel);
    }

    // Displays a modal dialog box for value selection.
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        var dimensionSize = new Size(16, 16);
        if (context.Instance is ImageList imgList)
        {
            dimensionSize = imgList.ImageSize;
        }
        var imageRef = ImageRef.Empty;

        if (value is string s)
            imageRef = s;

        using var ice = new CompositeImageListEditorForm((string)imageRef, dimensionSize);
        // Any result other than OK returns the incoming value, so the property keeps what it had.
        return ice.ShowDialog() switch
        {
            DialogResult.OK => ice.Result.ToString(),
            _ => value,
        };
    }
}
