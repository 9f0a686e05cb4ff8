/*
 * Wraps a fixed 24-byte packed device record so it can be built from fields or raw bytes, written
 * back to bytes, and compared by value. Each instance holds one readonly Data struct; the
 * properties read it directly or combine its fields into version and serial-number objects, and
 * WithSerialNumber returns a changed copy instead of mutating. Equality and hashing defer to the
 * struct, so instances built from the same field values are equal.
 */
using System;
using System.Runtime.InteropServices;
using Util;
using Util.Versioning;

namespace Serial.Data.Old
{
    public class DeviceInformation
    {
        private readonly Data _data;

        /// <summary>
        /// A new version object is built on every read from the two software id fields and the two
        /// version bytes; SoftwareID takes its ID from that object.
        /// </summary>
        public JTSoftwareVersion SoftwareVersion => new JTSoftwareVersion(_data.Swid1, _data.Swid2, _data.SwVersion1, _data.SwVersion2);
        public JTSoftwareId      SoftwareID      => SoftwareVersion.ID;
        public int               HardwareVersion => _data.HardwareVersion;
        public uint              SerialNumberActual => _data.SerialNumberActual;
        /// <summary>
        /// SerialNumberActual exposes the stored raw uint, while this converts it into a
        /// SerialNumber on each read.
        /// </summary>
        public SerialNumber      SerialNumber => SerialNumber.FromActual(_data.SerialNumberActual);
        public ushort            ProdId1 => _data.ProdId1;
        public ushort            ProdId2 => _data.ProdId2;
        public int               NumCPUs => _data.NumCPUs;

        /// <summary>
        /// Shared preset instances; no member mutates the wrapped struct, so callers sharing them
        /// cannot change each other's values.
        /// </summary>
        public static readonly DeviceInformation DefaultDongle = new DeviceInformation(new Data(3, 1, 3, 1, 3, 8, 1, 2, 0U, 2));
        public static readonly DeviceInformation DefaultSimplifier = new DeviceInformation(new Data(2, 8, 2, 34, 6, 22, 2, 11, 12345U, 1));

        DeviceInformation(Data data)
        {
            _data = data;
        }

        /// <summary>
        /// Reads the bytes straight into the packed layout, so they must be exactly the 24-byte record.
        /// </summary>
        public DeviceInformation(byte[] data) : this(StructLayoutHelper.FromBytes<Data>(data))
        {
        }

        /// <summary>
        /// Arguments map one-to-one, in order, onto the Data fields, and the padding bytes stay
        /// zero.
        /// </summary>
        public DeviceInformation(
            ushort swid1,
            ushort swid2,
            ushort prodId1,
            ushort prodId2,
            byte   swVersion1,
            byte   swVersion2,
            byte   numCPUs,
            byte   hardwareVersion,
            uint   serialNumber,
            byte   cpuType
        )
        {
            _data = new Data(
                swid1,
                swid2,
                prodId1,
                prodId2,
                swVersion1,
                swVersion2,
                numCPUs,
                hardwareVersion,
                serialNumber,
                cpuType
            );
        }

        /// <summary>
        /// Serialises the struct through the same helper the byte constructor reads with, in the
        /// packed 24-byte layout.
        /// </summary>
        public byte[] GetBytes()
        {
            return StructLayoutHelper.GetBytes(_data);
        }

        /// <summary>
        /// Copies every field except the serial number, which is replaced by the given one's raw
        /// value.
        /// </summary>
        public DeviceInformation WithSerialNumber(SerialNumber serialNumber)
        {
            return new DeviceInformation(
                new Data(_data.Swid1,
                         _data.Swid2,
                         _data.ProdId1,
                         _data.ProdId2,
                         _data.SwVersion1,
                         _data.SwVersion2,
                         _data.NumCPUs,
                         _data.HardwareVersion,
                         serialNumber.Actual,
                         _data.CpuType)
                );
        }

        public override int GetHashCode() => _data.GetHashCode();

        /// <summary>
        /// A null or non-DeviceInformation argument gives false; otherwise the typed overload
        /// compares the wrapped structs.
        /// </summary>
        public override bool Equals(object? obj)
        {
            var other = obj as DeviceInformation;
            return other != null && Equals(other);
        }

        public bool Equals(DeviceInformation? other) => other != null && _data.Equals(other._data);

        /// <summary>
        /// Pack = 1 removes alignment gaps: four ushorts (8 bytes), four bytes (4), the uint (4)
        /// and CpuType (1) make 17 bytes, and the 7-byte pad brings the record to 24.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private unsafe struct Data
        {
            public readonly ushort Swid1;
            public readonly ushort Swid2;
            public readonly ushort ProdId1;
            public readonly ushort ProdId2;
            public readonly byte   SwVersion1;
            public readonly byte   SwVersion2;
            public readonly byte   NumCPUs;
            public readonly byte   HardwareVersion;
            public readonly uint   SerialNumberActual;
            public readonly byte   CpuType;

            /// <summary>
            /// The fixed buffer requires the unsafe modifier and is never assigned, so records
            /// built from fields carry zero padding.
            /// </summary>
            private fixed byte _pad[7];

            public Data(          ushort swid1,
                                      ushort swid2,
                                      ushort prodId1,
                                      ushort prodId2,
                                      byte   swVersion1,
                                      byte   swVersion2,
                                      byte   numCPUs,
                                      byte   hardwareVersion,
                                      uint   serialNumberActual,
                                      byte   cpuType
                )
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
    }
}
