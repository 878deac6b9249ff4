using System;
using System.Collections;

namespace Velberex.Windows.Forms;

/// <summary>
/// The pages of a <see cref="VerticalTabControl"/>. A page added here is added to the control's
/// <see cref="Control.Controls"/> too (if it is not there already), and a page removed here is
/// removed from them.
/// </summary>
public class VerticalTabPageCollection : CollectionBase
{
	private readonly VerticalTabControl owner;
	private VerticalTabPage[] clearing;

	public VerticalTabPageCollection(VerticalTabControl owner)
	{
		this.owner = owner;
	}

	public VerticalTabPage this[int index]
	{
		get => (VerticalTabPage)List[index];
		set => List[index] = value;
	}

	public int Add(VerticalTabPage page)
	{
		return List.Add(page);
	}

	/// <summary>
	/// Adds the pages one at a time, in order.
	/// </summary>
	public void AddRange(VerticalTabPage[] pages)
	{
		foreach (var page in pages)
		{
			Add(page);
		}
	}

	public void Insert(int index, VerticalTabPage page)
	{
		List.Insert(index, page);
	}

	/// <summary>
	/// Removes the page; a page not in the collection is ignored.
	/// </summary>
	public void Remove(VerticalTabPage page)
	{
		if (List.Contains(page))
		{
			List.Remove(page);
		}
	}

	public bool Contains(VerticalTabPage page)
	{
		return List.Contains(page);
	}

	public int IndexOf(VerticalTabPage page)
	{
		return List.IndexOf(page);
	}

	protected override void OnValidate(object value)
	{
		base.OnValidate(value);
		if (value is not VerticalTabPage)
		{
			throw new ArgumentException("Only a VerticalTabPage can be added to a VerticalTabControl.", nameof(value));
		}
	}

	protected override void OnInsertComplete(int index, object value)
	{
		base.OnInsertComplete(index, value);
		var page = (VerticalTabPage)value;
		if (!owner.Controls.Contains(page))
		{
			owner.Controls.Add(page);
		}

		// Only the active page is shown; the first page added becomes active.
		page.Visible = page == owner.ActiveVerticalTabPage;
		owner.MeasureTabs();
		owner.EnsureSelection();
	}

	protected override void OnRemoveComplete(int index, object value)
	{
		base.OnRemoveComplete(index, value);
		var page = (VerticalTabPage)value;
		if (owner.Controls.Contains(page))
		{
			owner.Controls.Remove(page);
		}

		owner.MeasureTabs();
		owner.EnsureSelection();
	}

	protected override void OnClear()
	{
		base.OnClear();
		clearing = new VerticalTabPage[Count];
		InnerList.CopyTo(clearing);
	}

	protected override void OnClearComplete()
	{
		base.OnClearComplete();
		foreach (var page in clearing)
		{
			if (owner.Controls.Contains(page))
			{
				owner.Controls.Remove(page);
			}
		}

		clearing = null;
		owner.MeasureTabs();
		owner.EnsureSelection();
	}
}
