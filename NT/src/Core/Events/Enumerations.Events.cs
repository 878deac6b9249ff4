/*
 * Severity levels for history items, from information up to error.
 */
namespace NT.Core.Events;

public enum HistoryItemSeverity
{
    Information,
    Warning,
    Error
}
