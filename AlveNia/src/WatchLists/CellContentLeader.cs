using System;

using AlveNia.Symbols;
using AlveNia.Symbols.UI;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// The leader marks of a symbol in a watch list cell, shown by their short names ("M", "I").
    /// </summary>
    [Serializable]
    public class CellContentLeader : CellContent
    {
        Leader m_Leader;

        public CellContentLeader(Leader leader)
        {
            m_Leader = leader;
        }

        protected override double Number
        {
            get { return double.NaN; }
        }

        /// <summary>
        /// Joins the short names of the flags set, e.g. "MI" for both.
        /// </summary>
        public override string ToString()
        {
            string text = string.Empty;
            foreach (Leader flag in Enum.GetValues(typeof(Leader)))
                if (flag != Leader.None && (m_Leader & flag) == flag)
                    text += EnumTools.GetName(flag);
            return text;
        }
    }
}
