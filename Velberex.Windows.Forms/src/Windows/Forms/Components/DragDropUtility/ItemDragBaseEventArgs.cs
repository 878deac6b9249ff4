using System;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Components.DragDropUtility
{
	/// <summary>
	/// Event data for an item dragged over a control: the control and the drag arguments it received.
	/// </summary>
	public class ItemDragBaseEventArgs : EventArgs
	{
		public ItemDragBaseEventArgs(Control control, DragEventArgs args)
		{
			Control = control;
			Args = args;
		}

		/// <summary>
		/// The control the item is dragged over.
		/// </summary>
		public Control Control { get; }

		/// <summary>
		/// The drag arguments the control received.
		/// </summary>
		public DragEventArgs Args { get; }
	}
}
