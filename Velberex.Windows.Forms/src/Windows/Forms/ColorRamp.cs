using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    /// <summary>Generates and manages a color ramp sequence and optionally starts a color animation.</summary>
    [DefaultProperty("EndColor")]
    [DefaultEvent("ColorChanging")]
    [ToolboxBitmapAttribute(typeof(ToolTipEx), "ToolboxBitmaps.ColorRamp.png")]
    public class ColorRamp : Component
    {
        /// <summary>Contains the ColorRamp control's animation timer.</summary>
        private readonly System.Windows.Forms.Timer tmrAnimation;

        /// <summary>Contains the current ramp index. Minus negative one (-1) means no colors have been applied yet.</summary>
        private int _RampIndex = -1;

        /// <summary>Contains the ramp of colors.</summary>
        private List<Color> _Ramp;

        /// <summary>Contains the ramp of SolidBrush instances.</summary>
        private List<SolidBrush> _RampBrushes;

        /// <summary>Determines whether the RampBrushes collection should be generated when CreateRamp is called.</summary>
        private bool _CreateRampBrushes;

        /// <summary>Contains the color to clear the ramp background before generating the ramp of colors.</summary>
        private Color _BackColor = Color.Transparent;

        /// <summary>Contains the starting color for the ramp of colors.</summary>
        private Color _StartColor = Color.Empty;

        /// <summary>Contains the ending color for the ramp of colors, and should not be equal to StartColor.</summary>
        private Color _EndColor = Color.Empty;

        /// <summary>Contains the number of steps required for generating an array of colors between the start and end colors.</summary>
        private int _Steps = 32;

        /// <summary>Contains the limit of times the animation will play before stopping.</summary>
        private int _PlayLimit = 1;

        /// <summary>Contains the number of times the animation has played.</summary>
        private int _PlayCount;

        /// <summary>Contains the direction the animation is currently playing.</summary>
        private PlayDirection _PlayDirection;

        /// <summary>Contains the current animation mode direction.</summary>
        private AnimationMode _AnimationMode;

        private System.ComponentModel.IContainer components;

        public ColorRamp(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            // The list starts empty, so RampBrushes stays null until CreateRamp runs with
            // CreateRampBrushes set.
            _Ramp = new List<Color>();
            tmrAnimation = new System.Windows.Forms.Timer
            {
                Interval = 33,  //  1000 / 30 frames per second
                Enabled = false
            };
            tmrAnimation.Tick += new EventHandler(tmrAnimation_Tick);
        }

        public ColorRamp()
        {
            InitializeComponent();
            _Ramp = new List<Color>();
            tmrAnimation = new System.Windows.Forms.Timer
            {
                Interval = 33,  //  1000 / 30 frames per second
                Enabled = false
            };
            tmrAnimation.Tick += new EventHandler(tmrAnimation_Tick);
        }

        public ColorRamp(Color startColor, Color endColor, int steps = 32)
        {
            InitializeComponent();
            // Steps is used here only as the list capacity; CreateRamp below fills the list and
            // throws if steps is zero or negative.
            _Ramp = new List<Color>(steps);
            tmrAnimation = new System.Windows.Forms.Timer
            {
                Interval = 33,  //  1000 / 30 frames per second
                Enabled = false
            };
            tmrAnimation.Tick += new EventHandler(tmrAnimation_Tick);
            // The setters raise their changed events, but no handler can be attached yet inside
            // the constructor.
            StartColor = startColor;
            EndColor = endColor;
            Steps = steps;
            // Building the ramp here means Ramp is usable without StartAnimation, and RampIndex
            // becomes 0 rather than -1.
            CreateRamp();
        }

        /// <summary>Occurs when the color has changed within the ramp.</summary>
        public event ColorChangingEventHandler ColorChanging;

        /// <summary>Occurs when the color ramp sequence has changed.</summary>
        [Category("Behavior")]
        [DefaultValue(typeof(List<Color>), null)]
        [Description("The generated ramp of colors.")]
        public event EventHandler RampChanged;

        protected virtual void OnRampChanged()
        {
            //  Execute the ValueChanged delegate here
            RampChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets the entire ramp of colors at once.</summary>
        [Category("Behavior")]
        [DefaultValue(typeof(List<Color>), null)]
        [Description("The generated ramp of colors.")]
        public ReadOnlyCollection<Color> Ramp
        {
            // A fresh read-only wrapper is returned on each call; it follows the live list until
            // CreateRamp replaces that list.
            get { return _Ramp.AsReadOnly(); }
        }

        /// <summary>Occurs when the color ramp brushes have changed.</summary>
        [Category("Behavior")]
        [DefaultValue(typeof(List<SolidBrush>), null)]
        [Description("The optional generated ramp of brushes that correspond to the Ramp of colors.")]
        public event EventHandler RampBrushesChanged;

        protected virtual void OnRampBrushesChanged()
        {
            //  Execute the ValueChanged delegate here
            RampBrushesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets the entire ramp of SolidBrush instances at once.</summary>
        [Category("Behavior")]
        [DefaultValue(typeof(List<SolidBrush>), null)]
        [Description("The generated ramp of colors.")]
        public ReadOnlyCollection<SolidBrush> RampBrushes
        {
            // _RampBrushes is null until a ramp has been built with CreateRampBrushes set, and
            // so is the result then.
            get { return _RampBrushes?.AsReadOnly(); }
        }

        /// <summary>Occurs when the current ramp index has changed.</summary>
        [Category("Behavior")]
        [DefaultValue(-1)]
        [Description("The current index of the color within the ramp.")]
        public event EventHandler RampIndexChanged;

        protected virtual void OnRampIndexChanged()
        {
            //  Execute the delegate here
            RampIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets the current index of the color within the ramp.</summary>
        [Category("Behavior")]
        [DefaultValue(-1)]
        [Description("The current index of the color within the ramp.")]
        public int RampIndex
        {
            get { return _RampIndex; }
        }

        /// <summary>Occurs when the CreateRampBrushes setting has changed.</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Determines whether the RampBrushes collection should be generated when CreateRamp is called.")]
        public event EventHandler CreateRampBrushesChanged;

        protected virtual void OnCreateRampBrushesChanged()
        {
            //  Execute the ValueChanged delegate here
            CreateRampBrushesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets whether the RampBrushes collection should be generated when CreateRamp is called.</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Determines whether the RampBrushes collection should be generated when CreateRamp is called.")]
        public bool CreateRampBrushes
        {
            get { return _CreateRampBrushes; }
            set
            {
                // Changing this flag does not rebuild anything; it takes effect on the next
                // CreateRamp.
                if (_CreateRampBrushes != value)
                {
                    _CreateRampBrushes = value;
                    OnCreateRampBrushesChanged();
                }
            }
        }

        /// <summary>Occurs when the BackColor has changed.</summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "255,0,0,0")]
        [Description("The color to clear the ramp background before generating the color ramp itself.")]
        public event EventHandler BackColorChanged;

        protected virtual void OnBackColorChanged()
        {
            //  Execute the ValueChanged delegate here
            BackColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets the color to clear the ramp background before generating the color ramp itself.</summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "255,0,0,0")]
        [Description("The color to clear the ramp background before generating the color ramp itself.")]
        public Color BackColor
        {
            get { return _BackColor; }
            set
            {
                if (_BackColor != value)
                {
                    _BackColor = value;
                    OnBackColorChanged();
                }
            }
        }

        /// <summary>Occurs when the StartColor has changed.</summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0,0,0,0")]
        [Description("The starting color of the color ramp.")]
        public event EventHandler StartColorChanged;

        protected virtual void OnStartColorChanged()
        {
            //  Execute the ValueChanged delegate here
            StartColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets the starting color of the color ramp.</summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0,0,0,0")]
        [Description("The starting color of the color ramp.")]
        public Color StartColor
        {
            get
            {
                return _StartColor;
            }
            set
            {
                // Setting a colour only raises the event; the ramp keeps its old colours until
                // CreateRamp runs again.
                if (_StartColor != value)
                {
                    _StartColor = value;
                    OnStartColorChanged();
                }
            }
        }

        /// <summary>Occurs when the EndColor has changed.</summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0,0,0,0")]
        [Description("The ending color of the color ramp.")]
        public event EventHandler EndColorChanged;

        protected virtual void OnEndColorChanged()
        {
            //  Execute the ValueChanged delegate here
            EndColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets the ending color of the color ramp.</summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0,0,0,0")]
        [Description("The ending color of the color ramp.")]
        public Color EndColor
        {
            get
            {
                return _EndColor;
            }
            set
            {
                if (_EndColor != value)
                {
                    _EndColor = value;
                    OnEndColorChanged();
                }
            }
        }

        /// <summary>Occurs when the Steps has changed.</summary>
        [Category("Appearance")]
        [DefaultValue(32)]
        [Description("The number of steps, or individual colors, of the ramp. A higher number results in a smoother ramp.")]
        public event EventHandler StepsChanged;

        protected virtual void OnStepsChanged()
        {
            //  Execute the ValueChanged delegate here
            StepsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets the number of steps for creating the ramp of colors.</summary>
        [Category("Appearance")]
        [DefaultValue(32)]
        [Description("The number of steps, or individual colors, of the ramp. A higher number results in a smoother ramp.")]
        public int Steps
        {
            get
            {
                return _Steps;
            }
            set
            {
                if (_Steps != value)
                {
                    // Neither zero nor negative values are rejected here; CreateRamp throws for
                    // them later.
                    _Steps = value;
                    OnStepsChanged();
                }
            }
        }

        /// <summary>Occurs when the PlayLimt has changed.</summary>
        [Category("Animation")]
        [DefaultValue(1)]
        [Description("The number of times the animation mode should loop before finishing the animation sequence. Zero (0) equals infinite.")]
        public event EventHandler PlayLimitChanged;

        protected virtual void OnPlayLimitChanged()
        {
            //  Execute the ValueChanged delegate here
            PlayLimitChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets the number of times the animation mode should loop before finishing the animation sequence..</summary>
        [Category("Animation")]
        [DefaultValue(1)]
        [Description("The number of times the animation mode should loop before finishing the animation sequence. Zero (0) equals infinite.")]
        public int PlayLimit
        {
            get
            {
                return _PlayLimit;
            }
            set
            {
                // Zero means play forever, and the tick methods test for a positive limit before
                // stopping. Negative values are accepted.
                if (_PlayLimit != value)
                {
                    _PlayLimit = value;
                    OnPlayLimitChanged();
                }
            }
        }

        /// <summary>Gets the number of times the animation has looped.</summary>
        [Category("Animation")]
        [DefaultValue(0)]
        [Description("The number of times the current animation mode has been looped.")]
        public int PlayCount
        {
            get { return _PlayCount; }
        }

        /// <summary>Gets the animation's current play direction.</summary>
        [Category("Animation")]
        [DefaultValue(typeof(PlayDirection), "None")]
        [Description("The direction to play the color ramp animation.")]
        public PlayDirection PlayDirection
        {
            get { return _PlayDirection; }
        }

        /// <summary>Occurs when the AnimationMode has changed.</summary>
        [Category("Animation")]
        [DefaultValue(typeof(AnimationMode), "Forwards")]
        [Description("The direction to use for animating the color ramp.")]
        public event EventHandler AnimationModeChanged;

        protected virtual void OnAnimationModeChanged()
        {
            //  Execute the ValueChanged delegate here
            AnimationModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Gets or sets the direction to use for animating the color ramp.</summary>
        [Category("Animation")]
        [DefaultValue(typeof(AnimationMode), "Forwards")]
        [Description("The direction to use for animating the color ramp.")]
        public AnimationMode AnimationMode
        {
            get { return _AnimationMode; }
            set
            {
                if (_AnimationMode != value)
                {
                    _AnimationMode = value;
                    OnAnimationModeChanged();
                }
            }
        }


        /// <summary>Gets or sets the interval, in milliseconds, that determines the frame rate the animation should use.</summary>
        [Category("Animation")]
        [DefaultValue(33)]
        [Description("The interval, in milliseconds, between each animated frame.")]
        public int AnimationInterval
        {
            get { return tmrAnimation.Interval; }
            set
            {
                if (tmrAnimation.Interval != value)
                {
                    // The range is checked only when the value differs from the current interval.
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("AnimationInterval", "Value must be a positive number.");
                    tmrAnimation.Interval = value;
                }
            }
        }

        /// <summary>Gets whether the animation is currently in the process of running.</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Determines whether the ramp is currently in the process of animating.")]
        public bool IsAnimating
        {
            get { return tmrAnimation.Enabled; }
        }

        /// <summary>Main method for animating the ColorRamp itself.</summary>
        /// <param name="sender">Contains the event's sender instance..</param>
        /// <param name="e">Contains the event arguments for the tick event.</param>
        private void tmrAnimation_Tick(object sender, EventArgs e)
        {
            // Unknown modes move nothing, but the event below still fires with the current index.
            switch (_AnimationMode)
            {
                case AnimationMode.Forwards:
                    AnimationTickForwards();
                    break;

                case AnimationMode.Backwards:
                    AnimationTickBackwards();
                    break;

                case AnimationMode.PingPongForwards:
                    AnimationTickPingPongForwards();
                    break;

                case AnimationMode.PingPongBackwards:
                    AnimationTickPingPongBackwards();
                    break;
            }

            // The mode step runs before the event, so handlers see the new index and play count.
            // The brush goes into the arguments only when a brush list exists and matches the
            // colour list in length, otherwise null. The last argument is true once the step has
            // disabled the timer, which marks the final frame.
            ColorChanging?.Invoke(this, new ColorChangingEventArgs(Ramp[_RampIndex], (_CreateRampBrushes && _RampBrushes != null && _RampBrushes.Count == _Ramp.Count) ? RampBrushes[_RampIndex] : null, _AnimationMode, _RampIndex, _Ramp.Count, _PlayCount, !tmrAnimation.Enabled));
        }

        /// <summary>Starts the animation using the provided start and end colors, and overrides the existing StartColr and EndColor properties.</summary>
        /// <param name="startColor">Contains the new starting animation color. Overrides the StartColor property.</param>
        /// <param name="endColor">Contains the new ending animation color. Overrides the EndColor property.</param>
        public void StartAnimation(Color startColor, Color endColor)
        {
            // Stopping first means the timer cannot tick between the two colour changes and the
            // rebuild.
            StopAnimation();
            StartColor = startColor;
            EndColor = endColor;
            StartAnimation();
        }

        /// <summary>Starts the animation sequence from the beginning.</summary>
        public void StartAnimation()
        {
            // CreateRamp sets the index to 0; the switch below overrides that so the first tick
            // lands on an end of the ramp.
            CreateRamp();
            _PlayCount = 0;
            switch (_AnimationMode)
            {
                case AnimationMode.Forwards:
                case AnimationMode.PingPongForwards:
                    _PlayDirection = PlayDirection.Forwards;
                    // Minus one makes the first forward tick advance to index 0, so the first
                    // colour is shown rather than skipped.
                    _RampIndex = -1;
                    break;

                default:
                    _PlayDirection = PlayDirection.Backwards;
                    // The backward modes start on the last index, and that first tick moves away
                    // from it, so the frame shown first is one step in from the end.
                    _RampIndex = _Ramp.Count - 1;
                    break;
            }
            tmrAnimation.Enabled = true;
        }

        /// <summary>Resumes a stopped animation.</summary>
        public void ResumeAnimation()
        {
            // The timer restarts without rebuilding the ramp or resetting the play count and
            // index. Play direction stays None after StopAnimation, so the ping-pong modes step
            // backwards first.
            tmrAnimation.Enabled = true;
        }

        /// <summary>Stops the current animation.</summary>
        /// <returns>(True) when the animation timer was running; (False) when the animation timer was not running.</returns>
        public bool StopAnimation()
        {
            if (!tmrAnimation.Enabled) return false;
            tmrAnimation.Enabled = false;
            // Direction None is the idle state shown by PlayDirection.
            _PlayDirection = PlayDirection.None;
            return true;
        }

        /// <summary>Moves the current ramp index to one of the color extremities, either the beginning or end of the ramp and then pauses the animation.</summary>
        /// <returns>(True) when the animation timer was running; (False) when the animation timer was not running.</returns>
        public bool FinishAnimation()
        {
            // The index moves only while the animation is running, because StopAnimation returns
            // false at once otherwise.
            if (!tmrAnimation.Enabled) return false;
            switch (_AnimationMode)
            {
                case AnimationMode.Forwards:
                case AnimationMode.PingPongForwards:
                    // The end the index jumps to matches the end the mode starts from: last index
                    // for the forward modes, 0 for the others.
                    _RampIndex = _Ramp.Count - 1;
                    break;

                default:
                    _RampIndex = 0;
                    break;
            }
            return StopAnimation();
        }

        /// <summary>Animation step for AnimationMode.Forwards</summary>
        public void AnimationTickForwards()
        {
            int lastIndex = _Ramp.Count - 1;
            // After the last entry the index wraps back to 0, so a limit of zero or above one
            // loops the ramp.
            if (_RampIndex < lastIndex)
                _RampIndex++;
            else
                _RampIndex = 0;
            // A play is counted on reaching the last index. With 32 steps and a limit of 1, the
            // timer stops on the tick that lands on index 31.
            if (_RampIndex == lastIndex)
                _PlayCount++;

            // The timer is switched off directly, unlike StopAnimation, so PlayDirection keeps its
            // value after a limited forward run.
            if (_PlayLimit > 0 && _PlayCount >= _PlayLimit)
                tmrAnimation.Enabled = false;
        }

        public void AnimationTickBackwards()
        {
            if (_RampIndex > 0)
            {
                _RampIndex--;
            }
            else
            {
                // When the limit is reached, the index stays at 0 and the timer is switched off,
                // as the forward step does.
                if (_PlayLimit == 0 || _PlayCount < _PlayLimit)
                {
                    _PlayCount++;
                    // Wrapping back to the end counts one play, so the first pass down does not
                    // count itself.
                    _RampIndex = _Ramp.Count - 1;
                }
                else
                    tmrAnimation.Enabled = false;
            }
        }

        public void AnimationTickPingPongForwards()
        {
            if (_PlayDirection == PlayDirection.Forwards)
            {
                // Reaching an end costs a tick of its own to flip direction, so each end colour is
                // shown on two ticks in a row.
                if (_RampIndex < _Ramp.Count - 1)
                    _RampIndex++;
                else
                    _PlayDirection = PlayDirection.Backwards;
            }
            else
            {
                if (_RampIndex > 0)
                    _RampIndex--;
                else
                {
                    _PlayDirection = PlayDirection.Forwards;
                    // One play is a full round trip that ends back at index 0.
                    _PlayCount++;
                }
            }

            // Equality is tested rather than >=, so a limit set below the current count is never
            // met and the run goes on.
            if (_PlayLimit > 0 && _PlayCount == _PlayLimit)
                StopAnimation();
        }

        public void AnimationTickPingPongBackwards()
        {
            if (_PlayDirection == PlayDirection.Backwards)
            {
                if (_RampIndex > 0)
                    _RampIndex--;
                else
                    _PlayDirection = PlayDirection.Forwards;
            }
            else
            {
                if (_RampIndex < _Ramp.Count - 1)
                    _RampIndex++;
                else
                {
                    _PlayDirection = PlayDirection.Backwards;
                    // One play here is a round trip that ends back at the last index.
                    _PlayCount++;
                }
            }

            if (_PlayLimit > 0 && _PlayCount == _PlayLimit)
                StopAnimation();
        }

        /// <summary>Generates the color ramp sequence.</summary>
        public void CreateRamp()
        {
            // A default Color equals Color.Empty, so both colours must be set before a ramp can be
            // built.
            if (_StartColor.Equals(Color.Empty))
                throw new ArgumentNullException("StartColor", "StartColor must equal a color and not Color.Empty.");
            if (_EndColor.Equals(Color.Empty))
                throw new ArgumentNullException("EndColor", "EndColor must equal a color and not Color.Empty.");
            if (_Steps <= 0)
                throw new ArgumentNullException("Steps", "Steps must be a positive integer.");

            // A list is reused only when its length already equals Steps; otherwise new lists are
            // made. The brushes from an earlier build are dropped without Dispose.
            if (_Ramp == null || _Ramp.Count != _Steps)
            {
                _Ramp = new List<Color>(_Steps);
                if (_CreateRampBrushes)
                    _RampBrushes = new List<SolidBrush>(_Steps);
            }
            else
            {
                _Ramp.Clear();
                _RampBrushes?.Clear();
                // This covers a reused colour list when brushes were turned on after the previous
                // build.
                if (_CreateRampBrushes && _RampBrushes == null)
                    _RampBrushes = new List<SolidBrush>(_Steps);
            }

            if (_Steps > 1)
                for (int Index = 0; Index < _Steps; Index++)
                {
                    // Index runs from 0 to Steps-1 over a divisor of Steps-1, so both ends are
                    // exact. With 3 steps the fractions are 0, 1/2 and 1.
                    Color currentColor = ColorExtensions.Lerp(_StartColor, _EndColor, Index, _Steps - 1);
                    _Ramp.Add(currentColor);
                    // When the flag is off, a brush list left over from an earlier build stays,
                    // cleared or with its old brushes; the tick method then passes a brush only if
                    // the counts match.
                    if (CreateRampBrushes)
                        _RampBrushes.Add(new SolidBrush(currentColor));
                }
            else
            {
                // One step gives a one-colour ramp that holds StartColor only.
                _Ramp.Add(_StartColor);
                if (CreateRampBrushes)
                    _RampBrushes.Add(new SolidBrush(_StartColor));
            }
            // Every rebuild resets the index to 0, so rebuilding in the middle of an animation
            // restarts it from the first colour.
            _RampIndex = 0;
        }

        /// <summary>Clean up any resources used.</summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>For use with the Visual Designer.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public delegate void ColorChangingEventHandler(object sender, ColorChangingEventArgs e);
    }
}
