/*
 * Drives a native logic emulator through EmulDllWrapper and exposes its memory to the editor. Tick
 * advances the emulated application and, while CheckRadio is set, drains radio packets from
 * emulated memory into PacketFifo. Variable reads and writes go through typed wrappers built from
 * a compiled variable's CPU, storage and bit index, and each wrapper is cached per variable.
 * UpdateOnlineNodeSignals copies signal words, global memories and I/O pin states from emulated
 * memory into the OnlineNode objects built in the constructor. Reset reinitialises the emulated
 * application and then raises Restarted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;
using Util;
using Util.c2;
using Util.C2.Protos;
using Util.Exceptions;
using Util.Logging;

namespace GarviZa.Modules.LogicSimulator
{
    public class LogicEmulator : ILogicEmulator, ILogicEmulatorSignals, IDisposable, INotifyPropertyChanged
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod()!.DeclaringType!);

        [NotNull] private readonly EmulDllWrapper _dllWrapper;
        [NotNull] private readonly OutputC2 _compileResult;
        private bool _checkRadio;

        /// <summary>
        /// Raised by Reset, after the DLL has reinitialised the application, so handlers see the
        /// fresh state.
        /// </summary>
        public event EventHandler Restarted;

        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Filled by ExtractRadioPackets during Tick; this class only adds packets, and consumers
        /// dequeue them through PacketFifo.
        /// </summary>
        [NotNull] private readonly Queue<RadioNormalPacket> _packetFifo;

        /// <summary>
        /// One OnlineNode per project node, keyed by NodeIndex; UpdateOnlineNodeSignals looks nodes
        /// up here by the variables' NodeIdx.
        /// </summary>
        [NotNull] private readonly Dictionary<int, OnlineNode> _nodes;

        /// <summary>
        /// Holds one accessor per variable, built on first access by GetAccessorForVariable and
        /// reused on later calls; a lookup that throws stores nothing.
        /// </summary>
        [NotNull] private readonly Dictionary<VariableDef, BasicWrapper> _accessorCache;

        [NotNull] public EmulDllWrapper DllWrapper => _dllWrapper;

        public long FastTicks => DllWrapper!.FastTicks;

        /// <summary>
        /// Integer division by 16 truncates; for example 160 fast ticks give 10 ms and 31 fast
        /// ticks give 1 ms.
        /// </summary>
        public long TicksMs => FastTicks / 16;

        /// <summary>
        /// Starts as true in the constructor; PropertyChanged is raised only when the value
        /// actually changes.
        /// </summary>
        public bool CheckRadio
        {
            get { return _checkRadio; }
            set
            {
                if (_checkRadio == value)
                    return;
                _checkRadio = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(CheckRadio)));
            }
        }

        [NotNull] public EmulMemoryMap EmulMemoryMap => DllWrapper!.EmulMemoryMap!;

        [NotNull] public Queue<RadioNormalPacket> PacketFifo => _packetFifo;

        /// <summary>
        /// Re-sorted by name on every enumeration, so the lookups that scan it cost a sort plus a
        /// linear search on each call.
        /// </summary>
        [NotNull] public IEnumerable<VariableDef> Variables => _compileResult!.Variables!.OrderBy(v => v.Name)!;

        [NotNull] public Dictionary<int, OnlineNode> Nodes => _nodes;

        /// <summary>
        /// Takes ownership of dllWrapper, which Dispose releases. If two project nodes share a
        /// NodeIndex, the later one replaces the earlier entry in Nodes.
        /// </summary>
        public LogicEmulator(
            [NotNull] EmulDllWrapper dllWrapper,
            [NotNull] OutputC2 compileResult,
            [NotNull] ProjectViewModel project)
        {
            if (dllWrapper == null) throw new ArgumentNullException(nameof(dllWrapper));
            if (compileResult == null) throw new ArgumentNullException(nameof(compileResult));
            if (project == null) throw new ArgumentNullException(nameof(project));

            _checkRadio = true;
            _packetFifo = new Queue<RadioNormalPacket>();
            _nodes = new Dictionary<int, OnlineNode>();
            _accessorCache = new Dictionary<VariableDef, BasicWrapper>();

            _dllWrapper = dllWrapper;
            _compileResult = compileResult;

            foreach (var node in project.Nodes)
            {
                Nodes[node!.NodeIndex] = new OnlineNode(node, null, compileResult);
            }
        }

        public void Dispose()
        {
            DllWrapper!.Dispose();
        }

        /// <summary>
        /// Runs count steps of the native application first, so the radio packets read afterwards
        /// reflect the new state.
        /// </summary>
        public void Tick(int count)
        {
            DllWrapper!.RunApplication(count);

            if (CheckRadio)
            {
                ExtractRadioPackets();
            }
        }

        /// <summary>
        /// Treats the emulator's in-air packet count as a stack pointer and pops until it reaches
        /// zero, leaving the emulator's FIFO empty.
        /// </summary>
        private void ExtractRadioPackets()
        {
            var mem = DllWrapper!.EmulMemoryMap!;
            while (DllWrapper.EmulMemoryMap!.external.communication.num_packet_in_fifo > 0)
            {
                // The count is decremented and written back before the slot is read. With a count
                // of 3, slots 2, 1 and 0 are enqueued in that order and the count ends at 0.
                var index = mem.external.communication.num_packet_in_fifo - 1;
                mem.external.communication.num_packet_in_fifo = index;
                var pkt = mem.external.communication.radio_in_air_data[(int) index].nrml;
                var rnp = new RadioNormalPacket(pkt.ToArray());
                PacketFifo!.Enqueue(rnp);
            }
        }

        /// <summary>
        /// Variables are grouped by node, and variables with NodeIdx -1 are skipped. A NodeIdx that
        /// has no entry in Nodes makes the indexer throw.
        /// </summary>
        public void UpdateOnlineNodeSignals()
        {
            var stuffs = Variables
                .GroupBy(v => v.NodeIdx)
                .ToList();
            foreach (var nods in stuffs)
            {
                if (nods.Key == -1)
                    continue;
                var myNode = Nodes![nods.Key];
                {
                    // Copies the first 32-bit word of each CPU1 data block into the
                    // InternalSignalsGroups entry at the same position, stamping each entry with
                    // the UTC time.
                    var cnt = 0;
                    foreach (var sig in DllWrapper!.EmulMemoryMap!.mm[nods.Key].cpu1.my_data)
                    {
                        var val = sig.u32[0];
                        myNode.InternalSignalsGroups[cnt].SignalsUint = val;
                        myNode.InternalSignalsGroups[cnt].LastUpdate = DateTime.UtcNow;
                        cnt++;
                    }
                }

                {
                    // Same positional copy for the node's global memories, using the first 16-bit
                    // half of each block.
                    var cnt = 0;
                    foreach (var sig in DllWrapper.EmulMemoryMap.mm[nods.Key].cpu1.common2.glb_memories)
                    {
                        var val = sig.u16[0];
                        myNode.GlobalMemories[cnt].SignalsUint = val;
                        myNode.GlobalMemories[cnt].LastUpdate = DateTime.UtcNow;
                        cnt++;
                    }
                }
                // Maps a pin number to High or Low. Any nonzero value counts as High, and a later
                // variable with the same pin number overwrites an earlier one.
                var lookup = new Dictionary<int, OnlinePinState>();

                foreach (var v in nods)
                {
                    if (v!.Cpu == VariableDef.Types.CPU._1)
                    {
                        if (v.Name.StartsWith("io_src.") && v.Name.EndsWith(".input"))
                        {
                            // The pin number is taken after the first underscore of the middle dot
                            // segment, so "io_src.in_3.input" gives pin 3. A number that does not
                            // parse skips the variable.
                            var intC = v.Name.Split('.')[1].Split("_")[1];
                            if (!int.TryParse(intC, out var val))
                                continue;
                            var vDataVal = GetVariableState(v);

                            lookup[val] =
                                vDataVal > 0 ? OnlinePinState.High : OnlinePinState.Low;
                        }
                        else if (v.Name.StartsWith("io_dst.") && v.Name.EndsWith(".output"))
                        {
                            var intC = v.Name.Split('.')[1].Split('_')[1];
                            if (!int.TryParse(intC, out var val))
                                continue;
                            var vDataVal = GetVariableState(v);

                            lookup[val] =
                                vDataVal > 0 ? OnlinePinState.High : OnlinePinState.Low;
                        }

                        var s = GetVariableState(v);
                    }
                }

                myNode.UpdatePins(lookup);
            }
        }

        /// <summary>
        /// Reads through the cached accessor's GetLong and truncates the result to 32 bits.
        /// </summary>
        public uint GetVariableState([NotNull] VariableDef variable)
        {
            if (variable is null) throw new ArgumentNullException(nameof(variable));

            var g = GetAccessorForVariable(variable);
            return (uint) g.GetLong();
        }

        /// <summary>
        /// Looks the variable up by node, CPU and exact name. It returns 0 when no variable matches
        /// and otherwise reads the accessor's ValueLong.
        /// </summary>
        public uint GetVariableState(int nodeIdx, VariableDef.Types.CPU cpu, [NotNull] string varName)
        {
            if (varName is null) throw new ArgumentNullException(nameof(varName));

            var variable = Variables.FirstOrDefault(v => v!.NodeIdx == nodeIdx && v.Cpu == cpu && v.Name == varName);
            if (variable is null)
                return 0;

            var g = GetAccessorForVariable(variable);
            return (uint) g.ValueLong;
        }

        /// <summary>
        /// A name that matches no variable is ignored without any error.
        /// </summary>
        public void SetVariableState(
            int nodeIdx,
            VariableDef.Types.CPU cpu,
            [NotNull] string varName,
            uint value)
        {
            if (varName is null) throw new ArgumentNullException(nameof(varName));

            var variable = Variables.FirstOrDefault(v => v!.NodeIdx == nodeIdx && v.Cpu == cpu && v.Name == varName);
            if (variable is null)
                return;

            SetVariableState(variable, value);
        }


        public void SetVariableState([NotNull] VariableDef variable, uint value)
        {
            if (variable is null) throw new ArgumentNullException(nameof(variable));

            var g = GetAccessorForVariable(variable);
            g.SetLong(value);
        }

        /// <summary>
        /// Reinitialises the native application before raising Restarted. The accessor cache is
        /// kept, so cached wrappers continue to be used after a reset.
        /// </summary>
        public void Reset()
        {
            DllWrapper!.InitApplication();
            Restarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Derives block positions from BitIdx. For BitIdx 40 this gives 32-bit block 1, 16-bit
        /// block 2, byte 1 within its 32-bit word, and half 0 within its word. Emul variables use
        /// the external data area, Global variables use 16-bit global memory blocks, and all other
        /// variables use the 32-bit block from FigureOutDataBlock.
        /// </summary>
        [NotNull]
        private BasicWrapper GetAccessorForVariable([NotNull] VariableDef variable)
        {
            if (_accessorCache.ContainsKey(variable))
                return _accessorCache[variable];
            var dataBlockBitIdx = variable.BitIdx / 32;
            var shortBlockBitIdx = variable.BitIdx / 16;
            var byteBlockBitIdx = variable.BitIdx / 8 % 4;
            var bboffset = variable.BitIdx / 16 % 2;

            var o = DllWrapper!.EmulMemoryMap!.Underlying;


            // Handle emul variables seperately.
            if (variable.Cpu == VariableDef.Types.CPU.Emul)
            {
                // Emul booleans are addressed by their full BitIdx in data_bool. Other Emul types
                // select a 32-bit word in data_int and then a byte or half inside it, and 32-bit
                // types take the whole word. Any other data type throws
                // ArgumentOutOfRangeException.
                return _accessorCache[variable] = variable.DataTyp switch
                {
                    VariableDef.Types.DataType.Bool =>
                        new BasicWrapper<uint>(o,
                            DllWrapper.EmulMemoryMap!.external.mm.data_bool.BitAddressOf(variable.BitIdx)),
                    VariableDef.Types.DataType.Uint8 =>
                        new BasicWrapper<byte>(o,
                            DllWrapper.EmulMemoryMap!.external.mm.data_int[dataBlockBitIdx].u8.BitAddressOf(
                                byteBlockBitIdx)),
                    VariableDef.Types.DataType.Int8 =>
                        new BasicWrapper<sbyte>(o,
                            DllWrapper.EmulMemoryMap!.external.mm.data_int[dataBlockBitIdx].u8.BitAddressOf(
                                byteBlockBitIdx)),
                    VariableDef.Types.DataType.Uint => new BasicWrapper<ushort>(o,
                        DllWrapper.EmulMemoryMap!.external.mm.data_int[dataBlockBitIdx].u16.BitAddressOf(bboffset)),
                    VariableDef.Types.DataType.Int => new BasicWrapper<short>(o,
                        DllWrapper.EmulMemoryMap!.external.mm.data_int[dataBlockBitIdx].u16.BitAddressOf(bboffset)),
                    VariableDef.Types.DataType.Uint32 => new BasicWrapper<uint>(o,
                        DllWrapper.EmulMemoryMap!.external.mm.data_int[dataBlockBitIdx].u32.BitAddressOf(0)),
                    VariableDef.Types.DataType.Int32 => new BasicWrapper<int>(o,
                        DllWrapper.EmulMemoryMap!.external.mm.data_int[dataBlockBitIdx].u32.BitAddressOf(0)),
                    _ => throw new ArgumentOutOfRangeException()
                };
            }

            if (variable.Storage == VariableDef.Types.STORAGE.Global)
            {
                // Chooses the 16-bit global block from CPU1 memory when Cpu is _1 and from CPU2
                // memory otherwise. Only Bool, Uint8 and Uint are supported here; a Bool addresses
                // bit BitIdx % 16 of the block's segment.
                var glb = variable.Cpu == VariableDef.Types.CPU._1
                    ? DllWrapper.EmulMemoryMap!.mm[variable.NodeIdx].cpu1.common2.glb_memories[shortBlockBitIdx]
                    : DllWrapper.EmulMemoryMap!.mm[variable.NodeIdx].cpu2.common2.glb_memories[shortBlockBitIdx];
                return _accessorCache[variable] = variable.DataTyp switch
                {
                    VariableDef.Types.DataType.Bool => new BitWrapper(glb.Segment, variable.BitIdx % 16),
                    VariableDef.Types.DataType.Uint8 => new BasicWrapper<byte>(o,
                        glb.u8.BitAddressOf(variable.BitIdx / 8 % 4)),
                    VariableDef.Types.DataType.Uint => new BasicWrapper<ushort>(o,
                        glb.u16.BitAddressOf(variable.BitIdx / 16 % 2)),
                    _ => throw new ArgumentOutOfRangeException()
                };
            }


            var data = FigureOutDataBlock(variable);
            // A Bool becomes a bit offset of BitIdx % 32 from the block's bit pointer. Unsigned
            // sizes pick a sub-field of the 32-bit block, and signed types throw
            // NotImplementedException.
            return _accessorCache[variable] = variable.DataTyp switch
            {
                VariableDef.Types.DataType.Bool => new BitWrapper(o, data!.BitPtr + variable.BitIdx % 32),
                VariableDef.Types.DataType.Uint8 => new BasicWrapper<byte>(o,
                    data!.u8.BitAddressOf(variable.BitIdx / 8 % 4)),
                VariableDef.Types.DataType.Uint => new BasicWrapper<ushort>(o,
                    data!.u16.BitAddressOf(variable.BitIdx / 16 % 2)),
                VariableDef.Types.DataType.Uint32 => new BasicWrapper<uint>(o,
                    data!.u32.BitAddressOf(0)),
                _ => throw new NotImplementedException("Implement signed vars")
            };
        }

        /// <summary>
        /// Returns the 32-bit block at BitIdx / 32 for a CPU and storage pair. CPU2 allows 32
        /// blocks (bits 0 to 1023) and CPU1 allows 64 blocks (bits 0 to 2047), so a CPU2 variable
        /// at BitIdx 1024 reaches index 32 and throws EmulException.
        /// </summary>
        [NotNull]
        private UnionIntBlock FigureOutDataBlock([NotNull] VariableDef variable)
        {
            var index = variable.BitIdx / 32;
            // if index is outside cpu2 index, throw an error
            if (variable.Cpu == VariableDef.Types.CPU._2 && index >= 32)
            {
                throw new EmulException("Variable bit index was outside CPU2 memory size!");
            }

            if (variable.Cpu == VariableDef.Types.CPU._1 && index >= 64)
            {
                throw new EmulException("Variable bit index was outside CPU1 memory size!");
            }

            if (variable.Cpu != VariableDef.Types.CPU.Emul)
            {
                return (variable.Cpu, variable.Storage) switch
                {
                    (VariableDef.Types.CPU._1, VariableDef.Types.STORAGE.Data) =>
                        DllWrapper!.EmulMemoryMap!.mm[variable.NodeIdx].cpu1.my_data[index],
                    (VariableDef.Types.CPU._2, VariableDef.Types.STORAGE.Data) =>
                        DllWrapper!.EmulMemoryMap!.mm[variable.NodeIdx].cpu2.my_data[index],
                    (VariableDef.Types.CPU._1, VariableDef.Types.STORAGE.CommCpu1To2) =>
                        DllWrapper!.EmulMemoryMap!.mm[variable.NodeIdx].cpu1.common2.comm_cpu1to2.d[index],
                    (VariableDef.Types.CPU._2, VariableDef.Types.STORAGE.CommCpu1To2) =>
                        DllWrapper!.EmulMemoryMap!.mm[variable.NodeIdx].cpu2.common2.comm_cpu1to2.d[index],
                    (VariableDef.Types.CPU._1, VariableDef.Types.STORAGE.CommCpu2To1) =>
                        DllWrapper!.EmulMemoryMap!.mm[variable.NodeIdx].cpu1.common2.comm_cpu2to1.d[index],
                    (VariableDef.Types.CPU._2, VariableDef.Types.STORAGE.CommCpu2To1) =>
                        DllWrapper!.EmulMemoryMap!.mm[variable.NodeIdx].cpu2.common2.comm_cpu2to1.d[index],
                    _ => throw new ArgumentException($"Combo ({variable.Cpu}, {variable.Storage}) unhandled")
                };
            }

            // Emul variables end here with an ArgumentException; GetAccessorForVariable handles
            // them before it calls this method.
            throw new ArgumentException("Not for emul vars.");
        }

        /// <summary>
        /// The attribute keeps the event's backing delegate out of serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
