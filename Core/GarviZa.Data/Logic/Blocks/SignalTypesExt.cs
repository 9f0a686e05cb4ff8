using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks;

public static class SignalTypesExt
{
	/// <summary>
	/// Converts a signal type to its V06 input string representation.
	/// </summary>
	/// <param name="signal">The signal type to convert.</param>
	/// <returns>The V06 input string representation.</returns>
	public static string ToV06InputString(this IoSignalType signal)
	{
		// Plus is handled separately because the generic path would give the same uppercase text
		// anyway. This keeps its spelling independent of the enum name.
		if (signal == IoSignalType.Plus)
			return "PLUS";
		var res = signal.ToString().ToUpper();
		if (res.EndsWith("PULSE"))
		{
			// An underscore goes before the PULSE suffix, so SupplyPulse becomes SUPPLY_PULSE.
			res = res.Insert(res.Length - 5, "_");
			// This lowercases only a leading N, as the output variant does.
			if (res[0] == 'N')
				res = "n" + res.Substring(1);
		}
		return res;
	}

	/// <summary>
	/// Converts a signal type to its V06 output string representation.
	/// </summary>
	/// <param name="signal">The signal type to convert.</param>
	/// <returns>The V06 output string representation.</returns>
	public static string ToV06OutputString(this IoSignalType signal)
	{
		var res = signal.ToString().ToUpper();
		if (res.EndsWith("PULSE"))
		{
			res = res.Insert(res.Length - 5, "_");
			if (res[0] == 'N')
				res = "n" + res.Substring(1);
		}
		return res;
	}
}
