/*
 * Holds one device's MAC address, target IP, port and options, and builds and sends the
 * Wake-on-LAN magic packet over UDP. Setting MacId derives MacIdCleaned and MacIdBytes in the same
 * step, so the three stay in step with each other. SendWake calls IsValid first and continues only
 * when those derived values are present, along with Ip when direct waking is requested. The
 * datagram goes to the broadcast address unless WakeViaDirectMessage is set and Ip is populated.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Sockets;

namespace Velberex.Network.WakeOnLan
{
	[DebuggerDisplay("MacID: {MacId}, IP: {Ip}, IPEndPoint: {IpEndPoint}")]
	public class WakePacket
	{
		/// <summary>
		/// These characters are stripped from MacId before hex parsing, in any mix, so
		/// "11-22.33:44" becomes "11223344".
		/// </summary>
		public static readonly char[] SegmentDelimiters = new[] {
			':', '-', ';', ',', '.', '|', '_', '+'
		};

		private string? macId;
		[Browsable(true), DefaultValue(null),
		 Description("The Media Access Control address in its delimited format for the device: 11:22:33:44:55:66")]
		public string? MacId
		{
			get => macId;
			set
			{
				macId = value;
				// Each set recomputes every derived value; a null or empty MacId clears both
				// MacIdCleaned and MacIdBytes.
				MacIdCleaned = macId.Populated() ? macId.RemoveChars(SegmentDelimiters) : null;

				if (MacIdCleaned.Populated())
				{
					// Each byte needs exactly two hex characters, so an odd count throws; a
					// non-hex pair makes Convert throw as well.
					ThrowIf.Value.IsNotDivisibleBy(
						MacIdCleaned.Length, 2, nameof(MacIdCleaned));
					List<byte> bytes = new(MacIdCleaned.Length);

					// Capacity equals the cleaned length, so i steps over each two-character pair:
					// "112233445566" yields six bytes, 0x11 through 0x66.
					for (int i = 0; i < bytes.Capacity; i += 2)
						bytes.Add(Convert.ToByte(Convert.ToInt32(MacIdCleaned.Substring(i, 2), 16)));

					MacIdBytes = bytes.ToArray();
					return;
				}

				MacIdBytes = null;
			}
		}

		[Browsable(true), DefaultValue(null),
		 Description("The Media Access Control address in its raw representation for the device, without any delimiters, in the format: 112233445566")]
		public string? MacIdCleaned { get; private set; }

		[Browsable(true), DefaultValue(null),
		 Description("The Media Access Control address in its raw byte array format for the device.")]
		public byte[]? MacIdBytes { get; private set; }

		[Browsable(true), DefaultValue(null),
		 Description("The Internet Protocol (IP) address for the device, if available.")]
		public IPAddress? Ip { get; set; }

		[Browsable(true), DefaultValue(null), Ignore,
		 Description("The remote host that sent the wake event.")]
		public IPEndPoint? IpEndPoint { get; internal set; }

		[Browsable(true), DefaultValue(9),
		 Description("The port to use for sending the wake event. Default: 9")]
		public int Port { get; set; } = 9;

		[Browsable(true), DefaultValue(typeof(WakeOptions), "DoNotFragment"),
		 Description("Any additional options for the packet. Default: DoNotFragment")]
		public WakeOptions Options { get; set; } = WakeOptions.DoNotFragment;

		public WakePacket(string macId)
		{
			this.MacId = macId;
		}

		public WakePacket() { }

		[MemberNotNullWhen(true, nameof(MacId), nameof(MacIdCleaned), nameof(MacIdBytes))]
		public (bool valid, string? errorMessage) IsValid(WakeOptions? options = null)
		{
			// An explicit options argument overrides the Options property for this call only.
			WakeOptions wakeOptions = options ?? Options;

			if (!MacId.Populated())
				return (false, "No Mac ID specified.");

			if (!MacIdCleaned.Populated())
				return (false, $"The " + nameof(MacIdCleaned) +
					" value is null or empty; ensure that a valid Mac ID value is specified within the " +
					nameof(MacId) + " property and it isn't just composed of delimiter characters.");

			if (!MacIdBytes.Populated())
				return (false, nameof(MacIdBytes) + " is null.");

			if (wakeOptions.HasFlag(WakeOptions.WakeViaDirectMessage) &&
				!Ip.Populated())
				return (false, "Direct IP waking has been specified in the options but the " +
					nameof(Ip) + " property is empty.");

			if (Port < 0 || Port > 65536)
				return (false, $"The {nameof(Port)} value must be within the range of 0 - 65536. Current invalid value is: {Port}");

			return (true, null);
		}

		public (bool isValid, string? errorMessage) SendWake(
			int totalSends = 1,
			WakeOptions? options = null)
		{
			ThrowIf.Value.IsLowerThan(totalSends, 1, nameof(totalSends));
			WakeOptions wakeOptions = options ?? Options;
			(bool is_valid, string? error_message) = IsValid(wakeOptions);

			if (!is_valid)
				return (false, error_message);

			// Without WakeViaDirectMessage the packet is broadcast; the flag is applied both to
			// the UdpClient and to the underlying socket.
			bool isBroadcast = !wakeOptions.HasFlag(WakeOptions.WakeViaDirectMessage);

			if (!isBroadcast)
				ThrowIf.Value.IsNull(Ip, nameof(Ip),
					"The options has the " + nameof(WakeOptions.WakeViaDirectMessage) +
					" flag set, so a " + nameof(Ip) +
					" value of the device to be woken needs to be set.");

			// Six 0xFF bytes plus 16 × 6 address bytes give 102 bytes for a standard six-byte MAC.
			List<byte> magicPacket = new(new byte[] { 255, 255, 255, 255, 255, 255 });
			for (int i = 1; i <= 16; i++)
				magicPacket.AddRange(MacIdBytes);

			byte[] magicBytes = magicPacket.ToArray();
			UdpClient client = new()
			{
				EnableBroadcast = isBroadcast,
				DontFragment = wakeOptions.HasFlag(WakeOptions.DoNotFragment)
			};
			client.Client.SetSocketOption(
				SocketOptionLevel.Socket,
				SocketOptionName.Broadcast, isBroadcast);

			if (!Ip.Populated() || isBroadcast)
			{
				try
				{
					client.Connect(IPAddress.Broadcast, Port);
				}
				catch (Exception ex)
				{
					return (false, ex.Message);
				}
			}
			else
			{
				try
				{
					client.Connect(Ip!, Port);
				}
				catch (Exception ex)
				{
					return (false, ex.Message);
				}

			}

			try
			{
				// The same datagram is sent totalSends times; the first send failure stops the
				// loop and its message is returned.
				for (int i = 1; i <= totalSends; i++)
					client.Send(magicBytes, magicBytes.Length);

				client.Close();
			}
			catch (Exception ex)
			{
				return (false, ex.Message);
			}

			return (true, null);
		}
	}
}
