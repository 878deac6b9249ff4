using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A <see cref="ListView"/> with a column that fills the remaining width, batched editing through
/// <see cref="EditingLock(bool)"/>, sorting by column, drag reordering, selection helpers and the
/// Delete key reported as <see cref="ItemDeleted"/>.
/// </summary>
[DefaultEvent("ItemDoubleClicked")]
public class ListViewEx : ListView
{
	/// <summary>
	/// Represents the method that handles <see cref="ItemDoubleClicked"/>.
	/// </summary>
	public delegate void ItemDoubleClickedEventHandler(object sender, ItemDoubleClickedEventArgs e);

	private int _ColumnAutoFillIndex = -1;
	private bool _AutoSort;
	private int _AutoSortDefaultColumnIndex = -1;
	private SortOrder _AutoSortDefaultSortOrder = SortOrder.Ascending;
	private bool _AutoDragDropReorder;
	private bool autoSizing;
	private ListViewGroupState groupState = ListViewGroupState.Normal;

	public ListViewEx()
	{
		ColumnDetails = new ColumnHeaderDetailsCollection(this);
		// The programs' designers leave View out, relying on Details being the default here.
		View = View.Details;
	}

	#region Events
	/// <summary>
	/// Raised when an item is double-clicked; the item is null when the click missed every item.
	/// </summary>
	[Category("Action")]
	public event ItemDoubleClickedEventHandler ItemDoubleClicked;
	protected virtual void OnItemDoubleClicked(ItemDoubleClickedEventArgs e)
	{
		ItemDoubleClicked?.Invoke(this, e);
	}

	/// <summary>
	/// Raised when the Delete key is pressed while items are selected; the handler deletes them.
	/// </summary>
	[Category("Action")]
	public event EventHandler ItemDeleted;
	protected virtual void OnItemDeleted()
	{
		ItemDeleted?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Raised, like <see cref="ItemDeleted"/>, when the Delete key is pressed while items are
	/// selected.
	/// </summary>
	[Category("Action")]
	public event EventHandler KeyDeleteActionChanged;
	protected virtual void OnKeyDeleteActionChanged()
	{
		KeyDeleteActionChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Raised when the user has reordered the items by dragging.
	/// </summary>
	[Category("Action")]
	public event EventHandler ItemsReordered;
	protected virtual void OnItemsReordered()
	{
		ItemsReordered?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Raised when the user changes a column's width or position, or the sort column or order.
	/// </summary>
	[Category("Property Changed")]
	public event EventHandler ColumnOptionChanged;
	protected virtual void OnColumnOptionChanged()
	{
		ColumnOptionChanged?.Invoke(this, EventArgs.Empty);
	}
	#endregion

	#region Properties
	/// <summary>
	/// Set while an <see cref="EditingLock(bool)"/> is open; the <see cref="ListViewExModifier"/>
	/// clears it when disposed.
	/// </summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool _IsEditLocked { get; set; }

	/// <summary>
	/// The index of the column that is widened or narrowed to fill the client width; -1 for none.
	/// </summary>
	[Category("Layout")]
	[DefaultValue(-1)]
	[Description("The index of the column that fills the width left over by the other columns; -1 for none. Default: -1")]
	public int ColumnAutoFillIndex
	{
		get => _ColumnAutoFillIndex;
		set
		{
			_ColumnAutoFillIndex = value;
			AutoSizeColumn(-1, 0, true);
		}
	}

	/// <summary>
	/// The sort type of each column, by column index; columns without an entry sort as text.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ColumnHeaderDetailsCollection ColumnDetails { get; }

	/// <summary>
	/// Whether clicking a column header sorts the items by that column. When switched on with
	/// <see cref="AutoSortDefaultColumnIndex"/> set, the items are sorted by that column.
	/// </summary>
	[Category("Behavior")]
	[DefaultValue(false)]
	[Description("Whether clicking a column header sorts the list by that column. Default: False")]
	public bool AutoSort
	{
		get => _AutoSort;
		set
		{
			_AutoSort = value;
			ApplyDefaultSort();
		}
	}

	/// <summary>
	/// The column sorted by when <see cref="AutoSort"/> is on; -1 for none.
	/// </summary>
	[Category("Behavior")]
	[DefaultValue(-1)]
	[Description("The column the list is sorted by when AutoSort is on; -1 for none. Default: -1")]
	public int AutoSortDefaultColumnIndex
	{
		get => _AutoSortDefaultColumnIndex;
		set
		{
			_AutoSortDefaultColumnIndex = value;
			ApplyDefaultSort();
		}
	}

	/// <summary>
	/// The order the default column is sorted in.
	/// </summary>
	[Category("Behavior")]
	[DefaultValue(typeof(SortOrder), "Ascending")]
	[Description("The order of the default sort column. Default: Ascending")]
	public SortOrder AutoSortDefaultSortOrder
	{
		get => _AutoSortDefaultSortOrder;
		set
		{
			_AutoSortDefaultSortOrder = value;
			ApplyDefaultSort();
		}
	}

	/// <summary>
	/// The column the items are currently sorted by; -1 when unsorted.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public int SortColumn { get; private set; } = -1;

	/// <summary>
	/// The order of <see cref="SortColumn"/>.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public SortOrder SortColumnOrder { get; private set; } = SortOrder.None;

	/// <summary>
	/// Whether dragging an item starts a drag-and-drop of that item, for other controls to take.
	/// </summary>
	[Category("Behavior")]
	[DefaultValue(false)]
	[Description("Whether dragging an item starts a drag-and-drop operation carrying the item. Default: False")]
	public bool AutoDragDrop { get; set; }

	/// <summary>
	/// Whether items can be reordered by dragging them within the list.
	/// </summary>
	[Category("Behavior")]
	[DefaultValue(false)]
	[Description("Whether items can be reordered by dragging them within the list. Default: False")]
	public bool AutoDragDropReorder
	{
		get => _AutoDragDropReorder;
		set
		{
			_AutoDragDropReorder = value;
			if (value)
			{
				AllowDrop = true;
			}
		}
	}

	/// <summary>
	/// The first selected item, or null.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ListViewItem FirstSelectedItem => SelectedItems.Count > 0 ? SelectedItems[0] : null;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool HasSelection => SelectedIndices.Count > 0;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool HasItems => Items.Count > 0;

	/// <summary>
	/// Whether the selection can move up: something is selected and the first item is not.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool CanMoveUp => HasSelection && !Items[0].Selected;

	/// <summary>
	/// Whether the selection can move down: something is selected and the last item is not.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool CanMoveDown => HasSelection && !Items[Items.Count - 1].Selected;
	#endregion

	#region Editing
	/// <summary>
	/// Suspends drawing until the returned <see cref="ListViewExModifier"/> is disposed.
	/// </summary>
	/// <param name="clear">true to remove every item first (the groups stay).</param>
	public ListViewExModifier EditingLock(bool clear = false)
	{
		// A lock inside a lock does not begin a second update; the first modifier disposed ends it.
		if (!_IsEditLocked)
		{
			_IsEditLocked = true;
			BeginUpdate();
		}

		if (clear)
		{
			// Deselecting first raises SelectedIndexChanged, which Mono's Items.Clear does not.
			SelectedItems.Clear();
			Items.Clear();
		}

		return new ListViewExModifier(this);
	}

	/// <summary>
	/// Sizes a column so the columns together fill the client width.
	/// </summary>
	/// <param name="columnIndex">The column to size; -1 for <see cref="ColumnAutoFillIndex"/>.</param>
	/// <param name="margin">Pixels to leave free at the right.</param>
	/// <param name="invalidate">true to repaint the list afterwards.</param>
	public void AutoSizeColumn(int columnIndex = -1, int margin = 0, bool invalidate = false)
	{
		if (columnIndex < 0)
		{
			columnIndex = _ColumnAutoFillIndex;
		}

		if (autoSizing || _IsEditLocked || columnIndex < 0 || columnIndex >= Columns.Count)
		{
			return;
		}

		int others = 0;
		for (int i = 0; i < Columns.Count; i++)
		{
			if (i != columnIndex)
			{
				others += Columns[i].Width;
			}
		}

		int width = Math.Max(ClientSize.Width - others - margin, 20);
		if (Columns[columnIndex].Width != width)
		{
			autoSizing = true;
			Columns[columnIndex].Width = width;
			autoSizing = false;
		}

		if (invalidate)
		{
			Invalidate();
		}
	}
	#endregion

	#region Sorting
	/// <summary>
	/// Sorts the items by a column. Sorting by the current column again reverses the order; a new
	/// column starts ascending, or in <see cref="AutoSortDefaultSortOrder"/> for the default column.
	/// </summary>
	public void SortByColumn(int columnIndex)
	{
		SortOrder order;
		if (columnIndex == SortColumn)
		{
			order = SortColumnOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
		}
		else
		{
			order = columnIndex == _AutoSortDefaultColumnIndex && _AutoSortDefaultSortOrder != SortOrder.None ? _AutoSortDefaultSortOrder : SortOrder.Ascending;
		}

		SortByColumn(columnIndex, order);
		OnColumnOptionChanged();
	}

	/// <summary>
	/// Sorts the items by a column in the given order; <see cref="SortOrder.None"/> stops sorting.
	/// </summary>
	public void SortByColumn(int columnIndex, SortOrder order)
	{
		SortColumn = order == SortOrder.None ? -1 : columnIndex;
		SortColumnOrder = order;
		// Assigning the sorter sorts the items, and the list keeps them sorted as items are added.
		ListViewItemSorter = order == SortOrder.None ? null : new ItemComparer(this, columnIndex, order);
	}

	private void ApplyDefaultSort()
	{
		if (_AutoSort && _AutoSortDefaultColumnIndex > -1)
		{
			SortByColumn(_AutoSortDefaultColumnIndex, _AutoSortDefaultSortOrder == SortOrder.None ? SortOrder.Ascending : _AutoSortDefaultSortOrder);
		}
	}

	protected override void OnColumnClick(ColumnClickEventArgs e)
	{
		base.OnColumnClick(e);
		if (_AutoSort)
		{
			SortByColumn(e.Column);
		}
	}

	/// <summary>
	/// Compares two items by the text of one column, as the column's <see cref="ColumnHeaderDetails.SortType"/> says.
	/// </summary>
	private sealed class ItemComparer : System.Collections.IComparer
	{
		private readonly int column;
		private readonly SortDataType type;
		private readonly int direction;

		public ItemComparer(ListViewEx list, int column, SortOrder order)
		{
			this.column = column;
			type = column >= 0 && column < list.ColumnDetails.Count ? list.ColumnDetails[column].SortType : SortDataType.String;
			direction = order == SortOrder.Descending ? -1 : 1;
		}

		public int Compare(object x, object y)
		{
			string a = Text(x as ListViewItem);
			string b = Text(y as ListViewItem);
			int result;
			switch (type)
			{
				case SortDataType.Integer when long.TryParse(a, NumberStyles.Any, CultureInfo.CurrentCulture, out long la) && long.TryParse(b, NumberStyles.Any, CultureInfo.CurrentCulture, out long lb):
					result = la.CompareTo(lb);
					break;
				case SortDataType.Double when double.TryParse(a, NumberStyles.Any, CultureInfo.CurrentCulture, out double da) && double.TryParse(b, NumberStyles.Any, CultureInfo.CurrentCulture, out double db):
					result = da.CompareTo(db);
					break;
				case SortDataType.DateTime when DateTime.TryParse(a, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime ta) && DateTime.TryParse(b, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime tb):
					result = ta.CompareTo(tb);
					break;
				default:
					result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
					break;
			}

			return result * direction;
		}

		private string Text(ListViewItem item)
		{
			if (item == null)
			{
				return "";
			}

			return column < item.SubItems.Count ? item.SubItems[column].Text : "";
		}
	}
	#endregion

	#region Moving and selecting
	/// <summary>
	/// Moves every selected item up one place.
	/// </summary>
	public void MoveSelectedItemsUp()
	{
		if (!CanMoveUp)
		{
			return;
		}

		BeginUpdate();
		foreach (int index in SortedSelectedIndices(false))
		{
			MoveItem(Items[index], index - 1);
		}
		EndUpdate();
	}

	/// <summary>
	/// Moves every selected item down one place.
	/// </summary>
	public void MoveSelectedItemsDown()
	{
		if (!CanMoveDown)
		{
			return;
		}

		BeginUpdate();
		foreach (int index in SortedSelectedIndices(true))
		{
			MoveItem(Items[index], index + 1);
		}
		EndUpdate();
	}

	public void MoveItemToTop(ListViewItem item)
	{
		MoveItem(item, 0);
	}

	public void MoveItemToBottom(ListViewItem item)
	{
		MoveItem(item, Items.Count - 1);
	}

	/// <summary>
	/// Moves an item to a new index, keeping its selection and focus.
	/// </summary>
	private void MoveItem(ListViewItem item, int index)
	{
		if (item == null || item.ListView != this)
		{
			return;
		}

		bool selected = item.Selected;
		bool focused = item.Focused;
		Items.Remove(item);
		Items.Insert(Math.Max(0, Math.Min(index, Items.Count)), item);
		item.Selected = selected;
		item.Focused = focused;
		item.EnsureVisible();
	}

	private List<int> SortedSelectedIndices(bool descending)
	{
		var indices = new List<int>(SelectedIndices.Count);
		foreach (int index in SelectedIndices)
		{
			indices.Add(index);
		}

		indices.Sort();
		if (descending)
		{
			indices.Reverse();
		}

		return indices;
	}

	/// <summary>
	/// Selects only the first item.
	/// </summary>
	/// <param name="focus">true to also give the list the input focus.</param>
	public void SelectFirstItem(bool focus = false)
	{
		SelectOnly(0, focus);
	}

	/// <summary>
	/// Selects only the last item.
	/// </summary>
	/// <param name="focus">true to also give the list the input focus.</param>
	public void SelectLastItem(bool focus = false)
	{
		SelectOnly(Items.Count - 1, focus);
	}

	private void SelectOnly(int index, bool focus)
	{
		if (index < 0 || index >= Items.Count)
		{
			return;
		}

		SelectedItems.Clear();
		Items[index].Selected = true;
		Items[index].Focused = true;
		Items[index].EnsureVisible();
		if (focus)
		{
			Focus();
		}
	}

	/// <summary>
	/// Removes the selected items and selects the item that took the place of the first one (or
	/// the new last item).
	/// </summary>
	public void RemoveSelectedItemsSelectNext()
	{
		if (!HasSelection)
		{
			return;
		}

		List<int> indices = SortedSelectedIndices(true);
		int next = indices[indices.Count - 1];
		foreach (int index in indices)
		{
			Items.RemoveAt(index);
		}

		SelectOnly(Math.Min(next, Items.Count - 1), false);
	}

	/// <summary>
	/// Removes an item and selects the item that took its place (or the new last item).
	/// </summary>
	public void RemoveItemSelectNext(ListViewItem item)
	{
		if (item == null || item.ListView != this)
		{
			return;
		}

		int next = item.Index;
		Items.Remove(item);
		SelectOnly(Math.Min(next, Items.Count - 1), false);
	}
	#endregion

	#region Groups and tags
	/// <summary>
	/// Returns the group with the key (or, without a key, the header), creating it if missing.
	/// </summary>
	public ListViewGroup GetOrCreateGroup(string header, string key = null)
	{
		key ??= header;
		foreach (ListViewGroup group in Groups)
		{
			if (group.Name == key)
			{
				return group;
			}
		}

		var created = new ListViewGroup(key, header);
		Groups.Add(created);
		ApplyGroupState(created);
		return created;
	}

	/// <summary>
	/// Sets the state (for example collapsible) of every group, now and as groups are created.
	/// Only the Windows list view draws group states.
	/// </summary>
	public void SetGroupState(ListViewGroupState state)
	{
		groupState = state;
		foreach (ListViewGroup group in Groups)
		{
			ApplyGroupState(group);
		}
	}

	public ListViewItem FindItemWithTag(object tag)
	{
		foreach (ListViewItem item in Items)
		{
			if (Equals(item.Tag, tag))
			{
				return item;
			}
		}

		return null;
	}

	public List<ListViewItem> FindItemsWithTag(object tag)
	{
		var found = new List<ListViewItem>();
		foreach (ListViewItem item in Items)
		{
			if (Equals(item.Tag, tag))
			{
				found.Add(item);
			}
		}

		return found;
	}
	#endregion

	#region Settings
	/// <summary>
	/// Saves the column widths and positions and the sort to a file in the application's data
	/// directory.
	/// </summary>
	public void SaveToApplicationSettings(string fileName)
	{
		if (WindowsFramework.Instance == null || !fileName.Populated())
		{
			return;
		}

		var settings = new ListViewExSettings { SortColumn = SortColumn, SortOrder = SortColumnOrder };
		foreach (ColumnHeader column in Columns)
		{
			settings.Widths.Add(column.Width);
			settings.DisplayIndices.Add(column.DisplayIndex);
		}

		string file = WindowsFramework.Instance.Paths.DataDirectory + fileName;
		System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
		System.IO.File.WriteAllText(file, Json.Serialize(settings));
	}

	/// <summary>
	/// Loads what <see cref="SaveToApplicationSettings"/> saved; a missing file changes nothing.
	/// </summary>
	public void LoadFromApplicationSettings(string fileName)
	{
		if (WindowsFramework.Instance == null || !fileName.Populated())
		{
			return;
		}

		string file = WindowsFramework.Instance.Paths.DataDirectory + fileName;
		if (!System.IO.File.Exists(file))
		{
			return;
		}

		var settings = Json.Deserialize<ListViewExSettings>(System.IO.File.ReadAllText(file));
		// Settings saved for another set of columns are ignored.
		if (settings == null || settings.Widths.Count != Columns.Count || settings.DisplayIndices.Count != Columns.Count)
		{
			return;
		}

		for (int i = 0; i < Columns.Count; i++)
		{
			Columns[i].Width = settings.Widths[i];
			Columns[i].DisplayIndex = settings.DisplayIndices[i];
		}

		if (settings.SortColumn > -1 && settings.SortColumn < Columns.Count)
		{
			SortByColumn(settings.SortColumn, settings.SortOrder);
		}
	}

	/// <summary>
	/// The column layout and sort saved by <see cref="SaveToApplicationSettings"/>.
	/// </summary>
	public class ListViewExSettings
	{
		public List<int> Widths { get; set; } = new();
		public List<int> DisplayIndices { get; set; } = new();
		public int SortColumn { get; set; } = -1;
		public SortOrder SortOrder { get; set; }
	}
	#endregion

	#region Overrides
	/// <summary>
	/// With OwnerDraw set and no DrawColumnHeader, DrawItem or DrawSubItem handler, the list draws
	/// itself the default way, so its items stay visible.
	/// </summary>
	protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
	{
		e.DrawDefault = true;
		base.OnDrawColumnHeader(e);
	}

	protected override void OnDrawItem(DrawListViewItemEventArgs e)
	{
		e.DrawDefault = true;
		base.OnDrawItem(e);
	}

	protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
	{
		e.DrawDefault = true;
		base.OnDrawSubItem(e);
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
		if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None && HasSelection)
		{
			e.Handled = true;
			OnItemDeleted();
			OnKeyDeleteActionChanged();
		}
	}

	protected override void OnMouseDoubleClick(MouseEventArgs e)
	{
		base.OnMouseDoubleClick(e);
		if (e.Button == MouseButtons.Left)
		{
			OnItemDoubleClicked(new ItemDoubleClickedEventArgs(GetItemAt(e.X, e.Y)));
		}
	}

	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);
		foreach (ListViewGroup group in Groups)
		{
			ApplyGroupState(group);
		}
		AutoSizeColumn(-1, 0, false);
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		AutoSizeColumn(-1, 0, false);
	}

	protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
	{
		base.OnColumnWidthChanged(e);
		if (autoSizing)
		{
			return;
		}

		if (e.ColumnIndex != _ColumnAutoFillIndex)
		{
			AutoSizeColumn(-1, 0, false);
		}

		if (!_IsEditLocked)
		{
			OnColumnOptionChanged();
		}
	}

	protected override void OnColumnReordered(ColumnReorderedEventArgs e)
	{
		base.OnColumnReordered(e);
		OnColumnOptionChanged();
	}

	protected override void OnItemDrag(ItemDragEventArgs e)
	{
		base.OnItemDrag(e);
		if ((AutoDragDrop || _AutoDragDropReorder) && e.Item is ListViewItem item)
		{
			DoDragDrop(item, _AutoDragDropReorder ? DragDropEffects.Move | DragDropEffects.Copy : DragDropEffects.Copy);
		}
	}

	protected override void OnDragOver(DragEventArgs drgevent)
	{
		if (IsReorderDrag(drgevent))
		{
			drgevent.Effect = DragDropEffects.Move;
			return;
		}

		base.OnDragOver(drgevent);
	}

	protected override void OnDragEnter(DragEventArgs drgevent)
	{
		if (IsReorderDrag(drgevent))
		{
			drgevent.Effect = DragDropEffects.Move;
			return;
		}

		base.OnDragEnter(drgevent);
	}

	/// <summary>
	/// An item dragged within the list is moved to where it is dropped; the drop is not passed on
	/// to DragDrop handlers, which only see items from elsewhere.
	/// </summary>
	protected override void OnDragDrop(DragEventArgs drgevent)
	{
		if (!IsReorderDrag(drgevent))
		{
			base.OnDragDrop(drgevent);
			return;
		}

		var item = (ListViewItem)drgevent.Data.GetData(typeof(ListViewItem));
		Point point = PointToClient(new Point(drgevent.X, drgevent.Y));
		ListViewItem target = GetItemAt(point.X, point.Y);
		int index = target == null ? Items.Count - 1 : target.Index;
		if (index != item.Index)
		{
			MoveItem(item, index);
			OnItemsReordered();
		}
	}

	private bool IsReorderDrag(DragEventArgs e)
	{
		return _AutoDragDropReorder && e.Data != null && e.Data.GetDataPresent(typeof(ListViewItem)) && e.Data.GetData(typeof(ListViewItem)) is ListViewItem item && item.ListView == this;
	}
	#endregion

	#region Group state
	private const int LVM_SETGROUPINFO = 0x1000 + 147;
	private const int LVGF_STATE = 0x4;
	private const int LVGF_GROUPID = 0x10;

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	private struct LVGROUP
	{
		public int cbSize;
		public int mask;
		public IntPtr pszHeader;
		public int cchHeader;
		public IntPtr pszFooter;
		public int cchFooter;
		public int iGroupId;
		public int stateMask;
		public int state;
		public int uAlign;
	}

	[DllImport("user32.dll", EntryPoint = "SendMessageW")]
	private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref LVGROUP lParam);

	/// <summary>
	/// Group states exist only in the Windows list view, so elsewhere nothing is sent.
	/// </summary>
	private void ApplyGroupState(ListViewGroup group)
	{
		if (!IsHandleCreated || Environment.OSVersion.Platform != PlatformID.Win32NT || Type.GetType("Mono.Runtime") != null)
		{
			return;
		}

		var info = new LVGROUP
		{
			cbSize = Marshal.SizeOf(typeof(LVGROUP)),
			mask = LVGF_STATE | LVGF_GROUPID,
			iGroupId = (int)typeof(ListViewGroup).GetProperty("ID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(group),
			stateMask = (int)groupState,
			state = (int)groupState
		};
		SendMessage(Handle, LVM_SETGROUPINFO, (IntPtr)info.iGroupId, ref info);
	}
	#endregion
}

/// <summary>
/// The states of a <see cref="ListViewGroup"/> (the Windows LVGS_ flags).
/// </summary>
[Flags]
public enum ListViewGroupState
{
	Normal = 0,
	Collapsed = 1,
	Hidden = 2,
	NoHeader = 4,
	Collapsible = 8
}

/// <summary>
/// Carries the item of <see cref="ListViewEx.ItemDoubleClicked"/>.
/// </summary>
public class ItemDoubleClickedEventArgs : EventArgs
{
	public ItemDoubleClickedEventArgs(ListViewItem item)
	{
		Item = item;
	}

	/// <summary>
	/// The double-clicked item; null when the double-click missed every item.
	/// </summary>
	public ListViewItem Item { get; }
}
