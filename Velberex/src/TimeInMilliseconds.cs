/*
 * Durations in milliseconds; for example, OneDay is 24 × 3,600,000 = 86,400,000.
 */
namespace Velberex
{
    public enum TimeInMilliseconds { OneMinute = 60000, OneHour = 3600000, OneDay = 86400000, OneWeek = 604800000 }
}
