/*
 * Exports a symbol's bar history to a delimited text file. WriteBarSeries asks the symbol
 * provider's cache for the whole price range at the CSV base time frame and passes the resulting
 * proxy to WriteBarsSeriesProxy, which writes one line per bar and reports success as a bool.
 */
using System;
using System.Globalization;
using System.IO;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.DataFeeds;

namespace AlveNia.CommonTypes
{
	class CSVManager
	{
		#region Public Methods

		public static bool WriteBarSeries(ISymbol symbol, string fileName)
		{
			BarSeriesInfo info = new BarSeriesInfo();
			info.RangeType = PriceRange.RangeType.All;
			info.Symbol =  symbol;
			info.TimeFrame = CSVFile.BaseTimeFrame;
			
			BarSeriesProxy proxy = SymbolProvider.Instance.GetBarSeriesFromCache(info);
			
			return WriteBarsSeriesProxy(proxy, fileName);
		}

		public static bool WriteBarsSeriesProxy(BarSeriesProxy proxy, string fileName)
		{
			// The separator comes from the current thread culture, and the values below use that
			// culture's default formatting, so output differs between cultures.
			string seperator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
			StreamWriter outFile = new StreamWriter(fileName, false);	//Overwrite existing file
			try
			{
				for (int i=0; i<proxy.Count; i++)
				{
					Bar bar = proxy[i];
					string date = bar.DateTime.ToString();
					string open = bar.Open.ToString();
					string close = bar.Close.ToString();
					string high = bar.High.ToString();
					string low = bar.Low.ToString();
					string volume = bar.Volume.ToString();

					// Columns are written as date, open, high, low, close, volume, which is not
					// the order the values are read above.
					string line = String.Join(seperator, new string[] {date,open,high,low,close,volume});
					outFile.WriteLine(line);
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				outFile.Close();
			}
		}
		#endregion
	}
}
