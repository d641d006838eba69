/*
 * Represents one comparison overlay on a chart. It is either a line-on-close bar series added to
 * the main bar series' subwindow, or a RelativeStrength100 indicator shown in a new subwindow. Its
 * symbol is either fixed, or, for the Leader, MIndex and IIndex sources, resolved from the chart
 * symbol's market sector or industry at Apply and again when the main bar series changes. Apply,
 * Remove and outside deletion of the drawing object each set m_bApplied and raise AppliedChanged.
 * The handlers on the drawing object and the main bar series are attached only while the tool is
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts.Core;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Indicators;
using AlveNia.Indicators.Library;

namespace AlveNia.Charts.Relativity
{
  public class RelativityTool
  {
    #region public RelativityTool( Type type, DataSource ds, ChartSet cs, Symbol symbol, Color color )
    /// <summary>
    /// Constructs comparison tool for specific symbol and specific type
    /// </summary>
    public RelativityTool( Type type, DataSource ds, ChartSet cs, Symbol symbol, Color color )
    {
      m_Type = type;
      m_DataSource = ds;
      m_ChartSet = cs;
      m_Symbol = symbol;
      m_bApplied = false;
      m_Color = color;

      // m_DrawingObject is still null at this point, so this only requests a repaint; it requires
      // a non-null chart set.
      ApplyColor();
    } 
    #endregion

    #region public event EventHandler AppliedChanged
    public event EventHandler AppliedChanged;

    protected void OnAppliedChanged()
    {
      if( AppliedChanged != null )
        AppliedChanged( this, EventArgs.Empty );
    }
    #endregion

    #region public bool IsApplied
    public bool IsApplied
    {
      get { return m_bApplied; }
    }
    #endregion

    #region public Symbol Symbol
    public Symbol Symbol
    {
      get { return m_Symbol; }
      set { m_Symbol = value; }
    }
    #endregion

    #region public DrawingObject DrawingObject
    public DrawingObject DrawingObject
    {
      get { return m_DrawingObject; }
    }
    #endregion

    #region public Type ToolType
    /// <summary>
    /// Gets or sets relativity tool type
    /// </summary>
    public Type ToolType
    {
      get { return m_Type; }
      set { m_Type = value; }
    }
    #endregion

    #region public Color Color
    /// <summary>
    /// Gets or sets Color used for drawing
    /// </summary>
    public Color Color
    {
      get { return m_Color; }
      set
      {
        m_Color = value;
        // Without a drawing object placed on a panel, the color is only stored, and Apply uses it
        // for the next overlay.
        if( m_DrawingObject != null && m_DrawingObject.ChartPanel != null )
          ApplyColor();
      }
    }
    #endregion

    #region public bool Apply()
    /// <summary>
    /// Applies comparison
    /// </summary>
    public bool Apply()
    {
      // Returns false when already applied or when no subwindow can be added. Throws for a missing
      // leader or index symbol and for a self-comparison.
      if( m_bApplied )
        return false;

      if( m_DataSource == DataSource.Leader || 
          m_DataSource == DataSource.IIndex || 
          m_DataSource == DataSource.MIndex )
      {
        // Resolved afresh on every Apply, so a chart switched to another sector gets that sector's
        // leader or index.
        m_Symbol = GetForSymbol( m_ChartSet.ChartProperties.Symbol, m_DataSource );
        if( m_Symbol == null )
          throw new NoLeaderException();

        if( m_Symbol == m_ChartSet.ChartProperties.Symbol )
          throw new CompareToSelfException( m_Symbol.Name );
      }

      BarSeriesDO barSeriesDO = m_ChartSet.ChartProperties.MainBarSeriesDO;
      // This check applies to every source. Example: enabling the S&P overlay on an S&P 500 chart
      // throws CompareToSelfException here.
      if( m_Symbol == barSeriesDO.BarSeriesInfo.Symbol )
        throw new CompareToSelfException( m_Symbol.Name );

      ChartSubwindow emptySubwindow;
      if( m_Type == Type.BarSeries )
      {
        emptySubwindow = barSeriesDO.ChartPanel.Subwindow;
        BarSeriesDO relativityBsDO = new BarSeriesDO();
        // The clone keeps the main series' settings but swaps in the compared symbol. The flags
        // set next separate this overlay's symbol from the main symbol while keeping the main time
        // frame.
        relativityBsDO.BarSeriesInfo = ( BarSeriesInfo )barSeriesDO.BarSeriesInfo.Clone();
        relativityBsDO.BarSeriesInfo.Symbol = m_Symbol;
        relativityBsDO.UseMainSymbol = false;
        relativityBsDO.UseMainTimeFrame = true;

        // Color.Empty selects the chart's default bar drawing for this subwindow. Otherwise up and
        // down colors are equal, so the line has a single color.
        if( m_Color == Color.Empty )
        {
          m_ChartSet.FillDefaultBarDrawingInfo( relativityBsDO.DrawingInfo, emptySubwindow );
        }
        else
        {
          relativityBsDO.DrawingInfo.UpColor = m_Color;
          relativityBsDO.DrawingInfo.DownColor = m_Color;
        }

        relativityBsDO.DrawingInfo.Style = BarStyle.LineOnClose;
        relativityBsDO.DrawingInfo.Transparency = Transparency.None;

        m_ChartSet.AddBarSeries( relativityBsDO, emptySubwindow );
        m_DrawingObject = relativityBsDO;
      }
      else if( m_Type == Type.RelativeStrength )
      {
        // Create empty subwindow for RelativeStrength
        emptySubwindow = m_ChartSet.AddEmptySubwindow();
        // No subwindow could be added: nothing has changed yet, so false is returned and no event
        // is raised.
        if( emptySubwindow == null )
          return false;

        // Configure RelativeStrength to display and apply it
        IndicatorCalcInfo calcInfo = new IndicatorCalcInfo();
        calcInfo.BarSeriesInfo = ( BarSeriesInfo )barSeriesDO.BarSeriesInfo.Clone();
        // The main symbol is the indicator's first input; m_Symbol goes to ShowRelativeStrength as
        // the second.
        calcInfo.bUseMainSymbol = true;
        calcInfo.bUseMainTimeFrame = true;

        calcInfo.Indicator = new RelativeStrength100();
        calcInfo.Params = calcInfo.Indicator.DefaultFormalParameters;

        IndicatorDO.DrawingInfo drawingInfo = new IndicatorDO.DrawingInfo();

        if( m_Color == Color.Empty )
        {
          m_ChartSet.FillDefaultIndicatorDrawInfo( drawingInfo );
        }
        else
        {
          drawingInfo.Pen.Color = m_Color;
        }

        m_DrawingObject = emptySubwindow.ShowRelativeStrength( calcInfo, drawingInfo, m_Symbol );
      }      

      // The flag is set before the event, so AppliedChanged listeners already see IsApplied as
      // true.
      m_bApplied = true;
      OnAppliedChanged();

      m_DrawingObject.Deleted += new EventHandler( m_DrawingObject_Deleted );
      // Tracks the main bar series so that derived-source overlays follow changes to the chart
      // symbol.
      m_ChartSet.ChartProperties.MainBarSeriesDO.PropertiesChanged += new EventHandler( MainBarSeriesDO_PropertiesChanged );

      return true;
    } 
    #endregion

    #region public void Remove()
    /// <summary>
    /// Removes comparison.
    /// </summary>
    public void Remove()
    {
      if( !m_bApplied )
        return;

      // Removing a new delegate instance works because event removal matches the target and
      // method.
      m_DrawingObject.Deleted -= new EventHandler( m_DrawingObject_Deleted );
      m_ChartSet.ChartProperties.MainBarSeriesDO.PropertiesChanged -= new EventHandler( MainBarSeriesDO_PropertiesChanged );

      // With no panel there is nothing to take off the chart, and only the state is reset.
      if( m_DrawingObject.ChartPanel != null )
      {
        ChartSubwindow oldSubwindow = m_DrawingObject.ChartPanel.Subwindow;
        m_DrawingObject.ChartPanel.RemoveItem( m_DrawingObject );

        // Remove subwindown if it is RS comparison
        if( m_Type == Type.RelativeStrength )
        {
          // A relative-strength tool owns its subwindow, so the subwindow goes with it. A
          // bar-series overlay shares the main subwindow, which stays.
          m_ChartSet.RemoveSubwindow( oldSubwindow );
        }
      }

      m_bApplied = false;
      m_DrawingObject = null;
      OnAppliedChanged();
    } 
    #endregion

    /// <summary>
    /// Only bar-series tools with a derived source react. Example: the chart moves to a stock in
    /// another sector, so the leader is resolved again, swapped into the overlay and recalculated.
    /// If no symbol is found, the tool removes itself and raises AppliedChanged.
    /// </summary>
    void MainBarSeriesDO_PropertiesChanged( object sender, EventArgs e )
    {
      BarSeriesInfo bsInfo = m_ChartSet.ChartProperties.MainBarSeriesDO.BarSeriesInfo;
      if( m_Type == Type.BarSeries &&
          ( m_DataSource == DataSource.Leader || 
            m_DataSource == DataSource.IIndex || 
            m_DataSource == DataSource.MIndex )
        )
      {
        m_Symbol = GetForSymbol( m_ChartSet.ChartProperties.Symbol, m_DataSource );
        if( m_Symbol == null )
          this.Remove();
        else
        {
          BarSeriesDO bsDO = m_DrawingObject as BarSeriesDO;
          bsDO.BarSeriesInfo.Symbol = m_Symbol;
          bsDO.NotifyCalculationPropertiesChanged();
        }
      }
    }

    #region public enum Type
    public enum Type
    {
      RelativeStrength,
      BarSeries
    } 
    #endregion

    #region Private members

    #region private void m_DrawingObject_Deleted( object sender, System.EventArgs e )
    /// <summary>
    /// Runs when the drawing object is deleted from outside. It detaches both handlers and resets
    /// the state without touching panels, since the object is already gone.
    /// </summary>
    private void m_DrawingObject_Deleted( object sender, System.EventArgs e )
    {
      m_DrawingObject.Deleted -= new EventHandler( m_DrawingObject_Deleted );
      m_ChartSet.ChartProperties.MainBarSeriesDO.PropertiesChanged -= new EventHandler( MainBarSeriesDO_PropertiesChanged );
      m_DrawingObject = null;
      m_bApplied = false;

      OnAppliedChanged();
    }
    #endregion

    #region protected Symbol GetForSymbol( ISymbol s, DataSource sors )
    /// <summary>
    /// Leader returns the first sector leader, or null for an empty list. MIndex and IIndex look up
    /// the symbol named for the sector or industry. The Symbol source returns null.
    /// </summary>
    protected Symbol GetForSymbol( ISymbol s, DataSource sors )
    {
      switch( sors )
      {
        case DataSource.Leader:
          List<ISymbol> leaders = SymbolProvider.Instance.GetMarketSectorLeaders( s.Properties.MarketSector );
          if( leaders.Count > 0 )
            return leaders[ 0 ] as Symbol;

          return null;

        case DataSource.MIndex:
          return SymbolProvider.Instance.GetSymbol( SymbolProvider.Instance.GetSystemPeudoSymbolName( s.Properties.MarketSector ) );

        case DataSource.IIndex:
          return SymbolProvider.Instance.GetSymbol( SymbolProvider.Instance.GetSystemPeudoSymbolName( s.Properties.Industry ) );

        default:
          return null;
      }
    }
    #endregion

    /// <summary>
    /// Applies color to appropriate drawing object
    /// </summary>
    protected void ApplyColor()
    {
      // When there is no drawing object, or it has an unexpected type, only the repaint happens.
      // Bar series get equal up and down colors.
      if( m_Type == Type.RelativeStrength )
      {
        RelativeStrengthDO rsDO = m_DrawingObject as RelativeStrengthDO;
        if( rsDO != null )
          rsDO.DrawInfo.Pen.Color = m_Color;
      }
      else
      {
        BarSeriesDO bsDO = m_DrawingObject as BarSeriesDO;
        if( bsDO != null )
        {
          bsDO.DrawingInfo.UpColor = m_Color;
          bsDO.DrawingInfo.DownColor = m_Color;
        }
      }
      m_ChartSet.Repaint();
    }

    public enum DataSource
    {
      Symbol,
      Leader,
      MIndex,
      IIndex
    }

    protected Type m_Type;
    protected DataSource m_DataSource;
    protected bool m_bApplied = false;
    /// <summary>
    /// Null for derived-source and custom tools until Apply or a symbol setter fills it.
    /// </summary>
    protected Symbol m_Symbol;
    /// <summary>
    /// Non-null only while the tool is applied; cleared by Remove and by the Deleted handler.
    /// </summary>
    protected DrawingObject m_DrawingObject;
    protected ChartSet m_ChartSet = null;
    protected Color m_Color;
    #endregion
  }
}
