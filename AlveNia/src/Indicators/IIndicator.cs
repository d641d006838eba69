/*
 * Defines the abstract base that every indicator derives from. Subclasses supply default
 * parameters, input count, thresholds and group, and override the four-argument CalculateValue.
 * The base looks up display text from IndDescriptor resources by runtime type name and funnels the
 * convenience CalculateValue overloads down to that override. The same name also serves as the
 * by-reference serialization key, and the thresholds drive the default colouring.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;

using AlveNia.CommonTypes;
using AlveNia.Indicators;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;
using AlveNia.Symbols.UI;
using ReadWriteLib;

namespace AlveNia.Indicators {
	[TypeConverter(typeof(IndicatorConverter)),Editor(typeof(IndicatorEditor), typeof(UITypeEditor))]
	public abstract class IIndicator:IReadWriteByReference<IndicatorDictionary> {
		public abstract FormalParameters DefaultFormalParameters { get;}
		public abstract int GetInputsCount();
		public abstract double[] Thresholes { get;}
		public abstract string GroupName { get;}

		public override string ToString() {
			return Name;
		}

		/// <summary>
		/// The resource key is the concrete type's name, so renaming a subclass needs a matching
		/// resource entry; the result also becomes StringID.
		/// </summary>
		public virtual string Name {
			get { return IndDescriptor.ResourceManager.GetString(this.GetType().Name); }	
        }

		public virtual string Description {
			get { return IndDescriptor.ResourceManager.GetString(this.GetType().Name + "Descr"); }
		}

        /// <summary>
        /// The Price check compares against the resource-derived Name, so it depends on that
        /// resource text.
        /// </summary>
        public bool IsCompatibleWithBarSeries {
			get { return this.GroupName == IndDescriptor.MovAvgGroup || this.Name=="Price"; }
		}

		public virtual TimeSeries CalculateValue(SymbolStatInfo info, BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters) {
			return CalculateValue(symbols, begin, end, parameters);
		}

        /// <summary>
        /// Returns null unless overridden; the SymbolStatInfo overload forwards here unless it too
        /// is overridden.
        /// </summary>
        public virtual TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters) {
			return null;
		}

		public TimeSeries CalculateValue(BarSeriesProxy[] symbols, FormalParameters parameters) {
			return CalculateValue(null ,symbols, parameters);
        }

		/// <summary>
		/// Returns an empty series if there are no inputs or any input has no bars; otherwise the
		/// range runs from the first to the last bar of the first series.
		/// </summary>
		public TimeSeries CalculateValue(SymbolStatInfo info, BarSeriesProxy[] symbols, FormalParameters parameters) {
			if (symbols.Length == 0)
				return new TimeSeries();
			foreach (BarSeriesProxy symbol in symbols) {
				if (symbol.Count == 0)
					return new TimeSeries();
            }
			return CalculateValue(info, symbols, symbols[0][0].DateTime, symbols[0][symbols[0].Count - 1].DateTime, parameters);
		}

		public string GetSignatureString(FormalParameters par) {
			return ToString()+"("+par.ToString()+")";
		}

		/// <summary>
		/// Three times Period when present, e.g. Period 10 gives 30; the cast requires Period to be
		/// stored as an int.
		/// </summary>
		public virtual int GetCoutToCalculate(FormalParameters par) {
			if (par.ContainsKey("Period"))				
				return ((int)par["Period"]) * 3;
			else
				return 1;
		}

		/// <summary>
		/// One threshold gives two poles split at it, and two give three poles; any other length
		/// keeps the default type.
		/// </summary>
		public virtual Lamps.ColorPresenterParams GetDefaultColorParameters() {
			Lamps.ColorPresenterParams par = new Lamps.ColorPresenterParams();
			if (this.Thresholes == null)
				par.Type = Lamps.ColorPresenterParams.ColorPresentType.OnePole;
			else if (this.Thresholes.Length == 1) {
				par.Type = Lamps.ColorPresenterParams.ColorPresentType.TwoPole;
				par.G0 = this.Thresholes[0];
			} else if (this.Thresholes.Length == 2) {
				par.Type = Lamps.ColorPresenterParams.ColorPresentType.ThreePole;
				par.SetG1G2(this.Thresholes[0], this.Thresholes[1]);
			}
			return par;
		}


        #region IReadWriteByReference<IndicatorDictionary> Members

        public string StringID {
			get { return this.Name; }
        }

		public RW_Version RW_Version {
			get { return new RW_Version(1); }
        }

		public IndicatorDictionary Factory {
			get { return IndicatorDictionary.Instance; }
        }

        #endregion
    }
}
