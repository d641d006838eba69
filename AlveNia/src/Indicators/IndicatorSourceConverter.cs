/*
 * Lets property grids display an IndicatorSource as the name EnumTools gives it. Conversion to
 * string is always reported as possible, and every other value or target type falls back to the
 * standard TypeConverter behaviour.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using AlveNia.Symbols.UI;

namespace AlveNia.Indicators {
	class IndicatorSourceConverter : TypeConverter {
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if (destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context,
							System.Globalization.CultureInfo culture,
							object value, Type destinationType) {
			if (destinationType == typeof(string) && value is IndicatorSource) {
				IndicatorSource source = (IndicatorSource) value;
				return EnumTools.GetName(source);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
