/*
 * Stores a Pen as one named section whose first entry is a bitmask saying which of colour, width
 * and dash style follow. Reading takes the same mask from the stream and reads only those entries,
 * so writer and reader stay in step whatever subset was chosen.
 */
using ReadWriteLib;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ReadWriteLib.Adapters
{
    public class PenReadWriteAdapter
    {
        public enum FieldsToWrite {Color = 1, Width = 2, DashStyle = 4, ColorWidth = Color | Width, All = Color | Width | DashStyle};

        public static void Write(ReadWriter rw, string name, Pen pen, FieldsToWrite ftw)
        {
            rw.StartWritingSection(name);
            rw.WriteEnum("Fields", ftw);
            if((ftw & FieldsToWrite.Color) != 0)
            {
                rw.Write("Color", pen.Color);
            }
            if ((ftw & FieldsToWrite.Width) != 0)
            {
                // Width is widened to double here and read back with ReadDouble, so both sides use
                // the same 8-byte form.
                rw.Write("Width", (double)pen.Width);
            }

            if ((ftw & FieldsToWrite.DashStyle) != 0)
            {
                rw.WriteEnum("DashStyle", pen.DashStyle);
            }

            rw.EndWritingSection();
        }

        public static Pen Read(ReadWriter rw, string name)
        {
            rw.StartReadingSection(name);
            FieldsToWrite ftw = (FieldsToWrite)rw.ReadEnum("Fields");

            // Fields missing from the mask keep this pen's defaults; for a mask of ColorWidth (3)
            // the dash style stays solid.
            Pen pen = new Pen(Color.Black);

            if ((ftw & FieldsToWrite.Color) != 0)
            {
                pen.Color = rw.ReadColor("Color");
            }
            if ((ftw & FieldsToWrite.Width) != 0)
            {
                pen.Width = (float)rw.ReadDouble("Width");
            }

            if ((ftw & FieldsToWrite.DashStyle) != 0)
            {
                pen.DashStyle = (DashStyle)rw.ReadEnum("DashStyle");
            }

            rw.EndReadingSection();
            return pen;
        }
    }
}
