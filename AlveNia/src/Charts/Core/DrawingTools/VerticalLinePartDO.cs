/*
 * Draws one subwindow's share of a vertical line, taking its position, pen, selection state and
 * wire frame from the owning VerticalLineDO. It keeps no points of its own. X reads through to the
 * owner, and GetScreenX maps that value to the given rectangle using this part's time axis.
 * Selecting a part selects the owner and redraws the chart set, so all parts show the selection
 * together. It is not saved in workspaces, leaving that to the owner.
 */
using System;
using System.Drawing;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core.DrawingTools
{
	/// <summary>
	/// VerticalLinePartDO.
	/// </summary>
	internal class VerticalLinePartDO : DrawingTool, ILineBasedDT
	{
		private VerticalLineDO m_Owner = null;
		public VerticalLinePartDO(VerticalLineDO owner)
		{
			m_Owner = owner;
			// Points are cleared to null; position comes only from the owner's X.
			m_Points = null;
		}
		
		public double X
		{
			get
			{
				return m_Owner.X;
			}
		}
		
        public VerticalLineDO Owner
        {
        	get
        	{
        		return m_Owner;
        	}
        }
        
        public override Pen Pen
        {
        	get
        	{
				return m_Owner.Pen;
        	}
        	set
        	{
        		m_Owner.Pen = value;
        	}
        }
        
        public override bool Selected
        {
        	get
        	{
				return m_Owner.Selected;
        	}
        	set
        	{
				m_Owner.Selected = value;
				// Redraws the whole chart set so every subwindow's part picks up the shared
				// selection.
				RedrawChartset();
        	}
        }
        
		public override string ToolName
		{
			get
			{
				return "Vertical Line";
			}
		}
		
		public override ChartPanel ChartPanel
		{
			get
			{
				return base.ChartPanel;
			}
			set
			{
				if(value == m_ChartPanel)
				return;
				base.ChartPanel = value;
			}
		}
		
		public override bool CanBeSavedInWorkspace
		{
			get
			{
				return false;
			}
		}

		public override void Draw(Rectangle drawRect)
		{
			Canvas.Pen = this.Pen;
			Canvas.Pen.Color = this.DrawColor;
			DrawLine(new Point(GetScreenX(drawRect), drawRect.Top), new Point(GetScreenX(drawRect), drawRect.Bottom));
			DrawSelection(drawRect);
		}
		
		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			int screenX = GetScreenX(drawRect);
			// A part has no resize points, so the result carries no hit and index -1.
			htr = new DrawingToolHTR(false, -1);
			return IntersectionCheck.LineAndRectangle(new Point(screenX, drawRect.Top), new Point(screenX, drawRect.Bottom), rect);
		}
		
		public override AbstractAxis.Range GetPriceRange()
		{
			return AbstractAxis.Range.Empty;
		}

		public override WireFrame CreateWireFrame()
		{
			return m_Owner.CreateWireFrame();
		}
		
		public override void UpdateFromWireFrame(WireFrame wf)
		{
			m_Owner.UpdateFromWireFrame(wf);
		}

		protected int GetScreenX(Rectangle r)
		{
			return TimeAxis.Coord_To_Pixels(X, r);
		}
		protected override void DrawSelection(Rectangle drawRect)
		{
			if(Selected)
			{
				// Marker is 6 pixels square, centred on the line horizontally, with its top edge
				// at mid-height: x 100 and a rectangle from 0 to 200 give (97, 100, 6, 6).
				int x = GetScreenX(drawRect) - 3;
				int y = (drawRect.Top + drawRect.Bottom)/2;
				Rectangle r = new Rectangle(x, y, 6, 6);
				Canvas.Pen.Color = System.Drawing.Color.White;
				Canvas.BrushColor = System.Drawing.Color.White;
				Canvas.DrawRectangle_XOR(r);
			}
		}
	}
}
