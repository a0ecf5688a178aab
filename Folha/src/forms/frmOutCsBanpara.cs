/*
 * Keeps a list of discount-type events and turns their payroll items for one competence month into
 * a fixed-width text file with a header line, detail lines and a trailer line. The list is stored
 * between sessions as a pipe-delimited string in the extra setting "DMCS_BANPARA": the Shown
 * handler parses it into the list, and FormClosed writes it back from the list. getCodig builds
 * that string, and the same string drives the duplicate check and the SQL event filter used when
 * Ok is pressed. The static getArqFeirLivr works apart from the form: it prompts for parameters
 * and writes a 200-column file, or shows the same layout as a table for checking.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.forms
{
	/// <summary>
	/// Builds on frmCompet, which supplies edtCompet (the competence as MM/yyyy), btnOk, btnFechar
	/// and the two panels used here.
	/// </summary>
	public class frmOutCsBanpara : global::Folha.forms.frmCompet
	{
		/// <summary>
		/// Each item's Text holds an event code and its first subitem holds the event description,
		/// matching the two columns; getCodig reads only Text.
		/// </summary>
		private System.Windows.Forms.ListView lista;
		private System.Windows.Forms.ColumnHeader colEvto;
		private System.Windows.Forms.ColumnHeader colNome;
		private System.Windows.Forms.Button btnIncOutCS;
		private System.Windows.Forms.Button btnLimpList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmOutCsBanpara()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Wraps every listed code in pipes, e.g. codes 12 and 34 give "|12|34|". An empty list
		/// gives just "|", which the Shown parser reads back as no codes.
		/// </summary>
		private string getCodig()
		{
			string retorno  = "|";

			if (0 < lista.Items.Count)
			{
				for (int i = 0; i < lista.Items.Count; i++) retorno = retorno + lista.Items[i].Text + "|";
			}
      		return retorno;

		}

    
		/// <summary>
		/// Creates the row from the code and then attaches the description as the second column's
		/// subitem.
		/// </summary>
		private void addList(string chavEvt, string descEvto)
		{
			System.Windows.Forms.ListViewItem itemLV = new System.Windows.Forms.ListViewItem(chavEvt);
			lista.Items.Add(itemLV);
			itemLV.SubItems.Add(descEvto);

			itemLV = null;
		}



		private void btnIncOutCS_Click(object sender, System.EventArgs e)
		{
			TipoEvento evto = new TipoEvento();

			// Runs the event lookup filtered to type 'D'; the result is read back from evto's
			// Chave and Nome fields.
			evto.Consultar("TIPO_TIPEV = 'D'");

			// An empty Nome after the lookup is treated as nothing chosen, so the list is left
			// unchanged.
			if (!evto.Nome.Value.ToString().Equals(""))
			{
				string codig = getCodig();
				MessageBox.Show(codig);
				// The pipes on both sides stop partial matches: with "|12|34|", code 1 searches
				// for "|1|" and is not found, while code 12 finds "|12|".
				if (0 <= codig.IndexOf("|" + evto.Chave.Value.ToString() + "|"))
				{
					MessageBox.Show("O evento já consta na listagem");
				}
				else
				{
					this.addList(evto.Chave.Value.ToString(), evto.Nome.Value.ToString());
				}
			}

			evto = null;
			// Ok and Clear are enabled only while the list has at least one row, which btnOk_Click
			// relies on.
			btnLimpList.Enabled = (0 < lista.Items.Count);
         	btnOk.Enabled       = btnLimpList.Enabled;
		}

		/// <summary>
		/// Rebuilds the list from the saved setting; the default "" skips the loop entirely.
		/// </summary>
		private void frmOutCsBanpara_Shown(object sender, System.EventArgs e)
		{
			string codigEven = global::Folha.classes.utils.getCfgExtra("DMCS_BANPARA", -1, "");

			string vlr = "";
			int    n   = 0;

			TipoEvento evtoObj;

			// Tracing "|12|34|": drop the leading pipe to get "12|34|", take "12" up to the next
			// pipe, then remove it to leave "|34|". The next pass takes "34" and leaves "|", whose
			// length of 1 ends the loop.
			while (1 < codigEven.Length)
			{
				codigEven = codigEven.Remove(0, 1);
				n         = codigEven.IndexOf("|");
				vlr       = codigEven.Substring(0, n);

				evtoObj = new TipoEvento();

				evtoObj.Chave.Value = vlr;
				// Codes that setVlrObjChave rejects are not listed, so the next FormClosed drops
				// them from the saved setting.
				if (evtoObj.setVlrObjChave())
				{
					this.addList(evtoObj.Chave.Value.ToString(), evtoObj.Nome.Value.ToString());
				}

				evtoObj      = null;
				codigEven    = codigEven.Remove(0, n);
			}
         
         	btnLimpList.Enabled = (0 < lista.Items.Count);
         	btnOk.Enabled       = btnLimpList.Enabled;
		}

		private void frmOutCsBanpara_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
        	// Saves whatever the list holds on close, so clearing the list saves "|".
        	global::Folha.classes.utils.setCfgExtra("DMCS_BANPARA", -1, this.getCodig());
		}

		/// <summary>
		/// Empties the list and disables both buttons, matching the rule kept in the add handler.
		/// </summary>
		private void btnLimpList_Click(object sender, System.EventArgs e)
		{
			lista.Items.Clear();
         	btnLimpList.Enabled = false;
         	btnOk.Enabled       = false;
		}

		/// <summary>
		/// Needs at least one listed code; the button is disabled otherwise.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string codig = this.getCodig();
         	// Strips the outer pipes and turns the inner ones into commas, e.g. "|12|34|" becomes
         	// "12|34" and then "12,34", ready for the SQL IN list.
         	codig = codig.Remove(0, 1);
         	codig = codig.Remove(codig.Length - 1, 1);
         	codig = codig.Replace('|', ',');

         	System.Data.DataSet   cds;
         	double valo;
         	double totCt = 0;
         	DateTime dtaIni;
        
         	// Turns the competence into the month's last day: "02/2024" first gives 01/02/2024,
         	// then DaysInMonth returns 29, giving 29/02/2024.
         	dtaIni = Funcoes.StrToDate("01/" + this.edtCompet.Text);
         	dtaIni = Funcoes.StrToDate(System.DateTime.DaysInMonth(dtaIni.Date.Year, dtaIni.Date.Month).ToString() + "/" + dtaIni.ToString("MM/yyyy"));

        	// Clearing ActiveControl makes WinForms validate the focused field. If its validation
        	// cancels, focus stays there and the check below stops the export.
        	this.ActiveControl = null;
        	// Mono ignores a null ActiveControl: moving the focus to Ok validates the field the same way
        	if (this.ActiveControl != null) btnOk.Focus();
         	if (this.ActiveControl != null && this.ActiveControl != btnOk) return;

        	int  totRg = 0;
         	string snom;

         	System.Windows.Forms.SaveFileDialog sDial = new System.Windows.Forms.SaveFileDialog();

         	// The suggested name is built from the competence text passed through Funcao.soNumero.
         	sDial.FileName = "OutrosEmprestimos_" + Funcao.soNumero(this.edtCompet.Text) + ".txt";

         	TipoEvento tevt = new TipoEvento();
        
         	if (sDial.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         	{
            	btnOk.Enabled = false;

            	global::Folha.classes.utils.inicParada("AGUARDE, gerando o arquivo...");

            	// The second argument false overwrites any existing file instead of appending to
            	// it.
            	System.IO.StreamWriter sOut = new System.IO.StreamWriter(sDial.FileName, false, System.Text.Encoding.Default);

            	// Header line, e.g. competence 02/2024 gives "01CS2024021".
            	sOut.WriteLine("01CS" + dtaIni.ToString("yyyyMM") + "1");

            	// Selects every summary item of the listed events whose payroll date falls between
            	// the month's first and last day, ordered by event code. A servant may therefore
            	// appear on several lines.
            	snom = "select " +
               	"SV.CODIG_SERVI, " +
               	"IT.CODIG_EVENT, " +
               	"IT.VALOR_EVENT " +
               	"from ITENS_RESUMO IT " +

               	"join RESUMO_FOLHA RF " +
               	"on IT.CODIG_RESUM = RF.CODIG_RESUM " +

               	"join FOLHA F " +
               	"on RF.CODIG_FOLHA = F.CODIG_FOLHA " +

               	"join SERVI_VINCU SV " +
               	"on RF.CODIG_VINCU   = SV.CODIG_VINCU " +

               	"join SERVIDOR S " +
               	"on SV.CODIG_SERVI  = S.CODIG_SERVI " +

               	"where F.DATA_FOLHA between '" +
               	tevt.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + dtaIni.ToString("MM/yyyy"))) + "' and '" +
               	tevt.ExecBco.getFormDatSQL(dtaIni) + "' " +

               	"and IT.CODIG_EVENT in (" + codig + ") " +
               	"order by IT.CODIG_EVENT";

            	cds = global::Folha.classes.infoBD.ObjConexao.getDataSet(snom, ref global::Folha.classes.infoBD.Conn);

            	foreach (System.Data.DataRow drRow in cds.Tables[0].Rows)  
            	{
               		valo = 0;
               		// A value that fails to parse leaves valo at 0, so its line still goes out and
               		// adds nothing to the total.
               		double.TryParse(drRow["VALOR_EVENT"].ToString(), out valo);

               		// Detail field widths are 2+18+9+2+5+20+6+6+3+11+1 = 83. PadLeft and PadRight
               		// only pad, so a longer value widens its field instead of being cut.
               		sOut.WriteLine
                  	(
                  		"02"+
                   		"".PadLeft(18, '0')+
                   		drRow["CODIG_SERVI"  ].ToString().PadLeft(9, '0') +
                   		"00" +
                   		drRow["CODIG_EVENT"  ].ToString().PadLeft(5, '0') +
                   		"EMPRESTIMO".PadRight(20, ' ') +
                   		"".PadLeft(6, '0') +
                   		"".PadLeft(6, '0') +
                   		"".PadLeft(3, '0') +
                   		Funcao.soNumero(valo.ToString("n")).PadLeft(11, '0') +
                   		"I"
                  	);

               		// The line count and the summed value feed the trailer.
               		totRg ++;
               		totCt += valo;
            	}

            	cds.Dispose();
            	cds = null;

            	// Trailer: "03", the detail count padded to 6 digits, and the total formatted the
            	// same way as each detail value.
            	sOut.WriteLine("03" + totRg.ToString().PadLeft(6, '0') + Funcao.soNumero(totCt.ToString("n")).PadLeft(11, '0'));
            	sOut.Close();
            	sOut.Dispose();
            	sOut  = null;

            	tevt = null;

            	btnOk.Enabled = true;

            	global::Folha.classes.utils.finalParada();

            	// The file, with only header and trailer, is already written when this message
            	// appears.
            	if (totRg == 0)
            	{
               		MessageBox.Show("Não consta lançamentos para a competência informada!", "Erro ao gerar o arquivo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            	}

         	}

         	sDial.Dispose();
		}

		/// <summary>
		/// Prompts in order for mode, daily sequence, credit value, partner code, fair code and
		/// expiry date, returning at the first invalid answer. The last three accepted text values
		/// become the next defaults through setCfgExtra.
		/// </summary>
		public static void getArqFeirLivr()
		{
			bool excelRel = false;

			using (global::Folha.forms.frmOpcoes fOpc = new global::Folha.forms.frmOpcoes())
			{
				fOpc.rbOpcao_1.Text = "Gerar o arquivo para envio ao Banpará";
				fOpc.rbOpcao_2.Text = "Gerar exibição de acordo com Layout para conferência";

				if (fOpc.ShowDialog() != DialogResult.OK) return;

				// Option 2 selects display mode, where rows are collected into listRows instead of
				// being written to a file.
				excelRel = (fOpc.rbOpcao_2.Checked);
			}

			string seqGer = global::Folha.classes.utils.inputQuery
			(
				"Informe o sequencial do dia da geração do arquivo do Banpará: (Exemplo: 01 - Corresponde à primeira remessa do dia, 02 - à segunda remessa, etc...)", 
				"01"
			);

			// The sequence must convert to at least 1; it appears both in the file name and in the
			// header.
			if (Funcoes.StrToInt(seqGer) < 1)
			{
				Funcao.msgErroSimpl("Sequencial do Banpará inválido!!!");
				return;
			}

			string valoCrd = global::Folha.classes.utils.inputQuery
			(
				"Informe o valor que será creditado:",	
				global::Folha.classes.utils.getCfgExtra("VLFL_BANPARA", -1, "200,00")
			);

			if (Funcoes.StrToCurr(valoCrd) <= 0)
			{
				Funcao.msgErroSimpl("Valor do crédito inválido!!!");
				return;
			}


			// The value is saved only after it has passed the positive check.
			global::Folha.classes.utils.setCfgExtra("VLFL_BANPARA", -1, valoCrd);




			string sgParc = global::Folha.classes.utils.inputQuery
			(
				"Informe a Sigla de Parceiro fornecida pelo Banpará:",	
				global::Folha.classes.utils.getCfgExtra("SIGPAR_BANPARA", -1, "PREF_")
			);

			if (sgParc.Trim().Equals(""))
			{
				Funcao.msgErroSimpl("Sigla de Parceiro inválida!!!");
				return;
			}

			global::Folha.classes.utils.setCfgExtra("SIGPAR_BANPARA", -1, sgParc);




			string sgFeir = global::Folha.classes.utils.inputQuery
			(
				"Informe a Sigla da Feira fornecida pelo Banpará:",	
				global::Folha.classes.utils.getCfgExtra("SIGFEI_BANPARA", -1, "FLSTM")
			);

			if (sgFeir.Trim().Equals(""))
			{
				Funcao.msgErroSimpl("Sigla da Feira inválida!!!");
				return;
			}

			global::Folha.classes.utils.setCfgExtra("SIGFEI_BANPARA", -1, sgFeir);




			// Captured once so the file name, header date and header time all come from the same
			// moment.
			DateTime hoje = System.DateTime.Now;

			string dtaVld = global::Folha.classes.utils.inputQuery
			(
				"Informe a data de validade do crédito:",	
				hoje.AddMonths(1).ToString("dd/MM/yyyy")
			);

			if (!Funcao.valData(dtaVld))
			{
				Funcao.msgErroSimpl("Data de validade inválida!!!");
				return;
			}




			using (System.Windows.Forms.SaveFileDialog sDial = new System.Windows.Forms.SaveFileDialog())
			{
				// E.g. on 7 March with sequence "01" this gives "FLSSS0307.01E".
				sDial.FileName = "FLSSS" + hoje.ToString("MM") + hoje.ToString("dd") + "." + seqGer + "E";

				bool excu = true;

				CposLayout[] linhExc = null;
				System.Collections.ArrayList listRows = null;

				// In display mode no save dialog is shown and excu stays true.
				if (!excelRel)
				{
					excu = (sDial.ShowDialog() == System.Windows.Forms.DialogResult.OK);
				}
				else
				{
					listRows = new System.Collections.ArrayList();
				}

				if (excu)
				{
					using (global::Folha.forms.frmFilAvancado fFilt = new global::Folha.forms.frmFilAvancado(global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc, "1"))
					{
						// The absence tab is removed before the filter dialog is shown, so that
						// criterion cannot be chosen here.
						fFilt.tabControl1.TabPages.Remove(fFilt.tabAfast);

						if (!excelRel) excu = (fFilt.ShowDialog() == System.Windows.Forms.DialogResult.OK);
						else
						{
							// Display mode skips the filter dialog and lets the user pick one
							// servant whose situation is not '2'. That servant's registration is
							// then written into the shared main-form filter, so the preview lists
							// just that person.
							Servidor servObj = new Servidor();

							servObj.Consultar("SV.SITUA_SERVI <> '2'");
							excu = !Funcao.chavNula(servObj);

							// Doubling single quotes keeps the registration a valid SQL string
							// literal.
							if (excu) global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher = "SV.CODIG_VINCU = '" + servObj.Matricula.Value.ToString().Replace("'", "''") + "'";

							servObj = null;
						}

						if (excu)
						{
							global::Folha.classes.utils.inicParada("Aguarde, gerando o arquivo...");
							System.IO.StreamWriter txtExcl     = null;

							// ASCII encoding writes any character outside ASCII, such as accented
							// letters in names, as '?'.
							if (!excelRel) txtExcl = new System.IO.StreamWriter(sDial.FileName, false, System.Text.Encoding.ASCII);

							//Montrar linha de cabeçalho do arquivo
							CposLayout[] linhHdr = new comum.CposLayout[12];
							// Header fields are 15+2+10+10+2+1+4+3+1+8+6 = 62 wide, so the filler
							// below brings the header to 200.
							for (int i = 0; i < linhHdr.Length; i++) linhHdr[i] = new comum.CposLayout();

							linhHdr[ 0].Descricao = "Tipo Registro";
							linhHdr[ 0].Tipo      = 'N';
							linhHdr[ 0].Tamanho   = 15;
							linhHdr[ 0].Valor     = "0";
							linhHdr[ 1].Descricao = "Fixo para Feira do Livro";
							linhHdr[ 1].Tipo      = 'A';
							linhHdr[ 1].Tamanho   = 2;
							linhHdr[ 1].Valor     = "FL";
							linhHdr[ 2].Descricao = "Sigla do Parceiro";
							linhHdr[ 2].Tipo      = 'A';
							linhHdr[ 2].Tamanho   = 10;
							linhHdr[ 2].Valor     = sgParc;
							linhHdr[ 3].Descricao = "Sigla da Feira";
							linhHdr[ 3].Tipo      = 'A';
							linhHdr[ 3].Tamanho   = 10;
							linhHdr[ 3].Valor     = sgFeir;
							linhHdr[ 4].Descricao = "Tipo de Cartão";
							linhHdr[ 4].Tipo      = 'A';
							linhHdr[ 4].Tamanho   = 2;
							linhHdr[ 4].Valor     = "EX";
							linhHdr[ 5].Descricao = "Fixo para Saldos";
							linhHdr[ 5].Tipo      = 'A';
							linhHdr[ 5].Tamanho   = 1;
							linhHdr[ 5].Valor     = "S";
							linhHdr[ 6].Descricao = "Mês/Dia da geração";
							linhHdr[ 6].Tipo      = 'N';
							linhHdr[ 6].Tamanho   = 4;
							linhHdr[ 6].Valor     = hoje.ToString("MM") + hoje.ToString("dd");
							linhHdr[ 7].Descricao = "Sequencial do dia";
							linhHdr[ 7].Tipo      = 'A';
							linhHdr[ 7].Tamanho   = 3;
							// A sequence of "01" gives ".01", which fills the 3-position field.
							linhHdr[ 7].Valor     = "." + seqGer;
							linhHdr[ 8].Descricao = "Tipo arquivo";
							linhHdr[ 8].Tipo      = 'A';
							linhHdr[ 8].Tamanho   = 1;
							linhHdr[ 8].Valor     = "E";
							linhHdr[ 9].Descricao = "Data da Geração";
							linhHdr[ 9].Tipo      = 'N';
							linhHdr[ 9].Tamanho   = 8;
							linhHdr[ 9].Valor     = hoje.ToString("yyyyMMdd");
							linhHdr[10].Descricao = "Hora da Geração";
							linhHdr[10].Tipo      = 'N';
							linhHdr[10].Tamanho   = 6;
							linhHdr[10].Valor     = hoje.ToString("HHmmss");
							linhHdr[11].Descricao = "Filler";
							linhHdr[11].Tipo      = 'A';
							linhHdr[11].Tamanho   = (200 - 62);
							linhHdr[11].Valor     = "";

							if (!excelRel) txtExcl.WriteLine(comum.Funcoes.getLinhLayout(linhHdr));
							else           listRows.Add(linhHdr);

							//Montrar linhas de detalhes
							string sqlConsu = "where SV.CODIG_VINCU not like 'REC%'";

							// The filter from the dialog, or the one set in display mode, is
							// joined onto the fixed exclusion of registrations starting with
							// "REC".
							if (!global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
							{
								sqlConsu = sqlConsu + " and " + global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
							}

							// Inner joins keep only servants whose function, post, department,
							// control unit, section and sector all resolve. Grouping by CPF and
							// name gives one line per person even when that person has several
							// registrations.
							string consuSQL = 
							"select "+
							"S.CPF_SERVI, "+
							"S.NOMES_SERVI "+
							"from SERVI_VINCU SV "+
							"join SERVIDOR S "+
							"on SV.CODIG_SERVI = S.CODIG_SERVI " +

							"join CARGO FC "+
							"on SV.FUNCA_SERVI = FC.CODIG_CARGO " +

							"join CARGO CG "+
							"on SV.CODIG_CARGO = CG.CODIG_CARGO " +

							"join SECRETARIA SEC "+
							"on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +

							"join UNID_CONTROLE UC "+
							"on SEC.UNCON_SECRE = UC.CODIG_CONTR " +

							"join SECAO SC "+
							"on SV.SECAO_SERVI = SC.CODIG_SECAO " +

							"join SETOR ST "+
							"on SV.CODIG_SETOR = ST.CODIG_SETOR " +

							sqlConsu + " " +
							"group by S.CPF_SERVI, S.NOMES_SERVI " +
							"order by S.NOMES_SERVI";

							System.Data.DataSet cds = global::Folha.classes.infoBD.ObjConexao.getDataSet(consuSQL, ref global::Folha.classes.infoBD.Conn);

							int    totRegs = 0;
							double valoCr  = 0;

							foreach(System.Data.DataRow drRow in cds.Tables[0].Rows)
							{
                  				// Called for every row with the total row count.
                  				global::Folha.classes.utils.cancParada(cds.Tables[0].Rows.Count, false);

								//Montrar linhaDetalhe
								linhExc = new CposLayout[9];
								// A fresh array is made for each row because display mode keeps a
								// reference to every array in listRows.
								for (int i = 0; i < linhExc.Length; i++) linhExc[i] = new comum.CposLayout();

								linhExc[0].Descricao = "CPF";
								linhExc[0].Tipo      = 'N';
								linhExc[0].Tamanho   = 11;
								linhExc[0].Valor     = drRow["CPF_SERVI"].ToString();
								linhExc[1].Descricao = "Nome";
								linhExc[1].Tipo      = 'A';
								linhExc[1].Tamanho   = 80;
								linhExc[1].Valor     = drRow["NOMES_SERVI"].ToString();
								linhExc[2].Descricao = "Valor do Limite";
								linhExc[2].Tipo      = 'N';
								linhExc[2].Tamanho   = 11;
								linhExc[2].Valor     = comum.Funcoes.StrToCurr(valoCrd).ToString("n");
								linhExc[3].Descricao = "Data de validade";
								linhExc[3].Tipo      = 'A';
								linhExc[3].Tamanho   = 8;
								linhExc[3].Valor     = comum.Funcoes.StrToDate(dtaVld).ToString("ddMMyyyy");
								linhExc[4].Descricao = "Agencia";
								linhExc[4].Tipo      = 'A';
								linhExc[4].Tamanho   = 4;
								linhExc[4].Valor     = "";
								linhExc[5].Descricao = "Conta";
								linhExc[5].Tipo      = 'A';
								linhExc[5].Tamanho   = 10;
								linhExc[5].Valor     = "";
								linhExc[6].Descricao = "Tipo (Finalidade)";
								linhExc[6].Tipo      = 'A';
								linhExc[6].Tamanho   = 2;
								linhExc[6].Valor     = "01";
								linhExc[7].Descricao = "Retorno";
								linhExc[7].Tipo      = 'A';
								linhExc[7].Tamanho   = 2;
								linhExc[7].Valor     = "00";
								linhExc[8].Descricao = "Filler";
								linhExc[8].Tipo      = 'A';
								// Detail fields total 128, leaving 72 for the filler.
								linhExc[8].Tamanho   = (200 - 128);
								linhExc[8].Valor     = "";

								if (!excelRel) txtExcl.WriteLine(comum.Funcoes.getLinhLayout(linhExc));
								else           listRows.Add(linhExc);

								totRegs++;
								// Each person carries the same credit, so 3 rows at 200,00 total
								// 600,00 in the trailer.
								valoCr += comum.Funcoes.StrToCurr(valoCrd);
							}

							//Montrar linha de rodão do arquivo
							linhExc = new CposLayout[4];
							for (int i = 0; i < linhExc.Length; i++) linhExc[i] = new comum.CposLayout();

							linhExc[0].Descricao = "Tipo de Registro";
							linhExc[0].Tipo      = 'N';
							linhExc[0].Tamanho   = 15;
							// Trailer fields total 15+6+11 = 32, so the filler takes 168 to reach
							// 200.
							linhExc[0].Valor     = "999999999999999";
							linhExc[1].Descricao = "Quantidade de Registros";
							linhExc[1].Tipo      = 'N';
							linhExc[1].Tamanho   = 6;
							linhExc[1].Valor     = totRegs.ToString();
							linhExc[2].Descricao = "Valor Total do Saldo";
							linhExc[2].Tipo      = 'N';
							linhExc[2].Tamanho   = 11;
							linhExc[2].Valor     = valoCr.ToString("n");
							linhExc[3].Descricao = "Filler";
							linhExc[3].Tipo      = 'A';
							linhExc[3].Tamanho   = (200 - 32);
							linhExc[3].Valor     = "";

							if (!excelRel) txtExcl.WriteLine(comum.Funcoes.getLinhLayout(linhExc));
							else           listRows.Add(linhExc);
							if (!excelRel)
							{
								txtExcl.Close();
								txtExcl.Dispose();
								txtExcl = null;
							}
							global::Folha.classes.utils.finalParada();
						}
					}
				}

				// listRows is empty when no servant was picked, and nothing is shown then.
				if (excelRel)
				{
					if (listRows.Count > 0)
					{
						// Turns the collected header, detail and trailer arrays into one table for
						// frmCargo.exbRelFunc to show.
						System.Data.DataTable tbl = comum.Funcoes.getTblLayout(listRows);
						frmCargo.exbRelFunc(tbl, "Exibição do layout do Banpará");
						tbl.Dispose();
						listRows.Clear();
						listRows = null;
					}
				}

			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer components; base.Dispose always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
			this.lista = new System.Windows.Forms.ListView();
			this.colEvto = new System.Windows.Forms.ColumnHeader();
			this.colNome = new System.Windows.Forms.ColumnHeader();
			this.btnIncOutCS = new System.Windows.Forms.Button();
			this.btnLimpList = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtCompet
			// 
			this.edtCompet.Location = new System.Drawing.Point(199, 8);
			this.edtCompet.Margin = new System.Windows.Forms.Padding(5);
			// 
			// lblInform
			// 
			this.lblInform.Location = new System.Drawing.Point(10, 17);
			this.lblInform.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.lblInform.Size = new System.Drawing.Size(189, 19);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOk.Location = new System.Drawing.Point(291, 5);
			this.btnOk.Margin = new System.Windows.Forms.Padding(6);
			this.btnOk.Size = new System.Drawing.Size(138, 27);
			this.btnOk.Text = "&Gerar arquivo";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(432, 5);
			this.btnFechar.Margin = new System.Windows.Forms.Padding(6);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnLimpList);
			this.panel2.Location = new System.Drawing.Point(5, 365);
			this.panel2.Margin = new System.Windows.Forms.Padding(6);
			this.panel2.Size = new System.Drawing.Size(538, 38);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnLimpList, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnIncOutCS);
			this.panel1.Controls.Add(this.lista);
			this.panel1.Margin = new System.Windows.Forms.Padding(6);
			this.panel1.Size = new System.Drawing.Size(538, 352);
			this.panel1.Controls.SetChildIndex(this.edtCompet, 0);
			this.panel1.Controls.SetChildIndex(this.lblInform, 0);
			this.panel1.Controls.SetChildIndex(this.lista, 0);
			this.panel1.Controls.SetChildIndex(this.btnIncOutCS, 0);
			// 
			// lista
			// 
			this.lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colEvto,
            this.colNome});
			this.lista.FullRowSelect = true;
			this.lista.Location = new System.Drawing.Point(9, 44);
			this.lista.Margin = new System.Windows.Forms.Padding(4);
			this.lista.Name = "lista";
			this.lista.Size = new System.Drawing.Size(517, 297);
			this.lista.TabIndex = 22;
			this.lista.UseCompatibleStateImageBehavior = false;
			this.lista.View = System.Windows.Forms.View.Details;
			// 
			// colEvto
			// 
			this.colEvto.Text = "Código";
			// 
			// colNome
			// 
			this.colNome.Text = "Descrição do Evento";
			this.colNome.Width = 330;
			// 
			// btnIncOutCS
			// 
			this.btnIncOutCS.Location = new System.Drawing.Point(297, 10);
			this.btnIncOutCS.Margin = new System.Windows.Forms.Padding(4);
			this.btnIncOutCS.Name = "btnIncOutCS";
			this.btnIncOutCS.Size = new System.Drawing.Size(231, 27);
			this.btnIncOutCS.TabIndex = 23;
			this.btnIncOutCS.Text = "Incluir demais empréstimos";
			this.btnIncOutCS.UseVisualStyleBackColor = true;
			this.btnIncOutCS.Click += new System.EventHandler(this.btnIncOutCS_Click);
			// 
			// btnLimpList
			// 
			this.btnLimpList.Location = new System.Drawing.Point(8, 5);
			this.btnLimpList.Margin = new System.Windows.Forms.Padding(4);
			this.btnLimpList.Name = "btnLimpList";
			this.btnLimpList.Size = new System.Drawing.Size(175, 27);
			this.btnLimpList.TabIndex = 24;
			this.btnLimpList.Text = "Limpar a listagem";
			this.btnLimpList.UseVisualStyleBackColor = true;
			this.btnLimpList.Click += new System.EventHandler(this.btnLimpList_Click);
			// 
			// frmOutCsBanpara
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(549, 407);
			this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
			this.Name = "frmOutCsBanpara";
			this.Text = "Outros empréstimos";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOutCsBanpara_FormClosed);
			this.Shown += new System.EventHandler(this.frmOutCsBanpara_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
