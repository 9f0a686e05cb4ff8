/*
 * A logic input block whose single output turns into a constant signal: "1" when ToNode is within
 * the project's node count, otherwise "0". The target node and the fast-reaction flag each raise a
 * logic-changed notification when changed.
 */
using JetBrains.Annotations;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("fc42aa59-5774-42c9-9489-0dfdc19db484", typeof(CanLinkOk_DTO))]
    public class CanLinkOk : LogicBlock, ILogicInput
    {
        private int toNode;
        private bool useShortReactionTime;

        /// <summary>
        /// The editor shows values such as 5 as "N05" and shows 0 as "--".
        /// </summary>
        [InspectorListRangeEditor(0, 16, "N{0:d2}", ZeroDisplayName = "--"), MinValue(1), MaxValue(16)]
        public int ToNode
        {
            get => toNode;
            set
            {
                if (toNode == value) return;
                toNode = value;
                NotifyLogicChanged(nameof(ToNode));
            }
        }

        /// <summary>
        /// If true, enable "Schnellerkennung" if possible.
        /// </summary>
        [UsedImplicitly]
        public bool UseShortReactionTime
        {
            get => useShortReactionTime;
            set
            {
                if (useShortReactionTime == value) return;
                useShortReactionTime = value;
                NotifyLogicChanged(nameof(UseShortReactionTime));
            }
        }

        public CanLinkOk()
        {
            AddOutput("");
        }

        public override void UpdateOutputSignalNames()
        {
            // With no project the count is 0, so every ToNode above 0 gives "0".
            var maxNumberOfNodes = this.Project?.Nodes.Count ?? 0;
            base.UpdateOutputSignalNames();
            // The base names are set first and then replaced by the constant. Example: with 3
            // nodes, ToNode 2 gives "1" and ToNode 5 gives "0"; ToNode 0 always gives "1".
            foreach (var enabledOutput in EnabledOutputs)
                enabledOutput.SignalName = ToNode <= maxNumberOfNodes ? "1" : "0";
        }
    }
}
