/*
 * List view item for a file that uses the "file" image key and shows only the file name of its
 * FileRef as its text.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using WinPath = System.IO.Path;

namespace Velberex.Windows.Forms
{
    public class FileListViewItem : BaseListViewItem
    {
        private FileRef path;

        public FileListViewItem(string path)
        {
            ImageKey = "file";
            Path = (FileRef)path;
        }

        [Browsable(true), DefaultValue(null), Category("Behavior"), Description("The full location of the FileListViewItem.")]
        public FileRef Path { 
            get => path;
            set {
                path = value;
                // GetFileName keeps the extension, so C:\Docs\a.txt shows as "a.txt". An invalid
                // ref shows empty text.
                Text = (path.IsValid) ? WinPath.GetFileName((string)path) : "";
            }
        }
    }
}
