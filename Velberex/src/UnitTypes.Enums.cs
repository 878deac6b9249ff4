/*
 * Unit option flags declare only None (0), so no bit value exists yet.
 */
namespace Velberex
{
    [Flags]
    public enum UnitOptions {
        None = 0,
    }
}
