/*
 * Tree node for a drive whose DriveInfo drives both its label and its icon. Assigning DriveInfo,
 * including through the constructor, rebuilds the text and picks matching image keys for the
 * normal and selected states.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class DriveNode : TreeNode
    {
        private DriveInfo _DriveInfo;
        public DriveNode(DriveInfo driveInfo)
        {
            DriveInfo = driveInfo;
        }

        [Browsable(true), DefaultValue(null), Category("Behavior"), Description("The DriveInfo for the DriveNode.")]
        public DriveInfo DriveInfo {
            get => _DriveInfo;
            set
            {
                _DriveInfo = value;
                // A ready drive labelled "Data" at D:\ shows as "Data (D:)". A drive that is not
                // ready shows as " (D:)", since its volume label is not read. A null DriveInfo
                // leaves the text empty.
                Text = _DriveInfo != null ? (_DriveInfo.IsReady ? _DriveInfo.VolumeLabel : "") + " (" + _DriveInfo.Name.TrimEnd('\\') + ")" : "";
                if (_DriveInfo != null)
                {
                    // Unknown drive types fall to default, which leaves any image keys set earlier
                    // unchanged.
                    switch (_DriveInfo.DriveType)
                    {
                        case DriveType.Fixed: ImageKey = SelectedImageKey = "harddrive"; break;
                        case DriveType.Removable: ImageKey = SelectedImageKey = "removabledrive"; break;
                        case DriveType.CDRom: ImageKey = SelectedImageKey = "cd"; break;
                        case DriveType.Network: ImageKey = SelectedImageKey = "networkdrive"; break;
                        case DriveType.Ram: ImageKey = SelectedImageKey = "ram"; break;
                        case DriveType.NoRootDirectory: ImageKey = SelectedImageKey = "driveunused"; break;
                        default: break;
                    }
                }
            }
        }
    }
}
