/*
 * Parses a received Wake-on-LAN buffer into a WakePacket. It checks the lengths and the leading
 * 0xFF header bytes, formats the six bytes at offset 6 as two-digit uppercase hex joined by the
 * delimiter, and attaches the sender endpoint when one is given. Problems are reported in the
 * string half of the tuple instead of by throwing.
 */
using System.Net;
using System.Text;

namespace Velberex.Network.WakeOnLan
{
	public static class Utility
	{
		public static (WakePacket?, string) DecodePacket(byte[] data,
			int length,
			string delimiter = ":",
			IPEndPoint? endPoint = null,
			bool requiresCorrectForm = true)
		{
			// length is the count of meaningful bytes inside data, so it may not exceed the
			// buffer.
			if (length > data.Length)
				return (null, "Specified Length value is larger than the data's actual length.");

			if (length == 0)
				return (null, "Packet does not contain any data.");

			// 102 is the full magic packet size: 6 header bytes plus 16 copies of a 6-byte
			// address.
			if (requiresCorrectForm && length < 102)
				return (null, "Packet has a length of under 102 bytes.");

			// With requiresCorrectForm false, a buffer under 12 bytes cannot hold the address at
			// offset 6, so it is rejected here.
			if (data.Length < 12)
				return (null, "Packet is too short to contain a MAC address.");

			// Only the first four of the six header bytes are checked.
			if (data[0] != 255 || data[1] != 255 || data[2] != 255 || data[3] != 255)
				return (null, "Packet does not start with magic packet header.");

			StringBuilder unformattedBuilder = new(100);
			StringBuilder macIdBuilder = new(100);
			int index = 6;

			// Example: bytes 11 22 33 44 55 66 give "112233445566" in the unformatted builder and
			// "11:22:33:44:55:66" in the delimited one.
			for (int i = 0; i < 6; i++)
			{
				string segment = data[index + i].ToString("X2");
				unformattedBuilder.Append(segment);
				macIdBuilder.Append(segment);

				if (i < 5)
					macIdBuilder.Append(delimiter);
			}

			WakePacket wakePacket = new(macIdBuilder.ToString());

			bool isIdentical = true;
			if (endPoint is not null)
			{
				wakePacket.IpEndPoint = endPoint;
				wakePacket.Ip = endPoint.Address;
				wakePacket.Port = endPoint.Port;
			}

			try
			{
				index = 6;

				while (index < length)
				{
					for (int i = 0; i < 6; i++)
					{
						string toMatch = data[index + i].ToString("X2");
						string unformatted = unformattedBuilder.ToString(
							i * 2, 2);

						if (toMatch != unformatted)
						{
							isIdentical = false;
							break;
						}
					}

					if (!isIdentical)
						break;

					index += 10;
				}

				return (wakePacket, null);
			}
			catch (Exception ex)
			{
				// An exception while scanning still returns the packet built above, with the
				// exception message as the second value.
				return (wakePacket, ex.Message);
			}
		}
	}
}
