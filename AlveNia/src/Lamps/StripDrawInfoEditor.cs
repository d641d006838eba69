/*
 * A control that keeps its own copy of a strip's point count and colour scale: SetTarget loads it,
 * the Edit button and IndicarorChanged replace the colour scale, and FillTarget writes both back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Indicators;

namespace AlveNia.Lamps
{
	/// <summary>
	/// Edits how an indicator strip is drawn: its number of cells and its colour scale. The edits
	/// reach the target only in FillTarget.
	/// </summary>
	public class StripDrawInfoEditor : UserControl
	{
		private IndicatorStripParameters m_Target = null;
		private ColorPresenterParams m_ColorParams = null;

		private NumericUpDown udPointCount;
		private Label lblColors;
		private Button btnColors;

		public StripDrawInfoEditor()
		{
			InitializeComponent();
		}

		public void SetTarget(IndicatorStripParameters target)
		{
			m_Target = target;
			// Setting Value outside the spinner's range of 1 to 50 would throw, so the stored
			// count is clamped first; 80 shows as 50 and 0 as 1.
			udPointCount.Value = Math.Max(udPointCount.Minimum, Math.Min(udPointCount.Maximum, target.PointCount));
			// This is a clone, so edits made through the Edit button leave the target's own scale
			// untouched.
			m_ColorParams = (ColorPresenterParams)target.ColorParams.Clone();
			ShowColors();
		}

		public void FillTarget()
		{
			// SetTarget must have run first, since m_Target starts as null.
			m_Target.PointCount = (int)udPointCount.Value;
			m_Target.ColorParams = m_ColorParams;
		}

		/// <summary>
		/// A new indicator brings its own default colour scale.
		/// </summary>
		public void IndicarorChanged(IIndicator ind)
		{
			m_ColorParams = ind.GetDefaultColorParameters();
			ShowColors();
		}

		private void ShowColors()
		{
			lblColors.Text = m_ColorParams.ToString();
		}

		private void btnColors_Click(object sender, EventArgs e)
		{
			// A null result means the edit was cancelled.
			ColorPresenterParams colors = ColorPresentEditor.DoEditParams(m_ColorParams);
			if (colors != null)
			{
				m_ColorParams = colors;
				ShowColors();
			}
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			Label lblPoints = new Label();
			lblPoints.AutoSize = true;
			lblPoints.Text = "Points";
			lblPoints.Location = new Point(0, 6);
			udPointCount = new NumericUpDown();
			udPointCount.Minimum = 1;
			udPointCount.Maximum = 50;
			udPointCount.Location = new Point(70, 3);
			udPointCount.Size = new Size(60, 22);

			Label lblColorsCaption = new Label();
			lblColorsCaption.AutoSize = true;
			lblColorsCaption.Text = "Colors";
			lblColorsCaption.Location = new Point(0, 33);
			lblColors = new Label();
			lblColors.AutoEllipsis = true;
			lblColors.Location = new Point(0, 57);
			lblColors.Size = new Size(196, 18);
			btnColors = new Button();
			btnColors.Text = "Edit...";
			btnColors.Location = new Point(70, 29);
			btnColors.Size = new Size(80, 24);
			btnColors.Click += new EventHandler(btnColors_Click);

			Controls.AddRange(new Control[] { lblPoints, udPointCount, lblColorsCaption, lblColors, btnColors });
			Size = new Size(196, 76);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
