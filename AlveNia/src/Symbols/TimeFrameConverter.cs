/*
 * Lets type-descriptor consumers turn a TimeFrame into text through its ToString; any other value
 * or target type falls back to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace AlveNia.Symbols
{
	internal class TimeFrameConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(System.String))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo culture, object value, Type destinationType)
		{
			if( destinationType == typeof(System.String) && 
				value is TimeFrame)
			{
				TimeFrame tf = value as TimeFrame;
				return tf.ToString();
			}
			
			return base.ConvertTo(context, culture, value, destinationType);
		}

		
	}
}
