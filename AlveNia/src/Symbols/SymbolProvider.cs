/*
 * Keeps the application's single registry of symbols, keyed by name, and persists it to a binary
 * cache file. The Instance getter loads the registry from that file, or starts empty if loading
 * fails, and then applies per-symbol weights from a text file; closing the main form saves it
 * again along with each symbol's cache data. Adding, renaming and removing keep the sorted list
 * and the autocomplete names in step and raise SymbolAdded or SymbolRemoved, which the static
 * freeze flag can suppress. Bar-series subscriptions go to the price updater, and cached bars
 * reach the subscriber on the UI thread through a thread-pool work item.
 */
using System;
using System.Collections.Generic;
using ReadWriteLib;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using AlveNia.CommonTypes;
using AlveNia.Symbols.RTEngineStuff;


using AlveNia.Symbols.Data;

namespace AlveNia.Symbols
{
	public class SymbolProvider : IReadWriteFactory<ISymbol>, IReadWritable
	{
		public event SymbolEventHandler SymbolAdded;
		public event SymbolEventHandler SymbolRemoved;

        #region Singleton
        private static SymbolProvider m_Instance = null;
        
        private static string m_SymbolProviderBinaryFile = Folders.SymbolsCache + @"\Symbols.dat";
		/// <summary>
		/// Set by FreezeEvents and cleared by ResumeEvents; while set, RemoveSymbol and
		/// FireSymbolAddedEvent raise nothing, but SymbolModified is still raised.
		/// </summary>
		private static bool m_Freeze = false;

		public static SymbolProvider Instance
		{
			get
			{
                // The first access deserializes the registry from the cache file, and any
                // exception while reading leaves a new empty provider instead. Weights are applied
                // in both cases, after the symbols exist, so that ReadWConfig's lookups by name
                // can succeed.
                if (m_Instance == null)
                {
                    BinaryFileReadWriter rw = null;
                    try
                    {
                        rw = new BinaryFileReadWriter(m_SymbolProviderBinaryFile);
                        rw.StartReading();
                        rw.Read<SymbolProvider>("SymbolProvider", ref m_Instance);
                    }
                    catch (Exception)
                    {
                        m_Instance = new SymbolProvider();
                    }
                    finally
                    {
                        if (rw != null) rw.EndReading();
                    }
                    m_Instance.ReadWConfig();
                }
                return m_Instance;
			}
		}


		public static void FreezeEvents()
		{
			m_Freeze = true;
		}
		public static void ResumeEvents()
		{
			m_Freeze = false;
		}

        #endregion

        
		/// <summary>
		/// Starts at -1, so the first symbol gets ID 0. It is persisted, so IDs keep rising across
		/// sessions, and pseudo symbols advance it too even though they are not saved.
		/// </summary>
		private int m_LastSymbolID = -1;

        /// <summary>
        /// Each key must equal its symbol's Name, because RemoveSymbol and RenameSymbol find
        /// entries by that name; values enumerate in key order.
        /// </summary>
        private SortedList<string, Symbol> m_SymbolList = new SortedList<string, Symbol>();

		/// <summary>
		/// Needs Forms.Main to exist already, because the provider hooks its FormClosed event to
		/// save on exit.
		/// </summary>
		public SymbolProvider()
		{
			Forms.Main.FormClosed += new FormClosedEventHandler(SymbolProvider_FormClosed);
			m_AutoCompleteCollection = new AutoCompleteStringCollection();

            m_UnremovableSymbols = new List<string>();
            m_UnremovableSymbols.AddRange(new string[]
              {
                "IINA.Z", 
                "IIND.Z",
                "IIQA.Z", 
                "IIQD.Z",
                "IIAA.Z", 
                "IIAD.Z",
                "TRIN.Z",
                "NASTRIN.Z", 
                "AMXTRIN.Z",
                "VINA.Z",   
                "VIND.Z",   
                "VIQA.Z",   
                "VIQD.Z",
                "VIAA.Z",   
                "VIAD.Z",
                //Indeces
                "INDU.X",   
                "SPX.XO",   
                "RUI.XO",   
                "COMPX.X",  
                //Security
                "@GLD#", 
                "@BO#",
                //Currency
                "BEURUSD", 
                "TNX.XO", 
                //Market Indeces
                "NIK.X", 
                "DAX.X",    
                "OIX.XO",   
                "GOX.XO", 
                "UKX.XI", 
                "HKHI.X", 
                "CAC.X"
              });
		}

		private void SymbolProvider_FormClosed(object sender, FormClosedEventArgs e)
		{
			OnExit();
		}

		/// <summary>
		/// Save's result is not checked, so each symbol's cache data is written even if the
		/// registry write failed.
		/// </summary>
		public void OnExit()
		{
			Save();
			foreach (Symbol s in Symbols)
				s.SaveCacheData();
		}

		protected IUpdateModule Updater
		{
			get
			{
                if (m_Updater == null)
                    m_Updater = PriceDataUpdater.Instance;
					
				
				return m_Updater;
			}
		}

        /// <summary>
        /// Returns a fresh copy of the values in name order, so callers may add or remove symbols
        /// while looping over it without disturbing the enumeration.
        /// </summary>
        public IList<Symbol> Symbols
		{
			get
			{
				Symbol[] arr = new Symbol[m_SymbolList.Count];
				m_SymbolList.Values.CopyTo(arr, 0);
				return new List<Symbol>(arr);
			}
		}

        List<string> m_UnremovableSymbols = null;

		AutoCompleteStringCollection m_AutoCompleteCollection;
		/// <summary>
		/// Every method here that adds, renames or removes a symbol, and Read_v1, updates this
		/// collection along with m_SymbolList.
		/// </summary>
		public AutoCompleteStringCollection AllSymbolNames
		{
			get { return m_AutoCompleteCollection; }
		}

		/// <summary>
		/// Serializes the provider under the key "SymbolProvider". Any exception makes it return
		/// false instead of propagating, and EndWriting runs either way.
		/// </summary>
		public bool Save()
		{
            bool bOk = false;
            BinaryFileReadWriter rw = null;
            try
            {
               rw = new BinaryFileReadWriter(m_SymbolProviderBinaryFile);
                rw.StartWriting();

                rw.Write("SymbolProvider", this);

                bOk = true;
            }
            catch (Exception)
            {
                bOk = false;
            }
            finally { if (rw != null) rw.EndWriting(); }
            return bOk;
		}



		public event SymbolEventHandler SymbolModified;

		/// <summary>
		/// Returns the registered symbol, or null. For a missing name with lookupIfMissing set, the
		/// user is asked first; only Yes followed by OK from the data manager yields a symbol, the
		/// first looked-up one, and this method does not add it to the list.
		/// </summary>
		public Symbol GetSymbol(string name, bool lookupIfMissing)
		{

			Symbol s = null;
			if (!m_SymbolList.TryGetValue(name, out s) &&
				lookupIfMissing)
			{
				DialogResult dlgRes = MessageBox.Show(string.Format(SymbolDescr.AddMissingSymbol, name),
					"Symbol not found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dlgRes == DialogResult.Yes)
				{
					DialogResult dlgResFromST = CommonTypes.Forms.DataManager.LookupSingle(name);
					
					if (dlgResFromST == DialogResult.OK)
					{
						s = CommonTypes.Forms.DataManager.LookedUpSymbols[0];
					}
				}
			}

			return s;
		}
		public Symbol GetSymbol(string name)
		{
			return GetSymbol(name, false);
		}


		public Symbol NewSymbol(string name)
		{
			return NewSymbol(name, SymbolProperties.Default, DataFeeds.DataFeedPool.Instance.CurrentOnlineDataFeed);
		}
		/// <summary>
		/// A duplicate name throws SymbolsException before an ID is consumed. The new symbol enters
		/// the list and the autocomplete names, but no SymbolAdded event is raised here.
		/// </summary>
		public Symbol NewSymbol(string name, SymbolProperties props, AlveNia.Symbols.DataFeeds.DataFeed dataFeed)
		{

			if (m_SymbolList.ContainsKey(name))
				throw new SymbolsException(string.Format(SymbolDescr.SymbolWithSameNameExsist, name));

			++m_LastSymbolID;
            Symbol newS = new Symbol(name, m_LastSymbolID, props, dataFeed);
			m_SymbolList.Add(name, newS);
			m_AutoCompleteCollection.Add(name);
			return newS;
		}

		/// <summary>
		/// An unknown name gives a null symbol, so the overload below throws ArgumentNullException
		/// rather than returning false.
		/// </summary>
		public bool RemoveSymbol(string symbolName)
		{
			Symbol s = GetSymbol(symbolName);
			return RemoveSymbol(s);
		}

		/// <summary>
		/// Throws for null or an unregistered symbol, and returns false without changes for a
		/// symbol the arbiter marks as special. Otherwise it deletes the symbol's binary file if
		/// present, drops the name from both collections and raises SymbolRemoved unless events are
		/// frozen.
		/// </summary>
		public bool RemoveSymbol(Symbol symbol)
		{
			if (symbol == null)
				throw new System.ArgumentNullException("symbol");

			if (!m_SymbolList.ContainsValue(symbol))
				throw new SymbolsException("Tried to remove symbol which was not found in the SymbolProvider's base");

			if (CanRemoveOrRenameSymbol(symbol))
			{
				if (File.Exists(symbol.BinaryFileName))
					File.Delete(symbol.BinaryFileName);

				m_SymbolList.Remove(symbol.Name);
				m_AutoCompleteCollection.Remove(symbol.Name);
				if (!m_Freeze && SymbolRemoved != null)
				{
					SymbolEventArgs sea = new SymbolEventArgs(symbol);
					SymbolRemoved(sea);
				}				
				return true;
			}
			
			return false;

		}

		public bool IsInBase(string name)
		{
			return m_SymbolList.ContainsKey(name);
		}

		


        /// <summary>
        /// Only the new name is checked for a collision; after the rename the symbol is re-keyed so
        /// that its list key again equals symbol.Name. No event is raised.
        /// </summary>
        public void RenameSymbol(Symbol symbol, string newName)
        {
            if (m_SymbolList.ContainsKey(newName))
                throw new SymbolsException(string.Format(SymbolDescr.SymbolWithSameNameExsist, newName));

            string oldName = symbol.Name;
            symbol.Raname(newName);
            m_SymbolList.Remove(oldName);
            m_SymbolList.Add(newName, symbol);
            m_AutoCompleteCollection.Remove(oldName);
            m_AutoCompleteCollection.Add(newName);
        }

        public bool CanRemoveOrRenameSymbol(Symbol symbol)
        {
            return !SymbolNamesArbiter.Instance.IsSpecialSymbol(symbol);
        }


        /// <summary>
        /// Returns null when the name is taken; otherwise registers a new PseudoSymbol with the
        /// next ID and raises SymbolAdded unless events are frozen.
        /// </summary>
        public Symbol CreatePseudoSymbol(IList<Symbol> symbols,
                                PseudoSymbolCalcMethod method, string name)
        {
            if (!m_SymbolList.ContainsKey(name))
            {
                m_LastSymbolID++;

                PseudoSymbol ns = new PseudoSymbol(symbols, method, name, m_LastSymbolID); ;
                

                #region sectors and industries
                // A sector is copied only when every constituent shares it: sectors Tech and Tech
                // give Tech, while Tech and Energy leave the pseudo symbol's own value. The
                // industry block below follows the same rule.
                if (symbols.Count > 0)
                {
                    string msec = symbols[0].Properties.MarketSector;
                    bool bHomo = true;
                    foreach (Symbol symb in symbols)
                    {
                        ISymbol s = symb;
                        if (s.Properties.MarketSector != msec)
                        {
                            bHomo = false;
                            break;
                        }
                    }
                    if (bHomo)
                        ns.Properties.MarketSector = msec;
                }

                if (symbols.Count > 0)
                {
                    string ind = symbols[0].Properties.Industry;
                    bool bHomo = true;
                    foreach (Symbol symb in symbols)
                    {
                        ISymbol s = symb;
                        if (s.Properties.Industry != ind)
                        {
                            bHomo = false;
                            break;
                        }
                    }
                    if (bHomo)
                        ns.Properties.Industry = ind;
                }
                #endregion

                // An empty value, including one copied from constituents that all have an empty
                // value, becomes the composite index label.
                if (ns.Properties.Industry == "")
                    ns.Properties.Industry = SymbolDescr.CompositeIndex;
                if (ns.Properties.MarketSector == "")
                    ns.Properties.MarketSector = SymbolDescr.CompositeIndex;
                
                ns.Properties.Description = SymbolDescr.CompositeIndex;
   
                
                m_SymbolList.Add(ns.Name, ns);
                m_AutoCompleteCollection.Add(name);
                FireSymbolAddedEvent(ns);

                return ns;
            }
            return null;
           
        }


        public long RegisterSubscriber(BarSeriesInfo bsInfo, BarsArrived callback)
        {
            return RegisterSubscriber(bsInfo, callback, true);
        }

        /// <summary>
        /// Throws if the price range cannot be subscribed to. The info is cloned so later changes
        /// by the caller reach neither the updater nor the queued send. When cached data can be
        /// served now, a pool thread builds it and delivers it through the callback. Daily series
        /// also go through UpdateSymbol, which adds a one-shot subscriber when the updater reports
        /// them out of date.
        /// </summary>
        public long RegisterSubscriber(BarSeriesInfo bsInfo, BarsArrived callback, bool bExactRequest)
        {
            if (!bsInfo.PriceRange.IsSubscribtionSupported)
                throw new InvalidOperationException("Subscribtion is not supported for provided price range");

            BarSeriesInfo subscriberInfo = (BarSeriesInfo)bsInfo.Clone();
            long nHandle = Updater.AddSubscriber(subscriberInfo, callback, bExactRequest);

            if (IsImmediateDataSendNeeded(bsInfo))
            {
                BSRequest request = new BSRequest(nHandle, subscriberInfo, callback);
                ThreadPool.QueueUserWorkItem(this.SendCachedDataAsync, request);
            }
            

            if (bsInfo.PeriodicityType == PriceDataPeriodicityType.Daily)
            {
                UpdateSymbol(bsInfo.SymbolRef);
            }

            return nHandle;
        }

        /// <summary>
        /// Offline mode, or a feed that is not an OnlineDataFeed, returns true at once; only an
        /// online feed in online mode depends on whether the updater already holds current data.
        /// </summary>
        private bool IsImmediateDataSendNeeded(BarSeriesInfo bsInfo)
        {
            if (Program.Mode == Program.AppMode.Offline) return true;

            if (!(bsInfo.Symbol.DataFeed is AlveNia.Symbols.DataFeeds.OnlineDataFeed)) return true;

            return Updater.IsUpToDate(bsInfo.SymbolRef, bsInfo.PeriodicityType); 
            
        }

        public void UnRegisterSubscriber(long handle)
        {
            Updater.RemoveSubscriber(handle);
        }

        
        /// <summary>
        /// Bundles the arguments for QueueUserWorkItem, which passes a single object to the work
        /// method.
        /// </summary>
        private class BSRequest
        {
            public long Handle;
            public BarSeriesInfo BSInfo;
            public BarsArrived Callback;

            public BSRequest(long handle, BarSeriesInfo bsInfo,
                    BarsArrived callback)
            {
                Handle = handle;
                BSInfo = bsInfo;
                Callback = callback;
            }

        }

        
        /// <summary>
        /// When InvokeRequired is false, which on a pool thread means the main form has no window
        /// handle yet, the method waits for HandleCreated and requeues itself. Once a handle
        /// exists, it builds the bar proxy from the cache and posts the results to the UI thread
        /// with BeginInvoke. That happens only on success, so a SymbolsException leaves the
        /// subscriber without a callback.
        /// </summary>
        private void SendCachedDataAsync(object objBSRequest)
        {
            //Adding this line  to fix the crash issuing from BeginInvoke was called before the form was shown.
            //After this line is added, AsyncCallback should  be delayed until the form is visible. 
        	
            if (!Forms.Main.InvokeRequired)
            {
                if (Forms.Main.IsDisposed) return;
                int queued = 0;
                EventHandler onHandleCreated = null;
                onHandleCreated = delegate(object sender, EventArgs e)
                {
                    if (Interlocked.Exchange(ref queued, 1) != 0) return;
                    Forms.Main.HandleCreated -= onHandleCreated;
                    ThreadPool.QueueUserWorkItem(this.SendCachedDataAsync, objBSRequest);
                };
                Forms.Main.HandleCreated += onHandleCreated;
                // Covers a handle created between the check and the subscription; the Interlocked
                // flag lets only one of this call and the event requeue the work.
                if (Forms.Main.IsHandleCreated) onHandleCreated(Forms.Main, EventArgs.Empty);
                return;
            }
        	
        	
        	BSRequest request = objBSRequest as BSRequest;

            BarSeriesInfo bsInfo = request.BSInfo;
            BSRequestResults results = new BSRequestResults();
            results.Handle = request.Handle;
            results.Success = false;
            try
            {
                results.Bars = bsInfo.Symbol.CreateBarProxy(bsInfo);
                results.Success = true;
            }
            catch (SymbolsException sEx)
            {
                results.Success = false;
                results.ErrorMessage = sEx.Message;
            }
            finally
            {
                if (results.Success)
                    Forms.Main.BeginInvoke(request.Callback, results);
            }
        }

        /// <summary>
        /// Does the same work on the caller's thread, but the callback runs from finally whether or
        /// not the proxy was built, with Success and ErrorMessage telling which.
        /// </summary>
        private void SendCachedDataSync(BSRequest request)
        {
            BarSeriesInfo bsInfo = request.BSInfo;
            BSRequestResults results = new BSRequestResults();
            results.Handle = request.Handle;
            results.Success = false;
            try
            {
                results.Bars = bsInfo.Symbol.CreateBarProxy(bsInfo);
                results.Success = true;
            }
            catch (SymbolsException sEx)
            {
                results.Success = false;
                results.ErrorMessage = sEx.Message;
            }
            finally
            {
                request.Callback(results);
            }
        }



        /// <summary>
        /// Works on a clone, so the caller's info is untouched. If the second CreateBarProxy still
        /// fails, its exception propagates.
        /// </summary>
        public BarSeriesProxy GetBarSeriesFromCache(BarSeriesInfo bsInfo)
        {
            BarSeriesInfo info = (BarSeriesInfo)bsInfo.Clone();
            Symbol symb = (Symbol)info.Symbol;
            try
            {
                return symb.CreateBarProxy(info);
            }
            catch (NoPriceDataException)
            {
                // Bars the cache lacks are asked of the symbol's feed as a chart's main series asks
                // for its own. A file feed has them in the cache when RegisterSubscriber returns,
                // an online feed later; the subscription is only the request, so it is dropped.
                BarSeriesInfo request = (BarSeriesInfo)info.Clone();
                request.RangeType = PriceRange.RangeType.All;
                UnRegisterSubscriber(RegisterSubscriber(request, OnSymbolUpdated, false));
                return symb.CreateBarProxy(info);
            }
        }

        public void UpdateSymbol(Symbol symbol)
        {
            BarSeriesInfo info = BarSeriesInfo.Default;
            info.Symbol = symbol;
            UpdateSymbol(info);
        }

        /// <summary>
        /// OnSymbolUpdated removes this subscriber once bars arrive, so the subscription serves
        /// only to request the update.
        /// </summary>
        public void UpdateSymbol(BarSeriesInfo bsInfo)
        {

            if (!Updater.IsUpToDate(bsInfo.SymbolRef, bsInfo.PeriodicityType))
                RegisterSubscriber(bsInfo, OnSymbolUpdated, false);
        }

        private void OnSymbolUpdated(BSRequestResults results)
        {
            UnRegisterSubscriber(results.Handle);
        }

        public void RefreshSymbol(Symbol s)
        {
            s.Refresh();
        }

        /// <summary>
        /// Does nothing for a null symbol or when no handler is attached. Off the UI thread, the
        /// event is posted to the main form and the method returns at once; on the UI thread,
        /// handlers run synchronously.
        /// </summary>
        public void FireSymbolModifiedEvent(Symbol s)
        {

            if (SymbolModified != null && s != null)
            {
                SymbolEventArgs sea = new SymbolEventArgs(s);
                if (Forms.Main.InvokeRequired)
                {
                    Forms.Main.BeginInvoke(SymbolModified, sea);
                }
                else
                {
                    SymbolModified(sea);
                }
            }
        }

        /// <summary>
        /// Leader is tested as a bit flag, so a symbol flagged for both market sector and industry
        /// appears here and in GetIndustryLeaders.
        /// </summary>
        public List<ISymbol> GetMarketSectorLeaders(string marketSector)
        {
            List<ISymbol> leaders = new List<ISymbol>();
            foreach (ISymbol s in m_SymbolList.Values)
            {
                if (s.Properties.MarketSector == marketSector &&
                    (s.Properties.Leader & Leader.MarketSector) != 0)
                    leaders.Add(s);
            }
            return leaders;
        }

        public List<ISymbol> GetIndustryLeaders(string industry)
        {

            List<ISymbol> leaders = new List<ISymbol>();
            foreach (ISymbol s in m_SymbolList.Values)
            {
                if (s.Properties.Industry == industry && (s.Properties.Leader & Leader.Industry) != 0)
                    leaders.Add(s);
            }
            return leaders;
        }


        /// <summary>
        /// For example, "tech" becomes "%TECH"; the personal form below gives "&amp;TECH".
        /// </summary>
        public string GetSystemPeudoSymbolName(string baseName)
        {
            return string.Format("%{0}", baseName.ToUpper());
        }

        public string GetPersonalPseudoSymbolName(string baseName)
        {
            return string.Format("&{0}", baseName.ToUpper());
        }

        /// <summary>
        /// Removal happens after the collection pass, because removing from m_SymbolList while
        /// enumerating its values would throw. Pseudo symbols the arbiter reports as special stay,
        /// and each removal raises SymbolRemoved unless events are frozen.
        /// </summary>
        public void ClearAllPseudoSymbols()
        {
            List<PseudoSymbol> pSymbs = new List<PseudoSymbol>();

            foreach (ISymbol s in m_SymbolList.Values)
            {
                if (s is PseudoSymbol)
                    pSymbs.Add((PseudoSymbol)s);
            }

            foreach (PseudoSymbol p in pSymbs)
                RemoveSymbol(p);
        }

        /// <summary>
        /// A symbol in sector "Energy" maps to "%ENERGY"; the result is null if no such symbol is
        /// registered.
        /// </summary>
        public ISymbol GetIndexForSymbol(ISymbol s)
        {
            return GetSymbol( GetSystemPeudoSymbolName(s.Properties.MarketSector) );

        }

        

        public void FireSymbolAddedEvent(Symbol symbol)
		{

            if (!m_Freeze && SymbolAdded != null)
			{
				SymbolEventArgs sea = new SymbolEventArgs(symbol);
				SymbolAdded(sea);
			}
		}

        
        /// <summary>
        /// Reads lines like "XYZ 0.25", which sets XYZ's custom index weight property to 0.25.
        /// Lines with fewer than two space-separated parts, unknown names or an unparsable weight
        /// are skipped, and extra parts are ignored. A missing file changes nothing, and parsing
        /// follows the current culture.
        /// </summary>
        private void ReadWConfig()
        {
            string fileName = Folders.DataFolder + @"\W.dat";

            if (!File.Exists(fileName))
                return;

            StreamReader file = null;

            try
            {
                file = new StreamReader(fileName);

                while (!file.EndOfStream)
                {
                    string str = file.ReadLine();
                    string[] range = str.Split(' ');
                    if (range.Length < 2)
                    {
                        continue;
                    }
                    Symbol s = this.GetSymbol(range[0]);
                    if (s == null)
                        continue;

                    double w = double.MinValue;

                    if (!double.TryParse(range[1], out w))
                        continue;

                    s.Properties[Preferences.Instance.CustomIndexWeight] = w;
                }

            }
            finally
            {
                if (file != null) file.Close();
            }
        }
        #region IReadWritable

        /// <summary>
        /// Resolves a serialized reference to an already registered symbol by name, or null.
        /// </summary>
        public ISymbol CreateObject(string id, ReadWriteLib.RW_Version version)
        {
            
            return GetSymbol(id);
        }
        
        protected IUpdateModule m_Updater;

        ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(new WriteDelegate(Write), new ReadDelegate(Read_v1));
                return m_RW;
            }
        }

        public RW_Version RW_Version { get { return new RW_Version(1); } }


        /// <summary>
        /// Reads the keys Symbol0 to SymbolN-1 that Write produces. A duplicate name makes
        /// SortedList.Add throw, which during Instance loading ends in an empty provider.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            m_LastSymbolID = rw.ReadInt("LastSymbolID");
            int count = rw.ReadInt("SymbolsCount");
            for(int i = 0; i < count; ++i)
            {
                Symbol symbol = null;
                rw.Read<Symbol>("Symbol" + i, ref symbol);
                this.m_SymbolList.Add(symbol.Name, symbol);
                m_AutoCompleteCollection.Add(symbol.Name);
            }
        }
        /// <summary>
        /// Null entries and pseudo symbols are left out and the rest are numbered without gaps. For
        /// example, with A, %TECH and B stored, it writes Symbol0 = A, Symbol1 = B and SymbolsCount
        /// = 2.
        /// </summary>
        public void Write(ReadWriter rw)
        {
            rw.Write("LastSymbolID", m_LastSymbolID);
            List<Symbol> symbols = new List<Symbol>();
            foreach (Symbol symb in this.m_SymbolList.Values)
                if (symb != null && !(symb is PseudoSymbol)) symbols.Add(symb);
            rw.Write("SymbolsCount", symbols.Count);
            for (int i = 0; i < symbols.Count; ++i)
                rw.Write("Symbol" + i, symbols[i]);
        }
        #endregion
    }

}
