/*
 * Filters symbols by whether a field's value is one of a set of strings, with IsNot as the
 * negation flag. The set in m_List drives three outputs: IsValid tests one value against it,
 * ToString renders it as a short label, and GetRowFilterString turns it into an IN or NOT IN
 * row-filter clause. GetEditor offers every distinct value the field has across the known symbols.
 * IsNot and the list are persisted under the keys "isNot" and "list".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlveNia.Symbols;
using ReadWriteLib;
using AlveNia.Symbols.UI;

namespace AlveNia.WatchLists.Query
{
    [Serializable]
    public class OneOfCondition : ConditionChecker, ICloneable, IReadWritable
    {
        private bool m_IsNot;
        private List<string> m_List = new List<String>();

        public OneOfCondition()
        {
        }

        public OneOfCondition(List<string> list)
        {
            m_List = list;
        }

        /// <summary>
        /// Collects each distinct value of the field across all symbols; the SortedList keys keep
        /// them unique and sorted, and its null values are unused.
        /// </summary>
        public override Control GetEditor(WLField field)
        {
            SortedList<string, object> list = new SortedList<string, object>();
            foreach (ISymbol sym in SymbolProvider.Instance.Symbols)
                if (!list.ContainsKey(sym.Properties[field.ToString()].ToString()))
                    list.Add(sym.Properties[field.ToString()].ToString(), null);
            return new OneOfConditionEditor(this, list.Keys);
        }

        /// <summary>
        /// Example: with IsNot true and list [A, B] the result is " NOT:A,B". An empty list gives
        /// just ":", because the trailing comma is trimmed only when something was appended.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            if (IsNot)
                result = " NOT:";
            else
                result = ":";
            foreach (string s in m_List)
            {
                result += s + ",";
            }
            if (result[result.Length - 1] == ',')
                return result.Substring(0, result.Length - 1);
            else
                return result;
        }

        /// <summary>
        /// Uses plain string equality; IsNot is not consulted here.
        /// </summary>
        public override bool IsValid(object o)
        {
            foreach (string s in m_List)
                if (s == (string)o) return true;
            return false;
        }

        public override string GetRowFilterString(string fieldName)
        {
            // An empty set yields an empty string rather than an empty IN () clause.
            if (m_List.Count == 0) return string.Empty;
            string query = string.Empty;
            if(IsNot)
                query = "[" + fieldName + "] NOT IN (";
            else
                query = "[" + fieldName + "] IN (";
            bool first = true;
            string addValue;
            foreach (string s in m_List)
            {
                addValue = "";
                // For the Leader field, each stored enum member name is swapped for
                // EnumTools.GetName of the matching member. With no match the value stays empty,
                // and '' is written.
                if (fieldName == "Leader")
                {
                    foreach (Leader val in Enum.GetValues(typeof(Leader)))
                        if (val.ToString() == s) addValue = EnumTools.GetName(val);
                }
                else
                    addValue = s;
                // Single quotes are doubled for the filter syntax; for example, list [A, O'Neil]
                // on field Sector gives [Sector] IN ('A','O''Neil').
                addValue = addValue.Replace("'", "''");
                if (first)
                {
                    query += "'"+ addValue + "'";
                    first = false;
                }
                else
                    query += ",'"+ addValue + "'";
            }
            query += ")";
            return query;
        }

        #region IReadWritable Members

        public List<string> List
        {
            get { return m_List; }
            set { m_List = value; }
        }

        public bool IsNot
        {
            get { return m_IsNot; }
            set { m_IsNot = value; }
        }



        #endregion

        #region ICloneable Members

        public object Clone()
        {
            OneOfCondition newCondition = (OneOfCondition)this.MemberwiseClone();
            // Clearing the copied helper makes the clone build its own, bound to its own Write and
            // Read_v1. MemberwiseClone still leaves both objects sharing the same m_List instance.
            newCondition.m_RW = null;
            return newCondition;
        }

        #endregion

        #region IReadWritable Members

        public override RW_Version RW_Version
        {
            get
            {
                return new RW_Version(1);
            }
        }

        ReadWriteHelper m_RW = null;
        public override ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(Write, Read_v1);
                }
                return m_RW;
            }
        }



        /// <summary>
        /// Reads the same keys Write uses; this is the reader for version 1, the version RW_Version
        /// reports.
        /// </summary>
        public override void Read_v1(ReadWriter rw)
        {
            rw.Read("isNot", ref m_IsNot);
            rw.ReadList<string>("list", m_List);
        }

        public override void Write(ReadWriter rw)
        {
            rw.Write("isNot", m_IsNot);
            rw.WriteList<string>("list", m_List);
        }

        #endregion
    }
}
