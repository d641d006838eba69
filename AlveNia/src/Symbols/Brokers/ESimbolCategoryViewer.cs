/*
 * Wraps a symbol category so lists and tables show a readable name. It also compares wrappers by
 * their category, so two separate wrappers for the same category count as equal.
 */
using System;
using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Represents visual wrapper for symbol category enum
    /// </summary>
    internal class ESimbolCategoryViewer
    {
        #region Private Fields
            private ESymbolCategory m_Category;
        #endregion

        #region Public Properties
            public ESymbolCategory Category
            {
                get { return m_Category; }
            }
        #endregion

        #region Constructors
            public ESimbolCategoryViewer(ESymbolCategory category)
            {
                m_Category = category;
            }
        #endregion

        #region Overriden Methods
            public override string ToString()
            {
                string sResult = string.Empty;
                // Forex, futures, index and stock have text; any other category yields an empty
                // string.
                switch (m_Category)
                {
                    case ESymbolCategory.SC_Forex:
                        sResult = "Forex";
                        break;

                    case ESymbolCategory.SC_Future:
                        sResult = "Futures";
                        break;

                    case ESymbolCategory.SC_Index:
                        sResult = "Index";
                        break;

                    case ESymbolCategory.SC_Stock:
                        sResult = "Stock";
                        break;
                }

                return sResult;
            }

            /// <summary>
            /// Equality ignores object identity and looks only at the category; a null argument or
            /// an object of another type is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                ESimbolCategoryViewer aReferedObj = obj as ESimbolCategoryViewer;
                if (aReferedObj == null)
                    return false;
                return m_Category == aReferedObj.m_Category;
            }

            /// <summary>
            /// Hashing the category keeps GetHashCode consistent with Equals, so equal wrappers
            /// land in the same bucket of a hash-based collection.
            /// </summary>
            public override int GetHashCode()
            {
                return m_Category.GetHashCode();
            }
        #endregion
    }
}
