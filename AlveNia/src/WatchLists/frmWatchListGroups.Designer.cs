namespace AlveNia.WatchLists
{
	partial class frmWatchListGroups
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btSystem = new System.Windows.Forms.ToolStripButton();
            this.btPesonal = new System.Windows.Forms.ToolStripButton();
            this.btQuery = new System.Windows.Forms.ToolStripButton();
            this.btIndustry = new System.Windows.Forms.ToolStripButton();
            this.btFavorite = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btNewQuery = new System.Windows.Forms.ToolStripButton();
            this.btNewWatchList = new System.Windows.Forms.ToolStripButton();
            this.btShowSubindustry = new System.Windows.Forms.ToolStripButton();
            this.button1 = new System.Windows.Forms.Button();
            this.m_Grid = new Xceed.Grid.GridControl();
            this.m_dataRowTemplate = new Xceed.Grid.DataRow();
            this.m_ColumnManagerRow = new Xceed.Grid.ColumnManagerRow();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataRowTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ColumnManagerRow)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btSystem,
            this.btPesonal,
            this.btQuery,
            this.btIndustry,
            this.btFavorite});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(624, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btSystem
            // 
            this.btSystem.Checked = true;
            this.btSystem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btSystem.Image = global::AlveNia.Icons._17_6_system;
            this.btSystem.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.btSystem.Name = "btSystem";
            this.btSystem.Size = new System.Drawing.Size(77, 22);
            this.btSystem.Text = "System";
            this.btSystem.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // btPesonal
            // 
            this.btPesonal.Image = global::AlveNia.Icons._17_7_personal;
            this.btPesonal.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.btPesonal.Name = "btPesonal";
            this.btPesonal.Size = new System.Drawing.Size(82, 22);
            this.btPesonal.Text = "Personal";
            this.btPesonal.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // btQuery
            // 
            this.btQuery.Image = global::AlveNia.Icons._17_5_inquiry;
            this.btQuery.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.btQuery.Name = "btQuery";
            this.btQuery.Size = new System.Drawing.Size(68, 22);
            this.btQuery.Text = "Query";
            this.btQuery.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // btIndustry
            // 
            this.btIndustry.Image = global::AlveNia.Icons._17_8_industry;
            this.btIndustry.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.btIndustry.Name = "btIndustry";
            this.btIndustry.Size = new System.Drawing.Size(119, 22);
            this.btIndustry.Text = "Market Sector";
            this.btIndustry.Visible = false;
            this.btIndustry.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // btFavorite
            // 
            this.btFavorite.Image = global::AlveNia.Icons.favorite_16;
            this.btFavorite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFavorite.Name = "btFavorite";
            this.btFavorite.Size = new System.Drawing.Size(80, 22);
            this.btFavorite.Text = "Favorite";
            this.btFavorite.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btNewQuery,
            this.btNewWatchList,
            this.btShowSubindustry});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(624, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btNewQuery
            // 
            this.btNewQuery.Image = global::AlveNia.Icons._17_inquiry_1;
            this.btNewQuery.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.btNewQuery.Name = "btNewQuery";
            this.btNewQuery.Size = new System.Drawing.Size(101, 22);
            this.btNewQuery.Text = "New Query";
            this.btNewQuery.Visible = false;
            this.btNewQuery.Click += new System.EventHandler(this.btNewQuery_Click);
            // 
            // btNewWatchList
            // 
            this.btNewWatchList.Image = global::AlveNia.Icons._3_2_list_copy;
            this.btNewWatchList.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.btNewWatchList.Name = "btNewWatchList";
            this.btNewWatchList.Size = new System.Drawing.Size(124, 22);
            this.btNewWatchList.Text = "New WatchList";
            this.btNewWatchList.Visible = false;
            this.btNewWatchList.Click += new System.EventHandler(this.btWatchList_Click);
            // 
            // btShowSubindustry
            // 
            this.btShowSubindustry.Image = global::AlveNia.Icons._28_tf_add;
            this.btShowSubindustry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btShowSubindustry.Name = "btShowSubindustry";
            this.btShowSubindustry.Size = new System.Drawing.Size(131, 22);
            this.btShowSubindustry.Text = "Show Industries";
            this.btShowSubindustry.Visible = false;
            this.btShowSubindustry.Click += new System.EventHandler(this.btShowSubindustry_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(628, 382);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(11, 34);
            this.button1.TabIndex = 3;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // m_Grid
            //
            this.m_Grid.AllowCellNavigation = false;
            this.m_Grid.DataRowTemplate = this.m_dataRowTemplate;
            this.m_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_Grid.FixedHeaderRows.Add(this.m_ColumnManagerRow);
            this.m_Grid.GridLineBackColor = System.Drawing.Color.Transparent;
            this.m_Grid.GridLineColor = System.Drawing.Color.Transparent;
            this.m_Grid.Location = new System.Drawing.Point(0, 50);
            this.m_Grid.Margin = new System.Windows.Forms.Padding(4);
            this.m_Grid.Name = "m_Grid";
            this.m_Grid.ReadOnly = true;
            this.m_Grid.RowSelectorPane.Visible = false;
            this.m_Grid.SelectionBackColor = System.Drawing.Color.Transparent;
            this.m_Grid.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.m_Grid.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.m_Grid.SideMargin.Visible = false;
            this.m_Grid.SideMargin.Width = 17;
            this.m_Grid.Size = new System.Drawing.Size(624, 536);
            this.m_Grid.TabIndex = 4;
            this.m_Grid.TreeLineColor = System.Drawing.Color.Transparent;
            this.m_Grid.UIStyle = Xceed.UI.UIStyle.WindowsXP;
            // 
            // frmWatchListGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 586);
            this.CancelButton = this.button1;
            this.Controls.Add(this.m_Grid);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frm_HelpRequested);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmWatchListGroups";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WatchList Selection";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataRowTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ColumnManagerRow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
