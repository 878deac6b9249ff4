using System;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Velberex;

public class SafeModeOptions
{
        private bool _AllowUserToModifySafeMode = true;

        public event EventHandler AllowUserToModifySafeModeChanged;
        protected virtual void OnAllowUserToModifySafeModeChanged() => AllowUserToModifySafeModeChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>Whether the user can enable or disable safe mode, either via performing an action during application start-up or via the command line. Default: True</summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Whether the user can enable or disable safe mode, either via performing an action during application start-up or via the command line. Default: True")]
        public bool AllowUserToModifySafeMode
        {
            get => _AllowUserToModifySafeMode;
            set
            {
                if(_AllowUserToModifySafeMode == value)
                    return;

                _AllowUserToModifySafeMode = value;

                OnAllowUserToModifySafeModeChanged();
            }
        }
        [Browsable(true)]
        [JsonIgnore]
        [Ignore]
        [DefaultValue(typeof(SafeModeState), "Inactive")]
        public SafeModeState State { get; set; }
        [Browsable(true)]
        [DefaultValue(typeof(SafeModeAction), "Continue")]
        public SafeModeAction SafeModeAction { get; set; }

        public void Initialize()
        {
            // When the user may modify safe mode, either "safemode" or "safe" on the command line
            // activates safe mode. Nothing here sets it back to inactive.
            if(AllowUserToModifySafeMode && Framework.Instance.CommandLine.Contains("safemode", "safe") == true)
                State = SafeModeState.Active;
        }
}
