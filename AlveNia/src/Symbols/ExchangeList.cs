/*
 * Holds one process-wide list of exchanges, read from ExchangeList.xml in the data folder on first
 * access to Instance and rebuilt from every value of Exchange.Type by GetAndSave. If the file
 * cannot be read or parsed, Instance falls back to an empty list. GetAndSave refills that same
 * object in place and writes it back to the same file, so later Instance calls see the refreshed
 * contents. CreateObject lets the read/write library turn a stored string ID back into one of the
 * listed exchanges.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

using ReadWriteLib;

namespace AlveNia.Symbols
{
    [Serializable]
    public class ExchangeList : List<Exchange>, IReadWriteFactory<Exchange>
    {
        static private ExchangeList m_Self = null;

        private ExchangeList() { }

        public static ExchangeList Instance
        {
            get
            {
                if (m_Self == null)
                {
                    StreamReader reader = null;
                    // Any exception here, such as a missing file or malformed XML, is swallowed
                    // and leaves m_Self null, so the empty-list fallback below takes over.
                    try
                    {
                        reader = new StreamReader(AlveNia.CommonTypes.Folders.DataFolder + @"/ExchangeList.xml");
                        XmlSerializer formatter = new XmlSerializer(typeof(ExchangeList));
                        m_Self = (ExchangeList)formatter.Deserialize(reader.BaseStream);
                    }
                    catch (Exception)
                    { }
                    if (reader != null)
                        reader.Close();
                }
                if (m_Self == null)
                    m_Self = new ExchangeList();
                return m_Self;
            }
        }

        public void GetAndSave()
        {
            this.Clear();

            foreach (Exchange.Type type in Enum.GetValues(typeof(Exchange.Type)))
                this.Add(new Exchange(type));

            // FileMode.Create truncates an existing file, so the saved list fully replaces the
            // previous one.
            Stream filestream = File.Open(AlveNia.CommonTypes.Folders.DataFolder + @"/ExchangeList.xml", FileMode.Create);
            XmlSerializer formatter = new XmlSerializer(typeof(ExchangeList));
            formatter.Serialize(filestream, this);
            filestream.Close();
        }

        #region IReadWriteFactory<Exchange> Members

        public Exchange CreateObject(string id, RW_Version version)
        {
            foreach (Exchange exch in this)
                if (exch.StringID == id)
                    return exch;
            // An unmatched ID yields the first exchange; on an empty list this List indexer throws
            // ArgumentOutOfRangeException.
            return this[0];     // for simple list none
        }

        #endregion
    }
}
