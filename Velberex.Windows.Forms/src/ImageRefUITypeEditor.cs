using System.ComponentModel;
using System.Drawing.Design;
using Velberex.Windows.Forms;

namespace Velberex;


/// <summary>
/// Property-grid editor that previews an image reference as a 16x16 swatch and edits it in a modal
/// dialog.
/// </summary>
public class ImageRefUITypeEditor : UITypeEditor
{
    // Displays the UI for value selection.
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

    public override bool GetPaintValueSupported(ITypeDescriptorContext context) => true;

    public override void PaintValue(PaintValueEventArgs e)
    {
        base.PaintValue(e);
        Rectangle r = e.Bounds;
        // Shrinks the target by one pixel so the image stays inside the swatch border.
        r.Width -= 1;
        r.Height -= 1;

        e.Graphics.FillRectangle(Brushes.White, e.Bounds);

        if (e.Value?.ToString().Populated() is not true)
            return;

        var gi = new CompositeImage(e.Value.ToString());

        // An unparsable or zero-sized reference leaves the swatch blank.
        if (gi.Size.Width <= 0) return;
        if (gi.Size.Height <= 0) return;

        gi.Size = new Size(16, 16);
        using Image image = gi.Render();
        // Copies only the top-left r-sized area of the 16x16 rendering, without scaling.
        e.Graphics.DrawImage(image, r, new Rectangle(0, 0, r.Width, r.Height), GraphicsUnit.Pixel);
    }

    // Displays a modal dialog box for value selection.
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
        // A populated string value is edited as it is,
        // any other non-empty value is just returned
        if (value is not null && (value is not string stringValue || stringValue.Populated()))
        {
            var imageRef = ImageRef.Empty;

            if (value is string s)
                imageRef = s;
            else
                return value;


            using var ice = new CompositeImageEditorForm((ImageRef)imageRef);
            return ice.ShowDialog() switch
            {
                DialogResult.OK => ((ImageRef?)ice.Result).ToString(),
                _ => value,
            };
        }

        // get the size hint from the properties default value
        // if the size hint is not available use the standard 16x16
        var attr = context.PropertyDescriptor.Attributes[typeof(IconographySizeHintAttribute)] as IconographySizeHintAttribute;
        // Without the size hint attribute a new image starts at 16x16.
        int hintWidth = attr?.Size.Width ?? 16;
        int hintHeight = attr?.Size.Height ?? 16;
        using var editorForm = new CompositeImageEditorForm(hintWidth, hintHeight);
        return editorForm.ShowDialog() switch
        {
            DialogResult.OK => ((ImageRef?)editorForm.Result).ToString(),
            _ => value,
        };
    }
}
