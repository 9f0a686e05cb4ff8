using System.Runtime.InteropServices;
using System.Security.Cryptography;
using ELROLIA.Common.IO;
using ELROLIA.Common.Protos.MbdFile;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using Google.Protobuf;
using CRC = Util.CRC;
using static Util.ByteConversions;

namespace ELROLIA.Common.Firmware
{
    /// <summary>
    /// mbd file to process elrolia firmware
    /// </summary>
    public class MbdFile
    {
        /// <summary>
        /// Lowest part type value of the firmware range.
        /// </summary>
        private const int FirmwarePartFirst = 100;
        /// <summary>
        /// Highest part type value of the firmware range.
        /// </summary>
        private const int FirmwarePartLast = 199;
        /// <summary>
        /// Lowest part type value of the extra (non-firmware) range.
        /// </summary>
        private const int ExtraPartFirst = 200;
        /// <summary>
        /// Highest part type value of the extra (non-firmware) range.
        /// </summary>
        private const int ExtraPartLast = 299;

        /// <summary>
        /// Constructor reads from a file.
        /// </summary>
        /// <param name="fileName"></param>
        public MbdFile(string fileName) : this(File.OpenRead(fileName), false)
        {
        }

        /// <summary>
        /// MBD binary part types that are known and used.
        /// </summary>
        private readonly Dictionary<BinaryPart.Types.BinaryPartType, BinaryPart> _parts = [];
        /// <summary>
        /// Constructor reads from existing binary in memory, containing full mbd file.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="leaveOpen"></param>
        public MbdFile(System.IO.Stream stream, bool leaveOpen = false)
        {
            // The whole stream is parsed before any part checks run, so a malformed message fails
            // here rather than midway through validation.
            Mbd = MBD.Parser.ParseFrom(stream);
            if (!leaveOpen)
            {
                stream.Dispose();
            }
            foreach (var binaryPart in Mbd.Parts)
            {
                // Each part type may appear once; the dictionary key enforces this before the
                // switch below, so the "twice" cases there can only fire if that guard changes.
                if (!_parts.TryAdd(binaryPart.BinPartType, binaryPart))
                {
                    throw new FormatException($"Duplicate binary part type {binaryPart.BinPartType}");
                }
                switch (binaryPart.BinPartType)
                {
                    case BinaryPart.Types.BinaryPartType.Bootloader when BootloaderPart != null:
                        throw new FormatException($"Found binary part {binaryPart.BinPartType} twice.");
                    case BinaryPart.Types.BinaryPartType.Bootloader:
                        BootloaderPart = binaryPart;
                        continue;
                    case BinaryPart.Types.BinaryPartType.Firmware00 when MainFirmwarePart != null:
                        throw new FormatException($"Found binary part {binaryPart.BinPartType} twice.");
                    case BinaryPart.Types.BinaryPartType.Firmware00:
                        MainFirmwarePart = binaryPart;
                        continue;
                }
                // Firmware00 is value 100 and is handled above, so the firmware range check starts
                // strictly after it; 101..199 are accepted as upper firmware parts.
                if ((int)binaryPart.BinPartType is > FirmwarePartFirst and <= FirmwarePartLast)
                {
                    continue;
                }
                // Types 200..299 are extra parts; anything outside both ranges and not matched
                // above is rejected.
                if ((int)binaryPart.BinPartType is >= ExtraPartFirst and <= ExtraPartLast)
                {
                    continue;
                }
                throw new FormatException($"Unknown binary part type {binaryPart.BinPartType}");
            }
            // Bootloader and main firmware are a pair: either both are present or neither is,
            // which later merge and decrypt code relies on.
            if ((BootloaderPart == null) != (MainFirmwarePart == null))
            {
                throw new FormatException("Need both bootloader and main firmware if either exists.");
            }
        }

        public MBD Mbd { get; }

        /// <summary>
        /// Part that is extracted from this mbd file or null.
        /// </summary>
        public BinaryPart? BootloaderPart { get; private set; }

        /// <summary>
        /// Part that is extracted from this mbd file or null.
        /// </summary>
        public BinaryPart? MainFirmwarePart { get; private set; }

        /// <summary>
        /// 0x17 when v10.x, 0xb when older (upper fw).
        /// </summary>
        public int TargetCPU => Mbd.TargetCpuId;

        /// <summary>
        /// When flashing this commit hash must not be zero. For exported MBD this hash will be null.
        /// </summary>
        public string CommitHash => Mbd.CommitHash.Hexlify();

        public JTSoftwareID SoftwareID => new(Mbd.SrcMajorId, Mbd.SrcMinorId);

        public JTSoftwareVersion SoftwareVersion => new(SoftwareID, new JTVersion(Mbd.VersionMajor, Mbd.VersionPre, null));

        public bool HasPart(BinaryPart.Types.BinaryPartType part)
        {
            return _parts.ContainsKey(part);
        }

        /// <summary>
        /// Given a hash for the part partType from the bootloader, determine if an update is required.
        /// </summary>
        /// <param name="partType"></param>
        /// <param name="hash"></param>
        /// <returns></returns>
        public bool NeedUpdate(BinaryPart.Types.BinaryPartType partType, ByteString hash)
        {
            if (!_parts.TryGetValue(partType, out var part))
            {
                return false;
            }
            // A part missing from this file never asks for an update, regardless of the hash the
            // device reports.
            return !part.DataHash.Equals(hash);
        }

        /// <summary>
        /// Get data for the upper firmware CPU1, as an array of bytes. 
        /// Only applicable for special single-cpu firmware.
        /// Throws an exception when unable, or more than one upper firmware part found.
        /// </summary>
        /// <returns></returns>
        public byte[] GetUpperFirmwarePart()
        {
            // Same range as the constructor uses, so Firmware00 is excluded and only upper
            // firmware parts are counted.
            var upperParts = _parts
                .Values
                .Where(p => (int)p.BinPartType > FirmwarePartFirst && (int)p.BinPartType <= FirmwarePartLast)
                .OrderBy(p => p.BinPartType)
                .ToList();
            // Only CPU1 in 1-cpu mode
            if (upperParts.Count != 1)
            {
                throw new InvalidOperationException("We expect a single upper part, and only CPU1.");
            }
            BinaryPart? upperPart = upperParts[0];
            // Passing zero bootloader parts marks the image as carrying no bootloader data in
            // front.
            List<byte> buffer = GetBigBootloaderHeader((uint)upperPart.SecretKeyIdx, (uint)upperPart.CtrCounterStart,
                upperPart.Nonce, 0);
            buffer.AddRange(upperPart.Data);
            return buffer.ToArray();
        }

        /// <summary>
        /// Bootloader header used with all BBL parts.
        /// </summary>
        /// <param name="secretKeyIndex"></param>
        /// <param name="ctrCounterStart"></param>
        /// <param name="nonce"></param>
        /// <param name="numBootloaderParts"></param>
        /// <returns></returns>
        public List<byte> GetBigBootloaderHeader(uint secretKeyIndex, uint ctrCounterStart, ByteString nonce, uint numBootloaderParts)
        {
            // The header layout is 4 + 4 + 12 + 4 bytes; a nonce of any other size would shift the
            // part count and break the 24 byte total.
            if (nonce.Length != 12)
            {
                throw new ArgumentException(@"Bad nonce length");
            }
            List<byte> header =
            [
                .. secretKeyIndex.GetBytes(),
                .. ctrCounterStart.GetBytes(),
                .. nonce,
                .. numBootloaderParts.GetBytes(),
            ];
            // Guards the layout if GetBytes ever returns something other than 4 bytes for a uint.
            if (header.Count != 24)
            {
                throw new FormatException("Should be exactly 24 bytes long.");
            }
            return header;
        }

        /// <summary>
        /// Get firmware part, with bootloader header.
        /// </summary>
        /// <param name="bootyInfo"></param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public byte[] GetFirmwareMergedWithBootloader(BootyInfo? bootyInfo = null)
        {
            if (MainFirmwarePart == null)
            {
                throw new InvalidOperationException("PartMainFW is null");
            }
            if (BootloaderPart == null)
            {
                throw new InvalidOperationException("PartBL is null");
            }
            if (!Mbd.CanCombineBlFw)
            {
                throw new InvalidOperationException("MBD does not allow combining BL/FW");
            }
            // These default to the main firmware values and are only replaced when the bootloader
            // is merged in front.
            int ctrStart = MainFirmwarePart.CtrCounterStart;
            byte[] data = MainFirmwarePart.Data.ToByteArray();
            int secretKeyIdx = MainFirmwarePart.SecretKeyIdx;
            ByteString nonce = MainFirmwarePart.Nonce;
            int numBootloaderParts = 0;
            // Need to supply bootloader, or bootloader has wrong version
            if ((bootyInfo == null) || NeedUpdateSmallBootloader(bootyInfo))
            {
                if (BootloaderPart == null)
                {
                    throw new InvalidOperationException("PartBL is null");
                }
                if (BootloaderPart.SecretKeyIdx != secretKeyIdx)
                {
                    throw new InvalidOperationException("Secret key index mismatch.");
                }
                if (!nonce.Equals(BootloaderPart.Nonce))
                {
                    throw new InvalidOperationException("Small/BBL nonce mismatch.");
                }
                // The bootloader must end exactly where main firmware encryption starts, counting
                // one CTR step per 16 byte block; for example, 512 bootloader bytes starting at
                // counter 10 require main firmware to start at 42.
                if (BootloaderPart.Data.Length / 16 + BootloaderPart.CtrCounterStart != ctrStart)
                {
                    throw new InvalidOperationException("Small/BBL counter mismatch.");
                }
                // The merged image is encrypted as one continuous stream, so the header takes the
                // bootloader's starting counter.
                ctrStart = BootloaderPart.CtrCounterStart;
                // Because of the check above, this difference equals the bootloader length in 16
                // byte blocks.
                numBootloaderParts = MainFirmwarePart.CtrCounterStart - BootloaderPart.CtrCounterStart;
                // Merge the data parts of the two data areas (good for CRC failures during flashing)
                data = [.. BootloaderPart.Data, .. data];
            }
            List<byte> buffer = GetBigBootloaderHeader((uint)secretKeyIdx, (uint)ctrStart, nonce, (uint)numBootloaderParts);
            buffer.AddRange(data);
            return [.. buffer];
        }

        /// <summary>
        /// Get main firmware part with bootloader header (no BL here).
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public byte[] GetMainFirmwareWithoutBootloader()
        {
            if (MainFirmwarePart == null)
            {
                throw new InvalidOperationException("PartMainFW is null");
            }
            // Separate images are only built for files that do not allow combining; combinable
            // files must go through GetFirmwareMergedWithBootloader.
            if (Mbd.CanCombineBlFw)
            {
                throw new InvalidOperationException("Should combine BL/FW!");
            }
            int ctrStart = MainFirmwarePart.CtrCounterStart;
            byte[] data = MainFirmwarePart.Data.ToByteArray();
            int secretKeyIdx = MainFirmwarePart.SecretKeyIdx;
            ByteString nonce = MainFirmwarePart.Nonce;
            List<byte> buffer = GetBigBootloaderHeader((uint)secretKeyIdx, (uint)ctrStart, nonce, 0);
            buffer.AddRange(data);
            return [.. buffer];
        }

        /// <summary>
        /// Get bootloader part with BBL header.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public byte[] GetBootloaderData()
        {
            if (Mbd.CanCombineBlFw)
            {
                throw new InvalidOperationException("Should combine BL/FW!");
            }
            if (BootloaderPart == null)
            {
                throw new InvalidOperationException("No bootloader in mbd.");
            }
            int ctrStart = BootloaderPart.CtrCounterStart;
            byte[] data = BootloaderPart.Data.ToByteArray();
            int secretKeyIdx = BootloaderPart.SecretKeyIdx;
            ByteString nonce = BootloaderPart.Nonce;
            // Here the header carries the bootloader block count, unlike the firmware only images,
            // which carry zero.
            uint bootloaderBlocks = (uint)BootloaderPart.Data.Length / 16;
            List<byte> buffer = GetBigBootloaderHeader((uint)secretKeyIdx, (uint)ctrStart, nonce, bootloaderBlocks);
            buffer.AddRange(data);
            return [.. buffer];
        }

        /// <summary>
        /// Checks if the small BL needs an update.
        /// </summary>
        /// <param name="bootyInfo"></param>
        /// <returns></returns>
        public bool NeedUpdateSmallBootloader(BootyInfo bootyInfo)
        {
            if (BootloaderPart == null)
            {
                return false;
            }
            return !BootloaderPart.DataHash.Equals(bootyInfo.BootloaderHash);
        }

        /// <summary>
        /// Checks if the current firmware needs an updated
        /// </summary>
        /// <param name="bootyInfo"></param>
        /// <returns></returns>
        public bool NeedUpdateMainFirmware(BootyInfo bootyInfo)
        {
            if (MainFirmwarePart == null)
            {
                return false;
            }
            return !MainFirmwarePart.DataHash.Equals(bootyInfo.FirmwareHash);
        }

        /// <summary>
        /// Checks if firmware needs an update
        /// </summary>
        /// <param name="bootyInfo"></param>
        /// <returns></returns>
        public bool NeedUpdateUpperFirmware(BootyInfo bootyInfo)
        {
            if (!_parts.ContainsKey(BinaryPart.Types.BinaryPartType.Firmware01))
            {
                return false;
            }
            // Forced update because of a known bug (bad CRC trick) or version numbers don't match.
            return bootyInfo.BootloaderInterface.bl_flags.HasFlag(Dsg.Generated._main.BL_IFACE_FLAGS.BAD_UPPPER_FW_CHECK)
                || NeedUpdate(BinaryPart.Types.BinaryPartType.Firmware01, bootyInfo.FirmwareHash);
        }

        /// <summary>
        /// Get parts other than bootloader and main firmware. Results are sorted by part type value, increasing.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BinaryPart> GetNonFirmwareParts()
        {
            return _parts
                .Values
                .Where(p => (int)p.BinPartType is >= ExtraPartFirst and <= ExtraPartLast).OrderBy(p => p.BinPartType);
        }

        /// <summary>
        /// Bootloader header used with all the extra parts (non-firmware) of the MBD.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public byte[] GetNonFirmwarePartForBigBootloader(BinaryPart part)
        {
            // Only 100..199 is refused here, so bootloader and other non-extra types still pass.
            if ((int)part.BinPartType is >= FirmwarePartFirst and <= FirmwarePartLast)
            {
                throw new ArgumentException("Supposed to be a non-firmware part, but it's a firmware part.");
            }
            List<byte> buffer = [];
            var bigBlHeader = GetBigBootloaderHeader((uint)part.SecretKeyIdx, (uint)part.CtrCounterStart, part.Nonce, 0);
            buffer.AddRange(bigBlHeader);
            buffer.AddRange(part.Data);
            return [.. buffer];
        }

        /// <summary>
        /// Get firmware circle, decrypted.
        /// </summary>
        /// <returns></returns>
        public byte[] GetDecryptedFirmware()
        {
            // The null-forgiving operators assume both parts exist; the constructor guarantees
            // that they come as a pair, but not that either is present.
            var bl = DecryptPart(BootloaderPart!);
            var main = DecryptPart(MainFirmwarePart!);
            var fw1 = Array.Empty<byte>();
            if (HasPart(BinaryPart.Types.BinaryPartType.Firmware01))
            {
                fw1 = DecryptPart(_parts[BinaryPart.Types.BinaryPartType.Firmware01]);
            }
            List<MbdFlashBlock> mbd = MbdFlashBlock.SplitIntoBlocks(bl);
            mbd.AddRange(MbdFlashBlock.SplitIntoBlocks(main));
            mbd.AddRange(MbdFlashBlock.SplitIntoBlocks(fw1));
            // Blocks may leave gaps or come in any order, so the image spans from the lowest start
            // to the highest end.
            uint startAddress = mbd.Min(b => b.StartAddress);
            uint theoreticalLength = mbd.Max(b => b.StartAddress + b.Length) - startAddress;
            byte[] target = new byte[(int)theoreticalLength];
            Memory<byte> targetMemory = target;
            // Gaps stay 0xFF, matching erased flash.
            for (var i = 0; i < theoreticalLength; i++)
            {
                target[i] = 0xff;
            }
            foreach (MbdFlashBlock block in mbd)
            {
                Memory<byte> srcData = block.FirmwareData;
                int targetOffset = (int)(block.StartAddress - startAddress);
                var slice = targetMemory.Slice(targetOffset, (int)(block.StartAddress - startAddress + block.Length) - targetOffset);
                srcData.CopyTo(slice);
            }
            return target;
        }

        /// <summary>
        /// Given data for bootloader, main or fw1 parts from an MBD file, decrypt this data.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        /// <exception cref="FormatException"></exception>
        public static byte[] DecryptPart(BinaryPart part)
        {
            // Only key index zero is handled; any other index is refused before any work is done.
            if (part.SecretKeyIdx != 0)
            {
                throw new NotSupportedException();
            }
            int counter = 0;
            int length = part.Data.Length;
            if ((length % 16) != 0)
            {
                throw new FormatException(@"Must be multiple of 16 bytes.");
            }
            var decrypted = part.Data.ToByteArray();
            // The uint view shares memory with decrypted, so the XOR below changes the returned
            // bytes in place.
            var decryptedUint = MemoryMarshal.Cast<byte, uint>(decrypted.AsSpan());
            var nonce = MemoryMarshal.Cast<byte, uint>(part.Nonce.Span);
            // Cipher input is the counter followed by the three nonce words; only the counter word
            // grows, by one per 16 byte block.
            uint[] expandedKey =
            [
                (uint)part.CtrCounterStart,
                nonce[0],
                nonce[1],
                nonce[2],
            ];
            uint[] output = new uint[4];
            while (length > 0)
            {
                // A fresh copy per block, because CalculateOneBlock changes its input and the
                // counter word must survive to be incremented.
                uint[] expandedKeyOut = expandedKey.ToArray();
                Chaskey.CalculateOneBlock(expandedKeyOut, output);
                for (var i = 0; i < 4; i++)
                {
                    decryptedUint[counter + i] ^= expandedKeyOut[i];
                }
                expandedKey[0]++;
                counter += 4;
                length -= 16;
            }
            // A wrong key, nonce or counter shows up here as a CRC failure rather than as bad data
            // later.
            if (!CheckDecryptedMBDPartCRCs(decrypted))
            {
                throw new FormatException();
            }
            return decrypted;
        }

        /// <summary>
        /// In an mbd circle decrypted, check the CRCs for each segment in its flash memory block header.
        /// </summary>
        /// <param name="decrypted"></param>
        /// <returns></returns>
        public static bool CheckDecryptedMBDPartCRCs(byte[] decrypted)
        {
            ReadOnlySpan<byte> roSpan = decrypted;
            while (roSpan.Length > 0)
            {
                // Less than a full 16 byte header left over counts as corruption.
                if (roSpan.Length < 16)
                {
                    return false;
                }
                var blockHeader = System.Runtime.InteropServices.MemoryMarshal.Read<MbdFlashBlockHeader>(roSpan[..16]);
                if (blockHeader.bp_size > roSpan.Length)
                {
                    return false;
                }
                // The CRC covers the block from byte 4 up to bp_size, so the CRC field itself is
                // skipped.
                if (CRC.CRC32(roSpan[4..blockHeader.bp_size]) != blockHeader.crc)
                {
                    return false;
                }
                // A bp_size of zero would never advance the span.
                roSpan = roSpan[blockHeader.bp_size..];
            }
            return true;
        }
    }
}
