/*
 * Represents a leaf member of a data map with a primitive numeric type and optional unit, enum or
 * bit-field formatting. SizeOfType gives the byte width of each primitive type. Cloning copies the
 * descriptor under a new parent while sharing the same unit, enum and bit-definition objects.
 */
#nullable enable

using Newtonsoft.Json.Linq;

namespace Util;

public class DataMapValue : DataMapMember
{
    public DataMapUnit? Unit { get; }
    
    public DataMapEnum? Enum { get; }
    
    public DataMapBitDef? BitDef { get; }
    
    public bool IsEnum => Enum is not null;
    
    public bool IsBitField => BitDef is not null;
    
    public bool IsUnit => Unit is not null;


    public DataMapValue(DataMapStruct parent, string name, int relativeAddress, int totalSize, DataMapMemberType type, List<int> array,
        DataMapUnit? unit,
        DataMapEnum? @enum,
        DataMapBitDef? bitDef
    ) : base(parent, name, relativeAddress, totalSize, type, array)
    {
        // Struct members belong to DataMapStruct; only primitive types are accepted here.
        if (type == DataMapMemberType.Struct) throw new ArgumentException("Must be a struct.", nameof(type));
        Unit = unit;
        Enum = @enum;
        BitDef = bitDef;
    }

    public static int SizeOfType(DataMapMemberType type)
    {
        // fp1616 and fp0824 take 4 bytes each, like the 32-bit integers; any other type, including
        // Struct, throws.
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

    #nullable disable
    public override DataMapMember CloneWithNewParent(DataMapStruct newParent)
    {
        return new DataMapValue(newParent, Name, RelativeAddress, TotalSize, Type, Array, Unit, Enum, BitDef);
    }

    public override JToken ToJson()
    {
        // Unlike the struct form, this includes absAddr and has no unit, enum or bitdef keys.
        var obj = new JObject
        {
            ["name"] = Name,
            ["typ"] = Type.ToString().ToLower(),
            ["totSize"] = TotalSize,
            ["absAddr"] = AbsoluteAddress,
            ["array"] = Array == null ? null : new JArray(Array),
        };
        return obj;
    }
}
