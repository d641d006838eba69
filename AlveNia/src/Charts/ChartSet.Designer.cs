namespace AlveNia.Charts {
    partial class ChartSet {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.hScroller = new System.Windows.Forms.HScrollBar();
			this.pnlTimeScale = new AlveNia.CommonTypes.DoubleBufferedPannel();
			this.SuspendLayout();
			// 
			// hScroller
			// 
			this.hScroller.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScroller.LargeChange = 5;
			this.hScroller.Location = new System.Drawing.Point( 0, 196 );
			this.hScroller.Maximum = 15;
			this.hScroller.Minimum = -5;
			this.hScroller.Name = "hScroller";
			this.hScroller.Size = new System.Drawing.Size( 309, 16 );
			this.hScroller.TabIndex = 1;
			this.hScroller.Value = 10;
			this.hScroller.Visible = false;
			this.hScroller.ValueChanged += new System.EventHandler( this.hScroller_ValueChanged );
			this.hScroller.Scroll += new System.Windows.Forms.ScrollEventHandler( this.hScroller_Scroll );
			// 
			// pnlTimeScale
			// 
			this.pnlTimeScale.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTimeScale.Location = new System.Drawing.Point( 0, 160 );
			this.pnlTimeScale.Name = "pnlTimeScale";
			this.pnlTimeScale.Size = new System.Drawing.Size( 309, 36 );
			this.pnlTimeScale.TabIndex = 0;
			// 
			// ChartSet
			// 
			this.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.Controls.Add( this.pnlTimeScale );
			this.Controls.Add( this.hScroller );
			this.DoubleBuffered = true;
			this.Name = "ChartSet";
			this.Size = new System.Drawing.Size( 309, 212 );
			this.ResumeLayout( false );

        }

        #endregion

        #region Private instance variables

        private AlveNia.CommonTypes.DoubleBufferedPannel pnlTimeScale;
		private System.Windows.Forms.HScrollBar hScroller;
        
        #endregion
    }
}
