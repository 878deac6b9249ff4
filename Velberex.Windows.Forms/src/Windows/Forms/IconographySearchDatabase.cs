/*
 * Searches an in-memory map from keywords to icon names, which counts as available only when the
 * map is non-null. The first search expands the map once, adding shorter keys that point at the
 * same name lists. Whole-term and per-word exact lookups are then merged, de-duplicated and
 * sorted.
 */
using System.Diagnostics;

namespace Velberex.Windows.Forms;

internal static class IconographySearchDatabase
{
    private static Dictionary<string, List<string>> KeywordsToIconNames;
    public static bool IsAvailable => KeywordsToIconNames != null;
    private static bool dbExpanded = false;

    private static void ExpandDB()
    {
        // Adds each prefix of keyword from one character shorter down to three characters, so
        // "arrow" adds "arro" and "arr". Keywords of three or fewer characters add nothing.
        void Expand(string keyword, List<string> items)
        {
            var len = keyword.Length;
            if (len > 3)
            {
                do
                {
                    len--;
                    var newKeyword = keyword.Substring(0, len);
                    if (!KeywordsToIconNames.ContainsKey(newKeyword))
                    {
                        KeywordsToIconNames.Add(newKeyword, items);
                    }
                } while (len > 3);
            }
        }

        if (dbExpanded)
        {
            return;
        }
        var sw = new Stopwatch();
        sw.Start();
        // Entries are copied first because adding keys to the dictionary while enumerating it
        // would throw.
        var newEntries = new List<KeyValuePair<string, List<string>>>();
        foreach (var i in KeywordsToIconNames)
        {
            newEntries.Add(new KeyValuePair<string, List<string>>(i.Key, i.Value));
        }
        var separators = new char[] { ',', ' ', '-', '+', '_', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };
        foreach (var entry in newEntries)
        {
            var keyword = entry.Key;
            // Keywords split at the first comma, space, dash, plus, underscore or digit, so
            // "arrow-left" adds "arrow" with its prefixes, then "left" and "lef". Existing keys
            // are never overwritten.
            var index = keyword.IndexOfAny(separators);
            if (index > -1)
            {
                keyword = keyword.Substring(0, index);
                if (keyword.Length > 0 && !KeywordsToIconNames.ContainsKey(keyword))
                {
                    KeywordsToIconNames.Add(keyword, entry.Value);
                }
                Expand(keyword, entry.Value);
                // the part before and after the separator gets expanded
                keyword = entry.Key.Substring(index + 1);
                if (keyword.Length > 0)
                {
                    foreach (var c in separators)
                    {
                        // Remaining separators become spaces, so "a_b-c" stores its tail as "b c".
                        keyword = keyword.Replace(c.ToString(), " ");
                    }
                    if (!KeywordsToIconNames.ContainsKey(keyword))
                    {
                        KeywordsToIconNames.Add(keyword, entry.Value);
                    }
                    Expand(keyword, entry.Value);
                }
                continue;
            }
            Expand(keyword, entry.Value);
        }
        sw.Stop();
        dbExpanded = true;
    }

    public static List<string> Search(string terms)
    {
        var results = new List<string>();
        if (!terms.Populated())
        {
            return results;
        }
        // When the map is null, a warning alert is shown and an empty list is returned.
        if (!IsAvailable)
        {
            WindowsFramework.Instance.Alert("Unable to search database in Release mode. Try using a Debug build.", AlertType.Warning);
            return results;
        }
        ExpandDB();
        List<string> foundItems;
        // Lookups are exact key matches: the whole terms first, then each space-separated word, so
        // results may repeat before de-duplication.
        if (KeywordsToIconNames.TryGetValue(terms, out foundItems))
        {
            results.AddRange(foundItems);
        }
        var parts = terms.Split(' ');
        if (parts.Populated())
        {
            foreach (var part in parts)
            {
                List<string> partItems;
                if (KeywordsToIconNames.TryGetValue(part, out partItems))
                {
                    results.AddRange(partItems);
                }
            }
        }
        results = results.Distinct().ToList();
        results.Sort((a, b) => a.CompareTo(b));
        return results;
    }
}
