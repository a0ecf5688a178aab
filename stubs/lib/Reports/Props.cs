// Stand-in for the Report.NET library (namespace Root.Reports), written for this project: fonts, pens, brushes.
// Sizes without "MM" are in points (1/72 inch), the others in millimetres, as the callers use them.
using System;
using System.Drawing;

namespace Root.Reports
{
	/// <summary>A font family of the report: one of the standard Type1 fonts of PDF.</summary>
	public class FontDef
	{
		public enum StandardFont { Courier, CourierNew, CourierOblique, Helvetica, TimesRoman, Symbol }

		internal readonly Report report;
		internal readonly StandardFont font;

		public FontDef(Report report, StandardFont font)
		{
			this.report = report;
			this.font = font;
		}
	}

	/// <summary>Font properties: family, size, bold, italic and colour.</summary>
	public class FontProp
	{
		internal const double PtToMM = 25.4 / 72;
		internal readonly FontDef fontDef;
		private double sizeMM;
		public bool bBold;
		public bool bItalic;
		public Color color = Color.Black;

		public FontProp(FontDef fontDef, double rSize)
		{
			this.fontDef = fontDef;
			sizeMM = rSize * PtToMM;
		}

		public double rSize { get { return sizeMM / PtToMM; } set { sizeMM = value * PtToMM; } }
		public double rSizeMM { get { return sizeMM; } set { sizeMM = value; } }

		/// <summary>Distance between two lines of this font.</summary>
		public double rLineFeedMM { get { return sizeMM * Family(out _, out _); } }

		internal FontProp Snapshot() { return (FontProp)MemberwiseClone(); }

		/// <summary>Line feed factor of the family; descent and cap height as parts of the size.</summary>
		internal double Family(out double descent, out double capHeight)
		{
			switch (fontDef.font)
			{
				case FontDef.StandardFont.Helvetica: descent = 0.21; capHeight = 0.72; return 1.15;
				case FontDef.StandardFont.TimesRoman: descent = 0.22; capHeight = 0.66; return 1.12;
				case FontDef.StandardFont.Symbol: descent = 0.22; capHeight = 0.67; return 1.2;
				default: descent = 0.16; capHeight = 0.57; return 1.1;
			}
		}

		internal double DescentMM { get { Family(out double d, out _); return d * sizeMM; } }
		internal double CapHeightMM { get { Family(out _, out double c); return c * sizeMM; } }

		/// <summary>Name of the standard PDF font for family, bold and italic.</summary>
		internal string PdfName
		{
			get
			{
				switch (fontDef.font)
				{
					case FontDef.StandardFont.Helvetica:
						return "Helvetica" + (bBold ? (bItalic ? "-BoldOblique" : "-Bold") : (bItalic ? "-Oblique" : ""));
					case FontDef.StandardFont.TimesRoman:
						return bBold ? (bItalic ? "Times-BoldItalic" : "Times-Bold") : (bItalic ? "Times-Italic" : "Times-Roman");
					case FontDef.StandardFont.Symbol:
						return "Symbol";
					case FontDef.StandardFont.CourierOblique:
						return bBold ? "Courier-BoldOblique" : "Courier-Oblique";
					default: // Courier and Courier New (not a standard PDF font: drawn as Courier)
						return "Courier" + (bBold ? (bItalic ? "-BoldOblique" : "-Bold") : (bItalic ? "-Oblique" : ""));
				}
			}
		}

		private short[] Widths
		{
			get
			{
				switch (fontDef.font)
				{
					case FontDef.StandardFont.Helvetica: return bBold ? FontMetrics.HelveticaBold : FontMetrics.Helvetica;
					case FontDef.StandardFont.TimesRoman:
						return bBold ? (bItalic ? FontMetrics.TimesBoldItalic : FontMetrics.TimesBold) : (bItalic ? FontMetrics.TimesItalic : FontMetrics.TimesRoman);
					case FontDef.StandardFont.Symbol: return FontMetrics.Symbol;
					default: return null; // Courier: every glyph is 600 wide
				}
			}
		}

		/// <summary>Width of the text in millimetres.</summary>
		internal double WidthMM(string text)
		{
			short[] w = Widths;
			bool symbol = fontDef.font == FontDef.StandardFont.Symbol;
			double units = 0;
			foreach (char c in text)
			{
				int code = symbol ? (c < 256 ? c : 0) : FontMetrics.WinAnsi(c);
				if (code < 32) continue;
				units += w == null ? 600 : w[code - 32];
			}
			return units / 1000 * sizeMM;
		}
	}

	public class FontPropMM : FontProp
	{
		public FontPropMM(FontDef fontDef, double rSizeMM) : base(fontDef, rSizeMM / PtToMM) { }
	}

	/// <summary>Pen for lines and borders. A width of 0 draws nothing.</summary>
	public class PenProp
	{
		internal readonly Report report;
		private double widthMM;
		internal Color color;
		/// <summary>Dash pattern in points (both 0: solid line).</summary>
		public double rPatternOn;
		public double rPatternOff;

		public PenProp(Report report, double rWidth, Color color)
		{
			this.report = report;
			widthMM = rWidth * FontProp.PtToMM;
			this.color = color;
		}

		public double rWidthMM { get { return widthMM; } set { widthMM = value; } }

		internal PenProp Snapshot() { return (PenProp)MemberwiseClone(); }
	}

	public class PenPropMM : PenProp
	{
		public PenPropMM(Report report, double rWidthMM) : this(report, rWidthMM, Color.Black) { }
		public PenPropMM(Report report, double rWidthMM, Color color) : base(report, rWidthMM / FontProp.PtToMM, color) { }
	}

	/// <summary>Brush for filled areas (cell backgrounds).</summary>
	public class BrushProp
	{
		internal readonly Report report;
		internal readonly Color color;

		public BrushProp(Report report, Color color)
		{
			this.report = report;
			this.color = color;
		}
	}
}
