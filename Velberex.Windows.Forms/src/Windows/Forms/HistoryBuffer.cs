/*
 * Keeps a bounded list of entered strings with a cursor for stepping back and forth through it,
 * like a command-line history. Add appends the item, drops the oldest entry once the count exceeds
 * Capacity, and parks the cursor one past the last item, where CurrentItem reads as an empty
 * string.
 */
using System.Collections.Generic;

namespace Velberex.Windows.Forms
{
    public class HistoryBuffer
    {
        public int Capacity { get; set; } = 100;

        public string CurrentItem
        {
            get
            {
                if (pointer < 0) return null;
                if (pointer >= history.Count) return string.Empty;
                return history[pointer];
            }
        }

        /// <summary>
        /// Is -1 only while the list is empty; a value equal to Count means the cursor sits past
        /// the newest entry.
        /// </summary>
        private int pointer = -1;
        private List<string> history = new List<string>();

        public void Up()
        {
            pointer--;
            ClampPointer();
        }

        public void Down()
        {
            pointer++;
            ClampPointer();
        }

        public void MoveToEnd()
        {
            if (history.Count > 0) pointer = history.Count;
        }

        public void MoveToStart()
        {
            if (history.Count > 0) pointer = 0;
        }

        void ClampPointer()
        {
            if (history.Count == 0)
            {
                pointer = -1;
                return;
            }
            pointer = pointer.Clamp(0, history.Count);
        }

        public void Add( string item )
        {
            history.Add(item);
            // With Capacity 2 and items a and b already stored, adding c removes a.
            if (history.Count > Capacity) history.RemoveAt(0);
            MoveToEnd();
        }

        public void Clear()
        {
            history.Clear();
            ClampPointer();
        }
    }
}
