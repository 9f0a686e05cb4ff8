/*
 * Stamps a production data record with a CRC-32 and writes it as a 128-byte block at byte offset
 * 68 of a firmware image. PackPdInFw only patches the image, while Upgrade also puts the unit into
 * programming mode, sends the image through the port in 64 KB buffers and then resets the unit.
 */
using Serial.Data.Dsg;
using Serial.Data.Old;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Util;

namespace Serial.V06
{
    public static class PdUpdate
    {
        /// <summary>
        /// Each read converts the hex string again and constructs a new record.
        /// </summary>
        public static ProdDataType2 PdRaw18H3 => new(
            "02FFFF4A503030322D30333400000000000000004A220200FF000D00180700005D45BA5BE7100000FFFFFFFF000000000000000000000000000000000000FF00FFFF4A44000000000000000000000000000000003138333900000000000000000000000000FFFF002290F69B".HexToBin()
            );
        
        public static void Example()
        {
            var pd = PdRaw18H3;
            pd.idNumber = 4465;
            pd.productionDate = uint.MaxValue;
            FirmwareFile fw = new("SRC002-008v06pre46.mot");
            PackPdInFw(fw, pd);
            File.WriteAllBytes("fw.bin", fw.Data);
        }

        public static async Task Upgrade([NotNull][DisallowNull] ProdDataType2? newPd, [NotNull][DisallowNull] SimplifierPort2? port, [NotNull][DisallowNull] FirmwareFile? fw)
        {
            if (newPd == null) throw new ArgumentNullException(nameof(newPd));
            if (port == null) throw new ArgumentNullException(nameof(port));
            if (fw == null) throw new ArgumentNullException(nameof(fw));
            await port.EnterProgrammingMode();

            #region switch pd
            // The CRC is recomputed and then checked; on a mismatch this only prints a message and
            // returns, without programming the flash.
            UpdateCrc(newPd);
            if (!CheckCrc(newPd))
            {
                Console.WriteLine("Updated prodData CRC was not valid!");
                return;
            }

            // Assign updated pd
            var bytes = fw.Data;
            // The 128-byte buffer pads a shorter segment with zeros before it lands at offset 0x44
            // (68), the same place PackPdInFw writes.
            byte[] newPdBytes = new byte[128];
            newPd.Segment.CopyTo(newPdBytes);
            newPdBytes.CopyTo(bytes, 0x44);
            #endregion

            #region program flash
            // Everything past the first 65536 bytes goes first, as one buffer; for a 70001-byte
            // image that is 4465 bytes, and the length sent is rounded up to a multiple of four:
            // (4465 + 3) & ~3 = 4468.
            if (bytes.Length > 65536)
            {
                var last64KB = bytes.Skip(65536).ToArray();

                await port.FillBufferAsync(last64KB);
                await port.ProgramBufferAsync(1, CMD_PRG_TYPE.WriteProg, (uint)((last64KB.Length + 3) & ~3));
            }
            var first64KB = bytes.Take(65536).ToArray();

            await port.FillBufferAsync(first64KB);
            // The first 64 KB goes last and is the only buffer that carries the LastBlock flag.
            await port.ProgramBufferAsync(1, CMD_PRG_TYPE.WriteProg | CMD_PRG_TYPE.LastBlock, (uint)((first64KB.Length + 3) & ~3));
            #endregion

            #region reboot
            // Waits three seconds, reopens the port, then asks the unit to reset.
            await Task.Delay(3000);
            await port.Reopen();
            Console.WriteLine("Rebooting unit...");
            await port.ResetAsync();
            #endregion
        }

        public static void PackPdInFw([NotNull] FirmwareFile fw, [NotNull] ProdDataType2 pd)
        {
            if (fw == null) throw new ArgumentNullException(nameof(fw));
            if (pd == null) throw new ArgumentNullException(nameof(pd));
            UpdateCrc(pd);
            if (!CheckCrc(pd))
            {
                throw new Exception("CRC in pd invalid");
            }

            var bytes = fw.Data;
            byte[] newPdBytes = new byte[128];
            pd.Segment.CopyTo(newPdBytes);
            newPdBytes.CopyTo(bytes, 68);
        }

        private static bool CheckCrc(ProdDataType2 prodData)
        {
            uint crc32 = Crc32ProdData(prodData);
            return crc32 == prodData.crc32;
        }

        private static void UpdateCrc(ProdDataType2 prodData)
        {
            uint crc32 = Crc32ProdData(prodData);
            prodData.crc32 = crc32;
        }

        private static uint Crc32ProdData(ProdDataType2 prodData)
        {
            var crcTable = new uint[]{0,498536548,997073096,651767980,1994146192,1802195444,1303535960,1342533948,3988292384,4027552580,3604390888,3412177804,2607071920,2262029012,2685067896,3183342108};
            var data = prodData.Segment.Span;

            var crc = UInt32.MaxValue;
            // Table-driven CRC-32 taking four bits per step over every segment byte except the
            // final four; it starts from all ones and is inverted at the end.
            for (int ic = 0; ic < (data.Length - 4); ic++)
            {
                var index = crc ^ data[ic];
                crc = (uint)(crcTable[index & 0x0f] ^ (crc >> 4));
                // Shift binds tighter than XOR, so this mixes in the byte's upper nibble: crc ^
                // (data[ic] >> 4).
                index = crc ^ (uint)data[ic] >> 4;
                crc = (uint)(crcTable[index & 0x0f] ^ (crc >> 4));
            }
            crc ^= UInt32.MaxValue;

            return crc;
        }
    }
}
