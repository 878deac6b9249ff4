/*
 * Holds per-column sort settings for ListViewEx in a strongly typed list built on CollectionBase,
 * whose untyped inner list is wrapped here with casts to ColumnHeaderDetails.
 */
using System;
using System.Collections;

namespace Velberex.Windows.Forms;

[Serializable]
public class ColumnHeaderDetails
{
	public ColumnHeaderDetails()
	{
	}

	public SortDataType SortType { get; set; }
}

public class ColumnHeaderDetailsCollection : CollectionBase
{
	public ColumnHeaderDetailsCollection(ListViewEx parent)
	{
		Parent = parent;
	}

	public ListViewEx Parent { get; private set; }

	public ColumnHeaderDetails this[int index]
	{
		// The cast throws InvalidCastException if an object of another type was stored through the
		// untyped list.
		get => (ColumnHeaderDetails)List[index];
		set => List[index] = value;
	}

	public int Add(ColumnHeaderDetails value)
	{
		return List.Add(value);
	}

	public void AddRange(ColumnHeaderDetails[] items)
	{
		foreach (var t in items)
		{
			Add(t);
		}
	}

	public int IndexOf(ColumnHeaderDetails value)
	{
		return List.IndexOf(value);
	}

	public void Insert(int index, ColumnHeaderDetails value)
	{
		List.Insert(index, value);
	}

	public void Remove(ColumnHeaderDetails value)
	{
		// Checking first makes removing an absent item do nothing, where CollectionBase would
		// otherwise throw ArgumentException.
		if (List.Contains(value))
		{
			List.Remove(value);
		}
	}

	public bool Contains(ColumnHeaderDetails value)
	{
		return List.Contains(value);
	}

	public ColumnHeaderDetails[] ToArray()
	{
		// Copies the items in list order into a new array, so changing the array does not change
		// the collection.
		var getArray = new ColumnHeaderDetails[Count];

		List.CopyTo(getArray, 0);
		return getArray;
	}

	protected override void OnInsertComplete(int index, object value)
	{
		base.OnInsertComplete(index, value);
	}

	protected override void OnRemoveComplete(int index, object value)
	{
		base.OnRemoveComplete(index, value);
	}
}
