/*
 * Holds one decoded log record and renders it as text. Names and messages come from the Logs
 * resources, keyed by the id in four hex digits, and fall back to the log definition or the hex
 * payload. GetLogMessage fills the definition's format string from the decoded struct.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Protos.Dsg;
using Serial.Data.Structs.Dynamic;
using Serial.Properties;
using Util;

namespace Serial.Dalsavel.Logs
{
    public class LogMessage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly byte[] _data;

        public int SequenceNumber { get; set; }

        public ushort ID { get; }

        public string Name => Serial.Properties.Logs.ResourceManager.GetString($"0x{ID:x4}_name") ?? LogDef?.Name;
        public string HexData => _data.Hexlify()!;

        public string Message => Serial.Properties.Logs.ResourceManager.GetString($"0x{ID:x4}_msg") ?? ("0x" + HexData);

        public byte CPU { get; }

        public uint CPUTick { get; }

        /// <summary>
        /// CPU 3 ticks at 55000 per second; other cpus use 62.5 microseconds per tick, so 16000
        /// ticks is 1.0 second.
        /// </summary>
        public double CpuTickSeconds =>
            CPU switch
            {
                1 => CPUTick * 0.0000625,
                2 => CPUTick * 0.0000625,
                3 => CPUTick / 55000.0d,
                _ => CPUTick * 0.0000625
            };

        public LogMsg LogDef { get; }

        public byte[] Data => _data;

        public CompoundMember Struct { get; set; }

        public LogMessage(ushort id, byte cpu, uint cpuTick, LogMsg logDef, CompoundMember @struct, byte[] data)
        {
            ID = id;
            CPU = cpu;
            CPUTick = cpuTick;
            LogDef = logDef;
            Struct = @struct;
            _data = data;
        }

        public string GetLogMessage()
        {
            if (Struct == null)
            {
                return Message;
            }

            // With no decoded struct or no format string, the resource or hex message is returned
            // instead.
            var logDefMsg = LogDef?.FormatStr;

            if (logDefMsg == null)
            {
                return Message;
            }

            // Placeholders are {name} or {name:format}; the text is split on colons, and with more
            // than one colon no format is applied.
            var r = new Regex("{[^{}]*}");

            var members = Struct.Members;

            // Only simple members can fill placeholders; a name not found here makes the lookup
            // throw, and duplicate member names make ToDictionary throw.
            var name2Val = members.OfType<SimpleMember>().ToDictionary(s => s.Name, s => s.Value);

            foreach (Match match in r.Matches(logDefMsg))
            {
                var parts = match.Value[1..^1].Split(":");

                var val = name2Val[parts[0]];

                if (parts.Length == 2)
                {
                    var formatSpecifier = parts[1];
                    // Replace swaps every copy of the placeholder, so repeated placeholders are
                    // all filled at their first match.
                    logDefMsg = logDefMsg.Replace(match.Value, val.ToString(formatSpecifier));
                }
                else
                {
                    logDefMsg = logDefMsg.Replace(match.Value, val.ToString());
                }
            }

            return logDefMsg;
        }

        public override string ToString()
        {
            // Pads the sequence number to two digits and the tick to ten, and left-aligns the
            // message in 30 characters.
            return
                $"[{SequenceNumber:d2}] [cpu={CPU}] [{CPUTick:d10}] [{LogDef?.Name ?? $"0x{ID:x4}"}] {Message,-30} : {_data.Hexlify()}";
        }
    }
}
