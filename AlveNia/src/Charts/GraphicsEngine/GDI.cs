namespace AlveNia.Charts.GraphicsEngine
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

	/// <summary>
	/// Thin wrappers over gdi32 that draw through a device context, so XOR raster operations can be
	/// used; GDI+ offers no XOR pen mode.
	/// </summary>
	public class GDI
	{
		#region Constructors/Destructors

        public GDI()
        {
        }
		#endregion

		#region Unmanaged resources
        
        [DllImport("gdi32.dll")]
        static extern int SetROP2(IntPtr hdc, int enDrawMode);
        
        [DllImport("gdi32.dll")]
        static extern IntPtr CreatePen( PenStyle enPenStyle, int nWidth, int crColor);
            
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject( IntPtr hObject );

        [DllImport("gdi32.dll")]
        static extern IntPtr SelectObject( IntPtr hdc, IntPtr hObject );

        [DllImport("gdi32.dll")]
        static extern void Rectangle( IntPtr hdc, int X1, int Y1, int X2, int Y2 );

        [DllImport("gdi32.dll")]
        static extern void LineTo( IntPtr hdc, int X, int Y );

        [DllImport("gdi32.dll")]
        static extern void MoveToEx( IntPtr hdc, int X, int Y, IntPtr lpPoint );

        [DllImport("gdi32.dll")]
        static extern IntPtr GetStockObject(int brStyle);

        [DllImport("gdi32.dll")]
        static extern IntPtr CreateSolidBrush(int color);

        #endregion

		#region Public Methods/Properties
        
        /// <summary>
        /// The values line up with GDI's pen-style numbers, so they are passed to CreatePen without
        /// any conversion.
        /// </summary>
        public enum PenStyle
        {
            Solid = 0,
            Dash,
            Dot,
            DashDot,
            DashDotDot
        }


		#endregion		

		#region Private Methods

		private static PenStyle GetPenStyle(Pen pen)
		{
			PenStyle enPenStyle = PenStyle.Solid;
			// Dash styles with no case here, such as Custom, fall back to Solid.
			switch(pen.DashStyle)
			{
                case System.Drawing.Drawing2D.DashStyle.Solid:
					enPenStyle = PenStyle.Solid;
					break;
                case System.Drawing.Drawing2D.DashStyle.Dot:
					enPenStyle = PenStyle.Dot;
					break;
                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
					enPenStyle = PenStyle.DashDotDot;
					break;
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    enPenStyle = PenStyle.DashDot;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Dash:
                    enPenStyle = PenStyle.Dash;
                    break;
			}
			return enPenStyle;
		}

		private static int ImportColor(Color c)
		{
			// GDI COLORREF puts red in the low byte: red 255, green 128, blue 0 gives 0x0080FF.
			// Alpha is dropped.
			return (int)c.R | ((int)c.G << 8) | ((int)c.B << 16);
		}

        private static IntPtr CreatePenGDI(Pen pen)
        {
            // Fractional pen widths are truncated, so a width of 2.7 draws as 2.
            return CreatePen(GetPenStyle(pen), (int)pen.Width, 
                ImportColor(pen.Color));
        }

        /// <summary>
        /// False once gdi32 was found missing: a shape drawn then can't be erased by drawing it
        /// again, and WireFrame.Erase paints the panel again instead.
        /// </summary>
        public static bool XorDrawing = true;

        private static Color OverWhite(Color c)
        {
            return Color.FromArgb(c.ToArgb() ^ 0xFFFFFF);
        }

        private static Pen OverWhite(Pen pen)
        {
            Pen p = (Pen)pen.Clone();
            p.Color = OverWhite(pen.Color);
            return p;
        }

        #region Class constants

        private static int R2_XORPEN = 7;
        private static int NULL_BRUSH = 5;
        #endregion

        #endregion

        #region Inclient graphics

        #region Drawing, Base Management

        public static void DrawLine_XOR(System.Drawing.Graphics grp, Pen pen, 
            Point pt1, Point pt2)
        {
            // While the HDC is held, the Graphics must not be used, so every GDI+ call waits until
            // ReleaseHdc.
            IntPtr hDC = grp.GetHdc();
            try
            {
            
            //
            // Set the drawing mode to R2_XORPEN.
            //

            IntPtr hPen = CreatePenGDI(pen);
            // XOR mode lets a second identical draw restore the pixels underneath, which is what
            // rubber-band drawing depends on.
            SetROP2(hDC, R2_XORPEN);
            IntPtr hOldPen = SelectObject(hDC, hPen);
            // A null brush is selected so that only the pen affects the result.
            IntPtr hOldBrush = SelectObject(hDC,GetStockObject(NULL_BRUSH));

            // Move to the first end point of the line and draw to the second one
            MoveToEx(hDC,pt1.X, pt1.Y, IntPtr.Zero);
            LineTo(hDC,pt2.X, pt2.Y);

            // Restore the GDI.
            SelectObject(hDC, hOldBrush);
            // The original pen must be selected back before DeleteObject, because a pen still
            // selected into a DC cannot be deleted.
            SelectObject(hDC, hOldPen);

            // Clean up.
            DeleteObject(hPen);

            }
            catch (TypeLoadException)
            {
                // No gdi32 on this system (Mono): the HDC is given back and the shape is drawn
                // with GDI+ in the colour XOR gives on the white chart background.
                XorDrawing = false;
                grp.ReleaseHdc(hDC);
                using (Pen p = OverWhite(pen))
                    grp.DrawLine(p, pt1, pt2);
                return;
            }
            grp.ReleaseHdc(hDC);
        }

        public static void DrawRectangle_XOR(System.Drawing.Graphics grp, 
            Pen pen, Color brushColor, Rectangle rect)
        {
            IntPtr hDC = grp.GetHdc();
            try
            {

            //
            // Set the drawing mode to R2_XORPEN.
            //

            IntPtr hPen = CreatePenGDI(pen);
            SetROP2(hDC, R2_XORPEN);

            IntPtr hOldPen = SelectObject(hDC, hPen);

            IntPtr hBrush = CreateSolidBrush(ImportColor(brushColor));
            IntPtr hOldBrush = SelectObject(hDC, hBrush);

            // GDI's Rectangle takes right and bottom coordinates, not a width and height.
            Rectangle(hDC,rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);

            // Restore the GDI.
            SelectObject(hDC, hOldBrush);
            SelectObject(hDC, hOldPen);

            // Clean up.
            DeleteObject(hBrush);
            // Brush and pen are deleted only after the originals are selected back in.
            DeleteObject(hPen);

            }
            catch (TypeLoadException)
            {
                // No gdi32 on this system (Mono): the HDC is given back and the shape is drawn
                // with GDI+ in the colours XOR gives on the white chart background.
                XorDrawing = false;
                grp.ReleaseHdc(hDC);
                using (Brush b = new SolidBrush(OverWhite(brushColor)))
                    grp.FillRectangle(b, rect);
                using (Pen p = OverWhite(pen))
                    grp.DrawRectangle(p, rect);
                return;
            }
            grp.ReleaseHdc(hDC);
        }

        #endregion
        #endregion
    }
}
