using System;

namespace Velberex.Windows.Forms
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using static Velberex.Win32.Constants;

    /// <summary>
    /// Extends <see cref="Component"/> to provide a hotkey for a desktop application.
    /// </summary>
    [ToolboxBitmap(typeof(HotKey), "HotKey.png")]
    public class HotKey :
        Component
    {
        private HotKeyNativeWindow nativeWindow;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HotKey"/> class and adds it to the given container.
        /// </summary>
        /// <param name="container">The container that holds the component.</param>
        public HotKey(System.ComponentModel.IContainer container)
        {
            // The component is added to the container before it is initialized. A null container
            // throws here, before any state is set up.
            container.Add(this);
            InitializeComponent();
            // AtomId is fixed at construction and has no setter, so AtomIdChanged is never raised
            // by the code shown.
            GenerateAtomId();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HotKey"/> class.
        /// </summary>
        public HotKey()
        {
            InitializeComponent();
            GenerateAtomId();
        }

        #endregion Constructors

        #region Event Presets

        /// <summary>
        /// Occurs when the Hot Key has been pressed.
        /// </summary>
        public event EventHandler<HotKeyPressedEventArgs> HotKeyPressed;

        /// <summary>
        /// Runs the <see cref="HotKeyPressed"/> Event Actions
        /// </summary>
        protected internal virtual void OnHotKeyPressedChanged(HotKeyPressedEventArgs e)
        {
            // Handlers run on the thread that calls this method. Any exception they throw
            // propagates back to that caller.
            HotKeyPressed?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the Enabled Property value changes.
        /// </summary>
        public event EventHandler EnabledChanged;

        /// <summary>
        /// Runs the <see cref="EnabledChanged"/> Event Actions
        /// </summary>
        protected virtual void OnEnabledChanged()
        { EnabledChanged?.Invoke(this, EventArgs.Empty); }

        #endregion Event Presets

        #region Properties

        /// <summary>
        /// Gets or sets whether the HotKey object is enabled.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Determines whether the HotKey component is actively listening for hotkey-related events.")]
        public bool Enabled
        {
            get { return _Enabled; }

            set
            {
                // Setting the current value again returns early, so EnabledChanged fires only on a
                // real change.
                if (_Enabled == value) { return; }
                _Enabled = value;

                // Inside the designer only the flag is stored, so toggling Enabled on a form never
                // creates a native window and never raises EnabledChanged.
                if (DesignMode) { return; }

                if (_Enabled)
                {
                    // The native window is created once, on the first runtime enable, and kept
                    // afterwards. Turning Enabled off does not release it here, and it is not
                    // disposed in Dispose.
                    if (nativeWindow is null)
                        nativeWindow = new HotKeyNativeWindow(this);
                }

                // EnabledChanged is raised only after the new value is stored and the window
                // exists, so handlers see the updated state.
                OnEnabledChanged();
            }
        }
        private bool _Enabled;

        /// <summary> Gets or sets the which keys are needed to trigger the hotkey. </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Keys), "None")]
        [Category("Behavior")]
        [Description("The key combination to listen for.")]
        public Keys Keys { get; set; }

        /// <summary> Gets or sets the modifier keys needed to trigger the hotkey. </summary>
        [Browsable(true)]
        [DefaultValue(typeof(KeyModifiers), "None")]
        [Category("")]
        [Description("HotKeys")]
        public KeyModifiers Modifiers { get; set; }

        /// <summary>
        /// Occurs when the IsHooked value changes.
        /// </summary>
        public event EventHandler IsHookedChanged;

        /// <summary>
        /// Runs the <see cref="IsHookedChanged"/> Event Actions
        /// </summary>
        protected virtual void OnIsHookedChanged()
        { IsHookedChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary> Gets whether the HotKey is currently hooked into the shell. </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Determines whether the HotKey component is currently hooked into the shell listening for events.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsHooked
        {
            get { return _IsHooked; }
            internal set
            {
                // IsHooked has an internal setter, so only code in this assembly reports the hook
                // state. Repeated equal values raise no event.
                if (_IsHooked == value) { return; }
                _IsHooked = value;

                OnIsHookedChanged();
            }
        }
        private bool _IsHooked;

        /// <summary>
        /// Occurs when the HotKey Atom Id value changes.
        /// </summary>
        public event EventHandler AtomIdChanged;

        /// <summary>
        /// Runs the <see cref="AtomIdChanged"/> Event Actions
        /// </summary>
        protected virtual void OnAtomIdChanged()
        {
            AtomIdChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary> Gets an automatically-generated identifier for the HotKey. </summary>
        [Browsable(false)]
        [DefaultValue((string)null)]
        [Category("Behavior")]
        [Description("The automatically-generated identifier for the hotkey.")]
        public string AtomId { get { return _atomId; } }

        private string _atomId;

        /// <summary>
        /// Occurs when the Id value changes.
        /// </summary>
        public event EventHandler IdChanged;

        /// <summary>
        /// Runs the <see cref="IdChanged"/> Event Actions
        /// </summary>
        protected virtual void OnIdChanged()
        {
            IdChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary> Gets a shell-obtained identifier for the HotKey. </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        [Category("Behavior")]
        [Description("The automatically-obtained identifier for the Hotkey.")]
        public int Id
        {
            get { return _Id; }
            internal set
            {
                // Id is assigned from inside this assembly when the shell hands out an identifier.
                // Zero is the default, meaning none has been assigned, and equal values raise no
                // event.
                if (_Id == value) { return; }
                _Id = value;

                OnIdChanged();
            }
        }

        private int _Id;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Generates the required Atom Id for the current HotKey
        /// </summary>
        private void GenerateAtomId()
        {
            // The id is the creating thread's managed id as eight uppercase hex digits followed by
            // the full type name, e.g. thread 1 gives "00000001" plus the type name. Every
            // instance made on the same thread therefore gets the same string, and a subclass gets
            // a different one.
            _atomId = Thread.CurrentThread.ManagedThreadId.ToString("X8")
            + GetType().FullName;
        }

        #endregion Methods

        #region Disposal

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the unmanaged resources used by the component and optionally releases the managed resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the internal Container is disposed. The Keys, Modifiers and Id values are left
            // as they are.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Disposal

        #region Initialization

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Initialization
    }

    /// <summary>
    /// The debugger display names KeyModifiers, which is a property on this class.
    /// </summary>
    [DebuggerDisplay("{Keys}, {KeyModifiers}")]
    public class HotKeyPressedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HotKeyPressedEventArgs"/> class.
        /// </summary>
        /// <param name="keys">The pressed keys.</param>
        /// <param name="keyModifiers">The pressed modifier keys.</param>
        /// <param name="atomId">The atom identifier of the hotkey.</param>
        /// <param name="id">The identifier of the hotkey.</param>
        public HotKeyPressedEventArgs(Keys keys, KeyModifiers keyModifiers, string atomId, int id)
        {
            Keys = keys;
            KeyModifiers = keyModifiers;
            AtomId = atomId;
            Id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HotKeyPressedEventArgs"/> class.
        /// </summary>
        public HotKeyPressedEventArgs()
        {
        }

        public Keys Keys { get; }

        public KeyModifiers KeyModifiers { get; }

        public string AtomId { get; }

        public int Id { get; }
    }
}
