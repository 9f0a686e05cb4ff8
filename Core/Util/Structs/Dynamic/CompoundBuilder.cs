/*
 * Builds a tree of member views over one byte buffer from a DSG compound definition. Build checks
 * the buffer length, then walks the member definitions. BuildMember dispatches each one by data
 * type to the simple, pointer, compound or array builder, and the compound and array builders call
 * BuildMember again for their children. Every node shares the same underlying memory and stores
 * its own byte address, which is the parent offset plus the member's BitAddr divided by 8.
 * Alignment padding members, whose names start with "__pad", get no node.
 */
using ELROLIA.Common.Protos.PgDsg;

namespace Util.Structs.Dynamic;

public partial class CompoundBuilder
{
	public CompoundMember Build(DsgOutput output, Compound def, Memory<byte> underlying) {
		// BitSize counts bits and integer division turns it into bytes, so a definition with
		// BitSize 96 needs a buffer of exactly 12 bytes.
		if (underlying.Length != def.BitSize / 8)
			throw new ArgumentException($"Memory size must match def size. Def: {def.Name}, size: {def.BitSize/8}, underlying size: {underlying.Length}");
		
		var result = new CompoundMember(underlying) {
			Type = def.DataTyp,
			Name = def.Name,
			TotalSize = def.BitSize / 8,
			Address = 0
		};

		int addrOffset = 0;
		foreach (var memberDef in def.Members) {
			// At the top level addrOffset stays 0, so a member with BitAddr 40 lands at byte 5.
			var myAddrOffset = addrOffset + memberDef.BitAddr / 8;

			// ignore padding due to align
			if (!memberDef.VarName.StartsWith("__pad"))
				result.Members!.Add(BuildMember(output, memberDef, underlying, myAddrOffset));
		}

		return result;
	}

	IMember BuildMember(DsgOutput output, MemberDef memberDef, Memory<byte> underlying, int addrOffset) {
		// For Mask, Date, Time, Ip and Mac, any array dimensions take priority. Otherwise a named
		// compound builds a compound node, and without one the member is treated as a plain value.
		// Any unlisted type throws.
		return memberDef.DataTyp switch {
			DataType.Cstr or
			DataType.Uint8 or
			DataType.Sint8 or
			DataType.Uint16 or
			DataType.Sint16 or
			DataType.Uint32 or
			DataType.Sint32 or
			DataType.Uflt or
			DataType.Flt or
			DataType.Bits or
			DataType.Enum
				=> BuildSimpleMember(output, memberDef, underlying, addrOffset),

			DataType.Ptr or DataType.Ref => BuildPointerMember(output, memberDef, underlying, addrOffset),

			DataType.Union or DataType.Struct
				=> BuildCompoundMember(output, memberDef, underlying, addrOffset),

			DataType.Mask or DataType.Date or DataType.Time or DataType.Ip or DataType.Mac
				=> memberDef.Array.Any()
					? BuildArrayMember(output, memberDef, underlying, addrOffset) 
					: memberDef.Compound.Length > 0
						? BuildCompoundMember(output, memberDef, underlying, addrOffset) 
						: BuildSimpleMember(output, memberDef, underlying, addrOffset),
			
			_ => throw new ArgumentOutOfRangeException()
		};
	}

	CompoundMember BuildCompoundMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) {
		var result = new CompoundMember(underlying, myMemberDef, addrOffset);
		
		// look up compound def
		var compoundDef = output.Compounds.Single(c => c.Name == myMemberDef.Compound);

		// Single throws unless exactly one compound in the output carries the referenced name.
		// Child addresses are added to this member's own offset, which keeps nested structs
		// positioned absolutely within the shared buffer.
		foreach (var memberDef in compoundDef.Members)
		{
			var myAddrOffset = addrOffset + memberDef.BitAddr / 8;

			// ignore padding due to align
			if (!memberDef.VarName.StartsWith("__pad"))
				result.Members!.Add(BuildMember(output, memberDef, underlying, myAddrOffset));
		}

		// The size comes from the referenced compound definition and replaces the value the
		// constructor took from the member's BitTotalSize.
		result.TotalSize = compoundDef.BitSize/8;

		return result;
	}

	SimpleMember BuildSimpleMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) {
		var result =  new SimpleMember(underlying, myMemberDef, addrOffset);

		switch (myMemberDef.DataTyp) {
			case DataType.Bits: {
				// Single throws unless exactly one definition matches. Type is replaced by the
				// definition's base integer type so that SimpleMember.GetValue can read the raw
				// value.
				var bitDef = output.Bitdefs.Single(e => e.Name == myMemberDef.Compound);
				result.Bitdef = new BitdefFormat(bitDef);
				result.Type = bitDef.DataTyp;
				break;
			}
			case DataType.Enum: {
				var enumDef = output.Enums.Single(e => e.Name == myMemberDef.Compound);
				result.Enum = new EnumFormat(enumDef);
				result.Type = enumDef.DataTyp;
				break;
			}
		}

		return result;
	}

	ArrayMember BuildArrayMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) {
		var result = new ArrayMember(underlying, myMemberDef, addrOffset);

		var dimensions = myMemberDef.Array.ToList();
		result.Members.AddRange(BuildDimensions(dimensions, myMemberDef, addrOffset));
		return result;
		
		// Recursively expands the dimensions from the outermost inward. Because this is a lazy
		// iterator, nothing is built until AddRange or ToList enumerates it.
		IEnumerable<IMember> BuildDimensions(IEnumerable<int> arrays, MemberDef mainDef, int addrOffset) {
			int dim = arrays.First();
			var otherDims = arrays.Skip(1).ToList();

			// mul is the element count of the remaining dimensions, with a seed of 1 so the
			// innermost level gets 1. For example, dimensions [2,3] with a 4-byte unit give outer
			// elements 12 bytes apart, and inner elements 4 bytes apart.
			var mul = otherDims.Aggregate(1, (i, acc) => i * acc);

			var unit = mainDef.BitUnitSize / 8;
			var origAddr = addrOffset;
			var idx = 0;
			for (; idx < dim; idx++, origAddr += unit * mul) {
				if (otherDims.Any())
				{
					var arrayMember = new ArrayMember(underlying) {
						Address = origAddr,
						TotalSize = unit * mul,
						Name = $"[{idx}]",
					};
					var subArray = BuildDimensions(otherDims, mainDef, origAddr).ToList();
					arrayMember.Members.AddRange(subArray);
					yield return arrayMember;
				}
				else
				{
					// The clone is changed, not mainDef, which is reused for every element.
					// Clearing Array stops BuildMember from routing back into array building, and
					// each leaf is sized as one unit.
					var newDef = mainDef.Clone();
					newDef.Array.Clear();
					newDef.BitTotalSize = newDef.BitUnitSize;
					var x = BuildMember(output, newDef, underlying, origAddr);
					x.Name = $"[{idx}]";
					yield return x;
				}
			}
		}
	}
}
