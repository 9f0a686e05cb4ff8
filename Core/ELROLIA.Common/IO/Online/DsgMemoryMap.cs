/*
 * Models a tree of named, typed slots laid over a flat byte buffer, built from a DSG compound
 * definition, and reads, writes and formats values at those slots. Each node knows its size and
 * its offset inside its parent, so a caller hands the root a buffer of exactly the root's Size and
 * every step down slices that span by the child's RelativeOffset. Member paths are dotted names
 * where an element like "arr[2]" is looked up under a node named "arr" whose children carry the
 * full indexed name. Leaves are decoded through DsgHelpers by their underlying basic type, and the
 * display step stores decimal, hex and formatted text in reactive properties for a UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using Google.Protobuf;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Protos;
using ELROLIA.Common.Protos.PgDsg;
using GenDataType = ELROLIA.Common.Protos.PgDsg.DataType;

namespace ELROLIA.Common.IO.Online;

[DebuggerDisplay("{MemberName} {DisplayType} {AbsoluteOffset} {Size}")]
public class DsgMemoryMap : BasicReactiveObject
{
    public DsgOutput Dsg { get; }
    
    //Data
    public DsgMemoryMap? Parent { get; set; }
    public string MemberName { get; set; }
    /// <summary>
    /// Built by walking up the Parent chain on every call, so renaming or reparenting a node
    /// changes the full names of its whole subtree.
    /// </summary>
    public string FullName => Parent == null ? MemberName : Parent.FullName + "." + MemberName;
    public string DisplayType { get; set; }
    public ELROLIA.Common.Protos.PgDsg.DataType DsgDataType { get; }
    /// <summary>
    /// Leaf-only: any node with children throws first, then Enum and Bitdef resolve to the storage
    /// type of their definition while the compound kinds throw even without children.
    /// </summary>
    public GenDataType BasicType
    {
        get
        {
            if (Children.Any())
                throw new InvalidOperationException("Tried to access BasicType of compound type.");
            return DsgDataType switch
            {
                GenDataType.Bitdef => BitDef.DataTyp,
                GenDataType.Enum => EnumDef.DataTyp,
                GenDataType.Struct => throw new InvalidOperationException("Tried to access BasicType of compound type."),
                GenDataType.Union => throw new InvalidOperationException("Tried to access BasicType of compound type."),
                GenDataType.SettingsBlock => throw new InvalidOperationException("Tried to access BasicType of compound type."),
                GenDataType.SettingsCollection => throw new InvalidOperationException("Tried to access BasicType of compound type."),
                GenDataType.CynotoCmdReq => throw new InvalidOperationException("Tried to access BasicType of compound type."),
                GenDataType.CynotoCmdAns => throw new InvalidOperationException("Tried to access BasicType of compound type."),
                _ => DsgDataType
            };
        }
    }
    
    public int Size { get; }
    /// <summary>
    /// Sum of RelativeOffset values from this node up to the root, e.g. a child at 4 inside a
    /// parent at 8 gives 12.
    /// </summary>
    public int AbsoluteOffset => Parent != null ? RelativeOffset + (Parent?.AbsoluteOffset ?? 0) : RelativeOffset;
    public int RelativeOffset { get; set; }
    
    public List<DsgMemoryMap> Children => _children;
    private readonly List<DsgMemoryMap> _children = [];
    
    //Definition
    public ELROLIA.Common.Protos.PgDsg.Enum? EnumDef { get; set; }
    public BitDef? BitDef { get; set; }
    public Compound? CompoundDef { get; set; }
    
    //Array
    public int[]? Array { get; set; } = null;
    /// <summary>
    /// Marks a node as one element of an array; ToPrettyString prints such compound elements as "-"
    /// instead of a name.
    /// </summary>
    public bool IsArrayMember { get; set; } = false;
    
    //Display 
    private string _displayValue;
    public string DisplayValue 
    { 
        get => _displayValue;
        set => RaiseAndSetIfChanged(ref _displayValue, value);
    }
    private string _displayValueHex;
    public string DisplayValueHex
    {
        get => _displayValueHex;
        private set => RaiseAndSetIfChanged(ref _displayValueHex, value);
    }
    private string _displayValueFormatted;
    public string DisplayValueFormatted
    {
        get => _displayValueFormatted;
        private set => RaiseAndSetIfChanged(ref _displayValueFormatted, value);
    }
    private string _displayValueDec;
    public string DisplayValueDec
    {
        get => _displayValueDec;
        private set => RaiseAndSetIfChanged(ref _displayValueDec, value);
    }
    
    //Formatting
    public double? Scale { get; set; } //Used if format is set
    public string? Format { get; set; }
    public string? DefaultValue { get; set; }
    
    //UI
    private bool _isExpanded = true;
    public bool IsExpanded
    {
        get => _isExpanded;
        set => RaiseAndSetIfChanged(ref _isExpanded, value);
    }

    /// <summary>
    /// Only links the child to its parent; the parent's Children list is filled separately through
    /// AddChild, so both calls are needed for lookups and offsets to agree.
    /// </summary>
    public DsgMemoryMap(DsgOutput dsg, DsgMemoryMap? parent, string memberName, GenDataType dsgDataType, int size, int relativeOffset)
    {
        Dsg = dsg;
        Parent = parent;
        MemberName = memberName;
        DsgDataType = dsgDataType;
        Size = size;
        RelativeOffset = relativeOffset;
    }
    
    public void AddChild(DsgMemoryMap node)
    {
        _children.Add(node);
    }
    
    /// <summary>
    /// Single throws if no compound, or more than one, has this name.
    /// </summary>
    public static DsgMemoryMap Build(DsgOutput dsg, string compoundName)
    {
        var compound = dsg.Compounds.Single(c => c.Name == compoundName);
        var builder = new MemoryMapTreeBuilder(dsg, compound);
        return builder.Build();
    }
    
    public static DsgMemoryMap Build(DsgOutput dsg, Compound compound, bool ignorePad = true)
    {
        var builder = new MemoryMapTreeBuilder(dsg, compound, ignorePad);
        return builder.Build();
    }
    
    #region IO Read
    /// <summary>
    /// The source must span this whole node; each path step slices relative to the previous slice,
    /// so for a member at offset 4 of size 8 holding a field at offset 2 of size 2, the final span
    /// is bytes 6 and 7 of source.
    /// </summary>
    public T Read<T>(string memberFullName, ReadOnlySpan<byte> source) where T : struct
    {
        if (source.Length != Size)
        {
            throw new ArgumentException($"{MemberName} size mismatch: {source.Length} != {Size}", nameof(source));
        }

        var memberPath = new List<string>();
        var nameParts = memberFullName.Split('.');
        foreach (var namePart in nameParts)
        {
            //If we have a sub-array, split it here.
            if (namePart.Contains('['))
            {
                // Adds the bare array name first, so the array node is found, then the indexed
                // name, which is matched among that array node's children.
                memberPath.Add(namePart.Substring(0, namePart.IndexOf('[')));
                memberPath.Add(namePart);
            }
            else
            {
                memberPath.Add(namePart);
            }
        }
        
        var member = this;
        foreach (var nextMemberName in memberPath)
        {
            var nextMember = member.Children.FirstOrDefault(c => c.MemberName == nextMemberName);
            if (nextMember == null)
            {
                throw new ArgumentException(memberFullName + " does not exist on " + this.FullName, nameof(member));
            }

            source = source.Slice(nextMember.RelativeOffset, nextMember.Size);
            member = nextMember;
        }
        
        return member.Read<T>(source);
    }
    
    /// <summary>
    /// Returns a boxed value decoded by the underlying basic type; UpdateDisplayValueRecursive
    /// relies on this to pick hex widths.
    /// </summary>
    public object Read(ReadOnlySpan<byte> underlying)
    {
        return DsgHelpers.Read(underlying, UnderlyingBasicType);
    }
    public T Read<T>(ReadOnlySpan<byte> source) where T : struct
    {
        if (Children.Any())
        {
            throw new InvalidOperationException($"Cannot read value of composite type {DsgDataType}.");
        }

        // The span must match the basic type's byte size, not Size, before MemoryMarshal
        // reinterprets the bytes as T in machine byte order.
        var expectedSize = DsgHelpers.GetSizeOfType(UnderlyingBasicType);
        if (source.Length != expectedSize)
        {
            throw new ArgumentException($"{MemberName} size mismatch: {source.Length} != {expectedSize}");
        }
        
        return System.Runtime.InteropServices.MemoryMarshal.Read<T>(source);
    }
    #endregion
    
    public GenDataType UnderlyingBasicType => DsgHelpers.GetUnderlyingBasicType(this);
    public Type UnderlyingClrType => DsgHelpers.DsgTypeToClrType(UnderlyingBasicType);

    /// <summary>
    /// Uses the same path splitting as Read but returns false instead of throwing when any step is
    /// missing; an empty segment from a leading, trailing or doubled dot also fails.
    /// </summary>
    public bool TryGetMember(string memberFullName, [NotNullWhen(true)] out DsgMemoryMap? result)
    {
        var memberPath = new List<string>();
        var nameParts = memberFullName.Split('.');
        foreach (var namePart in nameParts)
        {
            //If we have a sub-array, split it here.
            if (namePart.Contains('['))
            {
                memberPath.Add(namePart.Substring(0, namePart.IndexOf('[')));
                memberPath.Add(namePart);
            }
            else
            {
                memberPath.Add(namePart);
            }
        }
        
        var member = this;
        foreach (var nextMemberName in memberPath)
        {
            var nextMember = member.Children.FirstOrDefault(c => c.MemberName == nextMemberName);
            if (nextMember == null)
            {
                result = null;
                return false;
            }

            member = nextMember;
        }

        result = member;
        return true;
    }
    
    public bool HasMember(string memberFullName)
    {
        return TryGetMember(memberFullName, out var _);
    }
    
    #region Write
    /// <summary>
    /// dst is this node's own slice. Compound nodes recurse into children by RelativeOffset; leaves
    /// without a DefaultValue get zero written as a number.
    /// </summary>
    public void WriteDefault(Span<byte> dst)
    {
        if (Children.Any())
        {
            // Array defaults are one string for all leaves, e.g. "[1, 2, 3]" loses brackets and
            // spaces to become "1,2,3" and splits into three values; a single value such as "5" is
            // repeated to every leaf.
            if (DefaultValue != null && Array != null)
            {
                var leafs = GetLeafChildren(this).ToArray();
                var defStr = string.Join("", DefaultValue.Split('[', ']', ' '));
                var strsplit = defStr.Split(',').Select(s => s.Trim(' ')).ToArray();
                if (strsplit.Length == 1)
                {
                    strsplit = Enumerable.Repeat(defStr, leafs.Length).ToArray();
                }
                else if(strsplit.Length != leafs.Length)
                    throw new FormatException("DSG structure bad format.");
                foreach (var (leaf, str) in leafs.Zip(strsplit))
                {
                    // Overwrites the leaf's own DefaultValue, so later WriteDefault calls on the
                    // leaf reuse the value taken from the array string.
                    leaf.DefaultValue = str;
                    // Leaf offsets are relative to their own parent, so the slice starts at the
                    // leaf's absolute offset minus this node's absolute offset.
                    leaf.WriteDefault(dst.Slice(leaf.AbsoluteOffset - AbsoluteOffset, leaf.Size));
                }
            }
            else
            {
                foreach (var member in Children)
                {
                    member.WriteDefault(dst.Slice(member.RelativeOffset, member.Size));
                }
            }
        }
        else
        {
            if (DefaultValue == null)
            {
                Write(dst, (object)0); //Write as num
            }
            else
            {
                Write(dst, DefaultValue);
            }
        }
    }

    /// <summary>
    /// Depth-first, in Children order, which is the order the comma-separated array defaults are
    /// matched against.
    /// </summary>
    IEnumerable<DsgMemoryMap> GetLeafChildren(DsgMemoryMap parent)
    {
        foreach (var c in parent.Children)
        {
            if (c.Children.Count == 0)
            {
                yield return c;
            }
            else
            {
                foreach (var child in GetLeafChildren(c))
                {
                   yield return child; 
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the path Read: destination must be this node's full size and is narrowed step by
    /// step to the target leaf before the object overload encodes the value.
    /// </summary>
    public void Write(string memberFullName, Span<byte> destination, object value)
    {
        if (destination.Length != Size)
        {
            throw new ArgumentException($"{MemberName} size mismatch: {destination.Length} != {Size}", nameof(destination));
        }

        var memberPath = new List<string>();
        var nameParts = memberFullName.Split('.');
        foreach (var namePart in nameParts)
        {
            //If we have a sub-array, split it here.
            if (namePart.Contains('['))
            {
                memberPath.Add(namePart.Substring(0, namePart.IndexOf('[')));
                memberPath.Add(namePart);
            }
            else
            {
                memberPath.Add(namePart);
            }
        }
        
        var member = this;
        foreach (var nextMemberName in memberPath)
        {
            var nextMember = member.Children.FirstOrDefault(c => c.MemberName == nextMemberName);
            if (nextMember == null)
            {
                throw new ArgumentException(memberFullName + " does not exist in " + this.DisplayType, nameof(member));
            }

            destination = destination.Slice(nextMember.RelativeOffset, nextMember.Size);
            member = nextMember;
        }
        
        member.Write(destination, value);
    }
    
    /// <summary>
    /// Raw struct write with no type conversion; the destination must equal Size and MemoryMarshal
    /// copies T's bytes as they are in memory.
    /// </summary>
    public void Write<T>(Span<byte> destination, T value) where T : struct
    {
        if (Children.Any())
        {
            throw new InvalidOperationException($"Cannot write value of composite type {DsgDataType}.");
        }
        
        if (destination.Length != Size)
        {
            throw new ArgumentException("Destination span bad size.", nameof(destination));
        }
        
        System.Runtime.InteropServices.MemoryMarshal.Write(destination, in value);
    }
    /// <summary>
    /// Accepts numbers or strings; enum and bitdef strings are turned into numbers here before
    /// DsgHelpers encodes them as the underlying basic type.
    /// </summary>
    public void Write(Span<byte> destination, object value)
    {
        if (_children.Count > 0)
        {
            throw new InvalidOperationException($"Cannot write value of composite type {DsgDataType}.");
        }

        
        //Enum haandling
        if (DsgDataType == GenDataType.Enum)
        {
            if (value is string valueStr)
            {
                // A numeric string is taken as the raw enum value; any other string must match
                // exactly one item name, or Single throws.
                if(long.TryParse(valueStr, out long longValue))
                {
                    value = longValue;
                }
                else
                {
                    var enumItem = EnumDef!.Items.Single(i => i.Name == valueStr);
                    value = enumItem.Value;
                }
            }
        }

        
        //Bitdef handling
        if (DsgDataType == GenDataType.Bitdef)
        {
            if (value is string valueStr)
            {
                // When the string is not an integer it is read as bit names joined by '|', e.g.
                // names with BitIdx 0 and 3 combine to 1 | 8 = 9.
                if(!Int32.TryParse(valueStr.Trim(), out int intValue))
                {
                    // For combined values, these are seporated with |
                    var strSplit = valueStr.Split('|');
                    var strArr = strSplit.Select(s => s.Trim()).ToArray();
                    int ret = 0;
                    foreach (var bit in strArr)
                    {
                        // Single throws for an unknown or duplicated bit name, so a partly valid
                        // list writes nothing.
                        ret = ret | (1 << BitDef!.Items.Single(i => i.Name == bit).BitIdx);
                    }
                    value = ret;
                }
            }
        }
        DsgHelpers.Write(destination, value, UnderlyingBasicType);
    }
    #endregion
    
    #region DisplayValue
    /// <summary>
    /// Skips the subtrees of collapsed compound nodes, so their leaves keep whatever text they last
    /// had.
    /// </summary>
    public void UpdateDisplayValueVisible(ReadOnlySpan<byte> source, FormatType formatType = FormatType.Normal)
    {
        UpdateDisplayValueRecursive(source, visibleOnly: true, formatType: formatType);
    }

    public void UpdateDisplayValueAll(ReadOnlySpan<byte> source, FormatType formatType = FormatType.Normal)
    {
        UpdateDisplayValueRecursive(source, visibleOnly: false, formatType: formatType);
    }
    
    /// <summary>
    /// source must be exactly this node's bytes; each child gets the slice at its RelativeOffset,
    /// so one root buffer feeds the whole tree.
    /// </summary>
    private void UpdateDisplayValueRecursive(ReadOnlySpan<byte> source, bool visibleOnly, FormatType formatType = FormatType.Normal)
    {
        if (source.Length != Size)
        {
            throw new ArgumentException($"{MemberName} size mismatch: {source.Length} != {Size}", nameof(source));
        }
        if (Children.Any())
        {
            if (visibleOnly
                && !IsExpanded)
            {
                return;
            }
                
            foreach (var member in Children)
            {
                member.UpdateDisplayValueRecursive(source.Slice(member.RelativeOffset, member.Size), visibleOnly, formatType: formatType);
            }
        }
        else
        {
            var val = Read(source);
            DisplayValueDec = val.ToString();
            // The hex width follows the decoded CLR type; sbyte is cast to byte so -1 shows as
            // 0xFF, and any other type such as a floating-point value throws.
            DisplayValueHex = val switch
            {
                byte v => $"0x{v:X2}",
                sbyte v => $"0x{(byte)v:X2}",
                short v => $"0x{v:X4}",
                ushort v => $"0x{v:X4}",
                int v => $"0x{v:X8}",
                uint v => $"0x{v:X8}",
                long v => $"0x{v:X16}",
                ulong v => $"0x{v:X16}",
                _ => throw new ArgumentException("Unsupported type", "value")
            };
            // Enum and bitdef names take precedence over Format, and both look up by the value
            // widened to long.
            if (EnumDef != null)
            {
                DisplayValueFormatted = EnumDef.GetEnumNameForValue((long)Convert.ChangeType(val, typeof(long)));
            }
            else if (BitDef != null)
            {
                DisplayValueFormatted = BitDef.GetBitDefNamesForBits((long)Convert.ChangeType(val, typeof(long)));
            }
            else if(this.Format != null)
            {
                if (Scale != null)
                {
                    // Scaling goes through double; the fixed-point kinds are first turned into
                    // real numbers by dividing by 2^24 for Fp0824 or 2^16 for Fp1616, e.g. raw
                    // 98304 as Fp1616 becomes 1.5 before Scale is applied.
                    double scaledVal = (double)Convert.ChangeType(val, typeof(double));
                    //A little hack for fixed point types since they are missing in the format spec
                    if (DsgDataType == GenDataType.Fp0824)
                    {
                        scaledVal /= 1.6777216E7;
                    }
                    if (DsgDataType == GenDataType.Fp1616)
                    {
                          //32768*(2**16 - 1)/2**16 // Max value for 15.16 bit fixed point type
                          scaledVal /= 65536;
                    }
                    scaledVal *= Scale.Value;
                    // Format is a composite format string applied to argument 0 with invariant
                    // culture, so decimals always use a period.
                    DisplayValueFormatted = string.Format(CultureInfo.InvariantCulture, Format, scaledVal);
                }
                else
                {
                    DisplayValueFormatted = string.Format(CultureInfo.InvariantCulture, Format, val);
                }
            }
            else
            {
                DisplayValueFormatted = DisplayValueDec;
            }

            // DisplayValue is the single text the caller chose; the other three stay filled so the
            // choice can switch without rereading.
            DisplayValue = formatType switch
            {
                FormatType.Normal => DisplayValueFormatted,
                FormatType.Decimal => DisplayValueDec,
                FormatType.Hex => DisplayValueHex,
                _ => DisplayValueFormatted
            };
        }
    }
    #endregion
    
    /// <summary>
    /// Unlike TryGetMember, segments are used as written: a leading segment equal to this node's
    /// FullName is dropped, and an indexed segment first steps into the array node named before
    /// '['.
    /// </summary>
    public DsgMemoryMap GetMember(string memberFullName)
    {
        var memberPath = memberFullName.Split('.');
        var member = this;
        if (memberPath[0] == FullName)
        {
            memberPath = memberPath[1..];
        }
        
        foreach (var nextMemberName in memberPath)
        {
            if (nextMemberName.Contains('['))
            {
                // Reassigns member before the null check, so the error names the full path but not
                // which step failed.
                member = member.Children.FirstOrDefault(c => c.MemberName == nextMemberName.Split('[')[0]);
                if (member == null)
                    throw new KeyNotFoundException("Member " + memberFullName + " not found.");
            }
            member = member.Children.FirstOrDefault(c => c.MemberName == nextMemberName);
            if (member == null)
                throw new KeyNotFoundException("Member " + memberFullName + " not found.");
            
        }
        
        return member;
    }
    
    #region ETC
    public string ToPrettyString()
    {
        var sb = new StringBuilder();
        ToPrettyStringRecursive(sb, 0);
        return sb.ToString();
    }
    
    /// <summary>
    /// Indents four spaces per depth; leaf lines pad the name to 60 columns and the formatted,
    /// decimal and hex texts to 20 each, printing empty text for values never computed.
    /// </summary>
    private void ToPrettyStringRecursive(StringBuilder sb, int depth)
    {
        const int padding = 4;
        
        if (Children.Any())
        {
            if (IsArrayMember)
            {
                sb.AppendLine($"{new string(' ', depth * padding)}-");
            }
            else
            {
                sb.AppendLine($"{new string(' ', depth * padding)}{MemberName}:");
            }
            foreach (var member in Children)
            {
                member.ToPrettyStringRecursive(sb, depth + 1);
            }
        }
        else
        {
            var name = $"{new string(' ', depth * padding)}{MemberName}:".PadRight(60);
            sb.AppendLine(name + (DisplayValueFormatted ?? "").PadRight(20) + (DisplayValueDec ?? "").PadRight(20) + (DisplayValueHex ?? "").PadRight(20));
        }
    }
    #endregion
}
