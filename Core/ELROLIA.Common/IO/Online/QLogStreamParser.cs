/*
 * Decodes a buffer of 16-byte log records into QLog objects, using the DsgOutput message
 * definitions to find each record's layout and a QLogCache to supply the memory map and format
 * string for each definition. ParseQLogs walks the buffer and hands each record to ParseQLog.
 * ParseQLog splits the event word, looks up the definition and rebuilds an absolute timestamp,
 * then refreshes the QLog with the current Hex setting. The wrap counter carries over between
 * calls, so records must be fed in stream order for their timestamps to come out right.
 */
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using ELROLIA.Common.Protos.PgDsg;

namespace ELROLIA.Common.IO.Online;

public class QLogStreamParser(DsgOutput dsg)
{
    public bool Hex { get; set; }

    private readonly QLogCache _cache = new(dsg);

    /// <summary>
    /// Set from the payload of each event 1 record and kept between calls; every later record adds
    /// this times 262144 to its elapsed count before scaling.
    /// </summary>
    public uint QLogTimerWrapCounter { get; private set; } = 0;

    private readonly DsgOutput _dsg = dsg;

    /// <summary>
    /// Reads the buffer as fixed 16-byte records. A trailing partial record and records with no
    /// known definition are skipped.
    /// </summary>
    public List<QLog> ParseQLogs(byte[] qLogsBytes)
    {
        var ret = new List<QLog>(qLogsBytes.Length / 16);
        var idx = 0;
        while (idx < qLogsBytes.Length)
        {
            byte[] logFullData = qLogsBytes[idx..Math.Min(idx + 16, qLogsBytes.Length)];
            idx += 16;
            var log = ParseQLog(logFullData);
            if (log != null)
            {
                ret.Add(log);
            }
        }
        return ret;
    }

    public QLog? ParseQLog(byte[] logFullData)
    {
        if (logFullData.Length != 16) return null;

        var timestamp = ByteArrayExtensions.GetUInt32(logFullData, 0);
        var eventId = ByteArrayExtensions.GetUInt16(logFullData, 4);

        // The top 4 bits give the channel, counted from 1 (1 to 16); the low 12 bits are the event
        // id used to find the definition.
        var channel = (eventId >> 12) + 1;
        eventId = (ushort)(eventId & 0b0000_1111_1111_1111);

        var logDef = _dsg.QlogMsgs.FirstOrDefault(d => d.CmdId == eventId);
        if (logDef == null) return null;
        var (memmap, format) = _cache.GetFormatForLog(logDef);

        // Store QLog timestamps
        if (eventId == 1)
        {
            // Reached only when a definition for event 1 exists, because unknown ids return above,
            // and placed before the timestamp math so this record already uses the new counter.
            var time = ByteArrayExtensions.GetUInt32(logFullData, 8);
            QLogTimerWrapCounter = time;
        }

        // The low 13 bits are a fraction (0 to 8191), bit 13 flags a truncated count and the bits
        // above it hold the elapsed count. Example: fraction 1000 with 5 above bit 12 sets the
        // flag and gives elapsed 2, bumped to 3 because 1000 < 3000; with counter 0 this is 3/1000
        // + 1000/6000000, about 0.00317 s.
        var microsecondFraction = (ushort)(timestamp & 0b0001_1111_1111_1111);
        var remainingSeconds = timestamp >> 13;
        var truncatedSeconds = (remainingSeconds & 0b1) != 0;
        var elapsedSeconds = remainingSeconds >> 1;

        if (truncatedSeconds && (microsecondFraction < 3000))
        {
            elapsedSeconds += 1;
        }

        var absoluteSeconds = (double)(elapsedSeconds + (QLogTimerWrapCounter * 262144Lu)) / 1000 + (double)microsecondFraction / 6000000;
        // Clamps results beyond TimeSpan's range, on which FromSeconds would throw.
        var truncatedDT = absoluteSeconds > TimeSpan.MaxValue.TotalSeconds ? TimeSpan.MaxValue : TimeSpan.FromSeconds(absoluteSeconds);

        var ret = new QLog(logDef, channel, eventId, truncatedDT, microsecondFraction, logFullData)
        {
            FormatString = format,
            Level = logDef.Level,
            MemoryMap = memmap
        };
        ret.Refresh(Hex);
        return ret;
    }
}
