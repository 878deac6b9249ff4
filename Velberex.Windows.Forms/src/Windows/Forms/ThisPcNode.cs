/*
 * Tree node for the computer root, labelled "This PC" and using the "thispc" image in both states.
 */
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class ThisPcNode : TreeNode
    {
        public ThisPcNode() 
        {
            Text = "This PC";
            ImageKey = SelectedImageKey = ("thispc");
        }

    }
}
