/*
 * Stores a Font as one named section holding its family name, its size, its style as an int and an
 * extra flags value, and rebuilds it by reading those entries back in the same order, because each
 * entry's name is checked against the stream as it is read.
 */
using System;
using System.Drawing;
using ReadWriteLib;

namespace ReadWriteLib.Adapters
{
    public class FontReadWriteAdapter
    {
        [Flags]
        public enum AdditionalFiledsToReadWrite { None = 1 };

        public static void Write(ReadWriter rw, string name, Font font, AdditionalFiledsToReadWrite filedsToWrite)
        {
            rw.StartWritingSection(name);

            string style = font.Style.ToString();

            rw.Write("FontFamilyName", font.FontFamily.Name);
            rw.Write("Size", font.Size);
            rw.WriteEnum("FontStyle", font.Style);
            rw.WriteEnum("AdditionalFieldsToRW", filedsToWrite);

            rw.EndWritingSection();
        }

        public static Font Read(ReadWriter rw, string name)
        {
            rw.StartReadingSection(name);
            string family = rw.ReadString("FontFamilyName");
            float size = rw.ReadFloat("Size");
            FontStyle fs = (FontStyle)rw.ReadEnum("FontStyle");

            Font font = new Font(family, size, fs);

           // The flags value is read after the font is built so that the whole section is consumed
           // before EndReadingSection.
           AdditionalFiledsToReadWrite filedsRead = (AdditionalFiledsToReadWrite)rw.ReadEnum("AdditionalFieldsToRW");

           rw.EndReadingSection();
           return font;
        }
    }
}
