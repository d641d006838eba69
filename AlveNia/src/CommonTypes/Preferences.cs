/*
 * Holds the application's user settings as one lazily created object that round-trips through
 * XmlSerializer to Preferences.xml in the data folder. Instance first tries Load, and builds a
 * fresh object from the field initializers only when Load yields nothing. Public read-write fields
 * and properties without XmlIgnore are what Save writes, so renaming one changes its XML element
 * name. Fonts travel through XmlFont wrappers that store name, size and style, while the Font
 * properties are ignored and forward to those wrappers.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using AlveNia.Symbols;
using AlveNia.Charts;
using AlveNia.Symbols.UI;
using AlveNia.Symbols.Brokers.TWS;
using AlveNia.Symbols.Brokers.UI;
using AlveNia.Symbols.Brokers;
using TradingPanel = AlveNia.Symbols.Brokers.UI.TradingPanel;


namespace AlveNia.CommonTypes
{
    // Common preference routines
    // Data is serialized here
    public class Preferences  
    { 
        public const double DW_NO_OPACITY = 1d;

        // static self-referred reference
        private static Preferences m_Self = null;

        // where to store serialized information
        private static String m_PreferencesFileName = Folders.DataFolder + "\\Preferences.xml";

        #region Public Properties

        // Fonts
        [XmlIgnore]
        public System.Drawing.Font MarketSectorLeaderFont
        {
            // Reads and writes pass through to the serialized XmlFont field, so this property
            // needs no XML of its own.
            get { return m_MarketSectorLeaderFont.Font; }
            set { m_MarketSectorLeaderFont.Font = value; }
        }

        [XmlIgnore]
        public System.Drawing.Font IndustryLeaderFont
        {
            get { return m_IndustryLeaderFont.Font; }
            set { m_IndustryLeaderFont.Font = value; }
        }

        // Chart appearance
        public bool bHideTimeAxis = true;
        public bool bHidePriceAxes = true;
        public int MinChartWidth = 200;
        public int MinChartHeight = 200;
        
        // Where to draw the mountain graph
        public enum MountainLocationType
        {
            CurrentWindow,
            NewWindow
        }
        public MountainLocationType MountainLocation = MountainLocationType.NewWindow;

        // Dashboard indicators related settings
        public bool DW_ShowSymbolsInIndicators = false;
        public double DW_Opacity = 0.8;
        public int DW_Precision = 4;
        
        // Chart representation
        public ChartWindowOptions DefaultChartWindowOptions = new ChartWindowOptions();

        // Streaming
        public double WatchListSlideShowDelay = 5;

        // Using raw data as is or modifying it using indicators
        public bool UseIndicatorColoring = true;

        // Misc
        public int RecentWatchlistCount = 10;
        
        // Defaults
        public TimeFrame WatchListIndicatorTF = TimeFrame.TF_MINUTE;

        public TimeFrame BarSeriesTF = TimeFrame.TF_MINUTE;
        public TimeFrame InfluenceMapTF = TimeFrame.TF_MINUTE;
        public TimeFrame IndexBeaconTF = TimeFrame.TF_MINUTE;

        public String CustomIndexWeight = "PE";

        public bool IsCreateCustomIndexes = true;
        public bool IsCollectStaticInformation = true;

        /// <summary>
        /// Initializers run on every construction, deserialization included, so a value stays at
        /// its default whenever the XML has no element for it.
        /// </summary>
        public XmlFont m_MarketSectorLeaderFont = new XmlFont(new System.Drawing.Font("Impact", 10f));
        public XmlFont m_IndustryLeaderFont = new XmlFont(new System.Drawing.Font("Georgia", 10f));

        public string MarketSectorLeaderPostfix = @"";
        public string IndustryLeaderPostfix = @"";

        public bool UseLeaderIdentification = true;
        public bool UseMarketSectorDifference = true;
        public bool Use52HighLowHighLight = true;
        public bool AutoClearTradeHistory = true;
        public int TradeHistory_DaysToStore = 7;


        #region Trading Settings
        /// <summary>
        /// Serialized as a nested element, so its own public members are saved together with the
        /// rest of the preferences.
        /// </summary>
        public TradingPanel.TradeSettings TradeSettings = new TradingPanel.TradeSettings();
        #endregion


        // Workspace preferences
        public enum StartupWorkspaceType
        {
            Default = 0x01,
            LastUsed = 0x02,
            Empty = 0x03
        }

        public StartupWorkspaceType StartupWorkspace = StartupWorkspaceType.Default;

        /// <summary>
        /// Read-only and derived from StartupWorkspace, so XmlSerializer does not write it; with
        /// Empty selected, both this and LoadLastUsedWorkspace return false.
        /// </summary>
        public bool LoadDefaultWorkspace
        {
            get { return (StartupWorkspace == StartupWorkspaceType.Default); }
        }

        public bool LoadLastUsedWorkspace
        {
            get { return (StartupWorkspace == StartupWorkspaceType.LastUsed); }
        }

        public string LastWorkspace = @"";
        public string LastWorkspaceDirectory = Folders.Workspaces;
        #endregion

        internal Broker ActiveBroker
        {
            // Internal, so it is not serialized; each call returns the shared InteractiveBroker
            // instance.
            get { return InteractiveBroker.Instance; }            
        }

        /// <summary>
        /// Ensures that only one instance of a preference object exists at all times
        /// Loads preferences if exists; creates defaults otherwise
        /// </summary>
        public static Preferences Instance
        {
            get
            {
                // Only the first access reads the disk; later ones return the cached object, so
                // changes made through it reach the file only after Save.
                if (m_Self == null)
                {
                    m_Self = Load();

                    // Load returns null both for a missing file and for one that fails to
                    // deserialize, and either case falls back to defaults.
                    if (m_Self == null)
                        m_Self = new Preferences();
                }
                return m_Self;
            }
        }
        /// <summary>
        /// Save current preferences to disk
        /// </summary>
        public void Save()
        {
            FileStream stream = null;

            try
            {
                // FileMode.Create replaces any existing file with the complete serialized object.
                stream = File.Open(m_PreferencesFileName, FileMode.Create);
                XmlSerializer ser = new XmlSerializer(typeof(Preferences));
                ser.Serialize(stream, this);
            }
            catch (Exception)
            {
                // Failures are reported through Messenger instead of being thrown, so callers keep
                // running with the in-memory settings.
                Messenger.Error(String.Format(CommonDescr.PreferencesFileRead, m_PreferencesFileName));

            }
            finally
            {
                // Closing in finally releases the file handle whether or not serialization
                // succeeded.
                if (stream != null)
                    stream.Close();
            }
        }
        /// <summary>
        /// Load preferences form disk
        /// </summary>
        /// <returns></returns>
        public static Preferences Load()
        {
            // A missing file returns null without throwing, leaving Instance to create defaults.
            if (!File.Exists(m_PreferencesFileName))
                return null;

            Preferences inst = null;
            FileStream stream = null;

            try
            {
                stream = File.Open(m_PreferencesFileName, FileMode.Open);
                XmlSerializer ser = new XmlSerializer(typeof(Preferences));
                inst = (Preferences)ser.Deserialize(stream);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            // Still null if opening or deserializing threw, since the catch discards the
            // exception.
            return inst;
        }

        public bool IsMultipleWindowsLayout()
        {
            return false;
        }
    }
  


    /// <summary>
    /// Lets XmlSerializer store a Font as three child elements, FontName, FontSize and FontStyle,
    /// inside the element the serializer writes for the owning field.
    /// </summary>
    public class XmlFont : IXmlSerializable
    {
        private Font m_Font = null;
        
        public XmlFont()
        {
        }
        public XmlFont(Font f)
        {
            m_Font = f;
        }
        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema() { return null; }

        public void ReadXml(System.Xml.XmlReader reader)
        {                     
            // Consumes the wrapper element opened by the serializer; the children are then read by
            // name and must appear in exactly this order.
            reader.ReadStartElement();

            String font_name =  reader.ReadElementString("FontName");
            // Size is parsed as an integer to match WriteXml, which truncates it; a 10.5 point
            // font is saved as 10 and reloads as 10.
            int font_size = Int32.Parse(reader.ReadElementString("FontSize"));
            // Style is stored as its numeric flags, so Bold together with Italic is written as 3
            // and cast back here.
            System.Drawing.FontStyle font_style = (System.Drawing.FontStyle)Int32.Parse(reader.ReadElementString("FontStyle"));
            
            Font = new Font(font_name, font_size, font_style);

            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes only the children; the enclosing element comes from the serializer, matching
            // the ReadStartElement and ReadEndElement pair in ReadXml.
            writer.WriteElementString("FontName", Font.Name);
            writer.WriteElementString("FontSize", ((int)Font.Size).ToString());            
            writer.WriteElementString("FontStyle", ((int)Font.Style).ToString());            
        }

        #endregion
    }    
   
}
