/*
 * Safe-mode enums; CloseApplication is an alias of ExitApplication, so both equal 1.
 */
namespace Velberex
{
    public enum SafeModeAction { Continue, ExitApplication, CloseApplication = ExitApplication }
    public enum SafeModeState { Inactive, Active, WasActive, BringUpSafeModeAfterLaunch }
}
