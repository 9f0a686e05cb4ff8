/*
 * Analog window input: one voltage-window pin in AnalogInput mode feeds two outputs, src0 and
 * src1. The compare type and four integer thresholds are plain settings with defaults 25, 50, 75
 * and 90. They are passed unchanged to the pin when Sl3 is generated. UpdateOutputSignalNames
 * copies the pin's two source names onto the outputs, so the outputs and the pin's generated
 * entries can share names.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using System.Collections.Generic;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("8988bbca-abf1-4fb1-b616-aa224bac08f8", typeof(Protos.GarviZa.WinInput_DTO))]
    [VisibleAtReleaseLevel( PreReleaseType.Drop )]
    public class WinInput : InputBlock
    {
        #region Properties
        /// <summary>
        /// Every output counts as an on-output, so both src0 and src1 are listed.
        /// </summary>
        public override IEnumerable<OutputConnector> OnOutputs => AllOutputs;
        /// <summary>
        /// Held so that naming and Sl3 generation reach the same pin instance that was registered
        /// with the collection.
        /// </summary>
        private readonly VoltageWindowInputPin _pin;

        [InspectorOrder(1)]
        [InspectorExcept( VoltageCompareType.Unspecified )]
        public VoltageCompareType CompareType
        {
            get => _compareType;

            set => this.SetPropertyWithModification( ref _compareType, value, nameof(CompareType) );
        }
        /// <summary>
        /// Read as percent or volts depending on CompareType. This class enforces no ordering among
        /// the thresholds.
        /// </summary>
        [InspectorOrder(2)]
        public int LowerThresholdPercentOrVolt
        {
            get => _lowerThresholdPercentOrVolt;

            set => this.SetPropertyWithModification( ref _lowerThresholdPercentOrVolt, value, nameof(LowerThresholdPercentOrVolt) );
        }
        [InspectorOrder(3)]
        public int MiddleThresholdPercentOrVolt
        {
            get => _middleThresholdPercentOrVolt;

            set => this.SetPropertyWithModification( ref _middleThresholdPercentOrVolt, value, nameof(MiddleThresholdPercentOrVolt) );
        }
        [InspectorOrder(4)]
        public int UpperThresholdPercentOrVolt
        {
            get => _upperThresholdPercentOrVolt;

            set => this.SetPropertyWithModification( ref _upperThresholdPercentOrVolt, value, nameof(UpperThresholdPercentOrVolt) );
        }
        [InspectorOrder(5)]
        public int ThresholdShortToPlusPercentOrVolt
        {
            get => _thresholdShortToPlusPercentOrVolt;

            set => this.SetPropertyWithModification( ref _thresholdShortToPlusPercentOrVolt, value, nameof(ThresholdShortToPlusPercentOrVolt) );
        }
        #endregion


        #region Fields
        /// <summary>
        /// The threshold defaults are percentages, matching the default compare type.
        /// </summary>
        private VoltageCompareType _compareType = VoltageCompareType.Percent;
        private int _lowerThresholdPercentOrVolt = 25;
        private int _middleThresholdPercentOrVolt = 50;
        private int _upperThresholdPercentOrVolt = 75;
        private int _thresholdShortToPlusPercentOrVolt = 90;
        #endregion

        #region Creation & Destruction 

        public WinInput()
        {
            AddOutput( "src0" ).SubSignalName = "src0";
            AddOutput( "src1", 1 ).SubSignalName = "src1";
            _pin = new VoltageWindowInputPin( this );
            PinCollection.AddMode( PinConfigurationMode.AnalogInput, _pin );
        }

        public override void UpdateOutputSignalNames()
        {
            base.UpdateOutputSignalNames();
            // The null-forgiving operator relies on the constructor having added outputs named
            // "src0" and "src1".
            GetOutput("src0")!.SignalName = _pin.SignalNameSrc0;
            GetOutput("src1")!.SignalName = _pin.SignalNameSrc1;
        }

        public override void GenerateSl3( Sl3Doc doc, Sl3Node node )
        {
            // All generation is delegated to the pin, and the block adds no logic line of its own.
            _pin.GenerateSl3VoltageWindow(
                doc,
                node,
                CompareType,
                LowerThresholdPercentOrVolt,
                MiddleThresholdPercentOrVolt,
                UpperThresholdPercentOrVolt,
                ThresholdShortToPlusPercentOrVolt
            );
        }
        #endregion


    }
}
