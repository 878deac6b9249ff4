using Velberex.Core;
using System.Text.Json;

namespace Velberex.Windows.Forms
{
	public class ObjectCollectionEditorControlSelectionChangedEventArgs : EventArgs
	{
		#region Functions
		/// <summary>
		/// The list is stored as given, not copied, so changes to it after the event is raised show
		/// through Items.
		/// </summary>
		public ObjectCollectionEditorControlSelectionChangedEventArgs(List<ListViewItem> items)
		{
			Items = items;
		}
		#endregion Functions

		#region Properties
		public List<ListViewItem> Items { get; private set; }
		#endregion Properties
	}
	public class ObjectCollectionEditorControlObjectUpdatedEventArgs : EventArgs
	{
		#region Functions
		/// <summary>
		/// Carries the changed object together with its list row, with Type telling handlers which
		/// kind of update occurred.
		/// </summary>
		public ObjectCollectionEditorControlObjectUpdatedEventArgs(object editedObject, ListViewItem item , ObjectUpdatedType type)
		{
			EditedObject = editedObject;
			ListViewItem = item;
			Type = type;
		}
		#endregion Functions

		#region Properties
		public object EditedObject { get; private set; }
		public ListViewItem ListViewItem { get; private set; }
		public ObjectUpdatedType Type { get; private set; }
		#endregion Properties


	}
}
