/*
 * Parses a decrypted MBD part into flash blocks and writes blocks back in the same layout. Each
 * block is a 16-byte MbdFlashBlockHeader followed by data; bp_size counts both, and a CRC32 covers
 * everything after the first four bytes. SplitIntoBlocks checks sizes and CRCs while reading, and
 * CombineBlocks recomputes the CRCs and re-splits its own output as a check.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices;
using static Util.CRC;

namespace ELROLIA.Common.Firmware
{
    public class MbdFlashBlock
    {
        /// <summary>
        /// Data must be exactly bp_size minus the 16 header bytes; for example, a bp_size of 272
        /// needs 256 bytes.
        /// </summary>
        public MbdFlashBlock(MbdFlashBlockHeader header, byte[] data)
        {
            if (data.Length != header.bp_size - 16)
            {
                throw new ArgumentException(null, nameof(data));
            }
            Header = header;
            FirmwareData = data;
        }

        public uint StartAddress => this.Header.start_address;

        public MbdFlashBlockHeader Header { get; }

        public Memory<byte> FirmwareData { get; }

        public uint Length => (uint)this.FirmwareData.Length;

        /// <summary>
        /// Reads blocks back to back until the input is used up. A trailing piece shorter than 16
        /// bytes, a size past the end or a CRC mismatch throws FormatException. Each block's data
        /// is copied out of the input.
        /// </summary>
        public static List<MbdFlashBlock> SplitIntoBlocks(byte[] decryptedFirmwarePart)
        {
            var ret = new List<MbdFlashBlock>();

            var ros = (ReadOnlySpan<byte>)decryptedFirmwarePart;
            while (ros.Length > 0)
            {
                if (ros.Length < 16)
                {
                    throw new FormatException();
                }
                var blockHeader = MemoryMarshal.Read<MbdFlashBlockHeader>(ros[..16]);
                if (blockHeader.bp_size > ros.Length)
                {
                    throw new FormatException();
                }
                var crc = ros.Slice(4, blockHeader.bp_size - 4).CRC32();
                if (crc != blockHeader.crc)
                {
                    throw new FormatException();
                }
                ret.Add(new MbdFlashBlock(blockHeader, ros.Slice(16, blockHeader.bp_size - 16).ToArray()));
                ros = ros[blockHeader.bp_size..];
            }

            return ret;
        }

        /// <summary>
        /// Writes blocks in list order, not address order, each as header then data, so the total
        /// is 16 bytes per block plus all data lengths.
        /// </summary>
        public static byte[] CombineBlocks(List<MbdFlashBlock> blocks)
        {
            var startAddress = blocks.Min(b => b.StartAddress);
            var endAddress = blocks.Max(b => b.StartAddress + b.Length);
            var totalFirmwareLength = blocks.Sum(b => (long)b.Length);
            var totalLength = 16 * blocks.Count + totalFirmwareLength;
            var buffer = new byte[totalLength];
            var bufferAsSpan = buffer.AsSpan();
            foreach (var block in blocks)
            {
                var blockHeader = block.Header;
                // Slicing to bp_size throws early if the remaining buffer is too short for this
                // block.
                _ = bufferAsSpan[..blockHeader.bp_size];
                // The byte view aliases the local header copy, so once crc is updated it shows the
                // new value and is copied over the header again.
                var blockHeaderAsReadonlyBytes = MemoryMarshal.AsBytes(new ReadOnlySpan<MbdFlashBlockHeader>(in blockHeader));
                blockHeaderAsReadonlyBytes.CopyTo(bufferAsSpan);
                block.FirmwareData.Span.CopyTo(bufferAsSpan[16..]);
                var crcNew = bufferAsSpan.Slice(4, blockHeader.bp_size - 4).CRC32();
                blockHeader.crc = crcNew;
                blockHeaderAsReadonlyBytes.CopyTo(bufferAsSpan);
                bufferAsSpan = bufferAsSpan[blockHeader.bp_size..];
            }

            // Re-splitting makes any size or CRC inconsistency throw before the buffer is
            // returned.
            var testSplit = SplitIntoBlocks(buffer);
            return buffer;
        }
    }
}
