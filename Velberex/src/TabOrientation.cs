/*
 * Tab orientations; Right aliases Vertical, so both equal 1 and compare equal.
 */
namespace Velberex
{
    public enum TabOrientation { Horizontal, Vertical, Right = Vertical }
}
