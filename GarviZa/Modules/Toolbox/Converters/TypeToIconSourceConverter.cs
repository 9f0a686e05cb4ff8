/*
 * One-way binding converter that turns a Type into the IconInfo returned by the type icon locator.
 * The locator is resolved from the IoC container when the converter is created. Any other value,
 * including null, converts to null, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Caliburn.Micro;
using NullGuard;

namespace GarviZa.Modules.Toolbox.Converters;

[NullGuard(ValidationFlags.Arguments | ValidationFlags.NonPublic | ValidationFlags.Properties)]
public class TypeToIconSourceConverter : IValueConverter
{
    private readonly ITypeIconLocator _locator = IoC.Get<ITypeIconLocator>();

    public object Convert([AllowNull] object value, Type targetType, [AllowNull] object parameter, CultureInfo culture)
    {
        if (value is Type type)
        {
            return _locator.GetIconForType(type);
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
