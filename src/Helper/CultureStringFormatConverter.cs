using System;
using System.Globalization;
using System.Windows.Data;

namespace ValdaTia.Helper
{
    /// <summary>
    /// Shows a price as N2 in the given culture followed by the current currency, e.g. "12.50 EUR".
    /// </summary>
    public class CultureStringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return String.Format(culture, "{0:N2} {1}", value, App.GParam.Currency.Cur);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
