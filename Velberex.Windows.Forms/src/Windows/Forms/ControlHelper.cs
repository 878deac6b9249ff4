using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Velberex.Win32;
using static Velberex.Win32.User32;

namespace Velberex.Windows.Forms;

/// <summary>
/// Static helper class for working with controls
/// </summary>
public static class ControlHelper
{
	/// <summary>
	/// Sets a particular item as the selected item by passing in its string value
	/// </summary>
	/// <param name="box">The ComboBox to operate on</param>
	/// <param name="value">The items ToString() value you wish to select</param>
	public static void SetStringValue(this ComboBox box, string value)
	{
		// Only the first item whose ToString matches exactly is selected; when nothing matches,
		// the current selection stays as it is.
		for (int index = 0; index < box.Items.Count; index++)
		{
			if (box.Items[index].ToString() == value)
			{
				box.SelectedIndex = index;
				break;
			}
		}
	}

	/// <summary>
	/// A class required for storing any ref type value for a <T> defined in EnumToComboBox()
	/// </summary>
	/// <typeparam name="T"></typeparam>
	class EnumValue<T>
	{
		public T Value { get; set; }
		public bool SpaceAtCapitals { get; set; }

		/// <summary>
		/// This item text is what the combo shows; Value keeps the enum itself so no string parsing
		/// is needed when reading it back.
		/// </summary>
		public override string ToString()
		{
			if (SpaceAtCapitals)
				return this.Value.ToString().SpaceAtCapitals();
			else
				return this.Value.ToString();
		}
	}

	/// <summary>
	/// Imports the EnumComboBox with the values of T, using the default and option to highlight capitals
	/// </summary>
	/// <typeparam name="T">The enumeration object to work with</typeparam>
	/// <param name="combo"></param>
	/// <param name="defaultValue"></param>
	/// <param name="spaceAtCapitals">Whether or not to space values at capitals</param>
	public static void EnumToComboBox<T>(this ComboBox combo, T defaultValue, bool spaceAtCapitals = true)
		where T : struct, IConvertible
	{
		combo.Items.Clear();

		T[] values = (T[])Enum.GetValues(typeof(T));
		// It stays -1 when defaultValue is not a member of T, which leaves the combo with no
		// selection.
		int selectedIndex = -1;

		for (int v = 0; v < values.Length; v++)
		{
			EnumValue<T> ev = new EnumValue<T>() { SpaceAtCapitals = spaceAtCapitals, Value = values[v] };

			combo.Items.Add(ev);
			if (values[v].Equals(defaultValue))
				selectedIndex = v;
		}

		combo.SelectedIndex = selectedIndex;
	}
	/// <summary>
	/// Gets an enumeration value from the combo box, based on its currently selected index
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="combo"></param>
	/// <returns>The enumeration, if nothing is selected, default is returned.</returns>
	public static T GetEnumValueFromComboBox<T>(this ComboBox combo)
	{
		// Returns default(T) when nothing is selected or the item was not added by EnumToComboBox
		// with the same T.
		if (combo.SelectedItem is EnumValue<T> tv) return tv.Value;
		else return default(T);
	}

	public static void SetEnumValueToComboBox<T>(this ComboBox combo, T value)
		where T : struct, IConvertible
	{
		int i = 0;

		// The cast in foreach throws if the combo holds any item not created by EnumToComboBox for
		// this T.
		foreach (EnumValue<T> ev in combo.Items)
		{
			if (ev.Value.Equals(value))
			{
				combo.SelectedIndex = i;
				break;
			}
			i++;
		}
	}

	[DllImport("user32.dll")]
	static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

	public static void SetRedraw(Control control, bool canRedraw)
	{
		// WM_SETREDRAW with wParam 0 stops painting; turning it back on does not repaint by
		// itself, so the parent is invalidated, children included.
		if (!canRedraw)
			SendMessage(control.Handle, (int)User32.WindowsMessages.WM_SETREDRAW, 0, 0);
		else
		{
			SendMessage(control.Handle, (int)User32.WindowsMessages.WM_SETREDRAW, 1, 0);
			if (control.Parent != null)
				control.Parent.Invalidate(true);
		}
	}

	[DllImport("user32.dll")]
	static extern int LockWindowUpdate(IntPtr hwndLock);

	/// <summary>
	/// Only one window can be locked at a time, so unlocking passes zero and does not depend on
	/// which control was locked.
	/// </summary>
	public static void SetLockWindow(Control control, bool locked)
	{
		if (!locked)
			LockWindowUpdate(IntPtr.Zero);
		else
			LockWindowUpdate(control.Handle);
	}

	public static void LockUpdate(this Control control)
	{
		LockWindowUpdate(control.Handle);
	}
	public static void UnlockUpdate(this Control control)
	{
		// This releases any window lock, not only the one on this control.
		LockWindowUpdate(IntPtr.Zero);
	}

	public static void ReleaseMouse()
	{
		UnsafeNativeMethods.ReleaseCapture();
	}

	public static Control ReplaceWithControl(this Control toReplace, Control with)
	{
		Velberex.ThrowIf.Control.IsNullOrDisposed(toReplace, nameof(toReplace));
		Velberex.ThrowIf.Control.IsNullOrDisposed(with, nameof(with));

		// The parent is taken before removal; a control without a parent throws at the next line.
		Control original_parent = toReplace.Parent!;
		original_parent.Controls.Remove(toReplace);
		with.Location = toReplace.Location;

		with.Size = toReplace.Size;
		with.Anchor = toReplace.Anchor;
		with.Cursor = toReplace.Cursor;
		with.Dock = toReplace.Dock;
		with.ContextMenuStrip = toReplace.ContextMenuStrip;

		with.TabIndex = toReplace.TabIndex;
		// Properties are copied before disposal, and the replacement is added only once the old
		// control is gone, so both never sit in the parent together.
		toReplace.Dispose();

		original_parent.Controls.Add(with);

		return with;
	}

	public static ListViewItem CreateListViewItem(string text, string imageKey, object tag, ListView listViewToAddTo, params string[] subItems)
	{
		ListViewItem item = new ListViewItem(text, imageKey) { Tag = tag };

		if (subItems != null && subItems.Length > 0)
		{
			foreach (string subItem in subItems) item.SubItems.Add(subItem);
		}

		if (listViewToAddTo != null) listViewToAddTo.Items.Add(item);

		return item;
	}

	public static ListViewItem AddListViewItem(this ListView listViewToAddTo, string text, string imageKey, object tag, params string[] subItems)
	{
		return CreateListViewItem(text, imageKey, tag, listViewToAddTo, subItems);
	}

	public static ListViewItem InsertListViewItem(this ListView listViewToAddTo, int index, string text, string imageKey, object tag, params string[] subItems)
	{
		ListViewItem lvi = CreateListViewItem(text, imageKey, tag, null, subItems);

		listViewToAddTo.Items.Insert(index, lvi);

		return lvi;
	}

	/// <summary>
	/// Selects and focuses the item, scrolling it into view when <paramref name="ensureVisible"/> is set. Other selected
	/// items stay selected.
	/// </summary>
	public static void Select(this ListViewItem item, bool ensureVisible = false)
	{
		item.Selected = true;
		item.Focused = true;
		if (ensureVisible) item.EnsureVisible();
	}

	/// <summary>
	/// The item's Tag as <typeparamref name="T"/>, or the default of <typeparamref name="T"/> when it is another type.
	/// </summary>
	public static T GetTag<T>(this ListViewItem item) => item.Tag is T tag ? tag : default!;

	/// <summary>
	/// Gets a value indicating whether OS supports themes or not.
	/// </summary>
	public static bool IsThemeable
	{
		// Computed once on first access and cached for the life of the process.
		get { return _IsThemeable.Value; }
	}

	private static readonly Lazy<bool> _IsThemeable = new
		Lazy<bool>(() =>
		{
			//Is this windows vista?
			return System.Windows.Forms.Application.RenderWithVisualStyles
				&& !(System.Environment.OSVersion.Version.Major < 6);
		});

	/// <summary>
	/// Gets the DPI scale
	/// </summary>
	/// <param name="control"></param>
	/// <returns></returns>
	public static float DpiScale(this Control control)
	{
		try
		{
			// The window's DPI is divided by the 96 DPI baseline, so 144 DPI gives 1.5. Any
			// failure of the native call falls back to 1.
			return UnsafeNativeMethods.GetDpiForWindow(control.Handle) / 96f;
		}
		catch
		{
			return 1f;
		}
	}

	/// <summary>
	/// Attempts to find a direct type on an ancestor of a control
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="control"></param>
	/// <returns></returns>
	public static T? FindAncestorTraverse<T>(this Control control) where T : Control
	{
		Type ancestor = typeof(T);
		Control? c = control.Parent;

		while (c is not null)
		{
			// Only an exact type match counts; a subclass of T is skipped. Returns null when no
			// ancestor matches.
			if (c.GetType() == ancestor)
				break;

			c = c.Parent;
		}

		return c as T;
	}
}
