namespace Velberex.Windows.Forms
{
    /// <summary>
    /// How a background image is placed within a control. The programs' designers use the short
    /// names (<see cref="Bottom"/>, <see cref="BottomRight"/>, <see cref="CenterLeft"/>), which
    /// share their value with the matching Position name.
    /// </summary>
    public enum ImageStyle
    {
        None,
        Stretch,
        PositionTopLeft,
        PositionTopCenter,
        PositionTopRight,
        PositionMiddleLeft,
        PositionMiddleCenter,
        PositionMiddleRight,
        PositionBottomLeft,
        PositionBottomCenter,
        PositionBottomRight,
        CenterLeft = PositionMiddleLeft,
        Bottom = PositionBottomCenter,
        BottomRight = PositionBottomRight
    }

    /// <summary>
    /// The size of a header. Without a theme, the value is the number of points added to the
    /// control's base font, so on a 9 pt font each size matches the theme's font of that name
    /// (Header1 12 pt … Header10 30 pt). <see cref="H_1"/> and <see cref="Large"/> are the
    /// programs' names for <see cref="Header1"/> and <see cref="Header10"/>.
    /// </summary>
    public enum HeaderSize
    {
        Header1 = 3,
        Header2 = 5,
        Header3 = 7,
        Header4 = 9,
        Header5 = 11,
        Header6 = 13,
        Header7 = 15,
        Header8 = 17,
        Header9 = 19,
        Header10 = 21,
        H_1 = Header1,
        Large = Header10
    }

    /// <summary>
    /// The border drawn around a <see cref="BorderedPanel"/>.
    /// </summary>
    public enum BorderedPanelBorderStyle
    {
        None,
        PixelBorder,
        PixelBorderSpaced,
        Dashed,
        Dotted,
        RaisedThin,
        RaisedThick,
        SunkenThin,
        SunkenThick
    }

    /// <summary>
    /// The side of a <see cref="ButtonEx"/> that holds its split (drop-down) part.
    /// </summary>
    public enum SplitSide { None, Left, Right, BottomRight, All }

    /// <summary>
    /// What clicking the split part of a <see cref="ButtonEx"/> does.
    /// </summary>
    public enum SplitAction { None, ShowContextMenuStrip, RaiseSplitButtonClickEvent }

    /// <summary>
    /// Where a context menu strip opens relative to the control that shows it.
    /// </summary>
    public enum StripPosition { BottomLeftAligned, BottomRightAligned }

    /// <summary>
    /// The mouse states of a control.
    /// </summary>
    [Flags]
    public enum ControlStates { None = 0, Pressed = 1 << 0, CursorWithinControl = 1 << 1 }

    /// <summary>
    /// The keys of the colour sequences a control animates.
    /// </summary>
    public enum SequenceId { Back, BackUnchecked, Border, Description, FillColor, FocusBorder, Subtitle, Text }

    /// <summary>
    /// The keys of the colour sequences a <see cref="ButtonEx"/> animates.
    /// </summary>
    public enum ButtonExSequenceId { Arrow, Back, Border, FocusBorder, SplitBack, SplitBorder, Text }

    /// <summary>
    /// The edge of a <see cref="GradientPanel"/> that an etched line is drawn along.
    /// </summary>
    public enum DrawEtchedLocation { None, Top, Bottom }

    /// <summary>
    /// The input a <see cref="TextBoxEx"/> accepts.
    /// </summary>
    [Flags]
    public enum TextBoxExOptions { None = 0, DecimalsOnly = 1 << 0, DecimalsAndHexadecimalsOnly = 1 << 1 }

    /// <summary>
    /// How a colour ramp is played.
    /// </summary>
    public enum AnimationMode { Forwards, Backwards, PingPongForwards, PingPongBackwards }

    /// <summary>
    /// The direction a colour ramp is currently playing in.
    /// </summary>
    public enum PlayDirection { None, Forwards, Backwards }

    /// <summary>
    /// What a <see cref="DirectoryListView"/> lets the user do with its items.
    /// </summary>
    [Flags]
    public enum FileObjectOptions { None = 0, AllowFolderCreation = 1 << 0, LiveFileIcons = 1 << 1 }

    /// <summary>
    /// The fixed nodes of a <see cref="DirectoryListView"/>'s folder tree.
    /// </summary>
    public enum FolderNodeId { ThisPc }
}
