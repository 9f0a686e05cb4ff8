/*
 * Reads a zip of compiled configuration fully into memory and exposes it by alternative and node.
 * The constructor buffers the input, then parses consecutively numbered spec entries with
 * CfgZipV06Alternative; each unpacks a MessagePack list whose last element is a header dictionary
 * and whose earlier elements describe nodes with their signal and memory definitions. The
 * top-level SHA-1, SSPLOG hash, header and node list are all taken from the first alternative.
 * GetCfgBinaries and GetConfiguration then read per-node CPU1/CPU2 entries from the same archive,
 * which works only until Dispose closes the buffer.
 */
using MsgPack;
using MsgPack.Serialization;
using System.Diagnostics;
using System.IO.Compression;
using Util.Versioning;

namespace Util.c1
{
    /// <summary>
    /// Manages the CFG.zip file for v06 compilers.
    /// </summary>
    public class CfgZipV06 : CompileResultBase
    {
        /// <summary>
        /// Holds the whole input so the archive stays readable after the caller's stream is gone;
        /// _archive reads from it and Dispose releases it.
        /// </summary>
        private readonly MemoryStream _ms;
        /// <summary>
        /// Opened over _ms with the default read mode; every entry stream handed out later depends
        /// on _ms staying open.
        /// </summary>
        private readonly ZipArchive _archive;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<CfgZipV06Alternative> __alternatives = new();

        public override Stream Stream => _ms ?? throw new InvalidOperationException();
        public List<CfgZipV06Alternative> Alternatives => __alternatives ?? throw new InvalidOperationException();

        public override Sha1 Sha1 => InfoV06.Sha1 ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Sha1? __ssplogSha1;

        /// <summary>
        /// After construction this never throws, because the constructor stores Sha1.Empty when the
        /// first alternative carries no SSPLOG hash.
        /// </summary>
        public override Sha1 SsplogSha1 => __ssplogSha1 ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CfgZipSpecInfoV06? __InfoV06;

        public CfgZipSpecInfoV06 InfoV06 => __InfoV06 ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<CfgZipNodeInfoV06> __nodes = new();
        public List<CfgZipNodeInfoV06> Nodes => __nodes ?? throw new InvalidOperationException();

        /// <summary>
        /// Copies the input, so the source only needs to be readable from its current position; it
        /// is disposed here only when it is a FileStream, and any other stream type stays with the
        /// caller.
        /// </summary>
        public CfgZipV06(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            _ms = new MemoryStream();
            stream.CopyTo(_ms);
            // Rewinds after the copy so ZipArchive reads the buffer from its start.
            _ms.Seek(0, SeekOrigin.Begin);

            if (stream is FileStream fs)
                fs.Dispose();

            _archive = new ZipArchive(_ms);

            // Probes a01 to a99 in order and stops at the first gap, so a03 is never read if a02
            // is absent. Example: a01 and a02 present, a03 missing gives two alternatives; a01
            // missing with the list still empty throws instead.
            for (int i = 1; i <= 99; i++)
            {
                var entryName = $"a{i:d2}-spec.msgpack";
                var entry = _archive.GetEntry(entryName);
                if (entry == null)
                {
                    if (Alternatives.Any())
                        break;
                    throw new ArgumentException("Found no a{i:d2}-spec.msgpack in the zip file.");
                }

                using Stream msgpackStream = entry.Open();
                // The using disposes the spec stream at the end of each iteration, so the
                // alternative constructor must finish reading it before returning.
                this.Alternatives.Add(new CfgZipV06Alternative(i, msgpackStream));
            }

            // Cannot throw, because the loop either added at least one alternative or threw.
            var firstAlt = Alternatives.First();
            // Adds the first alternative's own node objects, not copies, so both lists share the
            // same instances.
            Nodes.AddRange(firstAlt.Nodes);

            __ssplogSha1 = firstAlt.SsplogSha1 ?? Sha1.Empty;

            __InfoV06 = firstAlt.InfoV06;
        }

        private CfgZipV06(FileStream fs) : this((Stream)fs) // implicitly owns the FileStream
        {
            fs.Dispose();
        }

        public override void Dispose()
        {
            // Once the buffer is closed, reads through _archive fail, including on streams already
            // returned by GetCfgBinaries.
            _ms.Dispose();
        }

        public (Stream cpu1, Stream cpu2) GetCfgBinaries(int nodeNumber)
        {
            // Single throws when no node, or more than one, has this number; the two returned
            // entry streams are the caller's to dispose.
            CfgZipNodeInfoV06 node = Nodes.Single(n => n.NodeNumber == nodeNumber);

            // GetEntry yields null for a missing name, so an absent binary shows up as a
            // NullReferenceException at Open.
            return (_archive.GetEntry(node.Cpu1Entry)!.Open(),
                    _archive.GetEntry(node.Cpu2Entry)!.Open());
        }

        public SimplifierConfiguration GetConfiguration(string entryName)
        {
            if (entryName == null)
                throw new ArgumentNullException(nameof(entryName));

            // Each dash-separated part drops its first character before parsing. Example:
            // "a02-n03" gives ai = 2 and ni = 3, then reads "a02-n03-c1.bin" and "a02-n03-c2.bin".
            string[] parts = entryName.Split('-');
            string tmp = parts[0];
            // int.Parse throws FormatException on non-digits; a name without a dash fails at
            // parts[1] below.
            int ai = int.Parse(tmp.Substring(1, tmp.Length - 1));

            // Only the upper bound is checked; an ai of 0 reaches Alternatives[-1], which throws
            // ArgumentOutOfRangeException.
            if (Alternatives.Count < ai)
                throw new ArgumentException($"Alternative {ai} does not exist.");

            CfgZipV06Alternative alt = Alternatives[ai - 1];

            tmp = parts[1];
            int ni = int.Parse(tmp.Substring(1, tmp.Length - 1));

            if (alt.Nodes.Count < ni)
                throw new ArgumentException($"No node {ni} in alt {ai}");

            // Lookup is positional in alt.Nodes and is not matched against NodeNumber.
            CfgZipNodeInfoV06 node = alt.Nodes[ni - 1];

            // The result carries the chosen alternative's SHA-1, not the top-level one taken from
            // the first alternative.
            return new SimplifierConfiguration(
                alt.Sha1,
                ai, ni,
                _archive.ReadEntryBytes(entryName + "-c1.bin"),
                _archive.ReadEntryBytes(entryName + "-c2.bin"));
        }
    }

    /// <summary>
    /// Mutable node record filled by the alternative parser; Cpu1Entry and Cpu2Entry are archive
    /// entry names that GetCfgBinaries opens.
    /// </summary>
    public class CfgZipNodeInfoV06
    {
        public int NodeNumber
        {
            get; set;
        }

        public string Cpu1Entry
        {
            get; set;
        }

        public string Cpu2Entry
        {
            get; set;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<NodeSignalDef> __signals = new();

        public List<NodeSignalDef> Signals => __signals ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<NodeSignalDef> __memories = new();

        /// <summary>
        /// After parsing, this holds the memories of every node in the alternative, not just this
        /// node's.
        /// </summary>
        public List<NodeSignalDef> Memories => __memories ?? throw new InvalidOperationException();

        /// <summary>
        /// Gets a value indicating whether the node has a .cfg file which uses PECS or non-PECS relays.
        /// </summary>
        public bool CfgHasProgrammedRelays
        {
            get; set;
        }
    }

    /// <summary>
    /// Immutable bundle of one node's two CPU images; the constructor rejects nulls, so the
    /// throwing getters never fire on a constructed instance.
    /// </summary>
    public class SimplifierConfiguration
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Sha1? __sha1;

        public Sha1 Sha1 => __sha1 ?? throw new InvalidOperationException();
        public int NodeNumber { get; }
        public int AlternativeNumber { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly byte[]? __cpu1;

        public byte[] CPU1 => __cpu1 ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly byte[]? __cpu2;

        public byte[] CPU2 => __cpu2 ?? throw new InvalidOperationException();

        public SimplifierConfiguration(Sha1 sha1, int alternativeNumber, int nodeNumber, byte[] cpu1, byte[] cpu2)
        {
            if (sha1 == null)
                throw new ArgumentNullException(nameof(sha1));
            if (cpu1 == null)
                throw new ArgumentNullException(nameof(cpu1));
            if (cpu2 == null)
                throw new ArgumentNullException(nameof(cpu2));

            __sha1 = sha1;
            AlternativeNumber = alternativeNumber;
            NodeNumber = nodeNumber;
            __cpu1 = cpu1;
            __cpu2 = cpu2;
        }
    }

    [DebuggerDisplay("{" + nameof(Name) + "}")]
    public class NodeSignalDef
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string? __name;

        public string Name => __name ?? throw new InvalidOperationException();
        public int BitIndex { get; }
        public bool IsSafe { get; }
        public bool Cpu1MainMemory { get; }

        /// <summary>
        /// def must be a list of at least two elements: memory tag, register list, an element not
        /// read here, and an optional safety flag.
        /// </summary>
        public NodeSignalDef(string name, MessagePackObject def)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            __name = name;

            var list = def.AsList();
            {
                var mem = list[0];
                // Example: "i:cpu1" and "i:cpu1and2" give true; "i:cpu2" or any other tag gives
                // false.
                Cpu1MainMemory = mem.AsString() switch
                {
                    "i:cpu1" or
                    "i:cpu1and2" => true,
                    _ => false,
                };
            }

            var registers = list[1];
            {
                var bitRegister = registers.AsList()[0];
                // Only the first register is used as the bit index; any further registers are
                // ignored.
                BitIndex = bitRegister.AsInt32();
            }

            // With three elements IsSafe keeps its default false.
            if (list.Count == 4)
            {
                var safeFlag = list[3];
                // Accepts an integer or a boolean flag: 1 gives true, 0 or a negative gives false.
                IsSafe = safeFlag.IsTypeOf<int>() == true
                            ? safeFlag.AsInt32() > 0
                            : safeFlag.AsBoolean();
            }
        }
    }

    /// <summary>
    /// Important information on the root level of the CFG.zip file that define this file.
    /// </summary>
    /// <remarks>
    /// Can accommodate old CFG.zip files whith lower version numbers - but always starts with the
    /// SHA-1, so we can compare easily.
    /// </remarks>
    public class CfgZipSpecInfoV06
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Sha1? __sha1;
        public Sha1 Sha1 => __sha1 ?? throw new InvalidOperationException();
        public DateTime CreationTimeUtc { get; }
        public JTVersion CompilerVersion { get; }
        public Sha1? UserMsgpackData { get; set; }

        public CfgZipSpecInfoV06(Sha1 sha1, DateTime creationTimeUtc, JTVersion compilerVersion, Sha1? userMsgpackData = null)
        {
            if (sha1 == null)
                throw new ArgumentNullException(nameof(sha1));

            __sha1 = sha1;
            CreationTimeUtc = creationTimeUtc;
            CompilerVersion = compilerVersion;
            UserMsgpackData = userMsgpackData;
        }
    }

    /// <summary>
    /// One parsed spec entry: its header plus the node descriptions that precede the header in the
    /// MessagePack root list.
    /// </summary>
    public class CfgZipV06Alternative
    {
        public int Number { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CfgZipSpecInfoV06? __InfoV06;
        public Sha1 Sha1 => InfoV06.Sha1 ?? throw new InvalidOperationException();
        /// <summary>
        /// Null when user_msgpack_data is neither 20 nor 40 characters long.
        /// </summary>
        public Sha1? SsplogSha1 => InfoV06.UserMsgpackData;
        public CfgZipSpecInfoV06 InfoV06 => __InfoV06 ?? throw new InvalidOperationException();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<CfgZipNodeInfoV06> __nodes = new();
        public List<CfgZipNodeInfoV06> Nodes => __nodes ?? throw new InvalidOperationException();

        /// <summary>
        /// Constructs an instance from an .a#-spec.msgpack file.
        /// </summary>
        /// <param name="number">The alternative's number.</param>
        /// <param name="specStream">Readable stream of the specification file. It will not be disposed.</param>
        public CfgZipV06Alternative(int number, Stream specStream)
        {
            if (specStream == null)
                throw new ArgumentNullException(nameof(specStream));

            Number = number;

            // Unpacks a single MessagePack object from the stream's current position; the stream
            // is left open.
            MessagePackObject messagePackObject = MessagePackSerializer.UnpackMessagePackObject(specStream);

            IList<MessagePackObject> root = messagePackObject.AsList();

            // The header is always the last element; an empty root makes Last throw.
            var infoDict = root.Last().AsDictionary();

            var sha1 = new Sha1((string)infoDict["sha1"]);

            // creation_time counts seconds from the Unix epoch, so 3600 means one hour after it.
            DateTime creationTimeUtc = DateTime.UnixEpoch.Add(TimeSpan.FromSeconds((long)infoDict["creation_time"]));
            var jtVersion = new JTVersion((string)infoDict["compilerVersion"]);
            Sha1? ssplogSha1;

            string userMsgpackDataString = infoDict["user_msgpack_data"].AsString();
            ssplogSha1 = null;

            if (userMsgpackDataString.Length == 20) // The SSPLOG_SHA1 length has been truncated to 20 chars instead of 40.
            {
                ssplogSha1 = new Sha1(userMsgpackDataString);
            }
            else if (userMsgpackDataString.Length == 40)
            {
                // The 40-character form goes through HexToBin into the byte constructor, whereas
                // the 20-character form goes to the string constructor unchanged.
                var userMsgpackHash = StringConversions.HexToBin(userMsgpackDataString);
                ssplogSha1 = new Sha1(userMsgpackHash);
            }

            __InfoV06 = new CfgZipSpecInfoV06(sha1, creationTimeUtc, jtVersion, ssplogSha1);

            // all messages except the last are node descriptions

            for (int i = 0; i < root.Count - 1; i++)
            {
                var nodeInfoObj = root[i];
                var nodeInfoDict = nodeInfoObj.AsDictionary();
                var node = new CfgZipNodeInfoV06
                {
                    NodeNumber = (int)nodeInfoDict["NodeNr"],
                    Cpu1Entry = (string)nodeInfoDict["filenameCPU1"],
                    Cpu2Entry = (string)nodeInfoDict["filenameCPU2"],
                };

                var signals = nodeInfoDict["signals"];

                foreach (var kvpe in signals.AsDictionary())
                {
                    kvpe.Deconstruct(out MessagePackObject name, out MessagePackObject def);

                    string rawName = name.AsString();
                    // Only the text before the first colon is kept, so "enable:out" becomes
                    // "enable"; a name without a colon stays whole.
                    string[] parts = rawName.Split(':');

                    string signalName = parts[0];

                    node.Signals.Add(new NodeSignalDef(signalName, def));
                }

                var memories = nodeInfoDict["memories"];

                foreach (var kvpe in memories.AsDictionary())
                {
                    kvpe.Deconstruct(out MessagePackObject memName, out MessagePackObject def);

                    string qualifiedMemoryName = memName.AsString();

                    // The "cpuaccessor.{cpu}.{name}" bit is a syntax invented for visual highlighting purposes of the csv.
                    // Since adding that syntax, it is easier for us to treat them as what it is: overall_parameters for us. .

                    string overallMemoryName = $"node[{node.NodeNumber}].{qualifiedMemoryName}";

                    // makes `SimplifierConfiguration` less useful; as the EPROMs will be
                    // completely unique - when we replace signal names with our generated `overall_parameters` above.
                    // (As a result, it would always be a cache miss!)

                    node.Memories.Add(new NodeSignalDef(overallMemoryName, def));
                }

                // Nodes keep the order of the root list, which GetConfiguration relies on for
                // positional lookup.
                Nodes.Add(node);
            }

            // ToList snapshots the pooled memories before the loop clears each list; a lazy query
            // would be read after Clear and lose entries. Example: nodes with two and three
            // memories each end up with all five, in node order.
            var allMems = Nodes.SelectMany(n => n.Memories).ToList();

            foreach (var node in this.Nodes)
            {
                node.Memories.Clear();
                node.Memories.AddRange(allMems);
            }
        }
    }
}
