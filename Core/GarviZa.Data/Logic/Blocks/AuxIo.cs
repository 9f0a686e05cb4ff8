/*
 * Defines two unsafe blocks that tie a logic signal to a numbered aux slot (0 to 63): AuxInput
 * feeds a slot's value out through its single output, and AuxOutput takes a signal on its single
 * input. Changing either slot number raises a logic-changed notification. During Sl3 generation
 * each block records a bool, non-safe Sl3Memory under its own SignalName in the node's AuxInp or
 * AuxOut map, creating that map on first use. AuxOutput also appends a copy line that routes its
 * input signal into its aux slot.
 */
using System;
using System.Collections.Generic;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("5cfc1520-6561-4da7-a4f8-b4440aade947", typeof(AuxInput_DTO))]
    [VisibleAtReleaseLevel(PreReleaseType.Drop)]
    public class AuxInput : UnsafeLogicBlock, ILogicInput
    {
        private readonly OutputConnector output;
        private int inputNumber;

        public OutputConnector Output => output;

        [InspectorListRangeEditor(0, 64-1)] // XML "aux.inp" node goes from [0] to [63]
        public int InputNumber
        {
            get => inputNumber;
            set
            {
                if (inputNumber == value) return;
                inputNumber = value;
                NotifyLogicChanged(nameof(InputNumber));
            }
        }

        public AuxInput()
        {
            // An unconnected output is only a warning here, while AuxOutput treats an unconnected
            // input as an error.
            output = AddOutput("", 0, NoConnectionValidation.Warning, Safeness.Unsafe);
            Output.MyVarClass = "aux.inp";
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            if (node == null) throw new ArgumentNullException(nameof(node));

            var mapping = node.Memories;

            // The map may still be null for the first aux block of a node, so it is created on
            // first use and shared by later blocks of that node.
            mapping.AuxInp ??= new Dictionary<string, Sl3Memory>();

            // The indexer overwrites silently, so two aux inputs with the same SignalName leave
            // only the last entry.
            node.Memories.AuxInp[SignalName] = new Sl3Memory()
            {
                Position = InputNumber,
                Safe = false,
                Typ = "bool"
            };
        }
    }

    [AnyMap("c3d5e647-62f9-4da0-a499-2224e53431cc", typeof(AuxOutput_DTO))]
    [VisibleAtReleaseLevel(PreReleaseType.Drop)]
    public class AuxOutput : UnsafeLogicBlock, ILogicOutput
    {
        private readonly InputConnector input;
        private int outputNumber;

        public InputConnector Input => input;

        /// <summary>
        /// This editor allows 0 to 63, the same as the input range.
        /// </summary>
        [InspectorListRangeEditor(0, 64-1)]
        public int OutputNumber
        {
            get => outputNumber;
            set
            {
                if (outputNumber == value) return;
                outputNumber = value;
                NotifyLogicChanged(nameof(OutputNumber));
            }
        }

        public AuxOutput()
        {
            // A missing connection on this input is an error, unlike AuxInput's output, which only
            // warns.
            input = AddInput("", 0, NoConnectionValidation.Error, Safeness.Unsafe);
        }

        public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            if (node == null) throw new ArgumentNullException(nameof(node));

            var mapping = node.Memories;

            mapping.AuxOut ??= new Dictionary<string, Sl3Memory>();

            node.Memories.AuxOut[SignalName] = new Sl3Memory()
            {
                Position = OutputNumber,
                Safe = false,
                Typ = "bool"
            };
            // For SignalName "A" and an input signal named "B", this adds "aux.out.A = B".
            node.Copies.Add("aux.out." + SignalName + " = " + Input.SignalName);
        }
    }
}
