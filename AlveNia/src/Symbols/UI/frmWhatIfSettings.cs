/*
 * Edits a gap setting and a noise setting with two strength spinners and an up/down choice. Both
 * public entry points go through the private Edit, which keeps the given objects, loads the
 * controls and shows the dialog modally. On OK the values are written into those same objects,
 * which callers then read through the GapConfig and NoiseConfig properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Symbols.WhatIf;

namespace AlveNia.Symbols.UI
{
	/// <summary>
	/// What-if settings of a symbol: strength and direction of the price shock (gap), strength of
	/// the noise. AddNew asks for new ones and leaves them in GapConfig and NoiseConfig; Edit
	/// changes a symbol's settings in place.
	/// </summary>
	public class frmWhatIfSettings : Form
	{
		private GapConfig m_GapConfig;
		private NoiseConfig m_NoiseConfig;

		private NumericUpDown udGapStrength;
		private RadioButton rbGapUp;
		private RadioButton rbGapDown;
		private NumericUpDown udNoiseStrength;

		public frmWhatIfSettings()
		{
			InitializeComponent();
		}

		public GapConfig GapConfig
		{
			get { return m_GapConfig; }
		}

		public NoiseConfig NoiseConfig
		{
			get { return m_NoiseConfig; }
		}

		/// <summary>
		/// Asks for the settings of a symbol that has none, starting from the weakest upward gap
		/// and the weakest noise.
		/// </summary>
		public DialogResult AddNew()
		{
			return Edit(new GapConfig(1, GapConfig.GapDirection.Positive), new NoiseConfig(1));
		}

		public DialogResult Edit(SymbolWhatIfSettings settings)
		{
			return Edit(settings.GapConfig, settings.NoiseConfig);
		}

		private DialogResult Edit(GapConfig gap, NoiseConfig noise)
		{
			m_GapConfig = gap;
			m_NoiseConfig = noise;
			// Setting Value outside Minimum to Maximum throws, so stored strengths are clamped to
			// 1 to 10; a stored 15 shows as 10 and is saved as 10 on OK.
			udGapStrength.Value = Math.Max(udGapStrength.Minimum, Math.Min(udGapStrength.Maximum, gap.Strength));
			rbGapUp.Checked = gap.Direction == GapConfig.GapDirection.Positive;
			// Any direction other than Positive shows as Down.
			rbGapDown.Checked = !rbGapUp.Checked;
			udNoiseStrength.Value = Math.Max(udNoiseStrength.Minimum, Math.Min(udNoiseStrength.Maximum, noise.Strength));
			return ShowDialog();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Only OK writes back; on Cancel the objects keep their values. The spinners have no
			// decimal places, so the cast loses nothing.
			m_GapConfig.Strength = (int)udGapStrength.Value;
			m_GapConfig.Direction = rbGapUp.Checked ? GapConfig.GapDirection.Positive : GapConfig.GapDirection.Negative;
			m_NoiseConfig.Strength = (int)udNoiseStrength.Value;
			DialogResult = DialogResult.OK;
		}

		private static NumericUpDown NewStrength(int x, int y)
		{
			NumericUpDown ud = new NumericUpDown();
			ud.Minimum = 1;
			ud.Maximum = 10;
			ud.Location = new Point(x, y);
			ud.Size = new Size(60, 22);
			return ud;
		}

		private static Label NewLabel(string text, int x, int y)
		{
			Label l = new Label();
			l.AutoSize = true;
			l.Text = text;
			l.Location = new Point(x, y);
			return l;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			GroupBox gbGap = new GroupBox();
			gbGap.Text = "Price Shock";
			gbGap.Location = new Point(8, 8);
			gbGap.Size = new Size(260, 105);
			udGapStrength = NewStrength(90, 22);
			rbGapUp = new RadioButton();
			rbGapUp.Text = "Up";
			rbGapUp.Location = new Point(90, 50);
			rbGapUp.Size = new Size(80, 22);
			rbGapDown = new RadioButton();
			rbGapDown.Text = "Down";
			rbGapDown.Location = new Point(90, 74);
			rbGapDown.Size = new Size(80, 22);
			gbGap.Controls.AddRange(new Control[] {
				NewLabel("Strength", 10, 25), udGapStrength,
				NewLabel("Direction", 10, 52), rbGapUp, rbGapDown });

			GroupBox gbNoise = new GroupBox();
			gbNoise.Text = "Noise";
			gbNoise.Location = new Point(8, 120);
			gbNoise.Size = new Size(260, 55);
			udNoiseStrength = NewStrength(90, 22);
			gbNoise.Controls.AddRange(new Control[] { NewLabel("Strength", 10, 25), udNoiseStrength });

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(112, 185);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(193, 185);

			Controls.AddRange(new Control[] { gbGap, gbNoise, btnOK, btnCancel });
			Text = "What-If Settings";
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(276, 218);
			ResumeLayout(false);
		}
	}
}
