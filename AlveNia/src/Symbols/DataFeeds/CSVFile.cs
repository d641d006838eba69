/*
 * Loads minute bars for a symbol from a delimited text file and hands them out only once for each
 * distinct file content. GetBarData finds the file and asks ContainsNewData, which MD5-hashes the
 * file and checks a name-and-hash list kept on the single shared instance. Only when the pair is
 * new does ReadData parse the file. The minute bars are then transformed when another time frame
 * was requested. A missing file or a line that fails to parse ends in a SymbolsException, while an
 * unreadable hash gives null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace AlveNia.Symbols.DataFeeds
{
    class CSVFile : DataFeed
    {
        /// <summary>
        /// Pairs the key "symbol name, time frame" with a file digest, so that List.Contains can
        /// find an earlier load by value through Equals.
        /// </summary>
        private class NameAndHash
        {
            private string m_Name;
            private byte[] m_Hash;

            public NameAndHash(string name, byte[] hash)
            {
                m_Name = name;
                m_Hash = hash;
            }

            public string Name
            {
                get { return m_Name; }
            }

            public byte[] Value
            {
                get { return m_Hash; }
            }

            /// <summary>
            /// Two pairs are equal only when the names match and the digests have the same length
            /// and the same bytes; two 16-byte MD5 digests that differ only in their last byte are
            /// unequal.
            /// </summary>
            public override bool Equals(Object obj)
            {
                NameAndHash other = obj as NameAndHash;
                if (other == null) return false;
                if (m_Name != other.m_Name) return false;
                if (m_Hash.Length != other.m_Hash.Length) return false;
                bool retVal = true;
                for (int i = 0; i < m_Hash.Length; i++)
                {
                    if (m_Hash[i] != other.m_Hash[i])
                    {
                        retVal = false;
                        break;
                    }
                }
                return retVal;
            }

            public override int GetHashCode()
            {
                string tmp = m_Name + m_Hash.GetHashCode().ToString();
                int retVal = tmp.GetHashCode();
                return retVal;
            }
        }

        /// <summary>
        /// Every file is parsed as bars of this frame, and other frames are produced from it by
        /// BarList.Transform.
        /// </summary>
        public static readonly TimeFrame BaseTimeFrame = TimeFrame.TF_MINUTE;
        /// <summary>
        /// Created on the first read of Instance, and then reused.
        /// </summary>
        private static DataFeed m_Instance = null;
        /// <summary>
        /// Holds every name-and-hash pair loaded so far; entries are added here and never removed,
        /// so old contents stay recorded.
        /// </summary>
        private List<NameAndHash> m_SymbolNameAndHashes;

        public static DataFeed Instance
        {
            get
            {
                if (m_Instance == null) m_Instance = new CSVFile();
                return m_Instance;
            }
        }

        private CSVFile()
        {
            m_SymbolNameAndHashes = new List<NameAndHash>();
        }

        public override BarList GetBarData(AlveNia.Symbols.Data.BarSeriesInfo bsInfo)
        {
            // A null symbol skips the file lookup and ends in an ErrorInCSVFile exception.
            Symbol s = (Symbol)bsInfo.Symbol;
            if (s != null)
            {
                bool fileExists = false;
                string filename = string.Empty;
                try
                {
                    // First tries CSVFileName as given, then StartupPath plus the name by plain
                    // concatenation with no separator added, so the second try needs a name that
                    // begins with one, as in "C:\App" + "\data\x.csv".
                    if (File.Exists(s.CSVFileName))
                    {
                        fileExists = true;
                        filename = s.CSVFileName;
                    }
                    else if (File.Exists(System.Windows.Forms.Application.StartupPath + s.CSVFileName))
                    {
                        fileExists = true;
                        filename = System.Windows.Forms.Application.StartupPath + s.CSVFileName;
                    }
                }
                catch (NotSupportedException) 
                {
                    fileExists = false;
                }
                catch (Exception)
                {
                    fileExists = false;
                }
                if (fileExists)
                {
                    // Returns null when this symbol's file content has already been loaded once
                    // for this time frame, so callers must treat null as nothing new.
                    if (ContainsNewData(s.Name + ", " + bsInfo.TimeFrame, filename))
                    {
                        BarList retVal = ReadData(filename);
                        if (bsInfo.TimeFrame != BaseTimeFrame) return retVal.Transform(bsInfo.TimeFrame);
                        else return retVal;
                    }
                    else return null;
                }
                else throw new SymbolsException(SymbolDescr.CVSFileNotFound);
            }
            else throw new SymbolsException(SymbolDescr.ErrorInCSVFile);
        }

        public override String Name
        {
            get {return "CSV File";}
        }

        /// <summary>
        /// Splits each line on the current culture's list separator and parses the fields as date,
        /// open, high, low, close and volume, in the current culture; extra columns are ignored.
        /// With "," as separator, the line "2010-01-04 09:30,1.5,1.6,1.4,1.55,1000" gives Bar(time,
        /// 1.5, 1.55, 1.6, 1.4, 1000), because Bar takes close before high and low. A short line or
        /// any parse error becomes CVSFileCorrupt.
        /// </summary>
        private BarList ReadData(String fileName)
        {
            string s1 = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
            string[] separator = { s1 };
            BarList retVal = new BarList(BaseTimeFrame);
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName);
                string s2;
                // The loop reads a line before testing EndOfStream, so an empty file yields a null
                // line, Split fails, and the catch reports CVSFileCorrupt.
                do
                {
                    s2 = sr.ReadLine();
                    string[] barData = s2.Split(separator, StringSplitOptions.None);
                    if (barData.Length >= 6)
                    {
                        DateTime dateTime = DateTime.Parse(barData[0]);
                        // Keeps the time of day, because only a daily base frame would cut the
                        // value to its date.
                        DateTime dateTimeForBar = BaseTimeFrame == TimeFrame.TF_DAILY ? dateTime.Date : dateTime;
                        double open = Double.Parse(barData[1]);
                        double high = Double.Parse(barData[2]);
                        double low = Double.Parse(barData[3]);
                        double close = Double.Parse(barData[4]);
                        double vol = Double.Parse(barData[5]);
                        Bar bar = new Bar(dateTimeForBar, open, close, high, low, vol);
                        retVal.Add(bar);
                    }
                    else
                    {
                        sr.Close();
                        // This exception is caught just below and replaced by CVSFileCorrupt.
                        throw new SymbolsException();
                    }
                } while (!sr.EndOfStream);
            }
            catch (Exception)
            {
                throw new SymbolsException(SymbolDescr.CVSFileCorrupt);
            }
            finally
            {
                if (sr != null) sr.Close();
            }
            
            return retVal;
        }

        /// <summary>
        /// Hashes the whole file with MD5 and returns false when the file cannot be opened or
        /// hashed, so GetBarData then returns null instead of throwing. The key holds the time
        /// frame, so one file loads once per frame. For example, the first call for "ABC, Minute"
        /// records its pair and returns true, and an unchanged file then returns false. An edited
        /// file has a new digest, so it returns true and both pairs are kept.
        /// </summary>
        private bool ContainsNewData(string symbolName, string fileName)
        {
            byte[] hash;
            Stream inputStream = null;
            MD5 md5Hasher;
            try
            {
                inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                md5Hasher = new MD5CryptoServiceProvider();
                hash = md5Hasher.ComputeHash(inputStream);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (inputStream != null) inputStream.Close();
            }
            NameAndHash nameAndHash = new NameAndHash(symbolName, hash);
            // Contains compares through NameAndHash.Equals, that is by name and digest bytes.
            if (!m_SymbolNameAndHashes.Contains(nameAndHash))
            {
                m_SymbolNameAndHashes.Add(nameAndHash);
                return true;
            }
            return false;
        }
    }
}
