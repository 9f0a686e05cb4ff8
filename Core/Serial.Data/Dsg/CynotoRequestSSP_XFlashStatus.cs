namespace Serial.Data.Dsg
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Serial.Data.Structs;
	using Util;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to request the current status of the SSP_XFlash drive.
	/// Size in bits: <c>32</c>, Size in bytes: <c>4</c>
	/// </summary>
	[Serializable]
	public class CynotoRequestSSP_XFlashStatus : CynotoReqBase
	{
		/// <summary>
		/// Request and answer share this name and ID 0x2004, so the packet type alone tells them
		/// apart.
		/// </summary>
		public const string NAME = "SSP_XFlashStatus";
		public const ushort ID = 0x2004;
		
		public CynotoRequestSSP_XFlashStatus() : base()
		{
			// Length is the data size cast to byte, here 4; any layout above 255 bytes would wrap
			// silently.
			Data.header.length = (byte)Data.Size;
			// The command ID is written after the length; both go into the shared buffer that the
			// packet sends.
			Data.header.cmd = ID;
		}
		
		/// <summary>
		/// Name of this packet type.
		/// </summary>
		public override string Name
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => NAME;
		}

		/// <summary>
		/// The ID of this packet type.
		/// </summary>
		public override ushort Id => ID;

		/// <summary>
		/// The header for this packet.
		/// </summary>
		public override CynotoHeader Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoRequestSSP_XFlashStatus::Header()' is null.");
		}

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoRequestSSP_XFlashStatus_Data _data = new CynotoRequestSSP_XFlashStatus_Data();
		/// <summary>
		/// Replacing Data swaps the buffer behind Header as well, because Header reads through
		/// Data.
		/// </summary>
		public CynotoRequestSSP_XFlashStatus_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSSP_XFlashStatus_Data Serial.Data.Dsg.CynotoRequestSSP_XFlashStatus::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSSP_XFlashStatus_Data Serial.Data.Dsg.CynotoRequestSSP_XFlashStatus::Data()' to null.");
		}
		/// <summary>
		/// The base class reads the packet bytes through this, so it must return the same object as
		/// Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
