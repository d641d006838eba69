/*
 * Draws a text label anchored at one plane point, using the text, font and color held in a
 * TextLabelInfo, and saves it through a versioned reader/writer. GetSurraundingRectangle measures
 * the text and places a padded box centred horizontally on the anchor. Draw, DrawSelection and
 * HitTest all work from that box. The Pen property keeps the pen color and the label color in
 * step. The first update from a wire frame opens the property editor once, and m_SetedUp records
 * that it has happened.
 */
using System;
using System.Drawing;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.Core.DrawingTools.ServiceClasses;
using ReadWriteLib;

namespace AlveNia.Charts.Core.DrawingTools
{
	/// <summary>
	/// TextLabelDO.
	/// </summary>
	internal class TextLabelDO : DrawingTool, ITextBasedDT
	{
		public TextLabelDO() : base()
		{
			m_LabelInfo = TextLabelInfo.Default;
		}
		
		#region ITextBasedDT Members

		protected TextLabelInfo m_LabelInfo;
		private ReadWriteHelper m_RW;
		protected bool m_SetedUp = false;

		#endregion
				
		#region DrawingTool Members
		
		public override string ToolName
		{
			get
			{
				return "Text Label";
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
			Rectangle r = GetSurraundingRectangle(drawRect);
			if(r.IsEmpty) return;
			// Keeps a copy of the canvas font so it can be put back after the label's own font is
			// used.
			Font oldFont = (Font)Canvas.Font.Clone();
			
			Canvas.Pen = Pen;
			Canvas.Font = m_LabelInfo.Font;
			// Text starts 3 pixels in from the box's upper-left corner, matching the padding added
			// in GetSurraundingRectangle.
			Canvas.DrawString(m_LabelInfo.Text, new Point(r.X + 3, r.Y + 3), DrawColor);
			Canvas.Font = oldFont;
			
			DrawSelection(drawRect);
		}
		
		protected override void DrawSelection(Rectangle drawRect)
		{
			if(!Selected) return;
			
			Rectangle r = GetSurraundingRectangle(drawRect);
			if(r.IsEmpty) return;
			Canvas.Pen.Color = Color.White;
			// Outlines the label box in white using XOR drawing.
			Canvas.DrawEmptyRectangle_XOR(r);
		}
					
		public override Pen Pen
		{
			get
			{
				// Every read forces the base pen to the label color, so a color set directly on
				// the pen does not last past the next read.
				base.Pen.Color = m_LabelInfo.Color;
				return base.Pen;
			}
			set
			{
				base.Pen = value;
				m_LabelInfo.Color = value.Color;
			}
		}

		public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
		{
			DrawingToolHTR h = ResizePointHitTest(rect);
			htr = h;
			// htr still carries the resize-point result when the method returns false here.
			if(!AllTimeCoordinatesValid)
			return false;

			if(h.ResizePointHit) return true;

			Rectangle r = GetSurraundingRectangle(drawRect);
			if(r.IsEmpty) return false;
			return rect.IntersectsWith(r);
		}

		public override AbstractAxis.Range GetPriceRange()
		{
			return AbstractAxis.Range.Empty;
		}

		public override WireFrame CreateWireFrame()
		{
			return new TextLabelWF(m_ChartPanel, PlaneToScreen(m_Points[0]), m_LabelInfo);
		}
		
		public override void UpdateFromWireFrame(WireFrame wf)
		{
			TextLabelWF twf = wf as TextLabelWF;
			if(twf == null)
			{
			return;
			}
			
			m_Points.Clear();
			m_Points.Add(ScreenToPane(twf.Point1));
			m_LabelInfo = twf.LabelInfo;
			if(!m_SetedUp)
			{
				// Opens the property editor only after the first placement; later moves only
				// update the anchor and the label info.
				EditProperties_Execute(this, EventArgs.Empty);
				m_SetedUp = true;
			}
		}
		
		protected Rectangle GetSurraundingRectangle(Rectangle drawRect)
		{
			Point anchor = PlaneToScreen(m_Points[0], drawRect);
			SizeF labelSize = SizeF.Empty;
			using(Graphics g = m_ChartPanel.CreateGraphics())
			{
				labelSize = g.MeasureString(m_LabelInfo.Text, m_LabelInfo.Font);
			}
			// An empty measurement yields an empty box, which makes Draw, DrawSelection and
			// HitTest do nothing.
			if(labelSize.IsEmpty) return Rectangle.Empty;
			SizeF size = new SizeF(labelSize.Width + 5, labelSize.Height + 5);
			// For an anchor at (200, 50) with text 80 by 20, the box starts at (157, 47) and is 85
			// by 25, so it spans x from 157 to 242.
			PointF upperLeft = new PointF((int)(anchor.X - 3 - labelSize.Width/2), anchor.Y - 3);
			return new Rectangle(Point.Round(upperLeft), Size.Round(size));
		}

		public TextLabelInfo LabelInfo
		{
			get
			{
				return m_LabelInfo;
			}
		}
		
		public override ReadWriteHelper RW_Helper
		{
			get
			{
				// Created on first use, with Write as the writer and Read_v1 registered for
				// version 1.
				if(m_RW == null)
				{
        			m_RW = new ReadWriteHelper();
        			m_RW.WriteMethod = new WriteDelegate(Write);
        			m_RW.SetReadMethod(new RW_Version(1), new ReadDelegate(Read_v1));
        		}

        		return m_RW;
			}
		}
		
		public override RW_Version RW_Version
		{
			get
			{
				return new RW_Version(1);
			}
		}
		
		public void Read_v1(ReadWriter rw)
    	{
    		RW_Version ver = rw.ReadVersion();
    		
    		// Base data is read before the label info, the same order Write uses; the two must
    		// stay matched.
    		base.RW_Helper.Read(rw, ver);
    		
    			rw.Read<TextLabelInfo>("TextLabelInfo", ref m_LabelInfo);
        }

        public void Write(ReadWriter rw)
        {
			rw.WriteVersion(base.RW_Version);
    		
			base.RW_Helper.Write(rw);
			
			rw.Write("TextLabelInfo", m_LabelInfo);
        }

        #endregion
	}
}
