/*
 * Binds the fields of a Servidor record to the form's edit controls, builds the lookup arrays for
 * its coded fields, shows descriptions when a record loads, and checks the record's values before
 * it is saved. The constructor picks the opening tabs, creates the Servidor held in Objeto and
 * points each control's DataField at one of its properties. The private helpers read and write
 * that same Objeto: antInserir and antSalvar change values before insert and save, limpMascaras
 * strips formatting, and aoCarrObjeto fills the description boxes. valCadServ and contaOK return a
 * pass or fail result, and valCadServ also returns a message through its ref string.
 */
using System;
using System.Data;
using comum;
using System.ComponentModel;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Folha;
using auxVB;

namespace Folha.forms
{
	/// <summary>
	/// Summary description for frmServi.
	/// </summary>
	public partial class frmServi : frmCadastro
	{
		private System.ComponentModel.IContainer components = null;

		private bool autSetServ = true;
		/// <summary>
		/// Holds the matriInic passed to the constructor; a non-empty value is what lets the
		/// constructor change the opening tabs.
		/// </summary>
		private String FMatriInic = "";
		private String FMatriLoc = "";
		private bool FPermCPFVazio = false;
		/// <summary>
		/// Holds the chavFol passed to the constructor.
		/// </summary>
		private int FChavFol = 0;
		private bool FEhNew = false;
		private bool FAddTodBcos = false;
		private bool FEhProcessN = false;

		public frmServi(String matriInic, int chavFol, String tpCons)
		{
			InitializeComponent();
			FMatriInic = matriInic;
			FChavFol = chavFol;
			// An empty matriInic leaves the designer's default tabs and ignores tpCons. matriInic
			// must not be null, because Equals is called on it; tpCons must not be null when
			// matriInic is not empty.
			if (!FMatriInic.Equals(""))
			{
				// A key that does not start with "REC" opens the employment tab. A key that starts
				// with "REC" leaves the outer tab as it was, though tpCons is still applied below.
				if (!FMatriInic.StartsWith("REC"))
					tabControlServ.SelectedTab = tbVincEmpreg;
				if (tpCons.Equals("EF"))
					tabControlVincul.SelectedIndex = 1;
				else if (tpCons.Equals("AF"))
					tabControlVincul.SelectedIndex = 2;
				else if (tpCons.Equals("ESOCIAL"))
					tabControlServ.SelectedTab = tabServDadPess;
			}
			// Objeto must exist before the bindings below, because each DataField reads a property
			// of this Servidor instance.
			Objeto = new global::Folha.Servidor();
			ultCpo = edtObserv;
			cpoDescr = edtNome;
			utils.setObjSrcRPMControl((Servidor)Objeto, this);
			edtNome.DataField = ((Servidor)Objeto).Nome;
			edtAplelido.DataField = ((Servidor)Objeto).Apelido;
			edtCPF.DataField = ((Servidor)Objeto).Cpf;
			edtNasc_Data.DataField = ((Servidor)Objeto).Nasc_data;
			edtRg_Numer.DataField = ((Servidor)Objeto).Rg_nr;
			edtRg_Orgao.DataField = ((Servidor)Objeto).Rg_orgao;
			edtRG_Data.DataField = ((Servidor)Objeto).Rg_data;
			edtEnd_Rua.DataField = ((Servidor)Objeto).End_rua;
			edtEnd_Numer.DataField = ((Servidor)Objeto).End_numer;
			edtEnd_Bairro.DataField = ((Servidor)Objeto).End_bairro;
			edtEnd_Cidade.DataField = ((Servidor)Objeto).End_cidade;
			edtEnd_Estado.DataField = ((Servidor)Objeto).End_estado;
			edtEnd_CEP.DataField = ((Servidor)Objeto).End_cep;
			edtMae.DataField = ((Servidor)Objeto).Mae;
			edtPai.DataField = ((Servidor)Objeto).Pai;
			edtCodNacion.DataField = ((Servidor)Objeto).CodNacion;
			edtTit_Numer.DataField = ((Servidor)Objeto).Tit_numer;
			edtTit_Secao.DataField = ((Servidor)Objeto).Tit_secao;
			edtTitZona.DataField = ((Servidor)Objeto).Tit_zona;
			edtCTPS_Numer.DataField = ((Servidor)Objeto).Ctps_numer;
			edtCTPS_Serie.DataField = ((Servidor)Objeto).Ctps_serie;
			edtCTPS_DRT.DataField = ((Servidor)Objeto).Ctps_drt;
			edtCTPS_Data.DataField = ((Servidor)Objeto).Ctps_data;
			edtNasc_Cidade.DataField = ((Servidor)Objeto).Nasc_cidade;
			edtNasc_Estado.DataField = ((Servidor)Objeto).Nasc_uf;
			edtTelefone.DataField = ((Servidor)Objeto).Telefone;
			edtHab_Numer.DataField = ((Servidor)Objeto).Hab_numer;
			edtHab_Cat.DataField = ((Servidor)Objeto).Hab_cat;
			edtHab_Valid.DataField = ((Servidor)Objeto).Hab_valid;
			edtRegNasc_Numer.DataField = ((Servidor)Objeto).RegNasc_numer;
			edtRegNasc_Folha.DataField = ((Servidor)Objeto).RegNasc_folha;
			edtRegNasc_Livro.DataField = ((Servidor)Objeto).RegNasc_livro;
			edtRegCon_Numer.DataField = ((Servidor)Objeto).RegCons_numer;
			edtRegCon_Orgao.DataField = ((Servidor)Objeto).RegCons_orgao;
			edtReservista.DataField = ((Servidor)Objeto).Reservista;
			edtPasep.DataField = ((Servidor)Objeto).Pasep;
			edtCodEstCivil.DataField = ((Servidor)Objeto).EstCivil;
			edtBanco.DataField = ((Servidor)Objeto).Banco;
			edtAgencia.DataField = ((Servidor)Objeto).Agencia;
			edtConta.DataField = ((Servidor)Objeto).Conta;
			// The three account-type radio buttons share the one TipConta field. The two sex
			// buttons and the seven disability buttons below likewise share a single field each.
			rbTpCta_CC.DataField = ((Servidor)Objeto).TipConta;
			rbTpCta_Poup.DataField = ((Servidor)Objeto).TipConta;
			rbTpCta_CtSal.DataField = ((Servidor)Objeto).TipConta;
			rbSexo_Masc.DataField = ((Servidor)Objeto).Sexo;
			rbSexo_Femin.DataField = ((Servidor)Objeto).Sexo;
			rbDefic_Nenhum.DataField = ((Servidor)Objeto).TipoDefic;
			rbDefic_Fisica.DataField = ((Servidor)Objeto).TipoDefic;
			rbDefic_Mental.DataField = ((Servidor)Objeto).TipoDefic;
			rbDefic_Auditiva.DataField = ((Servidor)Objeto).TipoDefic;
			rbDefic_Multipla.DataField = ((Servidor)Objeto).TipoDefic;
			rbDefic_Visual.DataField = ((Servidor)Objeto).TipoDefic;
			rbDefic_Reabilit.DataField = ((Servidor)Objeto).TipoDefic;
			edtCodRaca.DataField = ((Servidor)Objeto).Raca;
			edtCodInstruc.DataField = ((Servidor)Objeto).Instrucao;
			edtCodVincRais.DataField = ((Servidor)Objeto).VincRais;
			edtObserv.DataField = ((Servidor)Objeto).Observacao;
			edtEmail.DataField = ((Servidor)Objeto).Email;
			edtTit_Uf.DataField = ((Servidor)Objeto).Tit_uf;
			chBxBloqFunc.DataField = ((Servidor)Objeto).BloqGeral;
			edtTpSang.DataField = ((Servidor)Objeto).Tip_Sangue;
			edtCodCidNasc.DataField = ((Servidor)Objeto).ChavMunNasc;
			edtCodCidEnd.DataField = ((Servidor)Objeto).ChavMunEnder;
		}

        /// <summary>
        /// The method is static, so code without a form instance can get the next key for a
        /// Servidor. The value comes from infoBD.getSequencial for the record's Chave field.
        /// </summary>
        public static int getSequenc(Servidor serv)
        {
            return infoBD.getSequencial(serv.Chave, new int[] { 999999 });
        }

		#region metodos de de banco de dados habituais do sistema...
		
		/// <summary>
		/// Gives a new record its key from getSequenc before insertion and sets BloqGeral to "2".
		/// </summary>
		private void antInserir()
		{
            ((Servidor)Objeto).Chave.Value = getSequenc((Servidor)Objeto);
            ((Servidor)Objeto).BloqGeral.Value = "2";
		}

		/// <summary>
		/// Replaces CPF, PASEP, CEP and phone with the output of Funcao.soNumero on their text.
		/// Each Value must be non-null, since ToString is called on it.
		/// </summary>
		private void limpMascaras()
		{
			((Servidor)Objeto).Cpf.Value = Funcao.soNumero(((Servidor)Objeto).Cpf.Value.ToString());
			((Servidor)Objeto).Pasep.Value = Funcao.soNumero(((Servidor)Objeto).Pasep.Value.ToString());
			((Servidor)Objeto).End_cep.Value = Funcao.soNumero(((Servidor)Objeto).End_cep.Value.ToString());
			((Servidor)Objeto).Telefone.Value = Funcao.soNumero(((Servidor)Objeto).Telefone.Value.ToString());
		}

		public static Tip_Sangue[] getArrTpSang()
		{
			// Builds eight entries with keys 1 through 8. setDesObj fills each Nome from its key.
			Tip_Sangue[] arr = new Tip_Sangue[8];
			for (int i = 0; i < arr.Length; i++)
			{
				arr[i] = new Tip_Sangue();
				arr[i].Chave = i + 1;
				arr[i].setDesObj();
			}
			return arr;
		}

		public static Nacionalid[] getArrNacio()
		{
			// Makes one Nacionalid per row of the eSocial country table, in table order. COD
			// becomes the integer key and NOME has its accents removed. The table is disposed once
			// it has been copied.
			DataTable tbl = ESocial.getTblPais();
			Nacionalid[] arr = new Nacionalid[tbl.Rows.Count];
			int i = 0;
			foreach (DataRow dr in tbl.Rows)
			{
				arr[i] = new Nacionalid();
				arr[i].Chave = Funcoes.StrToInt(dr["COD"].ToString());
				arr[i].Nome = Funcao.RemoveAcento(dr["NOME"].ToString());
				i++;
			}
			tbl.Dispose();
			return arr;
		}			

		public static EstadCivil[] getArrEstCiv()
		{
			// Same pattern as getArrTpSang, with eight civil-status keys 1 through 8.
			EstadCivil[] arr = new EstadCivil[8];
			for (int i = 0; i < arr.Length; i++)
			{
				arr[i] = new EstadCivil();
				arr[i].Chave = i + 1;
				arr[i].setDesObj();
			}
			return arr;
		}

		public static InstrucaoDir[] getArrGrInstr()
		{
			// Same pattern, with twelve schooling keys 1 through 12.
			InstrucaoDir[] arr = new InstrucaoDir[12];
			for (int i = 0; i < arr.Length; i++)
			{
				arr[i] = new InstrucaoDir();
				arr[i].Chave = i + 1;
				arr[i].setDesObj();
			}
			return arr;
		}

		public static RacaDir[] getArrRaca()
		{
			// The race keys are not consecutive (1, 2, 4, 6, 8, 9), so they are assigned one by
			// one. setDesObj runs only after every key has been set.
			RacaDir[] arr = new RacaDir[6];
			for (int i=0; i < arr.Length; i++)
				arr[i] = new RacaDir();
			arr[0].Chave = 1;
			arr[1].Chave = 2;
			arr[2].Chave = 4;
			arr[3].Chave = 6;
			arr[4].Chave = 8;
			arr[5].Chave = 9;
			for (int i = 0; i < arr.Length; i++)
				arr[i].setDesObj();
			return arr;
		}
		public static VinculRais[] getArrVincRais()
		{
			// Nine fixed link codes from 10 to 90, set one by one for the same reason as in
			// getArrRaca.
			VinculRais[] arr = new VinculRais[9];
			for(int i = 0; i < arr.Length; i++)
				arr[i] = new VinculRais();
            arr[0].Chave = 10;
            arr[1].Chave = 20;
            arr[2].Chave = 30;
			arr[3].Chave = 31;
			arr[4].Chave = 35;
            arr[5].Chave = 40;
            arr[6].Chave = 50;
            arr[7].Chave = 55;
            arr[8].Chave = 90;
			for(int i = 0; i < arr.Length; i++)
				arr[i].setDesObj();
			return arr;
		}
		/// <summary>
		/// Fills the form's lookup arrays, then builds ctasUGs as a list of bank and agency pairs
		/// taken from CONTA_UG, with repeats removed.
		/// </summary>
		private void setArrayObjetos()
		{
			tipo_Sangue = getArrTpSang();
			estCivil = getArrEstCiv();
			instrucao = getArrGrInstr();
			racaCor = getArrRaca();
			vincRais = getArrVincRais();
			#region preenchendo array de Ctas UG
			// The SQL grouping only merges rows whose agency text matches exactly; the loop below
			// also merges agencies that are written differently.
			String sql = "select CTA.CODIG_BANCO, B.DESCR_BANCO, CTA.AGENC_CONTA from CONTA_UG CTA " + 
				"join BANCO B on CTA.CODIG_BANCO = B.CODIG_BANCO "+    
				"group by CTA.CODIG_BANCO, B.DESCR_BANCO, CTA.AGENC_CONTA";
			DataSet dsIns = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			DataTable tbl = new DataTable();
			// Copies only the column names. DataColumnCollection.Add(string) creates string
			// columns, so every value is stored as text.
			for (int i = 0; i < dsIns.Tables[0].Columns.Count; i++)
				tbl.Columns.Add(dsIns.Tables[0].Columns[i].ColumnName);
			// L_Aux starts as "|" and grows as a pipe-delimited list, for example "|11234|", with
			// one key added per kept row.
			String L_Aux = "|"; // lista de auxilio só para evitar valores repetidos...
			String Chave;
			foreach (DataRow dr in dsIns.Tables[0].Rows)
			{
				// The key is the bank code followed by the agency, after Funcao.soNumero and
				// Funcoes.remZerEsq. Two agency strings that reduce to the same text therefore
				// count once, and the first row read is the one kept.
				Chave = dr["CODIG_BANCO"].ToString() + Funcoes.remZerEsq(Funcao.soNumero(dr["AGENC_CONTA"].ToString()));
				// The search wraps the key in pipes so it only matches a whole entry. With "|11|"
				// in the list, key "1" searches for "|1|" and is not treated as a repeat.
				if (L_Aux.IndexOf("|" + Chave + "|") < 0)
				{
					DataRow NewRow = tbl.NewRow();
					NewRow["CODIG_BANCO"] = dr["CODIG_BANCO"].ToString();
					NewRow["DESCR_BANCO"] = dr["DESCR_BANCO"].ToString();
					NewRow["AGENC_CONTA"] = dr["AGENC_CONTA"].ToString();
					tbl.Rows.Add(NewRow);
					L_Aux = L_Aux + Chave + "|";
				}
			}
			dsIns.Dispose();
			dsIns = null;
			// The array is sized to the count after repeats were removed. Each Chave is the bank
			// code converted by Funcoes.StrToInt.
			ctasUGs = new auxCtaUG[tbl.Rows.Count];
			int j = 0;
			foreach (DataRow dr in tbl.Rows)
			{
				ctasUGs[j] = new auxCtaUG();
				ctasUGs[j].Chave = Funcoes.StrToInt(dr["CODIG_BANCO"].ToString());
				ctasUGs[j].Nome = dr["DESCR_BANCO"].ToString();
				ctasUGs[j].Agenc = dr["AGENC_CONTA"].ToString();
				j++;
			}
			tbl.Dispose();
			tbl = null;
			#endregion 
		}

		/// <summary>
		/// Returns "" for a blank code. Otherwise the code is parsed, so "03" gives key 3. Text
		/// that does not parse leaves Value at 0, and the description for key 0 is returned.
		/// codEstCivil must not be null.
		/// </summary>
		public static String getDescEstCivil(String codEstCivil)
		{
			String RetValor = "";
			if (!codEstCivil.Trim().Equals(""))
			{
				EstadCivil estCiv = new EstadCivil();
				int Value = 0;
				int.TryParse(codEstCivil, out Value);
				estCiv.Chave = Value;
				estCiv.setDesObj();
				RetValor = estCiv.Nome;
				estCiv = null;
			}
			return RetValor;
		}

        /// <summary>
        /// Places the eSocial municipality description boxes on the same rows as the city fields.
        /// It then decides whether each city is shown as a lookup description or as free text.
        /// </summary>
        void ajustExibMunicEsocial()
        {
            EdtDescMunicNascEsocial.Top = edtNasc_Cidade.Top;
            EdtDescMunicEnderEsocial.Top = edtEnd_Cidade.Top;
            EdtDescMunicNascEsocial.Visible = !EdtDescMunicNascEsocial.Text.Equals("");
            String codNac = edtCodNacion.Text;
            // An empty nationality code or "10" is handled as "105". Only "105" takes the branch
            // for a municipality picked by code.
            if (codNac.Equals("") || codNac.Equals("10"))
                codNac = "105";
            if (codNac.Equals("105"))
            {
                // In that branch, users with NivUsuar 1 leave the lookup button's visibility as it
                // was; all other users have it shown.
                if (infoBD.ObjConexao.NivUsuar != 1)
                    btnCodCidNasc.Visible = true;
                lblNasc_Cidade.Text = "Cidade Nascimento:";
                lblNasc_Estad.Text = "UF";
                // The typed city becomes read-only and sits over the description box. It shows
                // only when no description text is loaded, so exactly one of the two is visible.
                edtNasc_Cidade.ReadOnly = true;
                edtNasc_Cidade.Left = EdtDescMunicNascEsocial.Left;
                edtNasc_Cidade.Width = EdtDescMunicNascEsocial.Width;
                edtNasc_Cidade.Visible = !EdtDescMunicNascEsocial.Visible;
            }
            else
            {
                btnCodCidNasc.Visible = false;
                lblNasc_Cidade.Text = "Cidade Nascimento (EXTERIOR):";
                lblNasc_Estad.Text = "";
                edtNasc_Cidade.ReadOnly = false;
                edtNasc_Cidade.Visible = true;
                // For any other nationality the city is typed freely. The field is widened to span
                // the code, description and state widths, and the lookup button is hidden.
                edtNasc_Cidade.Left = edtCodCidNasc.Left;
                edtNasc_Cidade.Width = edtCodCidNasc.Width + EdtDescMunicNascEsocial.Width + edtNasc_Estado.Width;
            }

            // The address city is hidden whenever its municipality description has text.
            EdtDescMunicEnderEsocial.Visible = !EdtDescMunicEnderEsocial.Text.Equals("");
            edtEnd_Cidade.Visible = !EdtDescMunicEnderEsocial.Visible;
        }

		/// <summary>
		/// Fills the read-only description boxes from the codes stored in the loaded record.
		/// </summary>
		private void aoCarrObjeto()
		{
			edtMatricula.Text = ((Servidor)Objeto).Matricula.Value.ToString();
			int Valor = 0;
			// The else binds to the inner if. A null CodNacion therefore leaves edtDescNacion with
			// its earlier text, and only an empty string clears it. Raca, Instrucao and VincRais
			// below follow the same rule.
			if(((Servidor)Objeto).CodNacion.Value != null)
				if (!((Servidor)Objeto).CodNacion.Value.ToString().Equals(""))
					edtDescNacion.Text = ESocial.getDescPais(((Servidor)Objeto).CodNacion.Value.ToString(), false);
				else
					edtDescNacion.Text = "";
			if (((Servidor)Objeto).EstCivil.Value != null)
				edtDesEstCivil.Text = getDescEstCivil(((Servidor)Objeto).EstCivil.Value.ToString());
			if (((Servidor)Objeto).Raca.Value != null)
				if (!((Servidor)Objeto).Raca.Value.ToString().Trim().Equals(""))
				{
					RacaDir Raca = new RacaDir();
					Valor = 0;
					// A code that does not parse gives key 0, and its setDesObj description is
					// shown.
					int.TryParse( ((Servidor)Objeto).Raca.Value.ToString(), out Valor);
					Raca.Chave = Valor;
					Raca.setDesObj();
					edtDescRaca.Text = Raca.Nome;
					Raca = null;
				}
				else
					edtDescRaca.Text = "";
			if (((Servidor)Objeto).Instrucao.Value != null)
				if (!((Servidor)Objeto).Instrucao.Value.ToString().Trim().Equals(""))
				{
					InstrucaoDir InstrDir = new InstrucaoDir();
					Valor = 0;
					int.TryParse(((Servidor)Objeto).Instrucao.Value.ToString(), out Valor);
					InstrDir.Chave = Valor;
					InstrDir.setDesObj();
					edtDescInstrucao.Text = InstrDir.Nome;
					InstrDir = null;
				}
				else
					edtDescInstrucao.Text = "";
			if (((Servidor)Objeto).VincRais.Value != null)
				if (!((Servidor)Objeto).VincRais.Value.ToString().Trim().Equals(""))
				{
					VinculRais VincRais = new VinculRais();
					Valor = 0;
					int.TryParse(((Servidor)Objeto).VincRais.Value.ToString(), out Valor);
					VincRais.Chave = Valor;
					VincRais.setDesObj();
					edtDescVincRais.Text = VincRais.Nome;
					VincRais = null;
				}
				else
					edtDescVincRais.Text = "";
			// Unlike the fields above, a null municipality key clears its description box.
			if (((Servidor)Objeto).ChavMunNasc.Value != null)
				EdtDescMunicNascEsocial.Text = ESocial.getDescOrigMunic(((Servidor)Objeto).ChavMunNasc.Value.ToString(), true);
			else
				EdtDescMunicNascEsocial.Text = "";
			if (((Servidor)Objeto).ChavMunEnder.Value != null)
				EdtDescMunicEnderEsocial.Text = ESocial.getDescOrigMunic(((Servidor)Objeto).ChavMunEnder.Value.ToString(), true);
			else
				EdtDescMunicEnderEsocial.Text = "";
            // Must run after the two municipality descriptions are set, because it chooses
            // visibility from their text.
            ajustExibMunicEsocial();
			carrDescrBco();
		}

		private void antSalvar()
		{
			// A non-empty EstCivil is passed to Funcao.inserCarac with length 2, fill character
			// '0' and Align.left before saving. An empty value is left unchanged.
			if (!((Servidor)Objeto).EstCivil.Value.ToString().Equals("")) //Valida se EsCivil do Servidor esta preenchido...
				((Servidor)Objeto).EstCivil.Value = Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left, ((Servidor)Objeto).EstCivil.Value.ToString(), 2, Convert.ToChar("0"));
		}

		/// <summary>
		/// Somente para servidores do ramo Terceiros (CNAE 84302)...
		/// </summary>
		private static bool permitMenor18(ref String msgRet)
		{
			// Loads the institution for Empresa.CnpjPrinc. Only a CNAE whose digits start with
			// "84302" allows a minor; any other CNAE sets msgRet and returns false.
			bool permitMenor18 = false;
			Instituicao instit = new Instituicao();
			instit = instit.getInstit(Empresa.CnpjPrinc); // Só por segurança...
			if (!Funcao.soNumero(instit.Cnae.Value.ToString()).StartsWith("84302"))
				msgRet = "O Servidor deverá ter mais de 18 anos nesse CNAE!";
			else
				permitMenor18 = true;
			instit = null;
			return permitMenor18;
		}

		public static bool valCadServ(Servidor serv, ref String msgRet)
		{
			// Each failing check sets Passou to false and overwrites msgRet. When several rules
			// fail, msgRet holds only the last failure's text while the result stays false.
			bool Passou = true;
			msgRet = "";
			if (!Funcao.soNumero(serv.Nasc_data.Value.ToString()).Equals(""))
			{
				// Age is counted up to the date from Funcao.getData(serv.ExecBco). An age of 17
				// goes to permitMenor18, 76 fails, and 18 through 75 pass.
				int Idade = utils.getIdade(Funcoes.StrToDate(serv.Nasc_data.Value.ToString()), Funcao.getData(serv.ExecBco));
				if (Idade < 18)                    
					Passou = permitMenor18(ref msgRet);
				if (Idade > 75)
				{
					msgRet = "O Servidor deverá ter menos de 75 anos";
					Passou = false;
				}
			}
			else
			{
				msgRet = "Data de nascimento e campo obrigatorio";
				Passou = false;
			}
			// PIS/PASEP is optional and is validated only when it has digits.
			if (!Funcao.soNumero(serv.Pasep.Value.ToString()).Equals(""))
				if (!Funcao.PisOK(serv.Pasep.Value.ToString()))
				{
					msgRet = "Pis/Pasep Invalido";
					Passou = false;
				}
			// Sex may be empty; otherwise it must be "1" or "2".
			if (!serv.Sexo.Value.ToString().Equals(""))
				if (!serv.Sexo.Value.ToString().Equals("1") && !serv.Sexo.Value.ToString().Equals("2"))
				{
					Passou = false;
					msgRet = "O Sexo deverá ser 1 para masc. ou 2 para feminino.";
				}
			if (!Funcao.soNumero(serv.Tit_numer.Value.ToString()).Equals(""))
			{
				// Leading zeros are removed and written back into serv, so the caller's record
				// changes even if validation fails.
				serv.Tit_numer.Value = comum.Funcoes.remZerEsq(serv.Tit_numer.Value.ToString());
				auxVB.auxVB objAuxVB = new auxVB.auxVB();
				if (!objAuxVB.Valida_TE(Funcao.soNumero(serv.Tit_numer.Value.ToString())))
				{
					msgRet = "Numero do título Invalido";
					Passou = false;
				}
				objAuxVB = null;
			}
            bool testContaOK = false;
            // The bank data counts as filled when the bank is neither blank nor "0", or the agency
            // has text, or the account has text. Bank "0" with an empty agency and empty account
            // counts as nothing filled, and the bank checks are skipped.
            if ((serv.Banco.Value.ToString().Trim().Equals("") || serv.Banco.Value.ToString().Trim().Equals("0")) && serv.Agencia.Value.ToString().Trim().Equals("") && serv.Conta.Value.ToString().Trim().Equals(""))
                testContaOK = false;
            else
                testContaOK = true;
            if (testContaOK)    // Verifica se alguma informacao foi preenchida...
            {
                // The configuration value defaults to "2". Only "1" makes the account optional
                // while bank and agency stay required.
                bool permDescGeral = utils.getCfgExtra("PERM_AG_SEMCTA", -1, "2").Equals("1");
                if (permDescGeral)  // Se PERM_AG_SEMCTA=1 permite cadastrar apenas bco agenc e não conta.
                {
                    if (!((!serv.Banco.Value.ToString().Trim().Equals("")
                        && !serv.Banco.Value.ToString().Trim().Equals("0"))
                        && !serv.Agencia.Value.ToString().Trim().Equals("")))
                    {
                        msgRet = "Os campos Banco, Agencia devem estar preenchidos ou todos em branco!";
                        Passou = false;
                    }
                }
                else if (!((!serv.Banco.Value.ToString().Trim().Equals("")
                    && !serv.Banco.Value.ToString().Trim().Equals("0"))
                    && !serv.Agencia.Value.ToString().Trim().Equals("")
                    && !serv.Conta.Value.ToString().Trim().Equals("")))
                {
                    msgRet = "Os campos Banco, Agencia e contas devem estar todos preenchidos...";
                    Passou = false;
                }
            }
            // TipConta is checked even when no bank data is filled. It must be blank, "C", "P" or
            // "S"; lowercase values fail.
            if (!serv.TipConta.Value.ToString().Trim().Equals("")
				&& !serv.TipConta.Value.ToString().Equals("C")
				&& !serv.TipConta.Value.ToString().Equals("P")
				&& !serv.TipConta.Value.ToString().Equals("S"))
			{
				Passou = false;
				msgRet = "Tipo de conta deverá ser: C para Conta corrente, P Poupança ou S Cartão Salário";
			}
            if (!testContaOK)   // Esse campo tem constraint NOT NULL
                serv.TipConta.Value = "";
			return Passou;
		}

        /// <summary>
        /// Applies the all-or-nothing rule to raw strings. It shows msg through Funcao.msgErroSimpl
        /// only when comMsg is true.
        /// </summary>
        public static bool contaOK(String bco, String agencia, String conta, bool comMsg)
        {
            bool permAgSem = utils.getCfgExtra("PERM_AG_SEMCTA", -1, "2").Equals("1");
            String msg = "Os campos Banco/Agência e Conta deverão estar todos preenchidos ou todos sem preenchimento!!!";
            if (permAgSem)
            {
                msg = "Os campos Banco/Agência deverão estar preenchidos ou todos sem preenchimento!!!";
                // This test runs before trimming, so a bank "0" counts as filled here. Example
                // with the setting on: bank "0", agency "1" and an empty account get "123" as the
                // account, but bToTst is true and the agency is filled, so neither rule matches
                // and the result is false.
                if (!bco.Equals("") && !agencia.Equals(""))
                    conta = "123";  // Para que passe na verif. para obrigatorio 3 campos...
            }
            bco = bco.Trim();
            agencia = agencia.Trim();
            conta = conta.Trim();
            bool ok = false;
            // Example with the setting off: bank "1", agency "1234" and an empty account match
            // neither the all-empty nor the all-filled case, so the result is false. With the
            // setting on, the same input passes.
            bool bToTst = (bco.Equals("") || bco.Equals("0"));
            if (bToTst && agencia.Equals("") && conta.Equals(""))
                ok = true;
			else if (!bToTst && !agencia.Equals("") && !conta.Equals(""))
                ok = true;
            // Both operands are plain bools, so the non-short-circuit & gives the same result as
            // &&.
            if (!ok & comMsg)
                Funcao.msgErroSimpl(msg);
            return ok;
        }
        #endregion
    }
}
