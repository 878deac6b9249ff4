/*
 * Collects identity details of the entry application and of the executing framework assembly from
 * their assembly attributes during Initialize, and holds edition, feature and process information.
 * Initialize copies each assembly's attributes into a dictionary keyed by attribute type and reads
 * named properties from them through GetAttributeValue, keeping a default when an attribute is
 * absent. Paths builds its data directory from Product and Log writes NameAndVersion into its
 * header, so these values must be set before either of them initializes; this class's priority of
 * -200 is lower than theirs. ReleaseDate is parsed on first request and cached, and Edition
 * changes raise EditionChanged.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;

namespace Velberex;

public class Information: FrameworkSubObject
{
        /// <summary>
        /// Replaces the entry assembly's product name when TestMode is among the initialization
        /// options.
        /// </summary>
        public const string PRODUCT_TEST_NAME = "Velberex.Framework.TestHost";

        /// <summary>
        /// Cache for ReleaseDate; stays null until a timestamp is parsed from the informational
        /// version or the setter assigns one.
        /// </summary>
        private DateTime? releaseDate;
        private Edition _edition;

        public override int InitializationPriority => -200;

        public string Company { get; set; } = "Velberex";
        public Dictionary<Edition, List<string>> Editions { get; set; } = new Dictionary<Edition, List<string>>();

        public Information()
        {}

        public override bool Initialize()
        {
            // Keyed by attribute type, so only the first attribute of each type per assembly is
            // kept; the entry assembly's attributes go here and this framework assembly's go into
            // the second dictionary.
            var applicationAttributes = new Dictionary<Type, object>(32);
            var velberexAttributes = new Dictionary<Type, object>(32);

            var customEntryAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(false);
            var customExecutingAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(false);

            foreach(var attribute in customEntryAttributes)
            {
                if(!applicationAttributes.ContainsKey(attribute.GetType()))
                    applicationAttributes.Add(attribute.GetType(), attribute);
            }
            foreach(var attribute in customExecutingAttributes)
            {
                if(!velberexAttributes.ContainsKey(attribute.GetType()))
                    velberexAttributes.Add(attribute.GetType(), attribute);
            }

            if(!Framework.InitializationOptions.HasFlag(InitializationOptions.TestMode))
            {
                Product = GetAttributeValue<string>(applicationAttributes, typeof(AssemblyProductAttribute), "Product");
            }
            else
            {
                Product = PRODUCT_TEST_NAME;
                Description = "Velberex Framework unit testing application.";
            }

            Description = GetAttributeValue(applicationAttributes, typeof(AssemblyDescriptionAttribute), "Description", "Application");
            Identifier = GetAttributeValue<string>(applicationAttributes, typeof(GuidAttribute), "Value").ToUpperInvariant();
            Name = GetAttributeValue<string>(applicationAttributes, typeof(AssemblyTitleAttribute), "Title");
            Version = Assembly.GetEntryAssembly().GetName().Version;
            var portableVersion = GetAttributeValue<string>(applicationAttributes, typeof(AssemblyFileVersionAttribute), "Version");
            // A missing or unparsable file version string makes FileVersion equal to Version.
            FileVersion = Version.TryParse(portableVersion, out var result) == true ? result : Version;
            VelberexIdentifier = GetAttributeValue<string>(velberexAttributes, typeof(GuidAttribute), "Value").ToUpperInvariant();
            VelberexVersion = Assembly.GetExecutingAssembly().GetName().Version;

            NameAndVersion = $"{Name} [v{FileVersion.Major}.{FileVersion.Minor}]";

            base.Initialize();

            return true;
        }

        #region Events

        public event EventHandler DebugInformationChanged;
        protected virtual void OnDebugInformationChanged() => DebugInformationChanged?.Invoke(this, EventArgs.Empty);

        #endregion

        public string Identifier { get; private set; }
        public string Name { get; private set; }
        public string NameAndVersion { get; private set; }
        public string Product { get; private set; }
        public string Description { get; private set; }
        public Version Version { get; private set; }
        public Version FileVersion { get; private set; }
        /// <summary>The date of the release build, in UTC format. Only available if the release date is embedded in the informational version.</summary>
        public DateTime? ReleaseDate
        {
            get
            {
                // While nothing is cached, the attribute is read again on every call.
                if(releaseDate.HasValue == true)
                    return releaseDate.Value;

                var attribute = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>();

                if(attribute?.InformationalVersion != null)
                {
                    const string TimeStampSuffix = "+build";
                    var informationalVersion = attribute.InformationalVersion;
                    var timeStampIndex = informationalVersion.IndexOf(TimeStampSuffix);

                    // The suffix must follow at least one character, so a missing suffix, or one
                    // at the very start, leaves the date null.
                    if(timeStampIndex > 0)
                    {
                        informationalVersion = informationalVersion[(timeStampIndex + TimeStampSuffix.Length)..];

                        // The rest of the string must match the exact pattern under invariant
                        // culture, or ParseExact throws out of this getter.
                        releaseDate = DateTime.ParseExact(informationalVersion, "yyyy-MM-ddTHH:mm:ss:fffZ", CultureInfo.InvariantCulture);
                    }
                }

                return releaseDate;
            }
            set => releaseDate = value;
        }

        /// <summary>Identifies the Velberex core module.</summary>
        public string VelberexIdentifier { get; private set; }
        /// <summary>The version of the Velberex core module.</summary>
        public Version VelberexVersion { get; private set; }

        #region Events

        public event EventHandler EditionChanged;
        protected virtual void OnEditionChanged() => EditionChanged?.Invoke(this, EventArgs.Empty);

        #endregion

        /// <summary>The edition of the application. Default: FreeOnly</summary>
        [Browsable(true)]
        [DefaultValue(typeof(Edition), "FreeOnly")]
        [Category("Behavior")]
        [Description("The edition of the application. Default: FreeOnly")]
        public Edition Edition
        {
            get => _edition;
            set
            {
                // EditionChanged fires only when the value actually changes.
                if(_edition == value)
                    return;

                _edition = value;

                OnEditionChanged();
            }
        }

        private Process _runningProcess;
        public Process RunningProcess
        {
            get
            {
                try
                {
                    // Fetched once and cached; on failure a warning is logged and null is
                    // returned, and the next access tries again because the field stays null.
                    if(_runningProcess == null)
                        _runningProcess = Process.GetCurrentProcess();
                }
                catch(Exception ex)
                {
                    Framework.Log.Write($"Couldn't obtain process information: {ex.Message}", LogSeverity.Warning);

                    return null;
                }

                return _runningProcess;
            }
        }

        /// <remarks>There is no <c>RemoveEditionFeature</c> method, as the editions refer to features the set has, not features it doesn't have.</remarks>
        public void AddEditionFeature(FeatureEditions editions, string feature)
        {
            // Each flag set in editions adds the feature to the matching Edition list, so a value
            // with both Home and Enterprise set adds it to both lists.
            if(editions.HasFlag(FeatureEditions.Freeware) == true)
                AddFeature(Edition.Freeware, feature);

            if(editions.HasFlag(FeatureEditions.Home) == true)
                AddFeature(Edition.Home, feature);

            if(editions.HasFlag(FeatureEditions.Enterprise) == true)
                AddFeature(Edition.Enterprise, feature);

            if(editions.HasFlag(FeatureEditions.Ultimate) == true)
                AddFeature(Edition.Ultimate, feature);
        }
        private void AddFeature(Edition edition, string feature)
        {
            // The list is created on first use, and a feature already listed is not added again.
            if(Editions.ContainsKey(edition) == false)
                Editions.Add(edition, new List<string>());

            var item = Editions[edition];

            if(item.Contains(feature) == false)
                item.Add(feature);
        }

        /// <summary>Gets the value of the specified <c>System.Attribute</c> tag from the <c>Dictionary</c> collection.</summary>
        private T GetAttributeValue<T>(Dictionary<Type, object> attributes, Type attribute, string propertyName, T optional = default)
        {
            // Without the attribute, optional is returned unchanged, which is default(T) unless a
            // fallback was passed; otherwise the named property's value replaces it.
            if(attributes.TryGetValue(attribute, out var value) == true)
            {
                optional = value.GetPropertyValue<T>(propertyName);
            }

            return optional;
        }
}
