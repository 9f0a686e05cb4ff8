/*
 * Two WPF value converters turn a LogLevel into display values for binding: one picks a brush
 * colour and the other picks an icon. Both reject a null targetType or culture before looking at
 * the value. Both return null for any value that is not a LogLevel, and both throw when asked to
 * convert back, so they fit only one-way bindings.
 */
using System.Windows.Data;

using System.Windows.Media;

using ELROLIA.Common;
using ELROLIA.Common.Protos.C3;
using ELROLIA.Common.Framework;

namespace GarviZa
{
  public class LogLevelToBrushConverter : IValueConverter
  {
    public Object? Convert(Object? value, Type targetType, Object? parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType is null)
        throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");

      if (culture is null)
        throw new ArgumentNullException("culture", "[NullGuard] culture is null.");

      // Only a boxed LogLevel matches here; a null value or any other type goes to the null
      // result.
      if (value is LogLevel)
      {
        var loglevel = (LogLevel)value;

        // Debug and Trace share the same colour. Error, Critical and any level not listed fall
        // through to red.
        return loglevel is LogLevel.Debug ? Brushes.Lime :
               loglevel is LogLevel.Trace ? Brushes.Lime :
               loglevel is LogLevel.Info ? Brushes.White :
               loglevel is LogLevel.Warning ? Brushes.Orange :
               Brushes.Red;
      }
      else
      {
        return null;
      }
    }

    public Object? ConvertBack(Object? value, Type targetType, Object? parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType is null)
        throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");

      if (culture is null)
        throw new ArgumentNullException("culture", "[NullGuard] culture is null.");

      // The argument checks run first, so a null targetType or culture raises
      // ArgumentNullException rather than NotImplementedException.
      throw new NotImplementedException();
    }
  }


  public class LogLevelToIconConverter : IValueConverter
  {
    public Object? Convert(Object? value, Type targetType, Object? parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType is null)
        throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");

      if (culture is null)
        throw new ArgumentNullException("culture", "[NullGuard] culture is null.");

      if (value is LogLevel)
      {
        var loglevel = (LogLevel)value;

        // Debug, Trace and Info share Icons.Info, and Error and Critical share Icons.Error. Any
        // other level yields its name from ToString, so the result is not always one of the icons.
        return loglevel is LogLevel.Debug ?   Icons.Info :
               loglevel is LogLevel.Trace ? Icons.Info :
               loglevel is LogLevel.Info ?    Icons.Info :
               loglevel is LogLevel.Warning ?    Icons.Warning :
               loglevel is LogLevel.Error ?   Icons.Error :
               loglevel is LogLevel.Critical ?   Icons.Error :
                                              loglevel.ToString();
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// As with the brush converter, a null targetType or culture is reported before conversion back
    /// is refused.
    /// </summary>
    public Object? ConvertBack(Object? value, Type targetType, Object? parameter, System.Globalization.CultureInfo culture)
    {
      if (targetType is null)
        throw new ArgumentNullException("targetType", "[NullGuard] targetType is null.");

      if (culture is null)
        throw new ArgumentNullException("culture", "[NullGuard] culture is null.");

      throw new NotImplementedException();
    }
  }
}
