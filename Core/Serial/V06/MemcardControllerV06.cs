/*
 * Reads and erases the log area of a memory card's external flash over a serial port.
 * GetXFlashType asks the card for its flash geometry and log-ring state and caches the answer in
 * _xFlashType; EraseSector, ReadXFlashSector and EraseLogs query it first when the cache is still
 * empty. ReadLogSectors walks the ring backwards from the newest sector. ReadLogs parses each
 * sector into messages and returns them oldest first, numbered from zero.
 */
using Protos.Dsg;
using Serial.Data.Dsg;
using Serial.Data.Garvevex;
using Serial.Dalsavel.Logs;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Util;

namespace Serial.V06
{
    public class MemcardControllerV06
    {
        public SimplifierPort2 Port => _port;


        /// <summary>
        /// Supplies the definitions that ReadLogs uses to parse the raw sector bytes into messages.
        /// </summary>
        public DsgOutput DsgOutput { get; set; }
        public MemcardControllerV06(SimplifierPort2 port)
        {
            this._port = port ?? throw new ArgumentNullException(nameof(port));
        }
        /// <summary>
        /// Stays null until the first GetXFlashType call, and is replaced on every later call. Only
        /// GetXFlashType updates it, so erasing sectors does not change the cached ring state.
        /// </summary>
        private CynotoAnswerSSP_XFlashGetType_Data? _xFlashType = null;
        public async Task<CynotoAnswerSSP_XFlashGetType_Data> GetXFlashType()
        {

            var ret = await this.Port.MemcardCmd<CynotoAnswerSSP_XFlashGetType>(new CynotoRequestSSP_XFlashGetType());
            // Caches the answer and returns the same data.
            return _xFlashType = ret.Data;

        }

        public async Task<CynotoAnswerProbe_Data> Probe()
        {
            var ret = await this.Port.MemcardCmd<CynotoAnswerProbe>(new CynotoRequestProbe());
            return ret.Data;
        }


        public async Task EraseLogs()
        {
            if (_xFlashType == null)
                await this.GetXFlashType();
            // The log area runs over consecutive raw sectors; with a first raw sector of 100 and 8
            // sectors, the last one is 107.
            var firstLogSector = _xFlashType.log_flash_first_rawsector;

            var lastLogSector = firstLogSector + _xFlashType.log_flash_num_sectors - 1;

            var sec1before = await this.ReadXFlashSector(1);

            await this.EraseSector(firstLogSector);
            await this.EraseSector(lastLogSector);

            // After the first and last log sectors are erased, a reset command asks the card to
            // restart in its bootloader.
            await this.Port.MemcardCmd<CynotoAnswerReset>(new CynotoRequestReset()
            {
                Data =
                {
                    reset_magic = RESET_MAGIC_TYPE.RESTART_IN_BOOTLOADER,
                    magic = 0x55AA5AA5
                }
            });
        }



        public async Task EraseSector(int sector)
        {
            if (_xFlashType == null)
                await this.GetXFlashType();

            // Converts a raw sector index to a byte address; with 4096-byte sectors, sector 3
            // starts at 12288.
            var extFlashAddress = _xFlashType.xmem_sector_size * sector;

            // Erasing takes longer than a normal reply, so the read timeout is raised to 10
            // seconds for this command and set back to 0.5 seconds afterwards.
            this.Port.ReadTimeout = TimeSpan.FromSeconds(10);
            try
            {
                var cmd = new CynotoRequestSSP_XFlashEraseSector()
                {
                    Data =
                    {
                        xf_addr = (uint)extFlashAddress,
                        nr_of_sect =1,
                        flags = 0
                    }
                };
                var reply = await this.Port.MemcardCmd<CynotoAnswerSSP_XFlashEraseSector>(cmd);
            }
            catch (SerialGotNOKException)
            {
            }
            this.Port.ReadTimeout = TimeSpan.FromSeconds(0.5);
        }

        public async Task<FlashLogSector> ReadXFlashSector(uint flashSectorIndex)
        {
            if (_xFlashType == null)
                await this.GetXFlashType();
            // Read XFlash sector.
            var sectorSize = _xFlashType.xmem_sector_size;
            var cmd = new CynotoRequestSSP_XFlashRead()
            {
                Data =
                {
                    xf_addr = sectorSize * flashSectorIndex,
                    read_len = sectorSize
                }
            };
            // Log sectors form a ring, so the sequence number adds whole wraps of the ring count
            // to the sector index within the log area. Example: 8 sectors and a latest count of 21 give 16 plus the
            // index; index 7 gives 23, which is above 21, so it drops one wrap to 15.
            var sequenceNumber = CalculateSequenceNumber(flashSectorIndex - _xFlashType.log_flash_first_rawsector, _xFlashType.log_flash_latest_sector_count, _xFlashType.log_flash_num_sectors);
            var reply = await this.Port.MemcardCmd<CynotoAnswerSSP_XFlashRead>(cmd);
            // The sector bytes arrive as extended data; without them there is nothing to return.
            if (reply.ExtData == null) throw new CynotoException("Extdata was null!");
            var seqSector = reply.ExtData.GetUInt32(0);
            var seqSector2 = reply.ExtData.GetUInt32(4);
            Console.WriteLine($"{seqSector}");
            // Keeps the ring-based sequence number, the raw sector index and the raw bytes
            // together.
            return new FlashLogSector((int)sequenceNumber, (int)flashSectorIndex, reply.ExtData);
        }

        /// <summary>
        /// The index is relative to the start of the log area. Another example: 8 sectors and a
        /// latest count of 16 turn index 0 into 16 and index 3 into 19, which is above 16 and
        /// becomes 11.
        /// </summary>
        private uint CalculateSequenceNumber(uint flashSectorIndex, uint logFlashLatestSectorCount, ushort logFlashNumSectors)
        {
            var ret = flashSectorIndex + (logFlashLatestSectorCount / logFlashNumSectors) * logFlashNumSectors;
            if (ret > logFlashLatestSectorCount)
            {
                ret -= logFlashNumSectors;
            }
            return ret;
        }

        public async IAsyncEnumerable<FlashLogSector> ReadLogSectors(CancellationToken ct = default)
        {
            var xFlashData = await this.GetXFlashType();
            int nLogSectors = xFlashData.log_flash_num_sectors;
            uint flashFirstSectorIndex = xFlashData.log_flash_first_rawsector;
            var latestSectorIndex = xFlashData.log_flash_latest_logsector;
            // Caps the reads at the ring size, so a ring that has not yet wrapped reads only the
            // sectors written; a count of 3 with 8 sectors reads 3.
            var nSectorsToRead = Math.Min(xFlashData.log_flash_latest_sector_count, xFlashData.log_flash_num_sectors);
            int iSec = latestSectorIndex;
            var latestSectorCount = xFlashData.log_flash_latest_sector_count;
            while (nSectorsToRead-- > 0)
            {
                // Cancellation is checked before each read and simply ends the sequence after the
                // sectors already yielded.
                if (ct.IsCancellationRequested)
                    break;
                var flashSectorIndex = (uint)(iSec + flashFirstSectorIndex);
                var flashLogSector = await this.ReadXFlashSector(flashSectorIndex);
                latestSectorCount -= 1;
                // Steps backwards and wraps from 0 to the last log sector; starting at 1 with 8
                // sectors, the order is 1, 0, 7, 6 and so on.
                iSec -= 1; if (iSec < 0) iSec = nLogSectors - 1;

                yield return flashLogSector;
            }
        }

        public async Task<List<LogMessage>> ReadLogs(CancellationToken ct = default)
        {
            var logdefs = new LogDefsCollection(DsgOutput);
            var xFlashType = await GetXFlashType();
            var ret = new List<LogMessage>();
            await foreach (var sect in ReadLogSectors(ct))
            {
                // Sectors arrive newest first, so each sector's messages are reversed to keep the
                // whole list newest first.
                ret.AddRange(Enumerable.Reverse(logdefs.ParseSectorLogs(sect.Raw)));
            }
            // The list is then turned around to oldest first, which is the order the sequence
            // numbers follow.
            ret.Reverse();
            int n = 0;
            for (var i = 0; i < ret.Count; i++)
            {

                ret[i].SequenceNumber = n++;
            }

            return ret;
        }

        private readonly SimplifierPort2 _port;

    }
}
