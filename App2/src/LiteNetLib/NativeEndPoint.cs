/*
 * Builds an IPEndPoint from a raw socket address buffer and keeps a copy in NativeAddress. The
 * family field chooses the IPv6 or IPv4 layout, with different family numbers for Unix and
 * non-Unix modes.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace LiteNetLib
{
    internal class NativeEndPoint : IPEndPoint
    {
        public readonly byte[] NativeAddress;

        public NativeEndPoint(byte[] address)
            : base(IPAddress.Any, 0)
        {
            NativeAddress = new byte[address.Length];
            Buffer.BlockCopy(address, 0, NativeAddress, 0, address.Length);
            short family = (short)((address[1] << 8) | address[0]);
            // The port is in network byte order, so bytes 0x1F, 0x90 give 8080.
            Port = ((ushort)(address[2] << 8 | address[3]));
            if (NativeSocket.UnixMode && family == (short)NativeSocket.AddressFamily.IPv6 ||
                !NativeSocket.UnixMode && family == (short)NativeSocket.AddressFamily.InterNetworkV6)
            {
                // The IPv6 scope id is bytes 24 to 27, least significant first, and the address is
                // bytes 8 to 23.
                uint scope = ((uint)address[27] << 24) + ((uint)address[26] << 16) + ((uint)address[25] << 8) + address[24];
                Address = new IPAddress(new ReadOnlySpan<byte>(address, 8, 16), scope);
            }
            else
            {
                // IPv4 bytes 4 to 7 are packed lowest first, as IPAddress(long) expects, so 192,
                // 168, 1, 10 gives 192.168.1.10.
                long ipAddress = (uint)(address[4] & 0x000000FF |
                               (address[5] << 8 & 0x0000FF00) |
                               (address[6] << 16 & 0x00FF0000) |
                               (address[7] << 24));
                Address = new IPAddress(ipAddress);
            }
        }
    }
}
