using System.Drawing.Drawing2D;

namespace Velberex.Windows.Forms;

/// <summary>
/// Shares GDI+ brushes, pens and fonts between controls instead of creating them on every paint. Cached objects are
/// shared: callers must not dispose them.
/// </summary>
public static class DrawingCache
{
    public static BrushCache Brushes { get; } = new();

    public static PenCache Pens { get; } = new();

    public static FontCache Fonts { get; } = new();

    /// <summary>Sets how many objects each cache keeps; 0 turns caching off.</summary>
    public static void SetCacheSize(int size)
    {
        Brushes.CacheSize = size;
        Pens.CacheSize = size;
        Fonts.CacheSize = size;
    }

    /// <summary>Empties every cache.</summary>
    public static void Clear()
    {
        Brushes.Cache.Clear();
        Pens.Cache.Clear();
        Fonts.Cache.Clear();
    }
}

/// <summary>
/// A cache of drawing objects by key. When full, the oldest entry makes room; with a size of 0 nothing is kept.
/// Objects leaving the cache are not disposed, as callers may still hold them.
/// </summary>
public class DrawingObjectCache<TKey, TValue>
{
    private int cacheSize = 256;

    public Dictionary<TKey, TValue> Cache { get; } = new();

    private readonly Queue<TKey> order = new();

    public int CacheSize
    {
        get => cacheSize;
        set
        {
            cacheSize = Math.Max(0, value);
            while (Cache.Count > cacheSize) Cache.Remove(order.Dequeue());
        }
    }

    protected TValue GetOrAdd(TKey key, Func<TValue> create)
    {
        lock (Cache)
        {
            if (Cache.TryGetValue(key, out TValue? value)) return value;

            value = create();
            if (cacheSize == 0) return value;

            while (Cache.Count >= cacheSize) Cache.Remove(order.Dequeue());
            Cache.Add(key, value);
            order.Enqueue(key);
            return value;
        }
    }
}

public class BrushCache : DrawingObjectCache<Color, SolidBrush>
{
    public SolidBrush Add(Color color) => GetOrAdd(color, () => new SolidBrush(color));
}

public class PenCache : DrawingObjectCache<(Color, float, DashStyle), Pen>
{
    public Pen Add(Color color, float width = 1, DashStyle dashStyle = DashStyle.Solid)
        => GetOrAdd((color, width, dashStyle), () => new Pen(color, width) { DashStyle = dashStyle });
}

public class FontCache : DrawingObjectCache<(string, FontStyle, float), Font>
{
    public Font Add(string familyName, FontStyle style, float size)
        => GetOrAdd((familyName, style, size), () => new Font(familyName, size, style));

    /// <summary>Segoe UI at 8.25 points, the standard control font.</summary>
    public Font SegoeUI8 => Add("Segoe UI", FontStyle.Regular, 8.25f);
}
