/*
 * Builds a tree of member objects over one shared byte buffer from a compound definition in a
 * DsgOutput. Build checks that the buffer length matches the compound size, then walks the members
 * and skips the "__pad" ones. BuildMember dispatches each member by data type to the simple,
 * pointer, compound or array builder, and these call back into BuildMember for nested members.
 * Every member receives the same buffer together with a byte offset derived from BitAddr / 8.
 * Named compounds, bitdefs and enums are found in output with Single, which throws when there is
 * no match or more than one match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protos.Dsg;

namespace Serial.Data.Structs.Dynamic;

public partial class CompoundBuilder {
	public CompoundMember Build(DsgOutput output, Compound def, Memory<byte> underlying) {
		if (def is null) {
			throw new ArgumentNullException(nameof(def));
		}

		// BitSize is in bits, so a compound of 64 bits needs exactly 8 bytes.
		if (underlying.Length != def.BitSize / 8) {
			throw new ArgumentException($"Memory size must match def size. Def: {def.Name}, size: {def.BitSize / 8}, underlying size: {underlying.Length}");
		}

		var compound = new CompoundMember(underlying) {
			Type = def.DataTyp,
			Name = def.Name,
			TotalSize = def.BitSize / 8,
			Address = 0
		};

		// offset never changes in this method, so each top-level member sits at BitAddr / 8.
		// Integer division rounds a bit address that is not on a byte boundary down to the byte
		// that contains it.
		var offset = 0;
		foreach (var memberDef in def.Members) {
			var addrOffset = offset + (memberDef.BitAddr / 8);

			if (memberDef.VarName.StartsWith("__pad")) {
				continue;
			}

			var member = BuildMember(output, memberDef, underlying, addrOffset);
			compound.Members.Add(member);
		}

		return compound;
	}

	/// <summary>
	/// Dispatches on the data type. Ptr32 and Fptr32 are built as pointers, and any type not listed
	/// here throws.
	/// </summary>
	private IMember? BuildMember(DsgOutput output, MemberDef memberDef, Memory<byte> underlying, int addrOffset) {
		return memberDef.DataTyp switch {
			DataType.Bool
				or DataType.U8 or DataType.I8
				or DataType.U16 or DataType.I16
				or DataType.U32 or DataType.I32
				or DataType.Bitdef
				or DataType.Enum => BuildSimpleMember(output, memberDef, underlying, addrOffset),
			
			DataType.Ptr32 or DataType.Fptr32 => BuildPointerMember(output, memberDef, underlying, addrOffset),
			
			DataType.Struct or DataType.Union => BuildCompoundMember(output, memberDef, underlying, addrOffset),
			
			DataType.INT64 or DataType.UINT64 
				or DataType.STRING or DataType.DESIGNATORWSTRING
				or DataType.VECTOR => 
                BuildMemberByShape(output, memberDef, underlying, addrOffset),

			_ => throw new ArgumentOutOfRangeException()
		};
	}

	/// <summary>
	/// Used for 64-bit, string and vector types, which may take any shape: dimensions make an
	/// array, a compound name makes a compound, and anything else is simple.
	/// </summary>
	private IMember? BuildMemberByShape(DsgOutput output, MemberDef memberDef, Memory<byte> underlying, int addrOffset) {
		if (memberDef.Array.Any()) {
			return BuildArrayMember(output, memberDef, underlying, addrOffset);
		} else if (memberDef.Compound.Length > 0) {
			return BuildCompoundMember(output, memberDef, underlying, addrOffset);
		} else {
			return BuildSimpleMember(output, memberDef, underlying, addrOffset);
		}
	}

	private CompoundMember? BuildCompoundMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) {
		var compound = new CompoundMember(underlying, myMemberDef, addrOffset);
		var compoundDef = output.Compounds.Single(c => c.Name == myMemberDef.Compound);

		foreach (var memberDef in compoundDef.Members) {
			// Child offsets are added to the parent's offset, so every address stays absolute
			// within the shared buffer.
			var memAddrOffset = addrOffset + (memberDef.BitAddr / 8);

			if (memberDef.VarName.StartsWith("__pad")) {
				continue;
			}

			var member = BuildMember(output, memberDef, underlying, memAddrOffset);
			compound.Members.Add(member);
		}

		compound.TotalSize = compoundDef.BitSize / 8;

		return compound;
	}

	private SimpleMember BuildSimpleMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) {
		var simple = new SimpleMember(underlying, myMemberDef, addrOffset);
		// For bitdefs and enums the member's Compound field holds the definition name. Type is
		// then replaced with that definition's integer type, so the value is read at the correct
		// width.
		switch (myMemberDef.DataTyp) {
			case DataType.Bitdef:
				var bitdef = output.Bitdefs.Single(e => e.Name == myMemberDef.Compound);
				simple.Bitdef = new(bitdef);
				simple.Type = bitdef.DataTyp;
				break;
			case DataType.Enum:
				var @enum = output.Enums.Single(e => e.Name == myMemberDef.Compound);
				simple.Enum = new(@enum);
				simple.Type = @enum.DataTyp;
				break;
		}

		return simple;
	}

	/// <summary>
	/// A pointer is shown as the 32-bit address it holds, so it is read like a U32 value.
	/// </summary>
	private SimpleMember BuildPointerMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) =>
		new SimpleMember(underlying, myMemberDef, addrOffset) { Type = DataType.U32 };

	private ArrayMember BuildArrayMember(DsgOutput output, MemberDef myMemberDef, Memory<byte> underlying, int addrOffset) {
		var array = new ArrayMember(underlying, myMemberDef, addrOffset);
		// Dimensions are listed outermost first.
		var arrayDimensions = myMemberDef.Array.ToList();
		array.Members.AddRange(BuildDimensions(arrayDimensions, myMemberDef, addrOffset));
		return array;

		IEnumerable<IMember> BuildDimensions(IEnumerable<int> arrays, MemberDef mainDef, int dimAddrOffset) {
			var size = arrays.First();
			var nextArrays = arrays.Skip(1).ToList();
			// With dimensions [2, 3] and BitUnitSize 16, each element is 2 bytes. The outer level
			// has stride 2 × 3 = 6 bytes, so [1] starts 6 bytes after the array start. Each inner
			// row places its elements at offsets +0, +2 and +4.
			var oneElementSize = nextArrays.Aggregate(1, (acc, dim) => acc * dim);

			var bytesPerMember = mainDef.BitUnitSize / 8;
			var offset = dimAddrOffset;
			for (int i = 0; i < size; i++) {
				if (nextArrays.Any()) {
					var nextArray = new ArrayMember(underlying) {
						Address = offset,
						TotalSize = bytesPerMember * oneElementSize,
						Name = $"[{i}]"
					};
					// BuildDimensions is a lazy iterator, so ToList builds the nested elements at
					// this point.
					var members = BuildDimensions(nextArrays, mainDef, offset).ToList();
					nextArray.Members.AddRange(members);
					yield return nextArray;
				} else {
					// The clone has no dimensions and a total size of one unit, so BuildMember
					// builds a single element instead of going back into BuildArrayMember. mainDef
					// keeps its dimensions for the following iterations.
					var clone = mainDef.Clone();
					clone.Array.Clear();
					clone.BitTotalSize = clone.BitUnitSize;
					var member = BuildMember(output, clone, underlying, offset)!;
					member.Name = $"[{i}]";
					yield return member;
				}

				offset += bytesPerMember * oneElementSize;
			}
		}
	}
}
