/*
 * Wraps a GDI+ Graphics taken from a control's window handle and draws lines, rectangles, polygons
 * and text with a current pen, brush colour and font. Most drawing calls shift their coordinates
 * by a base point set with MoveBase, so callers can draw in local coordinates. The XOR variants
 * hand off to GDI, so drawing a shape twice erases it. The pen, brush colour and font are lasting
 * state: a caller that changes them affects every later call until they are set back.
 */
namespace AlveNia.Charts.GraphicsEngine
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;
    using AlveNia.Charts.Core;

	public class Canvas
	{
        #region GradientFillType Enumeration

        public enum GradientFillType
        {
            Vertical = 0,
            Horizontal,
            ForwardDiaginal
        }

        #endregion

        #region Private Members

        private Control m_Control = null;
        private Graphics m_Graphics = null;

        private Pen m_Pen = null;
        private Color m_BrushColor = Color.Black;
        private Font m_Font = null;

        /// <summary>
        /// Offset added by the base-aware drawing methods; m_PreviousBase keeps only the single
        /// base replaced by the last MoveBase.
        /// </summary>
        private Point m_Base = new Point(0,0);
        private Point m_PreviousBase = new Point(-1, -1);
        #endregion

		#region Constructors

        /// <summary>
        /// The Graphics is created at once from ctrl.Handle, which makes the control create its
        /// window handle if it has none yet.
        /// </summary>
        public Canvas(Control ctrl)
		{
            m_Control = ctrl;
            m_Pen = new Pen(Color.Black);
            m_Font = new Font("Tahoma", 8F);
            ctrl.Resize += new EventHandler(Control_Resize);
            InitializeGraphics();
		}
		#endregion

        #region Event Handlers
        
        private void Control_Resize(object sender, EventArgs e)
        {

        }
        #endregion 

		#region Public Methods/Properties

        public Color BrushColor
        {
            get { return m_BrushColor; }
            set 
            {   
                m_BrushColor = value;
            }
        }

        public Pen Pen
        {
            get { return m_Pen; }
            set
            {   
                // Stores a clone, so the caller can change or dispose the pen it passed without
                // affecting the canvas; the getter instead returns the live pen, so setting its
                // properties changes what the canvas draws with.
                m_Pen = (Pen)(value.Clone());
                m_Pen.Color = value.Color;
            }
        }

        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public Graphics Graphics
        {
            get { return m_Graphics; }
            set { m_Graphics = value; }
        }

        public void SetFontStyle(FontStyle newStyle)
        {
            // Builds a new Font from the current one with only the style changed; family and size
            // are kept.
            m_Font = new Font(m_Font, newStyle);
        }

        public void DrawRectangle(Rectangle rect)
        {
            // Rectangle is a value type, so offsetting the parameter leaves the caller's rectangle
            // alone; the fill comes before the outline so the border stays on top.
            rect.Offset(m_Base);
            m_Graphics.FillRectangle(new SolidBrush(m_BrushColor), rect);
            m_Graphics.DrawRectangle(m_Pen, rect);
        }

        public void DrawTriangle(Point pt1, Point pt2, Point pt3)
        {
            // These points get no base offset, and the outline is drawn before the fill, the
            // reverse of DrawPolygon.
            Point[] points = new Point[3] { pt1, pt2, pt3 };

            m_Graphics.DrawPolygon(m_Pen, points);
            m_Graphics.FillPolygon(new SolidBrush(m_BrushColor), points);
        }

        public void DrawEmptyRectangle(Rectangle rect)
        {
            rect.Offset(m_Base);
            m_Graphics.DrawRectangle(m_Pen, rect);
        }

        public void DrawPolygon(Point[] points)
        {
            m_Graphics.FillPolygon(new SolidBrush(m_BrushColor), points);
            m_Graphics.DrawPolygon(m_Pen, points);
        }

        public void DrawLine(Point pt1, Point pt2)
        {
            pt1.Offset(m_Base);
            pt2.Offset(m_Base);

            m_Graphics.DrawLine(m_Pen, pt1, pt2);
        }

        public void DrawLine(Line line)
        {
            DrawLine(line.Point1, line.Point2);
        }

        public void DrawLine_XOR(Point pt1, Point pt2)
        {
            pt1.Offset(m_Base);
            pt2.Offset(m_Base);

            GDI.DrawLine_XOR(m_Graphics, m_Pen, pt1, pt2);
        }

        public void DrawString(string s, Point pt, Color color)
        {
            pt.Offset(m_Base);
            m_Graphics.DrawString(s, m_Font, new SolidBrush(color), pt);
        }

        public void DrawString(string s, Point pt, Color color, TextAlignment ta)
        {
            SizeF size = MeasureString(s);
            // Shifts the anchor left by all or half of the measured width and up by the height, so
            // pt names the chosen corner or edge centre. Example: text 40 by 12 at (100,50) with
            // TopCenter draws from (80,50); with BottomRight it draws from (60,38). The int cast
            // comes before the division by 2.
            switch (ta)
            {
                case TextAlignment.TopLeft: 
                    break;
                case TextAlignment.TopCenter:
                    pt.X -= (int)size.Width/2; 
                    break;
                case TextAlignment.TopRight:
                    pt.X -= (int)size.Width;
                    break;
                case TextAlignment.BottomLeft:
                    pt.Y -= (int)size.Height;
                    break;
                case TextAlignment.BottomCenter:
                    pt.X -= (int)size.Width/2;
                    pt.Y -= (int)size.Height;
                    break;
                case TextAlignment.BottomRight:
                    pt.X -= (int)size.Width;
                    pt.Y -= (int)size.Height;
                    break;
            }
            DrawString(s, pt, color);
        }

        public void DrawStringRotated(string s, Point pt, Color color, float angle)
        {
            // Moves the origin to the base-adjusted point, rotates about it, draws at (0,0), then
            // ResetTransform clears every transform, including any set earlier through
            // TranslateTransform or RotateTransform.
            m_Graphics.TranslateTransform(m_Base.X + pt.X, m_Base.Y + pt.Y);
            m_Graphics.RotateTransform(angle);
            m_Graphics.DrawString(s, m_Font, new SolidBrush(color), new Point(0, 0));
            m_Graphics.ResetTransform();
        }

        public void DrawRectangle_XOR(Rectangle rect)
        {
            rect.Offset(m_Base);
            GDI.DrawRectangle_XOR(m_Graphics, m_Pen, m_BrushColor, rect);
        }

        public void DrawEmptyRectangle_XOR(Rectangle rect)
        {
            // The base is applied here, so the Point overloads below take points already offset
            // and draw them as given.
            rect.Offset(m_Base);
            Point p1 = rect.Location;
            Point p2 = Point.Add(p1, rect.Size);
            DrawEmptyRectangle_XOR(p1, p2);
        }

        public void DrawEmptyRectangle_XOR(Point p1, Size size)
        {
            DrawEmptyRectangle_XOR(p1, Point.Add(p1, size));
        }

        public void DrawEmptyRectangle_XOR(Point p1, Point p2)
        {
            // pts[4] repeats p1 to close the outline, and each of the four edges is drawn as its
            // own XOR line from pts[i-1] to pts[i].
            Point[] pts = new Point[5];
            pts[0] = p1;
            pts[1] = new Point(p1.X, p2.Y);
            pts[2] = p2;
            pts[3] = new Point(p2.X, p1.Y);
            pts[4] = p1;

            for (int i = 1; i < pts.Length; i++)
                GDI.DrawLine_XOR(m_Graphics, m_Pen, pts[i-1], pts[i]);
        }

        public void DrawGradientFilledRectangle(Rectangle rect, Color c1, Color c2, 
            System.Drawing.Drawing2D.LinearGradientMode lgm)
        {
            Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(rect, c1, c2, lgm);
            m_Graphics.FillRectangle(br, rect);

        }

        public void TranslateTransform(int dx, int dy)
        {
            m_Graphics.TranslateTransform(dx, dy);
        }

        public void RotateTransform(double angle)
        {
            m_Graphics.RotateTransform((float)angle);
        }

        public void ResetTransform()
        {
            m_Graphics.ResetTransform();
        }

        public SizeF MeasureString(string s)
        {
            return m_Graphics.MeasureString(s, m_Font);
        }

        #region Base Management

        /// <summary>
        /// Only one level is kept. Example: base (0,0), MoveBase to (10,5), then MoveBase to
        /// (20,0), then RestorePreviousBase gives (10,5), not (0,0).
        /// </summary>
        public void MoveBase(Point newBase)
        {
            m_PreviousBase = m_Base;
            m_Base = newBase;
        }

        public void RestorePreviousBase()
        {
            m_Base = m_PreviousBase;
        }

        #endregion

        public void Clear()
        {
            // Fills the current clip bounds, truncated to whole pixels, with the brush colour.
            RectangleF clipBounds = m_Graphics.ClipBounds;
			Rectangle rect = new Rectangle(new Point((int)clipBounds.X, (int)clipBounds.Y), new Size((int)clipBounds.Width, (int)clipBounds.Height));
            m_Graphics.FillRectangle(new SolidBrush(m_BrushColor), rect);
        }
		#endregion

		#region Private Methods

        private void InitializeGraphics()
        {
            // Antialiasing is off and interpolation is low, so lines keep hard pixel edges.
            m_Graphics = Graphics.FromHwnd(m_Control.Handle);
			m_Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			m_Graphics.InterpolationMode =  System.Drawing.Drawing2D.InterpolationMode.Low;

        }

		#endregion
    }
}
