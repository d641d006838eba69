/*
 * Defines a watch list whose rows are the parent list's symbols, filtered by a set of query
 * conditions. The parent is kept only as a name and is resolved on each access. Every read of
 * Table rebuilds the table, adds a column per condition and joins the conditions' row filters with
 * AND. Clone deep-copies the conditions. Saving writes format version 2, and the helper reads both
 * version 1 data, where the parent was stored as an object, and version 2 data, where it is a
 * plain name.
 */
using AlveNia.WatchLists.Query;

namespace AlveNia.WatchLists
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using ReadWriteLib;


    [Serializable]
    public class QueryWatchList : WatchList, ICloneable, IReadWritable
    {
        public QueryWatchList()
            : base()
        {
        }

        private IList<QueryCondition> m_QueryConditions = new List<QueryCondition>();
        public IList<QueryCondition> Conditions
        {
            get
            {
                return m_QueryConditions;
            }
            set
            {
                m_QueryConditions = value;
            }
        }

        /// <summary>
        /// Name of the parent list; when no list has this name the getter falls back to the main
        /// list, and a null name yields no parent.
        /// </summary>
        string m_Parent = "All Symbols";

        public WatchList Parent
        {
            get
            {
                if (m_Parent == null) return null;

                var found = WatchListContainer.Instance.GetByName(m_Parent);
                if (found != null) return found;

                return WatchListContainer.Instance.GetMainWatchList();

            }
            set
            {
                // Only the name is stored, so the getter looks the list up again on each access.
                m_Parent = value.Name;
            }
        }

        /// <summary>
        /// Table
        /// </summary>
        public override RealTimeTable Table
        {

            get
            {  // re-load table with given columns and rows only

                // A new table is built on every access from the parent's symbols; the cast throws
                // unless the parent resolves to a StaticWatchList.
                m_DataTable = new RealTimeTable(((StaticWatchList)Parent).Symbols);

                bool firstTime = true;
                string rowFilterString = "";

                foreach (QueryCondition condition in Conditions)
                {
                    m_DataTable.AddColumn(condition.Field);

                    // A condition whose column cannot be found after AddColumn adds nothing to the
                    // filter.
                    DataColumn column = m_DataTable.Columns[condition.Field.ToString()];

                    if (column != null)
                    {
                        string tmp = condition.GetRowFilterString();
                        if (tmp != "")
                        {
                            // Each non-empty filter is wrapped in parentheses and joined with AND,
                            // so two conditions give "(a) AND (b)"; with none, the filter stays
                            // empty and every row shows.
                            if (!firstTime)
                                rowFilterString += " AND ";
                            rowFilterString += "(" + tmp + ")";
                            firstTime = false;
                        }
                    }
                }

                m_DataTable.DefaultView.RowFilter = rowFilterString;

                return m_DataTable;
            }
        }
        #region ICloneable Members

        public new object Clone()
        {
            QueryWatchList ret = (QueryWatchList)MemberwiseClone();

            // A fresh list of cloned conditions keeps edits on the clone from reaching the
            // original's conditions.
            ret.m_QueryConditions = new List<QueryCondition>();
            foreach (QueryCondition condition in m_QueryConditions)
                ret.m_QueryConditions.Add((QueryCondition)condition.Clone());

            // Cleared so the clone builds a helper whose delegates target the clone, not the
            // original.
            ret.m_RW = null;
            return ret;
        }

        #endregion

        /// IReadWritable implementation

        #region IReadWritable Members
        private ReadWriteHelper m_RW = null;
        public override ReadWriteHelper RW_Helper
        {

            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(new WriteDelegate(Write),
                                                        new ReadDelegate(Read_v1));
                    // Read_v1 is passed to the constructor and Read_v2 is registered for version
                    // 2, the version that RW_Version reports and Write produces.
                    m_RW.SetReadMethod(new RW_Version(2), new ReadDelegate(Read_v2));

                }
                return m_RW;

            }
        }
        
        public override RW_Version RW_Version
        {
            get { return new RW_Version(2); }
        }
        

        public void Read_v1(ReadWriter rw)
        {
            // The base list's own version is read first, and its fields are loaded through the
            // base helper before this class's fields.
            RW_Version rwVer = rw.ReadVersion();
            base.RW_Helper.Read(rw, rwVer);

            List<QueryCondition> condList = m_QueryConditions as List<QueryCondition>;
            rw.ReadListRW<QueryCondition>("QueryConditions", condList);

            // Version 1 stored the parent as a whole object; assigning it through the Parent
            // setter keeps only its name.
            var tmpObj = WatchListReadWriter.Instance.ReadObject("ParentWL", rw);
            Parent = tmpObj;

        }

        public void Read_v2(ReadWriter rw)
        {
            RW_Version rwVer = rw.ReadVersion();
            base.RW_Helper.Read(rw, rwVer);

            List<QueryCondition> condList = m_QueryConditions as List<QueryCondition>;
            rw.ReadListRW<QueryCondition>("QueryConditions", condList);

            // Version 2 stores just the name, which is assigned directly without a lookup.
            Object tmpObj = rw.ReadString("ParentWL");
            m_Parent = tmpObj as String;

        }

        public void Write(ReadWriter rw)
        {
            // The order here (base version, base fields, conditions, parent name) is the order
            // Read_v2 reads.
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);
            rw.WriteListRW<QueryCondition>("QueryConditions", m_QueryConditions as List<QueryCondition>);

            rw.Write("ParentWL", m_Parent);
        }

        #endregion

    }
}
