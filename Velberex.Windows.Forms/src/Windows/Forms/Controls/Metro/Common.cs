/*
 * Refreshes the colours of one Metro control by checking its runtime type and calling that type's
 * UpdateColors, passing true in every case.
 */
using System;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Controls.Metro
{
    [Obsolete]
    internal static class Common
    {
        [Obsolete("The Metro system is considered legacy at this point; transition to the new Material system.")]
        public static void NotifyControlsToUpdateColors(Control ctrl)
        {
            // Type patterns never match null, so a null control or any unlisted control type falls
            // through every case and nothing happens; child controls are not visited.
            switch (ctrl)
            {
                case MetroButton ctrlButton:
                    ctrlButton.UpdateColors(Hinting.None, true);
                    break;
                case MetroCheckBox ctrlCheck:
                    ctrlCheck.UpdateColors(Hinting.None, true);
                    break;
                case MetroComboBox ctrlCombo:
                    ctrlCombo.UpdateColors(Hinting.None, true);
                    break;
                // Header, label, link label and separator take only the flag, while the other four
                // also take a Hinting value, which is always None here.
                case MetroHeader ctrlHeader:
                    ctrlHeader.UpdateColors(true);
                    break;
                case MetroLabel ctrlLabel:
                    ctrlLabel.UpdateColors(true);
                    break;
                case MetroLinkLabel ctrlLink:
                    ctrlLink.UpdateColors(true);
                    break;
                case MetroRadioButton ctrlRadio:
                    ctrlRadio.UpdateColors(Hinting.None, true);
                    break;
                case Separator ctrlSeparator:
                    ctrlSeparator.UpdateColors(true);
                    break;
            }
        }
    }
}
