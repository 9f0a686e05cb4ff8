/*
 * Holds a device's identity record as a packed 24-byte struct and exposes its fields through
 * read-only properties. An instance comes from a raw byte array via StructLayoutHelper, from
 * explicit field values, or from one of the two preset defaults. GetBytes turns the struct back
 * into bytes with the same helper. Instances never change after construction: WithSerialNumber
 * builds a new instance instead of altering this one. SoftwareVersion and SerialNumber are rebuilt
 * from the stored fields on each access.
 */
using System.Runtime.InteropServices;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;
using StructLayoutHelper = Util.StructLayoutHelper;

namespace ELROLIA.Common.IO.Old;

public class DeviceInformation
{
    // Example Sensonode:   2 8 2 34 6 22 2 11      12345      1
    // Example Dongle:      3 1 3  1 3  8 1  2          0      2
    public static readonly DeviceInformation DefaultDongle = new(3, 1, 3, 1, 3, 8, 1, 2, 0, 2);
    public static readonly DeviceInformation DefaultSimplifier = new(2, 8, 2, 34, 6, 22, 2, 11, 12345, 1);

    /// <summary>
    /// Sequential layout with Pack = 1 puts the fields at the byte offsets noted beside them, with
    /// no gaps. The ten fields take 17 bytes, with CpuType at offset 16, and the fixed buffer fills
    /// offsets 17 to 23, for 24 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct Data
    {
        // 0         1         2         3         4
        // 0123456789012345678901234567890123456789
        // 2 3 0 8 6 7 2 2 1 2   0896E42C7DD2BD31
        // 0306010803020200000000021001FEFDE49A     
        public readonly ushort Swid1;               // 0	1
        public readonly ushort Swid2;               // 2	3
        public readonly ushort ProdId1;             // 4	5
        public readonly ushort ProdId2;             // 6	7
        public readonly byte SwVersion1;            // 8
        public readonly byte SwVersion2;            // 9
        public readonly byte NumCPUs;               // 10
        public readonly byte HardwareVersion;       // 11
        public readonly uint SerialNumberActual;    // 12-15    From now on it is actual serial number that is being exchanged between PCs and USB-boxes/dongles.
        public readonly byte CpuType;               // 16

        /// <summary>
        /// Padding with no property; the field-value constructor leaves it zero.
        /// </summary>
        private unsafe fixed byte _pad[7];

        public Data(ushort swid1, ushort swid2, ushort prodId1, ushort prodId2, byte swVersion1, byte swVersion2, byte numCPUs, byte hardwareVersion, uint serialNumberActual, byte cpuType)
        {
            Swid1 = swid1;
            Swid2 = swid2;
            ProdId1 = prodId1;
            ProdId2 = prodId2;
            SwVersion1 = swVersion1;
            SwVersion2 = swVersion2;
            NumCPUs = numCPUs;
            HardwareVersion = hardwareVersion;
            SerialNumberActual = serialNumberActual;
            CpuType = cpuType;
        }
    }

    /// <summary>
    /// Combines the two ID words with the two version bytes, and SoftwareID below is taken from
    /// this, so both depend on the same four fields.
    /// </summary>
    public JTSoftwareVersion SoftwareVersion => new(_data.Swid1, _data.Swid2, _data.SwVersion1, _data.SwVersion2);

    public JTSoftwareID SoftwareID => SoftwareVersion.ID;

    public int HardwareVersion => _data.HardwareVersion;

    public uint SerialNumberActual => _data.SerialNumberActual;

    /// <summary>
    /// Converted from the raw uint on each access; SerialNumberActual returns the unconverted
    /// value.
    /// </summary>
    public SerialNumber SerialNumber => SerialNumber.FromActual(_data.SerialNumberActual);

    public ushort ProdId1 => _data.ProdId1;

    public ushort ProdId2 => _data.ProdId2;

    public int NumCPUs => _data.NumCPUs;

    private readonly Data _data;

    private DeviceInformation(Data data)
    {
        _data = data;
    }

    public DeviceInformation(byte[] data) : this(StructLayoutHelper.FromBytes<Data>(data))
    {
    }

    public DeviceInformation(ushort swid1, ushort swid2, ushort prodId1, ushort prodId2, byte swVersion1, byte swVersion2, byte numCPUs, byte hardwareVersion, uint serialNumber, byte cpuType)
    {
        _data = new Data(swid1, swid2, prodId1, prodId2, swVersion1, swVersion2, numCPUs, hardwareVersion, serialNumber, cpuType);
    }

    public byte[] GetBytes()
    {
        return StructLayoutHelper.GetBytes(_data);
    }

    public DeviceInformation WithSerialNumber(SerialNumber serialNumber)
    {
        // Copies the nine other fields unchanged, including CpuType, which has no property. From
        // the given serial number it takes only the raw Actual value.
        return new DeviceInformation(new Data(_data.Swid1, _data.Swid2, _data.ProdId1, _data.ProdId2, _data.SwVersion1, _data.SwVersion2, _data.NumCPUs, _data.HardwareVersion, serialNumber.Actual, _data.CpuType));
    }
}
