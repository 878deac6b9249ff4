/*
 * Resolves the application's directories and files (data, logs, themes, plugins, tools, settings,
 * statistics, metrics and the 7-Zip executable) and manages their lifetime. Initialize sets the
 * plugin directories, creates the data directory and then, through reflection, creates every
 * public DirectoryRef property marked [Create]; Shutdown deletes queued files and every
 * DirectoryRef or FileRef property marked [Temporary]. DataDirectory depends on
 * Information.Product and on Framework.Portable, and most other paths are derived from it on each
 * access rather than stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;

namespace Velberex;

public class Paths: FrameworkSubObject
{
        private FileRef _entryExecutableFile;
        private FileRef _SevenZipFile;

        /// <summary>
        /// Files queued here are deleted at Shutdown; AddToDeletionQueue keeps each name once.
        /// </summary>
        public List<string> FileDeletionQueue { get; } = new List<string>();

        public override int InitializationPriority => -100;
        public override int ShutdownPriority => 3000;

        public void AddToDeletionQueue(string fileName)
        {
            if(FileDeletionQueue.Contains(fileName) == false)
                FileDeletionQueue.Add(fileName);
        }

        public DirectoryRef DataDirectory
        {
            get
            {
                ThrowIf.Object.IsNull(Framework, nameof(Framework));

                // When Portable is false, data goes under the user's ApplicationData folder plus
                // the product name; otherwise it sits beside the executable in an ApplicationData
                // subdirectory.
                if(Framework.Portable == false)
                    return (DirectoryRef)Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + (DirectoryRef)Framework.Information.Product;
                else
                    return (DirectoryRef)AppContext.BaseDirectory + (DirectoryRef)"ApplicationData";
            }
        }
        /// <summary>Contains the most recent log files; used for troubleshooting.</summary>
        [Create]
        [SafeMode("Logs Directory", "Contains the most recent log files; used for troubleshooting.")]
        public DirectoryRef LogsRootDirectory => DataDirectory + (DirectoryRef)"Logs";
        /// <summary>Normally the directory containing the entry executable file.</summary>
        public DirectoryRef StartupDirectory => (DirectoryRef)AppContext.BaseDirectory;
        /// <summary>The root directory containing Tools.</summary>
        public DirectoryRef ToolsRootDirectory => StartupDirectory + (DirectoryRef)"Tools";
        /// <summary>The directory containing 32-bit versions of the Tools.</summary>
        public DirectoryRef ToolsX86Directory => ToolsRootDirectory + (DirectoryRef)"x86";
        /// <summary>Directory containing 64-bit versions of the Tools.</summary>
        public DirectoryRef ToolsX64Directory => ToolsRootDirectory + (DirectoryRef)"x64";

        /// <summary>Parent directory containing plugin assemblies and settings.</summary>
        public DirectoryRef PluginsDirectory { get; set; }
        /// <summary>Contains plugin-specific settings.</summary>
        [SafeMode("Plugin Settings Directory", "Plugin-specific settings.")]
        public DirectoryRef PluginsSettingsDirectory { get; set; }
        /// <summary>Contains UI themes.</summary>
        [SafeMode("Themes Directory", "User interface themes.")]
        public DirectoryRef ThemesDirectory => DataDirectory + (DirectoryRef)"Themes";

        /// <summary>Non-null immutable object containing the file path of the currently executing assembly (which is usually this very application).</summary>
        public FileRef EntryExecutableFile
        {
            get
            {
                // Computed once and cached after the first non-empty result.
                if(_entryExecutableFile.IsEmpty == false)
                    return _entryExecutableFile;

                _entryExecutableFile = (FileRef)Utility.GetExecutablePath();

                return _entryExecutableFile;
            }
        }

        /// <summary>Contains the application's main settings.</summary>
        [SafeMode("Settings", "Contains the application's main settings.")]
        public FileRef SettingsFile => DataDirectory + "Settings.json";
        /// <summary>Contains statistical information, such as the number of times the application was launched.</summary>
        [SafeMode("Statistics", "Contains statistical information, such as the number of times the application was launched.")]
        public FileRef StatisticsFile => DataDirectory + "Statistics.json";
        /// <summary>Contains window positions and sizes.</summary>
        [SafeMode("Metrics", "Contains window positions and sizes.")]
        public FileRef MetricsFile => DataDirectory + "Metrics.json";

        public FileRef SevenZipFile
        {
            get
            {
                // Prefers the 64-bit copy on a 64-bit OS when it exists, otherwise the 32-bit
                // copy; when neither exists the result stays null, SevenZipIsX64 keeps its earlier
                // value and the lookup repeats on the next access.
                if(_SevenZipFile == null)
                {
                    // The directory is cast to a file reference and then to a string so the
                    // executable name can be appended as plain text.
                    var tempSevenZipX86File = new FileRef((string)(FileRef)ToolsX86Directory + @"\7z.exe");
                    var tempSevenZipX64File = new FileRef((string)(FileRef)ToolsX64Directory + @"\7z.exe");

                    if(Environment.Is64BitOperatingSystem == true && tempSevenZipX64File.Exists == true)
                    {
                        _SevenZipFile = tempSevenZipX64File;

                        SevenZipIsX64 = true;
                    }
                    else if(tempSevenZipX86File.Exists == true)
                    {
                        _SevenZipFile = tempSevenZipX86File;

                        SevenZipIsX64 = false;
                    }
                }

                return _SevenZipFile;
            }
        }

        public bool SevenZipIsX64 { get; private set; }

        /// <summary>
        /// Marked for display to the user with a label and tooltip.
        /// </summary>
        [UserVisible("Velberex", null, "Click to visit the Velberex website...")]
        public virtual UrlRef CompanyUrl => (UrlRef)"https://www.vendor.example/";
        /// <summary>
        /// These return null here; derived classes may override them to supply links.
        /// </summary>
        public virtual UrlRef? AccountUrl => null;
        public virtual UrlRef? ApplicationUrl => null;
        public virtual UrlRef? UpdateUrl => null;
        public virtual UrlRef? ExceptionUrl => null;

        public override bool Initialize()
        {
            // The plugin directories are only assigned here, not created, and are unset before
            // Initialize runs.
            PluginsDirectory = DataDirectory + (DirectoryRef)"Plugins";

            PluginsSettingsDirectory = PluginsDirectory + (DirectoryRef)"Settings";

            // Created explicitly before the [Create] pass; that pass covers LogsRootDirectory
            // here, and because it uses GetType() it also finds decorated properties declared in
            // derived classes.
            DataDirectory.Create();

            #region Create [CreateAttribute]-decorated Paths

            var properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty | BindingFlags.FlattenHierarchy);

            foreach(var property in properties)
            {
                if(property.GetCustomAttribute<CreateAttribute>() == null)
                    continue;

                if(property == null)
                    continue;

                // Only DirectoryRef properties are created; other property types marked [Create]
                // are skipped.
                if(property.PropertyType == typeof(DirectoryRef))
                {
                    var value = property.GetValue(this);

                    if(value is DirectoryRef directory)
                        directory.Create();
                }
            }

            #endregion

            return true;
        }
        public override void Shutdown()
        {
            #region Queued Files and Temporary directories

            // Queued files are deleted first, then temporary paths; directories marked [Temporary]
            // are removed recursively with their contents.
            foreach(var fileName in FileDeletionQueue)
                new FileRef(fileName).Delete(true);

            var properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty | BindingFlags.FlattenHierarchy);

            foreach(var property in properties)
            {
                if(property.GetCustomAttribute<TemporaryAttribute>() == null)
                    continue;

                if(property.PropertyType == typeof(DirectoryRef))
                {
                    var value = property.GetValue(this);

                    if(value is DirectoryRef directory)
                        directory.DeleteRecursive();
                }
                else if(property.PropertyType == typeof(FileRef))
                {
                    var value = property.GetValue(this);

                    if(value is FileRef file)
                        file.Delete(true);
                }
            }

            #endregion
        }
}
