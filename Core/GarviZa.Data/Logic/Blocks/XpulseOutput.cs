/*
 * Synchronized output block with unchanged behaviour, except that the feedback enable and feedback
 * monitoring time are hidden from the inspector.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks
{
	[AnyMap("1dbe3299-4c41-43a5-9921-8a8094bd0043")]
	public class XpulseOutput : SynchronizedOutput
	{
		[InspectorIgnore]
		public override bool EnableFeedbackInput => base.EnableFeedbackInput;

		[InspectorIgnore]
		public override TypedTimeSpan FeedbackMonitoringTime => base.FeedbackMonitoringTime;
	}
}
