// Stand-in for the Report.NET library (namespace Root.Reports), written for this project: list and table layout.
// A layout manager lays rows of cells (one per column) into a container. Each cell copies its column's
// cell definition when its row is made; a row is laid out when the next row starts or the manager closes.
// ListLayoutManager: one container placed by container_CreateMM, growing with its rows.
// TableLayoutManager: containers of fixed height with a header row; when a row does not fit, a new container
// is made and eNewContainer lets the caller place it (on a new page).
using System;
using System.Collections.Generic;
using System.Text;

namespace Root.Reports
{
	/// <summary>How the text of a cell is set.</summary>
	public enum TlmTextMode
	{
		/// <summary>Wrapped at spaces (and at line breaks in the text) into as many lines as needed (default).</summary>
		MultiLine,
		/// <summary>Wrapped like MultiLine (the row grows as needed).</summary>
		WordWrapWithoutLimit,
		/// <summary>Wrapped like MultiLine (the row grows as needed).</summary>
		OneLineCutted,
		/// <summary>Wrapped; a word wider than the cell is broken into pieces.</summary>
		BreakWords,
		/// <summary>Wrapped after removing soft hyphens (U+00AD).</summary>
		REMOVE_SOFTHYNENS,
		/// <summary>Wrapped; a cell without visible characters adds no height to its row.</summary>
		noExtendWithNoChars,
		/// <summary>One line, cut at the cell's edge.</summary>
		SingleLine,
		/// <summary>One line, cut at the cell's edge.</summary>
		SingleText
	}

	/// <summary>Row height of a table: in both modes each row takes the height its content needs.</summary>
	public enum TlmHeightMode { GrowAsNecessary, Variable }

	/// <summary>Alignment (0 left/top .. 1 right/bottom), indents, text mode, lines and background of a cell.</summary>
	public class TlmCellDef
	{
		public double rAlignH = 0;
		public double rAlignV = 0;
		public double rIndentV_MM = 0.5;
		internal double rIndentH_MM = 1;
		public TlmTextMode tlmTextMode = TlmTextMode.MultiLine;
		public PenProp penProp_LineLeft;
		public PenProp penProp_LineRight;
		public PenProp penProp_LineTop;
		public PenProp penProp_LineBottom;
		public BrushProp brushProp_Back;

		/// <summary>Sets all four lines of the cell.</summary>
		public PenProp penProp_Line
		{
			set { penProp_LineLeft = penProp_LineRight = penProp_LineTop = penProp_LineBottom = value; }
		}

		internal TlmCellDef Clone() { return (TlmCellDef)MemberwiseClone(); }
	}

	/// <summary>Column settings: the horizontal border above the first and below the last row.</summary>
	public class TlmColumnDef
	{
		public PenProp penProp_BorderH;

		internal TlmColumnDef Clone() { return (TlmColumnDef)MemberwiseClone(); }
	}

	public class TlmColumn
	{
		internal readonly TlmBase tlm;
		internal readonly int index;
		internal readonly string header;
		internal readonly TlmColumnDef tlmColumnDef;
		public TlmCellDef tlmCellDef_Default;
		public TlmCellDef tlmCellDef_Header;
		public double rWidthMM { get; set; }

		internal TlmColumn(TlmBase tlm, string header, double rWidthMM)
		{
			this.tlm = tlm;
			this.header = header;
			this.rWidthMM = rWidthMM;
			index = tlm.cols.Count;
			tlm.cols.Add(this);
			tlmCellDef_Default = tlm.tlmCellDef_Default.Clone();
			TableLayoutManager table = tlm as TableLayoutManager;
			tlmCellDef_Header = table != null ? table.tlmCellDef_Header.Clone() : new TlmCellDef();
			ListLayoutManager list = tlm as ListLayoutManager;
			tlmColumnDef = list != null ? list.tlmColumnDef_Default.Clone() : new TlmColumnDef();
		}

		/// <summary>Adds a string to this column's cell of the current row (on the current line of the cell).</summary>
		public void Add(RepObj repObj)
		{
			tlm.Cell(index).Add((RepString)repObj);
			if (tlm.closed)
				tlm.Commit();
		}

		/// <summary>Ends the current line of the cell; the next line starts rLineFeed points below.</summary>
		public void NewLine(double rLineFeed)
		{
			tlm.Cell(index).NewLine(rLineFeed * FontProp.PtToMM);
		}
	}

	public class TlmColumnMM : TlmColumn
	{
		public TlmColumnMM(ListLayoutManager tlm, double rWidthMM) : base(tlm, "", rWidthMM) { }
		public TlmColumnMM(TableLayoutManager tlm, string sHeader, double rWidthMM) : base(tlm, sHeader, rWidthMM) { }
	}

	/// <summary>A row: one cell per column.</summary>
	public class TlmRow
	{
		internal readonly TlmCell[] cells;

		internal TlmRow(TlmBase tlm, bool header)
		{
			cells = new TlmCell[tlm.cols.Count];
			for (int i = 0; i < cells.Length; i++)
				cells[i] = new TlmCell((header ? tlm.cols[i].tlmCellDef_Header : tlm.cols[i].tlmCellDef_Default).Clone());
		}
	}

	/// <summary>Text of a cell: lines (ended by NewLine) of strings, wrapped to the column width on layout.</summary>
	internal class TlmCell
	{
		private class TextLine { internal readonly List<RepString> items = new List<RepString>(); internal double feed = -1; }
		private class Frag { internal FontProp font; internal StringBuilder text = new StringBuilder(); }
		private class VisLine { internal readonly List<Frag> frags = new List<Frag>(); internal double width, height, ascent; internal bool wrapped; }

		internal readonly TlmCellDef def;
		private readonly List<TextLine> lines = new List<TextLine> { new TextLine() };
		private List<VisLine> vis;
		internal double contentH;

		internal TlmCell(TlmCellDef def) { this.def = def; }

		internal void Add(RepString s) { lines[lines.Count - 1].items.Add(s); }

		internal void NewLine(double feedMM)
		{
			lines[lines.Count - 1].feed = feedMM;
			lines.Add(new TextLine());
		}

		private static void Append(VisLine v, FontProp f, string t)
		{
			Frag last = v.frags.Count > 0 ? v.frags[v.frags.Count - 1] : null;
			if (last == null || last.font != f)
			{
				last = new Frag { font = f };
				v.frags.Add(last);
			}
			last.text.Append(t);
			v.width += f.WidthMM(t);
		}

		private VisLine Wrap(VisLine cur)
		{
			// trailing spaces of the broken line are dropped
			for (int i = cur.frags.Count - 1; i >= 0; i--)
			{
				Frag fr = cur.frags[i];
				string t = fr.text.ToString(), trimmed = t.TrimEnd(' ');
				cur.width -= fr.font.WidthMM(t) - fr.font.WidthMM(trimmed);
				fr.text.Length = trimmed.Length;
				if (trimmed.Length > 0) break;
			}
			VisLine v = new VisLine { wrapped = true };
			vis.Add(v);
			return v;
		}

		/// <summary>Lays the text out for a column of the given width; returns the cell's height.</summary>
		internal double Layout(double colWidth)
		{
			double w = Math.Max(0, colWidth - 2 * def.rIndentH_MM);
			TlmTextMode mode = def.tlmTextMode;
			bool single = mode == TlmTextMode.SingleLine || mode == TlmTextMode.SingleText;
			bool hasChars = false, any = false;
			vis = new List<VisLine>();
			foreach (TextLine line in lines)
			{
				VisLine cur = new VisLine();
				vis.Add(cur);
				foreach (RepString s in line.items)
				{
					any = true;
					FontProp f = s.fontProp;
					string text = mode == TlmTextMode.REMOVE_SOFTHYNENS ? s.sText.Replace("\u00AD", "") : s.sText;
					if (text.Trim().Length > 0) hasChars = true;
					if (text.Length == 0 || single)
					{
						Append(cur, f, text);
						continue;
					}
					int p = 0;
					while (p < text.Length)
					{
						if (text[p] == '\r') { p++; continue; }
						if (text[p] == '\n')
						{
							// a line break inside the text starts a new line
							cur = new VisLine();
							vis.Add(cur);
							p++;
							continue;
						}
						bool space = text[p] == ' ';
						int q = p;
						while (q < text.Length && (text[q] == ' ') == space && text[q] != '\n' && text[q] != '\r') q++;
						string tok = text.Substring(p, q - p);
						p = q;
						if (space && cur.wrapped && cur.width == 0) continue;
						double tw = f.WidthMM(tok);
						if (cur.width + tw <= w + 1e-6) { Append(cur, f, tok); continue; }
						if (space) { cur = Wrap(cur); continue; }
						if (cur.width > 0) cur = Wrap(cur);
						if (tw <= w || mode != TlmTextMode.BreakWords) { Append(cur, f, tok); continue; }
						int i = 0;
						while (i < tok.Length)
						{
							int n = 1;
							while (i + n < tok.Length && f.WidthMM(tok.Substring(i, n + 1)) <= w) n++;
							Append(cur, f, tok.Substring(i, n));
							i += n;
							if (i < tok.Length) cur = Wrap(cur);
						}
					}
				}
				if (single && cur.width > w)
				{
					// cut at the cell's edge
					for (int i = cur.frags.Count - 1; i >= 0 && cur.width > w + 1e-6; i--)
					{
						Frag fr = cur.frags[i];
						while (fr.text.Length > 0 && cur.width > w + 1e-6)
						{
							cur.width -= fr.font.WidthMM(fr.text[fr.text.Length - 1].ToString());
							fr.text.Length--;
						}
					}
				}
				foreach (VisLine v in vis)
					if (v.height == 0)
						foreach (Frag fr in v.frags)
						{
							v.ascent = Math.Max(v.ascent, fr.font.rLineFeedMM - fr.font.DescentMM);
							v.height = Math.Max(v.height, fr.font.rLineFeedMM);
						}
				if (line.feed >= 0)
					cur.height = line.feed;
			}
			contentH = 0;
			if (!any || (mode == TlmTextMode.noExtendWithNoChars && !hasChars))
			{
				vis.Clear();
				if (!any)
					foreach (TextLine line in lines)
						if (line.feed > 0) contentH += line.feed;
			}
			foreach (VisLine v in vis) contentH += v.height;
			return contentH > 0 ? contentH + 2 * def.rIndentV_MM : 0;
		}

		/// <summary>Adds the cell's background, text and lines to the container.</summary>
		internal void Draw(Container c, double x, double y, double width, double height)
		{
			if (def.brushProp_Back != null)
				Put(c, x, y, new RepRectMM(def.brushProp_Back, width, height));
			double w = Math.Max(0, width - 2 * def.rIndentH_MM);
			double top = y + def.rIndentV_MM + Math.Max(0, height - 2 * def.rIndentV_MM - contentH) * def.rAlignV;
			foreach (VisLine v in vis)
			{
				double lx = x + def.rIndentH_MM + Math.Max(0, w - v.width) * def.rAlignH;
				foreach (Frag fr in v.frags)
				{
					RepString rs = new RepString(fr.font, fr.text.ToString());
					c.AddMM(lx, top + v.ascent, rs);
					lx += rs.rWidthMM;
				}
				top += v.height;
			}
			Line(c, def.penProp_LineTop, x, y, width, 0);
			Line(c, def.penProp_LineBottom, x, y + height, width, 0);
			Line(c, def.penProp_LineLeft, x, y, 0, height);
			Line(c, def.penProp_LineRight, x + width, y, 0, height);
		}

		private static void Put(Container c, double x, double y, RepObj o)
		{
			c.AddMM(x, y, o);
			o.rAlignV = 0;
		}

		internal static void Line(Container c, PenProp pp, double x, double y, double dx, double dy)
		{
			if (pp != null && pp.rWidthMM > 0)
				Put(c, x, y, new RepLineMM(pp, dx, dy));
		}
	}

	/// <summary>Common part of the list and table layout managers.</summary>
	public abstract class TlmBase : IDisposable
	{
		public delegate void NewContainerEventHandler(object oSender, NewContainerEventArgs ea);

		public class NewContainerEventArgs : EventArgs
		{
			public readonly Container container;
			internal NewContainerEventArgs(Container container) { this.container = container; }
		}

		internal readonly List<TlmColumn> cols = new List<TlmColumn>();
		public TlmCellDef tlmCellDef_Default = new TlmCellDef();
		internal Container container;
		private TlmRow row;
		internal bool closed;
		private double curY;
		internal int rowsInContainer;

		/// <summary>Vertical position in the current container below the rows laid out so far.</summary>
		public double rCurY_MM { get { return curY; } }

		public void NewRow()
		{
			tlmRow_New();
		}

		public TlmRow tlmRow_New()
		{
			Commit();
			row = new TlmRow(this, false);
			return row;
		}

		internal TlmCell Cell(int index)
		{
			if (row == null)
				row = new TlmRow(this, false);
			return row.cells[index];
		}

		internal double ColumnsWidth()
		{
			double w = 0;
			foreach (TlmColumn c in cols) w += c.rWidthMM;
			return w;
		}

		/// <summary>Lays out the current row.</summary>
		internal void Commit()
		{
			if (row == null) return;
			TlmRow r = row;
			row = null;
			PlaceRow(r, RowHeight(r));
		}

		internal double RowHeight(TlmRow r)
		{
			double h = 0;
			for (int i = 0; i < r.cells.Length; i++)
				h = Math.Max(h, r.cells[i].Layout(cols[i].rWidthMM));
			return h;
		}

		internal abstract void PlaceRow(TlmRow r, double height);

		/// <summary>Adds a laid-out row to the current container at the current position.</summary>
		internal void DrawRow(TlmRow r, double height)
		{
			if (container == null) return;
			double x = 0;
			for (int i = 0; i < r.cells.Length; i++)
			{
				if (rowsInContainer == 0)
					TlmCell.Line(container, cols[i].tlmColumnDef.penProp_BorderH, x, curY, cols[i].rWidthMM, 0);
				if (height > 0)
					r.cells[i].Draw(container, x, curY, cols[i].rWidthMM, height);
				x += cols[i].rWidthMM;
			}
			curY += height;
			rowsInContainer++;
		}

		internal void StartContainer(Container c)
		{
			EndContainer();
			container = c;
			container.rWidthMM = ColumnsWidth();
			curY = 0;
			rowsInContainer = 0;
		}

		/// <summary>Draws the bottom border of the current container.</summary>
		internal void EndContainer()
		{
			if (container == null || rowsInContainer == 0) return;
			double x = 0;
			foreach (TlmColumn c in cols)
			{
				TlmCell.Line(container, c.tlmColumnDef.penProp_BorderH, x, curY, c.rWidthMM, 0);
				x += c.rWidthMM;
			}
		}

		public void Dispose()
		{
			if (closed) return;
			Commit();
			EndContainer();
			closed = true;
		}
	}

	/// <summary>Rows laid one below the other into one container that grows with them.</summary>
	public class ListLayoutManager : TlmBase
	{
		internal readonly Report report;
		public TlmColumnDef tlmColumnDef_Default = new TlmColumnDef();

		public ListLayoutManager(Report report)
		{
			this.report = report;
		}

		/// <summary>Makes the container and places its top-left corner at (x, y) of the parent.</summary>
		public void container_CreateMM(Container container_Parent, double rX_MM, double rY_MM)
		{
			Container c = new Container();
			container_Parent.AddMM(rX_MM, rY_MM, c);
			StartContainer(c);
		}

		internal override void PlaceRow(TlmRow r, double height)
		{
			DrawRow(r, height);
			if (container != null)
			{
				container.rWidthMM = ColumnsWidth();
				container.rHeightMM = rCurY_MM;
			}
		}
	}

	/// <summary>A table with a header row, split over containers of fixed height.</summary>
	public class TableLayoutManager : TlmBase
	{
		private readonly FontProp fontProp_Header;
		public TlmCellDef tlmCellDef_Header = new TlmCellDef();
		public double rContainerHeightMM;
		public TlmHeightMode tlmHeightMode = TlmHeightMode.GrowAsNecessary;
		public event NewContainerEventHandler eNewContainer;

		public TableLayoutManager(FontProp fontProp_Header)
		{
			this.fontProp_Header = fontProp_Header;
			tlmCellDef_Header.penProp_LineBottom = new PenPropMM(fontProp_Header.fontDef.report, 0.1);
		}

		/// <summary>Adds a string to the given column of the current row.</summary>
		public void Add(int iColumn, RepObj repObj)
		{
			cols[iColumn].Add(repObj);
		}

		internal override void PlaceRow(TlmRow r, double height)
		{
			if (container == null || (rowsInContainer > 1 && rCurY_MM + height > container.rHeightMM))
				NewContainer();
			DrawRow(r, height);
		}

		/// <summary>Starts a container, lets the caller place it, and draws the header row at its top.</summary>
		private void NewContainer()
		{
			Container c = new Container();
			c.rHeightMM = rContainerHeightMM;
			StartContainer(c);
			eNewContainer?.Invoke(this, new NewContainerEventArgs(c));
			TlmRow header = new TlmRow(this, true);
			for (int i = 0; i < cols.Count; i++)
				header.cells[i].Add(new RepString(fontProp_Header, cols[i].header));
			DrawRow(header, RowHeight(header));
		}
	}
}
