/*
 * Holds one log record (time, severity, text, subsystem, direction and caller location) and
 * formats it as a delimited line for Log's stored files and CSV export, or as a Markdown bullet.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Velberex;

/// <summary>Represents a log string with associated metadata.</summary>
/// <seealso cref="Log"/>
[DebuggerDisplay("{Time}, {Severity} @ {CallerMethod}: {Text}")]
public class LogEntry
{
        /// <summary>
        /// Local time taken when the entry is constructed, not when it is written out.
        /// </summary>
        [DefaultValue(null)]
        public DateTime Time { get; init; } = DateTime.Now;
        [DefaultValue(typeof(LogSeverity), "Info")]
        public LogSeverity Severity { get; init; } = LogSeverity.Info;

        public LogEntry(string text, LogSeverity severity = LogSeverity.Info)
        {
            Text = text;
            Severity = severity;
        }
        public LogEntry()
        {}

        #region Serialised Members

        [DefaultValue(null)]
        public string Text { get; init; }
        [DefaultValue(null)]
        public string Subsystem { get; init; }
        [DefaultValue(LogDirection.None)]
        public LogDirection Direction { get; init; }

        #endregion

        [DefaultValue(null)]
        public string CallerFile { get; set; }
        [DefaultValue(null)]
        public int? CallerFileLine { get; set; }
        [DefaultValue(null)]
        public string CallerMethod { get; set; }

        public string Caller => $"{CallerFile ?? "?"}:{CallerFileLine?.ToString() ?? "?"}:{CallerMethod ?? "?"}()";

        public static LogEntry FromString(string value, string delimiter = "\t")
        {
            return new();
        }

        /// <summary>
        /// In shows "&lt;==", Out "==&gt;" and anything else "-"; quotes go only around Caller and
        /// Text when requested, and Time appears in the current culture's long time format without
        /// its date.
        /// </summary>
        public string ToString(string delimiter = "\t", bool encloseFieldsWithinQuotes = false)
        {
            string direction = null;

            if(Direction == LogDirection.In)
                direction = "<==";
            else if(Direction == LogDirection.Out)
                direction = "==>";

            return $"{Time.ToLongTimeString()}{delimiter}{Severity}{delimiter}{direction ?? "-"}{delimiter}{Subsystem ?? "-"}{delimiter}{(encloseFieldsWithinQuotes ? "\"" : "")}{Caller}{(encloseFieldsWithinQuotes ? "\"" : "")}{delimiter}{(encloseFieldsWithinQuotes ? "\"" : "")}{Text}{(encloseFieldsWithinQuotes ? "\"" : "")}";
        }
        public string ToMarkdownString()
        {
            string direction = null;

            if(Direction == LogDirection.In)
                direction = "<==";
            else if(Direction == LogDirection.Out)
                direction = "==>";

            // Unlike ToString, this form includes the date.
            return $"- **[{Time:yyyy/MM/dd} at {Time:HH:mm:ss}]** `{Caller}` `{direction ?? "-"}` `{Subsystem ?? "-"}` `{Severity}` {Text}";
        }
}
