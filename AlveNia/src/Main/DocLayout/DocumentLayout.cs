/*
 * Builds a tree of layout items that arranges the main window's documents, counting only those
 * docked as documents, and applies it in one pass. Static factories produce a uniform grid, one
 * large document beside a grid of the rest, or a single row or column; each sets the root item.
 * Apply runs the root item after hiding every document, while the main form's layout is suspended.
 * The grid is made of rows of horizontal splits stacked in a vertical split, with the column count
 * chosen so that cells stay near a 1.33 width-to-height ratio.
 */
using System;
using System.Collections.Generic;
using static AlveNia.CommonTypes.Forms;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using MLI = AlveNia.Main.DocLayout.MultiDocLI;
using SLI = AlveNia.Main.DocLayout.SingleDocLI;

namespace AlveNia.Main.DocLayout
{
	class DocumentLayout
	{
		public static DocumentLayout Uniform()
		{
			DocumentLayout ret = new DocumentLayout();
			ret.InitUniform();
			return ret;
		}

		public static DocumentLayout OneBigDocument(DockContent mainDoc)
		{
			DocumentLayout ret = new DocumentLayout();
			ret.InitOneBigDocument(mainDoc);
			return ret;
		}

		public void InitUniform()
		{
			List<DockContent> docs = GetAllDocunents();
			// With fewer than two documents, no layout is built and Root stays null.
			if (docs.Count < 2)
				return;
			Rectangle fillRect = AlveNia.CommonTypes.Forms.Main.DockPanel.DockWindows[DockState.Document].ClientRectangle;
			m_RootItem = CreateUniformLayout(docs, fillRect);
		}

		/// <summary>
		/// Target width-to-height ratio for a cell, shared by the grid and by the large-document
		/// split.
		/// </summary>
		static double sm_Coef = 1.33;

		public void InitOneBigDocument(DockContent mainDoc)
		{
			List<DockContent> docs = GetAllDocunents();
			if (docs.Count < 2)
				return;
			List<DockContent> other = new List<DockContent>();
			foreach (DockContent content in docs)
				if (content != mainDoc)
					other.Add(content);
			Rectangle fillRect = AlveNia.CommonTypes.Forms.Main.DockPanel.DockWindows[DockState.Document].ClientRectangle;
			Rectangle mainRect, otherRect;
			int w, h;
			MLI.DirectionType td = MLI.DirectionType.Horizontal;
			double k = 0;
			// A panel wider than 1.33 is split side by side; otherwise it is split top over
			// bottom. For a 1600x900 area: h=900, w=min(1197, 1200)=1197, and k is about 0.748.
			// For 800x900: w=800, h=min(601, 675)=601, and k is about 0.668.
			if ((double)fillRect.Width / (double)fillRect.Height > sm_Coef)
			{
				//сплит по горизонтали
				h = fillRect.Height;
				w = Math.Min((int)(h * sm_Coef), (int)(fillRect.Width * 0.75));
				mainRect = new Rectangle(0, 0, w, h);
				otherRect = new Rectangle(w, 0, fillRect.Width - w, h);
				td = MLI.DirectionType.Horizontal;
				k = (double)w / (double)fillRect.Width;
			}
			else
			{
				//сплит по вертикаали
				w = fillRect.Width;
				h = Math.Min((int)(w / sm_Coef), (int)(fillRect.Height * 0.75));
				mainRect = new Rectangle(0, 0, w, h);
				otherRect = new Rectangle(0, h, w, fillRect.Height - h);
				td = MLI.DirectionType.Vertical;
				k = (double)h / (double)fillRect.Height;
			}
			SLI _main = new SLI(mainDoc);
			LayoutItem _other = CreateUniformLayout(other, otherRect);
			// The portions sum to 1: k for the large document and 1-k for the grid of the rest.
			MLI.Content mainC = new MLI.Content(_main, k);
			MLI.Content otherC = new MLI.Content(_other, 1 - k);
			m_RootItem = new MLI(td, new MLI.Content[] { mainC, otherC });
		}

		#region Horizontal & Vertical layout
		public static DocumentLayout Horizontal
		{
			get
			{
				DocumentLayout ret = new DocumentLayout();
				ret.Init(GetAllDocunents(), MLI.DirectionType.Horizontal);
				return ret;
			}
		}

		public static DocumentLayout Vertical
		{
			get
			{
				DocumentLayout ret = new DocumentLayout();
				ret.Init(GetAllDocunents(), MLI.DirectionType.Vertical);
				return ret;
			}
		}

		/// <summary>
		/// Documentы будет раскеданы по направлению direction
		/// documentы Будутраньше распределены равномерно
		/// </summary>
		/// <param name="documents"></param>
		/// <param name="direction"></param>
		public void Init(IEnumerable<DockContent> documents, MLI.DirectionType direction)
		{
			List<LayoutItem> tmpList = new List<LayoutItem>();
			List<MLI.Content> tmpList2 = new List<MLI.Content>();
			foreach (DockContent doc in documents)
			{
				tmpList.Add(new SLI(doc));
			}
			m_RootItem = new MLI(direction, tmpList);
		}
		#endregion

		private LayoutItem m_RootItem = null;
		public LayoutItem Root
		{
			get
			{
				return m_RootItem;
			}
		}

		public void Apply()
		{
			List<DockContent> docs = GetAllDocunents();
			if (docs.Count < 2)
				return;
			// All documents are hidden before the tree's Apply runs; layout is suspended around
			// both steps and resumed without an immediate layout pass.
			AlveNia.CommonTypes.Forms.Main.SuspendLayout();
			foreach (DockContent doc in docs)
				doc.Hide();
			if (m_RootItem != null)
				m_RootItem.Apply();
			AlveNia.CommonTypes.Forms.Main.ResumeLayout(false);
		}

		public static List<DockContent> GetAllDocunents()
		{
			List<DockContent> ret = new List<DockContent>();
			foreach (IDockContent idoc in AlveNia.CommonTypes.Forms.Main.DockPanel.Documents)
			{
				DockContent doc = idoc as DockContent;
				// Contents in any other dock state are skipped.
				if (doc.DockState == DockState.Document)
					ret.Add(doc);
			}
			return ret;
		}
		// Auxilliary Uniform methods
		//Calculating the coef from
		//the rectangle size and its
		//dimentions
		double CalculateCoef (Rectangle r, int cols, int rows)
		{
			// Uses integer division, so a 1200x900 rectangle in 3 columns and 2 rows gives
			// 400/450, about 0.889.
			int rw = r.Width/cols;
			int rh = r.Height/rows;
			return (double) rw / (double) rh;
		}

		//calculating cols and rows numbers
		//by rectangle and partsCount
		//the coef must be cols / rows <= sm_Coef
		//and is as closer to sm_Coef as possilbe
		void SplitUniform (Rectangle r, int partsCount, out int cols, out int rows)
		{
			//ovelal surface of the rectangle
			int _s = r.Width * r.Height;
			//calculating the sirface to 
			//divide it evenly to partsCount areas
			int _s2 = _s/partsCount;

			//calculating rw, rh - rectangle width and height of each
			//area with size _s2 to accure the sm_Coef
			int _rh = (int) Math.Sqrt ( _s2/ sm_Coef) ;
			// Example, 1200x900 with 5 parts: area 1,080,000, 216,000 per part, _rh=402, _rw=534,
			// giving 2 columns by 2 rows. Since 4 < 5, the loop compares adding a column (0.889)
			// with adding a row (2.0); the column lands nearer 1.33, so the result is 3 by 2. The
			// Max calls keep both counts at least 1.
			int _rw = (int) (_rh* sm_Coef);

			cols = Math.Max (r.Width/_rw, 1);
			rows = Math.Max (r.Height/_rh, 1);

			while (cols * rows < partsCount)
			{
				double c1 = CalculateCoef (r, cols + 1, rows);
				double c2 = CalculateCoef (r, cols, rows + 1);
				if( Math.Abs (c1 - sm_Coef) < Math.Abs (c2 - sm_Coef) )
					cols = cols + 1;
				else
					rows = rows + 1;
			}
		}

		LayoutItem CreateUniformLayout (List<DockContent> docs, Rectangle r)
		{
			int cols, rows;
			SplitUniform (r, docs.Count, out cols, out rows);
			
			//Сhoosing which docs must be located in 
			//each SPlitPane 
			List<DockContent> _rowList = new List<DockContent>();
			List<LayoutItem> _span = new List<LayoutItem> ();
			// Documents fill rows of cols entries in order and the last row takes the remainder,
			// so 5 documents in 3 columns give rows of 3 and 2; the number of rows comes from this
			// loop, not from the rows value computed above.
			for (int i = 0; i < docs.Count; i++)
			{
				_rowList.Add (docs[i]);
				if(_rowList.Count == cols || i == docs.Count - 1)
				{
					MLI hia = new MLI (MLI.DirectionType.Horizontal, _rowList);
					_span.Add (hia);
					_rowList.Clear ();
				}
			}
			
			MLI n = new MLI (MLI.DirectionType.Vertical, _span );
			return n;
		}
	}
}
