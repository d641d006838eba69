/*
 * A filter menu for one grid column: a checked "All" item plus one checkable item per value added
 * through AddItem, with the checked values collected into ShowOnlyItems and FilterSettingsChanged
 * raised when the selection changes. The two CheckedChanged handlers keep "All" and the value
 * items mutually exclusive, detaching each other while they adjust check marks so that a single
 * user click raises one event. A static flag suspends raising for every instance, and ResumeEvents
 * raises one event on the first instance constructed. The file also holds a grid subclass that
 * exposes its key-down handling publicly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xceed.Grid;
using AlveNia.CommonTypes;
using Xceed.UI;

namespace AlveNia.Symbols.UI
{
    class FilterContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// Static, so SuspendEvents silences every FilterContextMenuStrip at once, not only one
        /// menu.
        /// </summary>
        private static bool _eventsFreezed = false;
        public static void SuspendEvents() { _eventsFreezed = true; }
        /// <summary>
        /// Only the first instance ever constructed is notified on resume; later instances get no
        /// catch-up event.
        /// </summary>
        public static void ResumeEvents() { _eventsFreezed = false; if (_oneInstance != null) _oneInstance.FireFilterSettingsChangedEvent(); }
        private static FilterContextMenuStrip _oneInstance = null;
        public event EventHandler FilterSettingsChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { dc += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { dc -= value;}
		}
		
        private EventHandler dc;
        private const string ShowAllItemName = "All";
        private ToolStripMenuItem _showAllItem;
        private List<string> _showOnlyItems = new List<string>();
        private List<ToolStripMenuItem> _customMenuItems;

        public bool ShowAll
        {
            get { return _showAllItem.Checked; }
            // Assigning false is ignored; "All" is cleared only by checking a value item.
            set { if (value && !_showAllItem.Checked) _showAllItem.Checked = true; }

        }
        private string _initialFieldName = string.Empty;
        public Cell LinkedCell
        {
            set
            {
                _initialFieldName = value.FieldName;
            }
        }
        public string ColumnHeaderText
        {
            get
            {

                // Marks a filtered column, e.g. field "Price" shows as "Price *" once any value is
                // checked.
                if (ShowAll) return _initialFieldName;
                else return _initialFieldName + " *";
            }
        }

        public List<string> ShowOnlyItems
        {
            get { return _showOnlyItems; }
        }

        public FilterContextMenuStrip()
            : base()
        {
            _showAllItem = new ToolStripMenuItem(ShowAllItemName);
            this.Items.Add(_showAllItem);
            Items.Add(new ToolStripSeparator());
            _showAllItem.Checked = true;
            _showAllItem.CheckOnClick = true;
            _showAllItem.CheckedChanged += new EventHandler(_showAll_CheckedChanged);
            _customMenuItems = new List<ToolStripMenuItem>();
            if (_oneInstance == null) _oneInstance = this;
        }

        public void AddItem(string identifier)
        {
            // "All", empty text and a text already present are ignored, so each value appears once
            // and cannot shadow the "All" item.
            if (identifier != ShowAllItemName && identifier != string.Empty && !ContainsItem(identifier))
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(identifier);                
                this.Items.Add(menuItem);
                menuItem.CheckOnClick = true;
                menuItem.Checked = false;
                menuItem.CheckedChanged += new EventHandler(item_CheckedChanged);
                _customMenuItems.Add(menuItem);
            }
        }

        private void RefreshShowOnlyItems()
        {
            _showOnlyItems.Clear();
            foreach (ToolStripMenuItem item in _customMenuItems)
                if (item.Checked) _showOnlyItems.Add(item.Text.Replace("&&", "&"));
        }

        private void FireFilterSettingsChangedEvent()
        {
            if (!_eventsFreezed && dc != null)
                dc(this, EventArgs.Empty);
        }

        private bool ContainsItem(string identifier)
        {
            bool result = false;
            foreach (ToolStripMenuItem item in _customMenuItems)
                if (item.Text == identifier)
                {
                    result = true;
                    break;
                }
            return result;
        }

        private void item_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuild the list first so the count below reflects the click just made.
            RefreshShowOnlyItems();
            if (_showOnlyItems.Count == 0)
            {
                // Detached while re-checking "All" after the last value is cleared, so its handler
                // does not run; the single event below is raised instead.
                _showAllItem.CheckedChanged -= new EventHandler(_showAll_CheckedChanged);
                _showAllItem.Checked = true;
                _showAllItem.CheckedChanged += new EventHandler(_showAll_CheckedChanged);
            }
            else
            {
                // Clearing "All" runs _showAll_CheckedChanged, whose else branch finds checked
                // values and raises nothing, so only one event is raised per click.
                if (_showAllItem.Checked) _showAllItem.Checked = false;
            }
            FireFilterSettingsChangedEvent();
        }

        private void _showAll_CheckedChanged(object sender, EventArgs e)
        {
            if (_showAllItem.Checked)
            {
                foreach (ToolStripMenuItem item in _customMenuItems)
                    if (item.Checked)
                    {
                        // Detaching by a new delegate works because delegates compare equal by
                        // target and method; without it each uncheck would re-enter
                        // item_CheckedChanged and raise extra events.
                        item.CheckedChanged -= new EventHandler(item_CheckedChanged);
                        item.Checked = false;
                        item.CheckedChanged += new EventHandler(item_CheckedChanged);
                    }
                FireFilterSettingsChangedEvent();
            }
            else
            {
                RefreshShowOnlyItems();
                // The user unchecked "All" with no value checked, so it is re-checked; the filter
                // is unchanged and no event is raised.
                if (_showOnlyItems.Count == 0)
                {
                    _showAllItem.CheckedChanged -= new EventHandler(_showAll_CheckedChanged);
                    _showAllItem.Checked = true;
                    _showAllItem.CheckedChanged += new EventHandler(_showAll_CheckedChanged);
                }
            }
        }
    }

    public class MyXceedGrid : GridControl
    {

        /// <summary>
        /// Public entry that lets outside code feed a key press through the grid's protected key
        /// handling.
        /// </summary>
        public void MyKeyDown(KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
    }




}
