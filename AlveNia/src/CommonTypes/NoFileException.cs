/*
 * Exception for a missing file. Its Message hides the base one and formats the name into
 * CommonDescr.FileNotFound.
 */
using System;

namespace AlveNia.CommonTypes
{
    class NoFileException : Exception
    {
        private string m_FileName = string.Empty;
        public NoFileException(string fileName)
        {
            m_FileName = fileName;
        }

        public new string Message
        {
            get { return string.Format(CommonDescr.FileNotFound, m_FileName);  }
        }
    }
}
