/*
 * List view item for a directory that uses the "folder" image key and shows the last segment of
 * its DirectoryRef location as its text.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class DirectoryListViewItem : BaseListViewItem
    {
        private DirectoryRef _path;

        public DirectoryListViewItem(string path)
        {
            ImageKey = "folder";
            Path = (DirectoryRef)path;
        }

        [Browsable(true), DefaultValue(null), Category("Behavior"), Description("The full location of the DirectoryListViewItem.")]
        public DirectoryRef Path { 
            get => _path;
            set {
                _path = value;
                // The text is whatever follows the last directory separator, so C:\Data\Reports
                // shows as "Reports" and a location ending in a separator shows as empty; when
                // Populated() is false the text is cleared.
                if (_path.Populated())
                    Text = (_path.Populated()) ? _path._Location.Split(System.IO.Path.DirectorySeparatorChar).Last() : "";
                else Text = "";
            }
        }
    }
}
