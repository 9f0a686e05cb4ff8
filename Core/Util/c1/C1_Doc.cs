/*
 * Models a text configuration document and renders it as indented text: numbered nodes hold IO
 * entries with pins, memory and logic lines, plus per-node threshold parameters, followed by one
 * system parameter block. SsplogV06_Doc.Write sorts the nodes by NodeNumber and lets each node
 * write its own section. Each node in turn hands off to its IO entries, pins and node parameters,
 * and the system block comes last. UpdateSha1 renders the document, with an optional Target header
 * line, into memory and hashes that text. It then stores the hash string in
 * Parameters.UserMsgpackData, so later Write calls include it; because that field is cleared
 * first, the hash never covers an earlier hash value.
 */
#pragma warning disable 1591, 0612, 3021

using System;
using System.Collections.Generic;
using System.Linq;

namespace Util.c1
{
    public class SsplogV06_Doc
    {
        /// <summary>
        /// Callers add nodes in any order; Write emits them sorted by NodeNumber without reordering
        /// this list.
        /// </summary>
        private readonly List<SsplogV06_Node> _nodes = new List<SsplogV06_Node>();
        private SsplogV06_Parameters _parameters = new SsplogV06_Parameters();

        public List<SsplogV06_Node> Nodes => _nodes;
        /// <summary>
        /// Rejecting null lets Write and UpdateSha1 call Parameters without a null check.
        /// </summary>
        public SsplogV06_Parameters Parameters { get => _parameters; set => _parameters = value ?? throw new ArgumentNullException(nameof(value)); }

        /// <summary>
        /// When not default, UpdateSha1 puts a "# Target:" line in front of the hashed text; Write
        /// never emits that line, so the hash covers one line more than Write output.
        /// </summary>
        public Protos.GarviZa.ProjectTarget Target { get; set; }

        /// <summary>
        /// Holds the value last computed by UpdateSha1; nothing else assigns it.
        /// </summary>
        public Sha1 Sha1 { get; private set; }

        /// <summary>
        /// Output order is the header line, nodes by ascending NodeNumber, then the system block.
        /// </summary>
        public void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            w.WriteLine("alternative 1:");

            // OrderBy is stable, so nodes sharing a NodeNumber keep their list order.
            foreach (var node in Nodes.OrderBy(n => n.NodeNumber))
            {
                node.Write(w);
            }

            Parameters.Write(w);

            // The flush pushes the StreamWriter's buffer into the MemoryStream that UpdateSha1
            // hashes; without it the hash could see no bytes.
            w.Flush();
        }

        /// <summary>
        /// Clearing the field before rendering keeps any earlier hash out of the hashed text, so
        /// repeated calls hash the same lines.
        /// </summary>
        public Sha1 UpdateSha1()
        {
            // on the second iteration USER_MSGPACK_DATA != null
            Parameters.UserMsgpackData = null;

            using (var ms = new System.IO.MemoryStream())
            using (var sw = new System.IO.StreamWriter(ms))
            {
                if (Target != default)
                    sw.WriteLine($"# Target: {Target}");
                    
                Write(sw);

                // The writer leaves the stream position at the end, so the stream must be rewound
                // before its bytes are read.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                Sha1 = Util.Sha1.CalculateSha1(ms);
                // This is stored after hashing, so the next Write output has one more line,
                // user_msgpack_data, than the text that was hashed.
                Parameters.UserMsgpackData = Sha1.ToString();

                return Sha1;
            }
        }
    }

    /// <summary>
    /// System-wide timing and bus values, written as the last block of the document.
    /// </summary>
    public class SsplogV06_Parameters
    {
        public int SlotTime16KHzTicks { get; set; }
        public int RadioTimeoutLongFrames { get; set; }
        public int RadioTimeoutShortFrames { get; set; }
        public int CanInterval16KHzTicks { get; set; }
        public int CanBaudKBit { get; set; }
        public int OssdLow16KHzTicks { get; set; }
        public string UserMsgpackData { get; set; }

        /// <summary>
        /// Each value is right-aligned to width 4, and each tick count is also shown in ms as ticks
        /// / 16. For example, SlotTime16KHzTicks = 40 gives "  40   # 16kHz ticks = 2.5 ms", and 1
        /// tick gives 0.0625 ms (up to four decimals, in the current culture's number format).
        /// </summary>
        public void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            w.WriteLine("    system:");
            w.WriteLine($"        radio_timeout_long  = {RadioTimeoutLongFrames,4}   # frames");
            w.WriteLine($"        radio_timeout_short = {RadioTimeoutShortFrames,4}   # frames");
            w.WriteLine($"        slot_time           = {SlotTime16KHzTicks,4}   # 16kHz ticks = {(SlotTime16KHzTicks * 1.0 / 16):0.####} ms");
            w.WriteLine($"        can_baudrate        = {CanBaudKBit,4}   # kBit");
            w.WriteLine($"        can_interval        = {CanInterval16KHzTicks,4}   # 16kHz ticks = {(CanInterval16KHzTicks * 1.0 / 16):0.####} ms");
            w.WriteLine($"        ossd_low            = {OssdLow16KHzTicks,4}   # 16kHz ticks = {(OssdLow16KHzTicks * 1.0 / 16):0.####} ms");
            // A null value omits the line, which is how UpdateSha1 keeps it out of the hashed
            // text.
            if (UserMsgpackData != null)
                w.WriteLine("        user_msgpack_data   = \"" + UserMsgpackData + "\"");
        }

    }

    /// <summary>
    /// One "node N:" section; its list properties are exposed directly for callers to fill.
    /// </summary>
    public class SsplogV06_Node
    {
        private readonly List<SsplogV06_IO> _io = new List<SsplogV06_IO>();
        private readonly List<string> _memory = new List<string>();
        private readonly List<string> _logic = new List<string>();
        private SsplogV06_NodeParams _parameters = new SsplogV06_NodeParams();

        public int NodeNumber { get; set; }

        public List<SsplogV06_IO> IO => _io;
        public List<string> Memories => _memory;
        public List<string> Logic => _logic;
        public SsplogV06_NodeParams Parameters { get => _parameters; set => _parameters = value ?? throw new ArgumentNullException(nameof(value)); }

        /// <summary>
        /// The io, memory and logic headings appear only when their lists are non-empty;
        /// node_parameters is always written.
        /// </summary>
        public void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            w.WriteLine($"    node {NodeNumber}:");

            if (IO.Any())
            {
                w.WriteLine("        io:");
                foreach (var io in IO)
                {
                    io.Write(w);
                }
            }

            if (Memories.Any())
            {
                w.WriteLine("        memory:");
                foreach (var mem in Memories)
                {
                    // Each entry is compared by string value with the final entry; entries not
                    // equal to it get a trailing comma, so ["a","b"] writes "a," then "b".
                    if (mem != Memories.Last())
                        w.WriteLine("            " + mem + ",");
                    else
                        w.WriteLine("            " + mem);
                }
            }

            if (Logic.Any())
            {
                w.WriteLine("        logic:");

                foreach (var l in Logic)
                {
                    w.WriteLine("            " + l);
                }
            }

            Parameters.Write(w);
        }
    }

    /// <summary>
    /// Percent thresholds with defaults 20/80/50/70, each written with a "%" suffix.
    /// </summary>
    public class SsplogV06_NodeParams
    {
        public int ThresholdLow { get; set; } = 20;
        public int ThresholdHigh { get; set; } = 80;
        public int WindowThresholdLow { get; set; } = 50;
        public int WindowThresholdHigh { get; set; } = 70;

        internal void Write(System.IO.TextWriter w)
        {
            w.WriteLine("        node_parameters:");
            w.WriteLine($"            threshold_low      = {ThresholdLow}%");
            w.WriteLine($"            threshold_high     = {ThresholdHigh}%");
            w.WriteLine($"            threshold_win_low  = {WindowThresholdLow}%");
            w.WriteLine($"            threshold_win_high = {WindowThresholdHigh}%");
        }
    }

    /// <summary>
    /// Base for io entries; the Pins setter rejects null, so the Write overrides can enumerate Pins
    /// directly.
    /// </summary>
    public abstract class SsplogV06_IO
    {
        private List<SsplogV06_Pin> _pins = new List<SsplogV06_Pin>();

        public string Name { get; set; }

        public List<SsplogV06_Pin> Pins
        {
            get => _pins;
            set => _pins = value ?? throw new ArgumentNullException(nameof(value));
        }

        public abstract void Write(System.IO.TextWriter w);
    }

    /// <summary>
    /// The header joins the pin numbers with commas; pins 3 and 4 give "input X @ 3,4:". Flags and
    /// durations follow, then a block for each pin.
    /// </summary>
    public class SsplogV06_Input : SsplogV06_IO
    {
        public bool Safe { get; set; } = true;
        public bool StartupTest { get; set; } = false;
        public int DebounceOn { get; set; } = 0;
        public int DebounceOff { get; set; } = 0;
        public int ReqAllZero { get; set; } = 0;
        public int MaxDiff { get; set; } = 0;

        public override void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            string pinList = string.Join(",", Pins.Select(p => p.PinNumber));

            w.WriteLine($"            input {Name} @ {pinList}:");
            // bool.ToString gives "True"/"False"; ToLower turns these into "true"/"false".
            w.WriteLine("                safe = " + Safe.ToString().ToLower());
            w.WriteLine("                startup_test = " + StartupTest.ToString().ToLower());
            w.WriteLine($"                debounce_on = {DebounceOn}ms");
            w.WriteLine($"                debounce_off = {DebounceOff}ms");
            w.WriteLine($"                req_all_zero = {ReqAllZero}ms");
            w.WriteLine($"                max_diff = {MaxDiff}ms");

            foreach (var p in Pins)
            {
                p.Write(w);
            }
        }
    }

    /// <summary>
    /// Lists its pin numbers only in the header; unlike input and output, it writes no per-pin
    /// blocks.
    /// </summary>
    public class SsplogV06_ComboIO : SsplogV06_IO
    {
        public bool Safe { get; set; } = true;
        public bool StartupTest { get; set; } = false;
        public int DebounceOn { get; set; } = 0;
        public int DebounceOff { get; set; } = 0;

        public override void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            string pinList = string.Join(",", Pins.Select(p => p.PinNumber));

            w.WriteLine($"            combo_io {Name} @ {pinList}:");
            w.WriteLine("                safe = " + Safe.ToString().ToLower());
            w.WriteLine("                startup_test = " + StartupTest.ToString().ToLower());
            w.WriteLine($"                debounce_on = {DebounceOn}ms");
            w.WriteLine($"                debounce_off = {DebounceOff}ms");
        }
    }

    public class SsplogV06_Output : SsplogV06_IO
    {
        public bool IgnoreXPulseError { get; set; }

        public override void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            string pinList = string.Join(",", Pins.Select(p => p.PinNumber));

            w.WriteLine($"            output {Name} @ {pinList}:");
            // The flag line appears only when true; false leaves it out instead of writing
            // "false".
            if (IgnoreXPulseError)
            {
                w.WriteLine("                ignore_xpulse_error = true");
            }
            foreach (var p in Pins)
            {
                p.Write(w);
            }
        }
    }

    public class SsplogV06_Pin
    {
        public int PinNumber { get; set; }
        public string OnSignal { get; set; }
        public string OffSignal { get; set; }
        public int HighMv { get; set; } = 0;
        public int LowMv { get; set; } = 0;

        /// <summary>
        /// Voltage lines are written only when both values are positive and HighMv &gt; LowMv. For
        /// example, 3000/1000 is written, but 24000/0 or the 0/0 defaults are not.
        /// </summary>
        private bool UseSpecialVoltage => HighMv > 0 && LowMv > 0 && HighMv > LowMv;

        public void Write(System.IO.TextWriter w)
        {
            if (w == null) throw new ArgumentNullException(nameof(w));

            w.WriteLine($"                pin {PinNumber}:");
            // The on line is always written, even when OnSignal is null, in which case it ends
            // after "= ".
            w.WriteLine("                    on = " + OnSignal);
            // The off line is skipped when OffSignal is null or empty.
            if (!String.IsNullOrEmpty(OffSignal))
            {
                w.WriteLine("                    off = " + OffSignal);
            }
            if (UseSpecialVoltage)
            {
                w.WriteLine($"                    high = {HighMv}mV");
                w.WriteLine($"                    low = {LowMv}mV");
            }
        }
    }

}
