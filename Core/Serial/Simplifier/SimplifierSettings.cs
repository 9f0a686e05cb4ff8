using System.Text;
using Serial.Data.Old;
using Serial.Simplifier.Blocks;

namespace Serial.Simplifier;

/// <summary>
/// Stores complete settings config for all device types and provides an instance based on a device
/// definition.
/// </summary>
public class SimplifierSettings : SettingsCollection
{
    /// <summary>Radio settings block.</summary>
    public RadioSettingsBlock RadioSettings
    {
        get
        {
            // Both blocks are set by InitBlocks in every constructor, so this throw only fires if
            // base construction fails before InitBlocks runs.
            var ret = _radioSettings;
            if (ret is null)
                throw new InvalidOperationException();
            return ret ?? throw new InvalidOperationException();
        }
    }
    
    private RadioSettingsBlock? _radioSettings;
    
    /// <summary>Serial number settings block.</summary>
    public SerialNumbersBlock SerialNumbersSettings
    {
        get
        {
            var ret = _serialNumbersSettings;
            if (ret is null)
                throw new InvalidOperationException();
            return ret ?? throw new InvalidOperationException();
        }
    }
    
    private SerialNumbersBlock? _serialNumbersSettings;


    /// <summary>
    /// Construct with a defintion, which will contain block structure describing what should
    /// exist in the device settings file. Used for settings dump after reading hardware.
    /// </summary>
    /// <exception cref="ArgumentNullException"></exception>
    public SimplifierSettings(SettingsDefinition definition)
        : base(definition)
    {
        // This check runs after the base constructor has already received the definition.
        if (definition is null) throw new ArgumentNullException(nameof(definition));
        
        // Block lookups need the base class to have built its blocks, so InitBlocks must stay
        // after base construction.
        InitBlocks();
    }
    

    /// <summary>Construct with a definition and binary settings data.</summary>
    public SimplifierSettings(SettingsDefinition definition, byte[] data)
        : base(definition, data)
    {
        if (definition is null) throw new ArgumentNullException(nameof(definition));
        if (data is null) throw new ArgumentNullException(nameof(data));
        
        InitBlocks();
    }
    
    
    /// <summary>Construct with a definition and enumerable of settings blocks.</summary>
    public SimplifierSettings(SettingsDefinition definition, IEnumerable<SettingsBlock> blocks)
        : base(definition, blocks)
    {
        if (definition is null) throw new ArgumentNullException(nameof(definition));
        if (blocks is null) throw new ArgumentNullException(nameof(blocks));
        
        InitBlocks();
    }


    /// <summary>Perform general initialization of block locations with those defined in definition file.</summary>
    private void InitBlocks()
    {
        // Each block wraps the collection's block named in the definition; the definition must
        // contain "radioSettings" and "serialNumbers".
        _radioSettings = new RadioSettingsBlock(GetBlock("radioSettings"));
        _serialNumbersSettings = new SerialNumbersBlock(GetBlock("serialNumbers"));
    }


    /// <summary>Clone instance to new instance.</summary>
    /// <exception cref="InvalidOperationException"></exception>
    public SimplifierSettings Clone()
    {
        // The clone is rebuilt from the serialized bytes with the same definition, so it shares no
        // block objects with this instance.
        return new SimplifierSettings(Definition, GetBytes(false)) ?? throw new InvalidOperationException();
    }


    /// <summary>Generate a human readable listing of all blocks in this config.</summary>
    /// <exception cref="InvalidOperationException"></exception>
    public override string ToString()
    {
        StringBuilder str = new StringBuilder();
        // Blocks are listed one per line in the collection's order.
        foreach (var block in Blocks)
            str.AppendLine(block.ToString());

        return str.ToString() ?? throw new InvalidOperationException();
    }
}
