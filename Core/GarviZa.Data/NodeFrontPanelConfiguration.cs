/*
 * Describes a node's front panel: five button positions and four Q connectors, whose setters raise
 * PropertyChanged only when the value changes. Validate reports the first gap in the button
 * sequence. GenerateFrontPanelFromBlocks builds a new panel from logic blocks: it picks
 * button-like input blocks, sorts them by pin number and fills positions 1–4 in that order. The
 * two AutoMap attributes register mapping to and from NodeFrontPanelConfiguration_DTO and from
 * this class to itself.
 */
using AutoMapper;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Util.Inspection.Attributes;
using Protos.GarviZa;

namespace GarviZa.Data
{
    [AutoMap(typeof(NodeFrontPanelConfiguration_DTO), ReverseMap = true)]
    [AutoMap(typeof(NodeFrontPanelConfiguration))]
    public class NodeFrontPanelConfiguration : INotifyPropertyChanged
    {
        private FrontPanelButton _btnPos1;
        /// <summary>
        /// Positions differ in their InspectorExcept lists: position 1 lists only LargeEStop,
        /// positions 2–4 list LargeEStop, EStop and EStopBlock, and position 5 lists EStop and
        /// EStopBlock.
        /// </summary>
        [InspectorOrder(1.0)]
        [InspectorExcept(FrontPanelButton.LargeEStop)]
        public FrontPanelButton BtnPos1
        {
            get => _btnPos1;
            set
            {
                if (_btnPos1 != value)
                {
                    _btnPos1 = value;
                    OnPropertyChanged();
                }
            }
        }

        private FrontPanelButton _btnPos2;
        [InspectorOrder(2.0)]
        [InspectorExcept(FrontPanelButton.LargeEStop, FrontPanelButton.EStop, FrontPanelButton.EStopBlock)]
        public FrontPanelButton BtnPos2
        {
            get => _btnPos2; 
            set
            {
                if (_btnPos2 != value)
                {
                    _btnPos2 = value;
                    OnPropertyChanged();
                }
            }
        }

        private FrontPanelButton _btnPos3;
        [InspectorOrder(3.0)]
        [InspectorExcept(FrontPanelButton.LargeEStop, FrontPanelButton.EStop, FrontPanelButton.EStopBlock)]
        public FrontPanelButton BtnPos3
        {
            get => _btnPos3; 
            set
            {
                if (_btnPos3 != value)
                {
                    _btnPos3 = value;
                    OnPropertyChanged();
                }
            }
        }

        private FrontPanelButton _btnPos4;
        [InspectorOrder(4.0)]
        [InspectorExcept(FrontPanelButton.LargeEStop, FrontPanelButton.EStop, FrontPanelButton.EStopBlock)]
        public FrontPanelButton BtnPos4
        {
            get => _btnPos4; 
            set
            {
                if (_btnPos4 != value)
                {
                    _btnPos4 = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Unlike positions 1–4, position 5 starts as LargeEStop. Validate accepts LargeEStop here
        /// even when position 4 is Unspecified.
        /// </summary>
        private FrontPanelButton _btnPos5 = FrontPanelButton.LargeEStop;
        [InspectorOrder(5.0)]
        [InspectorExcept(FrontPanelButton.EStop, FrontPanelButton.EStopBlock)]
        public FrontPanelButton BtnPos5
        {
            get => _btnPos5;
            set
            {
                if (_btnPos5 != value)
                {
                    _btnPos5 = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The connectors follow the buttons in inspector order, from 6 to 9.
        /// </summary>
        private QConnector _connectorQ1;
        [InspectorOrder(6.0)]
        public QConnector ConnectorQ1
        {
            get => _connectorQ1;
            set
            {
                if (_connectorQ1 != value)
                {
                    _connectorQ1 = value;
                    OnPropertyChanged();
                }
            }
        }

        private QConnector _connectorQ2;
        [InspectorOrder(7.0)]
        public QConnector ConnectorQ2
        {
            get => _connectorQ2;
            set
            {
                if (_connectorQ2 != value)
                {
                    _connectorQ2 = value;
                    OnPropertyChanged();
                }
            }
        }

        private QConnector _connectorQ3;
        [InspectorOrder(8.0)]
        public QConnector ConnectorQ3
        {
            get => _connectorQ3;
            set
            {
                if (_connectorQ3 != value)
                {
                    _connectorQ3 = value;
                    OnPropertyChanged();
                }
            }
        }

        private QConnector _connectorQ4;
        [InspectorOrder(9.0)]
        public QConnector ConnectorQ4
        {
            get => _connectorQ4;
            set
            {
                if (_connectorQ4 != value)
                {
                    _connectorQ4 = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "InvertIf")]
        public string Validate()
        {
            // The resource string is formatted with two arguments: the empty position and the
            // filled position after it.
            var val = Properties.Resources.ButtonPositionsInvalidMessage;

            // If any button present then last is NONE or EStop
            if (BtnPos4 == FrontPanelButton.Unspecified &&
                BtnPos5 != FrontPanelButton.Unspecified &&
                BtnPos5 != FrontPanelButton.LargeEStop)
            {
                return string.Format(val, "4", "5");
            }

            if (BtnPos3 == FrontPanelButton.Unspecified &&
                BtnPos4 != FrontPanelButton.Unspecified)
            {
                return string.Format(val, "3", "4");
            }

            if (BtnPos2 == FrontPanelButton.Unspecified &&
                BtnPos3 != FrontPanelButton.Unspecified)
            {
                return string.Format(val, "2", "3");
            }

            if (BtnPos1 == FrontPanelButton.Unspecified &&
                BtnPos2 != FrontPanelButton.Unspecified)
            {
                return string.Format(val, "1", "2");
            }

            return null;
        }

        /// <summary>
        /// Throws ArgumentNullException for null blocks. Position 5 is set to LargeEStop and is
        /// never touched afterwards. Positions 1–4 get entries from the sorted button list, in
        /// order.
        /// </summary>
        public static NodeFrontPanelConfiguration GenerateFrontPanelFromBlocks(IEnumerable<LogicBlock> blocks)
        {
            if (blocks == null) throw new ArgumentNullException(nameof(blocks));

            var frontPanel = new NodeFrontPanelConfiguration { BtnPos5 = FrontPanelButton.LargeEStop };
            // Keeps InputBlocks whose pins are all even-numbered and that are PushButton, EStop or
            // SelectorSwitch; the or combinators belong to the is pattern. The sort key is the
            // lowest positive pin number; a pin numbered 0 or below counts as 1000000. For pins
            // {0, 4} the key is 4, and for {0} it is 1000000. A block with no pins passes All but
            // makes Min throw InvalidOperationException. OrderBy is stable, so blocks with equal
            // keys keep their input order.
            var sortedBlocks = blocks.OfType<InputBlock>()
                .Where(i => i.PinCollection.All(p => p.PinNumber % 2 == 0) && i is PushButton or EStop or SelectorSwitch)
                .OrderBy(i => i.PinCollection.Min(pin => pin.PinNumber > 0 ? pin.PinNumber : 1000000))
                .ToList();

            // Gets one entry per sorted block, in sorted order.
            var buttonPositions = new List<FrontPanelButton>();
            foreach (var input in sortedBlocks)
            {
                if (input is EStop)
                {
                    buttonPositions.Add(FrontPanelButton.EStop);
                    continue;
                }

                if (input is PushButton pushButton)
                {
                    // A color outside the six listed cases throws ArgumentOutOfRangeException,
                    // which ends the whole generation.
                    FrontPanelButton button = pushButton.ButtonColor switch
                    {
                        PushButton_DTO.Types.PushButtonColor.Red => FrontPanelButton.PbRed,
                        PushButton_DTO.Types.PushButtonColor.Green => FrontPanelButton.PbGreen,
                        PushButton_DTO.Types.PushButtonColor.Blue => FrontPanelButton.PbBlue,
                        PushButton_DTO.Types.PushButtonColor.Yellow => FrontPanelButton.PbYellow,
                        PushButton_DTO.Types.PushButtonColor.White => FrontPanelButton.PbWhite,
                        PushButton_DTO.Types.PushButtonColor.Black => FrontPanelButton.PbBlack,
                        _ => throw new ArgumentOutOfRangeException()
                    };
                    buttonPositions.Add(button);
                    continue;
                }

                // This is the last possible type, so no continue is needed.
                if (input is SelectorSwitch)
                {
                    buttonPositions.Add(FrontPanelButton.Switch);
                }
            }

            // Each step moves the front entry into the next position. Entries after the fourth are
            // dropped, and positions with no entry keep their default. Example: sorted [EStop, red
            // button, switch] gives BtnPos1 = EStop, BtnPos2 = PbRed and BtnPos3 = Switch, leaves
            // BtnPos4 unassigned and keeps BtnPos5 = LargeEStop.
            if (buttonPositions.Count > 0)
            {
                frontPanel.BtnPos1 = buttonPositions.First();
                buttonPositions.RemoveAt(0);
            }

            if (buttonPositions.Count > 0)
            {
                frontPanel.BtnPos2 = buttonPositions.First();
                buttonPositions.RemoveAt(0);
            }

            if (buttonPositions.Count > 0)
            {
                frontPanel.BtnPos3 = buttonPositions.First();
                buttonPositions.RemoveAt(0);
            }

            if (buttonPositions.Count > 0)
            {
                frontPanel.BtnPos4 = buttonPositions.First();
                buttonPositions.RemoveAt(0);
            }

            return frontPanel;
        }
    }
}
