/*
 * Abstract base for input blocks that merge their input pins into one synchronized 'on' signal.
 * They also have an error output and three sub-error outputs, all created disabled. Filter,
 * simultaneity, require-all-zero and startup-test settings are edited as inspector properties and
 * are only read when GenerateSl3 builds the logic line. Each pin first emits its own Sl3 entries.
 * The block then adds either a plain delay line for the simple single-pin case or a sync_inputs
 * command listing every pin. Changing FilterOff also raises a change for ReactionTime, which
 * depends on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;


namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("cc9ded1e-9050-4c95-9bf4-26138dd0cee1", typeof(Protos.GarviZa.SynchronizedInput_DTO))]
    public abstract class SynchronizedInput : InputBlock
    {
        #region Fields

        /// <summary>
        /// Exposed only through their signal-name properties below. Each is created disabled in the
        /// constructor.
        /// </summary>
        private readonly OutputConnector _twoChannelErrorOutput;
        private readonly OutputConnector _simultaneityErrorOutput;
        private readonly OutputConnector _waitingForZeroErrorOutput;

        #endregion

        #region Properties

        public OutputConnector ON { get; }
        public OutputConnector ErrorOutput { get; }

        public string TwoChannelErrorSignalName => _twoChannelErrorOutput.SignalName;
        public string SimultaneityErrorSignalName => _simultaneityErrorOutput.SignalName;
        public string WaitingForZeroErrorSignalName => _waitingForZeroErrorOutput.SignalName;

        /// <summary>
        /// Built from the block's own signal name: a block named 'x' gives 'x.error'.
        /// </summary>
        public string OtherErrorSignalName => SignalName + ".error";

        public override IEnumerable<OutputConnector> OnOutputs => new[]
        {
            ON
        };
        /// <summary>
        /// Only the off filter is added; FilterOn does not count. Example: a base of 20 ms with
        /// FilterOff of 30 ms gives 50.
        /// </summary>
        public override int ReactionTime =>
            base.ReactionTime
            + this.FilterOff.RoundedMillis;

        /// <summary>
        /// Read-only view of the error connector's enabled state. This class defines no setter for
        /// it.
        /// </summary>
        [InspectorOrder(1)]
        public virtual bool EnableErrorOutput => ErrorOutput.IsEnabled;

        [InspectorOrder(2)]
        [MaxTypedTimeSpanValue( 10, TimeDisplayUnit.Seconds )]
        [MinTypedTimeSpanValue( 0, TimeDisplayUnit.Milliseconds )]
        [InspectorTimeSpanUnits( TimeDisplayUnit.Milliseconds )]
        public virtual TypedTimeSpan FilterOn
        {
            get => _filterOn;
            set => this.SetPropertyWithModification( ref _filterOn, value, nameof(FilterOn) );
        }
        private TypedTimeSpan _filterOn = TypedTimeSpan.ZeroMilliseconds;


        [InspectorOrder(3)]
        [MaxTypedTimeSpanValue( 10, TimeDisplayUnit.Seconds )]
        [MinTypedTimeSpanValue( 0, TimeDisplayUnit.Milliseconds )]
        [InspectorTimeSpanUnits( TimeDisplayUnit.Milliseconds )]
        public virtual TypedTimeSpan FilterOff
        {
            get => _filterOff;
            set
            {
                // The early return skips notifications when the value is unchanged. This setter
                // raises them itself instead of using SetPropertyWithModification.
                if( _filterOff == value ) return;
                _filterOff = value;

                // ReactionTime is derived from FilterOff, so its listeners are told first.
                OnPropertyChanged(nameof(ReactionTime));
                OnPropertyChanged(nameof(FilterOff));
            }
        }
        private TypedTimeSpan _filterOff = TypedTimeSpan.ZeroMilliseconds;

        [InspectorOrder(4)]
        public virtual bool EnableSimultaneity
        {
            get => _enableSimultaneity;
            set => this.SetPropertyWithModification( ref _enableSimultaneity, value, nameof(EnableSimultaneity) );
        }
        private bool _enableSimultaneity;

        [InspectorShowIfAttribute( nameof( EnableSimultaneity ) )]
        [InspectorOrder(5)]
        [MaxTypedTimeSpanValue( 10, TimeDisplayUnit.Seconds )]
        [MinTypedTimeSpanValue( 0, TimeDisplayUnit.Milliseconds )]
        [InspectorTimeSpanUnits( TimeDisplayUnit.Milliseconds, TimeDisplayUnit.Seconds )]
        public virtual TypedTimeSpan Simultaneity
        {
            get => _simultaneity;
            set => this.SetPropertyWithModification( ref _simultaneity, value, nameof(Simultaneity) );
        }
        /// <summary>
        /// The 500 ms default reaches the generated command only while EnableSimultaneity is true;
        /// otherwise 0 is written.
        /// </summary>
        private TypedTimeSpan _simultaneity = TypedTimeSpan.FromMilliseconds( 500 );

        [InspectorOrder(6)]
        [InspectorTimeSpanUnits( TimeDisplayUnit.Milliseconds, TimeDisplayUnit.Seconds )]
        public virtual TypedTimeSpan RequireAllZero
        {
            get => _requireAllZero;
            set => this.SetPropertyWithModification( ref _requireAllZero, value, nameof(RequireAllZero) );
        }

        /// <summary>
        /// Any non-zero value forces the sync_inputs form, even with a single pin.
        /// </summary>
        private TypedTimeSpan _requireAllZero = TypedTimeSpan.ZeroMilliseconds;

        [InspectorOrder(7)]
        public virtual bool StartupTest
        {
            get => _startupTest;

            set => this.SetPropertyWithModification( ref _startupTest, value, nameof(StartupTest) );
        }
        /// <summary>
        /// Like a non-zero RequireAllZero, enabling this forces the sync_inputs form.
        /// </summary>
        private bool _startupTest;
        #endregion

        #region Creation & destruction

        protected SynchronizedInput()
        {
            // Indices 0 to 4 fix the order of the five outputs. Every output except ON is switched
            // off right after it is added.
            ON = AddOutput<OutputConnector>( new OutputConnector( this, "on", 0 ) );
            ErrorOutput = AddOutput<OutputConnector>( new OutputConnector( this, "error", 1 ) );
            ErrorOutput.SubSignalName = "error";
            ErrorOutput.DefaultSafeness = Safeness.Unsafe;
            SetConnectorEnabled( ErrorOutput, false );

            _twoChannelErrorOutput = AddOutput( "two_channel_error", 2 );
            SetConnectorEnabled( _twoChannelErrorOutput, false );
            _twoChannelErrorOutput.SubSignalName = "error_two_channel";
            _twoChannelErrorOutput.SubSignalNameV06 = "error_two_channel";
            _simultaneityErrorOutput = AddOutput( "simultaneity_error", 3 );
            SetConnectorEnabled( _simultaneityErrorOutput, false );
            _simultaneityErrorOutput.SubSignalName = "error_simultaneity";
            _simultaneityErrorOutput.SubSignalNameV06 = "error_simultaneity";
            _waitingForZeroErrorOutput = AddOutput( "waiting_for_zero", 4 );
            SetConnectorEnabled( _waitingForZeroErrorOutput, false );
            _waitingForZeroErrorOutput.SubSignalName = "error_waiting_for_zero";
            _waitingForZeroErrorOutput.SubSignalNameV06 = "error_waiting_for_zero";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends the suffix on top of the name the base method assigned. For example, 'b' becomes
        /// 'b_error'.
        /// </summary>
        public override void UpdateOutputSignalNamesV06()
        {
            base.UpdateOutputSignalNamesV06();
            ErrorOutput.SignalName += "_error";
        }

        public override void GenerateSl3( Sl3Doc doc, Sl3Node node )
        {
            // Pins emit their own IO entries before the logic line that refers to their ON names.
            foreach( InputPin pin in PinCollection )
                pin.GenerateSl3( doc, node );

            // If there is only one input, the 'sync_inputs' command cannot be used, because it needs at least two inputs
            if( PinCollection.Count() == 1 && RequireAllZero.RoundedMillis == 0 && !StartupTest )
            {
                InputPin input = PinCollection.Single();
                // Example: block 'a' with pin ON name 'p', FilterOn 10 ms and FilterOff 20 ms
                // gives "var.a = delay(input=p) | t_on=10, t_off=20".
                node.Logic.Add( $"var.{SignalName} = delay(input={input.SignalNameON}) | t_on={FilterOn.RoundedMillis}, t_off={FilterOff.RoundedMillis}" );
            }
            else
            {
                // Joins one 'i=<name>' per pin with a comma and a space, e.g. "i=p1, i=p2".
                string inputList = string.Join( ", ", PinCollection.Select( p => $"i={p.SignalNameON}" ) );
                // Parameters are separated by commas with no spaces. StartupTest is written
                // through bool's ToString, so it appears as True or False.
                string commandString = $"req_zero_time={RequireAllZero.RoundedMillis}," +
                    $"simultaneity={( EnableSimultaneity ? Simultaneity.RoundedMillis : 0 )}," +
                    $"debounce_on={FilterOn.RoundedMillis}," +
                    $"debounce_off={FilterOff.RoundedMillis}," +
                    $"startup_test={StartupTest}";

                node.Logic.Add( $"var.{SignalName} = sync_inputs({inputList}) | {commandString}" );
            }
        }

        #endregion
    }
}
