/*
 * Kinds of event for the event monitor; Unknown is AddMonitorEvent's default.
 */
namespace NT.Forms;

public enum EventType
{
    Unknown,
    Wake,
    Ping
}
