// Stand-in for the Report.NET library (namespace Root.Reports), written for this project: report, pages, objects.
// Coordinates are millimetres from the top-left corner of the page (y grows downwards). An object is placed at
// an anchor point; its alignment tells which point of the object sits on the anchor (strings, lines, rectangles
// and images: left/bottom; containers: left/top). A string's bottom is its baseline. RotateTransform turns the
// object clockwise about its anchor.
using System;
using System.Collections.Generic;
using System.IO;

namespace Root.Reports
{
	/// <summary>Writes a report to a stream.</summary>
	public abstract class Formatter
	{
		internal abstract void Write(Report report, Stream stream);
	}

	/// <summary>Writes a PDF 1.4 file.</summary>
	public class PdfFormatter : Formatter
	{
		internal override void Write(Report report, Stream stream)
		{
			new PdfWriter(report, stream).Write();
		}
	}

	/// <summary>A document: a list of pages, saved through its formatter.</summary>
	public class Report
	{
		private readonly Formatter formatter;
		internal readonly List<Page> pages = new List<Page>();
		private bool created;

		public Report() : this(new PdfFormatter()) { }

		public Report(Formatter formatter)
		{
			this.formatter = formatter;
		}

		/// <summary>Subclasses build their pages here; it runs once, on the first Save.</summary>
		protected virtual void Create() { }

		/// <summary>The page created last.</summary>
		public Page page_Cur { get; internal set; }

		public IEnumerable<Page> enum_Page { get { return pages.ToArray(); } }

		public int iPageCount { get { return pages.Count; } }

		public void Save(string sFileName)
		{
			if (!created)
			{
				created = true;
				Create();
			}
			using (FileStream fs = new FileStream(sFileName, FileMode.Create, FileAccess.Write))
				formatter.Write(this, fs);
		}
	}

	/// <summary>Base of everything placed on a page.</summary>
	public abstract class RepObj
	{
		internal double rX, rY;           // anchor in the parent container
		internal double rAlignH = 0;      // 0 left, 0.5 centre, 1 right
		internal double rAlignV = 1;      // 0 top, 0.5 middle, 1 bottom
		internal double rAngle;           // degrees, clockwise
		private double width, height;

		public double rWidthMM { get { return width; } set { width = value; } }
		public double rHeightMM { get { return height; } set { height = value; } }

		public void RotateTransform(double rAngle)
		{
			this.rAngle += rAngle;
		}

		/// <summary>Draws the object with its box's top-left corner at (x, y) of the current user space.</summary>
		internal abstract void Draw(PdfContent pc, double x, double y);

		/// <summary>Places the object on its anchor relative to the parent's top-left corner (px, py).</summary>
		internal void DrawPlaced(PdfContent pc, double px, double py)
		{
			double ax = px + rX, ay = py + rY;
			double dx = -rAlignH * width, dy = -rAlignV * height;
			if (rAngle == 0)
			{
				Draw(pc, ax + dx, ay + dy);
				return;
			}
			double a = rAngle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
			pc.Op("q " + PdfContent.N(cos) + " " + PdfContent.N(sin) + " " + PdfContent.N(-sin) + " " + PdfContent.N(cos)
				+ " " + PdfContent.N(ax) + " " + PdfContent.N(ay) + " cm");
			Draw(pc, dx, dy);
			pc.Op("Q");
		}
	}

	/// <summary>An area holding other objects; pages and the layout managers' blocks are containers.</summary>
	public class Container : RepObj
	{
		internal readonly List<RepObj> items = new List<RepObj>();

		public Container()
		{
			rAlignV = 0;
		}

		/// <summary>Adds the object with its own alignment at (x, y).</summary>
		public void AddMM(double rX_MM, double rY_MM, RepObj repObj)
		{
			repObj.rX = rX_MM;
			repObj.rY = rY_MM;
			items.Add(repObj);
		}

		private void AddAligned(double rX_MM, double rAlignH, double rY_MM, double rAlignV, RepObj repObj)
		{
			repObj.rAlignH = rAlignH;
			repObj.rAlignV = rAlignV;
			AddMM(rX_MM, rY_MM, repObj);
		}

		/// <summary>Centre of the object's bottom edge at (x, y).</summary>
		public void AddCB_MM(double rX_MM, double rY_MM, RepObj repObj) { AddAligned(rX_MM, 0.5, rY_MM, 1, repObj); }

		/// <summary>Centred horizontally in the container, bottom edge at y.</summary>
		public void AddCB_MM(double rY_MM, RepObj repObj) { AddAligned(rWidthMM / 2, 0.5, rY_MM, 1, repObj); }

		/// <summary>Centre of the object's top edge at (x, y).</summary>
		public void AddCT_MM(double rX_MM, double rY_MM, RepObj repObj) { AddAligned(rX_MM, 0.5, rY_MM, 0, repObj); }

		/// <summary>Right end of the object's top edge at (x, y).</summary>
		public void AddRT_MM(double rX_MM, double rY_MM, RepObj repObj) { AddAligned(rX_MM, 1, rY_MM, 0, repObj); }

		internal override void Draw(PdfContent pc, double x, double y)
		{
			foreach (RepObj o in items)
				o.DrawPlaced(pc, x, y);
		}
	}

	/// <summary>A page of the report (A4 portrait unless changed).</summary>
	public class Page : Container
	{
		private readonly Report report;

		public Page(Report report)
		{
			this.report = report;
			rWidthMM = 210;
			rHeightMM = 297;
			report.pages.Add(this);
			report.page_Cur = this;
		}

		public int iPageNo { get { return report.pages.IndexOf(this) + 1; } }

		public void SetLandscape()
		{
			if (rHeightMM > rWidthMM)
			{
				double h = rHeightMM;
				rHeightMM = rWidthMM;
				rWidthMM = h;
			}
		}
	}

	/// <summary>One line of text in one font. The font's state is taken when the string is made.</summary>
	public class RepString : RepObj
	{
		internal readonly FontProp fontProp;
		internal readonly string sText;

		public RepString(FontProp fontProp, string sText)
		{
			this.fontProp = fontProp.Snapshot();
			this.sText = sText ?? "";
			rWidthMM = this.fontProp.WidthMM(this.sText);
			rHeightMM = this.fontProp.CapHeightMM;
		}

		internal override void Draw(PdfContent pc, double x, double y)
		{
			pc.Text(fontProp, sText, x, y + rHeightMM);
		}
	}

	/// <summary>A line from the anchor corner over (x, y) millimetres.</summary>
	public class RepLineMM : RepObj
	{
		internal readonly PenProp penProp;

		public RepLineMM(PenProp penProp, double rX, double rY)
		{
			this.penProp = penProp.Snapshot();
			rWidthMM = rX;
			rHeightMM = rY;
		}

		internal override void Draw(PdfContent pc, double x, double y)
		{
			pc.Line(penProp, x, y, x + rWidthMM, y + rHeightMM);
		}
	}

	/// <summary>A rectangle: outlined with a pen, or filled with a brush.</summary>
	public class RepRectMM : RepObj
	{
		internal readonly PenProp penProp;
		internal readonly BrushProp brushProp;

		public RepRectMM(PenProp penProp, double rWidthMM, double rHeightMM)
		{
			this.penProp = penProp.Snapshot();
			this.rWidthMM = rWidthMM;
			this.rHeightMM = rHeightMM;
		}

		internal RepRectMM(BrushProp brushProp, double rWidthMM, double rHeightMM)
		{
			this.brushProp = brushProp;
			this.rWidthMM = rWidthMM;
			this.rHeightMM = rHeightMM;
		}

		internal override void Draw(PdfContent pc, double x, double y)
		{
			if (brushProp != null)
				pc.Fill(brushProp.color, x, y, rWidthMM, rHeightMM);
			else
				pc.Rect(penProp, x, y, rWidthMM, rHeightMM);
		}
	}

	/// <summary>An image (JPEG is embedded as it is; other formats are decoded to RGB).</summary>
	public class RepImageMM : RepObj
	{
		internal readonly PdfImage image;

		public RepImageMM(Stream stream, double rWidthMM, double rHeightMM)
		{
			image = PdfImage.From(stream);
			this.rWidthMM = rWidthMM;
			this.rHeightMM = rHeightMM;
		}

		internal override void Draw(PdfContent pc, double x, double y)
		{
			pc.Image(image, x, y, rWidthMM, rHeightMM);
		}
	}
}
