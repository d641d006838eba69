/*
 * Docking panel that adds a moving average to the active chart. The list offers the indicators of
 * the moving average group, with a period from 1 to 1000 (20 to start) and a line colour. The Show
 * button combines these with the active chart's main bar series into calculation and drawing
 * settings, hands them to the chart and counts the use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.Indicators.UI.IndicatorPalette;
using AlveNia.Main;
using AlveNia.Symbols.Data;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.UI.MAPanel
{
	/// <summary>
	/// Moving averages panel: picks a moving average, its period and colour, and shows it over
	/// the main bar series of the active chart, following that chart's symbol and time frame.
	/// </summary>
	public class frmMAPanel : AlveNia.CommonTypes.Controls.DockingWindow
	{
		private ComboBox m_MACombo;
		private NumericUpDown m_Period;
		private FlatColorButton m_ColorButton;
		private Button m_ShowButton;

		public frmMAPanel()
		{
			Text = "Moving Averages";
			m_DefaultWidth = 200;

			m_MACombo = new ComboBox();
			m_MACombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_MACombo.Location = new Point(60, 8);
			m_MACombo.Size = new Size(120, 22);
			// Only indicators whose GroupName equals the moving average group name are offered.
			foreach (IIndicator ind in IndicatorDictionary.Instance.GetAllIndicators(true))
				if (ind.GroupName == IndDescriptor.MovAvgGroup)
					m_MACombo.Items.Add(ind);
			// With no matching indicator nothing is selected, and the Show button then does
			// nothing.
			if (m_MACombo.Items.Count > 0)
				m_MACombo.SelectedIndex = 0;

			m_Period = new NumericUpDown();
			m_Period.Location = new Point(60, 38);
			m_Period.Size = new Size(60, 22);
			m_Period.Minimum = 1;
			m_Period.Maximum = 1000;
			m_Period.Value = 20;

			m_ColorButton = new FlatColorButton();
			m_ColorButton.FlatStyle = FlatStyle.Flat;
			m_ColorButton.Location = new Point(130, 38);
			m_ColorButton.Size = new Size(50, 22);
			m_ColorButton.Color = Color.Blue;

			m_ShowButton = new Button();
			m_ShowButton.Location = new Point(60, 70);
			m_ShowButton.Size = new Size(120, 26);
			m_ShowButton.Text = "Show on Chart";
			m_ShowButton.Click += new EventHandler(m_ShowButton_Click);

			Label maLabel = new Label();
			maLabel.AutoSize = true;
			maLabel.Location = new Point(8, 11);
			maLabel.Text = "Average";
			Label periodLabel = new Label();
			periodLabel.AutoSize = true;
			periodLabel.Location = new Point(8, 41);
			periodLabel.Text = "Period";

			Controls.AddRange(new Control[] { maLabel, m_MACombo, periodLabel, m_Period, m_ColorButton, m_ShowButton });
		}

		/// <summary>
		/// Does nothing when no chart is active or the chart has no main series.
		/// </summary>
		private void m_ShowButton_Click(object sender, EventArgs e)
		{
			IIndicator ma = m_MACombo.SelectedItem as IIndicator;
			ChartSet chartSet = ChartTracker.Instance.ActiveChart;
			BarSeriesDO barSeriesDO = chartSet != null ? chartSet.ChartProperties.MainBarSeriesDO : null;
			if (ma == null || barSeriesDO == null)
				return;

			// The parameters are cloned so the indicator's defaults stay as they are. Only
			// "Period" is overwritten, and every other parameter keeps its default value.
			FormalParameters parameters = (FormalParameters)ma.DefaultFormalParameters.Clone();
			// NumericUpDown.Value is a decimal, and the 1 to 1000 range keeps the int cast exact.
			parameters["Period"] = (int)m_Period.Value;
			IndicatorCalcInfo calcInfo = new IndicatorCalcInfo(null, ma, parameters,
				(BarSeriesInfo)barSeriesDO.BarSeriesInfo.Clone());
			calcInfo.bUseMainSymbol = true;
			calcInfo.bUseMainTimeFrame = true;
			// chartSet is not null here, because a null chart leaves barSeriesDO null and returns
			// above.
			calcInfo.ChartProperties = chartSet.ChartProperties;

			IndicatorDO.DrawingInfo drawingInfo = new IndicatorDO.DrawingInfo();
			drawingInfo.Pen.Color = m_ColorButton.Color;
			drawingInfo.SetDefaultParameters(ma);

			chartSet.ShowIndicatorSmart(calcInfo, drawingInfo);
			// Records one use of the panel under "MAPanel" / "AddOnChart".
			Stats.Instance.IncCounter("MAPanel").IncCounter("AddOnChart");
		}
	}
}
