using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Charts.Core;
using AlveNia.Symbols;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Summary description for BarSeriesPanelItem.
	/// </summary>
	public class BarSeriesPanelItem : System.Windows.Forms.UserControl
	{
		#region Properties

		#region DrawingObject

        BarSeriesDO m_DrawObject = null;

        public BarSeriesDO DrawingObject
        {
            get { return m_DrawObject; }
            set
            {
                m_DrawObject = value;
                this.ctrlBarStyle.DrawingObject = value;
                this.ctrlSymbol.DrawingObject = value;
                this.ctrlTimeFrame.DrawingObject = value;
                this.ctrlTransparency.DrawingObject = value;
            }
        }
		#endregion
		#endregion // Properties

        ContextMenuStrip m_ContextMenu = new ContextMenuStrip();

        #region Constructor/Destructor

        public BarSeriesPanelItem()
        {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

        ToolStripMenuItem m_AddBarSeriesMenuItem = new ToolStripMenuItem(ChartsDescr.AddBarSeries);
            m_AddBarSeriesMenuItem.Click += new System.EventHandler(this.addItem_Click);
            m_AddBarSeriesMenuItem.Image = Icons._13_bars;
                        
            ToolStripMenuItem m_EditMenuItem = new ToolStripMenuItem(ChartsDescr.EditBarseries);
            m_EditMenuItem.Click += new System.EventHandler(this.editItem_Click);

            ToolStripMenuItem m_RemoveItem = new ToolStripMenuItem(ChartsDescr.RemoveBarseries);
            m_RemoveItem.Click += new System.EventHandler(this.removeItem_Click);

            ToolStripMenuItem m_SetAsMainItem = new ToolStripMenuItem(ChartsDescr.SetAsMain);
            m_SetAsMainItem.Click += new System.EventHandler(this.setAsMainItem_Click);

			this.ContextMenuStrip = new ContextMenuStrip();
			this.ContextMenuStrip.Items.AddRange( new ToolStripMenuItem[] { m_AddBarSeriesMenuItem, m_EditMenuItem, m_RemoveItem, m_SetAsMainItem } );

            this.ctrlBarStyle.ContextMenuStrip = this.ContextMenuStrip;
            this.ctrlSymbol.ContextMenuStrip = this.ContextMenuStrip;
            this.ctrlTimeFrame.ContextMenuStrip = this.ContextMenuStrip;
            this.ctrlTransparency.ContextMenuStrip = this.ContextMenuStrip;
        }
		#endregion // Constructor/Destructor
		#region Public Methods
        #endregion // Public Methods
        #region Events

		#region EventsHandlers

        private void removeItem_Click(object sender, System.EventArgs e)
        {
            DrawingObject.ChartSet.DeselectAllObjects();
            DrawingObject.Selected = true;
            DrawingObject.ChartSet.RemoveSelectedItems();
        }

        private void editItem_Click(object sender, System.EventArgs e)
        {
            DrawingObject.EditProperties_Execute(sender, e);
            AlveNia.UsageStatistics.Stats.Instance.IncCounter("Charts").IncCounter("ObjectsPropertiesView");
        }

        private void addItem_Click(object sender, System.EventArgs e)
        {
            DrawingObject.ChartPanel.Subwindow.AddBarSeries_Execute(sender, e);
        }


        private void setAsMainItem_Click(object sender, System.EventArgs e)
        {
            this.DrawingObject.IsMain = true;
        }
        #endregion
        #endregion // Events
        #region Private Implementation

		#region Component Designer Generated Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private AlveNia.Charts.UI.BarSeriesPanel.BarStyleButton ctrlBarStyle;
		private AlveNia.Charts.UI.BarSeriesPanel.SymbolButton ctrlSymbol;
		private AlveNia.Charts.UI.BarSeriesPanel.TimeFrameButton ctrlTimeFrame;
		private AlveNia.Charts.UI.BarSeriesPanel.TransparencyButton ctrlTransparency;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarSeriesPanelItem));
			this.ctrlTransparency = new AlveNia.Charts.UI.BarSeriesPanel.TransparencyButton();
			this.ctrlTimeFrame = new AlveNia.Charts.UI.BarSeriesPanel.TimeFrameButton();
			this.ctrlSymbol = new AlveNia.Charts.UI.BarSeriesPanel.SymbolButton();
			this.ctrlBarStyle = new AlveNia.Charts.UI.BarSeriesPanel.BarStyleButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// ctrlTransparency
			// 
			this.ctrlTransparency.DrawingObject = null;
			this.ctrlTransparency.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.ctrlTransparency.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlTransparency.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlTransparency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrlTransparency.ForeColor = System.Drawing.Color.Navy;
			this.ctrlTransparency.Location = new System.Drawing.Point(129, 3);
			this.ctrlTransparency.Name = "ctrlTransparency";
			this.ctrlTransparency.Size = new System.Drawing.Size(52, 21);
			this.ctrlTransparency.TabIndex = 3;
			this.ctrlTransparency.TabStop = false;
			this.toolTip1.SetToolTip(this.ctrlTransparency, "Transparency");
			// 
			// ctrlTimeFrame
			// 
			this.ctrlTimeFrame.DrawingObject = null;
			this.ctrlTimeFrame.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.ctrlTimeFrame.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlTimeFrame.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlTimeFrame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrlTimeFrame.ForeColor = System.Drawing.Color.Navy;
			this.ctrlTimeFrame.Location = new System.Drawing.Point(95, 3);
			this.ctrlTimeFrame.Name = "ctrlTimeFrame";
			this.ctrlTimeFrame.Size = new System.Drawing.Size(34, 21);
			this.ctrlTimeFrame.TabIndex = 2;
			this.ctrlTimeFrame.TabStop = false;
			this.toolTip1.SetToolTip(this.ctrlTimeFrame, "Time Frame");
			// 
			// ctrlSymbol
			// 
			this.ctrlSymbol.DrawingObject = null;
			this.ctrlSymbol.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.ctrlSymbol.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlSymbol.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrlSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Underline);
			this.ctrlSymbol.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ctrlSymbol.Location = new System.Drawing.Point(24, 3);
			this.ctrlSymbol.Name = "ctrlSymbol";
			this.ctrlSymbol.Size = new System.Drawing.Size(71, 21);
			this.ctrlSymbol.Symbol = null;
			this.ctrlSymbol.TabIndex = 1;
			this.ctrlSymbol.TabStop = false;
			this.ctrlSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.ctrlSymbol, "Symbol");
			this.ctrlSymbol.UseVisualStyleBackColor = true;
			// 
			// ctrlBarStyle
			// 
			this.ctrlBarStyle.DownColor = System.Drawing.Color.Red;
			this.ctrlBarStyle.DrawingObject = null;
			this.ctrlBarStyle.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.ctrlBarStyle.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlBarStyle.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.ctrlBarStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ctrlBarStyle.Location = new System.Drawing.Point(3, 3);
			this.ctrlBarStyle.Name = "ctrlBarStyle";
			this.ctrlBarStyle.Size = new System.Drawing.Size(21, 21);
			this.ctrlBarStyle.TabIndex = 0;
			this.ctrlBarStyle.TabStop = false;
			this.toolTip1.SetToolTip(this.ctrlBarStyle, "Bar Colors");
			this.ctrlBarStyle.UpColor = System.Drawing.Color.Green;
			this.ctrlBarStyle.UseVisualStyleBackColor = true;
			// 
			// BarSeriesPanelItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.ctrlTransparency);
			this.Controls.Add(this.ctrlTimeFrame);
			this.Controls.Add(this.ctrlSymbol);
			this.Controls.Add(this.ctrlBarStyle);
			this.Name = "BarSeriesPanelItem";
			this.Size = new System.Drawing.Size(194, 27);
			this.ResumeLayout(false);

		}
		#endregion



		#endregion
	}
}
