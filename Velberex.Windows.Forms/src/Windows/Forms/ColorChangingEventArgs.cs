/*
 * Carries one animation step to colour-changing handlers: colour, brush, mode, ramp position and
 * play count. Color, Brush, Mode and RampIndex are fixed at construction, while RampCount,
 * PlayCount and IsCompleted have public setters.
 */
using System.Drawing;

namespace Velberex.Windows.Forms;

public class ColorChangingEventArgs : EventArgs
{
    public Color Color { get; } = Color.Empty;

    public ColorChangingEventArgs( Color color, SolidBrush brush, AnimationMode mode, int rampIndex, int rampCount, int playCount, bool isCompleted )
    {
        this.Color = color;
        this.Brush = brush;
        this.Mode = mode;
        this.RampIndex = rampIndex;
        this.RampCount = rampCount;
        this.PlayCount = playCount;
        this.IsCompleted = isCompleted;
    }

    public SolidBrush Brush { get; }

    public AnimationMode Mode { get; }

    public int RampIndex { get; }

    public int RampCount { get; set; }

    public int PlayCount { get; set; }

    public bool IsCompleted { get; set; }
}
