/*
 * Lists a node's numbered IO terminals in two columns and labels each one with the logic block and
 * pin assigned to it. The constructor creates the terminals for the node's hardware type,
 * subscribes to the logic container's LogicChanged event, collects both columns into one list and
 * refreshes them. On each refresh, pin numbers from blocks that implement IHavePins are matched to
 * terminal numbers, and the matching block and pin are set on each terminal. The setters of
 * IoTerminalViewModel then raise notifications for the display strings derived from them.
 * Terminals 15 and 16 show relay text in place of signal types.
 */
using System.ComponentModel;
using System.Reflection;
using Util;
using System.Linq;
using JetBrains.Annotations;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Properties;
using Caliburn.Micro;
using Gemini.Framework.Localization;
using Protos.GarviZa;
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Extensions.Logging;

namespace GarviZa.Modules.ProjectManager.NodeParts.NodeIos
{
    public class NodeIosViewModel : PropertyChangedBase
    {
        private static readonly Microsoft.Extensions.Logging.ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Node wrapper whose Node supplies the hardware type, the blocks and the logic container.
        /// </summary>
        private readonly NodeViewModel _node;

        public IObservableCollection<IoTerminalViewModel> TerminalsLeft { get; }

        public IObservableCollection<IoTerminalViewModel> TerminalsRight { get; }

        /// <summary>
        /// Both columns in one list. It is filled once in the constructor after
        /// InitializeTerminals, so terminals added to the columns later would not be refreshed.
        /// </summary>
        private readonly List<IoTerminalViewModel> _all;

        public NodeIosViewModel([NotNull] NodeViewModel node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));

            TerminalsLeft = new BindableCollection<IoTerminalViewModel>();
            TerminalsRight = new BindableCollection<IoTerminalViewModel>();
            _all = new List<IoTerminalViewModel>();

            _node = node;

            // This has to run before the AddRange calls below, or _all would stay empty.
            InitializeTerminals(_node.Node.Settings.HardwareType);

            _node.Node.LogicContainer.LogicChanged += LogicContainerOnLogicChanged;

            _all.AddRange(TerminalsLeft);
            _all.AddRange(TerminalsRight);

            RefreshTerminals();
        }

        private void InitializeTerminals(NodeHardwareType nodeType)
        {
            // Terminals 1 to 14 alternate odd left and even right; only S16 hardware adds 15 on
            // the left and 16 on the right.
            for (int i = 1; i <= 14; i++)
            {
                if (i % 2 == 0)
                    TerminalsRight.Add(new IoTerminalViewModel(i));
                else
                    TerminalsLeft.Add(new IoTerminalViewModel(i));
            }

            // Any other hardware type stops here with 7 terminals on the left (1, 3, ..., 13) and
            // 7 on the right (2, 4, ..., 14).
            if (nodeType != NodeHardwareType.S16) return;

            TerminalsLeft.Add(new IoTerminalViewModel(15));
            TerminalsRight.Add(new IoTerminalViewModel(16));
        }

        private void LogicContainerOnLogicChanged(object sender, EventArgs e)
        {
            RefreshTerminals();
        }

        /// <summary>
        /// The map is rebuilt from scratch on every call, so it reflects only the blocks present
        /// now.
        /// </summary>
        public void RefreshTerminals()
        {
            // Build lookup: pin number → (block, pin)
            var pinMap = new Dictionary<int, (LogicBlock Block, IPin Pin)>();
            foreach (var pinHolder in _node.Node.Blocks.OfType<IHavePins>())
            {
                foreach (var pin in pinHolder.Pins)
                {
                    // Pins with number 0 are skipped and never reach a terminal. If two pins share
                    // a number, the one enumerated last wins.
                    if (pin.PinNumber != 0)
                        pinMap[pin.PinNumber] = ((LogicBlock)pinHolder, pin);
                }
            }

            foreach (var terminal in _all)
            {
                // Pin numbers without a terminal (for example 16 on non-S16 hardware) are ignored.
                // Terminals without a match are cleared, so removed assignments disappear.
                if (pinMap.TryGetValue(terminal.Number, out var match))
                {
                    terminal.Block = match.Block;
                    terminal.Pin = match.Pin;
                }
                else
                {
                    terminal.Block = null;
                    terminal.Pin = null;
                }
                // Refresh re-announces all properties even when Block and Pin are unchanged, which
                // the equality-guarded setters alone would not do.
                terminal.Refresh();
            }
        }
    }

    public class IoTerminalViewModel : PropertyChangedBase
    {
        public int Number { get; }

        private IPin _pin;
        /// <summary>
        /// Setting a pin raises notifications for every property derived from it, and then for Pin
        /// itself.
        /// </summary>
        public IPin Pin
        {
            get => _pin;
            set
            {
                if (Equals(_pin, value)) return;
                _pin = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Direction)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalTypeOn)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalTypeOff)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalsToDisplay)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextToDisplayLeft)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextToDisplayRight)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Pin)));
            }
        }

        private LogicBlock _block;
        public LogicBlock Block
        {
            get => _block;
            set
            {
                if (Equals(_block, value)) return;
                _block = value;

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(BlockName)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextToDisplayLeft)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextToDisplayRight)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Block)));
            }
        }

        public IoDirection? Direction => Pin?.Direction;

        /// <summary>
        /// Null without a pin. Terminals 15 and 16 return the uppercase relay resource text; any
        /// other terminal returns the localized name of the pin's on signal type.
        /// </summary>
        public string SignalTypeOn
        {
            get
            {
                if (Pin == null) return null;

                switch (Number)
                {
                    case 15:
                        // must be a special case since we do not have information about the signal type
                        return Resources.Relay.ToUpper();
                    case 16:
                        // must be a special case since we do not have information about the signal type
                        return Resources.Relay.ToUpper();
                    default:
                        return ResourceCache.Global.GetEnumName(Pin.SignalTypeOn);
                }
            }
        }

        public string SignalTypeOff
        {
            get
            {
                if (Pin == null) return null;

                switch (Number)
                {
                    case 15:
                        // must be a special case since we do not have information about the signal type
                        return Resources.Relay.ToUpper();
                    case 16:
                        // must be a special case since we do not have information about the signal type
                        return Resources.Relay.ToUpper();
                    default:
                        return ResourceCache.Global.GetEnumName(Pin.SignalTypeOff);
                }
            }
        }

        /// <summary>
        /// For ordinary terminals, the off and on names joined by a slash, for example "A/B" for
        /// off A and on B.
        /// </summary>
        public string SignalsToDisplay
        {
            get
            {
                if (Pin == null) return null;

                switch (Number)
                {
                    case 15:
                        // must be a special case since we do not have information about the signal type
                        return Resources.Relay.ToUpper();
                    case 16:
                        // must be a special case since we do not have information about the signal type
                        return Resources.Relay.ToUpper();
                    default:
                        return $"{ResourceCache.Global.GetEnumName(Pin.SignalTypeOff)}/{ResourceCache.Global.GetEnumName(Pin.SignalTypeOn)}";
                }
            }
        }

        /// <summary>
        /// The block's DisplayName is preferred; when it is null or empty, the localized display
        /// name of the block's type is used.
        /// </summary>
        public string BlockName
        {
            get
            {
                var block = Block;
                if (block == null) return null;

                if (!string.IsNullOrEmpty(block.DisplayName)) return block.DisplayName;

                return ResourceCache.Global.GetTypeDisplayName(block.GetType());
            }
        }

        /// <summary>
        /// For block name X and signals A/B, this gives " (X) A/B" and TextToDisplayRight gives
        /// "A/B (X)". Without a block, only the signals remain, and without a pin the signal part
        /// is empty.
        /// </summary>
        public string TextToDisplayLeft => 
            (BlockName != null ? $" ({BlockName}) " : "") +
            $"{SignalsToDisplay}";

        public string TextToDisplayRight =>
            $"{SignalsToDisplay}{(BlockName != null ? $" ({BlockName})" : "")}";

        public IoTerminalViewModel(int number)
        {
            Number = number;
        }

    }
}
