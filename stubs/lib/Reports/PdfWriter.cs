// Stand-in for the Report.NET library (namespace Root.Reports), written for this project: the PDF 1.4 writer.
// Page content is drawn in millimetres with y downwards (one transformation at the start of each page).
// Text uses the standard Type1 fonts with WinAnsiEncoding; content streams are Flate-compressed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Root.Reports
{
	/// <summary>Collects the drawing operators of one page and the fonts and images they use.</summary>
	internal class PdfContent
	{
		internal readonly StringBuilder sb = new StringBuilder();
		private readonly Dictionary<string, string> fonts;
		private readonly Dictionary<PdfImage, string> images;

		internal PdfContent(Dictionary<string, string> fonts, Dictionary<PdfImage, string> images)
		{
			this.fonts = fonts;
			this.images = images;
		}

		internal static string N(double d)
		{
			return Math.Round(d, 4).ToString("0.####", CultureInfo.InvariantCulture);
		}

		private static string Rgb(Color c)
		{
			return N(c.R / 255.0) + " " + N(c.G / 255.0) + " " + N(c.B / 255.0);
		}

		internal void Op(string s)
		{
			sb.Append(s).Append('\n');
		}

		internal void Text(FontProp fp, string text, double x, double baseline)
		{
			if (text.Length == 0) return;
			string name = fp.PdfName;
			if (!fonts.TryGetValue(name, out string res))
			{
				res = "F" + (fonts.Count + 1);
				fonts.Add(name, res);
			}
			bool symbol = fp.fontDef.font == FontDef.StandardFont.Symbol;
			StringBuilder s = new StringBuilder("(");
			foreach (char c in text)
			{
				int code = symbol ? (c < 256 ? c : '?') : FontMetrics.WinAnsi(c);
				if (code == 0) code = '?';
				if (code == '(' || code == ')' || code == '\\') s.Append('\\').Append((char)code);
				else if (code < 32 || code > 126) s.Append('\\').Append(Convert.ToString(code, 8).PadLeft(3, '0'));
				else s.Append((char)code);
			}
			s.Append(')');
			Op("BT /" + res + " " + N(fp.rSizeMM) + " Tf " + Rgb(fp.color) + " rg 1 0 0 -1 " + N(x) + " " + N(baseline) + " Tm " + s + " Tj ET");
		}

		private bool Pen(PenProp pp)
		{
			if (pp == null || pp.rWidthMM <= 0) return false;
			string dash = "[] 0 d";
			if (pp.rPatternOn > 0 && pp.rPatternOff > 0)
				dash = "[" + N(pp.rPatternOn * FontProp.PtToMM) + " " + N(pp.rPatternOff * FontProp.PtToMM) + "] 0 d";
			Op(N(pp.rWidthMM) + " w " + Rgb(pp.color) + " RG " + dash);
			return true;
		}

		internal void Line(PenProp pp, double x1, double y1, double x2, double y2)
		{
			if (Pen(pp))
				Op(N(x1) + " " + N(y1) + " m " + N(x2) + " " + N(y2) + " l S");
		}

		internal void Rect(PenProp pp, double x, double y, double w, double h)
		{
			if (Pen(pp))
				Op(N(x) + " " + N(y) + " " + N(w) + " " + N(h) + " re S");
		}

		internal void Fill(Color c, double x, double y, double w, double h)
		{
			Op(Rgb(c) + " rg " + N(x) + " " + N(y) + " " + N(w) + " " + N(h) + " re f");
		}

		internal void Image(PdfImage img, double x, double y, double w, double h)
		{
			if (!images.TryGetValue(img, out string res))
			{
				res = "Im" + (images.Count + 1);
				images.Add(img, res);
			}
			Op("q " + N(w) + " 0 0 " + N(-h) + " " + N(x) + " " + N(y + h) + " cm /" + res + " Do Q");
		}
	}

	/// <summary>Image data ready for a PDF image XObject.</summary>
	internal class PdfImage
	{
		internal int width, height, bits = 8;
		internal string colorSpace, filter;
		internal bool invertCmyk;
		internal byte[] data;
		private long sourceLength;
		// the same stream (a logo drawn on every page) is embedded once
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Stream, PdfImage> cache =
			new System.Runtime.CompilerServices.ConditionalWeakTable<Stream, PdfImage>();

		internal static PdfImage From(Stream stream)
		{
			if (stream.CanSeek && cache.TryGetValue(stream, out PdfImage known) && known.sourceLength == stream.Length)
				return known;
			if (stream.CanSeek) stream.Position = 0;
			MemoryStream ms = new MemoryStream();
			stream.CopyTo(ms);
			PdfImage img = Load(ms.ToArray());
			if (stream.CanSeek)
			{
				cache.Remove(stream);
				cache.Add(stream, img);
			}
			return img;
		}

		private static PdfImage Load(byte[] b)
		{
			PdfImage img = new PdfImage();
			img.sourceLength = b.Length;
			if (b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && img.ReadJpeg(b))
			{
				img.data = b;
				img.filter = "DCTDecode";
				return img;
			}
			// Other formats (PNG, BMP, GIF...): decoded and stored as RGB samples.
			using (Bitmap bmp = new Bitmap(new MemoryStream(b)))
			{
				img.width = bmp.Width;
				img.height = bmp.Height;
				img.colorSpace = "DeviceRGB";
				byte[] rgb = new byte[img.width * img.height * 3];
				int i = 0;
				for (int yy = 0; yy < img.height; yy++)
					for (int xx = 0; xx < img.width; xx++)
					{
						Color c = bmp.GetPixel(xx, yy);
						// transparent pixels become white
						rgb[i++] = (byte)(255 - (255 - c.R) * c.A / 255);
						rgb[i++] = (byte)(255 - (255 - c.G) * c.A / 255);
						rgb[i++] = (byte)(255 - (255 - c.B) * c.A / 255);
					}
				img.data = PdfWriter.Deflate(rgb);
				img.filter = "FlateDecode";
			}
			return img;
		}

		/// <summary>Reads size and colour components from the JPEG frame header.</summary>
		private bool ReadJpeg(byte[] b)
		{
			int p = 2;
			bool adobe = false;
			while (p + 4 <= b.Length)
			{
				if (b[p] != 0xFF) return false;
				int m = b[p + 1];
				if (m == 0xFF) { p++; continue; }
				int len = (b[p + 2] << 8) | b[p + 3];
				if (m == 0xEE) adobe = true;
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					if (p + 9 >= b.Length) return false;
					bits = b[p + 4];
					height = (b[p + 5] << 8) | b[p + 6];
					width = (b[p + 7] << 8) | b[p + 8];
					int comps = b[p + 9];
					colorSpace = comps == 1 ? "DeviceGray" : comps == 4 ? "DeviceCMYK" : "DeviceRGB";
					invertCmyk = comps == 4 && adobe;
					return true;
				}
				p += 2 + len;
			}
			return false;
		}
	}

	/// <summary>Writes the objects of the PDF file: catalog, page tree, fonts, images, pages and contents.</summary>
	internal class PdfWriter
	{
		private readonly Report report;
		private readonly Stream stream;
		private readonly List<long> offsets = new List<long>();
		private long pos;

		internal PdfWriter(Report report, Stream stream)
		{
			this.report = report;
			this.stream = stream;
		}

		internal static byte[] Deflate(byte[] data)
		{
			MemoryStream ms = new MemoryStream();
			ms.WriteByte(0x78); ms.WriteByte(0x9C); // zlib header
			using (DeflateStream ds = new DeflateStream(ms, CompressionLevel.Optimal, true))
				ds.Write(data, 0, data.Length);
			uint a = 1, b = 0; // Adler-32
			foreach (byte x in data)
			{
				a = (a + x) % 65521;
				b = (b + a) % 65521;
			}
			uint adler = (b << 16) | a;
			ms.WriteByte((byte)(adler >> 24)); ms.WriteByte((byte)(adler >> 16));
			ms.WriteByte((byte)(adler >> 8)); ms.WriteByte((byte)adler);
			return ms.ToArray();
		}

		private void Raw(byte[] b)
		{
			stream.Write(b, 0, b.Length);
			pos += b.Length;
		}

		private void Raw(string s)
		{
			Raw(Encoding.ASCII.GetBytes(s));
		}

		private void BeginObj(int n)
		{
			while (offsets.Count < n) offsets.Add(0);
			offsets[n - 1] = pos;
			Raw(n + " 0 obj\n");
		}

		private void Obj(int n, string body)
		{
			BeginObj(n);
			Raw(body + "\nendobj\n");
		}

		private void StreamObj(int n, string dict, byte[] data)
		{
			BeginObj(n);
			Raw("<< " + dict + " /Length " + data.Length + " >>\nstream\n");
			Raw(data);
			Raw("\nendstream\nendobj\n");
		}

		internal void Write()
		{
			Dictionary<string, string> fonts = new Dictionary<string, string>();
			Dictionary<PdfImage, string> images = new Dictionary<PdfImage, string>();
			List<Page> pages = report.pages;
			List<byte[]> contents = new List<byte[]>();
			foreach (Page page in pages)
			{
				PdfContent pc = new PdfContent(fonts, images);
				double k = 72 / 25.4;
				pc.Op("q " + PdfContent.N(k) + " 0 0 " + PdfContent.N(-k) + " 0 " + PdfContent.N(page.rHeightMM * k) + " cm 0 J 0 j");
				page.Draw(pc, 0, 0);
				pc.Op("Q");
				contents.Add(Deflate(Encoding.ASCII.GetBytes(pc.sb.ToString())));
			}

			// object numbers: 1 catalog, 2 pages, 3 resources, then fonts, images, and two per page
			int next = 4;
			Dictionary<string, int> fontObj = new Dictionary<string, int>();
			foreach (string f in fonts.Keys) fontObj[f] = next++;
			Dictionary<PdfImage, int> imgObj = new Dictionary<PdfImage, int>();
			foreach (PdfImage i in images.Keys) imgObj[i] = next++;
			int firstPage = next;

			Raw("%PDF-1.4\n");
			Raw(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' });
			Obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
			StringBuilder kids = new StringBuilder();
			for (int i = 0; i < pages.Count; i++) kids.Append(firstPage + 2 * i).Append(" 0 R ");
			Obj(2, "<< /Type /Pages /Kids [ " + kids + "] /Count " + pages.Count + " >>");
			StringBuilder res = new StringBuilder("<< /ProcSet [/PDF /Text /ImageC /ImageB] /Font << ");
			foreach (KeyValuePair<string, string> f in fonts) res.Append("/" + f.Value + " " + fontObj[f.Key] + " 0 R ");
			res.Append(">> /XObject << ");
			foreach (KeyValuePair<PdfImage, string> i in images) res.Append("/" + i.Value + " " + imgObj[i.Key] + " 0 R ");
			res.Append(">> >>");
			Obj(3, res.ToString());
			foreach (KeyValuePair<string, int> f in fontObj)
				Obj(f.Value, "<< /Type /Font /Subtype /Type1 /BaseFont /" + f.Key
					+ (f.Key == "Symbol" ? "" : " /Encoding /WinAnsiEncoding") + " >>");
			foreach (KeyValuePair<PdfImage, int> i in imgObj)
			{
				PdfImage im = i.Key;
				StreamObj(i.Value, "/Type /XObject /Subtype /Image /Width " + im.width + " /Height " + im.height
					+ " /ColorSpace /" + im.colorSpace + " /BitsPerComponent " + im.bits + " /Filter /" + im.filter
					+ (im.invertCmyk ? " /Decode [1 0 1 0 1 0 1 0]" : ""), im.data);
			}
			for (int i = 0; i < pages.Count; i++)
			{
				int n = firstPage + 2 * i;
				Obj(n, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + PdfContent.N(pages[i].rWidthMM * 72 / 25.4) + " "
					+ PdfContent.N(pages[i].rHeightMM * 72 / 25.4) + "] /Resources 3 0 R /Contents " + (n + 1) + " 0 R >>");
				StreamObj(n + 1, "/Filter /FlateDecode", contents[i]);
			}

			long xref = pos;
			StringBuilder x = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
			foreach (long o in offsets) x.Append(o.ToString("0000000000")).Append(" 00000 n \n");
			x.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			Raw(x.ToString());
		}
	}
}
