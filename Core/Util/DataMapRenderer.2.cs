/*
 * Turns a DataMap tree and a raw byte array into indented text, with one line per value and a
 * heading per struct. Rendering recurses from the root: RenderThing separates arrays from single
 * members, arrays step an extra byte offset for each element, and structs indent their children
 * and pass the same offset down. Leaf values are decoded from the bytes at their absolute address
 * plus that offset. Indentation and the output builder are instance state that each Render call
 * resets.
 */
using System;
using System.Linq;
using System.Text;
using Util;

#nullable enable

namespace Util;

public class DataMapRenderer
{
    public DataMapRenderer(DataMap dataMap, byte[] data)
    {
        DataMap = dataMap;
        Data = data;
    }

    public DataMap DataMap { get; }
    public const int SpacesPerIndent = 4;

    public StringBuilder Render()
    {
        // Resets per-call state so the same renderer can render again.
        CurrentIndentation = 0;
        Builder = new StringBuilder();
        RenderThing(DataMap, 0);
        return Builder;
    }

    void RenderThing(DataMapMember member, int pointer)
    {
        if (member.IsArray)
        {
            RenderArrayMember(member, pointer);
        }
        else
        {
            RenderThingOnce(member, pointer, -1);
        }
    }

    /// <summary>
    /// atArrayIndex appears only in an array struct's heading; -1 marks a member that is not an
    /// array element.
    /// </summary>
    void RenderThingOnce(DataMapMember member, int extraOffset, int atArrayIndex)
    {
        if (member.IsStruct)
        {
            RenderStructOnce((DataMapStruct) member, extraOffset, atArrayIndex);
        }
        else
        {
            AppendLine($"{member.Name}: " + RenderValueOnce((DataMapValue) member, Data, extraOffset));
        }
    }

    void RenderStructOnce(DataMapStruct @struct, int extraOffset, int atArrayIndex)
    {
        if (@struct.IsArray)
        {
            AppendLine($"{@struct.Name}[{atArrayIndex}]:");
        }
        else
        {
            AppendLine($"{@struct.Name}:");
        }
        CurrentIndentation++;
        foreach (var thisMember in @struct.Children)
        {
            // Children get the parent's extraOffset unchanged, so the fields of the n-th array
            // element are read shifted by that element's offset.
            RenderThing(thisMember, extraOffset);
        }
        CurrentIndentation--;
        AppendLine("");
    }

    static string RenderValueOnce(DataMapValue value, byte[] data, int extraOffset)
    {
        // The caller still writes the "name: " prefix, so such a member shows as a name with an
        // empty value.
        if (value.Name.StartsWith("__", StringComparison.InvariantCulture)) return "";
        var address = value.AbsoluteAddress + extraOffset;
        // fp1616 and fp0824 read an unsigned 32-bit word and divide it by 2^16 or 2^24; 0x00018000
        // read as fp1616 gives 1.5.
        object rendered = value.Type switch
        {
            DataMapMemberType.u8 => data[address],
            DataMapMemberType.i8 => (sbyte) data[address],
            DataMapMemberType.i16 => ByteArrayExtensions.GetInt16(data, address),
            DataMapMemberType.u16 => ByteArrayExtensions.GetUInt16(data, address),
            DataMapMemberType.u32 => ByteArrayExtensions.GetUInt32(data, address),
            DataMapMemberType.i32 => ByteArrayExtensions.GetInt32(data, address),
            DataMapMemberType.fp1616 => ByteArrayExtensions.GetUInt32(data, address) / (double) 0x10000,
            DataMapMemberType.fp0824 => ByteArrayExtensions.GetUInt32(data, address) / (double) 0x1000000,
            _ => throw new ArgumentOutOfRangeException(nameof(value))
        };
        // Formatting precedence is enum, then bit field, then unit, then the plain number; only
        // the first that applies is used.
        if (value.IsEnum)
        {

            return value.Enum.GetDefinition(Convert.ToInt64(rendered)) ?? "";
        }
        if (value.IsBitField)
        {
            // The raw value in binary, padded to at least eight digits (5 gives 0b00000101),
            // followed by the names from BitDef.GetValues joined with " | ".
            return $"0b" + Convert.ToString(Convert.ToInt64(rendered), 2).PadLeft(8, '0') + ": " + String.Join(" | ", value.BitDef.GetValues(Convert.ToInt64(rendered)));
        }
        if (value.IsUnit)
        {
            return value.Unit.Template(Convert.ToInt64(rendered)) ?? "";
        }
        return $"{rendered}";
    }

    private int CurrentIndentation { get; set; }
        
    #nullable disable
        
    private string Indent => new string(' ', CurrentIndentation * SpacesPerIndent);

    private StringBuilder Builder { get; set; }

    private byte[] Data { get; }

    void RenderArrayMember(DataMapMember member, int pointer)
    {
        var array = member.Array.ToList();
        // Dispatches on the number of dimensions; only one and two are rendered.
        switch (array.Count)
        {
            case 1:
                RenderArraySingle(member, pointer);
                break;
            case 2:
                RenderArrayDouble(member, pointer);
                break;
        }
    }

    void RenderArrayDouble(DataMapMember member, int extraOffset)
    {
        var array = member.Array.ToList();
        for (var y = 0; y < array[0]; y++)
        {
            CurrentIndentation++;
            AppendLine($"↓");
            for (var x = 0; x < array[1]; x++)
            {
                CurrentIndentation++;
                AppendLine($"{member.Name}[{y}][{x}]:");
                AppendLine("↓");
                // Element stride is TotalSize divided by the element count. With dimensions 2x3
                // and TotalSize 24 the stride is 4, so [1][2] is read at offset (1*3 + 2)*4 = 20.
                RenderThingOnce(member, extraOffset + (y * array[1] + x) * (member.TotalSize / (array[0] * array[1])), y);
                CurrentIndentation--;
            }

            CurrentIndentation--;
        }
    }

    void RenderArraySingle(DataMapMember member, int extraOffset)
    {
        // Unlike a single value, an array whose name starts with "__" produces no lines at all.
        if (member.Name.StartsWith("__")) return;
        var array = member.Array.ToList();
        var count = array[0];
        for (var ai = 0; ai < count; ai++)
        {
            if (member.IsStruct)
            {
                RenderStructOnce((DataMapStruct) member, extraOffset, ai);
            }
            else
            {
                Append($"{member.Name}[{ai}]: ");
                AppendLine(RenderValueOnce((DataMapValue) member, Data, extraOffset));
            }

            // Advances by one element; TotalSize 12 with 3 elements puts them at offsets +0, +4
            // and +8.
            extraOffset += member.TotalSize / count;
        }
    }

    /// <summary>
    /// True once the current line has its indent, so Append followed by AppendLine indents only
    /// once.
    /// </summary>
    bool _thisLineHasIndent;

    void AppendLine(string line)
    {
        if (!_thisLineHasIndent)
        {
            Builder.Append(Indent);
            _thisLineHasIndent = true;
        }

        Builder.AppendLine($"{line}");
        _thisLineHasIndent = false;
    }
        
    void Append(string line)
    {
        if (!_thisLineHasIndent)
        {
            Builder.Append(Indent);
            _thisLineHasIndent = true;
        }

        Builder.Append($"{line}");
    }
}
