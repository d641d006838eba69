/*
 * Describes one numeric condition on a watch-list field: a value is greater than or less than
 * Down, or lies between or beyond Down and Up. IsValid tests a single boxed double in memory.
 * GetRowFilterString turns the same condition into a DataView row filter expression, and ToString
 * gives a readable label. The static constructor builds one shared number format, so every filter
 * string writes limits with '.' decimals and no group separators. Write and Read_v1 store the type
 * and limits under named keys, and Clone clears the cached read/write helper.
 */
using System;

namespace AlveNia.WatchLists.Query
{
	using System;
	using System.Windows.Forms;
	using System.Threading;
	using System.Globalization;



	[Serializable]
	public class BetweenCondition : ConditionChecker, ICloneable
	{
		/// <summary>
		/// Number format used for the limits in filter expressions, shared by all instances and
		/// independent of the thread's culture settings.
		/// </summary>
		private static NumberFormatInfo m_DoubleNumberFormatInfo;
		
		static BetweenCondition()
		{
			
			string CurrentCulture = Thread.CurrentThread.CurrentCulture.Name;
			
			// The false argument ignores user overrides, and a newly created CultureInfo is
			// writable, so the separators below can change without touching the thread's culture.
			CultureInfo tempCulture = new CultureInfo(CurrentCulture, false);
			
			m_DoubleNumberFormatInfo = tempCulture.NumberFormat;
			m_DoubleNumberFormatInfo.NumberGroupSeparator = string.Empty;
			// With these settings 1234.5 is written as "1234.5" even under a culture that uses a
			// comma as its decimal separator.
			m_DoubleNumberFormatInfo.NumberDecimalSeparator = ".";
		}
		
		/// <summary>
		/// Greater and Less use only Down; Up matters only for Between and Beyond.
		/// </summary>
		private double m_Down = 1;
		private double m_Up = 2;
		private ConditionType m_Type = ConditionType.Greater;
		
		public BetweenCondition()
		{
		}
		
		public BetweenCondition(ConditionType type, double down, double up)
		{
			m_Type = type;
			m_Down = down;
			m_Up = up;
		}
		
		public double Down
		{
			get
			{
				return m_Down;
			}
			set
			{
				m_Down = value;
			}
		}
		
		public double Up
		{
			get
			{
				return m_Up;
			}
			set
			{
				m_Up = value;
			}
		}
		
		public ConditionType Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}
		
		public enum ConditionType
		{
			Greater,
			Less,
			Between,
			Beyond
		}

		public override System.Windows.Forms.Control GetEditor(WatchLists.WLField list)
		{
			return new BetweenConditionEditor(this);
		}

		public override string ToString()
		{
			// double.MinValue and double.MaxValue act as open limits: they are shown as "Min" and
			// "Max" here and left out of the row filter.
			string downS = (m_Down == double.MinValue) ? "Min" : m_Down.ToString();
			
			string upS = (m_Up == double.MaxValue) ? "Max" : m_Up.ToString();

			switch (Type)
			{
				case ConditionType.Between:
					return "Between " + downS + " and " + upS;
				case ConditionType.Beyond:
					return "Beyond " + downS + " and " + upS;
				case ConditionType.Greater:
					return "Greater than " + downS;
				case ConditionType.Less:
					// Less compares against Down, as Greater does, so its label shows downS.
					return "Less than " + downS ;
				default:
					return "";
			}
		}

		/// <summary>
		/// Tests o against the limits according to Type; o must be a boxed double
		/// or the cast throws.
		/// </summary>
		public override bool IsValid(object o)
		{
			// Between is not a case in the switch and falls through to the test after it.
			double v = (double)o;
			switch (Type)
			{
				case ConditionType.Greater:
					return v > m_Down;
				case ConditionType.Less:
					return v < m_Down;
				case ConditionType.Beyond:
					return v <= m_Down || v >= m_Up;
			}
			// Between excludes both limits here: with Down 1 and Up 2, the values 1 and 2 fail and
			// 1.5 passes, while Beyond above includes the limits.
			if (v < m_Up && v > m_Down)
				return true;
			return false;
		}

		public override string GetRowFilterString(string fieldName)
		{
			string res = "";
			switch (Type)
			{
				case ConditionType.Between:
					// An open limit is skipped and leaves a one-sided test; with Down at MinValue
					// and Up 2, only the "<=2" part is emitted.
					if (m_Down != double.MinValue)
						res += "Convert([" + fieldName + "], 'System.Double')>=" + m_Down.ToString("R",m_DoubleNumberFormatInfo);

					if (m_Up != double.MaxValue)
					{
						// AND is added only when both limits were emitted.
						if (res.Length > 0)
							res = res + " AND ";
						res += "Convert([" + fieldName + "], 'System.Double')<=" + m_Up.ToString("R", m_DoubleNumberFormatInfo);
					}
					break;
				case ConditionType.Beyond:
					if (m_Down != double.MinValue)
						res += "Convert([" + fieldName + "], 'System.Double')<=" + m_Down.ToString("R", m_DoubleNumberFormatInfo);
					if (m_Up != double.MaxValue)
					{
						if (res.Length > 0)
							res = res + " OR ";
						res += "Convert([" + fieldName + "], 'System.Double')>=" + m_Up.ToString("R", m_DoubleNumberFormatInfo);
					}
					break;
				case ConditionType.Greater:
					// "R" keeps every decimal of the limit for the filter
					// comparison.
					res += "Convert([" + fieldName + "], 'System.Double') >" + m_Down.ToString("R", m_DoubleNumberFormatInfo) + "";
					break;
				case ConditionType.Less:
					res += "Convert([" + fieldName + "], 'System.Double')<" + m_Down.ToString("R", m_DoubleNumberFormatInfo) + "";
					break;
			}

			// The range bounds are always appended, so even an empty condition yields a filter;
			// Greater with Down 5 on field X gives "(Convert([X], 'System.Double') >5) AND
			// Convert([X],'System.Double')>-10000000000000000 AND
			// Convert([X],'System.Double')<10000000000000000".
			if (res.Length > 0)
				res = "(" + res + ") AND ";
			res += "Convert([" + fieldName + "],'System.Double')>-10000000000000000";
			res += " AND Convert([" + fieldName + "],'System.Double')<10000000000000000";
			return res;
		}

		public override ReadWriteLib.RW_Version RW_Version
		{
			get { return new ReadWriteLib.RW_Version(1); }
		}

		private ReadWriteLib.ReadWriteHelper m_RW = null;
		public override ReadWriteLib.ReadWriteHelper RW_Helper
		{
			get
			{
				// Created lazily, with delegates bound to this instance's Write and Read_v1.
				if (m_RW == null)
				{
					m_RW = new ReadWriteLib.ReadWriteHelper(new ReadWriteLib.WriteDelegate(Write),
														new ReadWriteLib.ReadDelegate(Read_v1));
				}

				return m_RW;
			}
		}

		/// <summary>
		/// Reads the keys that Write stores; a change on one side needs the same change on the
		/// other.
		/// </summary>
		public override void Read_v1(ReadWriteLib.ReadWriter rw)
		{
			m_Type = (ConditionType)rw.ReadEnum("type");

			rw.Read("up", ref m_Up);
			rw.Read("down", ref m_Down);
		}

		public override void Write(ReadWriteLib.ReadWriter rw)
		{
			rw.WriteEnum("type", this.m_Type);
			
			rw.Write("up", m_Up);
			rw.Write("down", m_Down);
		}

		#region ICloneable Members

		public object Clone()
		{
			BetweenCondition tmp = (BetweenCondition)this.MemberwiseClone();
			// MemberwiseClone copies m_RW, whose delegates still target the original; clearing it
			// makes the clone build its own helper.
			tmp.m_RW = null;
			return tmp;
		}

		#endregion
	}

}
