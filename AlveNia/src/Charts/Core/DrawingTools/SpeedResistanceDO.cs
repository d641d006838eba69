/*
 * Draws a speed-resistance fan. From the first anchor it draws one line through the second anchor
 * and three more lines to points at the second anchor's time. Those points sit 1/3, 1/2 and 2/3 of
 * the price gap between the anchors, measured back from the second anchor, and every line runs on
 * to the right edge of the drawing area. GetLines builds the screen lines that both Draw and
 * HitTest use, so what is hit is what is drawn. UpdateFromWireFrame stores the anchors left to
 * right, and the other methods read them as m_Points[0] and m_Points[1].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core.DrawingTools
{
	/// <summary>
	/// SpeedResistanceDO.
	/// </summary>
	internal class SpeedResistanceDO : DrawingTool, ILineBasedDT
	{
		#region ILineBasedDT Members

		/// <summary>
		/// Shared by every instance, and LineLevels hands out this same list, so a change made
		/// through it alters the fan of every speed-resistance tool.
		/// </summary>
		static private List<System.Double> m_Levels;

		static SpeedResistanceDO()
		{
			m_Levels = new List<System.Double>();

			m_Levels.Add(1/3.0);
			m_Levels.Add(1/2.0);
			m_Levels.Add(2/3.0);
		}

		static public List<System.Double> LineLevels
		{
			get
			{
				return m_Levels;
			}
		}

		#endregion

		public SpeedResistanceDO() : base()
		{
		}

		#region DrawingTool Members

		public override string ToolName
		{
			get
			{
				return "Speed Resistance";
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
			Canvas.Pen = Pen;
			Canvas.Pen.Color = DrawColor;
			Line line;
			foreach(Line l in GetLines(drawRect))
			{
				line = l;
				// Each line keeps its start at the first anchor and is drawn up to the point where
				// it meets the right side of drawRect.
				DrawLine(line.Point1, GraphUtils.ExtendLineToRectangleRight(line, drawRect));
			}

			DrawSelection(drawRect);
		}

		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			DrawingToolHTR h = ResizePointHitTest(rect);
			htr = h;
			// A hit on a resize point wins before any line is checked.
			if(h.ResizePointHit) return true;

			bool ret = false;
			Line line;
			foreach(Line l in GetLines(drawRect))
			{
				line = l;
				// Tests the same extended segment that Draw paints, not just the part between the
				// anchors.
				if(IntersectionCheck.LineAndRectangle(line.Point1, GraphUtils.ExtendLineToRectangleRight(line, drawRect), rect))
				{
					ret = true;
					break;
				}
			}
			return ret;
		}
		
		public override AbstractAxis.Range GetPriceRange()
		{
			return AbstractAxis.Range.Empty;
		}

		public override WireFrame CreateWireFrame()
		{
			return new SpeedResistanceWF(m_ChartPanel, PlaneToScreen(m_Points[0]), PlaneToScreen(m_Points[1]));
		}

		public override void UpdateFromWireFrame(WireFrame wf)
		{
			if(!(wf is SpeedResistanceWF))
			{
			return;
			}

			m_Points.Clear();

			PlanePoint pt1 = ScreenToPane(wf.Point1);
			PlanePoint pt2 = ScreenToPane(wf.Point2);

			// Keeps the left anchor first; when both X values are equal, pt2 is stored first.
			if(pt1.X < pt2.X)
			{
				m_Points.Add(pt1);
				m_Points.Add(pt2);
			}
			else
			{
				m_Points.Add(pt2);
				m_Points.Add(pt1);
			}
		}

		#endregion

		protected Line[] GetLines(Rectangle drawRect)
		{
			List<Line> lines = new List<Line>();

			PlanePoint pt1 = m_Points[0];
			PlanePoint pt2 = m_Points[1];

			Point p1 = PlaneToScreen(pt1, drawRect);
			Point p2 = PlaneToScreen(pt2, drawRect);
			lines.Add(new Line(p1, p2));

			// With pt1.Y = 100 and pt2.Y = 160, yDist is -60, so the levels give 140, 130 and 120,
			// stepping from the second anchor toward the first.
			double yDist = pt1.Y - pt2.Y;
			Point pNew;
			double levelYDist;
			foreach(double level in LineLevels)
			{
				levelYDist = level * yDist;
				pNew = PlaneToScreen(new PlanePoint(pt2.X, pt2.Y + levelYDist, TimeAxis), drawRect);
				lines.Add(new Line(p1, pNew));
			}
			return lines.ToArray();
		}
	}
}
