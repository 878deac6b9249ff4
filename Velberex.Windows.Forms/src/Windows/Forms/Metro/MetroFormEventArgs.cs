/*
 * Plain data carriers for a metro-style form: a record of the dragged object, read-only event
 * arguments for a window-state change and an activation change, and a settable metrics object for
 * location, size, window state and topmost flag.
 */
namespace Velberex.Windows.Forms.Metro;

using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

[EditorBrowsable(EditorBrowsableState.Advanced)]
internal class FormDragObject
{
    public FormDragObject(object control)
    {
        this.Control = control;
    }

    public object Control { get; }

    public Point DragStartPoint { get; } = Point.Empty;
}

[EditorBrowsable(EditorBrowsableState.Advanced)]
[DebuggerDisplay("Old: {OldWindowState}, New: {WindowState}")]
public class WindowStateEventArgs
{
    /// <summary>
    /// Both states are fixed at construction and read-only, so a handler can compare them, for
    /// example Normal to Maximized.
    /// </summary>
    public WindowStateEventArgs(FormWindowState oldState, FormWindowState newState)
    {
        this.OldWindowState = oldState;
        this.WindowState = newState;
    }

    public FormWindowState OldWindowState { get; }

    public FormWindowState WindowState { get; }
}

[EditorBrowsable(EditorBrowsableState.Advanced)]
[DebuggerDisplay("Active: {IsFormActive}")]
public class ActivationStateEventArgs
{
    public ActivationStateEventArgs(bool isFormActive)
    {
        this.IsFormActive = isFormActive;
    }

    public bool IsFormActive { get; }
}

public class MetroFormMetrics : Metric {
    public MetroFormMetrics() {
    }

    public Point Location { get; set; }

    public Size Size { get; set; }

    /// <summary>
    /// DefaultValue only tells designers and serializers the default; it does not assign the
    /// property.
    /// </summary>
    [DefaultValue(FormWindowState.Normal)]    
    public FormWindowState State { get; set; }

    [DefaultValue(false)]
    public bool AlwaysOnTop { get; set; }

    /// <summary>
    /// The auto-property starts as null, so readers must check it before indexing.
    /// </summary>
    [DefaultValue(null)]
    public Dictionary<string, object> AdditionalMetrics { get; set; }

}
