/*
 * Holds one query condition, a watch list field plus a checker, and turns it into a row filter
 * string, a deep copy or a stored record. The filter is built by the checker, which is given the
 * field's text as the column name. Saving writes the field, then the checker's class as a
 * "ConditionType" string, then the checker itself. Reading follows the same order and rebuilds
 * only BetweenCondition and OneOfCondition, so any other type name reads back as a null condition.
 */
using System;
using ReadWriteLib;

namespace AlveNia.WatchLists.Query
{
    /// <summary>
    /// One condition of a query watch list: a watch list column and the check its values must
    /// pass.
    /// </summary>
    [Serializable]
    public class QueryCondition : ICloneable, IReadWritable
    {
        /// <summary>
        /// The column being tested; its ToString is the column name used in the row filter.
        /// </summary>
        private WLField m_Field;
        /// <summary>
        /// Null until one is assigned; GetRowFilterString, ToString and Write all accept a null
        /// checker.
        /// </summary>
        private ConditionChecker m_Condition;

        public QueryCondition()
        {
        }

        public WLField Field
        {
            get { return m_Field; }
            set { m_Field = value; }
        }

        public ConditionChecker Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        /// <summary>
        /// Row filter for the column named after the field; empty when there is no check.
        /// </summary>
        public string GetRowFilterString()
        {
            // A condition still being set up has no field or no checker yet, so it gives an empty
            // filter instead of calling the checker.
            if (m_Condition == null || m_Field == null)
                return string.Empty;
            return m_Condition.GetRowFilterString(m_Field.ToString());
        }

        public override string ToString()
        {
            // Concatenating null members gives empty text, so a half-built condition still
            // displays without throwing.
            return m_Field + " " + m_Condition;
        }

        public object Clone()
        {
            // MemberwiseClone copies only references; the next lines give the copy its own field
            // and, when the checker supports it, its own checker, so editing the copy leaves this
            // object unchanged. A checker that isn't ICloneable stays shared by both.
            QueryCondition copy = (QueryCondition)MemberwiseClone();
            if (m_Field != null)
                copy.m_Field = (WLField)m_Field.Clone();
            if (m_Condition is ICloneable)
                copy.m_Condition = (ConditionChecker)((ICloneable)m_Condition).Clone();
            // The helper was built for this object (new ReadWriteHelper(this)), so the copy drops
            // it and RW_Helper builds one bound to the copy on first use.
            copy.m_RW = null;
            return copy;
        }

        #region IReadWritable Members

        ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
            get
            {
                // Created lazily on first access, once per object.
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
        /// The condition is stored after a "ConditionType" entry naming its class.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            // Entries are read in the same order and under the same names that Write uses;
            // changing one side without the other breaks loading.
            m_Field = rw.CreateAndRead<WLField>("Field");
            string type = rw.ReadString("ConditionType");
            if (type == "BetweenCondition")
                m_Condition = rw.CreateAndRead<BetweenCondition>("Condition");
            else if (type == "OneOfCondition")
                m_Condition = rw.CreateAndRead<OneOfCondition>("Condition");
            else
                m_Condition = null;
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("Field", m_Field);
            // The type strings written here must match the ones Read_v1 tests. A new checker class
            // needs a branch in both methods, otherwise it is saved with an empty type and no
            // "Condition" entry, and reads back as null.
            if (m_Condition is BetweenCondition)
            {
                rw.Write("ConditionType", "BetweenCondition");
                rw.Write("Condition", m_Condition);
            }
            else if (m_Condition is OneOfCondition)
            {
                rw.Write("ConditionType", "OneOfCondition");
                rw.Write("Condition", m_Condition);
            }
            else
                rw.Write("ConditionType", "");
        }

        #endregion
    }
}
