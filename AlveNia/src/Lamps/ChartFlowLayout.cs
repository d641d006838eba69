using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Main;

namespace AlveNia.Lamps
{
	/// <summary>
	/// The strip panel of a chart window: lays out its indicator strips in a row (panel above or
	/// below the chart) or a column (panel left or right of it). The strip set is kept in one file
	/// for all chart windows, so a new window starts with the strips last saved.
	/// </summary>
	public class ChartFlowLayout : FlowLayoutPanel
	{
		private frmChart m_ParentChart = null;
		private ContextMenuStrip m_ContextMenu;

		private static string StateFile
		{
			get { return Folders.DataFolder + @"\IndicatorStrips.dat"; }
		}

		public ChartFlowLayout()
		{
			m_ContextMenu = new ContextMenuStrip();
			ToolStripMenuItem addItem = new ToolStripMenuItem("Add New Strip", Icons._12_strip);
			addItem.ImageTransparentColor = Color.Yellow;
			addItem.Click += delegate { AddNewStrip(); };
			m_ContextMenu.Items.Add(addItem);
			ContextMenuStrip = m_ContextMenu;
		}

		/// <summary>
		/// The chart window that owns the panel; strips show their indicator on its chart.
		/// </summary>
		public frmChart ParentChart
		{
			get { return m_ParentChart; }
			set { m_ParentChart = value; }
		}

		/// <summary>
		/// The panel's context menu; the chart window merges its strip panel items into it.
		/// </summary>
		public ContextMenuStrip MyContextMenu
		{
			get { return m_ContextMenu; }
		}

		public void AddItem(IndicatorStrip strip)
		{
			strip.StripPanel = this;
			Controls.Add(strip);
		}

		public void RemoveItem(IndicatorStrip strip)
		{
			Controls.Remove(strip);
			strip.StripPanel = null;
			SaveState();
		}

		public void AddNewStrip()
		{
			if (m_ParentChart != null)
				m_ParentChart.CreateNewStrip();
		}

		/// <summary>
		/// Size that shows every strip: the height of the wrapped rows at the current width when
		/// the strips run left to right, the width of the columns at the current height when they
		/// run top down. With no strips the current size is kept.
		/// </summary>
		public Size CalculateOptimalSize()
		{
			if (Controls.Count == 0)
				return Size;

			Size border = Size - ClientSize;
			Size preferred = FlowDirection == FlowDirection.LeftToRight || FlowDirection == FlowDirection.RightToLeft
				? GetPreferredSize(new Size(ClientSize.Width, 0))
				: GetPreferredSize(new Size(0, ClientSize.Height));
			return preferred + border;
		}

		/// <summary>
		/// Writes the strips to the state file.
		/// </summary>
		public void SaveState()
		{
			List<IndicatorStrip> strips = new List<IndicatorStrip>();
			foreach (Control c in Controls)
			{
				IndicatorStrip strip = c as IndicatorStrip;
				if (strip != null)
					strips.Add(strip);
			}

			try
			{
				using (FileStream fs = new FileStream(StateFile, FileMode.Create))
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize(fs, strips.ToArray());
				}
			}
			catch (Exception)
			{
				// A panel that cannot be saved still works; new windows then start from the
				// last saved set.
			}
		}

		/// <summary>
		/// Replaces the strips with those of the state file; a missing or unreadable file leaves
		/// the panel empty.
		/// </summary>
		public void LoadState()
		{
			Controls.Clear();
			if (!File.Exists(StateFile))
				return;

			IndicatorStrip[] strips = null;
			try
			{
				using (FileStream fs = new FileStream(StateFile, FileMode.Open, FileAccess.Read))
				{
					BinaryFormatter bf = new BinaryFormatter();
					strips = (IndicatorStrip[])bf.Deserialize(fs);
				}
			}
			catch (Exception)
			{
				return;
			}

			foreach (IndicatorStrip strip in strips)
			{
				AddItem(strip);
				if (m_ParentChart != null && strip.IndicatorCalcInfo != null)
					strip.SetChartProperties(m_ParentChart.ChartSet.ChartProperties);
			}
		}
	}
}
