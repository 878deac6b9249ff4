/*
 * Scroll bar choices, valued 0 (None) through 3 (Both) in declared order.
 */
namespace Velberex
{
    public enum ScrollBars { None, Horizontal, Vertical, Both }
}
