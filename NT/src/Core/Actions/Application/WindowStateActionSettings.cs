/*
 * Settings for an action that changes an application window, which it finds by title. The
 * component-model attributes supply the default and help text shown when these properties are
 * edited in a property grid.
 */
using System.ComponentModel;
using System.Drawing;
using Velberex;

namespace NT.Core.Actions.Application;

public class WindowStateActionSettings : BaseActionSettings
{
    #region WindowTitle

    [Browsable(true)]
    [DefaultValue(null)]
    [Description("The title of the application window to manipulate.")]
    public string WindowTitle { get; set; }

    #endregion

    #region ActionToPerform

    [Browsable(true)]
    [DefaultValue(typeof(WindowState), "Toggle")]
    [Category("")]
    [Description("The WindowState action to perform. Default: None")]
    public WindowState ActionToPerform { get; set; }

    #endregion

    #region TopMost

    [Browsable(true)]
    [DefaultValue(null)]
    [Description("whether the the window should be made the top-most. Default: null (ignore)")]
    public bool? TopMost { get; set; }

    #endregion

    #region Position_Location

    /// <summary>
    /// Location and size are nullable, so each one can stay unset.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(null)]
    [Description("The location to place the window.")]
    public Point? Position_Location { get; set; }

    #endregion

    #region Position_Size

    [Browsable(true)]
    [DefaultValue(null)]
    [Description("The size of the window.")]
    public Size? Position_Size { get; set; }

    #endregion

    #region Summary

    /// <summary>
    /// The summary is the enum member name, such as MinimiseWindow.
    /// </summary>
    [Ignore]
    public override string Summary => ActionToPerform.ToString();

    #endregion
}
