/*
 * Holds one log entry from a CPU: its definition, raw payload bytes and timestamps, and builds a
 * display message from them. Refresh needs MemoryMap and FormatString set first. It decodes the
 * payload through the memory map into child display values, in hex or decimal, and puts them into
 * the format string, followed by MessageTextPost. The proto log level maps onto
 * Microsoft.Extensions.Logging levels, and unlisted values become Information.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Protos.PgDsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.IO.Online;

public class QLog : BasicReactiveObject
{
    public QLogMsg? LogDef { get; }
    
    public ushort ID            { get; }
    public int    CPU           { get; }
    public int    FTickIndex    { get; }
    public int    Timestamp6MHz { get; } // based on standard 6MHz tick
    
    public string? Name => LogDef?.Name;

    private string? _formattedMessage;
    public  string? FormattedMessage
    {
        get => _formattedMessage;
        set => this.RaiseAndSetIfChanged(ref _formattedMessage, value);
    }
    
    public byte[] Underlying { get; }
    public string RawHex => Underlying.Hexlify();
    
    public string? MessageTextPost { get; set; }
    public string? FormatString    { get; set; }

    public string TimeStampText => TimeStamp.TotalMilliseconds.ToString("F4") + " ms";
    public TimeSpan TimeStamp   { get; }
    
    public DateTime TimeStampPC      { get; set; }
    /// <summary>
    /// Formats TimeStampPC as stored, with no time-zone conversion, e.g. 09:05:03.042.
    /// </summary>
    public string   TimeStampUtcText => $"{TimeStampPC.Hour:d2}:{TimeStampPC.Minute:d2}:{TimeStampPC.Second:d2}.{TimeStampPC.Millisecond:d3}";
    
    public ELROLIA.Common.Protos.PgDsg.LogLevel Level { get; set; }
    public Microsoft.Extensions.Logging.LogLevel LoggingLevel => Level switch {
                                                                                 ELROLIA.Common.Protos.PgDsg.LogLevel.Trace    => Microsoft.Extensions.Logging.LogLevel.Trace,
                                                                                 ELROLIA.Common.Protos.PgDsg.LogLevel.Debug    => Microsoft.Extensions.Logging.LogLevel.Debug,
                                                                                 ELROLIA.Common.Protos.PgDsg.LogLevel.Info     => Microsoft.Extensions.Logging.LogLevel.Information,
                                                                                 ELROLIA.Common.Protos.PgDsg.LogLevel.Warning  => Microsoft.Extensions.Logging.LogLevel.Warning,
                                                                                 ELROLIA.Common.Protos.PgDsg.LogLevel.Error    => Microsoft.Extensions.Logging.LogLevel.Error,
                                                                                 ELROLIA.Common.Protos.PgDsg.LogLevel.Critical => Microsoft.Extensions.Logging.LogLevel.Critical,
                                                                                 _                                          => Microsoft.Extensions.Logging.LogLevel.Information
                                                                             };
    
    public DsgMemoryMap? MemoryMap { get; set; }
    
    public QLog(QLogMsg? logDef, int cpu, ushort id, TimeSpan qLogTimeStamp, ushort highRes6MHz, byte[] underlying)
    {
        LogDef        = logDef;
        CPU           = cpu;
        ID            = id;
        TimeStamp     = qLogTimeStamp;
        Timestamp6MHz = highRes6MHz;
        Underlying    = underlying;
        
        // Integer division puts 375 ticks of the 6 MHz stamp into each index step, e.g. 1000 gives
        // 2.
        FTickIndex = Timestamp6MHz / 375;
    }
    
    public void Refresh(bool hex)
    {
        // Without both a memory map and a format string, the message stays as it was, which may be
        // null.
        if (MemoryMap is null || FormatString is null)
            return;

        // The map must not need more bytes than the payload holds. Otherwise an error text with
        // the raw hex replaces the message.
        if (MemoryMap.Size > Underlying.Length) {
            FormattedMessage = $"(MemmapRead) Too small underlying: {MemoryMap.Size} > {Underlying.Length}! {MemoryMap.MemberName}. Raw: {Underlying.Hexlify()}";
            return;
        }
        
        var dftType = hex ? FormatType.Hex : FormatType.Decimal;
        // Only the first Size bytes are decoded, and any further payload bytes are ignored.
        MemoryMap.UpdateDisplayValueAll(Underlying.AsSpan()[..MemoryMap.Size], dftType);
        
        try {
            // The children's display values fill placeholders {0}, {1}, and so on, in child order.
            FormattedMessage = String.Format(FormatString
                                           , MemoryMap.Children.Select(c => (object)c.DisplayValue).ToArray())
                             + MessageTextPost;
        } catch (System.FormatException) {
            // A malformed placeholder, or an index beyond the child count, throws FormatException.
            // The fallback shows the format string and the comma-joined values instead.
            FormattedMessage = "(MemmapRead) Failed to format log message: " + FormatString + ", " + String.Join(",", MemoryMap.Children.Select(c => c.DisplayValue)) + MessageTextPost;
        }
    }
}
