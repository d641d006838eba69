/*
 * Edits one drawing tool in a modal dialog. SetDrawingTool must be called before the dialog is
 * shown: it stores the tool, loads its values into the controls and hides the groups for
 * interfaces the tool lacks. btnOK_Click then writes the controls back through the same interface
 * casts, asks the tool to redraw its chart set and closes with OK. The Cancel button only closes
 * the dialog; the Fibonacci levels are edited on a copy so that this holds for them too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;
using AlveNia.Charts.Core.DrawingTools.ServiceClasses;
using AlveNia.Charts.Core.Fuzziness;
using AlveNia.Charts.UI.DrawingTools;
using AlveNia.CommonTypes.Controls;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Property dialog of a drawing tool. Only the groups for the interfaces the tool implements
	/// are shown: line (ILineBasedDT, with extension for IExtendedLineBasedDT), fuzziness
	/// (IFuzzyLooking), label (ITextBasedDT) and Fibonacci levels (IFibonacciDT). The values go to
	/// the tool on OK only.
	/// </summary>
	public class DrawingToolProperties : Form
	{
		/// <summary>
		/// Stays null until SetDrawingTool is called; while it is null, OK returns at once and does
		/// not close the dialog.
		/// </summary>
		private DrawingTool m_Tool = null;

		private FlowLayoutPanel pnlGroups;
		private GroupBox gbLine;
		private LineStyleCombo cbLineStyle;
		private ColorButton.ColorButton cbLineColor;
		private CheckBox chkExtendBackward;
		private CheckBox chkExtendForward;
		private GroupBox gbFuzziness;
		private CheckBox chkFuzzy;
		private ComboBox cbFuzzMethod;
		private TextBox edFuzzValue;
		private GroupBox gbLabel;
		private TextBox edText;
		private FontChooser fontChooser;
		private ColorButton.ColorButton cbTextColor;
		private GroupBox gbFibLevels;
		private FibLevelProperties fibLevelProperties;
		private Button btnOK;
		private Button btnCancel;

		public DrawingToolProperties()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Loads the tool's values into the groups it has and hides the others.
		/// </summary>
		public void SetDrawingTool(DrawingTool tool)
		{
			m_Tool = tool;
			Text = tool.ToolName;

			ILineBasedDT line = tool as ILineBasedDT;
			gbLine.Visible = line != null;
			if (line != null)
			{
				cbLineStyle.FromPen(line.Pen);
				cbLineColor.Color = line.Pen.Color;
			}

			IExtendedLineBasedDT ext = tool as IExtendedLineBasedDT;
			chkExtendBackward.Visible = chkExtendForward.Visible = ext != null;
			if (ext != null)
			{
				chkExtendBackward.Checked = ext.LineExtensionInfo.bExtendBackward;
				chkExtendForward.Checked = ext.LineExtensionInfo.bExtendForward;
			}

			IFuzzyLooking fuzzy = tool as IFuzzyLooking;
			// The fuzziness group is shown only when the tool implements IFuzzyLooking and its
			// PriceFuzziness is not null; OK uses the same test.
			PriceFuzziness fuzz = fuzzy != null ? fuzzy.PriceFuzziness : null;
			gbFuzziness.Visible = fuzz != null;
			if (fuzz != null)
			{
				chkFuzzy.Checked = fuzz.Enabled;
				cbFuzzMethod.SelectedItem = fuzz.RatioCalcMethod;
				// One box serves both methods: FixedPrice shows Ratio and any other method shows
				// Multiplier, matching how btnOK_Click reads the box back.
				edFuzzValue.Text = (fuzz.RatioCalcMethod == PriceFuzziness.Method.FixedPrice ? fuzz.Ratio : fuzz.Multiplier).ToString();
			}

			ITextBasedDT text = tool as ITextBasedDT;
			gbLabel.Visible = text != null;
			if (text != null)
			{
				edText.Text = text.LabelInfo.Text;
				fontChooser.Target = text.LabelInfo.Font;
				cbTextColor.Color = text.LabelInfo.Color;
			}

			IFibonacciDT fib = tool as IFibonacciDT;
			// The group also stays hidden when a Fibonacci tool has no levels, and OK then leaves
			// the levels alone.
			bool hasLevels = fib != null && fib.FibonacciLevels != null;
			gbFibLevels.Visible = hasLevels;
			if (hasLevels)
				// The control edits the levels in place, so it gets a copy that Cancel can drop.
				fibLevelProperties.FibonacciLevels = (FibonacciLevels)fib.FibonacciLevels.Clone();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (m_Tool == null)
				return;

			ILineBasedDT line = m_Tool as ILineBasedDT;
			if (line != null)
			{
				line.Pen.Color = cbLineColor.Color;
				// A width of 0 or less from the combo keeps the pen's current width, while colour
				// and dash style are always applied.
				if (cbLineStyle.LineWidth > 0)
					line.Pen.Width = cbLineStyle.LineWidth;
				line.Pen.DashStyle = cbLineStyle.DashStyle;
			}

			IExtendedLineBasedDT ext = m_Tool as IExtendedLineBasedDT;
			if (ext != null)
			{
				ext.LineExtensionInfo.bExtendBackward = chkExtendBackward.Checked;
				ext.LineExtensionInfo.bExtendForward = chkExtendForward.Checked;
			}

			IFuzzyLooking fuzzy = m_Tool as IFuzzyLooking;
			PriceFuzziness fuzz = fuzzy != null ? fuzzy.PriceFuzziness : null;
			if (fuzz != null)
			{
				double value;
				fuzz.Enabled = chkFuzzy.Checked;
				PriceFuzziness.Method method = (PriceFuzziness.Method)cbFuzzMethod.SelectedItem;
				// An unreadable number keeps the current value.
				bool valid = double.TryParse(edFuzzValue.Text, out value);
				// FixedPrice goes through SetFixedPriceRatio; other methods set the method first
				// and then the multiplier. For example, FixedPrice with the text "abc" re-applies
				// the current Ratio, while another method with "abc" changes only the method.
				if (method == PriceFuzziness.Method.FixedPrice)
					fuzz.SetFixedPriceRatio(valid ? value : fuzz.Ratio);
				else
				{
					fuzz.RatioCalcMethod = method;
					if (valid)
						fuzz.Multiplier = value;
				}
			}

			ITextBasedDT text = m_Tool as ITextBasedDT;
			if (text != null)
			{
				text.LabelInfo.Text = edText.Text;
				text.LabelInfo.Font = fontChooser.Target;
				text.LabelInfo.Color = cbTextColor.Color;
			}

			IFibonacciDT fib = m_Tool as IFibonacciDT;
			// The levels are replaced by the control's edited copy, so the tool does not share
			// level objects with the original set.
			if (fib != null && fib.FibonacciLevels != null)
				fib.FibonacciLevels = fibLevelProperties.FibonacciLevels;

			// The tool is redrawn before DialogResult is set, because setting it closes the modal
			// dialog.
			m_Tool.RedrawChartset();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Auto-sized caption label placed at x, y inside its parent group.
		/// </summary>
		private static Label NewLabel(string text, int x, int y)
		{
			Label l = new Label();
			l.AutoSize = true;
			l.Text = text;
			l.Location = new Point(x, y);
			return l;
		}

		/// <summary>
		/// btnOK has no DialogResult of its own, so only btnOK_Click closes with OK after applying
		/// the values. btnCancel carries DialogResult.Cancel and is the CancelButton, so Escape
		/// closes the dialog without applying anything.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();

			gbLine = new GroupBox();
			gbLine.Text = "Line";
			gbLine.Size = new Size(420, 105);
			cbLineStyle = new LineStyleCombo();
			cbLineStyle.Location = new Point(95, 20);
			cbLineStyle.Size = new Size(120, 24);
			cbLineColor = new ColorButton.ColorButton();
			cbLineColor.Location = new Point(95, 50);
			cbLineColor.Size = new Size(120, 25);
			chkExtendBackward = new CheckBox();
			chkExtendBackward.Text = "Extend backward";
			chkExtendBackward.Location = new Point(240, 20);
			chkExtendBackward.Size = new Size(170, 24);
			chkExtendForward = new CheckBox();
			chkExtendForward.Text = "Extend forward";
			chkExtendForward.Location = new Point(240, 50);
			chkExtendForward.Size = new Size(170, 24);
			gbLine.Controls.AddRange(new Control[] {
				NewLabel("Line Style", 8, 24), cbLineStyle,
				NewLabel("Line Color", 8, 55), cbLineColor,
				chkExtendBackward, chkExtendForward });

			gbFuzziness = new GroupBox();
			gbFuzziness.Text = "Fuzziness";
			gbFuzziness.Size = new Size(420, 105);
			chkFuzzy = new CheckBox();
			chkFuzzy.Text = "Show fuzzy line";
			chkFuzzy.Location = new Point(8, 20);
			chkFuzzy.Size = new Size(200, 24);
			cbFuzzMethod = new ComboBox();
			cbFuzzMethod.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (PriceFuzziness.Method m in Enum.GetValues(typeof(PriceFuzziness.Method)))
				cbFuzzMethod.Items.Add(m);
			cbFuzzMethod.Location = new Point(95, 47);
			cbFuzzMethod.Size = new Size(160, 24);
			edFuzzValue = new TextBox();
			edFuzzValue.Location = new Point(95, 75);
			edFuzzValue.Size = new Size(100, 22);
			gbFuzziness.Controls.AddRange(new Control[] {
				chkFuzzy,
				NewLabel("Method", 8, 50), cbFuzzMethod,
				NewLabel("Value", 8, 78), edFuzzValue });

			gbLabel = new GroupBox();
			gbLabel.Text = "Label";
			gbLabel.Size = new Size(420, 175);
			edText = new TextBox();
			edText.Multiline = true;
			edText.Location = new Point(95, 20);
			edText.Size = new Size(310, 50);
			fontChooser = new FontChooser();
			fontChooser.Location = new Point(95, 75);
			cbTextColor = new ColorButton.ColorButton();
			cbTextColor.Location = new Point(95, 140);
			cbTextColor.Size = new Size(120, 25);
			gbLabel.Controls.AddRange(new Control[] {
				NewLabel("Text", 8, 23), edText,
				NewLabel("Font", 8, 80), fontChooser,
				NewLabel("Color", 8, 145), cbTextColor });

			gbFibLevels = new GroupBox();
			gbFibLevels.Text = "Fibonacci Levels";
			gbFibLevels.Size = new Size(420, 220);
			fibLevelProperties = new FibLevelProperties();
			fibLevelProperties.Location = new Point(5, 18);
			gbFibLevels.Controls.Add(fibLevelProperties);

			pnlGroups = new FlowLayoutPanel();
			pnlGroups.FlowDirection = FlowDirection.TopDown;
			pnlGroups.WrapContents = false;
			pnlGroups.AutoSize = true;
			pnlGroups.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			pnlGroups.Location = new Point(0, 0);

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Size = new Size(420, 35);
			pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
			// Hidden groups take no room, so the dialog fits the groups the tool has.
			pnlGroups.Controls.AddRange(new Control[] { gbLine, gbFuzziness, gbLabel, gbFibLevels, pnlButtons });

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(pnlGroups);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
