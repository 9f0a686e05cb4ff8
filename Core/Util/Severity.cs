/*
 * Severity levels numbered Debug 0 to Fatal 5, plus time display units.
 */
using System.ComponentModel.Design;

namespace Util
{
	public enum Severity
	{
		Debug,
		Success,
		Info,
		Warn,
		Error,
		Fatal,
	}

	public enum TimeDisplayUnit
	{
		Milliseconds,
		Seconds,
		Minutes,
		Hours,
	}
}
