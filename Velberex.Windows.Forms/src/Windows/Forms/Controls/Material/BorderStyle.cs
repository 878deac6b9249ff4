namespace Velberex.Windows.Forms.Controls.Material
{
    /// <summary>
    /// How a Material border is drawn.
    /// </summary>
    public enum BorderStyle { None, SingleSolid }
}

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// The sides of a rectangle that a border is drawn on.
    /// </summary>
    [Flags]
    public enum BorderSides { None = 0, Top = 1 << 0, Right = 1 << 1, Bottom = 1 << 2, Left = 1 << 3, All = Top | Right | Bottom | Left }
}
