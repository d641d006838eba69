/*
 * Draws evenly spaced vertical lines across the drawing area, one cycle apart, where the cycle is
 * the time distance between the two anchors. GetAllLines walks forward from the first anchor, then
 * backward, turning each time coordinate into a pixel column. Draw and HitTest both use these
 * lines. UpdateFromWireFrame keeps only the X of each wire-frame point and pins both at the
 * panel's mid-height. Draw swaps in a clone of the tool's pen and puts the panel's pen back
 * afterward.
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
	/// TimeCyclesDO.
	/// </summary>
	internal class TimeCyclesDO : DrawingTool, ILineBasedDT
	{
		public override string ToolName
		{
			get
			{
				return "Time Cycles";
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

			// let's remember the ChartPanel pen
			Pen pen = Canvas.Pen;

			// now, let's set our own pen
			Canvas.Pen = (Pen)m_Pen.Clone();
			Canvas.Pen.Color = DrawColor;

			// now, we draw all the lines
			Line[] lines = GetAllLines(drawRect);

			Line line;
			foreach(Line l in lines)
			{
				line = l;
				DrawLine(line.Point1, line.Point2);
			}

			DrawSelection(drawRect);

			// finally, let's restore the old pen
			Canvas.Pen = pen;
		}

		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			if(!AllTimeCoordinatesValid)
			{
				htr = new HitTestResult();
				return false;
			}

			// htr reports the resize-point test, but the returned value depends only on whether a
			// cycle line crosses rect.
			htr = ResizePointHitTest(rect);

			// get all lines
			Line[] lines = GetAllLines(drawRect);

			bool ret = false;
			Line line;
			foreach(Line l in lines)
			{
				line = l;
				if(IntersectionCheck.LineAndRectangle(line.Point1, line.Point2, rect))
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
			return new TimeCyclesWF(m_ChartPanel, PlaneToScreen(m_Points[0]), PlaneToScreen(m_Points[1]));
		}
		
		public override void UpdateFromWireFrame(WireFrame wf)
		{
			if(!(wf is TimeCyclesWF))
			{
			return;
			}

			// get new coordinates
			m_Points.Clear();
			// Price plays no part in this tool, so both anchors are placed at the panel's vertical
			// middle.
			int midHeight = (m_ChartPanel.ClientRectangle.Height/2);
			m_Points.Add(ScreenToPane(new Point(wf.Point1.X, midHeight)));
			m_Points.Add(ScreenToPane(new Point(wf.Point2.X, midHeight)));
		}
		
		protected Line[] GetAllLines(Rectangle drawRect)
		{
			List<Line> lines = new List<Line>();
			Line line;
			
			double planeX = m_Points[0].X;
			double dist = System.Math.Abs(planeX - m_Points[1].X);

			// if the cycle length is 0, return empty array
			if(dist == 0) return lines.ToArray();

			int i = 0;
			int screenX;
			// Starts at i = 0, so the anchor itself gets a line; the loop stops once a column
			// reaches the right edge. Columns lying exactly on an edge are not drawn.
			do
			{
				screenX = TimeAxis.Coord_To_Pixels(planeX + dist*i, drawRect);
				if(screenX > drawRect.Left && screenX < drawRect.Right)
				{
					line = new Line();
					line.Point1 = new Point(screenX, drawRect.Top);
					line.Point2 = new Point(screenX, drawRect.Bottom);
					lines.Add(line);
				}
				i++;
			}while(screenX < drawRect.Right);
			// Starts at 1 so the anchor is not added twice; for example, planeX 10 and dist 5 give
			// 10, 15, 20 and so on forward, then 5, 0 and so on backward.
			i = 1;
			do
			{
				screenX = TimeAxis.Coord_To_Pixels(planeX - dist*i, drawRect);
				if(screenX > drawRect.Left && screenX < drawRect.Right)
				{
					line = new Line();
					line.Point1 = new Point(screenX, drawRect.Top);
					line.Point2 = new Point(screenX, drawRect.Bottom);
					lines.Add(line);
				}
				i++;
			}while(screenX > drawRect.Left);

			return lines.ToArray();
		}
	}
}
