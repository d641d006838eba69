/*
 * Lets property grids display an ISymbol as its Name string, passing any other type or target to
 * the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace AlveNia.Symbols
{
    class SymbolConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // String is the only target added here; any other target type is left to the base
            // class.
            if (destinationType == typeof(string)) return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ISymbol)
            {
                if (value != null) return ((ISymbol)value).Name;
                else return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
