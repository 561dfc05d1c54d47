/*
 * Declares LiteNetLib's public enums, the DisconnectInfo struct and the callback interfaces
 * through which the networking library reports peer events, delivery, NAT introductions, NTP
 * replies and log output. The file contains no logic.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace LiteNetLib
{
	/// <summary>
	/// Any is 14, which is Outgoing | Connected | ShutdownRequested (2 + 4 + 8), so masking with
	/// Any matches every state except Disconnected (16).
	/// </summary>
	[Flags]
	public enum ConnectionState : byte
	{
		Outgoing = 2,
		Connected = 4,
		ShutdownRequested = 8,
		Disconnected = 16,
		Any = 14,
	}

	/// <summary>
	/// Values do not follow declaration order: Unreliable is 4 and the reliable or sequenced kinds
	/// are 0 to 3, so anything that stores this byte must use the values, not the positions.
	/// </summary>
	public enum DeliveryMethod : byte
	{
		Unreliable = 4,
		ReliableUnordered = 0,
		Sequenced = 1,
		ReliableOrdered = 2,
		ReliableSequenced = 3,
	}

	public struct DisconnectInfo
	{
		public DisconnectReason Reason;
		public SocketError SocketErrorCode;
		public NetPacketReader AdditionalData;
	}

	public enum DisconnectReason
	{
		ConnectionFailed = 0,
		Timeout = 1,
		HostUnreachable = 2,
		NetworkUnreachable = 3,
		RemoteConnectionClose = 4,
		DisconnectPeerCalled = 5,
		ConnectionRejected = 6,
		InvalidProtocol = 7,
		UnknownHost = 8,
		Reconnect = 9,
		PeerToPeerConnection = 10,
	}

	public interface IDeliveryEventListener
	{
		void OnMessageDelivered(NetPeer peer, object userData);
	}

	public interface INatPunchListener
	{
		void OnNatIntroductionRequest(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, string token);
		void OnNatIntroductionSuccess(IPEndPoint targetEndPoint, NatAddressType type, string token);
	}

	public interface INetEventListener
	{
		void OnPeerConnected(NetPeer peer);
		void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo);
		void OnNetworkError(IPEndPoint endPoint, SocketError socketError);
		void OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber, DeliveryMethod deliveryMethod);
		void OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader, UnconnectedMessageType messageType);
		void OnNetworkLatencyUpdate(NetPeer peer, int latency);
		void OnConnectionRequest(ConnectionRequest request);
	}

	public interface INetLogger
	{
		void WriteNet(NetLogLevel level, string str, params object[] args);
	}

	public interface INtpEventListener
	{
		void OnNtpResponse(LiteNetLib.Utils.NtpPacket packet);
	}

	public enum IPv6Mode
	{
		Disabled = 0,
		SeparateSocket = 1,
		DualMode = 2,
	}

	/// <summary>
	/// All is 3, the union of IPv4 (1) and IPv6 (2).
	/// </summary>
	[Flags]
	public enum LocalAddrType
	{
		IPv4 = 1,
		IPv6 = 2,
		All = 3,
	}

	public enum NatAddressType
	{
		Internal = 0,
		External = 1,
	}

	/// <summary>
	/// Numeric values rise from Warning (0) to Info (3), so comparing levels numerically ranks
	/// Warning lowest.
	/// </summary>
	public enum NetLogLevel
	{
		Warning = 0,
		Error = 1,
		Trace = 2,
		Info = 3,
	}

	public enum UnconnectedMessageType
	{
		BasicMessage = 0,
		Broadcast = 1,
	}
}

namespace LiteNetLib.Utils
{
	/// <summary>
	/// A type round-trips only if Deserialize reads its fields in the same order Serialize wrote
	/// them.
	/// </summary>
	public interface INetSerializable
	{
		void Serialize(NetDataWriter writer);
		void Deserialize(NetDataReader reader);
	}

	/// <summary>
	/// The four values 0 to 3 match the two-bit leap indicator field of an NTP header.
	/// </summary>
	public enum NtpLeapIndicator
	{
		NoWarning = 0,
		LastMinuteHas61Seconds = 1,
		LastMinuteHas59Seconds = 2,
		AlarmCondition = 3,
	}

	/// <summary>
	/// Only the NTP client (3) and server (4) modes are defined here.
	/// </summary>
	public enum NtpMode
	{
		Client = 3,
		Server = 4,
	}
}
