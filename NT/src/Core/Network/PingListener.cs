using Velberex;
using Velberex.Network.WakeOnLan;
using NT.Common;
using NT.Forms;
using NT.Settings;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace NT.Core.Network;

/// <summary>
/// Represents the ICMP (Ping, etc.) listening functionality of this application.
/// </summary>
internal class PingListener
{
    #region Private fields

    /// <summary>
    /// Set by Shutdown just before Close so the pending receive callback can tell a deliberate
    /// close from a real receive failure; Start clears it.
    /// </summary>
    private static bool socketIsShuttingDown;

    private static bool enabled = true;

    private static EndPoint endPoint;

    #endregion Private fields

    #region Internal Fields

    /// <summary>
    /// A known collection of IP addresses that should be ignored, such as those that come from ourselves.
    /// </summary>
    internal static readonly List<string> IgnoredPingIps = [];

    #endregion Internal Fields

    #region Private Fields

    /// <summary>
    /// One static buffer serves every receive; only the first n bytes after EndReceiveFrom belong
    /// to the current packet.
    /// </summary>
    private static readonly byte[] readBuffer = new byte[4096];

    #endregion Private Fields

    #region Public Events

    public static event PingListenerEventHandler OnPingListenerEvent;

    #endregion Public Events

    #region Public Delegates

    public delegate void PingListenerEventHandler(object sender, PingListenerEventArgs e);

    #endregion Public Delegates

    #region Internal Properties

    /// <summary>
    /// Indicates whether the Ping listener functionality is enabled or not.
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

            // The two menu check marks are kept in step with the flag whether it was changed from
            // code or from the user.
            if (Common.Forms.MainForm.IsAvailable())
            {
                Common.Forms.MainForm.ctxListenMode_PingEvents.Checked = enabled;
                Common.Forms.MainForm.ctxSystray_EnabledEvents_Ping.Checked = enabled;
            }
        }
    }

    public static bool IsListening { get; set; }

    internal static Socket Socket { get; set; }

    #endregion Internal Properties

    #region Internal Methods

    /// <summary>
    /// Creates a new socket and binds it to the desired address to listen for ICMP packets.
    /// </summary>
    internal static void Start()
    {
        // A second Start while listening would create and bind another raw socket; this guard
        // makes repeated calls harmless.
        if (IsListening)
        {
            return;
        }

        socketIsShuttingDown = false;

        // First create a new socket that we can use to listen for ICMP packets:
        // https://wiki.wireshark.org/Development/LibpcapFileFormat/#ICMP_(ping)
        try
        {
            // Raw ICMP sockets usually need administrator rights on Windows, so a failure here is
            // logged and listening stays off.
            Socket = new(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
        }
        catch (Exception ex)
        {
            Program.App.Log.Write($"Error creating socket to listen for Ping ICMP messages: {ex.Message}", LogSeverity.Error);
            return;
        }

        // Then we'll create an endpoint for the socket we just created:
        if (!IPAddress.TryParse(Program.App.Settings.Advanced.PingLocalEndPointIp, out IPAddress ipAddress))
        {
            Program.App.Log.Write($"Error creating the specified IP address of '{Program.App.Settings.Advanced.PingLocalEndPointIp}' because it's not valid.", LogSeverity.Error);
            return;
        }

        try
        {
            endPoint = new IPEndPoint(ipAddress, Program.App.Settings.Advanced.PingPort);
        }
        catch (Exception ex)
        {
            Program.App.Log.Write($"Error using the '{ipAddress}' IP address to create the endpoint: {ex.Message}", LogSeverity.Error);
            return;
        }

        // Then bind the socket to the network interface with the previous endpoint:
        try
        {
            // A raw socket has to be bound to a specific local address before ReceiveAll can be
            // set, so the address must be a real interface address rather than Any.
            Socket.Bind(endPoint);
        }
        catch (Exception ex)
        {
            Program.App.Log.Write($"There was an error binding to the '{Program.App.Settings.Advanced.PingLocalEndPointIp}' IP address; {ex.Message}", LogSeverity.Error);
            return;
        }
        // Then set the IOControl (Windows only; elsewhere a raw ICMP socket receives the host's ICMP traffic without it):
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            try
            {
                // ReceiveAll with a value of 1 switches the interface into receive-all mode so that
                // ICMP traffic addressed to this host is delivered to the raw socket.
                Socket.IOControl(IOControlCode.ReceiveAll, [0x01, 0x00, 0x00, 0x00], [0x01, 0x00, 0x00, 0x00]);
            }
            catch (Exception ex)
            {
                Program.App.Log.Write($"There was an error setting the IOControl for the '{Program.App.Settings.Advanced.PingLocalEndPointIp}' IP address; {ex.Message}", LogSeverity.Error);
                return;
            }
        }
        // Then, create a second endpoint object that is built using the ping port and any IP address that's available:
        EndPoint anyEndPoint;
        try
        {
            anyEndPoint = new IPEndPoint(IPAddress.Any, Program.App.Settings.Advanced.PingPort);
        }
        catch (Exception ex)
        {
            Program.App.Log.Write($"There was an error creating the second IP EndPoint with a port number of {Program.App.Settings.Advanced.PingPort}; {ex.Message}", LogSeverity.Error);
            return;
        }

        // IsListening turns true before BeginReceiveFrom, so a failure in that call is logged
        // while the flag still reports listening.
        IsListening = true;

        // Finally, start listening for ICMP packets:
        // https://learn.microsoft.com/en-us/dotnet/fundamentals/networking/sockets/socket-services
        SocketStateData ssd = new(Socket, anyEndPoint);

        try
        {
            // The shared endPoint field is passed by ref and is overwritten with the sender's
            // address on each receive.
            Socket.BeginReceiveFrom(readBuffer, 0, readBuffer.Length, SocketFlags.None, ref endPoint, new AsyncCallback(ReceivingSocketData), ssd);
        }
        catch (Exception ex)
        {
            Program.App.Log.Write($"Error beginning to receive from the icmpListener: {ex.Message}", LogSeverity.Error);
        }
    }

    /// <summary>
    /// Close makes the pending BeginReceiveFrom complete with an error, and the socket is only
    /// closed when it is bound; IsListening is cleared in every case so Start can run again.
    /// </summary>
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

    /// <summary>
    /// State handed to the async callback; only Socket is read there, the buffer and string builder
    /// go unused.
    /// </summary>
    private class SocketStateData
    {
        #region Public Fields

        // Data buffer for incoming data.
        public const int BUFFER_SIZE = 1024;

        public byte[] buffer = new byte[BUFFER_SIZE];

        // Client socket.
        public Socket Socket;

        public EndPoint remoteEndPoint;

        // This bad-boy holds a copy of the received message.
        public StringBuilder sb = new();

        #endregion Public Fields

        #region Public Constructors

        public SocketStateData(Socket socket, EndPoint endPoint)
        {
            Socket = socket;
            remoteEndPoint = endPoint;
        }

        #endregion Public Constructors
    }

    #region Private Methods

    /// <summary>
    /// Runs on a thread-pool thread for every datagram. Each return before the final
    /// BeginReceiveFrom ends the receive loop until Start is called again.
    /// </summary>
    private static void ReceivingSocketData(IAsyncResult ar)
    {
        // Convert the state:
        if (ar.AsyncState is null)
        {
            IsListening = false;
            return;
        }

        SocketStateData ssd = (SocketStateData)ar.AsyncState;

        // Verify contents:
        if (ssd.Socket is null)
        {
            IsListening = false;
            return;
        }

        // A closed socket's handle is invalid: zero or minus one.
        if (ssd.Socket.Handle == IntPtr.Zero || ssd.Socket.Handle == new IntPtr(-1))
        {
            IsListening = false;
            return;
        }

        // Get data:
        Socket socket = ssd.Socket;
        int n;

        try
        {
            // n is the byte count of the raw packet, IP header included, and endPoint now holds
            // the sender's address.
            n = socket.EndReceiveFrom(ar, ref endPoint);
        }
        catch (Exception ex)
        {
            IsListening = false;
            Program.App.Log.Write($"Error during EndReceive: {ex.Message}", LogSeverity.Error);
            return;
        }

        // After a deliberate Shutdown the loop stops quietly and is not re-armed.
        if (socketIsShuttingDown)
        {
            return;
        }

        PingData pingData = new(n, ((IPEndPoint)endPoint));

        Common.Forms.AddMonitorEvent("Received ping.", EventType.Ping, endPoint?.ToString(), pingData, pingData.Size);

        bool raiseEvent = true;
        if (Program.App.Settings.Events.IgnoreOwnPingActions)
        {
            lock (IgnoredPingIps)
            {
                // Each entry suppresses a single ping only, because one entry of a matched address is
                // removed; an action leaves one entry per ping that it sends.
                if (IgnoredPingIps.Contains(pingData.RemoteIp.Address.ToString()))
                {
                    Program.App.Log.Write("Encountered a ping event that has an IP that appears to have originated from us; ignoring. " +
                        $"IP: {pingData.RemoteIp.Address}. Disable this feature in Settings - Events.");
                    IgnoredPingIps.Remove(pingData.RemoteIp.Address.ToString());
                    raiseEvent = false;
                }
            }
        }

        // Exceptions from the sound or from subscribers are swallowed so that the receive loop
        // below is always re-armed.
        try
        {
            if (raiseEvent)
            {
                Sounds.Play(SoundType.PingDetected);

                if (OnPingListenerEvent is not null)
                {
                    OnPingListenerEvent?.Invoke(Socket, new(ssd.Socket, (IPEndPoint)endPoint));
                }
            }
        }
        catch (Exception) { }

        // Restart the receipt of more data:
        try
        {
            // Re-arming uses the configured socket flags, while the first receive in Start used
            // SocketFlags.None.
            ssd.Socket.BeginReceiveFrom(readBuffer, 0, readBuffer.Length, Program.App.Settings.Advanced.PingSocketFlags, ref endPoint, ReceivingSocketData, ssd);
        }
        catch (Exception ex)
        {
            Program.App.Log.Write($"Error continuing the beginning of receiving from ping Socket: {ex.Message}", LogSeverity.Error);
        }
    }

    #endregion Private Methods

    #region Public Classes

    public class PingData(int size, IPEndPoint endPoint)
    {
        #region Public Properties

        public int Size { get; init; } = size;

        public IPEndPoint RemoteIp { get; init; } = endPoint;

        #endregion Public Properties
    }

    #endregion Public Classes
}

[DebuggerDisplay("{Socket}")]
public class PingListenerEventArgs(Socket socket, IPEndPoint endPoint) : EventArgs
{
    #region Public Properties

    public Socket Socket { get; init; } = socket;

    public IPEndPoint RemoteIPEndPoint { get; } = endPoint;

    #endregion Public Properties
}
