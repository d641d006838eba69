/*
 * Runs maintenance jobs over the cached bar data of every symbol from SymbolProvider.Instance.
 * Each job loads a symbol's CacheKeeper, a map from TimeFrame to BarList, through LoadAllCache. It
 * then checks it, fills it or reports on it. Downloads go through ProcessBarSeriesInfo, which asks
 * the symbol for the latest minute (2000 bars) or daily (400 bars) data. The report is written as
 * tab-separated text to a file in the current directory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace AlveNia.Symbols.Utils
{
    static class CacheUtil
    {
        public static void CheckCache()
        {
            CacheKeeper cache;
            foreach(Symbol s in SymbolProvider.Instance.Symbols)
            {
                // A truncated list is saved at once, so Save can run more than once for one symbol
                // if several time frames were cut.
                cache = s.LoadAllCache();
                foreach(KeyValuePair<Symbols.TimeFrame, BarList> pair in cache)
                {
                    if (CheckBarList(pair.Value))
                    {
                        cache.Save();
                    }
                }
            }
        }
        /// <summary>
        /// Cuts the list at the first bar whose time is not later than the one before it, and
        /// returns true if anything was removed. With times 1,2,5,4,6 the check fails at i=3, the
        /// list becomes 1,2,5, and the loop stops because i now equals Count.
        /// </summary>
        private static bool CheckBarList(BarList list)
        {
            bool result = false;
            for (int i = 1; i < list.Count; ++i)
            {
                if (list[i - 1].DateTime >= list[i].DateTime)
                {
                    list.RemoveRange(i, list.Count - i);
                    // Steps i back so the ++i lands on the new Count, which ends the loop.
                    --i;
                    result = true;
                }
            }
            return result;
        }

        public static void CheckCacheForHighLow52()
        {
            List<Symbol> missingSymbols = new List<Symbol>();
            foreach(Symbol s in SymbolProvider.Instance.Symbols)
            {
                // Symbols without valid stat info are skipped, because their 52-week bounds mean
                // nothing.
                if (s.StatInfo.IsValid
                    && (!CheckSymbolForHighLow52(s)))
                {
                    missingSymbols.Add(s);
                }
            }
            missingSymbols.ToString();
        }
        /// <summary>
        /// Returns false as soon as any cached bar in any time frame falls below Low52 or above
        /// High52. An empty cache counts as within range.
        /// </summary>
        private static bool CheckSymbolForHighLow52(Symbol s)
        {
            bool result = true;
            CacheKeeper cache = s.LoadAllCache();
            SymbolStatInfo statInfo = s.StatInfo;
            foreach(KeyValuePair<TimeFrame, BarList> pair in cache)
            {
                BarList list = pair.Value;
                foreach(Bar bar in list)
                {
                    if ((bar.Low < statInfo.Low52)
                        || (bar.High > statInfo.High52))
                    {
                        result = false;
                        break;
                    }
                }
                if (!result)
                    break;
            }
            return result;
        }

        public static void DonwloadCacheForAllSymbols()
        {
            foreach(Symbol s in SymbolProvider.Instance.Symbols)
            {
                if (s is PseudoSymbol)
                    continue;
                DownloadCacheForSymbol(s);
            }
        }

        public static void DownloadMissingCache()
        {
            DownloadMissingCache(false);
        }
        public static void DownloadMissingCache(bool stocksOnly)
        {
            CacheKeeper cache;
            Data.BarSeriesInfo bsInfo;
            foreach(Symbol s in SymbolProvider.Instance.Symbols)
            {
                if (s is PseudoSymbol)
                    continue;
                // Only symbols served by the IQFeed instance are filled; other feeds are left as
                // they are.
                if (s.DataFeed != DataFeeds.IQFeed.Instance)
                    continue;
                if ((stocksOnly)
                    && (s.Properties.Type != SymbolType.Stock))
                    continue;
                cache = s.LoadAllCache();
                // A time frame is requested only when the cache has no entry for it. Existing but
                // short lists are not topped up.
                if (!cache.ContainsKey(TimeFrame.TF_MINUTE))
                {
                    bsInfo = Data.BarSeriesInfo.Default;
                    bsInfo.Symbol = s;
                    bsInfo.TimeFrame = Symbols.TimeFrame.TF_MINUTE;
                    bsInfo.Number = 2000;
                    bsInfo.RangeType = Data.PriceRange.RangeType.LastNBars;
                    ProcessBarSeriesInfo(s, bsInfo);
                    cache.Save();
                }
                if (!cache.ContainsKey(TimeFrame.TF_DAILY))
                {
                    bsInfo = Data.BarSeriesInfo.Default;
                    bsInfo.Symbol = s;
                    bsInfo.TimeFrame = Symbols.TimeFrame.TF_DAILY;
                    bsInfo.Number = 400;
                    bsInfo.RangeType = Data.PriceRange.RangeType.LastNBars;
                    ProcessBarSeriesInfo(s, bsInfo);
                    cache.Save();
                }
            }
        }

        /// <summary>
        /// Reuses one BarSeriesInfo for both requests, changing only the time frame and bar count
        /// between them. Both series are requested before a single save.
        /// </summary>
        private static void DownloadCacheForSymbol(Symbol s)
        {
            Data.BarSeriesInfo bsInfo = AlveNia.Symbols.Data.BarSeriesInfo.Default;
            bsInfo.Symbol = s;
            bsInfo.RangeType = AlveNia.Symbols.Data.PriceRange.RangeType.LastNBars;
            bsInfo.TimeFrame = AlveNia.Symbols.TimeFrame.TF_MINUTE;
            bsInfo.Number = 2000;
            ProcessBarSeriesInfo(s, bsInfo);
            bsInfo.TimeFrame = AlveNia.Symbols.TimeFrame.TF_DAILY;
            bsInfo.Number = 400;
            ProcessBarSeriesInfo(s, bsInfo);
            s.SaveCacheData();
        }

        /// <summary>
        /// Swallows every exception, so a symbol whose request fails is left without that series
        /// and the calling loop goes on with the next symbol.
        /// </summary>
        private static void ProcessBarSeriesInfo(Symbol s, Data.BarSeriesInfo bsInfo)
        {
            try
            {
                s.GetLatestData(bsInfo);
            }
            catch (SymbolsException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one line per symbol: name, minute bar count, daily bar count. A missing time
        /// frame shows as -1, e.g. "ABC\t2000\t-1".
        /// </summary>
        public static void CacheReport()
        {
            StringBuilder builder = new StringBuilder();
            CacheKeeper cache;
            int m1Count, dCount;
            BarList l;
            foreach(Symbol s in SymbolProvider.Instance.Symbols)
            {
                cache = s.LoadAllCache();
                m1Count = -1;
                dCount = -1;
                if (cache.TryGetValue(TimeFrame.TF_MINUTE, out l))
                    m1Count = l.Count;
                if (cache.TryGetValue(TimeFrame.TF_DAILY, out l))
                    dCount = l.Count;
                builder.AppendFormat("{0}\t{1}\t{2}\n", s.Name, m1Count, dCount);
            }
            // The false argument overwrites any earlier report instead of appending to it.
            StreamWriter sw = new StreamWriter("cacheReport.txt", false, Encoding.Default);
            sw.Write(builder.ToString());
            sw.Close();
        }
    }
}
