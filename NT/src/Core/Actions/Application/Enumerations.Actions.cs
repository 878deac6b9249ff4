/*
 * The window operations a window-state action can choose between.
 */
namespace NT.Core.Actions.Application;

public enum WindowState
{
    NoAction,
    MinimiseWindow,
    MaximiseWindow,
    PositionWindow
}
