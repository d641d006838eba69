using System;
using System.Drawing;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// A watch list cell that has no value: either an image (such as "not available") or the
    /// error message of the symbol's data.
    /// </summary>
    [Serializable]
    public class CellContentError : CellContent
    {
        Bitmap m_Image;
        string m_Message;

        public CellContentError(Bitmap image)
        {
            m_Image = image;
            m_Message = string.Empty;
        }

        public CellContentError(string message)
        {
            m_Message = message;
        }

        public Bitmap Image
        {
            get { return m_Image; }
        }

        protected override double Number
        {
            get { return double.NaN; }
        }

        public override string ToString()
        {
            return m_Message;
        }
    }
}
