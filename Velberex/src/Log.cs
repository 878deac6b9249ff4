/*
 * Keeps an in-memory list of log entries and persists it as timestamped files in the logs
 * directory, pruning old files so at most TotalLogs remain. Write appends an entry unless logging
 * is disabled; Initialize clears the list and records application, OS, runtime, culture and memory
 * details; Shutdown saves the list when SaveUponExit is set and then clears it. File names are UTC
 * timestamps in a sortable pattern, which lets PruneStoredLogs treat alphabetical order as age
 * order. Enabling logging or changing TotalLogs prunes stored files immediately.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Globalization;
using System.Numerics;

namespace Velberex;

public class Log: FrameworkSubObject
{
        /// <summary>
        /// Replaces the colons of the time in log file names, since Windows file names can't
        /// contain colons.
        /// </summary>
        public const string TIME_DELIMITER_REPLACEMENT_STRING = ";";

        /// <summary>
        /// Grows with every Write while enabled; only Clear, Initialize and Shutdown empty it.
        /// </summary>
        public List<LogEntry> Items { get; } = new(64);

        #region Properties

        public override int InitializationPriority => 100;
        public override int ShutdownPriority => 1500;

        private bool enabled = true;
        /// <summary>Whether logging is enabled. Default: True</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Log")]
        [Description("Whether logging is enabled. Default: True")]
        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;

                if(enabled == true)
                    PruneStoredLogs();
            }
        }

        /// <summary>Whether the Items collection should be saved when the application exits. Default: True</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Log")]
        [Description("whether the Items collection should be saved when the application exits. Default: True")]
        public bool SaveUponExit { get; set; } = true;
        private int totalLogs = 10;
        /// <summary>whether the total number of individual logs that should be kept. Default: 10</summary>
        [Browsable(true)]
        [DefaultValue(10)]
        [Category("Log")]
        [Description("whether the total number of individual logs that should be kept. Default: 10")]
        public int TotalLogs
        {
            get => totalLogs;
            set
            {
                // Negative values become 0, and 0 makes PruneStoredLogs delete every stored log
                // and Save write nothing.
                totalLogs = Math.Max(0, value);

                PruneStoredLogs();
            }
        }
        /// <summary>Whether log entries should be echoed to the Visual Studio console when the #DEBUG directive is True. Default: True</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Log")]
        [Description("Whether log entries should be echoed to the Visual Studio console when the #DEBUG directive is True. Default: True")]
        public bool EchoToDebugConsole { get; set; } = true;

        #endregion

        public virtual LogEntry Write(string text, LogSeverity severity = LogSeverity.Debug, string subSystem = null, LogDirection direction = LogDirection.None, [CallerMemberName] string callerMethod = null, [CallerLineNumber] int? callerLine = null, [CallerFilePath] string callerFilePath = null)
        {
            // Disabled logging returns null instead of an entry; the caller fields are filled
            // automatically from the calling method, line and file.
            if(Enabled == false)
                return null;

            var logEntry = new LogEntry(text, severity) { Subsystem = subSystem, Direction = direction, CallerFile = callerFilePath, CallerFileLine = callerLine, CallerMethod = callerMethod };

            Items.Add(logEntry);

            return logEntry;
        }

        /// <summary>Removes all entries from the log and returns how many were removed.</summary>
        public int Clear()
        {
            var total = Items.Count;

            Items.Clear();

            return total;
        }
        /// <summary>Saves the contents of the log to the specificied file.</summary>
        public bool SaveAsCsv(string fileName)
        {
            ThrowIf.Value.IsNull(Framework, "this.Framework");
            ThrowIf.Value.IsNullOrEmpty(fileName, nameof(fileName));

            // Returns false without creating a file when the log is empty.
            if(Items.Count == 0)
                return false;

            var stringBuilder = new StringBuilder(8192);

            stringBuilder.AppendLine("Time,Severity,Direction,Subsystem,Caller,Text");

            for(var i = 0; i < Items.Count; ++i)
                stringBuilder.AppendLine(Items[i].ToString(",", true));

            var file = new FileRef(fileName);

            try
            {
                file.WriteAllText(stringBuilder.ToString());

                return true;
            }
            catch(Exception ex)
            {
                // A failed write is recorded as an Error entry in this same log and reported as
                // false.
                Write($"Error saving Log CSV to file. Error: {ex.Message}, File: {fileName}", LogSeverity.Error);
            }

            return false;
        }
        /// <summary>Saves the contents of the log to a storage file.</summary>
        public void Save()
        {
            if(SaveUponExit == false || Enabled == false || TotalLogs == 0 || Items.Count == 0)
                return;

            // The UTC sortable pattern contains colons; replacing them yields names that still
            // sort alphabetically in time order, which PruneStoredLogs depends on.
            var fileName = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture.DateTimeFormat.UniversalSortableDateTimePattern).Replace(":", TIME_DELIMITER_REPLACEMENT_STRING, StringComparison.InvariantCultureIgnoreCase);
            var file = new FileRef($"{Framework.Paths.LogsRootDirectory + fileName}.log");

            // Removes a same-named file, which exists when two saves fall within the same second.
            file.Delete(true);

            try
            {
                // Tab-delimited with no line prefix; a failed write is swallowed and pruning is
                // then skipped.
                file.WriteAllText(GetAsString(null));

                PruneStoredLogs();
            }
            catch(Exception)
            {}
        }
        /// <summary>Returns this Log as a string.</summary>
        public string GetAsString(string linePrefix = "")
        {
            if(Items.Count == 0)
                return string.Empty;

            var builder = new StringBuilder(8192);

            for(var i = 0; i < Items.Count; ++i)
            {
                if(string.IsNullOrEmpty(linePrefix) == false) // a marginal reduction in memory allocations during busy times.
                    builder.Append(linePrefix);

                builder.AppendLine(Items[i].ToString("\t", false));
            }

            return builder.ToString();
        }
        /// <summary>Removes logs, if any, which are older than the specified amount.</summary>
        public void PruneStoredLogs()
        {
            string[] fileNames;

            try
            {
                fileNames = Framework.Paths.LogsRootDirectory.GetFiles("*.log", SearchOption.TopDirectoryOnly);
            }
            catch(Exception)
            {
                return;
            }

            // Example: 12 stored files with TotalLogs 10 gives 2, so the two earliest names after
            // sorting are deleted; an unreadable directory returns earlier with nothing deleted.
            var deleteTotal = fileNames.Length - TotalLogs;

            if(deleteTotal <= 0)
                return;

            Array.Sort(fileNames);

            for(var i = 0; i < deleteTotal; ++i)
                new FileRef(fileNames[i]).Delete(true);
        }

        #region Implementation

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Initialize()
        {
            Items.Clear();

            // The product line is written only when a framework is attached; the environment lines
            // follow regardless.
            if(Framework != null)
                Write(Framework.Information.NameAndVersion, LogSeverity.Info);

            Write($"  OS: {Environment.OSVersion} ({Environment.Is64BitOperatingSystem.ToString("x64", "x86")}; CPUs: {Environment.ProcessorCount})", LogSeverity.Info);
            Write($"  CLR: {Environment.Version}", LogSeverity.Info);
            Write($"  UI Culture: {CultureInfo.CurrentUICulture.EnglishName}", LogSeverity.Info);
            Write($"  Memory: {Memory.AvailablePhysical.ToFriendlyFilesize(false)} / {Memory.TotalPhysical.ToFriendlyFilesize(false)} free.", LogSeverity.Info);

            return true;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Shutdown()
        {
            // Saving comes before clearing, which would otherwise leave nothing to save.
            if(SaveUponExit == true)
                Save();

            Items.Clear();
        }

        #endregion
}
