/*
 * Describes a scalar leaf of a data map, with optional unit, enum and bit definitions that decide
 * how the renderer displays it. The constructor rejects the struct type, SizeOfType maps each
 * scalar type to its byte width, and cloning and JSON export copy its fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Util;

public class DataMapValue : DataMapMember
{
    public DataMapValue(DataMapStruct    parent,
                        string           name,
                        int              relativeAddress,
                        int              totalSize,
                        DataMapMemberType type,
                        List<int>        array,
                        DataMapUnit      unit,
                        DataMapEnum      @enum,
                        DataMapBitDef    bitDef)
    : base(parent, name, relativeAddress, totalSize, type, array)
    {
        // Structs are represented by DataMapStruct, so a value given that type is rejected.
        if (type == DataMapMemberType.Struct)
            throw new ArgumentException("Must be a struct.", "type");
        
        Unit   = unit;
        Enum   = @enum;
        BitDef = bitDef;
    }

    // If null, displayed as decimal and unitless
    public DataMapUnit Unit { get; }

    // If null, displayed directly as number
    public DataMapEnum Enum { get; }

    // If null, displayed not as bitfield
    public DataMapBitDef BitDef { get; }

    public bool IsEnum => Enum != null;
    public bool IsBitField => BitDef != null;
    public bool IsUnit => Unit != null;

    public static int SizeOfType(DataMapMemberType type)
    {
        // Both fixed-point types take four bytes like the 32-bit integers; the struct type has no
        // size here and throws.
        return type switch
        {
            DataMapMemberType.u8 => 1,
            DataMapMemberType.i8 => 1,
            DataMapMemberType.u16 => 2,
            DataMapMemberType.i16 => 2,
            DataMapMemberType.u32 => 4,
            DataMapMemberType.i32 => 4,
            DataMapMemberType.fp1616 => 4,
            DataMapMemberType.fp0824 => 4,
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        };
    }

    /// <summary>
    /// The clone shares the original's array list and its unit, enum and bit definition objects.
    /// </summary>
    public override DataMapMember CloneWithNewParent(DataMapStruct newParent)
        => new DataMapValue(newParent, Name, RelativeAddress, TotalSize, Type, Array, Unit, Enum, BitDef);

    /// <summary>
    /// Unlike struct JSON, this includes the absolute address but omits unit, enum and bitdef.
    /// </summary>
    public override JToken ToJson() => new JObject
    {
        ["name"] = Name,
        ["typ"] = Type.ToString().ToLower(),
        ["totSize"] = TotalSize,
        ["absAddr"] = AbsoluteAddress,
        ["array"] = Array == null ? null as JToken : new JArray(Array),
    };
}
