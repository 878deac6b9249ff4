/*
 * Displays a directory as a tree node. The constructor converts the string to a DirectoryRef and
 * assigns it through the Path setter, which sets the node's text to the final location segment and
 * both icon keys to "folder".
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class FolderNode : TreeNode
    {

        private DirectoryRef _path;

        public FolderNode(string path)
        {
            Path = (DirectoryRef)path;
        }

        [Browsable(true), DefaultValue(null), Category("Behavior"), Description("The full location of the FolderNode.")]
        public DirectoryRef Path { 
            get => _path;
            set
            {
                _path = value;
                // For example, "C:\Data\Logs" gives "Logs", while a location ending in a separator
                // gives empty text.
                if (_path.Populated())
                    Text = (_path.Populated()) ? _path._Location.Split(System.IO.Path.DirectorySeparatorChar).Last() : "";
                else Text = "";
                // Icon is set even when the path is not populated, so the node always shows a
                // folder.
                ImageKey = SelectedImageKey = ("folder");
            }
        }
    }
}
