/*
 * Holds one event: the constructor stamps it with the local time and keeps its type, text and
 * optional payload with a size, all through get-only properties.
 */
using System;
using System.Diagnostics;

namespace NT.Forms
{
    /// <summary>
    /// The debugger shows each event as its bracketed time, then its type and text.
    /// </summary>
    [DebuggerDisplay("[{" + nameof(Time) + "}] {" + nameof(EventType) + "} {" + nameof(Text) + "}")]
    class Event
    {
        public Event(EventType eventType, string text, object data = null, Int32? dataSize = null)
        {
            // This is the local clock time at construction.
            Time = DateTime.Now;
            EventType = eventType;
            Text = text;
            Data = data;
            DataSize = dataSize;
        }

        public DateTime Time { get; }
        public EventType EventType { get; }
        public string Text { get; }
        public object Data { get; }
        public Int32? DataSize { get; }
    }
}
