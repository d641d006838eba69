/*
 * A list of WLField that ignores any field whose ToString matches one already held, so each column
 * signature appears once. Add and Insert hide the base methods with new, so the check is skipped
 * when they are called through a List<WLField> or IList reference.
 */
using System;
using System.Collections;
using AlveNia.Indicators;
using System.Collections.Generic;
using AlveNia.Symbols;

namespace AlveNia.WatchLists
{
    public class WLFieldsList : List<WLField>, ICloneable
    {
        #region Adding and removing methods
        /// <summary>
        /// Linear scan by ToString, so each add costs time in proportion to the list length.
        /// </summary>
        public new void Add(WLField field)
        {
            foreach (WLField f in this)
                if (f.ToString() == field.ToString())
                    return;
            base.Add(field);
        }
        public new void Insert(int index, WLField field)
        {
            foreach (WLField f in this)
                if (f.ToString() == field.ToString())
                    return;
            base.Insert(index, field);
        }
        #endregion

        public IList<string> ToStringList()
        {
            List<string> res = new List<string>();
            foreach (WLField f in this)
                res.Add(f.ToString());
            return res;
        }
        public object Clone()
        {
            WLFieldsList nl = new WLFieldsList();
            // Each element is copied with WLField.Clone, which is itself shallow.
            foreach (WLField f in this)
                nl.Add((WLField)f.Clone());
            return nl;
        }
    }
}
