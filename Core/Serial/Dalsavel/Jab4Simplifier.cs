/*
 * Drives a JAB4 unit over a serial port: it probes for a responder on CPU 3, erases and reads
 * external flash sectors, and writes configuration images for CPU2 and then CPU1 through
 * bootloader firmware-update commands. The flash methods set DstCpu to 3 and share the cached
 * flash type, which is fetched only while it is still null. FlashConfig changes ReadTimeout and
 * re-enters the bootloader before each of its two updates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NullGuard;

using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Garvevex;

using Util;
using Util.c2;
using Util.Exceptions;
using Util.Logging;

namespace Serial.Dalsavel
{
	public class Jab4Simplifier : Jab4
	{
		private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public Jab4Simplifier(string portName): base(portName){}

		/// <summary>
		///  Check if there is a memory card inserted into the JAB4
		/// </summary>
		public async Task<bool> CheckHasMemoryCard(CancellationToken ct = default)
		{
			var oldTimeout = ReadTimeout;
			// A short timeout makes an absent CPU 3 surface quickly as a TimeoutException instead
			// of a long wait.
			ReadTimeout = TimeSpan.FromSeconds(0.1);
			try
			{
				DstCpu = 3;
				await Probe(3, ct);
				DstCpu = 1;
				return true;
			}
			catch (TimeoutException)
			{
				ReadTimeout = oldTimeout;
				DstCpu = 1;
				return false;
			}
		}

		public async Task EraseFlashSector(uint sector)
		{
			DstCpu = 3;
			if (_xFlashType == null)
				await GetXFlashType();

			// Byte address is sector size times sector index; for example, a sector size of 4096
			// and sector 3 give 0x00003000.
			uint extFlashAddress = _xFlashType!.xmem_sector_size * sector;
			Log.Debug($"Erase flash sector {sector} at address 0x{extFlashAddress:x8}");

			await CmdAsync<CynotoAnswerSSP_XFlashEraseSector>(new CynotoRequestSSP_XFlashEraseSector()
			{
				Data = {
					xf_addr = extFlashAddress,
					nr_of_sect = 1,
					flags = 0,
				}
			});
		}

		public async Task<byte[]> ReadXFlashSector(uint sectorNumber)
		{
			DstCpu = 3;
			if (_xFlashType == null)
				await GetXFlashType();

			// Reads exactly one sector, starting at the same address that EraseFlashSector
			// computes.
			uint size = _xFlashType!.xmem_sector_size;

			var req = new CynotoRequestSSP_XFlashRead
			{
				Data =
				{
					xf_addr = size * sectorNumber,
					read_len = size,
				}
			};
			var reply = await CmdAsync<CynotoAnswerSSP_XFlashRead>(req);
			if (reply.ExtData == null)
				throw new UnexpectedNullException();
			else
				return reply.ExtData;
		}

		/// <summary>
		/// Filled by GetXFlashType and used for the sector size in EraseFlashSector and
		/// ReadXFlashSector.
		/// </summary>
		private CynotoAnswerSSP_XFlashGetType_Data? _xFlashType = null;

		public async Task<CynotoAnswerSSP_XFlashGetType_Data> GetXFlashType()
		{
			CynotoAnswerSSP_XFlashGetType ans = await CmdAsync<CynotoAnswerSSP_XFlashGetType>(new CynotoRequestSSP_XFlashGetType());
			// Updates the cache and returns the same data, so a direct call also refreshes the
			// sector size the other methods use.
			return _xFlashType = ans.Data;
		}


		public async Task FlashConfig(CfgZipV07 compilerData, int nodeIndex, RESET_MAGIC_TYPE resetMagic, CancellationToken ct = default)
		{
			ct.ThrowIfCancellationRequested();

			SrecFile cpu1 = compilerData.GetBinary(nodeIndex, 1);
			SrecFile cpu2 = compilerData.GetBinary(nodeIndex, 2);

			// Only these fixed config start addresses are accepted; any other image is rejected
			// before the bootloader is touched.
			if (cpu1.StartAddress != 0x0803C000)
				throw new CynotoException($"Unknown CPU1 cfg start address 0x{cpu1.StartAddress:x8}");
			if (cpu2.StartAddress != 0x08006000)
				throw new CynotoException($"Unknown CPU2 cfg start address 0x{cpu2.StartAddress:x8}");

			await EnsureInBootLoader(ct);

			ProductDescrTableV01 bblInfo = await GetFirmwareInfo(1, null, ct);

			var msg2 = new CynotoRequestBBLUpdateFirmware
			{
				Header = { ext_address = bblInfo.boot_extbuf_ptr },
				Data =
				{
					cpu = 2,
					flags = BBL_UF_FLAGS.BBL_UF_DONT_VERIFY,
					reset_magic = RESET_MAGIC_TYPE.RESET_PLAIN,
					flash_addr = cpu2.StartAddress,
					length = 8192u,
					pad_val = 0
				},
				ExtData = cpu2.GetBytes()
			};
			// The CRC covers the full 8192-byte region, with the image padded out by pad_val. With
			// pad_val 0, the zero-filled array already holds the padding. An image longer than
			// 8192 bytes makes CopyTo throw.
			byte[] msg2Data = new byte[8192];
			msg2.ExtData.CopyTo(msg2Data, 0);
			if (msg2.Data.pad_val != 0)
				for (int i = msg2.ExtData.Length; i < 8192; i++)
					msg2Data[i] = msg2.Data.pad_val;
			msg2.Data.data_crc = CRC.CRC32(msg2Data);

			Log.Debug("Flashing CPU2 cfg");
			// Writing flash takes longer than normal replies, so the timeout is raised for this
			// command, which is sent up to three times.
			ReadTimeout = TimeSpan.FromSeconds(5);
			CynotoAnswerBBLUpdateFirmware cpu2ans = await CmdAsync<CynotoAnswerBBLUpdateFirmware>(msg2, tries: 3, ct);
			ReadTimeout = TimeSpan.FromSeconds(0.1);
			Log.Debug("CPU2 cfg flash done");

			// The device is put back into the bootloader before the CPU1 update.
			await EnsureInBootLoader(ct);

			var msg1 = new CynotoRequestBBLUpdateFirmware
			{
				Header = { ext_address = bblInfo.boot_extbuf_ptr },
				Data =
				{
					cpu = 0,
					flags = BBL_UF_FLAGS.BBL_UF_NONE,
					reset_magic = resetMagic,
					flash_addr = cpu1.StartAddress,
					length = 16384u,
					pad_val = 0
				},
				ExtData = cpu1.GetBytes()
			};
			byte[] msg1Data = new byte[16384];
			cpu1.GetBytes().CopyTo(msg1Data, 0);
			if (msg1.Data.pad_val != 0)
				for (int i = msg1.ExtData.Length; i < 16384; i++)
					msg1Data[i] = msg1.Data.pad_val;
			msg1.Data.data_crc = CRC.CRC32(msg1Data);
			Log.Debug("Flashing CPU1 cfg");
			// Sent and read directly instead of through CmdAsync, because with resetMagic the
			// device may answer with a reset message rather than an update answer.
			await Port.SendPkt(msg1, ct);

			var response = await Port.ReadAns(ct);
			// Either answer type counts as success; any other reply fails the config write.
			if (response is not CynotoAnswerBBLUpdateFirmware and not CynotoAnswerReset)
				throw new CynotoException($"Failed to program cfg: got invalid reply: {response}");
			Log.Debug("CPU1 done");
		}
	}
}
