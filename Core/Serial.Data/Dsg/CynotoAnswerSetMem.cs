namespace Serial.Data.Dsg
{
	using System;
	using Serial.Data.Structs;
	using Util;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to response to a CynotoRequestSetMem.
	/// Size in bits: <c>32</c>, Size in bytes: <c>4</c>
	/// </summary>
	[Serializable]
	public class CynotoAnswerSetMem : CynotoAnsBase
	{
		/// <summary>
		/// Same ID 24 as the request, so the class and not the ID marks it as an answer.
		/// </summary>
		public const string NAME = "SetMem";
		public const ushort ID = 24;
		
		
		/// <summary>
		/// The constructor fills in length and command so a new answer is ready to send.
		/// </summary>
		public CynotoAnswerSetMem() : base()
		{
			// Length is 4, because the answer carries only its header.
			Data.header.length = (byte)Data.Size;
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
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoAnswerSetMem_Data _data = new CynotoAnswerSetMem_Data();
		/// <summary>
		/// Null is rejected on set; Header follows whatever Data is current.
		/// </summary>
		public CynotoAnswerSetMem_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerSetMem_Data Serial.Data.Dsg.CynotoAnswerSetMem::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerSetMem_Data Serial.Data.Dsg.CynotoAnswerSetMem::Data()' to null.");
		}

		/// <summary>
		/// The header for this packet.
		/// </summary>
		public override CynotoHeader Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerSetMem::Header()' is null.");
		}
		/// <summary>
		/// Must stay tied to Data so the bytes sent match the header.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
