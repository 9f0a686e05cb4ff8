/*
 * Turns a compound definition from a DsgOutput into a tree of DsgMemoryMap nodes, each holding a
 * byte size, a byte offset relative to its parent, a display type, an optional format and scale,
 * and any linked enum or bitdef definition. Build makes the root from the compound and hands each
 * member to BuildMemberRecursive. That method either expands an array through BuildArrayRecursive
 * or descends into the members of a referenced struct or union compound. BuildArrayRecursive calls
 * back into BuildMemberRecursive for each element, passing an explicit offset so the element is
 * not treated as a whole array again. Bit sizes and bit addresses become bytes by integer division
 * by 8, so any sub-byte remainder is dropped.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Protos.PgDsg;
using DataType=ELROLIA.Common.Protos.PgDsg.DataType;

namespace ELROLIA.Common.IO.Online;

public class MemoryMapTreeBuilder
{
    /// <summary>
    /// Source of the compound, enum and bitdef definitions looked up by name; every lookup uses
    /// Single, so a missing or duplicated name throws.
    /// </summary>
    private readonly DsgOutput _dsg;
    private readonly Compound _compound;
    private readonly bool _ignorePad; // ignore pad fields
    private readonly ILogger<MemoryMapTreeBuilder> _logger;

    public MemoryMapTreeBuilder(DsgOutput dsg, Compound compound, bool ignorePad = true)
    {
        _dsg = dsg;
        _compound = compound;
        _ignorePad = ignorePad;
        _logger = Logging.GetLogger<MemoryMapTreeBuilder>();
    }

    public DsgMemoryMap Build()
    {
        // The root has no parent and sits at offset 0; its size is BitSize / 8, e.g. 96 bits gives
        // 12 bytes.
        var baseNode = new DsgMemoryMap(_dsg, null, _compound.Name, _compound.DataTyp, _compound.BitSize / 8,
            0);
        baseNode.DisplayType = _compound.Name;
        baseNode.CompoundDef = _compound;

        foreach (var child in _compound.Members)
        {
            // ignore _pad_ fixed fields
            if (child.VarName.StartsWith("__pad") && _ignorePad)
            {
                continue;
            }

            var childNode = BuildMemberRecursive(baseNode, child);
            baseNode.AddChild(childNode);
        }

        return baseNode;
    }

    private DsgMemoryMap BuildMemberRecursive(DsgMemoryMap parent, MemberDef member, int? offsetInArray = null)
    {
        var unitSize = member.BitUnitSize / 8;
        // A whole array member is sized over all its elements: a 16-bit unit with dimensions [2,3]
        // gives 2 × 6 = 12 bytes. Element calls pass offsetInArray and keep the single-unit size.
        if (member.Array.Any() && offsetInArray is null)
        {
            unitSize *= member.Array.Aggregate(1, (acc, dimension) => acc * dimension);
        }

        // Elements take the offset chosen by BuildArrayRecursive, relative to their array or
        // intermediate node; other members use BitAddr / 8 relative to their compound.
        var leafNode = new DsgMemoryMap(_dsg, parent, member.VarName, member.DataTyp, unitSize,
            offsetInArray ?? member.BitAddr / 8);

        UpdateNodeFields(leafNode, member);
        if (member.Array.Any() && offsetInArray is null)
        {
            // UpdateNodeFields has just set the element type name, so this appends the dimensions,
            // e.g. "[2][3]".
            leafNode.DisplayType += string.Join("", member.Array.Select(dim => $"[{dim}]"));
            // The list is passed as a copy because BuildArrayRecursive removes dimensions from the
            // list it receives.
            BuildArrayRecursive(leafNode, member, member.Array.ToList(), "");
            leafNode.Array = member.Array.ToArray();
        }
        else if (member.DataTyp is DataType.Struct or DataType.Union)
        {
            // Array elements of struct or union type also reach this branch, because offsetInArray
            // is set for them, so each element gets its own member children.
            foreach (var child in _dsg.Compounds.Single(c => c.Name == member.Compound).Members)
            {
                // ignore _pad_ fixed fields
                if (child.VarName.StartsWith("__pad") && _ignorePad)
                {
                    continue;
                }

                var childNode = BuildMemberRecursive(leafNode, child);
                leafNode.AddChild(childNode);
            }
        }

        return leafNode;
    }

    private void BuildArrayRecursive(DsgMemoryMap parent, MemberDef member, List<int> array,
        string leafIndexAppendArg)
    {
        // Consumes the outermost dimension, so the list must not be empty.
        int arrayDimension = array[0];
        array.RemoveAt(0);

        // Byte stride of this dimension, which is unit bytes times the product of the remaining
        // dimensions. For a 2-byte unit with [2,3], the outer pass has stride 6 (nodes at 0 and 6)
        // and the inner pass has stride 2 (leaves at 0, 2 and 4).
        var multiplier = member.BitUnitSize / 8 * array.Aggregate(1, (i, i1) => i * i1);
        for (var i = 0; i < arrayDimension; i++)
        {
            // The suffix builds up across levels, so leaves are named like "x[1][2]"; intermediate
            // nodes take the parent's name plus one index.
            string currIndex = leafIndexAppendArg + $"[{i}]";

            if (!array.Any())
            {
                // create leaf node
                var offset = multiplier * i;
                var leafNode = BuildMemberRecursive(parent, member, offset);
                leafNode.MemberName += currIndex;
                leafNode.IsArrayMember = true;

                parent.AddChild(leafNode);
            }
            else
            {
                // create intermediate node
                var intermediateNode = new DsgMemoryMap(_dsg, parent, parent.MemberName + $"[{i}]", member.DataTyp,
                    multiplier,
                    multiplier * i)
                {
                    DisplayType = GetTypeNameForMember(member, array),
                    Array = array.ToArray(),
                    IsArrayMember = true
                };
                parent.AddChild(intermediateNode);
                // Each level gets its own copy of the remaining dimensions, since the callee
                // removes its first entry.
                BuildArrayRecursive(intermediateNode, member, array.ToList(), currIndex);
            }
        }
    }

    private void UpdateNodeFields(DsgMemoryMap node, MemberDef member)
    {
        // Scale and format are set only when a unit string exists; that string is parsed as a
        // printf-style format.
        if (!string.IsNullOrEmpty(member.Unit))
        {
            node.Scale = member.Scale;
            node.Format = GetFormatFromDsgFormat(member.Unit);
        }

        if (member.DataTyp == DataType.Bitdef)
        {
            node.BitDef = _dsg.Bitdefs.Single(b => b.Name == member.Compound);
        }
        else if (member.DataTyp == DataType.Enum)
        {
            node.EnumDef = _dsg.Enums.Single(b => b.Name == member.Compound);
        }

        // A blank or whitespace default leaves the node's default untouched.
        if (!string.IsNullOrWhiteSpace(member.DefaultValue))
        {
            node.DefaultValue = member.DefaultValue;
        }

        node.DisplayType = GetTypeNameForMember(member);
    }

    public string GetTypeNameForMember(MemberDef member, List<int>? array = null)
    {
        // The name starts as the lower-cased DataType. Compound kinds append the compound name,
        // bitdefs and enums are prefixed with their own underlying type, and any dimensions are
        // appended in order.
        var builder = member.DataTyp.ToString().ToLower();

        if (member.DataTyp is DataType.Bitdef or DataType.Enum or DataType.Struct or DataType.Union)
        {
            builder += " " + member.Compound;

            if (member.DataTyp == DataType.Bitdef)
            {
                var bitdef = _dsg.Bitdefs.Single(b => b.Name == member.Compound);
                builder = bitdef.DataTyp.ToString().ToLower() + " " + builder;
            }
            else if (member.DataTyp == DataType.Enum)
            {
                var anEnum = _dsg.Enums.Single(e => e.Name == member.Compound);
                builder = anEnum.DataTyp.ToString().ToLower() + " " + builder;
            }
        }

        if (array != null && array.Any())
        {
            foreach (var dimension in array)
            {
                builder += $"[{dimension}]";
            }
        }

        return builder;
    }

    public string GetFormatFromDsgFormat(string dsgFormat)
    {
        // Only the first two space-separated tokens are used. For "%.2f V", the prefix is "", the
        // specifier ".2f" becomes "f2", and "V" is appended with no space, giving "{0:f2}V". A
        // first token without '%' throws an index error.
        var firstSpace = dsgFormat.Split(' ');
        var splitByPercent = firstSpace[0].Split('%');

        var csFormatSpecifierScale = PyToCsFormatSpecifier(splitByPercent[1]);
        var format = splitByPercent[0] + "{0:" + csFormatSpecifierScale + "}";
        if (firstSpace.Length > 1 && firstSpace[1].Length > 0)
        {
            format += firstSpace[1];
        }

        return format;
    }

    public static string PyToCsFormatSpecifier(string pyFormatSpecifier)
    {
        // remove all the .0 stuff that PG gives
        var trimmed = pyFormatSpecifier.TrimStart(['.', '0']);
        // Leading dots and zeros are stripped. If zeros were stripped and a letter is left, one
        // "0" is restored, so ".0f" becomes "0f" and ".2f" becomes "2f".
        pyFormatSpecifier = trimmed.Length > 0 && !char.IsDigit(trimmed[0]) &&
                            trimmed.Length < pyFormatSpecifier.TrimStart('.').Length
            ? "0" + trimmed
            : trimmed;

        // swap out last character, will only have one (not counting the f)
        var lastChar = pyFormatSpecifier[pyFormatSpecifier.Length - 1];
        // The trailing letter moves to the front: "2f" becomes "f2" and "0f" becomes "f0". An
        // empty specifier throws here.
        pyFormatSpecifier = lastChar + pyFormatSpecifier[..(pyFormatSpecifier.Length - 1)];

        return pyFormatSpecifier;
    }
}
