using Velberex;
using Velberex.Network.WakeOnLan;
using NT.Common;
using NT.Forms;
using NT.Settings;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace NT.Core.Network;

/// <summary>
/// Represents the network (wake) functionality of this application.
/// </summary>
internal static class WakeListener
{
    #region Private fields

    /// <summary>
    /// Defaults to true, so the first write of false goes through Shutdown even when Start never
    /// ran.
    /// </summary>
    private static bool enabled = true;

    private static bool socketIsShuttingDown;

    private static byte[] wakeReadBuffer = new byte[1];

    private static EndPoint endPoint;

    #endregion Private fields

    #region Internal Fields

    /// <summary>
    /// A known collection of MAC IDs that should be ignored, such as those that come from ourselves.
    /// </summary>
    internal static readonly List<string> IgnoredWakeMacIds = [];

    #endregion Internal Fields

    /// <summary>
    /// Points a packet to be sent at Advanced.WakeSendIp unless that is the broadcast address; returns the options to
    /// send it with. Text that is no address leaves Ip empty, so the packet fails validation and isn't sent.
    /// </summary>
    internal static WakeOptions Target(WakePacket packet, WakeOptions options)
    {
        string target = Program.App.Settings.Advanced.WakeSendIp;
        if (target == IPAddress.Broadcast.ToString())
        {
            return options;
        }

        packet.Ip = IPAddress.TryParse(target, out IPAddress ip) ? ip : null;
        return options | WakeOptions.WakeViaDirectMessage;
    }

    public delegate void WakeListenerEventHandler(object sender, WakeListenerEventArgs e);

    #region Public Events

    public static event WakeListenerEventHandler OnWakeListenerEvent;

    #endregion Public Events

    #region Internal Properties

    /// <summary>
    /// Indicates whether the Wake functionality is enabled or not.
    /// </summary>
    internal static bool Enabled
    {
        get => enabled;
        set
        {
            enabled = value;

            if (enabled)
            {
                Start();
            }
            else
            {
                Shutdown();
            }

            if (Common.Forms.MainForm.IsAvailable())
            {
                Common.Forms.MainForm.ctxListenMode_WakeEvents.Checked = enabled;
                Common.Forms.MainForm.ctxSystray_EnabledEvents_Wake.Checked = enabled;
            }
        }
    }

    public static bool IsListening { get; set; }

    /// <summary>
    /// A UDP socket bound to Any on the configured wake port, so broadcast magic packets on every
    /// interface are received.
    /// </summary>
    private static Socket Socket { get; set; }

    private static IPEndPoint WakeEndPoint { get; set; }

    #endregion Internal Properties

    #region Internal Methods

    /// <summary>
    /// Prepares to listen for 'wake' packets.
    /// </summary>
    internal static void Start()
    {
        // Returns early only when the socket is also still bound, so a socket closed after a
        // failure gets rebuilt.
        if (IsListening &&
            Socket is not null &&
            Socket.IsBound)
        {
            return;
        }

        socketIsShuttingDown = false;

        // Create a new socket object that will be used for our network traffic:
        Socket = new(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

        // Prepare an endpoint on the desired port:
        WakeEndPoint = new(IPAddress.Any, Program.App.Settings.Advanced.WakePort);
        endPoint = WakeEndPoint;

        // Bind this socket to the appropriate endpoint:
        try
        {
            Socket.Bind(WakeEndPoint);
            Program.App.Log.Write($"Listening socket bound successfully to {WakeEndPoint}.");
        }
        catch (Exception ex)
        {
            string message = $"Error binding to the listening port ({Program.App.Settings.Advanced.WakePort}): {ex.Message}";

            Gui.Status(message, StatusSeverity.Error);

            Alerts.Error(message);

            return;
        }

        // Create a buffer to receive the magic packets.
        wakeReadBuffer = new byte[Program.App.Settings.Advanced.BufferSize];

        // Begin listening to the desired socket:
        try
        {
            // A null state means the callback works on the static Socket field, so only one
            // receive loop can run at a time.
            Socket.BeginReceiveFrom(wakeReadBuffer, 0, wakeReadBuffer.Length, SocketFlags.None, ref endPoint, new(ReceivingWakeSocketData), null);

            IsListening = true;
        }
        catch (Exception ex)
        {
            string message = $"Error during ListenSocket.BeginReceive: {ex.Message}";

            Gui.Status(message, StatusSeverity.Error);
            Program.App.Log.Write(message);

            IsListening = false;
        }
    }

    internal static void Shutdown()
    {
        if (Socket is not null &&
            Socket.IsBound)
        {
            try
            {
                // Basically tell the current operations that we're closing the socket:
                // (This will cause an error, so we need to provide a pre-condition that
                //  we can check against later tell there's no error)
                socketIsShuttingDown = true;
                Socket.Close();
            }
            catch (Exception ex)
            {
                string message = $"Error during ListenSocket.Close: {ex.Message}";

                Gui.Status(message, StatusSeverity.Error);
                Program.App.Log.Write(message, LogSeverity.Warning);
            }
        }

        IsListening = false;
    }

    #endregion Internal Methods

    #region Private Methods

    private static void ReceivingWakeSocketData(IAsyncResult ar)
    {
        // Verify contents:
        if (Socket is null)
        {
            return;
        }

        if (endPoint is null)
        {
            return;
        }

        // Shutdown sets this flag before Close, so the callback caused by the close ends here
        // instead of failing in EndReceiveFrom and reporting an error.
        if (socketIsShuttingDown)
        {
            return;
        }

        // Receive data:
        int packetSize = 0;

        try
        {
            // Any failure here ends the receive loop with no re-arm; Start has to be called again.
            packetSize = Socket.EndReceiveFrom(ar, ref endPoint);
        }
        catch (Exception ex)
        {
            string message = $"Error during {nameof(WakeListener)}.EndReceiveFrom: {ex.Message}";

            Gui.Status(message, StatusSeverity.Error);
            Program.App.Log.Write(message, LogSeverity.Error);

            Shutdown();

            return;
        }

        if (packetSize <= 0)
        {
            Common.Forms.AddMonitorEvent($"Received wake {packetSize} bytes; can't do anything with this, so ignoring.", EventType.Wake, endPoint?.ToString());
            Gui.Status($"Detected a network wake event but the packet size is {packetSize} bytes; can't do anything with it, so ignoring.");

            // This re-arm uses BeginReceiveFrom, matching the EndReceiveFrom in the callback.
            Socket.BeginReceiveFrom(wakeReadBuffer, 0, wakeReadBuffer.Length, SocketFlags.None, ref endPoint, new(ReceivingWakeSocketData), null);
            return;
        }

        // Comma-separated hex of the received bytes; 3 bytes 0xFF,0x00,0x1A give "FF,00,1A".
        string payload = BitConverter.ToString(wakeReadBuffer, 0, Math.Min(packetSize, wakeReadBuffer.Length)).Replace("-", ",");

        if (payload.Populated())
        {
            Program.App.Log.Write($"Received wake data [{packetSize}]: '{payload}'");
        }

        (WakePacket packet, string errors) = Velberex.Network.WakeOnLan.Utility.DecodePacket(wakeReadBuffer, packetSize, ":", (IPEndPoint)endPoint, Program.App.Settings.Advanced.WakePacketCorrectlyFormed);

        Common.Forms.AddMonitorEvent($"Received data: {payload ?? "- none -"}", EventType.Wake, endPoint?.ToString(), packet, packetSize);

        if (packet is not null)
        {
            if (packet.MacId.Populated())
            {
                bool raiseEvent = true;
                if (Program.App.Settings.Events.IgnoreOwnWakeActions)
                {
                    lock (IgnoredWakeMacIds)
                    {
                        // One match suppresses one packet, since one entry of the MAC ID is removed; an
                        // action leaves one entry per packet that it sends.
                        int ignored = IgnoredWakeMacIds.FindIndex(m => m.Equals(packet.MacIdCleaned, StringComparison.OrdinalIgnoreCase));
                        if (ignored >= 0)
                        {
                            Program.App.Log.Write($"Encountered a wake event that has a MAC ID that appears to have originated from us; ignoring. MAC ID: {packet.MacId}. Disable this feature in Settings - Events.");
                            IgnoredWakeMacIds.RemoveAt(ignored);
                            raiseEvent = false;
                        }
                    }
                }

                if (raiseEvent)
                {
                    Sounds.Play(SoundType.WakeDetected);

                    if (OnWakeListenerEvent is not null)
                    {
                        OnWakeListenerEvent?.Invoke(Socket, new(packet, Socket, payload));
                    }
                }
            }
            else
            {
                Program.App.Log.Write($"Received a wake packet but its MAC ID appears to be empty. Ignoring.");
            }
        }
        else
        {
            Program.App.Log.Write($"Received a wake packet but it does not appear to be correctly formed. Ignoring. Size: {packetSize} bytes.");
        }

        // Restart the receipt of more data:
        try
        {
            // Re-armed on every path that gets past EndReceiveFrom, including malformed packets
            // and packets with an empty MAC ID.
            Socket.BeginReceiveFrom(wakeReadBuffer, 0, wakeReadBuffer.Length, SocketFlags.None, ref endPoint, new(ReceivingWakeSocketData), null);
        }
        catch (Exception ex)
        {
            string message = $"Error during wake ListenSocket.BeginReceive: {ex.Message}";
            Gui.Status(message, StatusSeverity.Error);
            Program.App.Log.Write(message, LogSeverity.Error);
        }
    }

    #endregion Private Methods
}

[DebuggerDisplay("{WakePacket}")]
public class WakeListenerEventArgs(WakePacket wakePacket, Socket socket, string payload) : EventArgs
{
    #region Public Properties

    public WakePacket WakePacket { get; init; } = wakePacket;

    public Socket Socket { get; init; } = socket;

    public string Payload { get; init; } = payload;

    #endregion Public Properties
}
