using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.Protos.PgDsg;
using static Util.CRC;

namespace ELROLIA.Common.IO.Online;

/// <summary>
/// Full settings data (including all blocks)
/// </summary>
public class DsgSettings
{
    /// <summary>
    /// One buffer holds every block back to back; each block is a slice at its RelativeOffset.
    /// </summary>
    private readonly byte[] _backingData;

    /// <summary>
    /// The DSG for the <see cref="SettingsCombined"/>
    /// </summary>
    public DsgOutput Dsg => SettingsCombined.Dsg;

    /// <summary>
    /// All the blocks combined into a single DsgMemoryMap, this allows reading and writing all blocks at once.
    /// </summary>
    public DsgMemoryMap SettingsCombined { get; }

    /// <summary>
    /// The total size in bytes of the settings.
    /// </summary>
    public int Size => SettingsCombined.Size;

    /// <summary>
    /// Full back data of the current settings.
    /// </summary>
    public byte[] BackingData => _backingData;

    /// <summary>
    /// The first block is always the "general" settings.
    /// </summary>
    public DsgSettingsBlock General => GetSettingsBlock(0);

    /// <summary>
    /// All the blocks.
    /// </summary>
    public IEnumerable<DsgSettingsBlock> Blocks => SettingsCombined.Children
        .Select(c => new DsgSettingsBlock(this, c, SettingsCombined.Children.IndexOf(c), c.MemberName));

    public DsgSettings(DsgMemoryMap settingsCombined)
    {
        SettingsCombined = settingsCombined;
        // The buffer length is fixed by the combined map, so the blocks always fill the buffer
        // with no gaps.
        _backingData = new byte[Size];

        SetToDefault();
    }

    /// <summary>
    /// Get the block for block index.
    /// </summary>
    /// <param name="blockIndex"></param>
    /// <returns></returns>
    public DsgSettingsBlock GetSettingsBlock(int blockIndex)
    {
        return new DsgSettingsBlock(this, SettingsCombined.Children[blockIndex], blockIndex,
            SettingsCombined.Children[blockIndex].MemberName);
    }

    /// <summary>
    /// Get the block for a given name.
    /// </summary>
    public bool TryGetSettingsBlock(string blockMemberName, [NotNullWhen(true)] out DsgSettingsBlock? result)
    {
        foreach (var block in SettingsCombined.Children)
        {
            if (blockMemberName != block.MemberName) continue;

            result = new DsgSettingsBlock(this, block, SettingsCombined.Children.IndexOf(block), blockMemberName);
            return true;
        }

        result = null;
        return false;
    }

    /// <summary>
    /// Get the block for a given name.
    /// </summary>
    /// <exception cref="ArgumentException"></exception>
    public DsgSettingsBlock GetSettingsBlock(string blockMemberName)
    {
        foreach (var block in SettingsCombined.Children)
        {
            if (blockMemberName != block.MemberName) continue;
            return new DsgSettingsBlock(this, block, SettingsCombined.Children.IndexOf(block), blockMemberName);
        }

        throw new ArgumentException("Unknown settings block name: " + blockMemberName);
    }

    /// <summary>
    /// Set all settings data to default values.
    /// </summary>
    public void SetToDefault()
    {
        SettingsCombined.WriteDefault(_backingData);
    }

    /// <summary>
    /// Build a DsgSettings from a <see cref="DsgOutput"/>
    /// </summary>
    /// <param name="dsg"></param>
    /// <returns></returns>
    public static DsgSettings BuildSettingsFromDsg(DsgOutput dsg)
    {
        // Exactly one compound must be a SettingsCollection; each of its members names the
        // compound for one block.
        var blocks = dsg.Compounds.Single(c => c.DataTyp == DataType.SettingsCollection).Members
            .Select(m => (m.VarName, dsg.Compounds.Single(c => c.Name == m.Compound))).ToList()
            .Select(b =>
            {
                var (memberName, compound) = b;
                var memberMap = DsgMemoryMap.Build(dsg, compound, false);
                memberMap.MemberName = memberName;
                return memberMap;
            }).ToList();

        DsgMemoryMap settingsCombined = new DsgMemoryMap(dsg, null, "Settings", DataType.Struct,
            blocks.Sum(s => s.Size),
            0);

        // Blocks are packed in member order with no padding, so each offset is the sum of the
        // earlier block sizes.
        int offset = 0;
        foreach (var blockMemberMap in blocks)
        {
            blockMemberMap.RelativeOffset = offset;
            blockMemberMap.Parent = settingsCombined;
            settingsCombined.AddChild(blockMemberMap);

            offset += blockMemberMap.Size;
        }

        return new DsgSettings(settingsCombined);
    }

    /// <summary>
    /// Deep copies all settings data into a new DsgSettings.
    /// </summary>
    public DsgSettings Clone()
    {
        // The new instance shares the same memory map; only the byte buffer is copied. Its
        // constructor writes defaults first, and then they are overwritten.
        DsgSettings newSettings = new DsgSettings(SettingsCombined);
        _backingData.CopyTo(newSettings._backingData, 0);

        return newSettings;
    }

    /// <summary>
    /// Prints as a YAML.
    /// </summary>
    public string ToJ2Yaml()
    {
        var sb = new System.Text.StringBuilder();
        var tw = new StringWriter(sb);

        foreach (var block in Blocks)
        {
            tw.WriteLine($"{block.Index}: # {block.Name}");
            tw.WriteLine($"  Name: {block.Name}");
            tw.WriteLine($"  Type: {block.Block.DisplayType}");
            tw.WriteLine($"  data:");

            foreach (var child in block.Block.Children)
            {
                PrintSettingsMember(child, block.Span.Slice(child.RelativeOffset, child.Size), 2, tw);
            }
        }

        tw.Flush();

        return sb.ToString();
    }

    private void PrintSettingsMember(DsgMemoryMap member, Span<byte> data, int level, TextWriter tw)
    {
        var pre = member.MemberName + ": ";
        if (member.IsArrayMember)
        {
            pre = "";
        }

        if (member.Children.Count == 0)
        {
            // Indentation is two spaces per level below the first; array elements print without a
            // name.
            tw.WriteLine($"{new string(' ', level * 2 - 2)}- {pre}{member.Read(data)}");
        }
        else
        {
            tw.WriteLine($"{new string(' ', level * 2 - 2)}- {pre}");
            foreach (var child in member.Children)
            {
                // Child offsets are relative to the parent, so each slice is taken from the
                // parent's own span.
                PrintSettingsMember(child, data.Slice(child.RelativeOffset, child.Size), level + 1, tw);
            }
        }
    }
}

public class DsgSettingsBlock
{
    public DsgSettings Settings { get; }
    public DsgMemoryMap Block { get; }
    public int Index { get; }
    public string Name { get; }

    public int Size => Block.Size;

    public Span<byte> Span => Settings.BackingData.AsSpan().Slice(Block.RelativeOffset, Block.Size);

    public DsgSettingsBlock(DsgSettings settings, DsgMemoryMap block, int index, string name)
    {
        Settings = settings;
        Block = block;
        Index = index;
        Name = name;
    }

    public void Write(string memberFullName, object value)
    {
        // This slices from AbsoluteOffset while Span uses RelativeOffset; for top level blocks the
        // two are expected to match.
        Block.Write(memberFullName, Settings.BackingData.AsSpan().Slice(Block.AbsoluteOffset, Block.Size), value);
    }

    public void UpdateCRC32()
    {
        // The last 4 bytes of the block hold a CRC32 of all bytes before it, seeded with
        // uint.MaxValue, stored in native byte order.
        uint crc = global::Util.CRC.CRC32Std(Span[..(Size - 4)], uint.MaxValue);
        System.Runtime.InteropServices.MemoryMarshal.Write(Span.Slice(Size - 4, 4), in crc);
    }

    public byte[] ToByteArray()
    {
        // The range operator on an array returns a copy, so changes to the result do not reach the
        // settings.
        return Settings.BackingData[Block.AbsoluteOffset..(Block.AbsoluteOffset + Block.Size)];
    }
}

/// <summary>
/// A struct whose underling memory a DsgMemoryMap provides the structure for.
/// </summary>
public class MemoryBackedDsgMemoryMap
{
    public DsgMemoryMap MemoryMap { get; }
    public Memory<byte> Memory { get; }

    public MemoryBackedDsgMemoryMap(DsgMemoryMap memoryMap, Memory<byte> memory)
    {
        // The memory may be longer than the map; only the first Size bytes are mapped.
        if (memory.Length < memoryMap.Size)
        {
            throw new ArgumentException("Memory size does not match struct.", nameof(memory));
        }

        MemoryMap = memoryMap;
        Memory = memory;
    }

    public T Read<T>(string memberFullName) where T : struct
    {
        return MemoryMap.Read<T>(memberFullName, Memory.Span);
    }

    public void Write<T>(string memberName, T value) where T : struct
    {
        MemoryMap.Write(memberName, Memory.Span, value);
    }

    public Memory<byte> GetMemory(string memberName)
    {
        var member = MemoryMap.GetMember(memberName);
        return Memory.Slice(member.AbsoluteOffset, member.Size);
    }
}

/// <summary>
/// A struct whose underling memory a DsgMemoryMap provides the structure for.
/// </summary>
public class ReadOnlyMemoryBackedDsgMemoryMap
{
    public DsgMemoryMap MemoryMap { get; }
    public ReadOnlyMemory<byte> Memory { get; }

    public ReadOnlyMemoryBackedDsgMemoryMap(DsgMemoryMap memoryMap, ReadOnlyMemory<byte> memory)
    {
        if (memory.Length < memoryMap.Size)
        {
            throw new ArgumentException("Memory size does not match struct.", nameof(memory));
        }

        MemoryMap = memoryMap;
        Memory = memory;
    }

    public T Read<T>(string memberFullName) where T : struct
    {
        return MemoryMap.Read<T>(memberFullName, Memory.Span);
    }
}
