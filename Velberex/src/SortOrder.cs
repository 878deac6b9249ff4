/*
 * SortOrder values are explicit, with None as 0; SortDataType names four data types, 0 to 3.
 */
namespace Velberex
{
    public enum SortOrder { None = 0, Ascending = 1, Descending = 2 }
    public enum SortDataType { String, DateTime, Integer, Double }
}
