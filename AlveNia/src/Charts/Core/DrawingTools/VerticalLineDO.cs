/*
 * Represents a vertical line at one time coordinate that spans every subwindow of a chart set. It
 * does not draw or hit-test itself. Instead it places one VerticalLinePartDO in each subwindow's
 * panel and rebuilds that set whenever the chart set's subwindow list changes. Setting ChartPanel
 * starts or stops listening to that list. When the last part is deleted, the line removes itself
 * from its panel. Pixel conversions use the first subwindow's panel, so every wire frame maps X
 * the same way.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.WireFrameObjects;

namespace AlveNia.Charts.Core.DrawingTools
{
	/// <summary>
	/// VerticalLineDO.
	/// </summary>
	internal class VerticalLineDO : DrawingTool, ILineBasedDT
	{
		public VerticalLineDO() : base()
		{
		}
		
		public double X
		{
			get
			{
				// With anything other than exactly one point, X reads as 0 and writes are ignored.
				if(m_Points.Count != 1) return 0;
				return m_Points[0].X;
			}
			set
			{
				if(m_Points.Count != 1) return;
				m_Points[0].X = value;
			}
		}
		
		#region DrawingTool Members
		
		public override ChartPanel ChartPanel
		{
			get
			{
				return m_ChartPanel;
			}
			set
			{
				if(value == m_ChartPanel)
				return;
				// The chart set is captured and subscribed to before ValidateParts runs, because
				// ValidateParts walks its subwindows.
				if(value != null)
				{
					m_ChartSet = value.Subwindow.ChartSet;
					m_ChartSet.SubwindowListChanged += new EventHandler(ChartSet_SubwindowListChanged);
					m_ChartPanel = value;
					ValidateParts();
				}
				else
				{
					m_ChartPanel = null;
					// Relies on the chart set captured when a panel was last set.
					m_ChartSet.SubwindowListChanged -= new EventHandler(ChartSet_SubwindowListChanged);
					m_ChartSet = null;
				}
			}
		}
		
		public override PriceAxis PriceAxis
		{
			get
			{
				return base.PriceAxis;
			}
			set
			{
				try
				{
					// A missing price axis is accepted, since a vertical line only needs time.
					base.PriceAxis = value;
				}
				catch(EmptyPriceAxisException)
				{
					// this VLine will have no PriceAxis, but that's ok
				}
			}
		}
		
		public override string ToolName
		{
			get
			{
				return "Vertical Line";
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
		}
		
		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			// Never hit here; the parts in each subwindow answer hit tests.
			htr = new DrawingToolHTR(false, -1);
			return false;
		}
		
		public override AbstractAxis.Range GetPriceRange()
		{
			return AbstractAxis.Range.Empty;
		}

		public override WireFrame CreateWireFrame()
		{
			int screenX = PlaneToScreen(m_Points[0].X);
			VerticalLineWF vlwf = new VerticalLineWF(m_ChartSet, screenX);
			return vlwf;
		}
		
		public override void UpdateFromWireFrame(WireFrame wf)
		{
			VerticalLineWF vlwf = wf as VerticalLineWF;
			if(vlwf == null)
			{
				return;
			}
			
			m_Points.Clear();
			// Price is stored as 0 because only the time coordinate matters.
			m_Points.Add(new PlanePoint(ScreenToPlane(vlwf.X), 0, TimeAxis));
		}
		
		#endregion
		
		#region Internals
		private ChartSet m_ChartSet = null;
		private Dictionary<ChartSubwindow, VerticalLinePartDO> m_Parts = new Dictionary<ChartSubwindow,VerticalLinePartDO>();
		private bool m_bPreserveConnection = false;
		
		private void ChartSet_SubwindowListChanged(object sender, EventArgs e)
		{
			ValidateParts();
		}
		
		protected double ScreenToPlane(int screenX)
		{
			return TimeAxis.Pixels_To_Coord(screenX, m_ChartSet.Subwindows[0].ChartPanel.ClientRectangle);
		}
		
		protected int PlaneToScreen(double planeX)
		{
			return TimeAxis.Coord_To_Pixels(planeX, m_ChartSet.Subwindows[0].ChartPanel.ClientRectangle);
		}
		
		protected void ValidateParts()
		{
			VerticalLinePartDO vpdo;
			// Old parts are unhooked and taken off their panels before new ones are made, so each
			// subwindow ends with exactly one part.
			foreach(KeyValuePair<ChartSubwindow, VerticalLinePartDO> kvp in m_Parts)
			{
				vpdo = kvp.Value;
				vpdo.Deleted -= new EventHandler(part_Deleted);
				kvp.Key.ChartPanel.RemoveItem(vpdo);
			}
			
			m_Parts.Clear();
			foreach(ChartSubwindow subw in m_ChartSet.Subwindows)
			{
				vpdo = new VerticalLinePartDO(this);
				vpdo.Deleted += new EventHandler(part_Deleted);
				subw.ChartPanel.AddItem(vpdo, null);
				m_Parts.Add(subw, vpdo);
			}
		}
		
		private void part_Deleted(object sender, EventArgs e)
		{
			VerticalLinePartDO vldo = sender as VerticalLinePartDO;
			
			ChartSubwindow toRemove = null;
			foreach(KeyValuePair<ChartSubwindow, VerticalLinePartDO> kvp in m_Parts)
			{
				if(kvp.Value == vldo)
				{
					toRemove = kvp.Key;
					break;
				}
			}
			
			m_Parts.Remove(toRemove);
			
			// Once every part has been deleted, the line itself leaves its panel.
			if(m_Parts.Count == 0)
			{
				if(m_ChartPanel != null)
					m_ChartPanel.RemoveItem(this);
			}
		}
		
		#endregion
	}
}
