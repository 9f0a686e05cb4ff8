using System.Runtime.CompilerServices;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using CRC = Util.CRC;
using ByteConversions = Util.ByteConversions;

namespace ELROLIA.Common.Firmware
{
    /// <summary>
    /// SRec V0.7 simplifier firmware file.
    /// </summary>
    public class SimplifierFirmwareV07 : SrecFile
    {
        /// <summary>
        /// Construct from file.
        /// </summary>
        /// <param name="fileName"></param>
        public SimplifierFirmwareV07(string fileName) : base(fileName)
        {
        }

        /// <summary>
        /// Construct from file stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="leaveOpen"></param>
        public SimplifierFirmwareV07(System.IO.Stream stream, bool leaveOpen = true) : base(stream, leaveOpen)
        {
        }

        /// <summary>
        /// Construct from srec records.
        /// </summary>
        /// <param name="records"></param>
        public SimplifierFirmwareV07(IEnumerable<string> records) : base(records)
        {
        }

        /// <summary>
        /// Patch production data into firmware to be flashed.
        /// </summary>
        /// <param name="idActual"></param>
        /// <param name="hwVersion"></param>
        /// <param name="variant"></param>
        public void PatchProductionData(uint idActual, byte hwVersion, byte variant)
        {
            byte[] bytes = GetBytes();

            // Only 24 bytes are written, and the 0xF437C2E6 magic is what
            // GetProductionDataStartIndex searches for, so later patches find this record again.
            var pd = new ProductionDataType0xF437C2E6();
            pd.header.magic = 0xF437C2E6;
            pd.header.pd_size = 24;
            pd.id_code = idActual;
            pd.product_main_nr = 2;
            pd.product_sub_nr = variant;
            pd.header.hw_version = hwVersion;

            // Serialized once with the CRC field still unset, to compute the CRC over every byte
            // before the trailing 4 byte CRC field.
            var fresh = pd.ToArray();
            var freshSpan = fresh.AsSpan();
            pd.crc = CRC.CRC32(freshSpan[..^4]);

            // GetBytes returns the cached array, so this copy changes the image that later
            // GetBytes calls return.
            pd.ToArray().CopyTo(bytes, GetProductionDataStartIndex(bytes));
        }

        /// <summary>
        /// Get production data start from firmware
        /// </summary>
        /// <param name="raw"></param>
        /// <returns></returns>
        public static int GetProductionDataStartIndex(byte[] raw)
        {
            var buffer = ByteConversions.GetBytes(0xF437C2E6);
            // Only 4 byte aligned offsets below 400 are searched, and the image must be at least
            // 400 bytes long or the slice throws.
            for (int i = 0x0; i < 400; i += 4)
            {
                if (raw[i..(i + 4)].SequenceEqual(buffer))
                {
                    return i;
                }
            }
            throw new InvalidOperationException("Failed to find pd start index.");
        }

        /// <summary>
        /// Extract production data from bytes
        /// </summary>
        /// <returns></returns>
        public ProductionDataType0xF437C2E6 ExtractProductionData()
        {
            int pdStart = GetProductionDataStartIndex(GetBytes());
            int pdEnd = pdStart + 24;
            return new ProductionDataType0xF437C2E6(RuntimeHelpers.GetSubArray(GetBytes(), pdStart..pdEnd));
        }
    }
}
