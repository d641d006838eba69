/*
 * Builds a modal checklist of comparison candidates for one symbol and returns the ones left
 * checked. The constructor gathers candidates from SymbolProvider and SymbolNamesArbiter in a
 * fixed order: sector leaders, industry leaders, the sector and industry pseudo-symbols, then the
 * S&P 500. Add filters each one. SelectList is the only way in; it shows the form and copies the
 * checked items before the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Symbols.UI
{
    /// <summary>
    /// Lets the user pick bases of comparison for a symbol: the leaders of its market sector and
    /// industry, the indexes of both and the S&amp;P 500.
    /// </summary>
    public class LeaderAndIndexSelector : Form
    {
        CheckedListBox m_List;

        LeaderAndIndexSelector(ISymbol symbol)
        {
            Text = "Bases of Comparison for " + symbol.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 260);

            m_List = new CheckedListBox();
            // One click toggles a box; without this the first click only selects the row.
            m_List.CheckOnClick = true;
            m_List.SetBounds(8, 8, 284, 212);

            SymbolProvider provider = SymbolProvider.Instance;
            // The order of these calls is the list order, and a symbol found by an earlier source
            // keeps its first position.
            AddAll(symbol, provider.GetMarketSectorLeaders(symbol.Properties.MarketSector));
            AddAll(symbol, provider.GetIndustryLeaders(symbol.Properties.Industry));
            // Add skips a null result, so a sector, industry or S&P 500 lookup that finds nothing
            // adds no row.
            Add(symbol, provider.GetSymbol(provider.GetSystemPeudoSymbolName(symbol.Properties.MarketSector)));
            Add(symbol, provider.GetSymbol(provider.GetSystemPeudoSymbolName(symbol.Properties.Industry)));
            Add(symbol, SymbolNamesArbiter.Instance.GetSymbolByID(SymbolNamesArbiter.SymbolID.SnP_500));

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;
            btOk.SetBounds(136, 228, 75, 23);
            Button btCancel = new Button();
            btCancel.Text = "Cancel";
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.SetBounds(217, 228, 75, 23);

            Controls.AddRange(new Control[] { m_List, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        void AddAll(ISymbol symbol, List<ISymbol> candidates)
        {
            foreach (ISymbol s in candidates)
                Add(symbol, s);
        }

        /// <summary>
        /// Candidates start checked; the symbol itself and repeats are left out.
        /// </summary>
        void Add(ISymbol symbol, ISymbol candidate)
        {
            // != on interface-typed values compares references, since operators are not looked up
            // on interfaces; Contains uses the items' Equals.
            if (candidate != null && candidate != symbol && !m_List.Items.Contains(candidate))
                m_List.Items.Add(candidate, true);
        }

        /// <summary>
        /// Returns the checked symbols, or an empty list on Cancel.
        /// </summary>
        public static List<ISymbol> SelectList(ISymbol symbol)
        {
            List<ISymbol> result = new List<ISymbol>();
            using (LeaderAndIndexSelector frm = new LeaderAndIndexSelector(symbol))
            {
                // CheckedItems is read inside the using block, before the form is disposed.
                if (frm.ShowDialog() == DialogResult.OK)
                    foreach (ISymbol s in frm.m_List.CheckedItems)
                        result.Add(s);
            }
            return result;
        }
    }
}
