/*
 * Holds process and application behaviour settings: priority boost, priority class, debug
 * information level, start-with-Windows and safe mode options among them. The priority setters
 * push the new value to the process obtained from Information.RunningProcess and log a warning
 * when that fails, while Initialize reads the process's current values into the backing fields so
 * they start out matching the process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Velberex;

public class Options: FrameworkSubObject
{
        private ProcessPriorityClass _priorityClass = ProcessPriorityClass.Normal;
        private bool _requiresPriorityBoost;
        private DebugInformation _DebugInformation;

        public DateTime? ExpiryDate { get; set; }
        /// <summary>A complex to get/set value dictating whether or not Priority Boost is enabled for the process. Default: False</summary>
        public bool RequiresPriorityBoost
        {
            get => _requiresPriorityBoost;
            set
            {
                ThrowIf.Object.IsNull(Framework, nameof(Framework));
                // The requested value is kept even if applying it fails, so the getter can differ
                // from the process's real setting; a null RunningProcess also ends in the catch
                // with a logged warning.
                _requiresPriorityBoost = value;
                try
                {
                    if(_requiresPriorityBoost != Framework.Information.RunningProcess.PriorityBoostEnabled)
                        Framework.Information.RunningProcess.PriorityBoostEnabled = _requiresPriorityBoost;
                }
                catch(Exception ex)
                {
                    Framework.Log.Write($"Couldn't set priority boost: {ex.Message}", LogSeverity.Warning);
                }

            }
        }
        /// <summary>The priority class of the process. Default: Normal</summary>
        public ProcessPriorityClass PriorityClass
        {
            get => _priorityClass;
            set
            {
                _priorityClass = value;
                ThrowIf.Object.IsNull(Framework, nameof(Framework));
                try
                {
                    // Writes to the process only when the value differs from its current class.
                    if(_priorityClass != Framework.Information.RunningProcess.PriorityClass)
                        Framework.Information.RunningProcess.PriorityClass = _priorityClass;
                }
                catch(Exception ex)
                {
                    Framework.Log.Write($"Couldn't set priority class: {ex.Message}", LogSeverity.Warning);
                }
            }
        }

        #region Events

        public event EventHandler DebugInformationChanged;
        protected virtual void OnDebugInformationChanged() => DebugInformationChanged?.Invoke(this, EventArgs.Empty);

        #endregion

        /// <summary>The amount of debugging information that should be shown.</summary>
        [Category("Behavior")]
        [DefaultValue(typeof(DebugInformation), "None")]
        [Description("The amount of debugging information that should be shown.")]
        public DebugInformation DebugInformation
        {
            get => _DebugInformation;
            set
            {
                // DebugInformationChanged fires only when the level actually changes.
                if(_DebugInformation != value)
                {
                    _DebugInformation = value;

                    OnDebugInformationChanged();
                }
            }
        }

        [Ignore]
        public bool StartWithWindows
        {
            get
            {
                // Uses the static Framework.Instance rather than this object's Framework, and
                // throws when no instance exists.
                ThrowIf.Value.IsNull(Framework.Instance, "Velberex.Framework.Instance", "Velberex.Framework.Instance is null.");

                return Utilities.Registry.DoesStartWithWindows(Framework.Instance.Information.Name);
            }
            set
            {
                ThrowIf.Value.IsNull(Framework.Instance, "Velberex.Framework.Instance", "Velberex.Framework.Instance is null.");

                // Passes the application name, the entry executable path, the requested state and
                // a "-startwithwindows" argument to Utilities.Registry.
                Utilities.Registry.StartWithWindows(Framework.Instance.Information.Name, (string)Framework.Instance.Paths.EntryExecutableFile, value, "-startwithwindows");
            }
        }

        public bool SingleInstance { get; set; } = true;
        public MutexNamespace MutexNamespace { get; set; } = MutexNamespace.Global;
        [Browsable(false)]
        [JsonIgnore]
        [Ignore]
        public SafeModeOptions SafeMode { get; } = new();
        [DefaultValue(true)]
        public bool AllowSaveSettings { get; set; } = true;
        [DefaultValue(true)]
        public bool StartMinimisedWithWindows { get; set; } = true;

        public override bool Initialize()
        {
            base.Initialize();

            try
            {
                // Assigns the fields directly instead of through the setters, so nothing is
                // written back to the process here.
                _requiresPriorityBoost = Framework.Information.RunningProcess.PriorityBoostEnabled;
                _priorityClass = Framework.Information.RunningProcess.PriorityClass;
            }
            catch(Exception ex)
            {
                Framework.Log.Write($"Couldn't obtain process priority or boost information: {ex.Message}", LogSeverity.Warning);
            }

            // Safe mode may be switched on from the command line at this point.
            SafeMode.Initialize();

            return true;
        }
}
