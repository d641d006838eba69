/*
 * Draws a closed outline through the stored points by joining each point to the next and then
 * joining the last point back to the first. With three points this is a triangle. GetLines builds
 * these screen lines for both Draw and HitTest. The wire frame carries the points to and from
 * screen coordinates in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.WireFrameObjects;

namespace AlveNia.Charts.Core.DrawingTools
{
	/// <summary>
	/// TriangleDO.
	/// </summary>
	internal class TriangleDO : DrawingTool, ILineBasedDT
	{
		public override string ToolName
		{
			get
			{
				return "Triangle";
			}
		}

		public override bool CanBeSavedInWorkspace
		{
			get
			{
				return true;
			}
		}

		public override void Draw(Rectangle drawRect)
		{
			if(!AllTimeCoordinatesValid) return;
			Canvas.Pen = Pen;
			Canvas.Pen.Color = DrawColor;
			Line[] lines = GetLines(drawRect);
			Line line;
			foreach(Line l in lines)
			{
				line = l;
				Canvas.DrawLine(line);
			}
			DrawSelection(drawRect);
		}

		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			// With invalid time coordinates, an empty result is returned and nothing counts as
			// hit.
			if(!AllTimeCoordinatesValid)
			{
				htr = new HitTestResult();
				return false;
			}
			
			DrawingToolHTR h = ResizePointHitTest(rect);
			htr = h;
			if(h.ResizePointHit) return true;

			bool ret = false;
			Line line;
			foreach(Line l in GetLines(drawRect))
			{
				line = l;
				if(IntersectionCheck.LineAndRectangle(line, rect))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}
		
		public override WireFrame CreateWireFrame()
		{
			List<Point> pts = new List<Point>(m_Points.Count);
			foreach(PlanePoint pp in m_Points)
			{
				pts.Add(PlaneToScreen(pp));
			}
			return new TriangleWF(m_ChartPanel, pts);
		}
		
		public override void UpdateFromWireFrame(WireFrame wf)
		{
			TriangleWF twf = wf as TriangleWF;
			if(twf == null)
			{
				return;
			}
			
			m_Points.Clear();
			foreach(Point p in wf.Points)
			{
				m_Points.Add(ScreenToPane(p));
			}
		}
		
		public override AbstractAxis.Range GetPriceRange()
		{
			return AbstractAxis.Range.Empty;
		}
		
		protected Line[] GetLines(Rectangle drawRect)
		{
			List<Line> lines = new List<Line>();
			List<Point> pts = new List<Point>(m_Points.Count);
			foreach(PlanePoint pp in m_Points)
			{
				pts.Add(PlaneToScreen(pp, drawRect));
			}

			// With points A, B and C this adds AB and BC; the closing edge CA is added below.
			for(int i = 1; i < pts.Count; i++)
			{
				Line l = new Line(pts[i-1], pts[i]);
				lines.Add(l);
			}

			// Needs at least one point, because pts[0] is read; a single point yields a
			// zero-length line.
			lines.Add(new Line(pts[0], pts[pts.Count-1]));
			
			return lines.ToArray();
		}
	}
}
