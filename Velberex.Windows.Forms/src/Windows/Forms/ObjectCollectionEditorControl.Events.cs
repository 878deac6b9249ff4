using System.Text.Json;

namespace Velberex.Windows.Forms
{
	/// <summary>
	/// How an object of an <see cref="ObjectCollectionEditorControl"/> was updated.
	/// </summary>
	public enum ObjectUpdatedType { Initialization, Added, Edit, Deleted, Resorted }

	/// <summary>
	/// How the add button of an <see cref="ObjectCollectionEditorControl"/> adds an item: added at
	/// once and selected for editing, or edited in a dialog first and added only when accepted.
	/// </summary>
	public enum ObjectCollectionEditorControlAddMode { EditBeforeAdded, AutoEdit }

	/// <summary>
	/// How an <see cref="ObjectCollectionEditorControl"/> copies an item to duplicate it; None
	/// hides the duplicate command.
	/// </summary>
	public enum ObjectCollectionEditorControlDuplicationMethod { None, AssistedDeepCopy, BinarySerializedCopy }

	public delegate void SelectionChangedEventHandler(object sender, ObjectCollectionEditorControlSelectionChangedEventArgs e);

	public delegate void ObjectUpdatedEventHandler(object sender, ObjectCollectionEditorControlObjectUpdatedEventArgs e);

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
