/*
 * Exposes JSON parsed by Json.Parse through dynamic member access, indexing and enumeration. The
 * public constructor parses text and keeps either a string-keyed dictionary or a list. The private
 * constructor wraps a dictionary that has already been parsed. Each member or index read rewraps
 * nested dictionaries in a new DynamicJson, so a chain such as obj.a.b keeps working dynamically.
 * The file also declares two attributes for fields and properties: one carries no data, and the
 * other carries a name string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class IgnoreAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class JsonNameAttribute : Attribute
    {
        public string PropertyName { get; init; }

        public JsonNameAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }
    }

    internal class DynamicJson : DynamicObject, IEnumerable
    {
        private IDictionary<string, object> _dictionary { get; set; }
        private List<object> _list { get; set; }

        public DynamicJson(string json)
        {
            var parsed = Json.Parse(json);

            // An instance keeps exactly one of the two backing fields. Any parse result that is
            // not a string-keyed dictionary is cast to List<object>.
            if (parsed is IDictionary<string, object>)
                _dictionary = (IDictionary<string, object>)parsed;
            else
                _list = (List<object>)parsed;
        }

        DynamicJson(object dictionary)
        {
            if (dictionary is IDictionary<string, object>)
                _dictionary = (IDictionary<string, object>)dictionary;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _dictionary.Keys.ToList();
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            // Only the first index is read. An int index selects a list element, as in obj[2]. Any
            // other index is cast to a string dictionary key, as in obj["name"].
            var index = indexes[0];

            if (index is int)
                result = _list[(int)index];
            else
                result = _dictionary[(string)index];

            // Only dictionaries are rewrapped here. Lists and scalar values come back exactly as
            // parsed.
            if (result is IDictionary<string, object>)
                result = new DynamicJson(result as IDictionary<string, object>);

            return true;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // The exact member name is tried first, then its lower-case form, so obj.Name finds
            // the key "name" when "Name" is absent. Returning false makes the dynamic binder raise
            // its member-not-found error.
            if (!_dictionary.TryGetValue(binder.Name, out result))
                if (!_dictionary.TryGetValue(binder.Name.ToLowerInvariant(), out result))
                    return false;

            if (result is IDictionary<string, object>)
                result = new DynamicJson(result as IDictionary<string, object>);
            else if (result is List<object>)
            {
                // A new list is built on every read, with each dictionary element wrapped.
                // Changing the returned list does not change the parsed data.
                var list = new List<object>();

                foreach (var item in (List<object>)result)
                {
                    if (item is IDictionary<string, object>)
                        list.Add(new DynamicJson(item as IDictionary<string, object>));
                    else
                        list.Add(item);
                }

                result = list;
            }

            return true;
        }

        /// <summary>
        /// Enumerates the backing list, wrapping dictionary elements the same way member reads do.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var item in _list)
                yield return item is IDictionary<string, object> ? new DynamicJson(item as IDictionary<string, object>) : item;
        }
    }
}
