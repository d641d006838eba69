namespace AlveNia.MarketMap
{
	partial class MarketMapControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MarketMapControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "MarketMapControl";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MarketMapControl_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MarketMapControl_MouseMove);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MarketMap_Paint);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
