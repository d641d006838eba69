/*
 * Draws a trend line between two anchors, with optional extensions to the right and to the left.
 * When price fuzziness is enabled, the extensions are drawn as fuzzy lines. Draw and HitTest turn
 * the anchors into screen points and get the extension endpoints from GraphUtils against the chart
 * panel's client rectangle. GetPriceRange reports the price span of the anchors only while both
 * anchors lie in the visible time range. The extension flags and fuzziness settings are saved
 * after the base data through a versioned reader/writer.
 */
using System;
using System.Drawing;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.Core.Fuzziness;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core.DrawingTools
{
	/// <summary>
	/// TrendLineDO.
	/// </summary>
	internal class TrendLineDO : DrawingTool, IExtendedLineBasedDT, IFuzzyLooking
	{
		/// <summary>
		/// Holds the forward and backward extension flags that Draw and HitTest check.
		/// </summary>
		private LineExtensionInfo m_LineExtensionInfo = new LineExtensionInfo();
		/// <summary>
		/// Uses an average-true-range measure with a parameter of 1; whether it is drawn depends on
		/// its Enabled flag.
		/// </summary>
		private PriceFuzziness m_Fuzziness = new PriceFuzziness(PriceFuzziness.Method.AvgTrueRange, 1);
		private ReadWriteLib.ReadWriteHelper m_RW = null;

		public TrendLineDO(WireFrame wf) : base(wf)
		{
			CommonInit();
		}

		public TrendLineDO() : base()
		{
			CommonInit();
		}
		
		protected void CommonInit()
		{
			
		}

		#region DrawingTool Members
		public override string ToolName
		{
			get
			{
				return "Trend Line";
			}
		}
		#endregion

		#region IExtendedLineBasedDT Members

		public LineExtensionInfo LineExtensionInfo
		{
			get
			{
				return m_LineExtensionInfo;
			}
			set
			{
				m_LineExtensionInfo = value;
			}
		}

		#endregion

		#region IFuzzyLooking Members

		public PriceFuzziness PriceFuzziness
		{
			get
			{
				return m_Fuzziness;
			}
		}
		
		public TimeFuzziness TimeFuzziness
		{
			get
			{
				// This tool has no time fuzziness, so callers get null.
				return null;
			}
		}

		#endregion

		#region DrawingTool Members
		public override void Draw(Rectangle drawRect)
		{
			if(!AllTimeCoordinatesValid) return;
			Canvas.Pen = Pen;
			Canvas.Pen.Color = DrawColor;

			Point p1 = PlaneToScreen(m_Points[0], drawRect);
			Point p2 = PlaneToScreen(m_Points[1], drawRect);

			DrawLine(p1, p2);
			
			Rectangle rect;
			Point start, end;
				
			if(m_LineExtensionInfo.bExtendForward)
			{
				rect = this.ChartPanel.ClientRectangle;
				// When fuzzy, the extension target is stretched to twice the panel width; for a
				// width of 800 the right edge moves to 1600, taking the extension past the visible
				// area.
				if(m_Fuzziness.Enabled) rect.Width += rect.Width;
				
				// The extension starts at the right-hand anchor, where the drawn segment ends.
				start = (p1.X < p2.X) ? p2 : p1;
				end = GraphUtils.ExtendLineToRectangleRight(p1, p2, rect);
			
				if(m_Fuzziness.Enabled)
				{
					// The fuzzy line is given the normal client rectangle, not the widened one.
					m_Fuzziness.DrawFuzzyLine(start, end, DrawColor, Canvas, this.ChartPanel.ClientRectangle, this.PriceAxis);
				}
				else
				{
					Canvas.DrawLine(start, end);
				}
			}
			
			if(m_LineExtensionInfo.bExtendBackward)
			{
				rect = this.ChartPanel.ClientRectangle;
				if(m_Fuzziness.Enabled)
				{
					// Moves the left edge out by one width and doubles the width: X 0 and width
					// 800 become -800 and 1600, covering -800 to 800.
					rect.X -= rect.Width;
					rect.Width += rect.Width;
				}
				// The backward extension starts at the left-hand anchor.
				start = (p1.X < p2.X) ? p1 : p2;
				end = GraphUtils.ExtendLineToRectangleLeft(p1, p2, rect);
			
				if(m_Fuzziness.Enabled)
				{
					m_Fuzziness.DrawFuzzyLine(start, end, DrawColor, Canvas, this.ChartPanel.ClientRectangle, this.PriceAxis);
				}
				else
				{
					Canvas.DrawLine(start, end);
				}
			}
			
			base.DrawSelection(drawRect);
		}

		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			htr = ResizePointHitTest(rect);
			
			Point p1 = PlaneToScreen(m_Points[0], drawRect);
			Point p2 = PlaneToScreen(m_Points[1], drawRect);
			
			// Both endpoints are computed against the plain client rectangle whatever the
			// fuzziness. The forward test starts from p2 and the backward test from p1, in stored
			// order.
			Point pExtPositive = GraphUtils.ExtendLineToRectangleRight(p1, p2, this.ChartPanel.ClientRectangle);
			Point pExtNegative = GraphUtils.ExtendLineToRectangleLeft(p1, p2, this.ChartPanel.ClientRectangle);
			
			return IntersectionCheck.LineAndRectangle(p1, p2, rect) || 
						 (m_LineExtensionInfo.bExtendForward && IntersectionCheck.LineAndRectangle(p2, pExtPositive, rect)) ||
						 (m_LineExtensionInfo.bExtendBackward && IntersectionCheck.LineAndRectangle(p1, pExtNegative, rect));
		}
		
		public override AbstractAxis.Range GetPriceRange()
		{
			// No points or no time axis means no range, as does any anchor outside the visible
			// time range below.
			if(m_Points.Count == 0 || TimeAxis == null) return AbstractAxis.Range.Empty;
			for(int i = 0; i < m_Points.Count; i++)
			{
				if(m_Points[i].X < TimeAxis.VisibleRange.Min || m_Points[i].X > TimeAxis.VisibleRange.Max)
				{
					return AbstractAxis.Range.Empty;
				}
			}
			
			// Uses the first two points; Y values of 12.5 and 10 give the range 10 to 12.5.
			double min = System.Math.Min(m_Points[0].Y, m_Points[1].Y);
			double max = System.Math.Max(m_Points[0].Y, m_Points[1].Y);
			return new AbstractAxis.Range(min, max);
		}

		public override WireFrame CreateWireFrame()
		{
			return new TrendLineWireFrame(m_ChartPanel, PlaneToScreen(m_Points[0]), PlaneToScreen(m_Points[1]), this);
		}
		
		public override void UpdateFromWireFrame(WireFrame wf)
		{
			// Any LineWireFrame is accepted and other wire frames are ignored; the points are
			// stored in the order the wire frame gives them.
			LineWireFrame lwf = wf as LineWireFrame;
			if(lwf == null)
			{
				return;
			}
			
			m_Points.Clear();
			m_Points.Add(ScreenToPane(lwf.Point1));
			m_Points.Add(ScreenToPane(lwf.Point2));
		}
		
		public override ReadWriteLib.ReadWriteHelper RW_Helper
		{
			get
			{
				if(m_RW == null)
				{
					// Created on first use, with Write as the writer and Read_v1 as the reader.
					m_RW = new ReadWriteLib.ReadWriteHelper(new ReadWriteLib.WriteDelegate(Write), new ReadWriteLib.ReadDelegate(Read_v1));
				}
				
				return m_RW;
			}
		}
		
		public override ReadWriteLib.RW_Version RW_Version
		{
			get
			{
				return new ReadWriteLib.RW_Version(1);
			}
		}

		public override bool CanBeSavedInWorkspace
		{
			get
			{
				return true;
			}
		}
		
		public void Read_v1(ReadWriteLib.ReadWriter rw)
    	{
    		ReadWriteLib.RW_Version ver = rw.ReadVersion();
    		
    		// Base data first, then extension info and fuzziness, the same order as Write.
    		base.RW_Helper.Read(rw, ver);
    		
    		rw.Read<LineExtensionInfo>("ExtensionInfo", ref m_LineExtensionInfo);

    		rw.Read<AlveNia.Charts.Core.Fuzziness.PriceFuzziness>("FuzzinessInfo", ref m_Fuzziness);
    	}
    
        public void Write(ReadWriteLib.ReadWriter rw)
        {
			rw.WriteVersion(base.RW_Version);
    		
			base.RW_Helper.Write(rw);
			
    		rw.Write("ExtensionInfo", m_LineExtensionInfo);

    		rw.Write("FuzzinessInfo", m_Fuzziness);
		}

        #endregion
	}
}
