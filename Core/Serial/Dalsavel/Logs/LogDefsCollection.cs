/*
 * Turns raw log flash sectors into LogMessage objects. ReadLogs asks the device for the log flash
 * layout, fetches sectors newest first, and streams what ParseSectorLogs extracts from each one,
 * numbering the messages in the order they are yielded. When a DsgOutput is given, each record's
 * definition is looked up by event id, and its header and payload are decoded into a structured
 * member.
 */
using System;
using System.Collections.Generic;
using Serial.Dalsavel.Logs;
using Serial.Properties;
using System.Threading;
using System.Linq;
using Serial.Data.Dsg;
using Util;
using Protos.Dsg;
using Serial.Data.Structs.Dynamic;

namespace Serial.Dalsavel.Logs
{
    public class LogDefsCollection
    {
        private readonly DsgOutput _dsg;

        public LogDefsCollection(DsgOutput dsg = null)
        {
            _dsg = dsg;
        }

        public IEnumerable<LogMessage> ParseSectorLogs(byte[] sector)
        {
            var logMessages = new List<LogMessage>();

            // A first word with all bits set marks an erased sector, which holds no records.
            if (sector.GetUInt32(0) == uint.MaxValue)
            {
                return logMessages;
            }

            // Records start at byte 8 and each takes 10 plus dataLen bytes: a 2-byte event id,
            // length, cpu, 4-byte tick, payload and 2-byte CRC. For example, dataLen 4 at offset 8
            // puts the CRC at 20 and the next record at 22.
            for (var i = 8; i < sector.Length - 4;)
            {
                ushort eventId = sector.GetUInt16(i);

                // An id of 0 or 0xFFFF ends the sector's records.
                if (eventId is 0 or ushort.MaxValue)
                {
                    break;
                }

                var dataLen = sector[i + 2];
                var cpu = sector[i + 3];

                if (i + 10 + dataLen > sector.Length)
                {
                    // Before the first good record, a record that overruns the sector or fails its
                    // CRC moves the scan one byte forward to look for a valid start; after a good
                    // record, the rest of the sector is dropped.
                    if (logMessages.Any())
                    {
                        break;
                    }

                    i++;
                    continue;
                }

                var cpuTick = sector.GetUInt32(i + 4);
                var data = sector[(i + 8)..(i + 8 + dataLen)];
                var logCrc = sector.GetUInt16((i + 8) + dataLen);

                // The CRC covers the 8-byte header and the payload, but not the stored CRC itself.
                var crc = sector[i..(i + 8 + dataLen)].CRC16();

                if (logCrc != crc)
                {
                    Console.WriteLine($"Corrupt log msg at {i}!");
                    if (logMessages.Any())
                    {
                        break;
                    }

                    i++;
                    continue;
                }

                var logDef = _dsg?.LogMsgs.FirstOrDefault(d => d.CmdId == eventId);

                CompoundMember str = null;

                if (logDef?.Args != null)
                {
                    if (_dsg != null)
                    {
                        var headerAndData = sector[i..(i + dataLen + 8)];

                        // Args must describe the header and payload together; on a size mismatch
                        // the message is still kept, but with no decoded struct.
                        if (logDef.Args.BitSize != headerAndData.Length * 8)
                        {
                            Console.WriteLine($"logDef.Args.BitSize: {logDef.Args.BitSize / 8} != {nameof(headerAndData)}.Length: {headerAndData.Length}");
                        }
                        else
                        {
                            str = new CompoundBuilder().Build(_dsg, logDef.Args, headerAndData);
                        }
                    }
                }

                var logMessage = new LogMessage(eventId, cpu, cpuTick, logDef, str, data);
                logMessages.Add(logMessage);

                i += 10 + dataLen;
            }

            return logMessages;
        }

        public async IAsyncEnumerable<LogMessage> ReadLogs(Jab4Simplifier jab, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken ct = default)
        {
            jab.ReadTimeout = TimeSpan.FromSeconds(1);

            var xFlashType = await jab.GetXFlashType();

            var logFlashNumSectors = xFlashType.log_flash_num_sectors;
            var logFlashFirstRawsector = xFlashType.log_flash_first_rawsector;
            var logFlashLatestLogsector = xFlashType.log_flash_latest_logsector;
            // Capped at one less than the number of sectors, so the backward walk never reaches
            // the same sector twice in one pass.
            var latestSectorCount = Math.Min(xFlashType.log_flash_latest_sector_count, xFlashType.log_flash_num_sectors - 1);

            // Set after the flash type query, so only the sector reads below are sent to cpu 3.
            jab.DstCpu = 3;

            var sector = (int)logFlashLatestLogsector;
            var idx = 0;

            while (latestSectorCount > 0)
            {
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }

                Console.WriteLine($"Reading sector {(uint)(sector + logFlashFirstRawsector)}");

                latestSectorCount--;

                // Logical sector numbers are offset by the first raw sector to address the flash.
                var sectorData = await jab.ReadXFlashSector((uint)(sector + logFlashFirstRawsector));

                foreach (var sectorMessage in ParseSectorLogs(sectorData))
                {
                    sectorMessage.SequenceNumber = idx++;
                    yield return sectorMessage;
                }

                // Walks backward from the latest sector and wraps from 0 to the last one; with 8
                // sectors, latest 2 and count 5, the order is 2, 1, 0, 7, 6.
                if ((sector -= 1) < 0)
                {
                    sector = logFlashNumSectors - 1;
                }
            }
        }
    }
}
