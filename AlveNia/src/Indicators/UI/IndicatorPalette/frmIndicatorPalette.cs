/*
 * Shows a dockable palette of indicator items arranged in groups inside a scrolling panel, and
 * hands grouping, selection and saving to a GroupContainer built over that panel's controls. The
 * toolbar and context-menu entries share actions whose Execute handlers call the container, and
 * most of them also bump a usage counter. The constructor subscribes to the main form's closing
 * and the chart tracker's symbol change. When the main form closes, the palette saves and drops
 * both subscriptions. ItemClicked and ItemRightClicked turn clicks on items into selection
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using IndDescr = AlveNia.Indicators.IndDescriptor;
using AlveNia.UsageStatistics;
using CommonTypes = AlveNia.CommonTypes;


namespace AlveNia.Indicators.UI.IndicatorPalette
{
    public partial class frmIndicatorPalette : AlveNia.CommonTypes.Controls.DockingWindow, Main.IHelpProvided
    {
        /// <summary>
        /// Holds the groups and items placed in m_groupsPanel.Controls, and every public member
        /// below forwards to it.
        /// </summary>
        private GroupContainer m_GroupContainer;
        public frmIndicatorPalette()
        {
            InitializeComponent();
            // Both subscriptions are removed again in ctrlIndicatorPalette_MainFormClosed, after
            // Save runs.
            CommonTypes.Forms.Main.FormClosed += new FormClosedEventHandler( ctrlIndicatorPalette_MainFormClosed );
            Main.ChartTracker ct = Main.ChartTracker.Instance;
            ct.MainSymbolChanged += new Main.ChartTracker.BarSeriesEventHandler( ct_MainSymbolChanged );
            // Must follow InitializeComponent, because m_groupsPanel has to exist first. Init is
            // called before any other container member is used.
            m_GroupContainer = new GroupContainer( m_groupsPanel.Controls );
            m_GroupContainer.Init();
            m_groupsPanel.MouseDown += new MouseEventHandler( m_groupsPanel_MouseDown );
            m_DefaultWidth = 280;
        }

        public ctrlIndicatorPaletteItem[] SelectedItems
        {
            get { return m_GroupContainer.SelectedItems; }
        }

        public void SelectSingleItem( ctrlIndicatorPaletteItem item )
        {
            m_GroupContainer.SelectSingleItem( item );
        }

        public void RemoveGroup( string name )
        {
            m_GroupContainer.RemoveGroup( name );
        }

        public void DragAndDropSelected()
        {
            // Wraps the current selection in a new list, so the drag payload is a separate
            // collection rather than the container's array.
            DoDragDrop( new List<ctrlIndicatorPaletteItem>( m_GroupContainer.SelectedItems ),
                DragDropEffects.Copy | DragDropEffects.Move );
        }

        public bool ContainsGroup( string groupName )
        {
            return m_GroupContainer.ContainsGroup( groupName );
        }

        public void AddIndicatorToGroup( ctrlItemGroup group )
        {
            using ( frmAddIndicator frm = new frmAddIndicator( m_GroupContainer.Groups ) )
            {
                frm.AddIndicator( group );
            }
        }

        public void RemoveSelectedItems()
        {
            // The loop walks this copy instead of the container's array. If nothing is selected,
            // or the user declines the question, nothing is removed.
            List<ctrlIndicatorPaletteItem> selectedItems =
                new List<ctrlIndicatorPaletteItem>( m_GroupContainer.SelectedItems );
            if ( selectedItems.Count > 0 )
            {
                // The warning text gets the number of items, e.g. 3 selected items fill the
                // placeholder with 3.
                if ( CommonTypes.Messenger.Qustion( string.Format( IndDescr.RemoveIndicatorsWarning, selectedItems.Count ) ) )
                {
                    foreach ( ctrlIndicatorPaletteItem item in selectedItems )
                    {
                        item.RemoveFromCurrentGroup();
                        item.Dispose();
                    }
                }
            }
        }

        readonly List<ctrlIndicatorPaletteItem> m_Items = new List<ctrlIndicatorPaletteItem>();
        public void ItemClicked( ctrlIndicatorPaletteItem item )
        {
            // ModifierKeys must match exactly. Ctrl+Shift is neither case, so it falls through to
            // single selection.
            switch ( Control.ModifierKeys )
            {
                case Keys.Control:
                    item.Selected = !item.Selected;
                    break;

                case Keys.Shift:
                    // With nothing selected, Shift+click acts like a plain click. Otherwise the
                    // range runs from the first selected item to the clicked one in Items order.
                    // For example, first selected at 2 and clicked at 5 gives SelectItemRange(2,
                    // 5), and clicked at 0 gives (2, 0), passed unsorted.
                    if ( m_GroupContainer.SelectedItems.Length == 0 )
                        m_GroupContainer.SelectSingleItem( item );
                    else
                    {
                        List<ctrlIndicatorPaletteItem> itemList =
                            new List<ctrlIndicatorPaletteItem>( m_GroupContainer.Items );
                        int iStart = itemList.IndexOf( m_GroupContainer.SelectedItems[ 0 ] );
                        int iEnd = itemList.IndexOf( item );
                        m_GroupContainer.SelectItemRange( iStart, iEnd );
                    }
                    break;

                default:
                    m_GroupContainer.SelectSingleItem( item );
                    break;
            }
        }

        public void ItemRightClicked( ctrlIndicatorPaletteItem item )
        {
            // A multi-selection is kept only when at least two items are selected and the clicked
            // item is one of them. Any other right-click selects just that item, so the menu acts
            // on it.
            if ( m_GroupContainer.SelectedItems.Length < 2 || !item.Selected )
                m_GroupContainer.SelectSingleItem( item );
        }

        private void actAddGroup_Execute( object sender, EventArgs e )
        {
            using ( frmAddModifyGroup frm = new frmAddModifyGroup() )
            {
                // The counter below is incremented even when the dialog is cancelled.
                if ( frm.AddNewGroup() == DialogResult.OK )
                    m_GroupContainer.GetOrAddGroup( frm.GroupName );
                Stats.Instance.IncCounter( "IndicatorPalette" ).IncCounter( "AddGroup" );
            }
        }

        private void actRemove_Execute( object sender, EventArgs e )
        {
            RemoveSelectedItems();
            Stats.Instance.IncCounter( "IndicatorPalette" ).IncCounter( "RemoveIndicator" );
        }

        private void actAddIndicator_Execute( object sender, EventArgs e )
        {
            // With no groups, the user is offered the add-group dialog. The count is checked again
            // because either dialog can be declined, and then no indicator dialog opens.
            if ( m_GroupContainer.GroupsCount == 0 )
            {
                bool bOK = CommonTypes.Messenger.Qustion( IndDescr.PleaseAddGroupFirst );
                if ( bOK )
                    actAddGroup_Execute( this, EventArgs.Empty );
            }
            if ( m_GroupContainer.GroupsCount == 0 )
                return;
            using ( frmAddIndicator frm = new frmAddIndicator( m_GroupContainer.Groups ) )
            {
                frm.AddIndicator();
                Stats.Instance.IncCounter( "IndicatorPalette" ).IncCounter( "AddIndicator" );
            }
        }

        private void actOpenAll_Execute( object sender, EventArgs e )
        {
            m_GroupContainer.OpenAllGroups();
            Stats.Instance.IncCounter( "IndicatorPalette" ).IncCounter( "Expand" );
        }

        private void actCloseAll_Execute( object sender, EventArgs e )
        {
            m_GroupContainer.CloseAllGroups();
            Stats.Instance.IncCounter( "IndicatorPalette" ).IncCounter( "Collapce" );
        }

        private void actOrderControls_Execute( object sender, EventArgs e )
        {
            // Layout is suspended while items are rebuilt, and the counter only counts confirmed
            // reorders.
            if ( CommonTypes.Forms.IPItemControlOrder.ShowDialog() == DialogResult.OK )
            {
                SuspendLayout();
                m_GroupContainer.RebuildItems();
                ResumeLayout();
                Stats.Instance.IncCounter( "IndicatorPalette" ).IncCounter( "OrderElements" );
            }
        }

        private void actSelectAll_Execute( object sender, EventArgs e )
        {
            m_GroupContainer.SelectAll();
        }

        private void Save()
        {
            m_GroupContainer.Save();
        }

        private void Load()
        {

        }

        private void ct_MainSymbolChanged( object Sender, Main.ChartTracker.BarSeriesEventArgs args )
        {
            // With no main bar series the symbol stays empty and the plain palette title is used.
            // A symbol such as "ABC" gives "ABC - " followed by that title.
            string sSymbol = "";
            if ( args.MainBarSeries != null )
                sSymbol = args.MainBarSeries.BarSeriesInfo.Symbol.Name;
            string sTabName = sSymbol == "" ? IndDescr.IndicatPalette :
                string.Format( "{0} - " + IndDescr.IndicatPalette, sSymbol );
            // TabText and Text are both set, so the docking tab and the window caption match.
            TabText = sTabName;
            Text = sTabName;
        }

        private void ctrlIndicatorPalette_MainFormClosed( object sender, FormClosedEventArgs e )
        {
            Save();
            Main.ChartTracker ct = Main.ChartTracker.Instance;
            // Removing a newly created delegate works because delegates compare equal when their
            // target and method match.
            ct.MainSymbolChanged -= new Main.ChartTracker.BarSeriesEventHandler( ct_MainSymbolChanged );
            CommonTypes.Forms.Main.FormClosed -= new FormClosedEventHandler( ctrlIndicatorPalette_MainFormClosed );
        }

        private void m_groupsPanel_MouseDown( object sender, MouseEventArgs e )
        {
            // A mouse press on the panel itself, outside any item, clears the whole selection.
            m_GroupContainer.DeselectAll();
        }

        #region Main.IHelpProvided Members

        public string HelpKeyword
        {
            // The help topic file opened for this window.
            get { return "indicator_palette.htm"; }
        }

        #endregion
    }
}
