/*
 * Input block with an 'on' output and an unsafe 'error' output, driven by one input pin that is
 * off on GndVdc and on on GndGnd. Connectors are looked up by name on every access instead of
 * being stored. The error output starts disabled. EnableErrorOutput toggles it and notifies only
 * when the state actually changes.
 */
using System.Collections.Generic;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("0c224bb6-7509-4d46-b08a-ca6e37e6d0f3", typeof(Protos.GarviZa.VoltageWindow_DTO))]
    [VisibleAtReleaseLevel(PreReleaseType.Drop)]
    public class VoltageWindow : InputBlock
    {
        #region Properties

        /// <summary>
        /// The null-forgiving operator relies on the constructor having added outputs named exactly
        /// "on" and "error".
        /// </summary>
        public OutputConnector ON => GetOutput("on")!;
        public OutputConnector Error => GetOutput("error")!;

        public override IEnumerable<OutputConnector> OnOutputs => new[]
        {
            ON
        };

        [InspectorOrder( 1 )]
        public bool EnableErrorOutput
        {
            get => Error.IsEnabled;
            set
            {
                // Reads the connector's current state, so repeated sets of the same value do
                // nothing.
                if( EnableErrorOutput == value ) return;
                SetConnectorEnabled( Error, value );
                OnPropertyChanged(nameof(EnableErrorOutput));
            }
        }

        [InspectorOrder( 2 )]
        [MaxTypedTimeSpanValue( 10, TimeDisplayUnit.Seconds )]
        [MinTypedTimeSpanValue( 0, TimeDisplayUnit.Milliseconds )]
        [InspectorTimeSpanUnits( TimeDisplayUnit.Milliseconds )]
        public virtual TypedTimeSpan FilterOn
        {
            get => _filterOn;
            set => this.SetPropertyWithModification( ref _filterOn, value, nameof(FilterOn) );
        }
        private TypedTimeSpan _filterOn = TypedTimeSpan.ZeroMilliseconds;

        #endregion

        #region Creation & Destruction

        public VoltageWindow()
        {
            AddOutput("on");
            AddOutput("error", 1, NoConnectionValidation.Warning, Safeness.Unsafe).SubSignalName = "error";

            // Must come after the error output is added, because the setter reads Error through a
            // name lookup.
            EnableErrorOutput = false;

            PinCollection.AddMode(
                PinConfigurationMode.Input,
                new InputPin(this)
                {
                    AllowedSignalTypesOff = new[] { IoSignalType.GndVdc },
                    AllowedSignalTypesOn = new[] { IoSignalType.GndGnd }
                }
            );
        }

        #endregion

        #region Methods

        public override void UpdateOutputSignalNamesV06()
        {
            base.UpdateOutputSignalNamesV06();
            // Appends "_error" after the base naming pass, so 'v' becomes 'v_error'.
            Error.SignalName += "_error";
        }
        #endregion
    }
}
