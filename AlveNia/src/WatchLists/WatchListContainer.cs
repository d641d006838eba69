/*
 * Keeps one shared set of watch lists, grouped by kind, and persists the user-made ones to a data
 * file. The first access to Instance builds the object, loads the Personal and Query groups from
 * disk, rebuilds the System and Industry groups from the symbol provider's symbols, and then
 * subscribes to symbol events so those groups are rebuilt whenever symbols change. Favorites and
 * recents are kept as list names and resolved through GetByName each time they are read. When the
 * custom-index preference is on, each personal list gets a matching pseudo symbol in the symbol
 * provider. WatchListGrid reads and toggles the shared marked-symbol names to draw and change row
 * marks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Wintellect.PowerCollections;
using AlveNia.Symbols;
using ReadWriteLib;

namespace AlveNia.WatchLists
{
    [Serializable]
    public class WatchListContainer : IReadWritable , IReadWriteFactory<WatchList>
    {
        static WatchListContainer m_Self = null;
        WatchList m_MainWl = null;
        /// <summary>
        /// Maps each group to the lists stored under it; the System and Industry entries are
        /// rebuilt by CreateSystemLists and are not written to disk.
        /// </summary>
        MultiDictionary<WatchListGrop, WatchList> m_Container;
        SortedList<string, string> m_TikerNamesMap = new SortedList<string, string>();
        /// <summary>
        /// Favorites and recents hold list names, not list objects, so a rename must update these
        /// names as well, as EditWatchList does.
        /// </summary>
        List<string> m_Favorite = new List<string>();
        List<string> m_Recent = new List<string>();
        /// <summary>
        /// Names of symbols the user has marked in a grid; WatchListGrid adds and removes entries
        /// here directly through MarkedSymbolsList.
        /// </summary>
        List<string> m_SelectedSymbols;
        public static bool CREATE_PSEUDO
        {
            get
            {
                // Read from the preferences on every access, so a change of the setting is seen by
                // later calls without restarting.
                return CommonTypes.Preferences.Instance.IsCreateCustomIndexes;
            }
        }
        public delegate void WatchListContainerChangedEvent();
        public event WatchListContainerChangedEvent WatchListContainerChanged;
        /// <summary>
        /// The file path is computed once, when the type is first used, from the data folder.
        /// </summary>
        static string FILE_NAME = CommonTypes.Folders.DataFolder + @"\WatchList.dat";
        public static WatchListContainer Instance
        {
            get
            {                
                // Nothing here guards against two threads creating the instance at the same
                // moment.
                if (m_Self == null)
                {                    
                    // m_Self is assigned before Load runs, because Load reads Instance itself;
                    // since m_Self is then no longer null, that read returns this same object
                    // instead of building another.
                    m_Self = new WatchListContainer();                    
                    m_Self.Load();
                    // Rebuilds the System and Industry groups from the current symbols; Read_v1
                    // also calls it during loading.
                    m_Self.CreateSystemLists();
                    if( CREATE_PSEUDO )
                        m_Self.RefreshPseudoSymbols();
                    // subscribe to symbol change events
                    SymbolProvider.Instance.SymbolAdded += new SymbolEventHandler(m_Self.Watchlist_SymbolAdded);
                    // All three symbol events run the same handler, so an addition, removal or
                    // change of a symbol each rebuilds the system lists.
                    SymbolProvider.Instance.SymbolRemoved += new SymbolEventHandler(m_Self.Watchlist_SymbolAdded);
                    SymbolProvider.Instance.SymbolModified += new SymbolEventHandler(m_Self.Watchlist_SymbolAdded);
                }
                return m_Self;
            }
        }
        bool m_DoFreese = false;
        public void SetFreese( bool freese )
        {
            // While set to true, symbol events are ignored and the system lists keep their
            // contents until a later event arrives with the flag cleared.
            m_DoFreese = freese;
        }
        void Watchlist_SymbolAdded(SymbolEventArgs e)
        {
            if (m_DoFreese)
                return;
            CreateSystemLists();
            // Listeners are told only after the rebuild, so they see the new system lists.
            if (WatchListContainerChanged != null)
                WatchListContainerChanged();
        }

        /// <summary>
        /// Any exception while opening or reading is caught and dropped, so a missing or unreadable
        /// file leaves the container with only what the constructor and Read_v1 had set before the
        /// failure.
        /// </summary>
        void Load()
        {            
            BinaryFileReadWriter rw = null;
            try
            {                    
                rw = new BinaryFileReadWriter(FILE_NAME);                
                rw.StartReading();
                WatchListContainer wc = Instance;
                // Reads into the existing singleton rather than a new object, so Read_v1 fills
                // this container in place.
                rw.Read<WatchListContainer>("WatchLists", ref wc);
            }
            catch (Exception)
            {
            }
            finally
            {
                // EndReading runs only when the reader was created; if the constructor threw,
                // there is nothing to close.
                if (rw != null)
                    rw.EndReading();
            }
        }
        // I'm using Power collections library,
        // because for now .net 2.0 SortedDictionary
        // doesn't support getting values by the index 
        public WatchListContainer()
        {
            // Passing false creates the dictionary without allowing duplicate values under one
            // key.
            m_Container = new MultiDictionary<WatchListGrop, WatchList>(false);
            m_SelectedSymbols = new List<string>();
        }

        /// <summary>
        /// Before writing, the Industry and System entries are removed, and CreateSystemLists puts
        /// them back afterwards, whether or not the write succeeded; exceptions during writing are
        /// caught and dropped.
        /// </summary>
        public void Save()
        {
            // dont save system groups
            m_Container.Remove(WatchListGrop.Industry);
            m_Container.Remove(WatchListGrop.System);
            BinaryFileReadWriter rw = null;
            try
            {            
                rw = new BinaryFileReadWriter(FILE_NAME);
                rw.StartWriting();
                rw.Write("WatchLists", this);
            }
            catch(Exception)
            {
            }
            finally
            {
                if( rw != null )
                    rw.EndWriting();
            }            
            CreateSystemLists();
        }
        /// <summary>
        /// Returns the first list in the group whose name matches, cast to StaticWatchList, or null
        /// when none matches.
        /// </summary>
        private StaticWatchList FindByName(WatchListGrop group, string name )
        {
            foreach( WatchList wl in m_Container[group] )
                if (wl.Name == name)
                    return (StaticWatchList)wl;
            return null;
        }

        /// <summary>
        /// Used for industry sub-lists, where the same industry name may appear under more than one
        /// sector; the parent sector list tells them apart.
        /// </summary>
        private StaticWatchList FindByName(WatchListGrop group, string name, StaticWatchList parent)
        {
            foreach (WatchList wl in m_Container[group] )
            {
                StaticWatchList tmp = (StaticWatchList)wl;
                // This matches only a child list whose Parent is the given parent object.
                if (wl.Name == name && tmp.Parent == parent )
                {                    
                    return tmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the System group (All Symbols, one list per symbol type, Marked Symbols) and
        /// the Industry group (one list per market sector plus one child list per industry in it),
        /// then drops favorite and recent names that no longer match any list.
        /// </summary>
        public void CreateSystemLists()
        {
            m_Container[WatchListGrop.Industry].Clear();
            m_Container[WatchListGrop.System].Clear();
            // The All Symbols list becomes m_MainWl even when it is empty, but is added to the
            // System group only when it holds at least one symbol.
            StaticWatchList sw = FindByName(WatchListGrop.System,"All Symbols");           
            if (sw == null)            
                sw = new StaticWatchList();
            sw.Name = "All Symbols";            

            List<ISymbol> l = new List<ISymbol>();
            foreach (Symbol s in SymbolProvider.Instance.Symbols)
            {
                ISymbol sym = s;                
                // Pseudo symbols are excluded here and from the type lists below, so the computed
                // indexes never show up among the real symbols.
                if ( !(sym is PseudoSymbol ))
                    l.Add(sym);                
            }
            sw.Symbols = l;

            m_MainWl = sw;
            if (l.Count > 0)
                AddToGroup(WatchListGrop.System, sw);
            // ### Be carefull to not remove All symbols and Personal and Query lists
            // Categories
            foreach (SymbolType c in Enum.GetValues( typeof(SymbolType) ))
            {
                sw = FindByName(WatchListGrop.System, c.ToString());
                if (sw == null)
                    sw = new StaticWatchList();
                sw.Name = c.ToString();

                List<ISymbol> l2 = new List<ISymbol>();
                foreach( Symbol s in SymbolProvider.Instance.Symbols )
                {
                    ISymbol sym = s;
                    if (sym.Properties.Type == c && !(sym is PseudoSymbol))
                        l2.Add(sym);
                }
                sw.Symbols = l2;

                if (l2.Count > 0)
                    AddToGroup(WatchListGrop.System, sw);
            }


            // sec groups stock symbols by market sector; ind is reused for each sector to group
            // that sector's stocks by industry.
            MultiDictionary<string, ISymbol> sec = new MultiDictionary<string, ISymbol>(false);
            MultiDictionary<string, ISymbol> ind = new MultiDictionary<string, ISymbol>(false);
            foreach( Symbol s in SymbolProvider.Instance.Symbols )
            {
                ISymbol sym = s;
                // Only stocks take part in the sector and industry lists; other symbol types
                // appear only in the type lists above.
                if (sym.Properties.Type == SymbolType.Stock)
                    sec.Add(sym.Properties.MarketSector, sym);
            }
            foreach (string security in sec.Keys)
            {
                // Cleared per sector so industries from one sector do not leak into the next one's
                // child lists.
                ind.Clear();
                sw = FindByName(WatchListGrop.Industry, security);
                if (sw == null)
                    sw = new StaticWatchList();
                sw.Name = security;
                List<ISymbol> l2 = new List<ISymbol>();
                foreach (ISymbol sym in sec[security] )
                {                    
                    l2.Add(sym);
                    ind.Add(sym.Properties.Industry, sym);
                }
                sw.Symbols = l2;
                // A sector list is added even before its industry children, so the Industry group
                // holds each sector followed by its industries.
                AddToGroup(WatchListGrop.Industry, sw);
                foreach (string industry in ind.Keys)
                {
                    StaticWatchList sw2 = FindByName(WatchListGrop.Industry, industry, sw);
                    if (sw2 == null)
                        sw2 = new StaticWatchList();
                    sw2.Name = industry;
                    List<ISymbol> l3 = new List<ISymbol>();
                    foreach (ISymbol sym in ind[industry])
                    {
                        l3.Add(sym);
                        ind.Add(sym.Properties.Industry, sym);
                    }
                    sw2.Symbols = l3;
                    // The parent link lets FindByName with a parent find this child on the next
                    // rebuild and ties each industry list to its sector.
                    sw2.Parent = sw;
                    AddToGroup(WatchListGrop.Industry, sw2);
                }
            }

            // create Selected Symbols list
            WatchList marked = new SelectedWatchList();
            marked.Name = "Marked Symbols";            
            AddToGroup(WatchListGrop.System, marked);
            // Favorites list
            List<string> names = new List<string>();
            // Names are collected first and removed in a second loop, because removing from
            // m_Favorite while enumerating it would throw.
            foreach (string name in m_Favorite )
            {
                string tckr = name;
                // remove missing one
                WatchList w = GetByName( tckr );
                if (w == null)
                    names.Add(tckr);
            }
            foreach (string name in names)
            {
                m_Favorite.Remove(name);
            }
            // Refresh Recent list
            names = new List<string>();
            // The same two-pass pruning as for favorites, applied to recent list names.
            foreach (string name in m_Recent)
            {
                string tckr = name;
                // remove missing one
                WatchList w = GetByName(tckr);
                if (w == null)
                    if (w == null)
                        names.Add(tckr);
            }
            foreach (string name in names)
            {
                m_Recent.Remove(name);
            }
        }
        /// <summary>
        /// Drops every pseudo symbol and creates one averaged pseudo symbol per Industry list and
        /// per Personal list, using only entries that are concrete Symbol objects.
        /// </summary>
        private void RefreshPseudoSymbols()
        {
            SymbolProvider.Instance.ClearAllPseudoSymbols();
            // update for groups
            foreach (WatchList wl in m_Container[WatchListGrop.Industry])
            {
                StaticWatchList w = (StaticWatchList)wl;
                // Industry lists use the provider's system naming, while personal lists below use
                // its personal naming, so the two kinds have separate names.
                string psName = SymbolProvider.Instance.GetSystemPeudoSymbolName(w.Name );
                List<Symbol> l = new List<Symbol>();
                foreach (ISymbol s in w.Symbols)
                {
                    if (s is Symbol)
                        l.Add((Symbol)s);
                }
                SymbolProvider.Instance.CreatePseudoSymbol(l, PseudoSymbolCalcMethod.Average, psName);
            }
            // update for lists
            foreach (WatchList wl in m_Container[WatchListGrop.Personal])
            {
                StaticWatchList w = (StaticWatchList)wl;
                string psName = SymbolProvider.Instance.GetPersonalPseudoSymbolName(w.Name);
                List<Symbol> l = new List<Symbol>();
                foreach (ISymbol s in w.Symbols)
                {
                    if (s is Symbol)
                        l.Add((Symbol)s);
                }
                SymbolProvider.Instance.CreatePseudoSymbol(l, PseudoSymbolCalcMethod.Average, psName);
            }
        }
        /// <summary>
        /// Adds the list to the Personal group and, when the preference is on, creates its averaged
        /// pseudo symbol under the name from PersonalPseudoName.
        /// </summary>
        private void AddPersonalWatchlist( WatchList wl )
        {
            // The list is cast to StaticWatchList below, so only static lists can be added as
            // personal lists without an exception.
            m_Container.Add(WatchListGrop.Personal, wl );
            if (CREATE_PSEUDO)
            {
                string name = PersonalPseudoName(wl);

                List<Symbol> l = new List<Symbol>();
                foreach (ISymbol sym in ((StaticWatchList)wl).Symbols)
                    if (sym is Symbol)
                        l.Add((Symbol)sym);

                SymbolProvider.Instance.CreatePseudoSymbol(l, PseudoSymbolCalcMethod.Average, name);
            }
        }
        /// <summary>
        /// The pseudo symbol must be looked up before the list's name or ticker changes; otherwise
        /// PersonalPseudoName gives a different name and the old symbol stays.
        /// </summary>
        private void RemovoPersonalWatchList(WatchList wl)
        {
            m_Container.Remove(WatchListGrop.Personal, wl );
            if (CREATE_PSEUDO)
            {
                // The pseudo symbol to remove is found by the name it was created with.
                string psName = PersonalPseudoName(wl);
                SymbolProvider.Instance.RemoveSymbol(psName);
            }
        }
        /// <summary>
        /// A non-empty ticker wins: a list with ticker "ABC" gives "&amp;ABC"; with an empty ticker
        /// the name comes from the provider's personal naming for the list's name.
        /// </summary>
        private string PersonalPseudoName(WatchList wl)
        {
            if( ((StaticWatchList)wl).TickerName != "" )
                return "&" + ((StaticWatchList)wl).TickerName;
            else
                return SymbolProvider.Instance.GetPersonalPseudoSymbolName(wl.Name);
        }

        /// <summary>
        /// Recent names that no longer resolve to a list are skipped, so the result can be shorter
        /// than m_Recent.
        /// </summary>
        public IList<WatchList> GetRecentWatchlistList()
        {            
            List<WatchList> l = new List<WatchList>();
            foreach (string n in m_Recent)
            {
                WatchList wl = GetByName(n);
                if (wl != null)
                    l.Add(wl);
            }
            return l;
        }
        /// <summary>
        /// Favorite has no lists of its own in the container; it is built from the favorite names,
        /// in the order they were added.
        /// </summary>
        public IList<WatchList> GetByGroup(WatchListGrop group)
        {
            if (group == WatchListGrop.Favorite)
            {
                List<WatchList> l = new List<WatchList>();
                foreach (string n in m_Favorite)
                {
                    WatchList wl = GetByName(n);
                    if (wl != null)
                        l.Add(wl);
                }
                return l;
            }
            else
            {
                List<WatchList> l = new List<WatchList>();
                // Copies the group into a new list, so callers can change the result without
                // touching the container.
                foreach( WatchList wl in m_Container[group] )
                {
                    l.Add(wl);
                }
                return l;
            }
        }

        public WatchList GetByGroupAndName(WatchListGrop group, string name)
        {
            foreach (WatchList wl in m_Container[group])
            {
                if (wl.Name == name)
                    return wl;
            }
            return null;
        }
        /// <summary>
        /// Groups are searched in enum order and the first name match wins, so when two groups hold
        /// lists of the same name, the earlier group's list is returned.
        /// </summary>
        public WatchList GetByName(string name)
        {
            foreach (WatchListGrop g in Enum.GetValues(typeof(WatchListGrop)))
            {
                foreach (WatchList wl in m_Container[g])
                    if (wl.Name == name)
                        return wl;
            }
            return null;
        }
        /// <summary>
        /// Adds the name at the end and drops the oldest when over the limit; with a limit of 5,
        /// adding a sixth name removes the first one. The same name can appear more than once.
        /// </summary>
        public void AddRecent(WatchList wl)
        {
            m_Recent.Add(wl.Name);
            if (m_Recent.Count > CommonTypes.Preferences.Instance.RecentWatchlistCount )
                m_Recent.RemoveAt(0);
        }
        /// <summary>
        /// Favorite adds only the name, ignoring duplicates; Personal goes through
        /// AddPersonalWatchlist so its pseudo symbol is created; any other group adds the list
        /// directly.
        /// </summary>
        public void AddToGroup(WatchListGrop group, WatchList wl)
        {            
            if (group == WatchListGrop.Favorite)
            {
                // dont add same wl
                foreach (string s in m_Favorite)
                    if (s == wl.Name)
                        return;
                m_Favorite.Add(wl.Name);
                //Usage Statistics
                UsageStatistics.Stats.Instance.IncCounter("WatchlistManage").IncCounter("AddToFavorite");
            }
            else
                if (group == WatchListGrop.Personal)
                    AddPersonalWatchlist(wl);
                else
                    m_Container.Add(group, wl);
        }
        /// <summary>
        /// The favorite name is removed whatever the group, so a removed list no longer shows under
        /// Favorite.
        /// </summary>
        public void Remove(WatchListGrop group, WatchList wl)
        {
            if (group == WatchListGrop.Personal || group == WatchListGrop.Query)
                UsageStatistics.Stats.Instance.IncCounter("WatchlistManage").IncCounter("Remove");
            if (group == WatchListGrop.Personal)
                RemovoPersonalWatchList(wl);
            else
                m_Container.Remove(group, wl);
            // also remove from Favorite
            if (m_Favorite.Contains(wl.Name))
                m_Favorite.Remove(wl.Name);
        }

        /// <summary>
        /// wlTo takes wlFrom's group; when wlFrom is in no group, GetWatchlistGroup reports System
        /// and wlTo is added there.
        /// </summary>
        public void UpdateWatchlist( WatchList wlFrom, WatchList wlTo )
        {
            WatchListGrop g = GetWatchlistGroup(wlFrom);
            if (g == WatchListGrop.Personal)
                RemovoPersonalWatchList(wlFrom);
            else            
                m_Container.Remove(g, wlFrom);            
            AddToGroup(g, wlTo);
        }

        public bool IsNameExist(string name)
        {          
            foreach (WatchListGrop g in Enum.GetValues(typeof(WatchListGrop)))
            {
                foreach (WatchList wl in m_Container[g])
                    if (wl.Name == name)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Only Personal and Industry lists are checked, and each is cast to StaticWatchList.
        /// </summary>
        public bool IsTickerExist(string ticker)
        {
            foreach (WatchList wl in m_Container[WatchListGrop.Personal])
                if (((StaticWatchList)wl).TickerName == ticker)
                    return true;
            foreach (WatchList wl in m_Container[WatchListGrop.Industry])
                if (((StaticWatchList)wl).TickerName == ticker)
                    return true;            
            return false;
        }
        /// <summary>
        /// Scans every group-and-list pair and compares by reference; a list found in no group is
        /// reported as System.
        /// </summary>
        public WatchListGrop GetWatchlistGroup( WatchList wl )
        {
            foreach (KeyValuePair<WatchListGrop, WatchList> kv in m_Container.KeyValuePairs)
                if (kv.Value == wl)
                    return kv.Key;
            return WatchListGrop.System;
        }

        public WatchList GetMainWatchList()
        {
            return m_MainWl;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers such as WatchListGrid change the marked
        /// names directly.
        /// </summary>
        public IList<string> MarkedSymbolsList
        {
            get {
                return m_SelectedSymbols;
            }
        }
        /// <summary>
        /// For a Personal list the user edits name and ticker; for a Query list the user edits the
        /// query, and wl is replaced by the edited copy through the ref parameter. Returns false
        /// when the user cancels or the list is in another group.
        /// </summary>
        public bool EditWatchList( ref WatchList wl )
        {
            WatchListGrop group = GetWatchlistGroup(wl);
            if (group == WatchListGrop.Personal)
            {
                WatchListNameEditorResult wlr = frmWatchListNameEditor.DoEditWLName( wl.Name, ((StaticWatchList) wl).TickerName, false );                
                if (wlr != null)
                {
                    // The pseudo symbol is made again under the new name or ticker.
                    if (CREATE_PSEUDO)
                        SymbolProvider.Instance.RemoveSymbol(PersonalPseudoName(wl));
                    // The old name is replaced by the new one in the favourites and recents.
                    if (m_Favorite.Contains(wl.Name))
                    {
                        m_Favorite.Remove(wl.Name);
                        // The new name is appended, so a renamed list moves to the end of the
                        // favorites and recents.
                        m_Favorite.Add(wlr.m_Name);
                    }
                    if (m_Recent.Contains(wl.Name))
                    {
                        m_Recent.Remove(wl.Name);
                        m_Recent.Add(wlr.m_Name);
                    }
                    wl.Name = wlr.m_Name;
                    ((StaticWatchList)wl).TickerName = wlr.m_TickerName;
                    // Re-adding through AddPersonalWatchlist makes the pseudo symbol again under
                    // the new name or ticker.
                    AddPersonalWatchlist(wl);
                    // save on change persnonalLists
                    Save();
                    return true;
                }
            }
            if (group == WatchListGrop.Query)
            {
                QueryWatchList qwl = WatchLists.Query.frmQueryWatchListEditor.DoEditQuery((QueryWatchList)wl,false);
                if (qwl != null)
                {
                    // The edited query replaces the old list in its group before saving, so the
                    // file holds the new version.
                    UpdateWatchlist(wl, qwl);                    
                    // save on change persnonalLists
                    Save();
                    wl = qwl;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null prototype starts an empty query; when the editor is cancelled it returns null,
        /// nothing is added and nothing is saved.
        /// </summary>
        public QueryWatchList NewQueryWatchlist(QueryWatchList proto)
        {
            if (proto == null)
                proto = new QueryWatchList();            
            QueryWatchList qwl = WatchLists.Query.frmQueryWatchListEditor.DoEditQuery(proto,true);
            if (qwl != null)
            {
                Instance.AddToGroup(WatchListGrop.Query, qwl);
                Save();
                return qwl;
            }
            else
                return qwl;
        }
        /// <summary>
        /// The list is added before being filled from the marked symbols, so the pseudo symbol
        /// exists when FillPersonalWithMarked refreshes it.
        /// </summary>
        public WatchList NewParsonalWatchList(bool isfillWithMarked)
        {            
            WatchListNameEditorResult wlr = frmWatchListNameEditor.DoEditWLName("", "", isfillWithMarked);
            if (wlr != null)
            {
                StaticWatchList sw = new StaticWatchList();
                sw.Name = wlr.m_Name;
                sw.TickerName = wlr.m_TickerName;
                AddToGroup(WatchListGrop.Personal, sw);
                if( isfillWithMarked && wlr.m_IsFill )
                    FillPersonalWithMarked(sw);
                // save on change persnonalLists
                Save();
                return sw;
            }
            else
                return null;
        }
        /// <summary>
        /// Only the Query and Personal groups can get new lists; any other group returns null
        /// without showing an editor.
        /// </summary>
        public WatchList NewWatchList(WatchListGrop group)
        {          
            if (group == WatchListGrop.Query)
            {
                return NewQueryWatchlist(null);                                
            }
            else if (group == WatchListGrop.Personal)
            {
                return NewParsonalWatchList(true);                                
            }
            else
                return null;            
        }
        /// <summary>
        /// Marked names the provider cannot resolve are skipped; the pseudo symbol is then
        /// refreshed with the new contents.
        /// </summary>
        public void FillPersonalWithMarked( StaticWatchList sw )
        {
            foreach (string ss in Instance.MarkedSymbolsList)
            {
                ISymbol symbol = SymbolProvider.Instance.GetSymbol(ss);
                if (symbol != null)
                    sw.Symbols.Add(symbol);
            }
            UpdatePseudo(sw);
        }
        public void UpdatePseudo(StaticWatchList wl)
        {
            if (WatchListContainer.CREATE_PSEUDO)
            {                
                SymbolProvider p = SymbolProvider.Instance;
                // Only the pseudo symbol found under the list's pseudo name is refreshed. If
                // there is none, nothing happens.
                PseudoSymbol s = p.GetSymbol(PersonalPseudoName(wl)) as PseudoSymbol;
                if (s != null)
                {
                    List<Symbol> l = new List<Symbol>();
                    // Each list entry is cast to Symbol by the foreach, so every entry of a
                    // personal list is expected to be a concrete Symbol.
                    foreach (Symbol sym in wl.Symbols)
                        l.Add(sym);
                    s.RefreshList(l);
                }
            }
        }

        #region Properties
        /// <summary>
        /// Returns the first list enumerated in the System group; after CreateSystemLists this is
        /// All Symbols when any non-pseudo symbol exists.
        /// </summary>
        public WatchList Default
        {
            get
            {
                IEnumerator<WatchList> w = m_Container[WatchListGrop.System].GetEnumerator();
                w.MoveNext( );
                return w.Current;
            }
        }
        #endregion

        #region IReadWritable Members
        ReadWriteHelper m_RW = null;
        /// <summary>
        /// Created on first use and then reused for the life of the container.
        /// </summary>
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(this);
                return m_RW;
            }
        }
        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }
        /// <summary>
        /// Reads in the same order Write writes: group count, then for each group its enum value,
        /// list count and lists, then marked names, the main list reference, favorites and recents.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            WatchListReadWriter WatchListReader = WatchListReadWriter.Instance;
            // Clearing first means a reload replaces the container's groups instead of adding to
            // them.
            m_Container.Clear();
            int groups = rw.ReadInt("NumberOfGroups");
            // first read groups
            for (int g = 0; g < groups; g++)
            {
                WatchListGrop group = (WatchListGrop)rw.ReadEnum("Group#" + g );
                // alwasy read first to align to the object's end
                int cnt = rw.ReadInt("WatchListsInGroup");
                for (int wl = 0; wl < cnt; wl++)
                {
                    WatchList w = WatchListReader.ReadObject("WatchList#" + wl, rw);
                    m_Container.Add(group, w);
                }
            }
            rw.ReadList("SelectedSymbols", m_SelectedSymbols);            
            // The main list is stored as a reference, which is resolved through this container's
            // CreateObject.
            m_MainWl = rw.ReadByReference<WatchList, WatchListContainer>("MainWatchList", this);
            // System lists are rebuilt after the groups are read but before favorites and recents,
            // so the favorite and recent names read next are not pruned by this call.
            CreateSystemLists();
            rw.ReadList( "m_Favorite" , m_Favorite);
            rw.ReadList("m_Recent", m_Recent);      
        }
        public void Write(ReadWriter rw)
        {
            WatchListReadWriter WatchListReader = WatchListReadWriter.Instance;
            // Only Personal and Query groups are written below; Save removes the Industry and
            // System groups before calling this.
            rw.Write("NumberOfGroups", m_Container.Count);
            int n = 0;
            // Personal watchlists
            foreach (KeyValuePair<WatchListGrop, ICollection<WatchList>> kv in m_Container)
            {
                // n counts only the groups actually written, so the "Group#" keys run from 0
                // without gaps.
                if (kv.Key == WatchListGrop.Personal || kv.Key == WatchListGrop.Query)
                {
                    rw.WriteEnum("Group#" + n, kv.Key);
                    ++n;
                    // always write first to align objects end
                    rw.Write("WatchListsInGroup", kv.Value.Count);
                    int i = 0;
                    foreach (WatchList w in kv.Value)
                    {
                        WatchListReader.WriteObject("WatchList#" + i, w, rw);
                        ++i;
                    }
                }                
            }
            rw.WriteList("SelectedSymbols", m_SelectedSymbols);            
            rw.WriteByReference("MainWatchList", m_MainWl);
            rw.WriteList("m_Favorite", m_Favorite);
            rw.WriteList("m_Recent", m_Recent);
        }
        #endregion

        #region IReadWriteFactory<WatchList> Members
        /// <summary>
        /// Does not construct anything: the id is looked up as a list name among existing groups,
        /// giving null when no list has that name.
        /// </summary>
        public WatchList CreateObject(string id, RW_Version version)
        {
            return GetByName(id);  
        }
        #endregion
    }

    /// <summary>
    /// A grid that draws a red dot on rows whose Name cell is a marked symbol and toggles that mark
    /// with a left click on the row header.
    /// </summary>
    class WatchListGrid : DataGridView
    {
        public void foo()
        {
        }
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            // Rows whose Name cell is not in the marked list are painted normally and get no dot.
            if (WatchListContainer.Instance.MarkedSymbolsList.IndexOf((string)Rows[e.RowIndex].Cells["Name"].Value) < 0)
                return;
            System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.Red );
            System.Drawing.Point pnt = new System.Drawing.Point(e.RowBounds.Left + 10, e.RowBounds.Top + 5);
            // The dot's diameter is the row height less 10, drawn 10 pixels in from the left and 5
            // down; a 22-pixel row gets a 12-pixel dot.
            e.Graphics.FillEllipse(b, pnt.X, pnt.Y, e.RowBounds.Height - 10, e.RowBounds.Height - 10);
        }
        protected override void OnRowHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnRowHeaderMouseClick(e);
            // The clicked row's cell in the current column is selected, so a current cell must
            // exist.
            this[CurrentCell.ColumnIndex, e.RowIndex].Selected = true;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A left click adds the row's name when it is absent and removes it when present.
                int rv = WatchListContainer.Instance.MarkedSymbolsList.IndexOf((string)Rows[e.RowIndex].Cells["Name"].Value);
                if (rv < 0)
                    WatchListContainer.Instance.MarkedSymbolsList.Add((string)Rows[e.RowIndex].Cells["Name"].Value);
                else
                    WatchListContainer.Instance.MarkedSymbolsList.RemoveAt(rv);
                //Usage Statistics
                UsageStatistics.Stats.Instance.IncCounter("WatchlistsView").IncCounter("Mark");
            }
            // The whole grid is repainted so the dot appears or disappears at once.
            this.Invalidate();
        }
        /**
         * Disable base handling of mousedown on drag-selected rows
         */  
        public event DataGridViewCellMouseEventHandler DragMouseDown;   
        /// <summary>
        /// A plain click on an already selected row raises DragMouseDown instead of the base
        /// handling, so a multi-row selection survives for a drag; header clicks, Shift or Ctrl
        /// clicks and clicks on unselected rows get the normal behaviour.
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0
                || (ModifierKeys & Keys.Shift) == Keys.Shift
                || (ModifierKeys & Keys.Control) == Keys.Control
                || !SelectedRows.Contains(Rows[e.RowIndex]))
            {
                base.OnCellMouseDown(e);
            }
            else
            {
                // Fire drag event
                if (DragMouseDown != null)
                    DragMouseDown(this, e);
            }
        }
    }
}
