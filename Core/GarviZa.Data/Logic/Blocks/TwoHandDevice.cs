/*
 * A synchronized input whose simultaneity settings are shown read-only in the inspector. It
 * overrides both properties with its own backing fields, so the base class's 500 ms default does
 * not apply. EnableSimultaneity starts false, which makes the generated command write simultaneity
 * as 0.
 */
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;


namespace GarviZa.Data.Logic.Blocks
{
    [AnyMap("7ac444d6-5fe6-46c6-aef4-9baa35a72c40")]
    public class TwoHandDevice : SynchronizedInput
    {
        #region Properties

        [InspectorReadOnly]
        [InspectorInclude(TimeDisplayUnit.Seconds)]
        public override TypedTimeSpan Simultaneity
        {
            get => _simultaneity;
            set => this.SetPropertyWithModification( ref _simultaneity, value, nameof(Simultaneity) );
        }
        private TypedTimeSpan _simultaneity;

        [InspectorReadOnly]
        public override bool EnableSimultaneity
        {
            get => _enableSimultaneity;
            set => this.SetPropertyWithModification( ref _enableSimultaneity, value, nameof(EnableSimultaneity) );
        }
        private bool _enableSimultaneity;

        #endregion
    }
}
