/*
 * Builds the appearance preferences page in code and moves its values to and from the object
 * returned by Preferences.Instance. Model2View copies the stored leader-marking flag, the two
 * leader fonts and postfixes, and the two other marking flags into the controls, and View2Model
 * copies them back. No control holds the fonts. Two fields hold them: Model2View fills them, the
 * font buttons replace them through a font dialog, and View2Model writes them out. Each button's
 * caption only shows the current font. IsCorrectValues accepts every state, and StringID returns
 * the page's caption from CommonDescr.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.UI.PreferenceTabs
{
    /// <summary>
    /// Options > Appearance: how market sector and industry leaders are marked (font and name
    /// postfix), the market sector difference and the 52-week high and low marks.
    /// </summary>
    public class ctrlApperience : UserControl, IPreferencesTab
    {
        CheckBox chUseLeaderIdentification;
        Button btMarketSectorLeaderFont;
        TextBox edMarketSectorLeaderPostfix;
        Button btIndustryLeaderFont;
        TextBox edIndustryLeaderPostfix;
        CheckBox chUseMarketSectorDifference;
        CheckBox chUse52HighLowHighLight;

        /// <summary>
        /// Holds the font picked for market sector leaders. Model2View and the button's dialog set
        /// it, and only View2Model reads it, so a picked font reaches Preferences only when
        /// View2Model runs.
        /// </summary>
        Font m_MarketSectorLeaderFont;
        Font m_IndustryLeaderFont;

        public ctrlApperience()
        {
            chUseLeaderIdentification = new CheckBox();
            chUseLeaderIdentification.Text = "Mark leaders";
            chUseLeaderIdentification.SetBounds(8, 8, 300, 22);

            Label lblMarket = new Label();
            lblMarket.Text = "Market sector leader";
            lblMarket.SetBounds(8, 41, 130, 20);
            btMarketSectorLeaderFont = new Button();
            // ShowFont sets this button's caption, so the caption stays blank until Model2View
            // runs or the button is clicked.
            btMarketSectorLeaderFont.SetBounds(140, 37, 180, 24);
            btMarketSectorLeaderFont.Click += new EventHandler(btMarketSectorLeaderFont_Click);
            edMarketSectorLeaderPostfix = new TextBox();
            edMarketSectorLeaderPostfix.SetBounds(330, 39, 60, 20);

            Label lblIndustry = new Label();
            lblIndustry.Text = "Industry leader";
            lblIndustry.SetBounds(8, 71, 130, 20);
            btIndustryLeaderFont = new Button();
            btIndustryLeaderFont.SetBounds(140, 67, 180, 24);
            btIndustryLeaderFont.Click += new EventHandler(btIndustryLeaderFont_Click);
            edIndustryLeaderPostfix = new TextBox();
            edIndustryLeaderPostfix.SetBounds(330, 69, 60, 20);

            // Placed at x 330, above both postfix boxes, it serves as their shared column heading.
            Label lblPostfix = new Label();
            lblPostfix.Text = "Postfix";
            lblPostfix.SetBounds(330, 20, 60, 16);

            chUseMarketSectorDifference = new CheckBox();
            chUseMarketSectorDifference.Text = "Show market sector difference";
            chUseMarketSectorDifference.SetBounds(8, 100, 300, 22);

            chUse52HighLowHighLight = new CheckBox();
            chUse52HighLowHighLight.Text = "Mark 52-week highs and lows";
            chUse52HighLowHighLight.SetBounds(8, 124, 300, 22);

            Controls.AddRange(new Control[] { chUseLeaderIdentification, lblMarket, btMarketSectorLeaderFont,
                edMarketSectorLeaderPostfix, lblIndustry, btIndustryLeaderFont, edIndustryLeaderPostfix,
                lblPostfix, chUseMarketSectorDifference, chUse52HighLowHighLight });
        }

        /// <summary>
        /// Lets the user pick a font; returns the old one when cancelled.
        /// </summary>
        static Font ChooseFont(Font font)
        {
            // The using block disposes the dialog after the choice has been read from its Font
            // property.
            using (FontDialog dlg = new FontDialog())
            {
                dlg.Font = font;
                // Cancelling or closing the dialog returns the passed font, so callers can assign
                // the result back without checking.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.Font : font;
            }
        }

        static void ShowFont(Button bt, Font font)
        {
            // Formats a 9-point Arial font as "Arial, 9pt"; fractional sizes keep their decimals,
            // as in "Arial, 8.25pt".
            bt.Text = String.Format("{0}, {1}pt", font.Name, font.SizeInPoints);
        }

        void btMarketSectorLeaderFont_Click(object sender, EventArgs e)
        {
            // The field is reassigned before the caption is refreshed, so the two stay in step
            // whether the dialog was confirmed or cancelled.
            m_MarketSectorLeaderFont = ChooseFont(m_MarketSectorLeaderFont);
            ShowFont(btMarketSectorLeaderFont, m_MarketSectorLeaderFont);
        }

        void btIndustryLeaderFont_Click(object sender, EventArgs e)
        {
            m_IndustryLeaderFont = ChooseFont(m_IndustryLeaderFont);
            ShowFont(btIndustryLeaderFont, m_IndustryLeaderFont);
        }

        public bool IsCorrectValues()
        {
            return true;
        }

        public void View2Model()
        {
            Preferences p = Preferences.Instance;
            p.UseLeaderIdentification = chUseLeaderIdentification.Checked;
            p.MarketSectorLeaderFont = m_MarketSectorLeaderFont;
            p.MarketSectorLeaderPostfix = edMarketSectorLeaderPostfix.Text;
            p.IndustryLeaderFont = m_IndustryLeaderFont;
            p.IndustryLeaderPostfix = edIndustryLeaderPostfix.Text;
            p.UseMarketSectorDifference = chUseMarketSectorDifference.Checked;
            p.Use52HighLowHighLight = chUse52HighLowHighLight.Checked;
        }

        public void Model2View()
        {
            Preferences p = Preferences.Instance;
            chUseLeaderIdentification.Checked = p.UseLeaderIdentification;
            // Each font is loaded into its field before ShowFont, so the caption shows the stored
            // font and the next dialog opens on it.
            m_MarketSectorLeaderFont = p.MarketSectorLeaderFont;
            ShowFont(btMarketSectorLeaderFont, m_MarketSectorLeaderFont);
            edMarketSectorLeaderPostfix.Text = p.MarketSectorLeaderPostfix;
            m_IndustryLeaderFont = p.IndustryLeaderFont;
            ShowFont(btIndustryLeaderFont, m_IndustryLeaderFont);
            edIndustryLeaderPostfix.Text = p.IndustryLeaderPostfix;
            chUseMarketSectorDifference.Checked = p.UseMarketSectorDifference;
            chUse52HighLowHighLight.Checked = p.Use52HighLowHighLight;
        }

        public string StringID
        {
            get { return CommonDescr.Appearance; }
        }
    }
}
