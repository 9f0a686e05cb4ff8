/*
 * Runs online mode against one node attached over USB through a CynotoSimplifier. The constructor
 * gives every network node a byte buffer the size of the logic memory map, plus a table mapping
 * storage kinds to slices of it found by member path. StartOverride identifies the attached node
 * and opens a logic editor. RunBackground then polls about every 100 ms and copies the whole map
 * into that node's buffer. OnGuiUpdateTick pushes the slices into the node's variables, with both
 * methods sharing _lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Modules.Shell;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using ELROLIA.Common.IO.Online;
using ELROLIA.Common.Protos;
using ELROLIA.Common.Protos.C3;
using A_JAB_CONN_NODE = ELROLIA.Common.Dsg.Generated._main.ConfigMemMapCPU1;
using MEMMAP_REORD_JAB_CONN_NODE_COMMON2 = ELROLIA.Common.Dsg.Generated._main.MemMapCPUCommon2;
using MEM_FOR_RADIO_IN_JAB_NODE = ELROLIA.Common.Dsg.Generated._main.ConfigCPU1UnsafeMems;
using MEM_RADIO_MEM = ELROLIA.Common.Dsg.Generated._main.MemgroupSetRadioSafe;
using MEM_SIMPLECAN = ELROLIA.Common.Dsg.Generated._main.MemgroupSetSimpleCANSafe;
using MEM_GBC_LR = ELROLIA.Common.Dsg.Generated._main.MemgroupSetBlackChannelSafe;

namespace GarviZa.Modules.OnlineMode;

[UsedImplicitly]
public class OnlineModeC3UsbRunner : OnlineModeRunner
{
    private readonly IDialogManager _dialogManager;
    private readonly ILogger _logger;
    /// <summary>
    /// Guards the USB node's buffer. The background loop copies both halves inside one lock, so a
    /// GUI tick sees either the old or the new map, never a mix.
    /// </summary>
    private readonly object _lock;

    public override OnlineModeType Mode => OnlineModeType.UsbOnline;
    public OnlineNode? UsbNode { get; private set; }

    private CynotoSimplifier? Jab { get; }

    /// <summary>
    /// Slices are views over the buffers in MemoryMapCopies, so bytes copied into a buffer show
    /// through its slices without rebuilding the table.
    /// </summary>
    private Dictionary<OnlineNode, Dictionary<VariableDef.Types.STORAGE, Memory<byte>>> NodeStorages { get; }
    private Dictionary<OnlineNode, byte[]> MemoryMapCopies { get; }

    public OnlineModeC3UsbRunner([NotNull] IDialogManager dialogManager,
        [NotNull] ProjectViewModel project,
        [NotNull] CynotoSimplifier jab) : base(dialogManager, project)
    {
        if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (jab == null) throw new ArgumentNullException(nameof(jab));
        _logger = Logging.GetLogger<OnlineModeC3UsbRunner>();
        NodeStorages = new Dictionary<OnlineNode, Dictionary<VariableDef.Types.STORAGE, Memory<byte>>>();
        MemoryMapCopies = new Dictionary<OnlineNode, byte[]>();
        _lock = new object();
        _dialogManager = dialogManager;
        Jab = jab;
        foreach (var node in Nodes.Values)
        {
            var dict = new Dictionary<VariableDef.Types.STORAGE, Memory<byte>>();
            // Size in bytes with spare bits truncated: a BitSize of 8192 gives 1024 bytes.
            var memmap = new byte[LogicMemmapDef.BitSize / 8];
            MemoryMapCopies[node] = memmap;
            var writeMem = memmap.AsMemory();
            // Item1 is used as the byte offset and Item2 as the length for Slice; a range past the
            // buffer end makes Slice throw.
            var myDataOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, nameof(A_JAB_CONN_NODE.my_data));
            // Paths are dotted member names built with nameof, here common2.radio_mems.mem, so
            // renaming a generated member breaks the build rather than the lookup.
            var common2RadioMemOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, $"{nameof(A_JAB_CONN_NODE.common2)}.{nameof(MEMMAP_REORD_JAB_CONN_NODE_COMMON2.radio_mems)}.{nameof(MEM_RADIO_MEM.mem)}");
            var nonsafeRadioMemOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, $"{nameof(A_JAB_CONN_NODE.nonsafe_mems)}.{nameof(MEM_FOR_RADIO_IN_JAB_NODE.radio_mems)}.{nameof(MEM_RADIO_MEM.mem)}");
            var common2SimpleCanMemOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, $"{nameof(A_JAB_CONN_NODE.common2)}.{nameof(MEMMAP_REORD_JAB_CONN_NODE_COMMON2.simplecan_mems)}.{nameof(MEM_SIMPLECAN.mem)}");
            var nonsafeSimpleCanMemOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, $"{nameof(A_JAB_CONN_NODE.nonsafe_mems)}.{nameof(MEM_FOR_RADIO_IN_JAB_NODE.simplecan_mems)}.{nameof(MEM_SIMPLECAN.mem)}");
            var common2GbcMemOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, $"{nameof(A_JAB_CONN_NODE.common2)}.{nameof(MEMMAP_REORD_JAB_CONN_NODE_COMMON2.gbc_mems)}.{nameof(MEM_GBC_LR.rx)}");
            var nonsafeGbcMemOffsetAndSize = LogicMemmapDef.GetMemberOffsetAndSize(DsgDef, $"{nameof(A_JAB_CONN_NODE.nonsafe_mems)}.{nameof(MEM_FOR_RADIO_IN_JAB_NODE.gbc_mems)}.{nameof(MEM_GBC_LR.rx)}");
            dict[VariableDef.Types.STORAGE.Input] = writeMem.Slice(myDataOffsetAndSize.Item1, myDataOffsetAndSize.Item2);
            // InputRead shares the Input slice, so both storage kinds read the same my_data bytes.
            dict[VariableDef.Types.STORAGE.InputRead] = dict[VariableDef.Types.STORAGE.Input];
            dict[VariableDef.Types.STORAGE.RadioRx] = writeMem.Slice(common2RadioMemOffsetAndSize.Item1, common2RadioMemOffsetAndSize.Item2);
            dict[VariableDef.Types.STORAGE.NonsafeRadioRx] = writeMem.Slice(nonsafeRadioMemOffsetAndSize.Item1, nonsafeRadioMemOffsetAndSize.Item2);
            dict[VariableDef.Types.STORAGE.SimpleCanRx] = writeMem.Slice(common2SimpleCanMemOffsetAndSize.Item1, common2SimpleCanMemOffsetAndSize.Item2);
            dict[VariableDef.Types.STORAGE.NonsafeSimpleCanRx] = writeMem.Slice(nonsafeSimpleCanMemOffsetAndSize.Item1, nonsafeSimpleCanMemOffsetAndSize.Item2);
            dict[VariableDef.Types.STORAGE.GbcRx] = writeMem.Slice(common2GbcMemOffsetAndSize.Item1, common2GbcMemOffsetAndSize.Item2);
            dict[VariableDef.Types.STORAGE.NonsafeGbcRx] = writeMem.Slice(nonsafeGbcMemOffsetAndSize.Item1, nonsafeGbcMemOffsetAndSize.Item2);
            NodeStorages[node] = dict;
        }
    }
    protected override async Task<bool> StartOverride()
    {
        await Jab.Probe();
        try
        {
            // Throws CynotoNOKException when the node cannot enter online mode, and this is
            // reported as an external power problem.
            var onlineModeInfo = (await Jab.GetOnlineModeInfo()).Data; //ignore crc
            // The node index reported by the device selects UsbNode, which RunBackground and
            // OnGuiUpdateTick require.
            UsbNode = Nodes[onlineModeInfo.my_node_index];
        }
        catch (CynotoNOKException _)
        {
            // Only this exception becomes a dialog and a false result; other failures propagate to
            // the caller.
            await _dialogManager.ShowErrorMessage(Resources.ErrorCannotStartOnlineModeExternalPower);
            return false;
        }
        var bootyInfo = await Jab.GetBootyInfo();
        // Second check, by serial number: the attached device must match the IDNumber of some
        // network node, or start fails with a dialog.
        var matchingNode = Nodes.Values.FirstOrDefault(n => n.Node.IDNumber == bootyInfo.SerialNumber);
        if (matchingNode == null)
        {
            await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorConnectedNodeNotPartOfNetwork, bootyInfo.SerialNumber));
            return false;
        }
        // The editor opened belongs to the node matched by serial number.
        await IoC.Get<IShell>().OpenDocumentAsync(matchingNode.Node.LogicEditor);
        return true;
    }

    public override void Dispose()
    {
        base.Dispose();
        Jab?.Dispose();
    }

    protected override async Task RunBackground(CancellationToken stopToken)
    {
        if (UsbNode == null || Jab == null || DsgDef == null || LogicMemmapDef == null)
            throw new InvalidOperationException("Not expected.");
        // The using declaration disposes the simplifier when the loop ends, whether by stop, fatal
        // error or exception.
        using var jab = Jab;
        var sw = Stopwatch.StartNew();
        var logicMemmapSize = (ushort)(LogicMemmapDef.BitSize / 8);
        // The map is read in two requests. A 1025-byte map gives halfSize 512 and rest 513, read
        // from offsets 0 and 512.
        var halfSize = (ushort)(logicMemmapSize >> 1);
        var rest = (ushort)(logicMemmapSize - halfSize);
        while (!stopToken.IsCancellationRequested)
        {
            sw.Restart();
            var fatalErrorInfo = await jab.GetFatalErrorInfo(stopToken);
            // A nonzero fatal error code ends polling with a normal return.
            if (fatalErrorInfo.error_code != 0) break;
            var logicMemmapDataFirstPart = await Jab.ReadLogicMemmap(0, halfSize, stopToken);
            var logicMemmapDataSecondPart = await Jab.ReadLogicMemmap(halfSize, rest, stopToken);
            lock (_lock)
            {
                logicMemmapDataFirstPart.CopyTo(MemoryMapCopies[UsbNode], 0);
                // The second part lands at byte halfSize, so the two reads together fill the whole
                // buffer.
                logicMemmapDataSecondPart.CopyTo(MemoryMapCopies[UsbNode], halfSize);
            }
            sw.Stop();
            var interval = TimeSpan.FromMilliseconds(100);
            // Keeps a period of about 100 ms: a 30 ms cycle waits 70 ms, while a cycle of 100 ms
            // or more starts the next one at once. A stop during the wait cancels the delay by
            // throwing.
            var controlWaitTime = interval-sw.Elapsed;
            if (controlWaitTime>TimeSpan.Zero) await Task.Delay(controlWaitTime, stopToken);
        }
    }

    protected override void OnGuiUpdateTick()
    {
        if (UsbNode == null) return;
        // Set to true on every tick while a USB node is known.
        UsbNode.Connected = true;
        lock (_lock)
        {
            var dict = NodeStorages[UsbNode];
            // Reads the slices inside the lock so the background copy cannot change the buffer
            // mid-update; status flags come from the my_data region.
            UsbNode.UpdateVarsNoAge(dict);
            UsbNode.UpdateStatusFlagsFromInternalSignals(dict[VariableDef.Types.STORAGE.InputRead].Span);
        }
    }
}
