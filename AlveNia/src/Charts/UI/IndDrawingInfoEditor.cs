/*
 * Edits how one indicator is drawn. Setting DrawingInfo loads the pen colour, width, style and a
 * private copy of the thresholds into the controls. The thresholds button and
 * DisplayThresholdsForIndicator replace that copy, and FillResults writes everything back.
 * Thresholds are copied when loaded, when handed to the dialog and when written out, so
 * DrawingInfo and the list being edited do not share Threshold objects or pens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes;
using AlveNia.Indicators;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Edits how a chart indicator is drawn: line colour and width, drawing style and thresholds
	/// (through the thresholds dialog). The edits reach DrawingInfo only in FillResults.
	/// </summary>
	public class IndDrawingInfoEditor : UserControl
	{
		/// <summary>
		/// Must be set before FillResults is called, which dereferences it without a check.
		/// </summary>
		private IndicatorDO.DrawingInfo m_DrawingInfo = null;
		// Copies of the thresholds being edited; FillResults hands them to DrawingInfo.
		private List<IndicatorDO.Threshold> m_Thresholds = new List<IndicatorDO.Threshold>();

		private ColorButton.ColorButton cbColor;
		private NumericUpDown udWidth;
		private ComboBox cbDrawingStyle;
		private Label lblThresholds;
		private Button btnThresholds;

		public IndDrawingInfoEditor()
		{
			InitializeComponent();
		}

		public IndicatorDO.DrawingInfo DrawingInfo
		{
			get { return m_DrawingInfo; }
			set
			{
				m_DrawingInfo = value;
				if (m_DrawingInfo == null)
					return;
				cbColor.Color = m_DrawingInfo.Pen.Color;
				// The pen width is clamped to the up-down's range of 1 to 10, so a width of 0.5
				// shows as 1 and 12 shows as 10.
				udWidth.Value = Math.Max(udWidth.Minimum, Math.Min(udWidth.Maximum, (decimal)m_DrawingInfo.Pen.Width));
				DrawingStyle = m_DrawingInfo.DrawingStyle;
				// The thresholds are copied so that edits stay in this control until FillResults.
				m_Thresholds = CopyOf(m_DrawingInfo.Thresholds);
				ShowThresholds();
			}
		}

		public IndicatorDO.DrawingStyle DrawingStyle
		{
			// The combo holds every DrawingStyle value and starts at the first one, so before any
			// DrawingInfo is set this returns the first enum value.
			get { return (IndicatorDO.DrawingStyle)cbDrawingStyle.SelectedItem; }
			set { cbDrawingStyle.SelectedItem = value; }
		}

		/// <summary>
		/// Replaces the thresholds being edited with the indicator's default ones.
		/// </summary>
		public void DisplayThresholdsForIndicator(IIndicator ind)
		{
			// The new thresholds carry only their values; a null list from the indicator leaves
			// the thresholds empty and shown as "none".
			m_Thresholds = new List<IndicatorDO.Threshold>();
			if (ind.Thresholes != null)
				foreach (double value in ind.Thresholes)
				{
					IndicatorDO.Threshold th = new IndicatorDO.Threshold();
					th.Value = value;
					m_Thresholds.Add(th);
				}
			ShowThresholds();
		}

		/// <summary>
		/// Writes the edited values to DrawingInfo.
		/// </summary>
		public void FillResults()
		{
			m_DrawingInfo.Pen.Color = cbColor.Color;
			m_DrawingInfo.Pen.Width = (float)udWidth.Value;
			m_DrawingInfo.DrawingStyle = DrawingStyle;
			// The thresholds are copied again so that later edits in this control do not reach
			// DrawingInfo.
			m_DrawingInfo.Thresholds = CopyOf(m_Thresholds);
		}

		/// <summary>
		/// Makes a deep copy: each Threshold is new, keeps its Value and gets a clone of its Pen.
		/// </summary>
		private static List<IndicatorDO.Threshold> CopyOf(List<IndicatorDO.Threshold> thresholds)
		{
			List<IndicatorDO.Threshold> copy = new List<IndicatorDO.Threshold>();
			foreach (IndicatorDO.Threshold th in thresholds)
			{
				IndicatorDO.Threshold c = new IndicatorDO.Threshold();
				c.Value = th.Value;
				c.Pen = (Pen)th.Pen.Clone();
				copy.Add(c);
			}
			return copy;
		}

		private void ShowThresholds()
		{
			List<string> values = new List<string>();
			foreach (IndicatorDO.Threshold th in m_Thresholds)
				values.Add(th.ToString());
			// Each threshold's ToString is joined with "; "; the label uses ellipsis when the text
			// is too long.
			lblThresholds.Text = values.Count > 0 ? string.Join("; ", values.ToArray()) : "none";
		}

		private void btnThresholds_Click(object sender, EventArgs e)
		{
			// The dialog edits the objects it gets, so it works on a copy that Cancel drops.
			frmIndicatorThresholds frm = Forms.IndicatorThresholds;
			frm.Thresholds = CopyOf(m_Thresholds);
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				// On OK the control adopts the dialog's list, which started as a copy; on Cancel
				// the current list is kept.
				m_Thresholds = frm.Thresholds;
				ShowThresholds();
			}
		}

		private static Label NewLabel(string text, int x, int y)
		{
			Label l = new Label();
			l.AutoSize = true;
			l.Text = text;
			l.Location = new Point(x, y);
			return l;
		}

		/// <summary>
		/// The width is limited to 1 to 10, and the style list is filled from the enum with the
		/// first value selected.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			cbColor = new ColorButton.ColorButton();
			cbColor.Location = new Point(84, 4);
			cbColor.Size = new Size(120, 25);
			udWidth = new NumericUpDown();
			udWidth.Minimum = 1;
			udWidth.Maximum = 10;
			udWidth.Location = new Point(84, 36);
			udWidth.Size = new Size(60, 22);
			cbDrawingStyle = new ComboBox();
			cbDrawingStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (IndicatorDO.DrawingStyle ds in Enum.GetValues(typeof(IndicatorDO.DrawingStyle)))
				cbDrawingStyle.Items.Add(ds);
			cbDrawingStyle.SelectedIndex = 0;
			cbDrawingStyle.Location = new Point(84, 66);
			cbDrawingStyle.Size = new Size(140, 24);
			lblThresholds = new Label();
			lblThresholds.AutoEllipsis = true;
			lblThresholds.Location = new Point(84, 102);
			lblThresholds.Size = new Size(130, 20);
			btnThresholds = new Button();
			btnThresholds.Text = "Edit...";
			btnThresholds.Location = new Point(220, 98);
			btnThresholds.Size = new Size(80, 26);
			btnThresholds.Click += new EventHandler(btnThresholds_Click);

			Controls.AddRange(new Control[] {
				NewLabel("Color", 0, 9), cbColor,
				NewLabel("Width", 0, 39), udWidth,
				NewLabel("Style", 0, 69), cbDrawingStyle,
				NewLabel("Thresholds", 0, 102), lblThresholds, btnThresholds });
			Size = new Size(312, 145);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
