/*
 * Exception types for chart errors: a base type with an optional message, one for reaching the
 * price-scale limit, and one for a missing price axis.
 */
using System;

namespace AlveNia.Charts
{
	class ChartException : ApplicationException
	{
		public ChartException()
		{
		}
		public ChartException(string message):base(message)
		{
		}
	}

	class PriceScalesLimitException : ChartException
	{
		public PriceScalesLimitException():base(String.Format(ChartsDescr.fmt_PriceScalesLimitReached, 6))
		{
		}
	}

	class EmptyPriceAxisException : ChartException
	{
		public EmptyPriceAxisException():base("Price axis can't be null for the drawing object")
		{
		}
	}
}
