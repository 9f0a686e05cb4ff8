using System;
using System.Text;
using CynotoReqBase = Util.Structs.CynotoReqBase;
using CynotoAnsBase = Util.Structs.CynotoAnsBase;
using CynotoReqBaseExt = Util.Structs.CynotoReqBaseExt;
using CynotoAnsBaseExt = Util.Structs.CynotoAnsBaseExt;
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerEcho_Data : StructWrapper {
public const int SizeBits = 64;
public const int SizeBytes = 8;
private readonly CynotoHeader _header;
private readonly ArrayWrapper<byte> _data;
protected override int SizeBytesLocal => 8;

public CynotoHeader header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoAnswerEcho_Data::header()' is null.");
}
public ArrayWrapper<byte> data
{
	get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Dsg.main_cmds.CynotoAnswerEcho_Data::data()' is null.");
}
public CynotoAnswerEcho_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeader(Underlying, BitPtr + 0);
_data = new ArrayWrapper<byte>(BitPtr + 32, Underlying, new int[]{4});
}
public CynotoAnswerEcho_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeader");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	sb.AppendLine($"{ind}data: # byte");
	sb.AppendLine($"{data.PrettyPrint(indent+2, hex)}");
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoAnswerEcho_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestEchoExt : CynotoReqBaseExt {
public const string NAME = "EchoExt";
public const UInt16 ID = 7;
public override string Name => NAME;
public override UInt16 Id => ID;
public override CynotoHeaderReqExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeaderReqExtended Util.Dsg.main_cmds.CynotoRequestEchoExt::Header()' is null.");
public CynotoRequestEchoExt_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoRequestEchoExt_Data Util.Dsg.main_cmds.CynotoRequestEchoExt::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoRequestEchoExt_Data Util.Dsg.main_cmds.CynotoRequestEchoExt::Data()' to null."); }
protected override StructWrapper PktData => Data;
private CynotoRequestEchoExt_Data _data = new CynotoRequestEchoExt_Data();
public CynotoRequestEchoExt() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerEchoExt : CynotoAnsBaseExt {
public const string NAME = "EchoExt";
public const UInt16 ID = 7;
public override string Name => NAME;
public override UInt16 Id => ID;
public CynotoAnswerEchoExt_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoAnswerEchoExt_Data Util.Dsg.main_cmds.CynotoAnswerEchoExt::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoAnswerEchoExt_Data Util.Dsg.main_cmds.CynotoAnswerEchoExt::Data()' to null."); }
public override CynotoHeaderAnsExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeaderAnsExtended Util.Dsg.main_cmds.CynotoAnswerEchoExt::Header()' is null.");
protected override StructWrapper PktData => Data;
private CynotoAnswerEchoExt_Data _data = new CynotoAnswerEchoExt_Data();
public CynotoAnswerEchoExt() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestEchoExt_Data : StructWrapper {
public const int SizeBits = 96;
public const int SizeBytes = 12;
private readonly CynotoHeaderReqExtended _header;
protected override int SizeBytesLocal => SizeBytes;

public CynotoHeaderReqExtended header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeaderReqExtended Util.Dsg.main_cmds.CynotoRequestEchoExt_Data::header()' is null.");
}
public CynotoRequestEchoExt_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeaderReqExtended(Underlying, BitPtr + 0);
}
public CynotoRequestEchoExt_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeaderReqExtended");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoRequestEchoExt_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerEchoExt_Data : StructWrapper {
public const int SizeBits = 64;
public const int SizeBytes = 8;
private readonly CynotoHeaderAnsExtended _header;
protected override int SizeBytesLocal => 8;

public CynotoHeaderAnsExtended header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeaderAnsExtended Util.Dsg.main_cmds.CynotoAnswerEchoExt_Data::header()' is null.");
}
public CynotoAnswerEchoExt_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeaderAnsExtended(Underlying, BitPtr + 0);
}
public CynotoAnswerEchoExt_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeaderAnsExtended");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoAnswerEchoExt_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestEraseSettings : CynotoReqBase {
public const string NAME = "EraseSettings";
public const UInt16 ID = 54;
public override string Name => NAME;
public override UInt16 Id => ID;
public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoRequestEraseSettings::Header()' is null.");
public CynotoRequestEraseSettings_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoRequestEraseSettings_Data Util.Dsg.main_cmds.CynotoRequestEraseSettings::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoRequestEraseSettings_Data Util.Dsg.main_cmds.CynotoRequestEraseSettings::Data()' to null."); }
protected override StructWrapper PktData => Data;
private CynotoRequestEraseSettings_Data _data = new CynotoRequestEraseSettings_Data();
public CynotoRequestEraseSettings() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerEraseSettings : CynotoAnsBase {
public const string NAME = "EraseSettings";
public const UInt16 ID = 54;
public override string Name => NAME;
public override UInt16 Id => ID;
public CynotoAnswerEraseSettings_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoAnswerEraseSettings_Data Util.Dsg.main_cmds.CynotoAnswerEraseSettings::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoAnswerEraseSettings_Data Util.Dsg.main_cmds.CynotoAnswerEraseSettings::Data()' to null."); }
public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoAnswerEraseSettings::Header()' is null.");
protected override StructWrapper PktData => Data;
private CynotoAnswerEraseSettings_Data _data = new CynotoAnswerEraseSettings_Data();
public CynotoAnswerEraseSettings() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestEraseSettings_Data : StructWrapper {
public const int SizeBits = 56;
public const int SizeBytes = 7;
private readonly CynotoHeader _header;
protected override int SizeBytesLocal => 7;

public CynotoHeader header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoRequestEraseSettings_Data::header()' is null.");
}
public byte settings_collection_idx
{
	get => Underlying.Span[BytePtr+4];
	set => Underlying.Span[BytePtr+4] = value;
}
public byte start_index
{
	get => Underlying.Span[BytePtr+5];
	set => Underlying.Span[BytePtr+5] = value;
}
public byte num_blocks
{
	get => Underlying.Span[BytePtr+6];
	set => Underlying.Span[BytePtr+6] = value;
}
public CynotoRequestEraseSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeader(Underlying, BitPtr + 0);
}
public CynotoRequestEraseSettings_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeader");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	sb.AppendFormat($"{ind + "settings_collection_idx:"}".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{settings_collection_idx:X2}" : (object)settings_collection_idx);
	sb.AppendFormat($"{ind + "start_index:"}".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{start_index:X2}" : (object)start_index);
	sb.AppendFormat($"{ind + "num_blocks:"}".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_blocks:X2}" : (object)num_blocks);
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoRequestEraseSettings_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerEraseSettings_Data : StructWrapper {
public const int SizeBits = 32;
public const int SizeBytes = 4;
private readonly CynotoHeader _header;
protected override int SizeBytesLocal => 4;

public CynotoHeader header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoAnswerEraseSettings_Data::header()' is null.");
}
public CynotoAnswerEraseSettings_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeader(Underlying, BitPtr + 0);
}
public CynotoAnswerEraseSettings_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeader");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoAnswerEraseSettings_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestGetDsgSignature : CynotoReqBase {
public const string NAME = "GetDsgSignature";
public const UInt16 ID = 56;
public override string Name => NAME;
public override UInt16 Id => ID;
public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoRequestGetDsgSignature::Header()' is null.");
public CynotoRequestGetDsgSignature_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoRequestGetDsgSignature_Data Util.Dsg.main_cmds.CynotoRequestGetDsgSignature::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoRequestGetDsgSignature_Data Util.Dsg.main_cmds.CynotoRequestGetDsgSignature::Data()' to null."); }
protected override StructWrapper PktData => Data;
private CynotoRequestGetDsgSignature_Data _data = new CynotoRequestGetDsgSignature_Data();
public CynotoRequestGetDsgSignature() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerGetDsgSignature : CynotoAnsBase {
public const string NAME = "GetDsgSignature";
public const UInt16 ID = 56;
public override string Name => NAME;
public override UInt16 Id => ID;
public CynotoAnswerGetDsgSignature_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature_Data Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature_Data Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature::Data()' to null."); }
public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature::Header()' is null.");
protected override StructWrapper PktData => Data;
private CynotoAnswerGetDsgSignature_Data _data = new CynotoAnswerGetDsgSignature_Data();
public CynotoAnswerGetDsgSignature() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestGetDsgSignature_Data : StructWrapper {
public const int SizeBits = 32;
public const int SizeBytes = 4;
private readonly CynotoHeader _header;
protected override int SizeBytesLocal => 4;

public CynotoHeader header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoRequestGetDsgSignature_Data::header()' is null.");
}
public CynotoRequestGetDsgSignature_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeader(Underlying, BitPtr + 0);
}
public CynotoRequestGetDsgSignature_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeader");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoRequestGetDsgSignature_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerGetDsgSignature_Data : StructWrapper {
public const int SizeBits = 160;
public const int SizeBytes = 20;
private readonly CynotoHeader _header;
private readonly ArrayWrapper<byte> _signature;
protected override int SizeBytesLocal => SizeBytes;

public CynotoHeader header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature_Data::header()' is null.");
}
public ArrayWrapper<byte> signature
{
	get => _signature ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature_Data::signature()' is null.");
}
public CynotoAnswerGetDsgSignature_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeader(Underlying, BitPtr + 0);
_signature = new ArrayWrapper<byte>(BitPtr + 32, Underlying, new int[]{16});
}
public CynotoAnswerGetDsgSignature_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeader");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	sb.AppendLine($"{ind}signature: # byte");
	sb.AppendLine($"{signature.PrettyPrint(indent+2, hex)}");
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoAnswerGetDsgSignature_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestGetUnitInfo : CynotoReqBase {
public const string NAME = "GetUnitInfo";
public const UInt16 ID = 10;
public override string Name => NAME;
public override UInt16 Id => ID;
public override CynotoHeader Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoRequestGetUnitInfo::Header()' is null.");
public CynotoRequestGetUnitInfo_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoRequestGetUnitInfo_Data Util.Dsg.main_cmds.CynotoRequestGetUnitInfo::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoRequestGetUnitInfo_Data Util.Dsg.main_cmds.CynotoRequestGetUnitInfo::Data()' to null."); }
protected override StructWrapper PktData => Data;
private CynotoRequestGetUnitInfo_Data _data = new CynotoRequestGetUnitInfo_Data();
public CynotoRequestGetUnitInfo() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoAnswerGetUnitInfo : CynotoAnsBaseExt {
public const string NAME = "GetUnitInfo";
public const UInt16 ID = 11;
public override string Name => NAME;
public override UInt16 Id => ID;
public CynotoAnswerGetUnitInfo_Data Data { get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoAnswerGetUnitInfo_Data Util.Dsg.main_cmds.CynotoAnswerGetUnitInfo::Data()' is null."); set => _data = value ?? throw new ArgumentNullException(nameof (value), "[NullGuard] Cannot set the value of property 'Util.Dsg.main_cmds.CynotoAnswerGetUnitInfo_Data Util.Dsg.main_cmds.CynotoAnswerGetUnitInfo::Data()' to null."); }
public override CynotoHeaderAnsExtended Header => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeaderAnsExtended Util.Dsg.main_cmds.CynotoAnswerGetUnitInfo::Header()' is null.");
protected override StructWrapper PktData => Data;
private CynotoAnswerGetUnitInfo_Data _data = new CynotoAnswerGetUnitInfo_Data();
public CynotoAnswerGetUnitInfo() {
	Data.header.length = (byte) Data.Size;
	Data.header.cmd = ID;
}
}
}
namespace Util.Garvevex.main_cmds
{
public class CynotoRequestGetUnitInfo_Data : StructWrapper {
public const int SizeBits = 40;
public const int SizeBytes = 5;
private readonly CynotoHeader _header;
protected override int SizeBytesLocal => 5;

public CynotoHeader header
{
	get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.Dsg.main_cmds.CynotoHeader Util.Dsg.main_cmds.CynotoRequestGetUnitInfo_Data::header()' is null.");
}
public GET_INFO_TYPE which_info
{
	get => (GET_INFO_TYPE)ByteArrayExtensions.Get<byte>(Underlying, BytePtr+4);
	set => ByteArrayExtensions.Set<byte>(Underlying, BytePtr+4, (byte)value);
}
public CynotoRequestGetUnitInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
_header = new CynotoHeader(Underlying, BitPtr + 0);
}
public CynotoRequestGetUnitInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

public override string PrettyPrint(int indent = 0, bool hex = false)
{
	string ind = new string(' ', indent);
	var sb = new StringBuilder();
	sb.AppendLine($"{ind}header: # CynotoHeader");
	sb.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
	sb.AppendFormat($"{ind + "which_info:"}".PadRight(SizeBits) + "{0,-30} # u8\n", hex ? $"0x{(byte)which_info:X2}" : (object)which_info);
	return sb.ToString().Trim('\n') ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Util.Dsg.main_cmds.CynotoRequestGetUnitInfo_Data::PrettyPrint(System.Int32,System.Boolean)' is null.");
}
}
}
