/*
 * Exposes one shared font family, loaded once from the Roboto font embedded in the application
 * resources, and a font size conversion used for PDF output.
 */
using System;
using System.Windows.Media;

namespace GarviZa.Modules.PdfPrinter
{
    public static class Pdf
    {
        private static readonly FontFamily fontFamily =
            new FontFamily(
                @"pack://application:,,,/GarviZa;component/Resources/Fonts/#Roboto")
            ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Windows.Media.FontFamily GarviZa.Modules.PdfPrinter.Pdf::FontFamily()' is null.");

        /// <summary>
        /// Identity mapping: a WPF size of 12 returns 12.
        /// </summary>
        public static double FontSize(double wpfFontSize)
        {
            return wpfFontSize;
        }

        public static FontFamily FontFamily => fontFamily;
    }
}
