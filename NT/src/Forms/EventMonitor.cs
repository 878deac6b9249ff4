/*
 * Shows incoming wake and ping events in a list, sends test wake packets and pings, and copies a
 * selected event's MAC ID or IP. AddEvent builds a row and passes the insert to the UI thread with
 * BeginInvoke; while Listening is false it does nothing. Selecting a row fills the information
 * label under the list. Opening the context menu copies the selected event's data into the two
 * clipboard fields, and the copy handlers read those fields. Both split buttons rebuild their
 * drop-downs from enabled devices and enabled events, once on load and again each time they open.
 */
using Velberex;
using Velberex.Windows.Forms;
using Velberex.Network.WakeOnLan;

using NT.Core;
using NT.Core.Network;
using NT.Core.Events;
using NT.Settings;

using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace NT.Forms
{
  public partial class EventMonitor : MaterialForm
  {
    /// <summary>
    /// Stays false until Load finishes. Selection changes raised while the form is being set up
    /// therefore do not open the information pane.
    /// </summary>
    private bool userFired = false;

    /// <summary>
    /// When false, AddEvent drops incoming events and returns false.
    /// </summary>
    internal bool Listening { get; set; } = true;

    /// <summary>
    /// Set by ctxEvents_Opening from the selected event and read by the matching copy handler. A
    /// value from an earlier opening stays until it is overwritten.
    /// </summary>
    private string clipboardData_MacId;
    private string clipboardData_Ip;

    public EventMonitor()
    {
      InitializeComponent();
    }

    #region Form Handlers
    /// <summary>
    /// Ticks the main form's menu entry, loads the row icons and hides the information pane until a
    /// row is selected. It then fills both send drop-downs.
    /// </summary>
    private void EventMonitor_Load(object sender, EventArgs e)
    {
      if (Common.Forms.MainForm.IsAvailable())
        Common.Forms.MainForm.mnuTools_EventMonitor.Checked = true;

      imlImages.Images.Add("unknown", Velberex.IconographyCache.GetBlankImage(16, 16));
      imlImages.Images.Add("wifi", Velberex.IconographyCache.GetImage("Wifi", 16, 16, true));
      imlImages.Images.Add("ping", Velberex.IconographyCache.GetImage("New", 16, 16, true));

      splitContainer.Panel2Collapsed = true;
      userFired = true;

      PopulateWakeDevices();
      PopulatePingDevices();
    }

    private void EventMonitor_ApplyMetrics(object sender, ApplyMetricsEventArgs e)
    {
    }

    private void EventMonitor_StoreMetrics(object sender, StoreMetricsEventArgs e)
    {
    }

    private void EventMonitor_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      Program.App.Paths.Documentation_EventMonitor.OpenInBrowser();
    }

    /// <summary>
    /// When the owner closes this form, the main form's menu check and its reference to this form
    /// are left as they are. Any other close clears both.
    /// </summary>
    private void EventMonitor_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason != CloseReason.FormOwnerClosing && Common.Forms.MainForm.IsAvailable())
      {
        Common.Forms.MainForm.mnuTools_EventMonitor.Checked = false;
        Common.Forms.EventMonitorForm = null;
      }
    }
    #endregion

    #region ToolBar Handlers
    private void tbrMain_SendWakeEvent_DropDownOpening(object sender, EventArgs e)
    {
      PopulateWakeDevices();
    }

    private void tbrMain_SendPingEvent_DropDownOpening(object sender, EventArgs e)
    {
      PopulatePingDevices();
    }

    /// <summary>
    /// Sends one wake packet built from the configured MAC ID. It first checks that the setting is
    /// filled and valid, and reports each failure in an alert instead of throwing.
    /// </summary>
    private void tbrMain_SendWakeEvent_ButtonClick(object sender, EventArgs e)
    {
      if (!Program.App.Settings.Advanced.SimulateWakePacketMacId.Populated())
      {
        Velberex.Alerts.Information("The SimulateWakePacketMacId value does not appear to be set within the Advanced " +
          "section of the Settings window.");

        return;
      }

      WakePacket wakePacket = new WakePacket(Program.App.Settings.Advanced.SimulateWakePacketMacId);

      // Only the first element of the tuple that IsValid returns is checked.
      if (!wakePacket.IsValid(WakeOptions.MacId).Item1)
      {
        Velberex.Alerts.Information("The SimulateWakePacketMacId value within the Advanced section of the Settings " +
          $"window does not appear to be a valid Mac ID.\r\n\r\n    Mac ID: {Program.App.Settings.Advanced.SimulateWakePacketMacId}");
          
        return;
      }

      try
      {
        wakePacket.SendWake(1, WakeListener.Target(wakePacket, WakeOptions.MacId));
      }
      catch (Exception ex)
      {
        Velberex.Alerts.Error("There was an error sending a wake packet.\r\n\r\n    Mac ID: " +
          $"{Program.App.Settings.Advanced.SimulateWakePacketMacId}\r\n    Error: {ex.Message}");
      }
    }

    /// <summary>
    /// Ping.Send blocks the UI thread until a reply or a timeout, and the PingReply it returns is
    /// not read. Only exceptions reach the user.
    /// </summary>
    private void tbrMain_SendPingEvent_ButtonClick(object sender, EventArgs e)
    {
      if (!Program.App.Settings.Advanced.SimulatePingPacketIp.Populated())
      {
        Velberex.Alerts.Information("The SimulatePingPacketIp value does not appear to be set within the Advanced " +
          "section of the Settings window.");

        return;
      }

      Ping ping = new Ping();

      try
      {
        ping.Send(Program.App.Settings.Advanced.SimulatePingPacketIp);
      }
      catch (Exception ex)
      {
        Velberex.Alerts.Error("There was an error sending a ping packet.\r\n\r\n    IP/Host: " +
          $"{Program.App.Settings.Advanced.SimulatePingPacketIp}\r\n    Error: {ex.Message}");
      }
    }

    /// <summary>
    /// The next AddEvent re-enables Clear after it adds a row.
    /// </summary>
    private void tbrMain_Clear_Click(object sender, EventArgs e)
    {
      tbrMain_Clear.Enabled = false;
      lvwEvents.Items.Clear();
    }

    /// <summary>
    /// The item's ShortcutKeyDisplayString holds the MAC ID that PopulateWakeDevice put there.
    /// Unlike the toolbar button, this handler does not catch errors from SendWake.
    /// </summary>
    private void tbrMain_SendWakeEvent_Device_Click(object sender, EventArgs e)
    {
      if (sender == null)
        return;

      var item = sender as ToolStripMenuItemEx;

      WakePacket wakePacket = new WakePacket(item.ShortcutKeyDisplayString);
      wakePacket.SendWake(1, WakeListener.Target(wakePacket, WakeOptions.MacId));
    }

    /// <summary>
    /// Reads the address that PopulatePingDevice stored in the item's ShortcutKeyDisplayString.
    /// </summary>
    private void tbrMain_SendPingEvent_Device_Click(object sender, EventArgs e)
    {
      if (sender == null)
        return;

      var item = sender as ToolStripMenuItemEx;

      WakePacket wakePacket = new WakePacket(item.ShortcutKeyDisplayString);
      wakePacket.SendWake(1, WakeListener.Target(wakePacket, WakeOptions.MacId));
    }
    #endregion

    #region ListView Handlers
    /// <summary>
    /// Passes the first selected event, or null when nothing is selected, in which case the label
    /// shows a general message.
    /// </summary>
    private void lvwEvents_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!userFired) return;

      Event theEvent = lvwEvents.SelectedItems.Count > 0 ? (Event)lvwEvents.SelectedItems[0].Tag : null;
      ShowEventInformation(theEvent);
    }

    private void lvwEvents_DoubleClick(object sender, EventArgs e)
    {
    }
    #endregion

    #region ContextMenu Handlers
    /// <summary>
    /// Both copy items start disabled, and at most one is enabled again. Wake packet data with a
    /// populated MAC ID enables the MAC item, and ping data with a remote address enables the IP
    /// item. Any other data, or no selection, leaves both disabled.
    /// </summary>
    private void ctxEvents_Opening(object sender, CancelEventArgs e)
    {
      Event theEvent = lvwEvents.FirstSelectedItem == null ? null : (Event)lvwEvents.FirstSelectedItem.Tag;

      ctxEvents_CopyMacToClipboard.Enabled = false;
      ctxEvents_CopyIpToClipboard.Enabled = false;

      if (theEvent == null)
        return;

      WakePacket wakePacket = theEvent.Data as WakePacket;

      if (wakePacket != null)
      {
        clipboardData_MacId = wakePacket.MacId;
        ctxEvents_CopyMacToClipboard.Enabled = Velberex.StringExtensions.Populated(wakePacket.MacId);

        return;
      }

      PingListener.PingData pingData = theEvent.Data as PingListener.PingData;

      if (pingData != null)
      {
        clipboardData_Ip = pingData.RemoteIp == null ? null : pingData.RemoteIp.ToString();
        ctxEvents_CopyIpToClipboard.Enabled = Velberex.StringExtensions.Populated(clipboardData_Ip);
      }
    }

    /// <summary>
    /// Needs a selection and a populated MAC ID from the last menu opening. The result of the copy
    /// is reported whether it succeeds or fails.
    /// </summary>
    private void ctxEvents_CopyMacToClipboard_Click(object sender, EventArgs e)
    {
      if (lvwEvents.SelectedItems.Count == 0)  return;

      if (!clipboardData_MacId.Populated()) return;

      (bool success, string copyMessage) = Velberex.ClipboardExtensions.ToClipboard(clipboardData_MacId, 6);

      if (success)
        Velberex.Alerts.Information("MAC ID has been copied to the clipboard.");
      else
        Velberex.Alerts.Error("Couldn't copy the MAC ID to the clipboard; please try again in a few seconds.\r\n\r\n" +
          $"    Error: {copyMessage}");

    }
    
    /// <summary>
    /// Same checks as the MAC copy, using the IP stored when the menu opened.
    /// </summary>
    private void ctxEvents_CopyIpToClipboard_Click(object sender, EventArgs e)
    {
      if (lvwEvents.SelectedItems.Count == 0) return;

      if (!clipboardData_Ip.Populated()) return;

      (bool success, string copyMessage) = Velberex.ClipboardExtensions.ToClipboard(clipboardData_Ip, 6);

      if (success)
        Velberex.Alerts.Information("IP has been copied to the clipboard.");
      else
        Velberex.Alerts.Error("Couldn't copy the IP to the clipboard; please try again in a few seconds.\r\n\r\n" +
          $"    Error: {copyMessage}");
    }
    #endregion

    /// <summary>
    /// Builds a row of time, type, source, size and text, with '-' shown for a null source or size.
    /// The row's Tag keeps the Event, which selection and the context menu read back later. A true
    /// result means the insert was queued on the UI thread, not that it has already run.
    /// </summary>
    internal bool AddEvent(string eventText, EventType type = EventType.Unknown, string source = null, object data = null,
      int? size = null)
    {
      if (!Listening) return false;

      Event monitorEvent = new Event(type, eventText, data, null);
      ListViewItem item = new ListViewItem(monitorEvent.Time.ToLongTimeString()) {  Tag = monitorEvent };

      item.SubItems.Add(type.ToString());
      item.SubItems.Add(source ?? "-");
      item.SubItems.Add(size?.ToString() ?? "-");
      item.SubItems.Add(eventText);

      // Picks the row icon from the image list filled in EventMonitor_Load. Any type other than
      // Wake or Ping gets the blank image.
      switch (type)
      {
        case EventType.Wake:
          item.ImageKey = "Wifi";
          break;
        
        case EventType.Ping:
          item.ImageKey = "Ping";
          break;
        
        default:
          item.ImageKey = "unknown";
          break;
      }

      // BeginInvoke throws when the window handle has not been created or has been destroyed, for
      // example after the form closes. Such a failure returns false.
      try
      {
        BeginInvoke(new Action(() =>
        {
          lvwEvents.Items.Add(item);
          // Selecting the new row raises SelectedIndexChanged, so after Load the information pane
          // follows the latest event.
          item.Select(true);

          if (!tbrMain_Clear.Enabled) tbrMain_Clear.Enabled = true;
        }));
      }
      catch (Exception)
      {
        // The information from this exception is not required.
        return false;
      }

      return true;
    }

    #region Methods
    /// <summary>
    /// With no event, the message depends on whether the list is empty. Wake and ping events show
    /// fields from their packet data, and other types show the event text. Any event that is shown
    /// opens the information pane.
    /// </summary>
    private void ShowEventInformation(Event theEvent)
    {
      if (theEvent == null)
      {
        labInformation.Text = lvwEvents.Items.Count > 0 ? "Please select an item from the list for additional information." : "No " +
          "information available.";

        return;
      }

      if (theEvent.EventType == EventType.Wake)
      {
        WakePacket wakePacket = theEvent.Data as WakePacket;

        labInformation.Text = wakePacket == null ? "Not data available for the selected Wake event." :
          $"Source IP: {wakePacket.IpEndPoint?.ToString() ?? "-"}, Options: {wakePacket.Options}\r\n" +
          $"   MAC ID: {wakePacket.MacId ?? "-"}";
      }
      else if (theEvent.EventType == EventType.Ping)
      {
        PingListener.PingData pingData = theEvent.Data as PingListener.PingData;

        labInformation.Text = pingData == null ? "Not data available for the selected Wake event." :
          $"Source IP: {pingData.RemoteIp?.ToString() ?? "-"}\r\n" +
          $"         Size: {pingData.Size} bytes";
      }
      else labInformation.Text = theEvent.Text;

      splitContainer.Panel2Collapsed = false;
    }

    /// <summary>
    /// Detaches the old Click handlers, clears the drop-down, then lists enabled devices and
    /// finally the MAC IDs of enabled wake events not yet listed. macIdCache holds the uppercase
    /// MAC IDs already listed. For example, 'aa-bb' on a device and 'AA-BB' on an event give one
    /// entry.
    /// </summary>
    private void PopulateWakeDevices()
    {
      var macIdCache = new List<string>();

      foreach (object item in tbrMain_SendWakeEvent.DropDownItems)
      {
        ToolStripMenuItemEx tmi = item as ToolStripMenuItemEx;
        if (tmi != null) tmi.Click -= new System.EventHandler(tbrMain_SendWakeEvent_Device_Click);
      }

      tbrMain_SendWakeEvent.DropDownItems.Clear();

      foreach (Device device in Program.App.Settings.Devices.List)
      {
        // A disabled device's MAC ID goes into the cache as stored, so a later entry with exactly
        // that text is skipped.
        if (!device.Enabled)
        {
          if (device.MacId.Populated()) macIdCache.Add(device.MacId);
          continue;
        }

        if (!device.MacId.Populated()) continue;

        if (!macIdCache.Contains(device.MacId.ToUpperInvariant()))
        {
          PopulateWakeDevice(device.Name, device.MacId);
          macIdCache.Add(device.MacId.ToUpperInvariant());
        }
      }

      foreach (BaseEvent baseEvent in Program.App.Settings.Events.List)
      {
        if (!(baseEvent is WakeEvent)) continue;
        if (!baseEvent.Enabled) continue;

        WakeEventSettings wakeEventSettings = (WakeEventSettings)baseEvent.Settings;

        if (wakeEventSettings.MacId.Populated() && !macIdCache.Contains(wakeEventSettings.MacId.ToUpperInvariant()))
        {
          PopulateWakeDevice(null, wakeEventSettings.MacId);
          macIdCache.Add(wakeEventSettings.MacId.ToUpperInvariant());
        }
      }

      // When nothing qualified, a disabled placeholder stops the drop-down from opening empty.
      if (!tbrMain_SendWakeEvent.HasDropDownItems)
      {
        ToolStripMenuItemEx noDevicesAvailable = new ToolStripMenuItemEx
        {
          Text = "- no devices available -",
          Enabled = false
        };

        tbrMain_SendWakeEvent.DropDownItems.Add(noDevicesAvailable);
      }
    }

    /// <summary>
    /// Shows the name, or '-' for entries taken from events, with the MAC ID as the shortcut text.
    /// The item is enabled only when the MAC ID is populated.
    /// </summary>
    private ToolStripMenuItemEx PopulateWakeDevice(string name, string macId)
    {
      ToolStripMenuItemEx item = new ToolStripMenuItemEx
      {
        Text = name ?? "-",
        ShortcutKeyDisplayString = macId ?? "-",
        Enabled = macId.Populated()
      };
      item.Click += new System.EventHandler(tbrMain_SendWakeEvent_Device_Click);

      tbrMain_SendWakeEvent.DropDownItems.Add(item);

      return item;
    }

    /// <summary>
    /// Follows the same steps as PopulateWakeDevices for addresses, taking device IPs and the
    /// source IPs of enabled ping events. Uppercase forms are used to skip repeats.
    /// </summary>
    private void PopulatePingDevices()
    {
      var ipAddrCache = new List<string>();

      foreach (object item in tbrMain_SendPingEvent.DropDownItems)
      {
        ToolStripMenuItemEx tmi = item as ToolStripMenuItemEx;
        if (tmi != null) tmi.Click -= new System.EventHandler(tbrMain_SendPingEvent_Device_Click);
      }

      tbrMain_SendPingEvent.DropDownItems.Clear();

      foreach (Device device in Program.App.Settings.Devices.List)
      {
        // A disabled device records its IP as stored, so a later entry with exactly that text is
        // skipped.
        if (!device.Enabled)
        {
          if (device.IpAddress.Populated()) ipAddrCache.Add(device.IpAddress);
          continue;
        }

        if (!device.IpAddress.Populated()) continue;
              
        if (!ipAddrCache.Contains(device.IpAddress.ToUpperInvariant()))
        {
          PopulatePingDevice(device.Name, device.IpAddress);
          ipAddrCache.Add(device.IpAddress.ToUpperInvariant());
        }       
      }

      foreach (BaseEvent baseEvent in Program.App.Settings.Events.List)
      {
        if (!(baseEvent is PingEvent)) continue;
        if (!baseEvent.Enabled) continue;

        PingEventSettings pingEventSettings = (PingEventSettings)baseEvent.Settings;

        if (pingEventSettings.SourceIp.Populated() && 
          !ipAddrCache.Contains(pingEventSettings.SourceIp.ToUpperInvariant()))
        {
          PopulatePingDevice(null, pingEventSettings.SourceIp);
          ipAddrCache.Add(pingEventSettings.SourceIp.ToUpperInvariant());
        }
      }

      if (!tbrMain_SendPingEvent.HasDropDownItems)
      {
        ToolStripMenuItemEx noDevicesAvailable = new ToolStripMenuItemEx
        {
          Text = "- no devices available -",
          Enabled = false
        };

        tbrMain_SendPingEvent.DropDownItems.Add(noDevicesAvailable);
      }
    }

    /// <summary>
    /// Works like PopulateWakeDevice but is wired to the ping handler. The address goes in
    /// ShortcutKeyDisplayString, which is where the click handler reads it.
    /// </summary>
    private ToolStripMenuItemEx PopulatePingDevice(string name, string ip)
    {
      ToolStripMenuItemEx item = new ToolStripMenuItemEx
      {
        Text = name ?? "-",
        ShortcutKeyDisplayString = ip ?? "-",
        Enabled = ip.Populated()
      };
      item.Click += new System.EventHandler(tbrMain_SendPingEvent_Device_Click);

      tbrMain_SendPingEvent.DropDownItems.Add(item);

      return item;
    }
    #endregion
  }
}
