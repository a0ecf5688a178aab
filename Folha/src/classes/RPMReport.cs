/*
 * Builds a text report page by page in a three-column DataTable, then shows it in a preview form
 * or sends it to a dot-matrix printer. Callers either write lines through linhNormal, titulo,
 * tracos and ultLinha, or hand a table to relBasico, which builds headers, groups, detail rows and
 * totals with those same methods. Each line is a run of fields, and each field is its text
 * followed by RPMCF, a width, a dash, an alignment letter and a bar. A PAGINA ATUAL marker row
 * opens each page, and ctaLinha counts lines against MxLinha. Reporter and EpsonCodes do the raw
 * printing for direct output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;
using System.Data.OracleClient;

namespace Folha.classes
{
    public class RPMReport
    {
        /// <summary>
        /// Holds one row per stored line: COLUNA1 has the text, COLUNA2 has the field layout as
        /// start-widthLetter entries, and COLUNA3 has a tag such as ID_REG or ID_TRACOS.
        /// </summary>
        private DataTable tblDados;
		private string[] linTitulo;
		private string[] linTitDetal;
		/// <summary>
		/// Report-wide running total of each sum column, indexed like the campSoma array passed to
		/// relBasico.
		/// </summary>
		private double[] FTotCpSom;
		/// <summary>
		/// Holds the same per-column totals for the current group only, and fechaGrupo clears them
		/// after it writes the group line.
		/// </summary>
		private double[] FTotGrpSom;
        private string titRel, nome = "relatorio", portImpr = "LPT1";
		/// <summary>
		/// Rows queued for the current page in direct matrix printing; enviPagDir prints them and
		/// empties the list.
		/// </summary>
		private System.Collections.ArrayList listLinPag;
		public DataTable TblExport = null;
		private char tipImpr;
		/// <summary>
		/// ctaLinha counts the lines on the current page, leaving out marker rows, and ctaPagina
		/// counts the pages started.
		/// </summary>
		private int qtdCol = 79, ctaLinha = 0, ctaPagina = 0;
		/// <summary>
		/// Lines per page: finalPag pads with blank lines up to this count, and ultLinha breaks the
		/// page before it is passed.
		/// </summary>
		public int MxLinha = 62 ;
		private double FTotGrup = 0, FTotRelat = 0;
		private int FQtdGrup = 0, FQtdRelat = 0;
        private int nrCopias = 1;
        private bool contReg = true, soImprim = false, ejeta=true;
		/// <summary>
		/// Index of the next tblDados row to draw in graphic printing, kept from one PrintPage call
		/// to the next.
		/// </summary>
		private int FLinRelGraf = 0;
		/// <summary>
		/// Text placed before and after every line in direct printing, where printer font control
		/// codes can go.
		/// </summary>
		private string abrFonte = "", fechFonte = "";
		private string ordConfer = "1", ordFechFol="1";

		public double EntLinGraf = 2;
        public bool ComRodape = true;
        /// <summary>
        /// Bar-separated names of the currency columns met while building the report, for example
        /// |SALARIO|DESCONTO|.
        /// </summary>
        public string StrCpoVlr = "";

		 public RPMReport(string titRel, bool soImprim = false)
            {
                Application.DoEvents();
                // An empty title falls back to the company name held in Empresa.
                if (titRel.Equals(""))
                    this.titRel = Empresa.Nome;
                else
                    this.titRel = titRel;
                
                this.soImprim = soImprim;

                if (this.titRel != null)
                    if (this.titRel.Length > 0)
                    {
                        // The title is centred in qtdCol and cut to qtdCol-9 characters, which is
                        // 70 with the default 79, so it fits beside the 9-character page field
                        // that titulo writes.
                        this.titRel = Funcao.alinhTexto(Componentes.SYRELIN.Bases.Tipos.Align.center, this.titRel, qtdCol);
                        this.titRel = this.titRel.Remove(qtdCol - 9);
                    }
                tblDados = new DataTable();
                tblDados.Columns.Add("COLUNA1");
                tblDados.Columns.Add("COLUNA2");
                tblDados.Columns.Add("COLUNA3");
                // Subscribing an empty handler keeps the event non-null, so getTextCol can raise
                // it without a check.
                getText += new getTextEventHandler(auxGetText);

                if (soImprim)
                {
                    listLinPag = new System.Collections.ArrayList();
                    // Direct printing needs the page queue and the port named in the
                    // configuration, which is LPT1 when the setting is absent.
                    portImpr = utils.getVlrConfig(Application.StartupPath, "portaImp", "LPT1");
                }
                // TpImpres picks the output: 1 is the dot-matrix path and any other value is the
                // graphic path. char.Parse throws unless the setting is exactly one character.
                tipImpr = char.Parse(utils.getVlrConfig(Application.StartupPath, "TpImpres", "1"));
            }//fim Report

		/// <summary>
		/// A handler may rewrite texto, the formatted value of field nomField in row linTabl,
		/// before that value goes into the line.
		/// </summary>
		public delegate void getTextEventHandler(ref string texto, string nomField, DataRow linTabl);
		public event getTextEventHandler getText;

		private void auxGetText(ref string texto, string nomField, DataRow linTabl) {}
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

		public string FechFonte
		{
			get { return fechFonte; }
			set { fechFonte = value; }
		}
		
		public string AbrFonte
		{
			get { return abrFonte; }
			set { abrFonte = value; }
		}
        public char TipImpr
        {
            get { return tipImpr; }
            set { tipImpr = value; }
        }

        public bool Ejeta
        {
            get { return ejeta; }
            set { ejeta = value; }
        }

        public int NrCopias { get => nrCopias; set => nrCopias = value; }

        public string PortImpr
        {
            get { return portImpr; }
            set { portImpr = value; }
        }

        public bool ContReg
        {
            get { return contReg; }
            set { contReg = value; }
        }

        public DataTable TblDados
        {
            get { return tblDados; }
            set { tblDados = value; }
        }

        public int CtaLinha
        {
            get { return ctaLinha; }
            set { ctaLinha = value; }
        }

        public int CtaPagina
        {
            get { return ctaPagina; }
            set { ctaPagina = value; }
        }

        public int QtdCol
        {
            get { return qtdCol; }
            set { qtdCol = value; }
        }
		
		public string[] LinTitDetal
		{
			get { return linTitDetal; }
			set { linTitDetal = value; }
		}

		public string[] LinTitulo
		{
			get { return linTitulo; }
			set { linTitulo = value; }
		}
		
		public string OrdConfer
		{
			get { return ordConfer; }
			set { ordConfer = value; }
		}
		
		public string OrdFechFol
		{
			get { return ordFechFol; }
			set { ordFechFol = value; }
		}
		
		private void enviPagDir()
		{
		DataRow[] vLinha = new DataRow[listLinPag.Count];
			listLinPag.CopyTo(vLinha);
		int vLin = 0, vCol=0;
			impPagina(vLinha, ref vLin, ref vCol);
			listLinPag.Clear();
			vLinha = null;
		}
		
		/// <summary>
		/// Lays out one logical line from its RPMCF fields and appends it to tblDados. For
		/// "NOMERPMCF10-L|12,50RPMCF8-R|", the field contents are aligned by Funcao.alinhTexto in
		/// widths 10 and 8, and COLUNA2 becomes "0-10L 10-8R".
		/// </summary>
		public void linhNormal(string texto, string idCol3 = "")
		{
		string StrTam="", strLin, StrLetr, strTexto = "";	
		int i, s, TamCpo, vCtaCar = 0, vCtaLinCol;
			
			// A COLUNA3 suffix overrides idCol3, so a ready-made line can carry its own tag, as
			// relBasico does with COLUNA3TIT_GRUPO.
			if (texto.IndexOf("COLUNA3") >= 0)
			{	
				idCol3 = texto.Substring(texto.IndexOf("COLUNA3")+7);
				texto = texto.Remove(texto.IndexOf("COLUNA3"));
			}
			
			// Plain text becomes one left-aligned field as wide as the text itself; for example,
			// "ABC" becomes "ABCRPMCF3-L|".
			if (texto.IndexOf("RPMCF") < 0)
				texto += "RPMCF"+texto.Length.ToString()+"-L|";
			
			while (texto.IndexOf("RPMCF") >= 0) 
			{
				i = texto.IndexOf("RPMCF");
				// s is the first bar in what remains, so each pass handles the leftmost field, and
				// the text before RPMCF is that field's content.
				s = texto.IndexOf("|");
				StrLetr = texto[s-1].ToString();
				
				// When the letter is not L, R or C, the warning text takes the field's place with
				// no width applied, and everything up to the field's bar is dropped.
				if (!("|L|R|C|").Contains("|"+StrLetr+"|"))
				{
					strLin = "VALOR INVALIDO NO CADASTRO";
					texto = texto.Substring(i);
					s = texto.IndexOf("|");
					texto = texto.Substring(s+1);
				}
				else 
				{
					// The width sits between RPMCF and the dash: in "RPMCF12-R|", the substring
					// from i+5 with length s-i-7 is "12".
					TamCpo = Funcoes.StrToInt(texto.Substring(i+5, s-i-7));
				
					strLin = texto.Substring(0, i);
					texto = texto.Substring(s+1);
					// Each field is recorded as start-widthLetter, so field positions stay known
					// after the texts are joined into one string.
					StrTam += vCtaCar.ToString()+"-"+TamCpo.ToString()+StrLetr+" ";
					vCtaCar += TamCpo;

					switch (StrLetr) 
					{
						case "L":
							strLin = Funcao.alinhTexto(Componentes.SYRELIN.Bases.Tipos.Align.left, strLin, TamCpo);
							break;
						case "R":
							strLin = Funcao.alinhTexto(Componentes.SYRELIN.Bases.Tipos.Align.rigth, strLin, TamCpo);
							break;
						case "C":
							strLin = Funcao.alinhTexto(Componentes.SYRELIN.Bases.Tipos.Align.center, strLin, TamCpo);
							break;
					}
					// Content longer than its field is cut, so a field never pushes the fields
					// after it to the right.
					if (strLin.Length > TamCpo)
						strLin = strLin.Substring(0,TamCpo);
				}
				strTexto += strLin;
			}//fim while	
			strLin = strTexto;
			vCtaLinCol = 0;
					
			// Lines longer than qtdCol are split into rows of qtdCol characters, and every row
			// gets the same layout and tag. With qtdCol at 79, a 100-character line gives rows of
			// 79 and 21 characters, and a remainder made only of spaces adds no row. RPMBREAK
			// marks that the last piece has been written.
			while (!strLin.Equals("RPMBREAK"))
			{
				DataRow vLinha = tblDados.NewRow();	
				if (strLin.Length > qtdCol)				
					vLinha[0] = strLin.Substring(0, qtdCol);
				else 
					vLinha[0] = strLin;
				vLinha[1] = StrTam.Trim();
				vLinha[2] = idCol3;

				tblDados.Rows.Add(vLinha);
				
				if (strLin.Length > qtdCol)
					strLin = strLin.Substring(qtdCol);
				else
					strLin = "RPMBREAK";
				
				vCtaLinCol+=1;
				if (strLin.Trim().Equals(""))
					break;
			}
			
			// Marker rows are not counted in ctaLinha. In direct matrix printing, a new marker
			// sends the page already queued, except before the first page has started.
			if (strTexto.IndexOf("PAGINA ATUAL: ") < 0)
			{
				ctaLinha += vCtaLinCol;
				// Every row added for this line is queued, so all pieces of a wrapped line
				// reach the printer.
				if (soImprim && tipImpr.ToString().Equals("1"))
					for (int k = tblDados.Rows.Count - vCtaLinCol; k < tblDados.Rows.Count; k++)
						listLinPag.Add(tblDados.Rows[k]);
			}
			else if (soImprim && tipImpr.ToString().Equals("1") && ctaPagina > 0)
				enviPagDir();
		}
		
		/// <summary>
		/// Each blank line is an empty field, which linhNormal stores as one empty row and counts
		/// toward ctaLinha.
		/// </summary>
		public void linhBranco(int qtde = 1)
		{
			for (int i = 0; i < qtde; i++)
			{
				linhNormal("","");
			}
		}
		
		/// <summary>
		/// Writes a line of qtdCol dashes tagged ID_TRACOS, with ID_FECHAGRUPO appended to the tag
		/// when requested.
		/// </summary>
		public void tracos(bool addLinhGraf)
		{
		string StrTraco = "", vTipo;
			for (int i = 0; i < qtdCol; i++)
				StrTraco += "-";
				
			vTipo = "ID_TRACOS";
			if (addLinhGraf)
				vTipo += "ID_FECHAGRUPO";
			
			linhNormal(StrTraco, vTipo);
		}
		
		public void tracos() { tracos(false); }
		
		/// <summary>
		/// Fills the rest of the page with blank rows: with MxLinha at 62 and ctaLinha at 58 it
		/// adds 4, and it adds nothing once the page is full or over.
		/// </summary>
		public void finalPag()
        {
            linhBranco(MxLinha - ctaLinha);
		}
		
		/// <summary>
		/// Starts a page with only the marker row; the page before it is padded only when it
		/// already has lines.
		/// </summary>
		public void titulo()
		{
			if (ctaLinha > 0)
				finalPag();
				
			ctaLinha = 0;
				
			linhNormal("PAGINA ATUAL: "+(ctaPagina+1).ToString().PadLeft(3,'0'), "");
			ctaPagina++;
		}

		/// <summary>
		/// Starts a page with the marker, the title line with PAG.n at the right, the subtitles
		/// tagged ID_SUBTITUL_n and the column headers between dash lines. ctaPagina rises once,
		/// after all these lines, so the marker and PAG. show the same number.
		/// </summary>
		public void titulo(bool forProxPag)
		{
			if ((ctaLinha > 0) && forProxPag)
				finalPag();
				
			ctaLinha = 0;
				
			linhNormal("PAGINA ATUAL: "+(ctaPagina+1).ToString().PadLeft(3,'0'), "");
			// The title field is qtdCol-9 wide and the page field is 9 wide, so together they fill
			// exactly qtdCol.
			linhNormal(titRel+"RPMCF"+(qtdCol-9)+"-L|PAG."+(ctaPagina+1)+"RPMCF9-R|", "ID_TITUL_1");
			
			if (linTitulo != null)
			{
				for (int i = 0; i < linTitulo.Length; i++)
					linhNormal(linTitulo[i], "ID_SUBTITUL_"+(i+1));
			}
			
			if (((linTitDetal != null) && (linTitDetal.Length > 0)) )
			{
				tracos();
				for (int i = 0; i < linTitDetal.Length; i++)
					linhNormal(linTitDetal[i], "REG_TIT_REG_"+(ctaPagina+1));
				tracos();
			}
			
			ctaPagina = ctaPagina + 1;
		}

		/// <summary>
		/// Breaks the page when qdeAdd more lines would pass MxLinha. With MxLinha at 62, ctaLinha
		/// at 60 and qdeAdd at 3, it writes linAbxUlt, pads the page, starts the next page with
		/// titles and returns true.
		/// </summary>
		public bool ultLinha(int qdeAdd, string[] linAbxUlt = null)
		{
			if ((ctaLinha+qdeAdd) > MxLinha)
			{
				if (linAbxUlt != null)
					foreach (string s in linAbxUlt)
						linhNormal(s,"");
				finalPag();
				titulo(true);
				return true;
			}
			else
				return false;
			
		}
		
        public void visualiza()
        {
            visualiza("");
        }

		/// <summary>
		/// Outside direct matrix printing, the whole table is shown in the preview form, and the
		/// print mode is added to the form's caption. In direct matrix printing, the last queued
		/// page is sent instead.
		/// </summary>
		public void visualiza(string nomArqPDF)
        {

            if (!soImprim || !tipImpr.ToString().Equals("1"))
            {
                forms.frmVisReport vis = new forms.frmVisReport(tblDados, this, nomArqPDF, TblExport);
                if (tipImpr.ToString().Equals("1"))
                    vis.Text += " (IMPRESSÃO EM MATRICIAL)";
                else
                    vis.Text += " (IMPRESSÃO GRÁFICA)";
                vis.ShowDialog();
                vis.Dispose();
            }
            else
            {
                if (tipImpr.ToString().Equals("1"))
                    enviPagDir();
                else
                    impRelGraf();
            }
        }
		
		/// <summary>
		/// Sends only a form feed to the port, which ejects the current sheet.
		/// </summary>
		public void ejetar() 
		{ 
		Reporter objRPT = new Reporter();
		EpsonCodes objEpson= new EpsonCodes();
			
			objRPT.Output = portImpr;
			objRPT.StartJob();
			objRPT.PutText(objEpson.Eject);
			objRPT.EndJob();
			objRPT.PrintJob();
			
			objRPT = null;
			objEpson = null;
		}

		/// <summary>
		/// Writes the rows one per line from vLin downward at column vCol, with accents removed by
		/// Funcao.RemoveAcento and the font codes around each row. vLin comes back one past the
		/// last row. The job is repeated NrCopias times and ends with a form feed when Ejeta is
		/// set.
		/// </summary>
		public void impPagina(DataRow[] linha, ref int vLin, ref int vCol)
		{
			Reporter objRPT = new Reporter();
            EpsonCodes objEpson = new EpsonCodes();
            objRPT.Output = portImpr;
			objRPT.Copies = nrCopias;
			objRPT.StartJob();
			
			for (int i = 0; i < linha.Length; i++) {
				objRPT.PrintText(vLin, vCol, abrFonte+Funcao.RemoveAcento(linha[i]["COLUNA1"].ToString())+fechFonte);
				vLin++;
			}
            if (ejeta) objRPT.PutText(objEpson.Eject);

			objRPT.EndJob();
			objRPT.PrintJob();
			
			objRPT = null;
			objEpson = null;
		}
		
		/// <summary>
		/// Returns the display text of one column of a row and adds numeric values into the totals.
		/// A missing field gives empty text, and a currency or integer value that does not parse
		/// counts as 0. Currency values show with two decimals and the group separators of the
		/// current culture.
		/// </summary>
		private string getTextCol(DataRow reg, ColReport coluna, ColReport[] cpSoma)
		{
		string vRes="";
		double vValor;
			if (Funcoes.columExist(reg, coluna.FieldName))
				vRes = reg[coluna.FieldName].ToString();
			
			if (coluna.Currency || coluna.Integer)
			{
				double.TryParse(vRes, out vValor);
					
				if (coluna.Currency){
					if (!vRes.Equals(""))
						vRes = string.Format("{0:N2}",vValor);

					// Each currency column name is added to StrCpoVlr only once, and relBasico
					// starts that list as "|".
					if (StrCpoVlr.IndexOf("|"+coluna.FieldName+"|") < 0)
						StrCpoVlr += coluna.FieldName+"|";
				}
				else {
					if (!vRes.Equals(""))
						vRes = vValor.ToString();
				}

				FTotGrup += vValor;
				FTotRelat += vValor;
				
				if (cpSoma != null)
				{
					// Only the first sum column with the same field name receives the value.
					for (int i = 0; i < cpSoma.Length; i++)
					{
						if (coluna.FieldName.Equals(cpSoma[i].FieldName))
						{
							FTotCpSom[i] += vValor;
							FTotGrpSom[i] += vValor;
							break;
						}
					}
				}
			}
			// Handlers see the text already formatted and may replace it.
			getText(ref vRes, coluna.FieldName, reg);
			return vRes;
		}

		/// <summary>
		/// Writes one detail line per row from the visible columns, plus strEntReg after each row
		/// when it is given, and counts the row in the group and report totals. It then breaks the
		/// page if three more lines would pass MxLinha.
		/// </summary>
		private void impDetal(DataRowCollection linhas, ColReport[] colunas, string strEntReg, ColReport[] cpSoma)
		{
		string vTexto;	
			foreach (DataRow row in linhas) 
			{
				vTexto="";
				for (int i = 0; i < colunas.Length; i++)
				{
					// Null entries in colunas are skipped.
					if (colunas[i] != null)
					{
						if (colunas[i].Visivel)
							vTexto += colunas[i].EspAntes+getTextCol(row, colunas[i], cpSoma)+
							"RPMCF"+colunas[i].Tamanho.ToString()+"-"+colunas[i].AlinAbrev.ToString()+"|";
					}
				}
				linhNormal(vTexto,"ID_REG");
				if (strEntReg.Length > 0)
					linhNormal(strEntReg,"ID_REG");
				FQtdGrup++;
				FQtdRelat++;

				ultLinha(3, null);
			}
		}
		
		/// <summary>
		/// Uses the same layout for the rows of one group, as returned by DataTable.Select in
		/// relBasico.
		/// </summary>
		private void impDetal(DataRow[] linhas, ColReport[] colunas, string strEntReg, ColReport[] cpSoma)
		{
		string vTexto;	
				
			foreach (DataRow row in linhas) 
			{ 
				vTexto = "";
				for (int i = 0; i < colunas.Length; i++)
					if (colunas[i].Visivel)
						vTexto += colunas[i].EspAntes+getTextCol(row, colunas[i], cpSoma)+
						"RPMCF"+colunas[i].Tamanho.ToString()+"-"+colunas[i].AlinAbrev.ToString()+"|";
				linhNormal(vTexto,"ID_REG");
				if (strEntReg.Length > 0)
					linhNormal(strEntReg,"ID_REG");
				FQtdGrup++;
				FQtdRelat++;
				ultLinha(3, null);
			}
		}
		
		/// <summary>
		/// The group total line uses the totals accumulated per column in FTotGrpSom for each sum
		/// column. Both group counters are reset after the line is written.
		/// </summary>
		private void fechaGrupo(Grupo g, ColReport[] campSoma)
		{
		string vTexto = "";			
			
			tracos();
			if (g.ContReg || g.SomGrupo)
			{
				if (g.ContReg)
					vTexto = g.TitFechGrp+FQtdGrup.ToString();
				if (campSoma != null) 
				{	
					// The RPMCF after the title turns it into a field as wide as the first sum
					// column's ColInic, so the totals line up under their columns.
					vTexto += "RPMCF"+campSoma[0].ColInic.ToString()+"-L|";

					// Currency sums show with two decimals, and other sums show as the double
					// value itself.
					for (int i = 0; i < campSoma.Length; i++)
						if (campSoma[i].Currency)
							vTexto+=string.Format("{0:N2}", FTotGrpSom[i])+"RPMCF"+campSoma[i].Tamanho.ToString()+"-"+campSoma[i].AlinAbrev.ToString()+"|";
						else if (campSoma[i].Integer)
							vTexto+=FTotGrpSom[i]+"RPMCF"+campSoma[i].Tamanho.ToString()+"-"+campSoma[i].AlinAbrev.ToString()+"|";
						else 
							vTexto+=FTotGrpSom[i]+"RPMCF"+campSoma[i].Tamanho.ToString()+"-"+campSoma[i].AlinAbrev.ToString()+"|";
				}
				FTotGrup=0; FQtdGrup=0;
				if (FTotGrpSom != null) Array.Clear(FTotGrpSom, 0, FTotGrpSom.Length);

				linhNormal(vTexto, "ID_FECHAGRUPO");
				tracos();
			}	
		}
		
		/// <summary>
		/// Builds a whole report from tblRpt: headers from the visible columns, detail rows grouped
		/// by grupo.CpoCodig when a group is given, then group and report totals. It then shows the
		/// report unless PortImpr is EXPORT. When grupo is set, LinTitulo must hold at least one
		/// line, because its last entry is replaced by the group header.
		/// </summary>
		public void relBasico(DataTable tblRpt, ColReport[] colunas, Grupo grupo, ColReport[] campSoma,  string strEntReg = "")
		{
		string vTexto="", vAux1, vAux2 = "";
		bool vErro = false;
		DataRow[] linhCpo;
        StrCpoVlr = "|";
		utils.inicParada("AGUARDE, preparando a Visualização...");
			// The totals arrays match campSoma by index; without sum columns they keep whatever
			// they held before.
			if (campSoma != null) { FTotCpSom = new double[campSoma.Length]; FTotGrpSom = new double[campSoma.Length]; }
			
			if (grupo != null)
				if (tblRpt.Rows.Count > 0)
				{	
					// The group code and description columns are hidden, because the group header
					// already shows them.
					for (int i = 0; i < colunas.Length; i++)
						if ((colunas[i].FieldName == grupo.CpoCodig.FieldName) || (colunas[i].FieldName == grupo.CpoDescr.FieldName)) 
							colunas[i].Visivel = false;
							
					// The header is the code formatted by Funcao.inserCarac to the code column's
					// size with '0', followed by " - " and the description when one is present.
					// When code and description are the same field, only that value is used.
					vAux2 = Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left, tblRpt.Rows[0][grupo.CpoCodig.FieldName].ToString(), grupo.CpoCodig.Tamanho,'0');
                    if (!tblRpt.Rows[0][grupo.CpoDescr.FieldName].ToString().Equals(""))
                        vAux2 += " - " + tblRpt.Rows[0][grupo.CpoDescr.FieldName].ToString();

					if (grupo.CpoCodig.FieldName.Equals(grupo.CpoDescr.FieldName))
						vAux2 = tblRpt.Rows[0][grupo.CpoDescr.FieldName].ToString();
					
					// The COLUNA3TIT_GRUPO suffix makes linhNormal tag this subtitle as TIT_GRUPO.
					linTitulo[linTitulo.Length-1] = grupo.SubTitDesc+vAux2+"COLUNA3TIT_GRUPO";
				}
				
			for (int i = 0; i < colunas.Length; i++)
				if (colunas[i] != null)
					if (colunas[i].Visivel)
						vTexto += colunas[i].EspAntes+colunas[i].Display+"RPMCF"+colunas[i].Tamanho.ToString()+"-"+colunas[i].AlinAbrev.ToString()+"|";

			LinTitDetal = new string[]{vTexto};
			titulo(true);
			
			if (grupo == null)
				impDetal(tblRpt.Rows, colunas, strEntReg, campSoma);
			else 
			{
			string vCodAnt = "";
			int vInt;
			HashSet<string> vCodImp = new HashSet<string>();
				linTitulo[linTitulo.Length-1] = grupo.SubTitDesc+vAux2+"COLUNA3TIT_GRUPO";
				foreach (DataRow rw in tblRpt.Rows) 
				{
					vAux1 = rw[grupo.CpoCodig.FieldName].ToString();
					int.TryParse(vAux1, out vInt);
					if (vCodImp.Contains(vAux1))
						continue;
						
					// Each new code prints all rows with that code using Select. Codes already
					// printed are skipped, so a code that reappears is not printed again.
					if ((vCodAnt.Equals("")) || (vAux1 != vCodAnt))
					{
							if (!vCodAnt.Equals("")) 
							{ 
								// The previous group is closed before the new header is written,
								// so its count and totals end here.
								fechaGrupo(grupo, campSoma);
								
								// Codes that parse to a number above zero are formatted with
								// inserCarac, and all other codes appear as they are.
								if (vInt > 0)
									vAux2 = Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left, rw[grupo.CpoCodig.FieldName].ToString(), grupo.CpoCodig.Tamanho, '0'); 
								else
									vAux2 = vAux1;
									
                                if (!rw[grupo.CpoDescr.FieldName].ToString().Equals(""))
                                    vAux2 += " - " + rw[grupo.CpoDescr.FieldName].ToString();

								if (grupo.CpoCodig.FieldName.ToString().Equals(grupo.CpoDescr.FieldName.ToString()))
									vAux2 = rw[grupo.CpoDescr.FieldName].ToString();
								
								linTitulo[linTitulo.Length-1] = grupo.SubTitDesc+vAux2+"COLUNA3TIT_GRUPO";
								// NovPagFim puts each new group on a new page; otherwise the
								// group's header and a dash line follow in place.
								if (grupo.NovPagFim)
									titulo(true);
								else
								{
									linhNormal(linTitulo[linTitulo.Length-1],"");
									tracos();
								}
							}
							
							if (grupo.CpoCodig.FieldName.ToString().Equals(grupo.CpoDescr.FieldName.ToString()))
                                vAux2 = rw[grupo.CpoDescr.FieldName].ToString();
							
							linTitulo[linTitulo.Length-1] = grupo.SubTitDesc+vAux2+"COLUNA3TIT_GRUPO";
							vCodAnt = vAux1;
							vCodImp.Add(vAux1);

							// Quotes in the code are doubled so the Select filter stays a valid
							// string literal; for example, O'NEIL becomes 'O''NEIL'.
							linhCpo = tblRpt.Select(grupo.CpoCodig.FieldName + " = '" + vAux1.ToString().Replace("'", "''")+"'");
							impDetal(linhCpo, colunas, strEntReg, campSoma);
						}
						if (grupo.CpoCodig.FieldName.ToString().Equals(grupo.CpoDescr.FieldName.ToString()))
							vAux2 = rw[grupo.CpoDescr.FieldName].ToString();
						else
							vAux2 = Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left, rw[grupo.CpoCodig.FieldName].ToString(), grupo.CpoCodig.Tamanho, '0')+" - "+
							rw[grupo.CpoDescr.FieldName].ToString();
						
						
						if (grupo.CpoCodig.ToString().Equals(grupo.CpoDescr.ToString()))
							vAux2=rw[grupo.CpoDescr.FieldName].ToString();
					}
			}
			
			// The last group still needs its closing line after the loop.
			if (grupo != null)
				fechaGrupo(grupo, campSoma);
			else
				tracos();
			
			if (contReg) 
			{
				// Report totals always show two decimals, whatever the column type.
				vTexto="TOTAL DO RELATORIO: "+FQtdRelat.ToString();
				if (campSoma != null) 
				{	
					vTexto += "RPMCF"+campSoma[0].ColInic.ToString()+"-L|";

					for (int i = 0; i < campSoma.Length; i++)
						vTexto+=string.Format("{0:N2}", FTotCpSom[i])+"RPMCF"+campSoma[i].Tamanho.ToString()+"-"+campSoma[i].AlinAbrev.ToString()+"|";
				}
				
				FTotGrup=0; FQtdGrup=0;
				
				linhNormal(vTexto,"");
				tracos();
			}
			
			utils.finalParada();
			// The last page is padded to full length before it is displayed.
			finalPag();
			
			// With PortImpr set to EXPORT nothing is displayed, and the built rows stay in
			// TblDados.
			if (!vErro)
				if (!portImpr.Equals("EXPORT"))
					visualiza();	
		}
		
		
		/// <summary>
		/// Restarts graphic printing from the first row for each print job.
		/// </summary>
		private void RelGraf_Begin_Print(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			FLinRelGraf = 0;
		}

		/// <summary>
		/// Draws one sheet per call: rows from FLinRelGraf in fixed-pitch Courier New, one text
		/// height apart, with marker rows left blank. It stops at the first marker after some text
		/// has been drawn, so each report page becomes one sheet. HasMorePages stays true while
		/// rows remain.
		/// </summary>
		private void RelGraf_PrintPage(object sender,System.Drawing.Printing.PrintPageEventArgs e)
		{
		float yPos = 0;
		int vResto = 0;
		float startX = e.MarginBounds.Left;
		float startY = e.MarginBounds.Top;
		float rightMargin  = e.MarginBounds.Right;
		float bottomMargin = e.MarginBounds.Bottom;
		Pen vPenTraco = new Pen(Color.Black,1);

		Font vFonte = new Font ("Courier New",10) ;

		vResto = 0;
		
		bool vAchou = false;
		while(FLinRelGraf < tblDados.Rows.Count)
		{
			yPos = startY +(vResto * vFonte.GetHeight(e.Graphics));
				
			if (tblDados.Rows[FLinRelGraf][0].ToString().IndexOf("PAGINA ATUAL:") < 0)
			{
				e.Graphics.DrawString(tblDados.Rows[FLinRelGraf][0].ToString(),
					vFonte,Brushes.Black,
					startX,yPos,new StringFormat());
                if (!vAchou)
                    vAchou = true;
			}
            else
                if (vAchou)
                    break;
				
			vResto++;
			FLinRelGraf++;
		}
		
		e.HasMorePages = (FLinRelGraf < tblDados.Rows.Count);
		}
		
		/// <summary>
		/// Prints tblDados on the printer chosen in the standard print dialog, and prints nothing
		/// if the dialog is cancelled.
		/// </summary>
		public void impRelGraf()
		{
				System.Drawing.Printing.PrintDocument VPrintDocument = new System.Drawing.Printing.PrintDocument();
				VPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.RelGraf_PrintPage);
				VPrintDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.RelGraf_Begin_Print);
				System.Windows.Forms.PrintPreviewDialog VPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
				System.Windows.Forms.PrintDialog VDialog = new System.Windows.Forms.PrintDialog();
				VDialog.Document = VPrintDocument;
				if (VDialog.ShowDialog() == DialogResult.OK)
				{
					VPrintDocument.PrinterSettings = VDialog.PrinterSettings;
					VPrintDocument.Print();
				}
		}
    }//fim classe

    /// <summary>
    /// Control codes of Epson (ESC/P) dot-matrix printers used by the direct printing path.
    /// </summary>
    public class EpsonCodes
    {
        /// <summary>Form feed: ejects the current page.</summary>
        public string Eject { get { return "\f"; } }
    }

    /// <summary>
    /// Direct (raw text) printing job for a dot-matrix printer. PrintText places text at a line and
    /// column, moving the print head down with line feeds and across with spaces; PutText sends
    /// control codes as they are. PrintJob writes the job Copies times to the port or file in Output
    /// (for example "LPT1" or "\\server\printer").
    /// </summary>
    public class Reporter
    {
        /// <summary>
        /// Text of the job being built; StartJob must run before PrintText or PutText.
        /// </summary>
        private System.Text.StringBuilder job;
        /// <summary>
        /// Bytes of the finished job, set by EndJob; PrintJob builds them first if they are still
        /// null.
        /// </summary>
        private byte[] jobBytes;
        /// <summary>
        /// Line and column of the print head, used to work out how many line breaks and spaces to
        /// send.
        /// </summary>
        private int linAtu, colAtu;

        /// <summary>
        /// Device or file path that the job is written to.
        /// </summary>
        public string Output = "LPT1";
        public int Copies = 1;

        public void StartJob()
        {
            job = new System.Text.StringBuilder();
            jobBytes = null;
            linAtu = 0;
            colAtu = 0;
        }

        /// <summary>
        /// From the start of a job, PrintText(2, 5, "AB") appends two line breaks, five spaces and
        /// AB, leaving the head at column 7. A column to the left of the head starts a new line,
        /// and a line above the head is never moved back to.
        /// </summary>
        public void PrintText(int linha, int coluna, string texto)
        {
            if (linha > linAtu)
            {
                for (; linAtu < linha; linAtu++)
                    job.Append("\r\n");
                colAtu = 0;
            }
            else if (coluna < colAtu)
            {
                // the head cannot go back up: the text goes on the next line
                job.Append("\r\n");
                linAtu++;
                colAtu = 0;
            }
            job.Append(' ', coluna - colAtu);
            job.Append(texto);
            colAtu = coluna + texto.Length;
        }

        public void PutText(string texto)
        {
            job.Append(texto);
        }

        public void EndJob()
        {
            // An unfinished last line gets its closing line break.
            if (colAtu > 0)
                job.Append("\r\n");
            string s = job.ToString();
            jobBytes = new byte[s.Length];
            // Each character becomes one byte: codes below 256 keep their value, and all others
            // become '?'.
            for (int i = 0; i < s.Length; i++)
                jobBytes[i] = s[i] < 256 ? (byte)s[i] : (byte)'?';
        }

        public void PrintJob()
        {
            if (jobBytes == null)
                EndJob();
            // The port or file is opened for appending, and the job is written Copies times, or
            // once when Copies is 0 or less.
            using (System.IO.FileStream porta = new System.IO.FileStream(Output, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                for (int i = 0; i < Math.Max(1, Copies); i++)
                    porta.Write(jobBytes, 0, jobBytes.Length);
        }
    }
}//fim namespace
