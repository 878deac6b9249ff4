/*
 * Keeps an ordered list of Feature items for an owning grid, with storage delegated to the public
 * InnerList and a separate cached size. Each add, insert, remove and clear member changes
 * InnerList first and then copies its Count into the cache, which Count returns. The name-based
 * Add overloads build and append a new Feature and return it. Reads, lookups and enumeration go
 * straight to InnerList.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace Velberex.Windows.Forms
{
    public class FeatureCollection : IList<Feature>
    {
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The backing list for the collection.")]
        public List<Feature> InnerList { get; set; } = new List<Feature>();

        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Behavior")]
        [Ignore]
        [Description("The owning FeeatureGrid of the collection.")]
        internal FeatureGrid Owner { get; init; }

        /// <summary>
        /// Cached size of InnerList, refreshed by the mutating members here and returned by Count.
        /// </summary>
        int innerListCount;

        /// <summary>
        /// Owner is init-only, so the grid passed here stays bound to the collection.
        /// </summary>
        internal FeatureCollection(FeatureGrid owner)
        {
            this.Owner = owner;
        }

        public Feature Add(string name, bool isAvailable)
        {
            Feature item = new Feature(name, isAvailable);
            InnerList.Add(item);
            innerListCount = InnerList.Count;
            return item;
        }

        public Feature Add(string name)
        {
            Feature item = new Feature(name);
            InnerList.Add(item);
            innerListCount = InnerList.Count;
            return item;
        }
        #region IList<Feature> Members

        /// <summary>
        /// Skips an item that InnerList already contains by List equality, so this overload adds no
        /// duplicate, unlike the name-based overloads.
        /// </summary>
        public void Add(Feature item)
        {
            if (!InnerList.Contains(item))
            {
                InnerList.Add(item);
                innerListCount = InnerList.Count;
            }
        }

        public int IndexOf(Feature item)
        {
            return InnerList.IndexOf(item);
        }

        /// <summary>
        /// An index outside 0 to Count throws from List.Insert before the cache is touched, so the
        /// cached size keeps its old value.
        /// </summary>
        public void Insert(int index, Feature item)
        {
            InnerList.Insert(index, item);
            innerListCount = InnerList.Count;
        }

        public void RemoveAt(int index)
        {
            InnerList.RemoveAt(index);
            innerListCount = InnerList.Count;
        }

        public void Clear()
        {
            InnerList.Clear();
            innerListCount = 0;
        }

        public bool Contains(Feature item)
        {
            return InnerList.Contains(item);
        }

        public void CopyTo(Feature[] array, int arrayIndex)
        {
            InnerList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns false when the item is absent; the cache is re-read either way.
        /// </summary>
        public bool Remove(Feature item)
        {
            bool retValue = InnerList.Remove(item);
            innerListCount = InnerList.Count;
            return retValue;
        }

        public int Count
        {
            get { return innerListCount; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<Feature> GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }


        public Feature this[int index]
        {
            get
            {
                return (Feature)InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }
        #endregion
    }
}
