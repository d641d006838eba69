/*
 * Draws a two-band time scale under a chart and records where its labelled ticks fall. OnPaint
 * clears the canvas and TickList, then picks a label step (minute, day or month) from the axis
 * time frame, the visible day count and the control width. It then calls DrawTicksAndLabels twice:
 * once for the upper half at that step, and once for the lower half at the next coarser step.
 * DrawTicksAndLabels walks every entry of the axis TimeMap and maps each index to a pixel x. It
 * decides per entry whether to draw a labelled tick, a short tick or nothing, and fills TickList
 * as it goes. UpdateTickList runs the same painting on an off-screen bitmap so that TickList is
 * refreshed without a screen paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using AlveNia.Charts.Core;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Symbols;

namespace AlveNia.Charts
{
  public class HorizontalScale : UserControl
  {
    /// <summary>
    /// One recorded tick: the bar time and the pixel x where its marker sits.
    /// </summary>
    public class TickInfo
    {
      public DateTime Time;
      public int X;
      public bool bDayStart = false; // This tick is the first block for Time

      public TickInfo(DateTime t, int x, bool dayStart)
      {
        Time = t;
        X = x;
        bDayStart = dayStart;
      }
    }

    /// <summary>
    /// TickList exposes this list; its contents are rebuilt on every paint.
    /// </summary>
    public class TickListType : List<TickInfo> {}
    //====================================================================

    public TickListType TickList { get { return m_TickList; } }

    private Canvas m_Canvas = null;
    private TimeAxis m_Axis = null;

    private TickListType m_TickList = new TickListType();

    /// <summary>
    /// Unlabelled ticks are this many pixels long, and labelled upper ticks are three times longer
    /// (6 px).
    /// </summary>
    private int m_SmallTickSize = 2;

    private System.ComponentModel.IContainer components = null;


    /// <summary>
    /// Ordered finest to coarsest. OnPaint increments a value to get the lower band's step, and
    /// NUMBER_OF_ELEMENTS sizes its start array.
    /// </summary>
    private enum TimeStep
    {
      Minute = 0,
      Day = 1,
      Month = 2,
      Year = 3,
      NUMBER_OF_ELEMENTS
    };


    //====================================================================
    public HorizontalScale(TimeAxis timeAxis)
    {
      // The canvas gets its Graphics anew on each OnPaint call.
      m_Canvas = new Canvas(this);

      m_Axis = timeAxis;

      InitializeComponent();
    }
    //====================================================================

    //=========================================
    public void UpdateTickList()
    {
      // A Bitmap cannot have zero size, so a collapsed control returns here and leaves TickList as
      // it was.
      if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
        return;

      using (Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height))
      using (Graphics graphics = Graphics.FromImage(bmp))
      {
        // The drawing is discarded; only the TickList side effect is wanted.
        OnPaint(new PaintEventArgs(graphics, this.ClientRectangle));
      }
    }

    protected override void OnResize(System.EventArgs e)
    {
      // Label count and tick positions all depend on width, so the whole scale must be redrawn.
      this.Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      m_Canvas.Graphics = e.Graphics;
      m_Canvas.BrushColor = Color.White;
      m_Canvas.Clear();

      m_TickList.Clear();

      Rectangle rect = this.ClientRectangle;

      // Clearing comes before this return, so an empty axis gives a blank scale and an empty
      // TickList.
      if (m_Axis.IsEmpty) return;

      TimeSpan timeRange = m_Axis.TimeRange;

      // start point to assemble time steps and to call DrawTicksAndLabels() function

      int bestStringWidth = (int)m_Canvas.MeasureString("XXXX").Width;
      // This is roughly how many four-character labels fit across; for example, a width of 437
      // with "XXXX" at 40 px gives 10.
      int steps = Width / bestStringWidth;

      int days = (int)timeRange.TotalDays;

      TimeStep labelTimeStep;

      // With steps = 10: an intraday frame over 3 days gives Minute. A 200-day range gives 200/30
      // = 6 < 10, so Day. A 400-day range gives 13, so Month.
      if (m_Axis.TimeFrame < TimeFrame.TF_DAILY && days < steps) labelTimeStep = TimeStep.Minute; else
        if (days / 30 < steps) labelTimeStep = TimeStep.Day; else labelTimeStep = TimeStep.Month;


      // Tick section -----------------------------------------

      DateTime timeEnd = m_Axis.FindClosestTime(m_Axis.VisibleRange.Max);

      // Each step gets its own start time: the exact time for Minute, midnight for Day, the 1st of
      // the month for Month, and 1 January for Year.
      DateTime[] start = new DateTime[(int)TimeStep.NUMBER_OF_ELEMENTS];
      DateTime time = m_Axis.FindClosestTime(m_Axis.VisibleRange.Min);

      for (TimeStep ts = TimeStep.Minute; ts <= TimeStep.Year; ts++)
      {
        switch (ts)
        {
          case TimeStep.Minute:
            start[(int)ts] = time;
            break;

          case TimeStep.Day:
            start[(int)ts] = new DateTime(time.Year, time.Month, time.Day);
            break;

          case TimeStep.Month:
            start[(int)ts] = new DateTime(time.Year, time.Month, 1);
            break;

          case TimeStep.Year:
            start[(int)ts] = new DateTime(time.Year, 1, 1);
            break;
        }
      }

      // upper, detailed section
      Rectangle rectSection = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height / 2);
      DrawTicksAndLabels(rectSection, start[(int)labelTimeStep], timeEnd, labelTimeStep, true);

      // lower, low detailed section
      rectSection = new Rectangle(rect.Left, rect.Top + rect.Height / 2, rect.Width - 1, rect.Height / 2);
      // This draws the separator along the top edge of the lower band.
      m_Canvas.DrawLine(rectSection.Location, new Point(rectSection.Left + rectSection.Width, rectSection.Top));

      // The step moves one level coarser (Minute→Day, Day→Month, Month→Year); it cannot pass Year
      // because labelTimeStep is at most Month.
      labelTimeStep++;

      DrawTicksAndLabels(rectSection, start[(int)labelTimeStep], timeEnd, labelTimeStep, false);

      // The frame is drawn only when the control has no border of its own; one pixel is taken off
      // the width so the right edge stays visible.
      if (BorderStyle == BorderStyle.None)
      {
        rectSection = rect;
        rectSection.Width -= 1;
        m_Canvas.DrawEmptyRectangle(rectSection);
      }
    }

    /// <summary>
    /// Shifts the canvas origin to rect's top-left and restores it at the end. In the upper band
    /// every labelled tick goes into TickList; in the lower band only day boundaries do.
    /// </summary>
    private void DrawTicksAndLabels(Rectangle rect, DateTime dtStart, DateTime dtEnd, TimeStep timeStep, bool bUpperSection)
    {
      TimeFrame tf = TimeFrame.TF_MINUTE;

      if (timeStep == TimeStep.Minute)
      {
        int bestStringWidth = (int)m_Canvas.MeasureString("00:00").Width;
        // For example, a width of 437 with "00:00" at 40 px gives 5 label slots.
        int steps = (int)(Width*0.5 / bestStringWidth);

        // The loop keeps the largest minute frame that does not exceed the minutes per slot. For
        // example, 100 visible five-minute bars give 500 minutes, a spacing of 100, and TF_HOUR. A
        // spacing of 12 stops at 15 minutes and keeps TF_10MINUTES.
        int minutes = (int)(m_Axis.VisibleRange.Width * m_Axis.TimeFrame.TimeSpan.TotalMinutes);
        int correctSpacing = steps > 0 ? minutes / steps : 1;

        // Minute timeframes
        foreach (TimeFrame t in new TimeFrame[] { TimeFrame.TF_MINUTE, TimeFrame.TF_5MINUTES, TimeFrame.TF_10MINUTES, TimeFrame.TF_15MINUTES, TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR })
          if (t.TimeSpan.TotalMinutes <= correctSpacing) tf = t; else break;
      }

      // Labelled ticks are short in the upper band and span the full band height in the lower one.
      int height = bUpperSection ? m_SmallTickSize*3 : rect.Height;

      m_Canvas.MoveBase(new Point(rect.Left, rect.Top));
      if (bUpperSection)
        m_TickList.Clear();

      //Time holders will be showed as Label below of tick, 

      Point p1 = new Point();
      Point p2 = new Point();

      // some control variables

      int prevLabelRightPoint = -1; // previous label position
      // A value of -1 means no label yet, so the first candidate is always accepted.
      int prevX = -1; // previous approved tick
      DateTime prevTimeHolder = new DateTime(); // previous tick value itself

      List<DateTime> timeMap = m_Axis.TimeMap;

      string strUpperLabel = string.Empty;
      Point pLabelPoint = new Point();
      // The first lower-band label is held back until a second one is known, so it can be dropped
      // if the two would overlap.
      bool bTwoBaseLabels = true;

      for (int idx = 0; idx < timeMap.Count; idx++)
      {
        DateTime dt = timeMap[idx];

        // A day start is only possible for intraday frames: a bar whose date differs from the
        // previous bar's.
        bool dayStart = m_Axis.TimeFrame < TimeFrame.TF_DAILY && idx > 0 && dt.Day != timeMap[idx - 1].Day;

        int x = m_Axis.Coord_To_Pixels(idx, rect);

        // Bars left of the band are skipped before they can change any spacing state.
        if (x < 0)
          continue;

        bool bDoIt = false;
        bool bFillVerticalLine = true; // false if tick doesn't approved

        p1.X = x + 1;
        p1.Y = m_SmallTickSize;

        if (timeStep == TimeStep.Minute)
        {
          // minute TimeLine discovered
          DateTime newt = tf.ClosestEarlierTime(dt);
          // A label is drawn only when the bar falls exactly on a new frame boundary and starts
          // more than 5 px past the previous label's right edge.
          if (newt != prevTimeHolder && dt == newt) // Enough minute for variation in time
            if (prevLabelRightPoint == -1 || (p1.X > (prevLabelRightPoint + 5)))
            {
              bDoIt = true;
              prevTimeHolder = newt;
            }
        }
        else
        {
          // detect nearest left time label position X, to prevent overlapping labels
          bool bTooClose = p1.X <= (prevLabelRightPoint + 5);
          // While the first lower label is pending, the spacing test is suspended; the overlap is
          // decided when it is drawn.
          if (bTwoBaseLabels && strUpperLabel != string.Empty && !bUpperSection)
            bTooClose = false;

          bDoIt = (prevLabelRightPoint == -1) || !bTooClose;

          // After its first label, the lower band marks only bars where the coarser unit changes;
          // other bars get no tick at all.
          if (!bUpperSection && prevLabelRightPoint != -1 && !CheckLowerSectionLabel(idx, timeStep)) // CheckLowerSectionLabel prevent overlapping of the base label, when it changed in the middle of larger-time-step label, day 2-30 in month time step for example
          {
            bDoIt = false;
            bFillVerticalLine = false;
          }

        }



        // In the lower band no tick is drawn before the first label.
        bFillVerticalLine &= bUpperSection || prevLabelRightPoint > -1;


        int strWidth = 0;

        // draw the label below the tick marker
        if (bDoIt)
        {
          string text = GetLabelText(timeStep, dt, bUpperSection);

          strWidth = (int)m_Canvas.MeasureString(text).Width;

          if (!bUpperSection && bTwoBaseLabels)
          {
            if (strUpperLabel == string.Empty)
            {
              strUpperLabel = text;
              pLabelPoint = p1;
              // The position is clamped so the held label does not sit on the left border.
              if (pLabelPoint.X < 1) pLabelPoint.X = 1;
            }
            else
            {
              // The held label is drawn only if the second label starts more than 5 px past its
              // right edge; otherwise it is dropped. Labels after this are drawn directly.
              if (p1.X > (prevLabelRightPoint + 5))
                m_Canvas.DrawString(strUpperLabel, pLabelPoint, Color.Black);

              bTwoBaseLabels = false;
            }
          }

          if (bUpperSection || !bTwoBaseLabels)
            m_Canvas.DrawString(text, p1, Color.Black);

          if (bUpperSection || dayStart) // Store all upper-section ticks to TickList, and lower-section ticks only for day boundaries
          {
            int writingPos = x - 1;
            if (dayStart)
            { // day boundary between 2 bars
              // The tick is centred between the two bars; for example, bars at x 90 and 100 give
              // 95.
              writingPos = (x + m_Axis.Coord_To_Pixels(idx - 1, rect)) / 2;
            }

            m_TickList.Add(new TickInfo(dt, writingPos, dayStart));
          }


          // While the first lower label is held, the right edge is measured from its clamped
          // position instead of from this tick.
          prevLabelRightPoint = !bUpperSection && bTwoBaseLabels && prevLabelRightPoint == -1 ? pLabelPoint.X + (int)m_Canvas.MeasureString(strUpperLabel).Width : p1.X + strWidth;
        }

        p1.X = x;
        p1.Y = 0;

        p2.X = x;
        p2.Y = bDoIt ? height : m_SmallTickSize;

        // Try to not aggree short lines
        bFillVerticalLine &= p1.X > prevX + 3 ? true : bDoIt; // bDoIt overriding for TimeLabel!

        // draw the tick marker
        if (bFillVerticalLine)
        {
          m_Canvas.DrawLine(p1, p2);
          prevX = p1.X;
        }
      }

      // If the lower band had only one label, it was never drawn inside the loop.
      if (!bUpperSection && bTwoBaseLabels)
      { // Draw upper label when no further drawn because of collision with base label
        m_Canvas.DrawString(strUpperLabel, pLabelPoint, Color.Black);
      }

      // restore the coordinate base
      m_Canvas.RestorePreviousBase();
    }

    /// <summary>
    /// Returns true when the unit for timeStep differs from the previous bar's; it also returns
    /// true for the first bar and for Minute.
    /// </summary>
    private bool CheckLowerSectionLabel(int index, TimeStep timeStep)
    {
      bool bDoIt = true;

      if (index == 0)
        return true;

      DateTime dtNew = m_Axis.TimeMap[index];
      DateTime dtOld = m_Axis.TimeMap[index - 1];

      switch (timeStep)
      {
        case TimeStep.Minute:
          break;

        case TimeStep.Day:
          {
            bDoIt = dtNew.Day != dtOld.Day;
          }
          break;

        case TimeStep.Month:
          {
            bDoIt = dtNew.Month != dtOld.Month;
          }
          break;

        case TimeStep.Year:
          {
            bDoIt = dtNew.Year != dtOld.Year;
          }
          break;
      }

      return bDoIt;
    }

    private void IncreaseTime(TimeStep ts, ref DateTime time)
    {
      switch (ts)
      {
        case TimeStep.Minute:
          time = time.AddMinutes(1);
          break;

        case TimeStep.Day:
          time = time.AddDays(1);
          break;

        case TimeStep.Month:
          time = time.AddMonths(1);
          break;

        case TimeStep.Year:
          time = time.AddYears(1);
          break;
      }
    }

    /// <summary>
    /// Upper labels are short (time, day number or month) and lower labels are fuller (long date,
    /// or month with year). A new DateTimeFormatInfo uses invariant month names, while the date and
    /// time strings follow the current culture.
    /// </summary>
    private string GetLabelText(TimeStep ts, DateTime time, bool bUpperSection)
    {
      string s = string.Empty;

      switch (ts)
      {
        case TimeStep.Minute:
          s = bUpperSection ? time.ToShortTimeString() : string.Empty;
          break;

        case TimeStep.Day:
          s = bUpperSection ? time.Day.ToString() : time.ToLongDateString();
          break;

        case TimeStep.Month:
          {
            System.Globalization.DateTimeFormatInfo info = new System.Globalization.DateTimeFormatInfo();
            if (bUpperSection)
              s = info.GetAbbreviatedMonthName(time.Month);
            else s = info.GetAbbreviatedMonthName(time.Month) + " " + time.Year.ToString();
          }
          break;

        case TimeStep.Year:
          s = time.Year.ToString();
          break;
      }

      return s;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Double buffering keeps the full repaint on each resize from flickering.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.DoubleBuffered = true;
      this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.Name = "HorizontalScale";
      this.Size = new System.Drawing.Size(437, 53);
      this.ResumeLayout(false);
    }
  }
}
