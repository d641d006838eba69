/*
 * Carries a label's text, font and colour, and saves them through a read/write helper that is
 * built from the object itself on first use.
 */
using System;
using System.Drawing;

using ReadWriteLib;
using ReadWriteLib.Adapters;

namespace AlveNia.Charts.Core.DrawingTools.ServiceClasses
{
    class TextLabelInfo : IReadWritable
    {
        #region Construction
        static public TextLabelInfo Default
        {
            // Each access builds a new instance (text "label", Tahoma 8.25, blue), so one caller's
            // changes never reach another's copy.
            get { return new TextLabelInfo("label",new Font("Tahoma", 8.25f), Color.Blue); }
        }

        /// <summary>
        /// Leaves Text and Font null and Color at its default value until they are assigned or
        /// read.
        /// </summary>
        public TextLabelInfo()
        {
        }

        public TextLabelInfo(string text, Font font, Color color)
        {
            Text = text;
            Font = font;
            Color = color;
        }
        #endregion

        #region Data Members
        public string Text;
        public Font Font;
        public Color Color; 
        #endregion

        #region IReadWritable Members
        public ReadWriteHelper RW_Helper
        {
	        get 
	        { 
                if ( m_RW == null )
                {
                    m_RW = new ReadWriteHelper( this );

                }
                return m_RW;
            }
        }
        //-----------------------------------
        ReadWriteHelper m_RW;
        //-----------------------------------
        public RW_Version RW_Version
        {
	        get {return new RW_Version(1);}
        }
        //-----------------------------------
        public void Read_v1( ReadWriter rw )    // Version 1 read method
        {
            // The read order Text, Color, Font matches Write; Font goes through
            // FontReadWriteAdapter.
            Text = rw.ReadString("Text");
            Color = rw.ReadColor("Color");
            Font = FontReadWriteAdapter.Read(rw, "Font");
        }
        //-----------------------------------
        public void Write( ReadWriter rw )  // Write Method
        {
            rw.Write("Text", Text);
            rw.Write("Color", Color);
            // AdditionalFiledsToReadWrite.None asks the adapter for no additional font fields.
            FontReadWriteAdapter.Write(rw, "Font", Font, 
                FontReadWriteAdapter.AdditionalFiledsToReadWrite.None);

        }    
        #endregion

    }
}
