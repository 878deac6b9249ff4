/*
 * Static helpers wrap the WinForms file dialogs for picking and saving raster images. The two
 * request methods are lazy iterators: a dialog opens only when enumeration starts, and cancelling
 * yields an empty sequence. RequestSave picks the encoder from the chosen file's extension. It
 * reports an unknown extension or a failed save through Alerts and returns false.
 */
namespace Velberex;

public static class ImageRequest
{
    public static IEnumerable<Image> RequestDotNetSupportedGraphicsFiles(bool multiSelect = true)
    {
        using var ofd = new OpenFileDialog();
        ofd.Filter = $"All Supported Formats|*.jpg;*.png;*.bmp;*.jpeg;*.gif|JPEG Files (*.jpg, *.jpeg)|*.jpg;*.jpeg|Portable Network Graphics Files (*.png)|*.png|Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format Files (*.gif)|*.gif|All Files (*.*)|*";
        ofd.Multiselect = multiSelect;
        ofd.Title = $"Select graphic file{(multiSelect ? "s" : "")}";

        // Because the method uses yield, this dialog appears only when the caller first enumerates
        // the result. A call whose result is never enumerated shows nothing.
        if (ofd.ShowDialog() != DialogResult.OK)
        {
            yield break;
        }

        var files = ofd.FileNames;
        for (int i = 0; i < files.Length; i++)
        {
            // Files for which SafeLoadImage returns null are skipped, so the sequence can be
            // shorter than the selection.
            var img = ImageExtensions.SafeLoadImage(files[i]);
            if (img is not null) yield return img;
        }
    }

    public static IEnumerable<string> RequestDotNetSupportedGraphicsFileNames(bool multiSelect = true)
    {
        using var ofd = new OpenFileDialog();
        ofd.Filter = $"All Supported Formats|*.jpg;*.png;*.bmp;*.jpeg;*.gif|JPEG Files (*.jpg, *.jpeg)|*.jpg;*.jpeg|Portable Network Graphics Files (*.png)|*.png|Bitmap Files (*.bmp)|*.bmp|Graphics Interchange Format Files (*.gif)|*.gif|All Files (*.*)|*";
        ofd.Multiselect = multiSelect;
        ofd.Title = $"Select Graphic File{(multiSelect ? "s" : "")}";

        if (ofd.ShowDialog() != DialogResult.OK)
        {
            yield break;
        }

        var files = ofd.FileNames;
        for (int i = 0; i < files.Length; i++)
        {
            yield return files[i];
        }
    }


    public static bool RequestSave(this Image image)
    {
        using var sfd = new SaveFileDialog();

        sfd.Title = $"Select file to save as";
        sfd.Filter = $"Portable Network Graphics (*.png)|*.png|Bitmap File (*.bmp)|*.bmp|JPEG File (*.jpg)|*.jpg;*.jpeg|Graphics Interchange Format (*.gif)|*.gif";
        sfd.AddExtension = true;
        sfd.DefaultExt = ".png";

        if (sfd.ShowDialog() == DialogResult.OK)
        {
            // The extension is lowercased and stripped of its dot, so "Photo.JPEG" becomes "jpeg"
            // and selects the JPEG encoder.
            var extension = System.IO.Path.GetExtension(sfd.FileName).Trim('.').ToLower();
            System.Drawing.Imaging.ImageFormat format = null;
            switch (extension)
            {
                // Any other extension, or none, shows an alert and returns false without writing a
                // file.
                default:
                    Alerts.Exclamation("Unknown File Format", "You have selected a file with an unknown extension. Please pick a file with extension, png, gif, jpg, or bmp.");
                    return false;
                case ("png"):
                    format = System.Drawing.Imaging.ImageFormat.Png;
                    break;
                case ("bmp"):
                    format = System.Drawing.Imaging.ImageFormat.Bmp;
                    break;
                case ("gif"):
                    format = System.Drawing.Imaging.ImageFormat.Gif;
                    break;
                case "jpg" or "jpeg":
                    format = System.Drawing.Imaging.ImageFormat.Jpeg;
                    break;
            }
            try
            {
                if (format is not null)
                    image.Save(sfd.FileName, format);
            }
            catch (Exception x)
            {
                // A failed save is shown to the user and reported as false instead of being
                // rethrown.
                Alerts.Exception(x);
                return false;
            }
            return true;
        }

        return false;
    }
}
