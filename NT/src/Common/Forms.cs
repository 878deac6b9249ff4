/*
 * Keeps shared references to the main window and each modeless tool window, and opens them on
 * request. The device, event monitor and settings methods create their window only when the stored
 * one is not available, store it in its property and show it owned by MainForm. Otherwise they
 * bring the existing window forward. The process list and welcome screen are modal and are
 * disposed once closed. MainForm needs to be set before these calls so that each window gets its
 * owner.
 */
using System.Windows.Forms;
using Velberex;
using NT.Forms;

namespace NT.Common;

internal class Forms
{
    #region ShowDevices

    internal static void ShowDevices()
    {
        if (!DevicesForm.IsAvailable())
        {
            DevicesForm = new Devices();
            DevicesForm.Show(MainForm);
            return;
        }

        DevicesForm.BringToFront();
    }

    internal static Devices DevicesForm { get; set; }

    #endregion

    #region ShowEventMonitor

    internal static void ShowEventMonitor()
    {
        // The edition check runs first, so an edition without this feature never creates the
        // window.
        if (!Edition.CanUseEventMonitor)
        {
            Edition.FeatureNotAvailable();
            return;
        }

        if (!EventMonitorForm.IsAvailable())
        {
            EventMonitorForm = new EventMonitor();
            EventMonitorForm.Show(MainForm);
            return;
        }

        EventMonitorForm.BringToFront();
    }

    internal static EventMonitor EventMonitorForm { get; set; }

    #endregion

    #region ShowProcessList

    internal static System.Diagnostics.Process ShowProcessList(ProcessOptions options = ProcessOptions.None,
        string preselectedProcessName = null)
    {
        // The result is read before the using scope disposes the form; any result other than OK
        // yields null.
        using var form = new ProcessList(options, preselectedProcessName);
        return form.ShowDialog(MainForm) == DialogResult.OK ? form.Process : null;
    }

    #endregion

    #region ShowSettings

    internal static void ShowSettings()
    {
        if (!SettingsForm.IsAvailable())
        {
            SettingsForm = new NT.Forms.Settings();
            SettingsForm.Show(MainForm);
            return;
        }

        SettingsForm.BringToFront();
    }

    internal static NT.Forms.Settings SettingsForm { get; set; }

    #endregion

    internal static Main MainForm { get; set; }
    internal static void ShowWelcomeScreen()
    {
        using var form = new Welcome();
        form.ShowDialog(MainForm);
    }

    /// <summary>
    /// Returns false without recording anything when the monitor window is not available or not
    /// listening; otherwise it returns AddEvent's own result.
    /// </summary>
    internal static bool AddMonitorEvent(string eventText, EventType type = EventType.Unknown,
        string source = null, object data = null, int? dataSize = null)
    {
        if (!EventMonitorForm.IsAvailable())
            return false;

        if (!EventMonitorForm.Listening)
            return false;

        return EventMonitorForm.AddEvent(eventText, type, source, data, dataSize);
    }
}
