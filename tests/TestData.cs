using System;
using System.Globalization;
using System.IO;
using System.Text;
using AlveNia.Symbols;
using AlveNia.Symbols.DataFeeds;

namespace AlveNia.Tests
{
    /// <summary>
    /// Symbols of the program's own symbol base whose bars come from a CSV file (the CSV feed).
    /// </summary>
    static class TestData
    {
        /// <summary>
        /// Writes count one-minute bars from start, rising by step a bar, and returns a symbol
        /// that reads them.
        /// </summary>
        public static Symbol CsvSymbol(string name, int count, DateTime start, double first = 100, double step = 0.5)
        {
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                double c = first + i * step;
                sb.AppendLine(string.Join(sep, new string[] {
                    start.AddMinutes(i).ToString(CultureInfo.CurrentCulture),
                    (c - step / 2).ToString(), (c + 1).ToString(), (c - 1).ToString(), c.ToString(), "1000" }));
            }
            string file = Path.Combine(Path.GetTempPath(), name + ".csv");
            File.WriteAllText(file, sb.ToString().TrimEnd());
            Symbol s = SymbolProvider.Instance.GetSymbol(name);
            if (s == null)
                s = SymbolProvider.Instance.NewSymbol(name, SymbolProperties.Default, DataFeedPool.Instance.GetByName("CSV File"));
            s.CSVFileName = file;
            return s;
        }
    }
}
