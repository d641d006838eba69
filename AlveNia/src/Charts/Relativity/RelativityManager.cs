/*
 * Manages a fixed set of eight comparison tools for one chart set: bar-series overlays drawn in
 * the main subwindow and relative-strength panes, for the S&P 500, a sector leader, a market
 * sector index, an industry index or a custom symbol. The boolean properties pass through
 * UpdateState into each tool's Apply or Remove. Every tool's AppliedChanged event comes back to
 * tool_AppliedChanged, which may switch percent-change mode on the main subwindow and then raises
 * StateChanged. m_ForcedPercentMode records whether this class switched that mode on, so it can
 * switch it off again. Flags and colors are persisted through ReadWriteHelper: three read
 * versions, always written in the version-3 layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts.Core;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Indicators;
using AlveNia.Indicators.Library;
using AlveNia.CommonTypes;

using ReadWriteLib;

namespace AlveNia.Charts.Relativity
{
  /// <summary>
  /// Base type for the errors that UpdateState catches and shows through Messenger.Error instead of
  /// letting them propagate to the caller.
  /// </summary>
  public class RelativityException : Exception
  {
    public RelativityException() { }
    public RelativityException( string msg ) : base( msg ) { }
  }

  /// <summary>
  /// Thrown by RelativityTool.Apply when no leader or index symbol can be resolved for the chart's
  /// symbol; the text comes from a resource.
  /// </summary>
  public class NoLeaderException : RelativityException
  {
    public override string Message
    {
      get { return ChartsDescr.NoLeaderExceptionText; }
    }
  }

  /// <summary>
  /// Thrown when the compared symbol is the chart's own symbol; the message inserts that symbol's
  /// name into the resource format string.
  /// </summary>
  public class CompareToSelfException : RelativityException
  {
    public CompareToSelfException( string symbolName ) { m_SymbolName = symbolName; }

    public override string Message
    {
      get { return String.Format( ChartsDescr.CompareToSelfText, m_SymbolName ); }
    }

    private string m_SymbolName = String.Empty;
  }

  /// <summary>
  /// Holds relativity option 
  /// </summary>
  public class RelativityManager : IReadWritable
  {
    public static readonly Color Default_SP_Color = Color.FromArgb( 255, 192, 0, 192 );
    public static readonly Color Default_Leader_Color = Color.FromArgb( 255, 0, 0, 192 );

    public RelativityManager()
    {
    }

    /// <summary>
    /// Only this overload produces a usable manager, because the parameterless constructor leaves
    /// m_ChartSet and every tool unset. The S&amp;P tools get their symbol here. Leader, MIndex and
    /// IIndex start with null because Apply resolves their symbol from the chart's current symbol.
    /// The two custom tools stay null until CustomSymbol or RS_Custom_Symbol is set.
    /// </summary>
    public RelativityManager( ChartSet cs )
    {
      m_ChartSet = cs;
      m_SP500 = new RelativityTool( RelativityTool.Type.BarSeries, RelativityTool.DataSource.Symbol, cs,
                                    SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.SnP_500 ), Default_SP_Color );

      m_RS_SP500 = new RelativityTool( RelativityTool.Type.RelativeStrength, RelativityTool.DataSource.Symbol, cs,
                                       SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.SnP_500 ),
                                       Default_SP_Color );

      m_Leader = new RelativityTool( RelativityTool.Type.BarSeries, RelativityTool.DataSource.Leader, cs, 
                                     null, Default_Leader_Color );
      m_MIndex = new RelativityTool( RelativityTool.Type.BarSeries, RelativityTool.DataSource.MIndex, cs, 
                                     null, Default_Leader_Color );

      m_IIndex = new RelativityTool( RelativityTool.Type.BarSeries, RelativityTool.DataSource.IIndex, cs, 
                                     null, Default_Leader_Color );

      m_RS_Leader = new RelativityTool( RelativityTool.Type.RelativeStrength, RelativityTool.DataSource.Leader, cs, null,
                                        Default_Leader_Color );
      m_CustomBS = new RelativityTool( RelativityTool.Type.BarSeries, RelativityTool.DataSource.Symbol, cs, null,
                                       Color.Black );
      m_RS_Custom = new RelativityTool( RelativityTool.Type.RelativeStrength, RelativityTool.DataSource.Symbol, cs, null,
                                        Color.Red );

      m_AllTools = new List<RelativityTool>();
      m_AllTools.Add( m_SP500 );
      m_AllTools.Add( m_RS_SP500 );
      m_AllTools.Add( m_Leader );
      m_AllTools.Add( m_MIndex );
      m_AllTools.Add( m_IIndex );
      m_AllTools.Add( m_RS_Leader );
      m_AllTools.Add( m_CustomBS );
      m_AllTools.Add( m_RS_Custom );

      // Subscribing every tool means each apply, remove or outside deletion reaches
      // tool_AppliedChanged, which keeps percent mode and StateChanged in step.
      foreach( RelativityTool rt in m_AllTools )
      {
        rt.AppliedChanged += new EventHandler( tool_AppliedChanged );
      }
    }

    /// <summary>
    /// Fires when state of any tool has changed
    /// </summary>
    public event EventHandler StateChanged;

    protected void OnStateChanged()
    {
      if( StateChanged != null )
        StateChanged( this, EventArgs.Empty );
    }

    /// <summary>
    /// Handles AppliedChanged event of inner tool
    /// </summary>
    private void tool_AppliedChanged( object sender, EventArgs e )
    {
      // Calc operation forced us to change main subwindow mode. Should perssit it.
      RelativityTool rt = sender as RelativityTool;
      // Only BarSeries tools count here, since relative-strength tools live in their own
      // subwindows. Example: enabling SnP_500 on a chart in price mode turns PercentChangeMode on
      // and sets the flag. If the user had already turned percent mode on, the flag stays false,
      // and removing the overlays later leaves the mode on.
      if( IsAppliedToMainSubwindow && !m_ChartSet.MainSubwindow.PercentChangeMode )
      {
        m_ChartSet.MainSubwindow.PercentChangeMode = true;
        m_ForcedPercentMode = true;
      }

      // Main subwindow mode was forcefully switched to persent change mode and afrer that all tools
      // were removed. Revert forced operation.
      if( !IsAppliedToMainSubwindow && m_ForcedPercentMode )
      {
        // Reverts the mode only when this manager was the one that forced it, and only once no
        // bar-series overlay is left on the main subwindow.
        m_ChartSet.MainSubwindow.PercentChangeMode = false;
        m_ForcedPercentMode = false;
      }

      // Raised for every tool change, after the percent mode has been adjusted, so listeners see
      // the final mode.
      OnStateChanged();
    }

    #region public bool SnP_500/Leader/CustomBarSeries/RS_/etc properties
    /// <summary>
    /// gets or sets S&P relative comparison state (with <see cref="Symbols.Data.BarSeriesInfo"/> data)
    /// </summary>
    public bool SnP_500
    {
      get { return m_SP500.IsApplied; }
      // These setters do nothing when the state already matches; errors are reported rather than
      // thrown.
      set { UpdateState( m_SP500, value ); }
    }

    /// <summary>
    /// gets or sets S&P RelativeStrength comarison state
    /// </summary>
    public bool RS_SnP_500
    {
      get { return m_RS_SP500.IsApplied; }
      set { UpdateState( m_RS_SP500, value ); }
    }

    /// <summary>
    /// gets or sets leader comparison state (with <see cref="Symbols.Data.BarSeriesInfo"/> data)
    /// </summary>
    public bool Leader
    {
      get { return m_Leader.IsApplied; }
      set { UpdateState( m_Leader, value ); }
    }

    /// <summary>
    /// gets or sets market sector index comparison state (with <see cref="Symbols.Data.BarSeriesInfo"/> data)
    /// </summary>
    public bool MIndex
    {
      get { return m_MIndex.IsApplied; }
      set { UpdateState( m_MIndex, value ); }
    }

    /// <summary>
    /// gets or sets industry index comparison state (with <see cref="Symbols.Data.BarSeriesInfo"/> data)
    /// </summary>
    public bool IIndex
    {
      get { return m_IIndex.IsApplied; }
      set { UpdateState( m_IIndex, value ); }
    }

    /// <summary>
    /// gets or sets leader RelativeStrength comarison state
    /// </summary>
    public bool RS_Leader
    {
      get { return m_RS_Leader.IsApplied; }
      set { UpdateState( m_RS_Leader, value ); }
    }

    /// <summary>
    /// gets or sets custom symbol comparison state (with <see cref="Symbols.Data.BarSeriesInfo"/> data)
    /// </summary>
    public bool CustomBarSeries
    {
      get { return m_CustomBS.IsApplied; }
      set { UpdateState( m_CustomBS, value ); }
    }

    /// <summary>
    /// gets or sets custom symbol used for comparison
    /// </summary>
    public Symbol CustomSymbol
    {
      get { return m_CustomBS.Symbol; }
      set
      {
        // Null and unchanged symbols are ignored. While the tool is not applied, the symbol is
        // only stored and takes effect at the next Apply.
        if( m_CustomBS.Symbol == value || value == null )
          return;

        m_CustomBS.Symbol = value;
        if( m_CustomBS.IsApplied )
        {
          // The cast relies on Apply having created a BarSeriesDO for this BarSeries tool.
          // Changing the info's symbol and notifying makes the live overlay recalculate for the
          // new symbol.
          BarSeriesDO bsDO = m_CustomBS.DrawingObject as BarSeriesDO;
          bsDO.BarSeriesInfo.Symbol = value;
          bsDO.NotifyCalculationPropertiesChanged();
        }
      }
    }

    /// <summary>
    /// gets or sets custom symbol RelativeStrength comarison state
    /// </summary>
    public bool RS_Custom
    {
      get { return m_RS_Custom.IsApplied; }
      set { UpdateState( m_RS_Custom, value ); }
    }

    public Symbol RS_Custom_Symbol
    {
      get { return m_RS_Custom.Symbol; }
      set
      {
        // Same rules as CustomSymbol. For a live relative-strength pane, the symbol becomes its
        // second input (Symbol2) and the bars are rebuilt.
        if( m_RS_Custom.Symbol == value || value == null )
          return;

        m_RS_Custom.Symbol = value;
        if( m_RS_Custom.IsApplied )
        {
          RelativeStrengthDO rsDO = m_RS_Custom.DrawingObject as RelativeStrengthDO;
          rsDO.Symbol2 = value;
          rsDO.UpdateBars();
        }
      }
    }
    #endregion

    #region Analitics tools colors
    /// <summary>
    /// Color setters store the color in the tool, which pushes it into a drawn object only when
    /// that object sits on a chart panel.
    /// </summary>
    public Color SnP_500_Color
    {
      get { return m_SP500.Color; }
      set { m_SP500.Color = value; }
    }

    public Color Leader_Color
    {
      get { return m_Leader.Color; }
      set { m_Leader.Color = value; }
    }

    public Color MIndex_Color
    {
      get { return m_MIndex.Color; }
      set { m_MIndex.Color = value; }
    }

    public Color IIndex_Color
    {
      get { return m_IIndex.Color; }
      set { m_IIndex.Color = value; }
    }

    public Color RS_SnP_500_Color
    {
      get { return m_RS_SP500.Color; }
      set { m_RS_SP500.Color = value; }
    }

    public Color RS_Leader_Color
    {
      get { return m_RS_Leader.Color; }
      set { m_RS_Leader.Color = value; }
    }

    public Color CustomBS_Color
    {
      get { return m_CustomBS.Color; }
      set { m_CustomBS.Color = value; }
    }

    public Color RS_Custom_Color
    {
      get { return m_RS_Custom.Color; }
      set { m_RS_Custom.Color = value; }
    }
    #endregion

    /// <summary>
    /// Indicates whether any relativity to symbol or leaderis applied.
    /// </summary>
    public bool IsApplied
    {
      // True as soon as any one of the eight tools is applied, whatever its type.
      get
      {
        foreach( RelativityTool rt in m_AllTools )
        {
          if( rt.IsApplied )
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Indicates whether at least one tool is applied to main subwindow
    /// </summary>
    public bool IsAppliedToMainSubwindow
    {
      // Counts only applied BarSeries tools, because Apply adds those to the main bar series'
      // subwindow.
      get
      {
        foreach( RelativityTool rt in m_AllTools )
        {
          if( rt.IsApplied && rt.ToolType == RelativityTool.Type.BarSeries )
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Is RelativityTool
    /// </summary>
    public bool IsRelativityTool( DrawingObject drawObj )
    {
      // Matches by reference against each tool's current drawing object; an unapplied tool's
      // drawing object is null.
      foreach( RelativityTool rt in m_AllTools )
      {
        if( rt.DrawingObject == drawObj )
          return true;
      }
      return false;
    }

    /// <summary>
    /// The main subwindow counts whenever anything is applied, even when only relative-strength
    /// tools are on. Other subwindows count only if they hold the panel of an applied tool.
    /// </summary>
    public bool IsRelativitySubwindow( ChartSubwindow sw )
    {
      if( !IsApplied )
        return false;

      if( sw == m_ChartSet.MainSubwindow )
        return true;

      foreach( RelativityTool rt in m_AllTools )
      {
        if( rt.IsApplied && rt.DrawingObject.ChartPanel != null &&
            rt.DrawingObject.ChartPanel.Subwindow == sw )
          return true;
      }
      return false;
    }

    #region RemoveAll
    /// <summary>
    /// Removes all comparisons
    /// </summary>
    public void RemoveAll()
    {
      // Unapplied tools return at once. Each applied tool raises AppliedChanged, so StateChanged
      // fires once per removed tool, and the forced percent mode is reverted when the last
      // bar-series overlay goes.
      foreach( RelativityTool rt in m_AllTools )
      {
        rt.Remove();
      }
    }
    #endregion

    /// <summary>
    /// Returns early when the tool is already in the requested state. If Apply returns false,
    /// nothing changed and AppliedChanged did not fire, so StateChanged is raised here to let
    /// listeners put their toggles back. A successful apply or remove raises StateChanged through
    /// tool_AppliedChanged instead.
    /// </summary>
    private void UpdateState( RelativityTool tool, bool apply )
    {
      try
      {
        if( tool.IsApplied == apply )
          return;

        if( m_ChartSet.MainSubwindow == null )
          throw new RelativityException( "Main bar series does not exist" );

        if( apply )
        {
          if( !tool.Apply() )
            OnStateChanged();
        }
        else
        {
          tool.Remove();
        }
      }
      catch( RelativityException rex )
      {
        // NoLeaderException, CompareToSelfException and the missing-main-series error end up here.
        // They are shown to the user, and StateChanged lets the UI revert the toggle that was
        // refused.
        Messenger.Error( rex.Message );
        OnStateChanged();
      }
    }

    #region ReadWriteHelper and SerializeXML

    public RW_Version RW_Version
    {
      // Current format version; Write always emits the version-3 layout, which matches Read_v3.
      get { return new RW_Version( 3 ); }
    }

    public ReadWriteHelper RW_Helper
    {
      get
      {
        if( m_RW == null )
        {
          // Built on first use: Read_v1 is the fallback reader, and versions 2 and 3 are mapped to
          // their own readers.
          m_RW = new ReadWriteHelper( new WriteDelegate( this.Write ), new ReadDelegate( this.Read_v1 ) );

          m_RW.SetReadMethod( new RW_Version( 2 ), new ReadDelegate( this.Read_v2 ) );
          m_RW.SetReadMethod( new RW_Version( 3 ), new ReadDelegate( this.Read_v3 ) );
        }
        return m_RW;
      }
    }

    /// <summary>
    /// Order matters. CustomSymbol is read before the Custom flag, so the custom overlay is applied
    /// with the restored symbol. Colors are set after the flags, so the already drawn objects are
    /// recolored and repainted. Version 1 has no ForcedPercentMode key, so the flag keeps whatever
    /// tool_AppliedChanged set while the overlays were applied.
    /// </summary>
    public void Read_v1( ReadWriter rw )
    {
      Leader = rw.ReadBool( "Leader" );
      SnP_500 = rw.ReadBool( "SP500" );
      RS_Leader = rw.ReadBool( "RS_Leader" );
      RS_SnP_500 = rw.ReadBool( "RS_SP500" );
      CustomSymbol = rw.ReadByReference<ISymbol, SymbolProvider>( "CustomSymbol", SymbolProvider.Instance ) as Symbol;
      CustomBarSeries = rw.ReadBool( "Custom" );

      Leader_Color = rw.ReadColor( "Leader_Color" );
      SnP_500_Color = rw.ReadColor( "SP500_Color" );
      RS_Leader_Color = rw.ReadColor( "RS_Leader_Color" );
      RS_SnP_500_Color = rw.ReadColor( "RS_SP500_Color" );
      CustomBS_Color = rw.ReadColor( "CustomBS_Color" );

      OnStateChanged();
    }

    public void Read_v2( ReadWriter rw )
    {
      Leader = rw.ReadBool( "Leader" );
      SnP_500 = rw.ReadBool( "SP500" );
      RS_Leader = rw.ReadBool( "RS_Leader" );
      RS_SnP_500 = rw.ReadBool( "RS_SP500" );
      CustomSymbol = rw.ReadByReference<ISymbol, SymbolProvider>( "CustomSymbol", SymbolProvider.Instance ) as Symbol;
      CustomBarSeries = rw.ReadBool( "Custom" );

      Leader_Color = rw.ReadColor( "Leader_Color" );
      SnP_500_Color = rw.ReadColor( "SP500_Color" );
      RS_Leader_Color = rw.ReadColor( "RS_Leader_Color" );
      RS_SnP_500_Color = rw.ReadColor( "RS_SP500_Color" );
      CustomBS_Color = rw.ReadColor( "CustomBS_Color" );

      // Read after the flags have been applied, so the saved value replaces whatever
      // tool_AppliedChanged set during those applies.
      m_ForcedPercentMode = rw.ReadBool( "ForcedPercentMode" );
      OnStateChanged();
    }

    public void Read_v3( ReadWriter rw )
    {
      Leader = rw.ReadBool( "Leader" );
      SnP_500 = rw.ReadBool( "SP500" );
      RS_Leader = rw.ReadBool( "RS_Leader" );
      RS_SnP_500 = rw.ReadBool( "RS_SP500" );
      CustomSymbol = rw.ReadByReference<ISymbol, SymbolProvider>( "CustomSymbol", SymbolProvider.Instance ) as Symbol;
      CustomBarSeries = rw.ReadBool( "Custom" );

      Leader_Color = rw.ReadColor( "Leader_Color" );
      SnP_500_Color = rw.ReadColor( "SP500_Color" );
      RS_Leader_Color = rw.ReadColor( "RS_Leader_Color" );
      RS_SnP_500_Color = rw.ReadColor( "RS_SP500_Color" );
      CustomBS_Color = rw.ReadColor( "CustomBS_Color" );

      m_ForcedPercentMode = rw.ReadBool( "ForcedPercentMode" );

      // Version 3 adds the sector and industry index tools. Applying them here runs
      // tool_AppliedChanged again, which sets the forced flag only if percent mode is still off.
      MIndex = rw.ReadBool( "MIndex" );
      MIndex_Color = rw.ReadColor( "MIndex_Color" );

      IIndex = rw.ReadBool( "IIndex" );
      IIndex_Color = rw.ReadColor( "IIndex_Color" );

      OnStateChanged();
    }

    /// <summary>
    /// Writes the same keys in the same order that Read_v3 reads them.
    /// </summary>
    public void Write( ReadWriter rw )
    {
      rw.Write( "Leader", Leader );
      rw.Write( "SP500", SnP_500 );
      rw.Write( "RS_Leader", RS_Leader );
      rw.Write( "RS_SP500", RS_SnP_500 );
      rw.WriteByReference<SymbolProvider>( "CustomSymbol", CustomSymbol );
      rw.Write( "Custom", CustomBarSeries );

      rw.Write( "Leader_Color", Leader_Color );
      rw.Write( "SP500_Color", SnP_500_Color );
      rw.Write( "RS_Leader_Color", RS_Leader_Color );
      rw.Write( "RS_SP500_Color", RS_SnP_500_Color );
      rw.Write( "CustomBS_Color", CustomBS_Color );

      rw.Write( "ForcedPercentMode", m_ForcedPercentMode );

      rw.Write( "MIndex", MIndex );
      rw.Write( "MIndex_Color", MIndex_Color );

      rw.Write( "IIndex", IIndex );
      rw.Write( "IIndex_Color", IIndex_Color );
    }

    #endregion

    #region Private members
    /// <summary>
    /// Chart set shared with every tool; its main subwindow is the one whose percent mode this
    /// class toggles.
    /// </summary>
    ChartSet m_ChartSet;

    /// <summary>
    /// Symbol relative comparison
    /// </summary>
    RelativityTool m_SP500;

    /// <summary>
    /// Leader relative comparison
    /// </summary>
    RelativityTool m_Leader;

    /// <summary>
    /// Market sector index comparison
    /// </summary>
    RelativityTool m_MIndex;

    /// <summary>
    /// Industry Group comparison
    /// </summary>
    RelativityTool m_IIndex;

    /// <summary>
    /// Symbol relative strength comparison
    /// </summary>
    RelativityTool m_RS_SP500;

    /// <summary>
    /// Leader relative strength comparison
    /// </summary>
    RelativityTool m_RS_Leader;

    /// <summary>
    /// Custom symbol relative comparison
    /// </summary>
    RelativityTool m_CustomBS;

    /// <summary>
    /// Custom symbol relative strength comparison
    /// </summary>
    RelativityTool m_RS_Custom;

    /// <summary>
    /// Collection of all tools
    /// </summary>
    List<RelativityTool> m_AllTools;

    /// <summary>
    /// True only while this manager has switched the main subwindow to percent-change mode itself;
    /// persisted from version 2 on.
    /// </summary>
    bool m_ForcedPercentMode = false;

    /// <summary>
    /// Created lazily by RW_Helper and reused afterwards.
    /// </summary>
    ReadWriteHelper m_RW = null;
    #endregion
  }
}
