/*
 * Keeps bars for each timeframe in memory and saves them to one binary file, loading them lazily
 * from newest to oldest. The file starts with a header, written by WriteCacheHeader and parsed by
 * ReadCacheHeader, that gives each timeframe's bar count and start offset. A body of 48-byte bars
 * follows, newest first. The constructor reads only the header. TryMakeEnoughCache and
 * LoadAllCahce pull in more bars through ReadNBars, which puts older bars in front of that
 * timeframe's list. Save loads everything still on disk, trims each series to its disk limit,
 * rewrites the whole file and then switches to the new header and offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace AlveNia.Symbols {
    /// <summary>
    /// Keeps data between sessions:
    /// [1] - sorts ordinary bar lists (daily and intraday)
    /// [2] - caches high-frequency bars
    /// </summary>
    public class CacheKeeper : SortedList<TimeFrame, BarList> {
        private string m_FileName;
        /// <summary>
        /// A timeframe's position in this array is the code stored in the file header, so
        /// reordering it changes how existing files decode. Every key of m_diskLimits must appear
        /// here, because a missing one would be written as -1 and rejected on read.
        /// </summary>
        static readonly TimeFrame[] m_cachedTimeFrames = { TimeFrame.TF_MINUTE, TimeFrame.TF_DAILY };
        /// <summary>
        /// Save writes only the timeframes listed here and keeps at most this many of the newest
        /// bars for each: 2000 minute bars and 4000 daily bars.
        /// </summary>
        static Dictionary<TimeFrame, int> m_diskLimits = new Dictionary<TimeFrame, int>();
        static CacheKeeper() {
            m_diskLimits.Add(TimeFrame.TF_MINUTE, 2000);
            m_diskLimits.Add(TimeFrame.TF_DAILY, 4000);
        }
        CacheHeader m_CacheHeader = null;
        /// <summary>
        /// Byte length of the header. It is added to every CacheHeaderItem.StartPos, because those
        /// offsets count from the start of the body.
        /// </summary>
        long m_OffsetAfterCacheHeader = 0;
        bool m_AllCacheLoaded = false;

        public CacheKeeper(string fileName) {
            m_FileName = fileName;
            m_CacheHeader = ReadOrCreateCacheHeader();
        }


        /// <summary>
        /// Returns false when the file has no entry for tf. Otherwise it loads only enough older
        /// bars to reach numOfBars, limited to what the file holds, and returns true even if fewer
        /// exist. Example: the header count is 2000, 150 bars are in memory and 200 are requested,
        /// so 50 remain, capped at 1850, and ReadNBars reads 50 bars after skipping 150.
        /// </summary>
        public bool TryMakeEnoughCache(TimeFrame tf, int numOfBars) {
            CacheHeaderItem chi;
            if (m_CacheHeader.TryGetValue(tf, out chi)) {
                int remainedBarsToLoad = numOfBars;
                int haveLoadedBarsCount = 0;
                BarList barList;
                if (TryGetValue(tf, out barList)) {
                    haveLoadedBarsCount += barList.Count;
                    remainedBarsToLoad = Math.Max(0, remainedBarsToLoad - haveLoadedBarsCount);
                }
                // If memory already holds more than chi.Count bars, this value is negative and
                // nothing is read.
                remainedBarsToLoad = Math.Min(chi.Count - haveLoadedBarsCount, remainedBarsToLoad);
                // The flag is set only when every timeframe in the file is fully in memory, since it
                // stops LoadAllCahce for every timeframe.
                if (haveLoadedBarsCount == chi.Count && AllTimeFramesLoaded()) m_AllCacheLoaded = true;
                // The loaded count is used as the skip because the body stores bars newest first,
                // and the newest bars are the ones already in memory.
                if (remainedBarsToLoad > 0) ReadNBars(tf, remainedBarsToLoad, haveLoadedBarsCount);
                return true;
            }
            else
                return false;
        }

        public bool AllCacheLoaded { get { return m_AllCacheLoaded; } }

        /// <summary>
        /// True only when each header timeframe has at least its header count of bars in memory. An
        /// empty header gives true.
        /// </summary>
        private bool AllTimeFramesLoaded() {
            BarList barList;
            foreach (TimeFrame key in m_CacheHeader.Keys)
                if (!TryGetValue(key, out barList) || barList.Count < m_CacheHeader[key].Count) return false;
            return true;
        }

        /// <summary>
        /// Returns this so calls can be chained, as Save does.
        /// </summary>
        public CacheKeeper LoadAllCahce() {
            if (!m_AllCacheLoaded) {
                int remainedBarsToLoad, haveLoadedBarsCount;
                BarList barList;
                foreach (TimeFrame tf in m_CacheHeader.Keys) {
                    remainedBarsToLoad = m_CacheHeader[tf].Count;
                    haveLoadedBarsCount = 0;
                    if (TryGetValue(tf, out barList)) {
                        haveLoadedBarsCount += barList.Count;
                        remainedBarsToLoad -= haveLoadedBarsCount;
                    }
                    if (remainedBarsToLoad > 0) ReadNBars(tf, remainedBarsToLoad, haveLoadedBarsCount);
                }
                m_AllCacheLoaded = true;
            }
            return this;            
        }

        /// <summary>
        /// Returns false on any exception. LoadAllCahce runs first because the file is truncated
        /// below, and bars that exist only on disk would otherwise be lost.
        /// </summary>
        public bool Save() {
            bool bOK = true;
            MemoryStream ms = null;
            BinaryWriter bw = null;
            FileStream fileStream = null;
            try {
                LoadAllCahce();
                CacheHeader cacheHeader = new CacheHeader();
                ms = new MemoryStream();
                bw = new BinaryWriter(ms);
                BarList barList;
                CacheHeaderItem item;
                int i;
                foreach (KeyValuePair<TimeFrame, int> pair in m_diskLimits) {
                    if (TryGetValue(pair.Key, out barList)  &&  barList.Count > 0) {
                        // This removes the oldest bars from the in-memory list itself, so memory
                        // also holds at most the limit after a save.
                        if (barList.Count > pair.Value)
                            barList.RemoveRange(0, barList.Count - pair.Value);
                        // Bars are written from the end of the list, newest first, which is the
                        // order ReadNBars expects when it skips and then reverses.
                        item = new CacheHeaderItem(ms.Position, barList.Count);
                        cacheHeader.Add(pair.Key, item);
                        for (i = barList.Count - 1; i >= 0; i--)
                            WriteBar(bw, barList[i]);
                    }
                }
                // The body is built in memory first because the header, which comes before it in
                // the file, needs each timeframe's offset and count.
                int ml = (int)ms.Length;
                byte[] buf = new byte[ml];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(buf, 0, ml);

                // File.OpenWrite does not truncate an existing file, so SetLength(0) is needed to
                // keep no leftover bytes from a longer old file.
                fileStream = File.OpenWrite(m_FileName);
                fileStream.SetLength(0);
                WriteCacheHeader(fileStream, cacheHeader);
                long offsetAfterHeader = fileStream.Position;
                fileStream.Write(buf, 0, ml);
                fileStream.Close();
                m_CacheHeader = cacheHeader;
                m_OffsetAfterCacheHeader = offsetAfterHeader;
            }
            catch { bOK = false; }
            finally {
                if (ms != null) ms.Close();
                if (bw != null) bw.Close();
                if (fileStream != null) fileStream.Close();                
            }
            return bOK;
        }

        /// <summary>
        /// A missing or unreadable file gives an empty header, so TryMakeEnoughCache then returns
        /// false for every timeframe.
        /// </summary>
        private CacheHeader ReadOrCreateCacheHeader() {
            if (!File.Exists(m_FileName)) return new CacheHeader();
            FileStream fileStream = null;
            CacheHeader cacheHeader = null;
            try {
                fileStream = File.OpenRead(m_FileName);
                cacheHeader = ReadCacheHeader(fileStream);
                m_OffsetAfterCacheHeader = fileStream.Position;
            }
            catch (Exception) {
                cacheHeader = new CacheHeader();
            }
            finally {
                if (fileStream != null) fileStream.Close();
            }
            return cacheHeader;
        }

        /// <summary>
        /// Each entry is the timeframe's index in m_cachedTimeFrames (int), then StartPos (long),
        /// then Count (int). The writer is flushed but not closed, because closing a BinaryWriter
        /// would close the stream the caller still writes to.
        /// </summary>
        private static void WriteCacheHeader(Stream stream, CacheHeader cacheHeader) {
            BinaryWriter writer = new BinaryWriter(stream);
            List<TimeFrame> keys = new List<TimeFrame>(cacheHeader.Keys);
            writer.Write(keys.Count);
            foreach (TimeFrame tf in keys) {
                CacheHeaderItem item = cacheHeader[tf];
                writer.Write(Array.IndexOf(m_cachedTimeFrames, tf));
                writer.Write(item.StartPos);
                writer.Write(item.Count);
            }
            writer.Flush();
        }

        /// <summary>
        /// An unknown index, a negative value or a repeated timeframe throws here.
        /// ReadOrCreateCacheHeader turns any of these into an empty header.
        /// </summary>
        private static CacheHeader ReadCacheHeader(Stream stream) {
            BinaryReader reader = new BinaryReader(stream);
            CacheHeader cacheHeader = new CacheHeader();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                int index = reader.ReadInt32();
                long startPos = reader.ReadInt64();
                int barCount = reader.ReadInt32();
                if (index < 0 || index >= m_cachedTimeFrames.Length || startPos < 0 || barCount < 0)
                    throw new InvalidDataException();
                cacheHeader.Add(m_cachedTimeFrames[index], new CacheHeaderItem(startPos, barCount));
            }
            return cacheHeader;
        }

        /// <summary>
        /// Each bar is 48 bytes: an 8-byte tick count plus five 8-byte doubles. The bars read are
        /// older than those in memory. Reversing them puts them oldest first, and appending the
        /// existing list keeps the series in time order. Exceptions are swallowed, and the stored
        /// list is replaced only at the end.
        /// </summary>
        private void ReadNBars(TimeFrame tf, int barsToRead, int skipBars) {
            FileStream fs = null;
            MemoryStream ms = null;
            BinaryReader br = null;
            try {
                fs = File.OpenRead(m_FileName);
                CacheHeaderItem chi;
                m_CacheHeader.TryGetValue(tf, out chi);
                long startPos = m_OffsetAfterCacheHeader + chi.StartPos + skipBars * 48;
                int ml = barsToRead * 48;
                byte[] buf = new byte[ml];
                fs.Seek(startPos, SeekOrigin.Begin);
                fs.Read(buf, 0, ml);
                ms = new MemoryStream(buf);
                br = new BinaryReader(ms);
                BarList barList, newBarList;
                if (!TryGetValue(tf, out barList)) barList = new BarList(tf);
                //we need only barsToRead bars
                newBarList = new BarList(tf);
                newBarList.Capacity = barsToRead;
                //bars need to be placed in datetime sorted order
                //reading all nearest bars
                for (int i = 0; i < barsToRead;  i++) {
                    Bar bar = ReadBar(br);
                    if (bar != null) newBarList.Add(bar);
                }
                newBarList.Reverse();
                //adding bars set which is newer than cache
                newBarList.AddRange(barList);
                if (!ContainsKey(tf))
                    Add(tf, newBarList);
                else
                    this[tf] = newBarList;
            }
            catch { } 
            finally {
                if (fs != null) fs.Close();
                if (ms != null) ms.Close();
                if (br != null) br.Close();                
            }
        }

        /// <summary>
        /// The field order must match WriteBar: ticks, open, close, high, low, volume.
        /// </summary>
        private Bar ReadBar(BinaryReader br) {
            long t = br.ReadInt64();
            double o = br.ReadDouble();
            double c = br.ReadDouble();
            double h = br.ReadDouble();
            double l = br.ReadDouble();
            double v = br.ReadDouble();
            return new Bar(new DateTime(t), o, c, h, l, v);
        }

        private void WriteBar(BinaryWriter bw, Bar bar) {
            bw.Write(bar.DateTime.Ticks);
            bw.Write(bar.Open);
            bw.Write(bar.Close);
            bw.Write(bar.High);
            bw.Write(bar.Low);
            bw.Write(bar.Volume);
        }
    }

    [Serializable()]
    internal class CacheHeader : ISerializable {
        Dictionary<TimeFrame, CacheHeaderItem> _header = new Dictionary<TimeFrame, CacheHeaderItem>();
        internal CacheHeader() { }

        public Dictionary<TimeFrame, CacheHeaderItem>.KeyCollection Keys {
            get { return _header.Keys; }
        }
        public void Add(TimeFrame key, CacheHeaderItem item) {
            _header.Add(key, item);
        }
        public bool TryGetValue(TimeFrame key, out CacheHeaderItem value) {
            CacheHeaderItem item = null;
            if (_header.TryGetValue(key, out item)) {
                value = item;
                return true;
            }
            else {
                value = null;
                return false;
            }
        }

        public CacheHeaderItem this[TimeFrame key] { get { return _header[key]; } }

        #region ISerializable Members
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("CacheHeader", _header);
        }
        protected CacheHeader(SerializationInfo info, StreamingContext context) {
            _header = (Dictionary<TimeFrame, CacheHeaderItem>)
                info.GetValue("CacheHeader", typeof(Dictionary<TimeFrame, CacheHeaderItem>));
        }
        #endregion
    }

    [Serializable()]
    internal class CacheHeaderItem : ISerializable {
        int m_Count;
        long m_StartPos;

        public CacheHeaderItem(long startPos, int count) {
            m_StartPos = startPos;
            m_Count = count;
        }
        public long StartPos { get { return m_StartPos; } }
        public int Count { get { return m_Count; } }

        #region ISerializable Members
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("StartPos", m_StartPos);
            info.AddValue("Count", m_Count);
        }
        protected CacheHeaderItem(SerializationInfo info, StreamingContext context) {
            m_StartPos = info.GetInt64("StartPos");
            m_Count = info.GetInt32("Count");
        }
        #endregion
    }
}
