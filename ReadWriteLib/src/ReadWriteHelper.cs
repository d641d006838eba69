/*
 * Holds one write method and a table of read methods keyed by version. An object passes in the
 * version found in the stream, which lets it read data stored by older versions of itself.
 */
using System;
using System.Collections.Generic;

namespace ReadWriteLib
{
    [Serializable]
    public class ReadWriteHelper
    {
        public ReadWriteHelper() { }
        public ReadWriteHelper(WriteDelegate wd, ReadDelegate rd)
        {
            m_WriteMethod = wd;
            // Both convenience constructors register their read method as version 1.
            m_ReadMethods.Add(new RW_Version(1), rd);
        }
        public ReadWriteHelper(IReadWritable rwObject)
        {
            m_WriteMethod = rwObject.Write;
            m_ReadMethods.Add(new RW_Version(1), rwObject.Read_v1);
        }

        public WriteDelegate WriteMethod
        {
            set { m_WriteMethod = value; }
        }

        /// <summary>
        /// Adds or replaces, so registering the same version twice keeps the later method.
        /// </summary>
        public void SetReadMethod(RW_Version version, ReadDelegate readMethod)
        {
            if(!m_ReadMethods.ContainsKey(version))
            {
                m_ReadMethods.Add(version, readMethod);
            }
            else
            {
                m_ReadMethods[version] = readMethod;
            }
        }

        public void Read(ReadWriter ser, RW_Version v)
        {
            if (m_ReadMethods.ContainsKey(v))
            {
                m_ReadMethods[v].Invoke(ser);
            }
            else
            {
                // When no reader is registered for the stored version, this throws the library's
                // own SerializationException.
                throw new SerializationException();
            }
        }

        public void Write(ReadWriter ser)
        {
            // Requires a write method, set either by a constructor or through WriteMethod, before
            // it is called.
            m_WriteMethod.Invoke(ser);
        }



        private WriteDelegate m_WriteMethod;
        private Dictionary<RW_Version, ReadDelegate> m_ReadMethods = new Dictionary<RW_Version, ReadDelegate>();
    }
}
