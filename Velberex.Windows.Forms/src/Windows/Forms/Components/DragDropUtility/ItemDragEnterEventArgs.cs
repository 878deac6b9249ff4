/*
 * Defines the event arguments for a drag entering a control; all data comes from the base class.
 */
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Components.DragDropUtility
{
	public class ItemDragEnterEventArgs : ItemDragBaseEventArgs
	{
		public ItemDragEnterEventArgs(Control control, DragEventArgs args)
			: base(control, args)
		{
		}
	}
}
