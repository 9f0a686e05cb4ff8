/*
 * Applies the linear function a*x + B to a bound number and solves it back for x in ConvertBack.
 * The slope a is the converter parameter when that converts to double, otherwise the A property,
 * and a value that does not convert counts as 0.
 */
using System.Windows.Data;
using NullGuard;

namespace Gemini.Framework.Converters;

public class FirstDegreeFunctionConverter : IValueConverter
{
	#region Properties

	public double A { get; set; }
	public double B { get; set; }

	#endregion


	#region Methods

	public object Convert([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		double a = GetDoubleValue(parameter, A);
		double x = GetDoubleValue(value, 0.0);

		return a * x + B;
	}

	public object ConvertBack([DisallowNull] object value, [DisallowNull] Type targetType, object? parameter, [DisallowNull] System.Globalization.CultureInfo culture)
	{
		double a = GetDoubleValue(parameter, A);
		double y = GetDoubleValue(value, 0.0);

		// With a = 2, B = 1 and y = 7 this returns 3; a slope of 0 produces an infinite or NaN
		// double rather than an exception.
		return (y - B) / a;
	}

	private double GetDoubleValue(object? parameter, double defaultValue)
	{
		double a;
		if (parameter == null)
		{
			a = defaultValue;
		}
		else
		{
			try
			{
				a = System.Convert.ToDouble(parameter);
			}
			catch
			{
				a = defaultValue;
			}
		}

		return a;
	}

	#endregion
}
