/*
 * Renders a DataMap as indented text by walking it depth-first and reading each value from the
 * byte array. Render resets the shared builder and indentation. RenderThing sends arrays to the
 * one- or two-dimensional renderers and everything else to RenderThingOnce, which recurses into a
 * struct's children or prints a "name: value" line. The extraOffset passed along holds only the
 * current array element's shift, since each value's own position comes from its absolute address.
 */
using System;
using System.Linq;
using System.Text;

namespace Util;

public class DataMapRenderer(DataMap dataMap, byte[] data)
{
    public const int SpacesPerIndent = 4;

    public DataMap DataMap { get; } = dataMap;
    private byte[] Data { get; } = data;
    private int CurrentIndentation { get; set; }
    private string Indent => new(' ', CurrentIndentation * SpacesPerIndent);
    private StringBuilder Builder { get; set; }

    public StringBuilder Render()
    {
        // Resetting here keeps a second Render call from starting at a leftover indentation level
        // or appending to the previous output.
        CurrentIndentation = 0;
        Builder = new StringBuilder();

        // Recurse
        RenderThing(DataMap, 0);
        
        return Builder;
    }

    private void RenderThing(DataMapMember member, int pointer)
    {
        if (member.IsArray)
            RenderArrayMember(member, pointer);
        else
            RenderThingOnce(member, pointer, -1);
    }

    private void RenderThingOnce(DataMapMember member, int extraOffset, int atArrayIndex)
    {
        if (member.IsStruct)
        {
            var @struct = (DataMapStruct)member;
            RenderStructOnce(@struct, extraOffset, atArrayIndex);
        }
        else
        {
            AppendLine(member.Name + ": " + RenderValueOnce((DataMapValue)member, Data, extraOffset));
        }
    }

    private void RenderStructOnce(DataMapStruct @struct, int extraOffset, int atArrayIndex)
    {
        if (@struct.IsArray)
            AppendLine($"{@struct.Name}[{atArrayIndex}]:");
        else
            AppendLine(@struct.Name + ":");
        CurrentIndentation += 1;

        // Children get the struct's extraOffset unchanged because their absolute addresses already
        // include their place inside it.
        foreach (var child in @struct.Children)
            RenderThing(child, extraOffset);

        CurrentIndentation -= 1;
        AppendLine("");
    }

    private static string RenderValueOnce(DataMapValue value, byte[] data, int extraOffset)
    {
        // Names starting with "__" give empty text, so a scalar line shows only its name and
        // colon.
        if (value.Name.StartsWith("__", StringComparison.InvariantCulture))
            return "";
        
        var ptr = value.AbsoluteAddress + extraOffset;
        var num = value.Type switch
        {
            DataMapMemberType.u8 => (object)data[ptr],
            DataMapMemberType.i8 => (object)(sbyte)data[ptr],
            DataMapMemberType.i16 => (object)data.GetInt16(ptr),
            DataMapMemberType.u16 => (object)data.GetUInt16(ptr),
            DataMapMemberType.u32 => (object)data.GetUInt32(ptr),
            DataMapMemberType.i32 => (object)data.GetInt32(ptr),
            DataMapMemberType.fp1616 => (object)(data.GetUInt32(ptr) / 65536d),
            DataMapMemberType.fp0824 => (object)(data.GetUInt32(ptr) / 16777216d),
            DataMapMemberType.Struct => throw new NotSupportedException(),
            _ => throw new ArgumentOutOfRangeException(nameof(value))
        };

        // Enum lookup wins over bitfield, and bitfield over unit; a missing enum name or unit
        // template result prints as empty text.
        if (value.IsEnum)
            return value.Enum.GetDefinition(Convert.ToInt64(num)) ?? "";
        if (value.IsBitField)
        {
            // Digits are padded to at least eight, so 5 renders as 0b00000101 followed by the flag
            // names joined with " | ".
            return $"0b{Convert.ToString(Convert.ToInt64(num), 2).PadLeft(8, '0')}: {string.Join(" | ", value.BitDef.GetValues(Convert.ToInt64(num)))}";
        }

        if (value.IsUnit)
            return value.Unit.Template(Convert.ToInt64(num)) ?? "";

        return $"{num}";
    }

    private void RenderArrayMember(DataMapMember member, int pointer)
    {
        // The dimension count picks the renderer; arrays with any other number of dimensions
        // produce no output.
        switch (member.Array.ToList().Count)
        {
            case 1:
                RenderArraySingle(member, pointer);
                break;
            case 2:
                RenderArrayDouble(member, pointer);
                break;
        }
    }

    private void RenderArrayDouble(DataMapMember member, int extraOffset)
    {
        var arr = member.Array.ToList();
        for (var i = 0; i < arr[0]; i++)
        {
            CurrentIndentation += 1;
            AppendLine("↓");
            for (var j = 0; j < arr[1]; j++)
            {
                CurrentIndentation += 1;
                AppendLine($"{member.Name}[{i}][{j}]:");
                AppendLine("↓");
                // Elements are read row-major: for dimensions [2,3] and TotalSize 24 each element
                // is 4 bytes, so [1][2] sits (1*3+2)*4 = 20 bytes past extraOffset. The row index
                // i becomes the index in a struct header.
                RenderThingOnce(member, extraOffset + (i * arr[1] + j) * (member.TotalSize / (arr[0] * arr[1])), i);
                CurrentIndentation -= 1;
            }

            CurrentIndentation -= 1;
        }
    }

    private void RenderArraySingle(DataMapMember member, int extraOffset)
    {
        // Unlike scalars, array members with a "__" prefix are skipped entirely, names included.
        if (member.Name.StartsWith("__"))
            return;
        
        var totalArrayLength = member.Array.ToList()[0];

        // Integer division gives the stride, so TotalSize 12 over 3 elements steps 4 bytes per
        // element.
        var childSize  = member.TotalSize / totalArrayLength;
        for (var i = 0; i < totalArrayLength; i++)
        {
            // Render this thing
            if (member.IsStruct)
            {
                RenderStructOnce((DataMapStruct)member, extraOffset, i);
            }
            else
            {
                // Append leaves the line open so the value lands beside its label without a second
                // indent.
                Append($"{member.Name}[{i}]: ");
                AppendLine(RenderValueOnce((DataMapValue)member, Data, extraOffset));
            }
            
            // Increment offset for next iter
            extraOffset += childSize;
        }
    }

    private void AppendLine(string line)
    {
        // The flag writes indentation once per output line even when Append and AppendLine share
        // that line.
        if (!_thisLineHasIndent)
        {
            Builder.Append(Indent);
            _thisLineHasIndent = true;
        }
        Builder.AppendLine($"{line}");
        _thisLineHasIndent = false;
    }

    private void Append(string line)
    {
        if (!_thisLineHasIndent)
        {
            Builder.Append(Indent);
            _thisLineHasIndent = true;
        }
        Builder.Append($"{line}");
    }

    private bool _thisLineHasIndent = false;
}
