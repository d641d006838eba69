/*
 * Implements the reader-writer over a file: the base class opens the file for reading or creates
 * it for writing, and the binary subclass wraps that stream in a BinaryReader or BinaryWriter.
 * Every value is stored as its name followed by its payload. Starting a reading section reads a
 * name and throws if it differs from the one requested, so reads must come in exactly the order
 * the writes were made. Section ends are empty, headers are a fixed integer marker, and nullable
 * values are preceded by a boolean flag.
 */
using System;
using System.IO;

namespace ReadWriteLib
{
    public abstract class FileReadWriter : ReadWriter
    {
        /// <summary>
        /// Shared with subclasses, which wrap it after StartReading or StartWriting; it stays null
        /// until one of them runs.
        /// </summary>
        protected FileStream m_FileStream = null;
        protected string m_FileName = string.Empty;

        public FileReadWriter(string fileName)
        {
            m_FileName = fileName;
        }

        public override void StartReading()
        {
            // FileMode.Open requires the file to exist, so a missing file throws here before any
            // reader is created.
            m_FileStream = new FileStream(m_FileName, FileMode.Open);
        }

        public override void EndReading()
        {
            if (m_FileStream != null)
            {
                m_FileStream.Close();
            }
        }

        public override void StartWriting()
        {
            // FileMode.Create makes a new file or truncates an existing one, so any earlier
            // content is lost.
            m_FileStream = new FileStream(m_FileName, FileMode.Create);
        }
    }

    public class BinaryFileReadWriter : FileReadWriter
    {
        public BinaryFileReadWriter(string fileName) : base(fileName) { }

        /// <summary>
        /// Returns null until StartWriting has created the writer.
        /// </summary>
        public override Stream WriteStream
        {
            get
            {
                if (m_Writer == null)
                {
                    return null;
                }
                return m_Writer.BaseStream;
            }
        }
        public override Stream ReadStream
        {
            get
            {
                if (m_Reader == null)
                {
                    return null;
                }
                return m_Reader.BaseStream;
            }
        }

        #region Значения типов

        /// <summary>
        /// Created by StartReading and StartWriting respectively; every read or write method
        /// assumes the matching one has already run.
        /// </summary>
        private BinaryReader m_Reader = null;
        private BinaryWriter m_Writer = null;

        #region Reading
        public override void StartReading()
        {
            // The base call must come first because it creates the file stream that this reader
            // wraps.
            base.StartReading();
            m_Reader = new BinaryReader(m_FileStream);
        }

        public override void EndReading()
        {
            if (m_Reader != null)
            {
                // Closing the BinaryReader also closes the stream under it; the base call then
                // closes the file stream itself.
                m_Reader.Close();
            }
            base.EndReading();
        }



        public override void Read(string name, ref int val)
        {
            StartReadingSection(name);
            val = m_Reader.ReadInt32();
            EndReadingSection();
        }

        public override int ReadInt(string name)
        {
            int val = 0;
            Read(name, ref val);
            return val;
        }

        public override void Read(string name, ref long val)
        {
            StartReadingSection(name);
            val = m_Reader.ReadInt64();
            EndReadingSection();
        }

        public override long ReadLong(string name)
        {
            long val = 0;
            Read(name, ref val);
            return val;
        }

        /// <summary>
        /// Floats are stored as 8-byte doubles, matching Write(string, float), so a float
        /// round-trips through a double and back.
        /// </summary>
        public override void Read(string name, ref float val)
        {
            StartReadingSection(name);
            val = (float)m_Reader.ReadDouble();
            EndReadingSection();
        }

        public override float ReadFloat(string name)
        {
            float val = 0;
            Read(name, ref val);
            return val;
        }

        public override void Read(string name, ref double val)
        {
            StartReadingSection(name);
            val = m_Reader.ReadDouble();
            EndReadingSection();
        }

        public override double ReadDouble(string name)
        {
            double val = 0;
            Read(name, ref val);
            return val;
        }

        public override void Read(string name, ref string val)
        {
            StartReadingSection(name);

            // Strings carry a boolean null flag first: true means null and no text follows, while
            // false means a length-prefixed string follows.
            if (ReadNullSign())
            {
                val = null;
            }
            else
            {
                val = m_Reader.ReadString();
            }
            EndReadingSection();
        }

        public override string ReadString(string name)
        {
            string val = string.Empty;
            Read(name, ref val);
            return val;
        }

        public override void Read(string name, ref bool val)
        {
            StartReadingSection(name);
            val = m_Reader.ReadBoolean();
            EndReadingSection();
        }

        public override bool ReadBool(string name)
        {
            bool val = false;
            Read(name, ref val);
            return val;
        }

        /// <summary>
        /// Reads the stored enum as its int value; callers cast it back to their own enum type.
        /// </summary>
        public override int ReadEnum(string name)
        {
            int val = 0;
            StartReadingSection(name);
            val = m_Reader.ReadInt32();
            EndReadingSection();
            return val;
        }

        public override System.Drawing.Color ReadColor(string name)
        {
            StartReadingSection(name);
            // Colours are stored as one 32-bit ARGB integer and rebuilt with Color.FromArgb.
            int argb = m_Reader.ReadInt32();
            System.Drawing.Color c = System.Drawing.Color.FromArgb(argb);
            EndReadingSection();
            return c;
        }

        public override System.Drawing.Point ReadPoint(string name)
        {
            StartReadingSection(name);
            int x = m_Reader.ReadInt32();
            int y = m_Reader.ReadInt32();
            EndReadingSection();
            return new System.Drawing.Point(x, y);
        }

        public override DateTime ReadDateTime(string name)
        {
            StartReadingSection(name);
            long val = m_Reader.ReadInt64();
            EndReadingSection();
            // DateTime.FromBinary reverses ToBinary, so the Kind comes back along with the ticks.
            return DateTime.FromBinary(val);
        }

        #endregion

        #region Writing
        public override void StartWriting()
        {
            base.StartWriting();
            m_Writer = new BinaryWriter(m_FileStream);
        }

        /// <summary>
        /// Closing the BinaryWriter flushes its buffered bytes to the file before the file stream
        /// is closed.
        /// </summary>
        public override void EndWriting()
        {
            if (m_Writer != null)
            {
                m_Writer.Close();
            }

            if (m_FileStream != null)
            {
                m_FileStream.Close();
            }
        }


        public override void Write(string name, int val)
        {
            StartWritingSection(name);
            m_Writer.Write(val);
            EndWritingSection();
        }

        public override void Write(string name, long val)
        {
            StartWritingSection(name);
            m_Writer.Write(val);
            EndWritingSection();
        }

        public override void Write(string name, float val)
        {
            StartWritingSection(name);
            m_Writer.Write((double)val);
            EndWritingSection();
        }

        public override void Write(string name, double val)
        {
            StartWritingSection(name);
            m_Writer.Write(val);
            EndWritingSection();
        }

        public override void Write(string name, string val)
        {
            StartWritingSection(name);
            WriteNullSign(val);
            if (val != null)
            {
                m_Writer.Write(val);
            }

            EndWritingSection();
        }

        public override void Write(string name, bool val)
        {
            StartWritingSection(name);
            m_Writer.Write(val);
            EndWritingSection();
        }

        /// <summary>
        /// The boxed value is unboxed straight to int, so it must be an int or an enum whose
        /// underlying type is int; any other type throws InvalidCastException.
        /// </summary>
        public override void WriteEnum(string name, object val)
        {
            StartWritingSection(name);
            m_Writer.Write((int)val);
            EndWritingSection();
        }

        public override void Write(string name, System.Drawing.Color color)
        {
            StartWritingSection(name);
            m_Writer.Write(color.ToArgb());
            EndReadingSection();
        }

        /// <summary>
        /// Points take two consecutive 32-bit integers, X then Y, which ReadPoint reads in that
        /// order.
        /// </summary>
        public override void Write(string name, System.Drawing.Point pt)
        {
            StartWritingSection(name);
            m_Writer.Write(pt.X);
            m_Writer.Write(pt.Y);
            EndWritingSection();
        }

        public override void Write(string name, DateTime dt)
        {
            StartWritingSection(name);
            m_Writer.Write(dt.ToBinary());
            EndWritingSection();
        }

        #endregion

        #endregion

        #region Секции

        /// <summary>
        /// A section start is just its name written as a length-prefixed string; nothing marks the
        /// end, so EndWritingSection and EndReadingSection do nothing here.
        /// </summary>
        public override void StartWritingSection(string name)
        {
            m_Writer.Write(name);
        }

        public override void StartReadingSection(string name)
        {
            // The next string in the stream must equal the requested name: reading "Size" where
            // "FontStyle" was written throws IncorrectSectionNameException carrying both names.
            string s = m_Reader.ReadString();
            if (s != name)
            {
                throw new IncorrectSectionNameException(name, s);
            }
        }

        public override void EndReadingSection() { }
        public override void EndWritingSection() { }


        #endregion

        #region Version
        /// <summary>
        /// The version is a single 32-bit integer read directly, with no section name in front of
        /// it.
        /// </summary>
        public override RW_Version ReadVersion()
        {
            RW_Version ver = new RW_Version();
            ver.Read(m_Reader);
            return ver;
        }

        public override void WriteVersion(RW_Version ver)
        {
            ver.Write(m_Writer);
        }
        #endregion

        #region Header

        protected override void ReadHeader()
        {
            // Every object written through ReadWriter.Write starts with this marker, so a mismatch
            // shows that the stream is not positioned at an object.
            int val = m_Reader.ReadInt32();
            if (val != HEADER)
            {
                throw new HeaderIncorrectException();
            }
        }
        protected override void WriteHeader()
        {
            m_Writer.Write(HEADER);
        }
        #endregion

        #region NullSign
        protected override bool ReadNullSign()
        {
            return m_Reader.ReadBoolean();
        }

        protected override void WriteNullSign(object value)
        {
            // Writes true for null; ReadNullSign returns it so that callers can skip the payload.
            m_Writer.Write(value == null);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Marker integer written by WriteHeader and checked by ReadHeader.
        /// </summary>
        private static int HEADER = 168430090;
        #endregion
    }

    public class SerializationException : Exception
    {
        public SerializationException()
            : base() { }
    }

    public class IncorrectSectionNameException : Exception
    {
        /// <summary>
        /// Kept so that Message can report both the requested name and the one found in the stream.
        /// </summary>
        string m_ExpectedName = string.Empty;
        string m_ActualName = string.Empty;

        public IncorrectSectionNameException(string expectedName, string actualName) : base()
        {
            m_ExpectedName = expectedName;
            m_ActualName = actualName;
        }

        public override string Message
        {
            get
            {
                return string.Format("The name of the section is incorrect.\nExpected: {0}\nActual: {1}", m_ExpectedName, m_ActualName);
            }
        }
    }

    /// <summary>
    /// Thrown by ReadHeader when the marker integer read from the stream differs from the expected
    /// one.
    /// </summary>
    public class HeaderIncorrectException : Exception
    {
        public override string Message
        {
            get
            {
                return "The value of the header value is incorrect";
            }
        }
    }
}
