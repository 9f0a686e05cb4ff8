/*
 * Exposes a settings block whose identifier must be "radioSettings" as typed properties over its
 * "warnLowVolt", "flags" and "radioChannel" values. No property caches anything: each access reads
 * from or writes to the block. Each boolean property tests or changes one bit of the 16-bit flags
 * value. It reads Flags, masks the value and writes the whole word back through the Flags setter.
 */
using Serial.Data.Old;
using Util;

namespace Serial.Simplifier.Blocks;

public class RadioSettingsBlock
{
    private readonly SettingsBlock _block;

    public int WarnLowVolt
    {
        get => _block.GetValue<int>("warnLowVolt");
        set
        {
            // The accepted range is 0 through 40 inclusive. A value of 41 or -1 throws before the
            // block is changed.
            if (value is < 0 or > 40)
                throw new ArgumentOutOfRangeException(nameof(value));
            _block.SetValue("warnLowVolt", value);
        }
    }

    public RadioFlags Flags
    {
        get => (RadioFlags)_block.GetValue<ushort>("flags");
        set => _block.SetValue("flags", value);
    }

    public bool EnableMemoryCard
    {
        get => ((ushort)Flags & 0x40) > 0;
        // Clearing ANDs with the complement of the bit, keeping every other bit. 0xFFBF is 0xFFFF
        // without 0x40, so flags 0x0041 become 0x0001.
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 0x40 : (ushort)Flags & 0xFFBF);
    }

    public bool DisableCAN
    {
        get => ((ushort)Flags & 1) > 0;
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 1 : (ushort)Flags & 0xFFFE);
    }
    
    public bool UseInsideOutsideAntenna
    {
        get => ((ushort)Flags & 4096) > 0;
        // 4096 is bit 0x1000, the RADIO_WITH_PA_USE_EXT_AND_INT_ANTENNA value, and 61439 is
        // 0xEFFF, its complement.
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 4096 : (ushort)Flags & 61439);
    }

    public bool DisableRadio
    {
        get => ((ushort)Flags & 2) > 0;
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 2 : (ushort)Flags & 65533);
    }

    public bool DisableRadioWithDbg
    {
        get => ((ushort)Flags & 512) > 0;
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 512 : (ushort)Flags & 65023);
    }

    public bool EnableNewRadioModulePA
    {
        get => ((ushort)Flags & 1024) > 0;
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 1024 : (ushort)Flags & 64511);
    }

    public bool UseExternalAntenna
    {
        get => ((ushort)Flags & 2048) > 0;
        set => Flags = (RadioFlags)(value ? (ushort)Flags | 2048 : (ushort)Flags & 63487);
    }

    public RadioChannel Channel
    {
        // On read, the stored number goes through From11Based. On write, it is stored as
        // Channel11Based.
        get => RadioChannel.From11Based(_block.GetValue<int>("radioChannel"));
        set => _block.SetValue("radioChannel", value.Channel11Based);
    }

    /// <exception cref="System.ArgumentException"></exception>
    public RadioSettingsBlock(SettingsBlock block)
    {
        if (block == null)
            throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");
        // Any other block throws ArgumentException, so the properties only read and write keys of
        // a radioSettings block.
        if (block.Identifier != "radioSettings")
            throw new ArgumentException("Not correct block.");
        _block = block;
    }

    /// <summary>
    /// Each member is a single bit, so members combine with OR. The boolean properties above test
    /// the same numeric masks as DisableCAN, DisableRadio, EnableMemoryCard, DisableRadioWithDbg,
    /// RADIO_WITH_PA, RADIO_WITH_PA_USE_EXT_ANTENNA and RADIO_WITH_PA_USE_EXT_AND_INT_ANTENNA.
    /// </summary>
    [Flags]
    public enum RadioFlags : ushort
    {
        None = 0,

        /// <summary>
        /// CAN comms are disabled and so are the 4CH-sv detectors.
        /// </summary>
        DisableCAN = 0x0001, // 1

        /// <summary>
        /// Radio will be disabled, unless debug mode is on.
        /// </summary>
        DisableRadio = 0x0002, // 2

        /// <summary>
        /// If the RDL-10245 dongle is used, this flag will enable the CAN slave mode logic.
        /// </summary>
        EnableDongle = 0x0004, // 4

        // ReSharper disable once UnusedMember.Global
        DbgSkipDirectPackets = 0x0010, // 16

        /// <summary>
        /// Enable memory card.
        /// </summary>
        EnableMemoryCard = 0x0040, // 64

        /// <summary>
        /// Enable the TR-600 radio module.
        /// </summary>
        ENABLE_TR600_RADIO_MODULE = 0x0100, // 256

        DisableRadioWithDbg = 0x0200, // 512

        RADIO_WITH_PA = 0x0400, // 1024

        RADIO_WITH_PA_USE_EXT_ANTENNA = 0x0800, // 2048

        RADIO_WITH_PA_USE_EXT_AND_INT_ANTENNA = 0x1000 // 4096
    }
}
