/*
 * Defines the abstract reader-writer that concrete formats implement with named primitives,
 * sections, a header marker, a null flag and a version, and builds composite operations from
 * those. Nested objects, by-reference objects, lists and untyped values are each stored as a named
 * section containing further named entries, so a reader must call the matching read methods with
 * the same names and in the same order as the writer. Full objects carry a version that selects
 * which registered read method decodes them; by-reference objects carry only a version and an id
 * that a factory resolves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace ReadWriteLib
{
    public abstract class ReadWriter
    {
        public abstract void StartReading();
        public abstract void EndReading();
        public abstract void StartWriting();
        public abstract void EndWriting();

        /// <summary>
        /// Expose the underlying stream; the binary implementation returns null before reading or
        /// writing has started.
        /// </summary>
        public abstract Stream WriteStream { get;}
        public abstract Stream ReadStream { get;}


        public abstract void Read(string name, ref int val);
        public abstract int ReadInt(string name);
        public abstract void Write(string name, int val);

        public abstract void Read(string name, ref long val);
        public abstract long ReadLong(string name);
        public abstract void Write(string name, long val);

        public abstract void Read(string name, ref float val);
        public abstract float ReadFloat(string name);
        public abstract void Write(string name, float val);

        public abstract void Read(string name, ref double val);
        public abstract double ReadDouble(string name);
        public abstract void Write(string name, double val);

        public abstract void Read(string name, ref string val);
        public abstract string ReadString(string name);
        public abstract void Write(string name, string val);

        public abstract void Read(string name, ref bool val);
        public abstract bool ReadBool(string name);
        public abstract void Write(string name, bool val);


        public abstract int ReadEnum(string name);
        public abstract void WriteEnum(string name, object val);

        public abstract Color ReadColor(string name);
        public abstract void Write(string name, Color color);

        public abstract Point ReadPoint(string name);
        public abstract void Write(string name, Point pt);

        public abstract DateTime ReadDateTime(string name);
        public abstract void Write(string name, DateTime dt);

        /// <summary>
        /// A section groups entries under one name; every composite method here starts one around
        /// its content and ends it afterwards.
        /// </summary>
        public abstract void StartWritingSection(string name);
        public abstract void StartReadingSection(string name);
        public abstract void EndReadingSection();
        public abstract void EndWritingSection();

        public abstract RW_Version ReadVersion();
        public abstract void WriteVersion(RW_Version ver);

        protected abstract void ReadHeader();
        protected abstract void WriteHeader();

        /// <summary>
        /// A null flag lets an entry record that the value is absent, in which case no payload
        /// follows.
        /// </summary>
        protected abstract bool ReadNullSign();
        protected abstract void WriteNullSign(object value);



        /// <summary>
        /// Reads the name, the header and the null flag, then the version and the object's own
        /// entries; the stored version picks the read method through the object's helper.
        /// </summary>
        public void Read<T>(string name, ref T val) where T : class, IReadWritable, new()
        {
            StartReadingSection(name);
            ReadHeader();
            if (!ReadNullSign())
            {
                RW_Version ver = ReadVersion();
                // An existing instance is filled in place; a new one is created only when val is
                // null.
                if (val == null)
                {
                    val = new T();
                }
                val.RW_Helper.Read(this, ver);
            }
            else
            {
                // A stored null replaces whatever val held.
                val = null;
            }
            EndReadingSection();
        }

        /// <summary>
        /// Always starts from a fresh instance, so the result is either a newly read object or null
        /// when the stream stored null.
        /// </summary>
        public T CreateAndRead<T>(string name) where T : class, IReadWritable, new()
        {
            T val = new T();
            Read(name, ref val);
            return val;
        }

        public void Write(string name, IReadWritable val)
        {
            StartWritingSection(name);
            // The header is written even for null values so that ReadHeader can check it before
            // the null flag is read.
            WriteHeader();
            WriteNullSign(val);
            if (val != null)
            {
                WriteVersion(val.RW_Version);
                val.RW_Helper.Write(this);
            }
		
            EndWritingSection();
        }



        /// <summary>
        /// Only the version and the id are stored; the factory decides which object to hand back
        /// for them.
        /// </summary>
        public T ReadByReference<T, Factory>(string name, Factory factory) where T : class, IReadWriteByReference<Factory> where Factory : class, IReadWriteFactory<T>
        {
            StartReadingSection(name);
            ReadHeader();
	
            T val;
            if(!ReadNullSign())
            {
                RW_Version ver = ReadVersion();
                string objId = ReadString("Id");
                val = factory.CreateObject(objId, ver);
            }
            else
            {
                val = null;
            }
            EndReadingSection();
            return val;
        }
	
        /// <summary>
        /// Mirrors ReadByReference: header, null flag, then the version and the StringID under
        /// "Id".
        /// </summary>
        public void WriteByReference<Factory>(string name, IReadWriteByReference<Factory> val)
        {
            StartWritingSection(name);
            WriteHeader();
            WriteNullSign(val);
            if(val != null)
            {
                WriteVersion(val.RW_Version);
                Write("Id", val.StringID);
            }
            EndWritingSection();
        }


        public void ReadList<T>(string name, IList<T> list)
        {
            StartReadingSection(name);

            // Existing items are discarded, so the list ends up holding only what the stream
            // contained.
            list.Clear();

            int count = 0;
            // The count comes first and sets how many item entries follow, named d[0], d[1] and so
            // on; a count of 0 leaves the list empty.
            Read("Count", ref count);
            for(int i = 0; i < count; ++i)
            {
                string itemName = string.Format("d[{0}]", i);

                // Items are decoded by the declared element type, so ReadForType must handle that
                // type the same way WriteForType wrote it.
                T val = (T)ReadForType(itemName, typeof(T));
                list.Add(val);
            }
            EndReadingSection();
        }

        public void WriteList<T>(string name, IList<T> list)
        {
            StartWritingSection(name);

            Write("Count", list.Count);

            int i = 0;
            foreach(T item in list)
            {
                string itemName = string.Format("d[{0}]", i);

                WriteForType(itemName, item, typeof(T));

                ++i;
            }
            EndWritingSection();
        }


        public void ReadListRW<T>(string name, IList<T> list) where T : class, IReadWritable, new()
        {
            StartReadingSection(name);

            list.Clear();

            int count = 0;
            Read("Count", ref count);
            for (int i = 0; i < count; ++i)
            {
                string itemName = string.Format("d[{0}]", i);
                // Each element goes through CreateAndRead, so a null stored for an item adds a
                // null to the list.
                list.Add(CreateAndRead<T>(itemName));
            }
            EndReadingSection();
        }

        public void WriteListRW<T>(string name, IList<T> list) where T : class, IReadWritable
        {
            StartWritingSection(name);

            Write("Count", list.Count);

            int i = 0;
            foreach (T val in list)
            {
                IReadWritable rwVal = (IReadWritable)val;
                string itemName = string.Format("d[{0}]", i);

                Write(itemName, rwVal);

                ++i;
            }
            EndWritingSection();
        }


        public void ReadListRWRef<T, Factory>(string name, IList<T> list, Factory factory) where T : class, IReadWriteByReference<Factory> where Factory : class, IReadWriteFactory<T>
        {
            StartReadingSection(name);

            list.Clear();

            int count = 0;
            Read("Count", ref count);
            for (int i = 0; i < count; ++i)
            {
                string itemName = string.Format("d[{0}]", i);
                // Each id is turned back into an object by the factory, and a null entry adds
                // null.
                list.Add(ReadByReference<T, Factory>(itemName, factory));
            }
            EndReadingSection();
        }


        public void WriteListRWRef<T, Factory>(string name, IList<T> list) where T : class, IReadWriteByReference<Factory> where Factory : class, IReadWriteFactory<T>
        {
            StartWritingSection(name);

            Write("Count", list.Count);

            int i = 0;
            foreach (T val in list)
            {
                string itemName = string.Format("d[{0}]", i);

                WriteByReference<Factory>(itemName, val);

                ++i;
            }
            EndWritingSection();
        }




        private bool TypeFilter(Type m, object filterCriteria)
        {
            return true;
        }


        public void WriteObject(string name, object obj)
        {
            StartWritingSection(name);

            // The runtime type of obj is stored rather than a declared type, so obj must be
            // non-null.
            Type t = obj.GetType();
            // The type is stored as its ToString text, for example "System.Int32" for 66, and
            // ReadObject resolves that text back into a type.
            Write("Type", t.ToString());
            WriteForType("Value", obj, t);
        

            EndWritingSection();
        }

        public object ReadObject(string name)
        {
            StartReadingSection(name);
            object obj;

            string ts = ReadString("Type");
            // Type.GetType finds types in the calling assembly and the core library; otherwise
            // each loaded assembly is searched and the first match is used.
            Type t = Type.GetType(ts);
            if (t == null)
            {
                foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = asm.GetType(ts);
                    if (t != null)
                    {
                        break;
                    }
                }
            }

            obj = ReadForType("Value", t);

            EndReadingSection();

            return obj;
        }

        /// <summary>
        /// Handles int, double, string and enums, storing enums as their int value.
        /// </summary>
        protected void WriteForType(string name, object value, Type type)
        {
            if (type == typeof(int))
            {
                Write(name, (int)value);
                return;
            }
            if (type == typeof(double))
            {
                Write(name, (double)value);
                return;
            }
            if (type == typeof(string))
            {
                Write(name, (string)value);
                return;
            }

            if (type.IsEnum)
            {
                Write(name, (int)value);
                return;
            }
            string.Format("The 'write' case for the type {0} is not defined.", type.ToString());
            // Unhandled types fall back to their ToString text, which ReadForType skips without
            // turning it back into a value.
            Write(name, value.ToString());
        }

        /// <summary>
        /// Mirrors WriteForType by type; enums are read as int and converted back with
        /// Enum.ToObject, so 0 with EnumType gives EnumValue1.
        /// </summary>
        protected object ReadForType(string name, Type type)
        {
            object result = null;

            if (type == typeof(int))
            {
                result = ReadInt(name);
            }
            else if (type == typeof(double))
            {
                result = ReadDouble(name);
            }
            else if (type == typeof(string))
            {
                result = ReadString(name);
            }

            else if (type.IsEnum)
            {
                int val = 0;
                Read(name, ref val);
                result = Enum.ToObject(type, val);
            }
            else
            {
                string.Format("The 'write' case for the type {0} is not defined.", type.ToString());
                // The stored text is read to keep the stream aligned; value types then get their
                // default instance and reference types get null.
                ReadString(name);
                if (type.IsValueType)
                {
                    result = Activator.CreateInstance(type);
                }
            }

            return result;
        }
    }
}
