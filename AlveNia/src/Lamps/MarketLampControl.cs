using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Indicators;
using AlveNia.Indicators.Library;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;

using ReadWriteLib;

using Wintellect.PowerCollections;

namespace AlveNia.Lamps
{
    /// <summary>	
    /// This Indicator shows the market indicator specified in parameters
    /// </summary>
    [Serializable]
    public class MarketLampControl : LampControl, IDisposable, ISerializable, IReadWritable
    {
        #region Private Members

        #region Parameters

        /// <summary>	/// Parameters of this lamp	/// </summary>
        private MarketLampParameters m_Params;
        #endregion // Parameters        

        /// <summary>	/// Whether on the process of calculation	 /// </summary>
        private bool m_IsWaitingData;
        /// <summary>	/// Minimal value in all day session one unit K-bar	 /// </summary>
        private double m_Min = double.MinValue;
        /// <summary>	/// Maximal value in all day session one unit K-bar	 /// </summary>
        private double m_Max = double.MaxValue;
        /// <summary>	/// Last value in all day session one unit K-bar	 /// </summary>
        private double m_LastPoint = 0;
        /// <summary>
        /// Value to declare that whether this object has been disposed
        /// </summary>
        private bool disposed = false;
        /// <summary>	
        /// Interval for get data by newly mechanism	
        /// </summary>
        private int m_Interval;

        private BarSeriesProxy[] m_Poxies;

        private long[] m_Handles;
        private string[] m_ErrorMessage;
        /// <summary>
        /// Helper that implements IReadWritable interface. This will be
        /// created only when needed, variable is used to "cache" reference to it.
        /// </summary>
        private ReadWriteHelper m_RW = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;
        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MarketLampControl()
        {
            InitializeComponent();

            //Create ProxySymbol object, and pass vellemex raw data handles
            //handle to variables
            m_ErrorMessage = new string[2];
            m_Handles = new long[2];
            // -1 marks a slot with no subscription, and UnregisterSubscribe skips such slots.
            m_Handles[0] = m_Handles[1] = -1;
            m_Poxies = new BarSeriesProxy[2];

            // The lamp starts yellow until the first successful calculation.
            m_IsWaitingData = true;

            this.MouseDown += new MouseEventHandler(MarketLampControl_MouseDown);
            toolTip1.SetToolTip(this, "Waiting Data...");
        }

        #endregion

        public override String ParametersID
        {
            // Requires parameters to have been set, because a null m_Params throws here.
            get { return m_Params.ToString(); }
        }

        /// <summary>
        /// Get the Wingding letter
        /// </summary>
        /// <param name="marketIndices">MarketIndicators</param>
        /// <returns>
        /// Letter in Wingding to show the type of MarketIndicators
        /// </returns>
        public static string GetIndexLetter(MarketIndices marketIndices)
        {
            switch (marketIndices)
            {
                // Advance Issues - Declining Issues
                case MarketIndices.AdvanceDeclineRatio:               // Advance Issues / Declining Issues
                    return "b";     // Wingding 98
                case MarketIndices.AdvanceMinusDecline:               // Advance Issues - Declining Issues
                    return "a";     // Wingding 97

                // Issues with Advancing Volume - Issues with Declining Volume
                case MarketIndices.UpsideDownsideRatio:               // Advancing Volume / Declining Volume
                    return "f";     // Wingding 102
                case MarketIndices.UpsideMinusDownside:               // Advancing Volume - Declining Volume
                    return "g";     // Wingding 103
                case MarketIndices.AbsoluteBreadthIndex:              // Abs( Advance Issues - Declining Issues)
                    return "c";     // Wingding 99

                case MarketIndices.BreadthThrust:                     // 9 days EMA ( Advance Issues / Declining Issues )
                    return "e";     // Wingding 101
                case MarketIndices.Arms:                              // Trin
                    return "d";     // Wingding 100

                case MarketIndices.Stix:                              // STIX
                    return "h";     // Wingding 104
                case MarketIndices.McCLELLAN:                         // McCLELLAN
                    return "i";     // Wingding 105
                default:
                    // Unlisted types fall back to the same glyph as AdvanceMinusDecline.
                    return "a";
            }
        }

        #region CommonLampControl Members

        /// <summary>
        /// Get parameters of this lamp
        /// </summary>
        /// <returns>
        /// parameters of this lamp
        /// </returns>
        public override CommonLampParameters GetParameters()
        {
            return m_Params; //return parameters
        }

        /// <summary>
        /// SET parameters of this lamp
        /// </summary>
        /// <param name="parameters">SetParameters of this lamp</param>
        public override void SetParameters(CommonLampParameters parameters)
        {
            MarketLampParameters parms = parameters as MarketLampParameters;
            // Parameters of another type are ignored, leaving the current parameters and
            // subscriptions in place.
            if (parms == null) return;

            // update parameters
            m_Params = parms;

            //Unregister and register for vellemex data using new parameters
            UnregisterSubscribe();
            RegisterVellemexSymbols();
        }
        #endregion


        /// <summary>
        /// Get SizeSettings for font to using AlveNia_icons
        /// </summary>
        /// <returns>
        /// The font to use AlveNia_icons
        /// </returns>
        private Font GetAlveNiaFont()
        {
            switch (GlobalPanel.BeaconSize)
            {
                case Main.BeaconSize.Normal:
                    return new Font("AlveNia_icons", 60.0f);
                case Main.BeaconSize.Small:
                    return new Font("AlveNia_icons", 36.0f);
                default:
                    // Any other beacon size uses the Normal glyph size.
                    return new Font("AlveNia_icons", 60.0f);
            }
        }

        /// <summary>
        /// Get font for Market Indicator Type, Market(AEX, NYSE), Periodicity text
        /// </summary>
        /// <returns>
        /// Font for text
        /// </returns>
        private Font GetFontForLegends(bool boldInNormal)
        {
            switch (GlobalPanel.BeaconSize)
            {
                case Main.BeaconSize.Normal:
                    if (boldInNormal)
                        return new Font("Arial", 8.0f, FontStyle.Bold);
                    else
                        return new Font("Arial", 8.0f);
                case Main.BeaconSize.Small:
                    // The Small size is always regular weight, whatever boldInNormal says.
                    return new Font("Arial", 6.0f, FontStyle.Regular);
                default:
                    return new Font("Arial", 8.0f, FontStyle.Bold);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // if no permission, not to show
            if (!Program.CheckFunction(LicenseLib.ProductOptions.Market_Breadth_Readings, false))
                return;

            // With AutoCalc on, each paint overwrites the saved Up and Down thresholds with the
            // range of the latest calculation. Until the first successful calculation they are
            // double.MaxValue and double.MinValue, and the overwritten values are what Write later
            // saves.
            if (m_Params.Coloring.AutoCalc)
            {
                m_Params.Coloring.Up = m_Max;
                m_Params.Coloring.Down = m_Min;
            }

            // Draw Wingdings letter
            string strLetter = GetIndexLetter(m_Params.Type);
            Font indicatorFont = GetAlveNiaFont();
            RectangleF rect = new RectangleF(0, 0, Width, Height);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            Color color;

            // Color is Yellow when waiting for data
            if (m_IsWaitingData || m_ErrorMessage[0] != null || m_ErrorMessage[1] != null)
                color = Color.Yellow;
            else
                color = m_Params.Coloring.GetColor(m_LastPoint);

            // The shadow glyph is three points larger and offset by one pixel up and left. It is
            // drawn first so the coloured glyph lands on top.
            Font fontShadow = new Font("AlveNia_icons", indicatorFont.Size + 3);
            e.Graphics.DrawString(strLetter, fontShadow, new SolidBrush(Color.LightGray), -1.0f, -1.0f);
            e.Graphics.DrawString(strLetter, indicatorFont, new SolidBrush(color), 0.0f, 0.0f);

            //Draw Market text
            strLetter = m_Params.Exchange.ToString();
            indicatorFont = GetFontForLegends(true);
            SizeF txtSize = e.Graphics.MeasureString(strLetter, indicatorFont);
            e.Graphics.DrawString(strLetter, indicatorFont, new SolidBrush(Color.Black),
                Width - txtSize.Width, Height - txtSize.Height);

            //Draw Periodicity text
            strLetter = m_Params.Periodicity.ShortName();
            indicatorFont = GetFontForLegends(true);
            SizeF txtSize1 = e.Graphics.MeasureString(strLetter, indicatorFont);
            // The periodicity sits just above the exchange text in the bottom-right corner. Its y
            // is Height minus both text heights.
            e.Graphics.DrawString(strLetter, indicatorFont, new SolidBrush(Color.Black),
                Width - txtSize1.Width, Height - txtSize1.Height - txtSize.Height);

            // Draw Name of MarketIndicators
            strLetter = AlveNia.Symbols.UI.EnumTools.GetName(m_Params.Type);
            indicatorFont = GetFontForLegends(false);
            SizeF txtSize2 = e.Graphics.MeasureString(strLetter, indicatorFont);
            // The indicator name is right-aligned along the top edge.
            e.Graphics.DrawString(strLetter, indicatorFont, new SolidBrush(Color.Black),
                Width - txtSize2.Width, 0); 
        }

        /// <summary>
        /// Get required indicators result after calculated
        /// </summary>
        /// <returns>
        /// required indicators result after calculated
        /// </returns>
        private TimeSeries GetVellemexSymbol()
        {
            TimeSeries time = new TimeSeries();

            // Set the parameter for indicator
            FormalParameters parms = new FormalParameters();
            // Every indicator receives the same Period, taken from Smoothing.
            parms["Period"] = m_Params.Smoothing;

            // Get indicators for MarketIndicatorsMarketIndices
            switch (m_Params.Type)
            {
                case MarketIndices.McCLELLAN:
                    BarSeriesProxy symClosePoint1 = m_Poxies[0];
                    BarSeriesProxy symClosePoint2 = m_Poxies[1];
                    // A missing slot leaves time as the empty series created above.
                    if (symClosePoint1 == null || symClosePoint2 == null) break;

                    AlveNia.Indicators.IIndicator indicator =
                        new McClelance();
                    time = indicator.CalculateValue(new BarSeriesProxy[2]
                        { symClosePoint1, symClosePoint2 }, parms);
                    break;

                case MarketIndices.AdvanceDeclineRatio:
                case MarketIndices.UpsideDownsideRatio:
                    symClosePoint1 = m_Poxies[0];
                    symClosePoint2 = m_Poxies[1];
                    if (symClosePoint1 == null || symClosePoint2 == null) break;

                    indicator =
                        new Ratio();
                    time = indicator.CalculateValue(new BarSeriesProxy[2]
                        { symClosePoint1, symClosePoint2 }, parms);
                    break;

                case MarketIndices.AdvanceMinusDecline:
                case MarketIndices.UpsideMinusDownside:
                    symClosePoint1 = m_Poxies[0];
                    symClosePoint2 = m_Poxies[1];
                    if (symClosePoint1 == null || symClosePoint2 == null) break;

                    indicator =
                        new Difference();
                    time = indicator.CalculateValue(new BarSeriesProxy[2]
                        { symClosePoint1, symClosePoint2 }, parms);
                    break;

                case MarketIndices.AbsoluteBreadthIndex:
                    symClosePoint1 = m_Poxies[0];
                    symClosePoint2 = m_Poxies[1];
                    if (symClosePoint1 == null || symClosePoint2 == null) break;

                    indicator =
                        new AbsDifference();
                    time = indicator.CalculateValue(new BarSeriesProxy[2]
                        { symClosePoint1, symClosePoint2 }, parms);
                    break;

                case MarketIndices.BreadthThrust:
                    symClosePoint1 = m_Poxies[0];
                    symClosePoint2 = m_Poxies[1];
                    if (symClosePoint1 == null || symClosePoint2 == null) break;

                    indicator =
                        new BreathTrust();
                    time = indicator.CalculateValue(new BarSeriesProxy[2]
                        { symClosePoint1, symClosePoint2 }, parms);
                    break;

                case MarketIndices.Arms:
                    // Trin needs only the single series subscribed in slot 0.
                    BarSeriesProxy symClosePoint = m_Poxies[0];
                    if (symClosePoint == null) break;

                    indicator =
                        new Trin();
                    time = indicator.CalculateValue(new BarSeriesProxy[1]
                        { symClosePoint }, parms);
                    break;

                case MarketIndices.Stix:
                    symClosePoint1 = m_Poxies[0];
                    symClosePoint2 = m_Poxies[1];
                    if (symClosePoint1 == null || symClosePoint2 == null) break;

                    indicator =
                        new Stix();
                    time = indicator.CalculateValue(new BarSeriesProxy[2]
                        { symClosePoint1, symClosePoint2 }, parms);
                    break;
            }

            return time;
        }

        /// <summary>
        /// Register the realtime and history data for vellemex
        /// </summary>
        private void RegisterVellemexSymbols()
        {
            // Preparing for vellemex data
            BarSeriesInfo bsInfo = new BarSeriesInfo();
            bsInfo.TimeFrame = m_Params.Periodicity;
            bsInfo.RangeType = PriceRange.RangeType.LastNBars;

            // The bar count is ten times the smoothing period, for example Smoothing 9 asks for
            // the last 90 bars. A smoothing of zero or less falls back to 100 bars.
            if (m_Params.Smoothing > 0)
                m_Interval = m_Params.Smoothing * 10;
            else
                m_Interval = 100;

            bsInfo.Number = m_Interval;
            // Handles and error messages are cleared for the new parameters, so an error from an
            // earlier subscription does not keep the lamp yellow. Slot 1 stays -1 for Arms, which
            // subscribes to one symbol only. A breadth symbol missing from the symbol base leaves
            // its slot at -1, and the lamp stays yellow waiting for data.
            m_Handles[0] = m_Handles[1] = -1;
            m_ErrorMessage[0] = m_ErrorMessage[1] = null;

            // Preparing for newly data mechanism
            TimeSpan span = new TimeSpan(0, 0, 5);
            switch (m_Params.Type)
            {
                case MarketIndices.AdvanceDeclineRatio:
                case MarketIndices.AdvanceMinusDecline:
                case MarketIndices.BreadthThrust:
                case MarketIndices.Stix:
                case MarketIndices.AbsoluteBreadthIndex:

                    AlveNia.Symbols.ISymbol actives = null;
                    AlveNia.Symbols.ISymbol decliens = null;
                    // For an exchange other than these three, both symbols stay null.
                    switch (m_Params.Exchange)
                    {
                        case ExchangeType.NYSE:
                            actives =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NYSE_ISSUES_ADVANCES);
                            decliens =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NYSE_ISSUES_DECLINES);
                            break;
                        case ExchangeType.NASDAQ:
                            actives =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NASDAQ_ISSUES_ADVANCES);
                            decliens =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NASDAQ_ISSUES_DECLINES);
                            break;
                        case ExchangeType.AMEX:
                            actives =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.AMEX_ISSUES_ADVANCES);
                            decliens =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.AMEX_ISSUES_DECLINES);
                            break;
                    }

                    // The same BarSeriesInfo serves both registrations, and only Symbol changes
                    // between them.
                    bsInfo.Symbol = actives;
                    // Slot 0 always holds the advancing series and slot 1 the declining series.
                    // GetVellemexSymbol passes them to the indicator in that order, which matters
                    // for Ratio and Difference.
                    if (bsInfo.Symbol != null)
                        m_Handles[0] = SymbolProvider.Instance.RegisterSubscriber(
                            bsInfo, new BarsArrived(OnGetRealData), false);

                    // get data to calculate the symbol
                    bsInfo.Symbol = decliens;
                    if (bsInfo.Symbol != null)
                        m_Handles[1] = SymbolProvider.Instance.RegisterSubscriber(
                            bsInfo, new BarsArrived(OnGetRealData), false);
                    break;
                case MarketIndices.Arms:
                    AlveNia.Symbols.ISymbol sym = null;
                    switch (m_Params.Exchange)
                    {
                        case ExchangeType.NYSE:
                            sym =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NYSE_TRIN);
                            break;
                        case ExchangeType.NASDAQ:
                            sym =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NASDAQ_TRIN);
                            break;
                        case ExchangeType.AMEX:
                            sym =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.AMEX_TRIN);
                            break;
                    }

                    // get data to calculate the symbol
                    bsInfo.Symbol = sym;
                    if (bsInfo.Symbol != null)
                        m_Handles[0] = SymbolProvider.Instance.RegisterSubscriber(
                            bsInfo, new BarsArrived(OnGetRealData), false);
                    break;

                case MarketIndices.UpsideDownsideRatio:
                case MarketIndices.UpsideMinusDownside:
                case MarketIndices.McCLELLAN:

                    actives = null;
                    decliens = null;
                    switch (m_Params.Exchange)
                    {
                        case ExchangeType.NYSE:
                            actives =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NYSE_ISSUES_VOLUME_UP);
                            decliens =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NYSE_ISSUES_VOLUME_DOWN);
                            break;
                        case ExchangeType.NASDAQ:
                            actives =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NASDAQ_ISSUES_VOLUME_UP);
                            decliens =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.NASDAQ_ISSUES_VOLUME_DOWN);
                            break;
                        case ExchangeType.AMEX:
                            actives =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.AMEX_ISSUES_VOLUME_UP);
                            decliens =
                                AlveNia.Symbols.SymbolNamesArbiter.Instance.GetSymbolByID(
                                    AlveNia.Symbols.SymbolNamesArbiter.SymbolID.AMEX_ISSUES_VOLUME_DOWN);
                            break;
                    }

                    // get data to calculate the symbol
                    bsInfo.Symbol = actives;
                    if (bsInfo.Symbol != null)
                        m_Handles[0] = SymbolProvider.Instance.RegisterSubscriber(
                            bsInfo, new BarsArrived(OnGetRealData), false);

                    // get data to calculate the symbol
                    bsInfo.Symbol = decliens;
                    if (bsInfo.Symbol != null)
                        m_Handles[1] = SymbolProvider.Instance.RegisterSubscriber(
                            bsInfo, new BarsArrived(OnGetRealData), false);
                    break;
            }
        }

        /// <summary>
        /// Unregister the realtime and history data for vellemex
        /// </summary>
        private void UnregisterSubscribe()
        {
            // Un-registes for vellemex data
            if (m_Handles[0] != -1)
            {
                SymbolProvider.Instance.UnRegisterSubscriber(m_Handles[0]);
                m_Handles[0] = -1;
            }
            if (m_Handles[1] != -1)
            {
                SymbolProvider.Instance.UnRegisterSubscriber(m_Handles[1]);
                m_Handles[1] = -1;
            }
        }

        #region IDisposable Members
        /// <summary>
        /// This hides the inherited Dispose. base.Dispose() runs the designer Dispose(bool), which
        /// releases the subscriptions through DisposeMy.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            DisposeMy(true);
            GC.SuppressFinalize(this);
        }

        protected void DisposeMy(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    UnregisterSubscribe();
                }
            }
            // The flag is set on every path, so a finalizer running after an explicit Dispose does
            // nothing.
            disposed = true;
        }
        #endregion

        #region Destructor
        ~MarketLampControl()
        {
            // With disposing false, the finalizer path never unregisters subscriptions.
            DisposeMy(false);
        }
        #endregion Destructor

        #region Serialization Constructor
        /// <summary>
        /// Chaining to this() builds the tooltip and the handle, error and proxy arrays before
        /// SetParameters uses them.
        /// </summary>
        private MarketLampControl(
            SerializationInfo info, StreamingContext context)
            : this()
        {
            // The key must match the one written in GetObjectData.
            m_Params = (MarketLampParameters)info.GetValue("MarketIndicatorParameters", typeof(MarketLampParameters));
            // Subscribes again with the restored parameters, since subscriptions are not part of
            // the serialized state.
            SetParameters(m_Params);
        }
        #endregion

        #region Serialization GetObjectData
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("MarketIndicatorParameters", m_Params);
        }
        #endregion

        #region Event Handlers

        private void MarketLampControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Buttons other than left and right are ignored.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // call mouse click event in global panel
                    m_GlobalPanel.LampClicked(this);
                    break;
                case MouseButtons.Right:
                    // call mouse right click event in global panel
                    m_GlobalPanel.LampRightClicked(this);
                    break;

            }
        }

        private void MarketIndicatorLamp_MouseEnter(object sender, EventArgs e)
        {
            // Add tool tip event
            toolTip1.Active = true;
        }

        private void MarketIndicatorLamp_MouseLeave(object sender, EventArgs e)
        {
            // Delete tool tip
            toolTip1.Active = false;
        }

        /// <summary> 
        /// Event Handle for arrived bar data
        /// </summary>
        /// <param name="results">Results of the bar series request</param>
        void OnGetRealData(BSRequestResults results)
        {
            // Set back to waiting first, so that when the calculation below yields nothing the
            // lamp stays yellow instead of colouring a stale value.
            m_IsWaitingData = true;

            // find which request has arrived
            if (m_Handles[0] == results.Handle)
                m_ErrorMessage[0] = (results.Success == true) ? null : results.ErrorMessage;
            // The same matching applies to slot 1, which stays -1 for Arms.
            if (m_Handles[1] == results.Handle)
                m_ErrorMessage[1] = (results.Success == true) ? null : results.ErrorMessage;

            // adjust the position in array
            if (m_Handles[0] == results.Handle)
                m_Poxies[0] = results.Bars;
            // The proxy is replaced only for the slot whose handle matched.
            if (m_Handles[1] == results.Handle)
                m_Poxies[1] = results.Bars;

            // calc paramlization
            TimeSeries ts = GetVellemexSymbol();

            // Update the lamp if we have data
            if (ts == null || ts.Count == 0)
            {
                toolTip1.SetToolTip(this, "Calculation error");
                this.Invalidate();
                return;
            }

            // calc the max and min
            m_Max = Algorithms.Maximum(ts.Values);
            m_Min = Algorithms.Minimum(ts.Values);
            // The last element is the most recent bar. It is the value coloured and shown in the
            // tooltip.
            m_LastPoint = ts.Values[ts.Values.Count - 1];

            // works with data done
            m_IsWaitingData = false;

            // show info when error occured
            if (m_ErrorMessage[0] != null)
                toolTip1.SetToolTip(this, m_ErrorMessage[0]);
            else
                if (m_ErrorMessage[1] != null)
                    toolTip1.SetToolTip(this, m_ErrorMessage[1]);
                else
                    toolTip1.SetToolTip(this, string.Format("{0:F}", m_LastPoint));

            // force to re paint
            this.Invalidate();
        }

        #endregion

        #region IReadWritable Members

        public override ReadWriteHelper RW_Helper
        {
            get
            {
                // Created once on first access and reused afterwards.
                if (m_RW == null)
                {
                    // Classes that inherit can call base.RW_Helper to get read-write access to
                    // common state that's defined here.
                    m_RW = new ReadWriteHelper(this.Write, this.Read_v1);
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

        //V1 Read - reads members in exact same order that were written
        public void Read_v1(ReadWriter rw)
        {
            // Read and validate version of object
            RW_Version version = rw.ReadVersion();

            // The base state is read before "Parameters". This order must mirror Write.
            base.RW_Helper.Read(rw, version);

            // Read members
            m_Params = rw.CreateAndRead<MarketLampParameters>("Parameters");

            // Restored parameters take effect only through SetParameters, which also
            // re-subscribes.
            SetParameters(m_Params);
        }

        public void Write(ReadWriter rw)
        {
            //Write version
            rw.WriteVersion(base.RW_Version);

            // Write common shared state of this lamp.
            base.RW_Helper.Write(rw);

            // Write object specific members
            rw.Write("Parameters", m_Params);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns toolTip1, so disposing it here also releases the tooltip.
                components.Dispose();
            }
            DisposeMy(disposing);
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // MarketIndicatorLamp
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MarketIndicatorLamp";
            this.Size = new System.Drawing.Size(125, 96);
            this.MouseEnter += new System.EventHandler(this.MarketIndicatorLamp_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.MarketIndicatorLamp_MouseLeave);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
