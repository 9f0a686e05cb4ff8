namespace Serial.Data.Dsg
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Serial.Data.Structs;
	using Util;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to request a message to stored in the flash memory of the SSP_XFlash drive.
	/// Size in bits: <c>112</c>, Size in bytes: <c>14</c>
	/// </summary>
	[Serializable]
	public class CynotoRequestSSP_XFlashStoreMsg : CynotoReqBaseExt
	{
		/// <summary>
		/// The request ID 0x2019 differs from its answer's 0x2018, so a reply cannot be matched by
		/// ID equality alone.
		/// </summary>
		public const string NAME = "SSP_XFlashStoreMsg";
		public const ushort ID = 0x2019;
		
		public CynotoRequestSSP_XFlashStoreMsg() : base()
		{
			// Length is 14, the full data size with the extended header included, cast to a byte.
			Data.header.length = (byte)Data.Size;
			// The command goes into the extended request header, not into a plain header.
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
		public override CynotoHeaderReqExtended Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeaderReqExtended Serial.Data.Dsg.CynotoRequestSSP_XFlashStoreMsg::Header()' is null.");
		}

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoRequestSSP_XFlashStoreMsg_Data _data = new CynotoRequestSSP_XFlashStoreMsg_Data();
		/// <summary>
		/// Null is refused on set; the getter throws if the field ever ends up null.
		/// </summary>
		public CynotoRequestSSP_XFlashStoreMsg_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoRequestSSP_XFlashStoreMsg_Data Serial.Data.Dsg.CynotoRequestSSP_XFlashStoreMsg::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoRequestSSP_XFlashStoreMsg_Data Serial.Data.Dsg.CynotoRequestSSP_XFlashStoreMsg::Data()' to null.");
		}
		/// <summary>
		/// Base class serialisation reads through this, so it must point to the same object as
		/// Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
