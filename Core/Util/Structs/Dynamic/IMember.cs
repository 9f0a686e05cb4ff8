/*
 * Member views that read and write fields of a shared byte buffer in place. MemberBase keeps the
 * buffer plus a byte address and size, and MySegment slices them. CompoundMember and ArrayMember
 * hold child members and print them four spaces deeper per level. SimpleMember decodes an integer
 * by type and formats it through an optional enum or bit definition. CompoundMember is a
 * DynamicObject, so a dynamic variable can reach children by field name.
 */
using System.Diagnostics;
using System.Dynamic;
using ELROLIA.Common.Protos.PgDsg;

namespace Util.Structs.Dynamic;

[DebuggerDisplay("{Name}")]
public abstract class MemberBase : DynamicObject, IMember
{
    public Memory<byte> Underlying { get; }

    /// <summary>
    /// Slice throws if Address plus TotalSize runs past the end of the buffer.
    /// </summary>
    public Memory<byte> MySegment => Underlying.Slice(Address, TotalSize);

    public DataType Type { get; set; }

    public string? Name { get; set; }

    public int Address { get; set; }

    public int TotalSize { get; set; }

    public bool IsExpanded { get; set; }
    
    protected MemberBase(Memory<byte> underlying)
    {
        Underlying = underlying;
    }

    protected MemberBase(Memory<byte> underlying, MemberDef memberDef, int addrOffset)
    {
        Underlying = underlying;
        Type = memberDef.DataTyp;
        Name = memberDef.VarName;
        Address = addrOffset;
        // The size in bits is divided down to bytes, so 32 bits gives TotalSize 4.
        TotalSize = memberDef.BitTotalSize / 8;
    }

    public virtual void Print(TextWriter w, int indents)
    {
        w.WriteLine($"{Ind(indents)}{Name}: {GetType()}");
    }

    public virtual void Print(TextWriter w)
    {
        Print(w, 0);
    }

    protected string Ind(int dents)
    {
        return new string(' ', dents);
    }
}

public class CompoundMember : MemberBase
{
    public List<IMember>? Members => _members;

    readonly List<IMember>? _members = [];

    public CompoundMember(Memory<byte> underlying) : base(underlying) { }

    public CompoundMember(Memory<byte> underlying, MemberDef memberDef, int addrOffset) : base(underlying, memberDef, addrOffset)
    {
        _members = [];
    }

    public override void Print(TextWriter w, int indents)
    {
        w.WriteLine($"{Ind(indents)}{Type,-5} {Name}:");

        indents += 4;
        foreach (var d in Members) d.Print(w, indents);
    }

    public override bool TryGetMember(GetMemberBinder binder, out object? result)
    {
        // SingleOrDefault throws if two children share the requested name. No match returns false,
        // which makes the dynamic binder raise its own error.
        result = Members.SingleOrDefault(m => m.Name == binder.Name);
        return result != null;
    }
}

public class ArrayMember : MemberBase
{
    public List<IMember> Members => _members;

    public IMember this[int index] => Members[index];

    readonly List<IMember> _members = [];

    public ArrayMember(Memory<byte> underlying) : base(underlying) { }

    public ArrayMember(Memory<byte> underlying, MemberDef memberDef, int addrOffset) : base(underlying, memberDef, addrOffset)
    {
        _members = [];
    }
    public override void Print(TextWriter w, int indents)
    {
        w.WriteLine(Ind(indents) + Name + ":");
        foreach (var d in Members) d.Print(w, indents + 4);
    }
}

public class SimpleMember : MemberBase
{
    public EnumFormat? Enum { get; set; }
    public BitdefFormat? Bitdef { get; set; }
    public Unit? Unit { get; set; }

    /// <summary>
    /// Each access goes straight to the buffer, so the value always reflects the current bytes,
    /// including writes made through other views of the same memory.
    /// </summary>
    public long Value
    {
        get => GetValue();
        set => SetValue(value);
    }

    public SimpleMember(Memory<byte> underlying, MemberDef memberDef, int addrOffset) : base(underlying, memberDef, addrOffset) { }

    /// <summary>
    /// Reading starts at the beginning of the segment. Sint8 is sign-extended through sbyte, so
    /// 0xFF becomes -1. Uflt and Flt return their raw 32-bit pattern with no float conversion.
    /// </summary>
    long GetValue()
    {
        // A string has no numeric value, so a Cstr member throws, as the types not listed do.
        return Type switch {
            DataType.Cstr => throw new ArgumentOutOfRangeException(),
            DataType.Uint8 => MySegment.Span[0],
            DataType.Sint8 => (sbyte)MySegment.Get<byte>(),
            DataType.Uint16 => MySegment.Get<ushort>(),
            DataType.Sint16 => MySegment.Get<short>(),
            DataType.Uint32 => MySegment.Get<uint>(),
            DataType.Sint32 => MySegment.Get<int>(),
            DataType.Ptr => MySegment.Get<uint>(),
            DataType.Ref => MySegment.Get<uint>(),
            DataType.Uflt => MySegment.Get<uint>(),
            DataType.Flt => MySegment.Get<uint>(),
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    void SetValue(long value)
    {
        // The write width is chosen by TotalSize, not by Type, and the cast truncates, so 300
        // written to a 1-byte member stores 44. Sizes other than 1, 2, 4 or 8 write nothing.
        if (TotalSize == 1)
            MySegment.Span[0] = (byte)value;
        else if (TotalSize == 2)
            MySegment.Set((ushort)value);
        else if (TotalSize == 4)
            MySegment.Set((uint)value);
        else if (TotalSize == 8)
            MySegment.Set(value);
    }

    public override void Print(TextWriter w, int indents)
    {
        // The raw value is read as unsigned by size regardless of Type, so a Sint8 holding 0xFF
        // prints as ff rather than -1.
        long value = 0;
        if (TotalSize == 1)
            value = MySegment.Span[0];
        if (TotalSize == 2)
            value = MySegment.Get<ushort>();
        if (TotalSize == 4)
            value = MySegment.Get<uint>();

        string stringValue = value.ToString("x");
        string? enumName = "";
        if (Enum != null) {
            enumName = Enum.Name;
            stringValue = Enum.FormatValue(value);
        } else if (Bitdef != null) {
            enumName =  Bitdef.Name;
            stringValue = Bitdef.FormatValue(value);
        } 
        
        // The enum or bit definition name is right-aligned in a column of 20 minus the indent so
        // that field names line up at every depth. Math.Max keeps the width from going negative,
        // which would make PadLeft throw.
        var indentEnum = (enumName ?? "").PadLeft(Math.Max(0, 20 - indents));

        w.WriteLine($"{Ind(indents)}{Type,-5} {indentEnum} {Name,-20}: {stringValue,-10}");
    }
}
