/*
 * A block that takes any signal on one input and stores it in a memory: local, or global in a safe
 * or non-safe area. Type drives Safeness, Storage, the global signal name, the hash and Sl3
 * output. MemoryReference blocks are tied to a source by MemoryGuid; GetReferences finds them, and
 * GetOutputsConnectedToInput reports their outputs as fed by this block's input. During Sl3
 * generation, each global source adds a slot to its node's memory area plus a copy line from its
 * input signal. MemorySourceValidator flags an unset number and any mismatch between the memory
 * type and the safeness of the input signal.
 */
using System;
using System.Linq;
using Protos.GarviZa;
using GarviZa.Data.Properties;
using Util;
using Util.Serialization.Attributes;
using NullGuard;
using JetBrains.Annotations;
using Util.Inspection.Attributes;
using ELROLIA.Common.Firmware.Sl3;
using static ELROLIA.Common.Framework.Guard;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("abfee85e-d981-417e-86cf-f59ea13f79bf", typeof(MemorySource_DTO))]
    public class MemorySource : LogicBlockWithoutDisplayName, ILogicOutput
    {
        /// <summary>
        /// Every new instance gets a fresh Guid, and MemoryReference blocks point back at a source
        /// through it.
        /// </summary>
        private Guid memoryGuid = Guid.NewGuid();
        private string memoryName = "";
        private MemoryColor color;
        private MemorySourceType type = MemorySourceType.Local;
        private int memoryNumber;
        private readonly InputConnector input;

        public override Safeness Safeness
        {
            get
            {
                // Only GlobalSafe is safe. An unknown enum value throws here, while Storage falls
                // back to Local.
                return Type switch
                {
                    MemorySourceType.Local => Safeness.Unsafe,
                    MemorySourceType.GlobalSafe => Safeness.Safe,
                    MemorySourceType.GlobalSafeLocalNonSafeEnforced => Safeness.Unsafe,
                    MemorySourceType.GlobalNonSafe => Safeness.Unsafe,
                    MemorySourceType.GlobalSafeUnlatched => Safeness.Unsafe,
                    _ => throw new ArgumentOutOfRangeException()
                };
            }
        }

        public Guid MemoryGuid
        {
            get => memoryGuid;
            set
            {
                if (memoryGuid == value) return;
                memoryGuid = value;
                NotifyLogicChanged(nameof(MemoryGuid));
            }
        }

        public string MemoryName
        {
            get => memoryName;
            set
            {
                if (string.Equals(memoryName, value, StringComparison.Ordinal)) return;
                memoryName = value;
                NotifyLogicChanged(nameof(MemoryName));
            }
        }

        public MemoryColor Color
        {
            get => color;
            set
            {
                if (color == value) return;
                color = value;
                NotifyLogicChanged(nameof(Color));
            }
        }

        [InspectorExcept(MemorySourceType.GlobalSafeLocalNonSafeEnforced)]
        public MemorySourceType Type
        {
            get => type;
            set
            {
                if (type == value) return;
                type = value;
                // Safeness and Storage are computed from Type, so both are announced too.
                NotifyLogicChanged(nameof(Safeness));
                NotifyLogicChanged(nameof(Storage));
                NotifyLogicChanged(nameof(Type));
            }
        }

        /// <summary>
        /// GlobalSafeUnlatched shares GlobalSafe storage. GlobalSafeLocalNonSafeEnforced and any
        /// other value fall back to Local.
        /// </summary>
        public MemorySourceStorage Storage => Type switch
        {
            MemorySourceType.Local => MemorySourceStorage.Local,
            MemorySourceType.GlobalSafe => MemorySourceStorage.GlobalSafe,
            MemorySourceType.GlobalSafeUnlatched => MemorySourceStorage.GlobalSafe,
            MemorySourceType.GlobalNonSafe => MemorySourceStorage.GlobalNonSafe,
            _ => MemorySourceStorage.Local
        };

        public int MemoryNumber
        {
            get => memoryNumber;
            set
            {
                if (memoryNumber == value) return;
                memoryNumber = value;
                NotifyLogicChanged(nameof(MemoryNumber));
            }
        }

        public InputConnector Input => input;

        public string GlobalMemorySignalName
        {
            get
            {
                // Example: memoryNumber 3 gives "GM03" for both safe global types and "DM03" for
                // GlobalNonSafe; 12 gives "GM12".
                switch (type)
                {
                    case MemorySourceType.GlobalSafeLocalNonSafeEnforced: return "";
                    case MemorySourceType.Local: return "";
                    case MemorySourceType.GlobalSafe: return $"GM{memoryNumber:d2}";
                    case MemorySourceType.GlobalSafeUnlatched: return $"GM{memoryNumber:d2}";
                    case MemorySourceType.GlobalNonSafe: return $"DM{memoryNumber:d2}";
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Name to use when referencing a global memory from within another node, e.g. "node.2.GM01"
        /// </summary>
        public string ReferenceGlobalMemorySignalName => $"node.{Node.NodeIndex}.{GlobalMemorySignalName}";
        
        /// <summary>
        /// Name to use when referencing a global memory from within another node, e.g. "node[1].GM01"
        /// </summary>
        public string ReferenceGlobalMemorySignalNameV06 => $"node[{Node.NodeNumber}].{GlobalMemorySignalName}";

        public MemorySource()
        {
            // Any signal type is accepted; whether the signal is safe is checked by the validator
            // instead.
            input = AddInput("");
            Input.RequiredLogicSignalType = LogicSignalTypes.Any;
        }

        public override SafeHashCode AddToHash(SafeHashCode hash)
        {
            hash.Add(TypeGuid.ToByteArray());
            hash.Add(MemoryName);
            hash.Add((int)Type);
            // MemoryNumber is hashed only for types ordered after Local in the enum, so
            // renumbering a Local memory leaves the hash unchanged.
            if (Type > MemorySourceType.Local) hash.Add(MemoryNumber);
            return hash;
        }

        /// <summary>
        /// Once the block joins a graph, each reference with a matching Guid re-evaluates its
        /// safeness.
        /// </summary>
        protected override void OnGraphChanged()
        {
            if (Graph == null) return;
            foreach (var reference in GetReferences())
                reference.RefreshSafeness();
        }

        [NotNull]
        public System.Collections.Generic.IEnumerable<MemoryReference> GetReferences()
        {
            // Searches the widest scope available: project blocks, then node blocks, then graph
            // blocks, else an empty list. The result is never null and is evaluated lazily on
            // enumeration.
            return (Graph?.Project?.Blocks ?? Graph?.Node?.Blocks ?? Graph?.Blocks ??
                        new System.Collections.Generic.List<LogicBlock>())
                   .OfType<MemoryReference>()
                   .Where(mr => mr.SourceMemoryGuid == MemoryGuid);
        }

        public override System.Collections.Generic.IEnumerable<OutputConnector> GetOutputsConnectedToInput([NotNull] InputConnector input)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));
            // Only this block's own input is accepted; any other connector throws before
            // enumeration starts.
            if (input != Input) throw new ArgumentException("Input is not part of this block.");
            // Outside a graph nothing is reported as connected.
            if (Graph == null) yield break;

            foreach (var reference in GetReferences())
                yield return reference.Output;
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            if (node == null) throw new ArgumentNullException(nameof(node));
            // Node must be set because the copy line below uses Node.NodeIndex.
            Assert.IsNotNull(Node, nameof(Node));

            // Local memories, and any type ordered at or before Local in the enum, produce no Sl3
            // output.
            if (Type <= MemorySourceType.Local) return; // local memories

            System.Collections.Generic.Dictionary<string, Sl3Memory> memMap;
            switch (Type)
            {
                case MemorySourceType.GlobalSafe: memMap = node.Memories.Normal.SafeArea; break;
                case MemorySourceType.GlobalSafeUnlatched: memMap = node.Memories.Normal.SafeArea; break;
                case MemorySourceType.GlobalNonSafe: memMap = node.Memories.Normal.UnsafeArea; break;
                default: throw new ArgumentOutOfRangeException();
            }

            // GlobalSafe and GlobalSafeUnlatched share SafeArea and both produce "GMnn", so one
            // number used by both types in one node also throws here.
            if (memMap.ContainsKey(GlobalMemorySignalName)) throw new SsplogException(Resources.Exception_TwoMemoriesSameName);

            // Position is zero-based: MemoryNumber 1 goes to position 0. Number 0 would give -1,
            // which the validator reports as unset.
            memMap[GlobalMemorySignalName] = new Sl3Memory()
            {
                Position = MemoryNumber - 1,
                Safe = Input.IsSafe
            };
            // Example: NodeIndex 2, GlobalSafe number 3 and input signal S give "node.2.GM03 = S".
            node.Copies.Add($"node.{Node.NodeIndex}.{GlobalMemorySignalName} = {Input.SignalName}");
        }
    }

    public class MemorySourceValidator : Validation.BlockValidationRule<MemorySource>
    {
        /// <summary>
        /// The number check and the safeness check run independently, so one block can yield two
        /// errors.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Validation.ErrorItem> ValidateOverride(MemorySource block)
        {
            if (block == null) throw new ArgumentNullException(nameof(block));

            // For global types, a number of 0 means no number has been chosen yet.
            if (block != null && block.Type > MemorySourceType.Local && block.MemoryNumber == 0)
                yield return new Validation.ErrorItem(this, Validation.ValidationErrorSeverity.Error, "Memory number not set.", block);

            switch (block.Type)
            {
                case MemorySourceType.GlobalSafe:
                    if (!block.Input.IsSafe)
                        yield return new Validation.ErrorItem(this, Validation.ValidationErrorSeverity.Error, "Nonsafe signals cannot be sent via global memories. Change the memory type to diagnostic, or connect a safe signal instead.", block);
                    break;
                case MemorySourceType.GlobalSafeUnlatched:
                case MemorySourceType.GlobalNonSafe:
                    // Both diagnostic types demand a non-safe input, the opposite of GlobalSafe.
                    if (block.Input.IsSafe)
                        yield return new Validation.ErrorItem(this, Validation.ValidationErrorSeverity.Error, "Safe signals cannot be sent via diagnostic global memories. Set 'Type' to 'Global' to make the global memory safe, or connect a non-safe signal.", block);
                    break;
                // Case order does not matter in a C# switch, so the two explicit cases below still
                // match before default; only unknown values throw.
                default:
                    throw new ArgumentOutOfRangeException();
                case MemorySourceType.GlobalSafeLocalNonSafeEnforced:
                    break;
                case MemorySourceType.Local:
                    break;
            }
        }
    }
}
