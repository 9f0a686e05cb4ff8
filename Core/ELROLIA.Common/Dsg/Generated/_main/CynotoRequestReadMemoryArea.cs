/*
 * Declares the ReadMemoryArea packet pair: a request under id 26 and an answer under id 27 built
 * on the extended answer base. Each creates its own body and writes that body's size and its id
 * into the header.
 */
using ELROLIA.Common.Util;

// ReSharper disable All

#pragma warning disable CS1591
#pragma warning disable CS8625

namespace ELROLIA.Common.Dsg.Generated._main
{
	public class CynotoRequestReadMemoryArea : CynotoReqBase
	{
		public const string NAME = "ReadMemoryArea";
		public const ushort ID = 26;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeader Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoRequestReadMemoryArea_Data Data { get; set; } = new();

		public CynotoRequestReadMemoryArea()
		{
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}

	public class CynotoAnswerReadMemoryArea : CynotoAnsBaseExt
	{
		public const string NAME = "ReadMemoryArea";
		public const ushort ID = 27;
		public override string Name
			=> NAME;
		public override ushort Id
			=> ID;

		public override CynotoHeaderAnsExtended Header => Data.header;
		protected override StructWrapper PktData => Data;
		public CynotoAnswerReadMemoryArea_Data Data { get; set; } = new();

		public CynotoAnswerReadMemoryArea()
		{
			// As with ReadMem, the answer's Header is the extended answer header inside its body,
			// so this stamping writes into that header.
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}
	}
}
