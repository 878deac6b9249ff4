/*
 * Ordered, list-backed store of combo box items that raises CollectionChanged after each Add,
 * Insert, Remove, RemoveAt, AddRange and Clear. The convenience Add and AddSeparator overloads
 * build a ComboBoxExItem or ComboBoxExItemSeparator and pass it through the single-item Add, so
 * they raise the same event. Replacing an item through the indexer raises no event.
 */
namespace Velberex.Windows.Forms.Controls.Metro;

using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

/// <summary>
/// Represents a collection of <see cref="ComboBoxBaseItem"/>.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Advanced)]
public class ComboBoxExItemCollection : IList<ComboBoxBaseItem>, INotifyCollectionChanged
{
    #region Fields

    private readonly List<ComboBoxBaseItem> list;
    internal bool isAutoIndenting;

    #endregion Fields

    #region Public Constructors

    public ComboBoxExItemCollection()
    {
        // The initial capacity of 16 only presizes the list; it sets no limit on the count.
        list = new List<ComboBoxBaseItem>(16);
    }

    #endregion Public Constructors

    #region Public Events

    /// <inheritdoc />
    public event NotifyCollectionChangedEventHandler CollectionChanged;

    #endregion Public Events

    #region Public Properties

    /// <inheritdoc />
    public ComboBoxBaseItem this[int index]
    {
        get
        {
            // An index of -1 returns null instead of throwing. Any other negative index, or one at
            // or above Count, throws.
            if (index == -1)
            {
                return null;
            }

            if (index < 0 || index >= list.Count)
            {
                throw new ArgumentOutOfRangeException("index", "index of out of range.");
            }

            return list[index];
        }
        // The setter has no -1 case, so assigning at -1 throws.
        set
        {
            if (index >= 0 && index < list.Count)
            {
                list[index] = value;
            }
            else
            {
                throw new ArgumentOutOfRangeException("index", "index of out of range.");
            }
        }
    }

    /// <inheritdoc />
    public int Count => list.Count;

    /// <inheritdoc />
    public bool IsReadOnly => false;

    #endregion Public Properties

    public ComboBoxBaseItem GetItemByKey(string key)
    {
        Velberex.ThrowIf.Value.IsNullOrEmpty(key);

        // If several items share a key, the first in list order is returned. If none matches, null
        // is returned.
        return list.FirstOrDefault(item => item.Key == key);
    }

    #region Public Methods

    public void Add(ComboBoxBaseItem item)
    {
        list.Add(item);
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
    }

    public void Add(string text, string key = null, string subTitle = null,
        object data = null, Image image = null, bool autoIndent = true, int indentWidth = 2,
        bool link = false, Color? foreColor = null, Color? subTitleColor = null
    )
    {
        // Null colours become Color.Empty, which the item's drawing code treats as "use the theme
        // or system colour".
        Add(new ComboBoxExItem
        {
            Text = text,
            Key = key,
            Subtitle = subTitle,
            Data = data,
            Image = image,
            AutoIndent = autoIndent,
            IndentWidth = indentWidth,
            Link = link,
            ForeColor = foreColor ?? Color.Empty,
            SubtitleColor = subTitleColor ?? Color.Empty
        });
    }

    /// <summary>
    /// A call with no arguments binds here rather than to the all-optional overload below, because
    /// C# prefers the candidate that fills no omitted optional parameters.
    /// </summary>
    public void AddSeparator()
    {
        Add(new ComboBoxExItemSeparator());
    }

    public void AddSeparator(string text = null, string key = null,
        string subTitle = null, object data = null, Image image = null,
        Color? foreColor = null, bool suppressLine = false
    )
    {
        Add(new ComboBoxExItemSeparator
        {
            Text = text,
            Key = key,
            Subtitle = subTitle,
            Data = data,
            Image = image,
            ForeColor = foreColor ?? Color.Empty,
            SuppressLine = suppressLine
        });
    }

    public void AddRange(ComboBoxBaseItem[] items)
    {
        // A null array is ignored without raising an event.
        if (items == null)
        {
            return;
        }

        // Items are added straight to the list, so the whole batch raises one event. An empty
        // array still raises it, with an empty item list.
        for (int i = 0; i < items.Length; i++)
        {
            list.Add(items[i]);
        }

        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items));
    }

    /// <inheritdoc />
    public void Clear()
    {
        list.Clear();
        // Reset carries no items, so listeners must re-read the collection.
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    /// <inheritdoc />
    public bool Contains(ComboBoxBaseItem item) => list.Contains(item);

    /// <inheritdoc />
    public void CopyTo(ComboBoxBaseItem[] array, int arrayIndex) => list.CopyTo(array, arrayIndex);

    /// <inheritdoc />
    public int IndexOf(ComboBoxBaseItem item) => list.IndexOf(item);

    /// <inheritdoc />
    public void Insert(int index, ComboBoxBaseItem item)
    {
        list.Insert(index, item);
        // The event names the item but not its position, like the other add events.
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
    }

    /// <inheritdoc />
    public bool Remove(ComboBoxBaseItem item)
    {
        bool value = list.Remove(item);
        // The event is raised whether or not the item was found. The return value says which.
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));

        return value;
    }

    /// <inheritdoc />
    public void RemoveAt(int index)
    {
        // The item is read before removal so the event can carry it. An out-of-range index throws
        // here, before anything changes.
        ComboBoxBaseItem item = list[index];
        list.RemoveAt(index);
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
    }

    /// <inheritdoc />
    IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();

    /// <inheritdoc />
    public IEnumerator<ComboBoxBaseItem> GetEnumerator() => list.GetEnumerator();

    #endregion Public Methods
};
