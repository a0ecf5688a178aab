/*
 * Runs a dialog that enters or edits one payroll event (code, reference quantity, value) for one
 * employment link. The record is an EventPadrao, either an ItemFolha or an EventFixo, told apart
 * by its ToString text. FrmCadEventoShown binds the fields and hooks the save pipeline:
 * antClicSalv validates before the click-save, antSalvar stamps link and type before posting, and
 * aposSalvar mirrors the result into the caller's tblCEvtos. Leaving the code field loads the
 * event type into tipEvto and applies duplicate and vacation-period rules, and leaving the
 * reference field recalculates quantity and value through Evento. The caller must set Vincul,
 * TblCEvtos, CodResum and, for edits, VlrAntEv before showing the form, because the handlers use
 * them directly.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;
using comum;

namespace Folha.forms {
	
	public class frmCadEventPadr : frmCadastro {
		private System.ComponentModel.IContainer components = null;
		public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnEvento;
		public Componentes.SYRELIN.Bases.Controle.JalvoTix edtValor;
		public System.Windows.Forms.TextBox edtDescEvto;
		private System.Windows.Forms.Button btnRefPers;
		private System.Windows.Forms.Button btnAbreEvto;
		
		/// <summary>
		/// Record being edited, taken from Objeto when the form is shown; every handler below
		/// dereferences it.
		/// </summary>
		private EventPadrao objEvtPadr;
		/// <summary>
		/// Event type for the code currently typed; Tipo "D" marks a deduction in the net-pay
		/// check, and EvtVinc selects the coded rules.
		/// </summary>
		private TipoEvento tipEvto = new TipoEvento();
        private int codResum = 0;
        /// <summary>
        /// Value the event had before editing; in edit mode antClicSalv removes it from the net
        /// before applying the new value.
        /// </summary>
        private double vlrAntEv = 0;
		
		private ServiVincul vincul;
		private DataTable tblCEvtos;
		
		/// <summary>
		/// Net pay from ResumoFolha.getLiquido over tblCEvtos, rounded to 2 decimals.
		/// </summary>
		private double FVlrLiq = 0;
		/// <summary>
		/// Set once the blocked-event configuration has been loaded, so antClicSalv loads it only
		/// if EdtRefLeave has not.
		/// </summary>
		private bool FExecCfg1Vez = false;
		/// <summary>
		/// Blocked event codes, each enclosed in '|' so evtTaBloq matches whole codes.
		/// </summary>
		private string FEvtCfgBloq = "";
		/// <summary>
		/// Start of the acquisition period picked for a link-18 event; cleared on every leave of
		/// the code field.
		/// </summary>
		private string FPerAquisFer = "";
		/// <summary>
		/// Complementary info produced by Evento.Calcular for an ItemFolha; copied into InfCompl
		/// before saving and into INFOR_EVENT of a new row.
		/// </summary>
		private string FInfComplIt = "";
		public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodEvto;
		public Componentes.SYRELIN.Bases.Controle.JalvoTix edtRef;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label3;
		
		/// <summary>
		/// Payroll header loaded in Shown only for ItemFolha; for EventFixo it stays null and is
		/// passed as null to PodeLancar.
		/// </summary>
		private Folha FObjFolha = null;
		
		public frmCadEventPadr(): base () {
			InitializeComponent();
			
			cpoDescr = edtDescEvto;
			ultCpo = edtValor;
		}

		protected override void Dispose(bool disposing){
			if (disposing){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public int CodResum{
			set { codResum = value; }
			get { return codResum; }
		}
		
		public ServiVincul Vincul{
			set { vincul = value; }
			get { return vincul; }
		}

		public DataTable TblCEvtos{
			set { tblCEvtos = value; }
			get { return tblCEvtos; }
		}

        public double VlrAntEv {
            set { vlrAntEv = value; }
            get { return vlrAntEv; }
        }

		#region eventos
		/// <summary>
		/// BeforePost handler: stamps link code and event type from tipEvto so the stored record
		/// matches the employee and the type loaded for the typed code.
		/// </summary>
		private void antSalvar(){
			//Ajusta Vinculo do evento:
			objEvtPadr.Matricula.Value = vincul.CodVincul.Value;
			objEvtPadr.Tipo.Value = tipEvto.Tipo.Value;
		}

		/// <summary>
		/// AfterPost handler that keeps tblCEvtos in step with the saved record, so later net-pay
		/// checks include it. Insert copies every tipEvto field by NomField, then overwrites link,
		/// code, quantity and value; edit updates only quantity and value.
		/// </summary>
		private void aposSalvar(){
			double vVlrEvt;
			if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir){
				DataRow	objLin = tblCEvtos.NewRow();
				//ajusta valor nulo
				if(tipEvto.CodExtra.Value.ToString().Equals("")) tipEvto.CodExtra.Value = "0";
				if(tipEvto.NatEsocial.Value.ToString().Equals("")) tipEvto.NatEsocial.Value = "0";
				for (int i=0; i < tipEvto.Campos.Length ; i++){
					objLin[tipEvto.Campos[i].NomField] = tipEvto.Campos[i].Value.ToString();
				}
				objLin["CODIG_VINCU"] = vincul.CodVincul.Value.ToString();
				objLin["CODIG_EVENT"] = edtCodEvto.Text;
				objLin["QUANT_EVENT"] = edtRef.Text;
				// TryParse leaves 0 on failure, so an unparsable value is stored as 0.
				double.TryParse(edtValor.Text, out vVlrEvt);
				objLin["VALOR_EVENT"] = vVlrEvt;
				// Only ItemFolha rows carry summary key, type and info columns.
				if(objEvtPadr.ToString().Equals("Folha.ItemFolha")){
					objLin["CODIG_RESUM"] = codResum;
					objLin["TIPO_EVENT"] = tipEvto.Tipo.Value.ToString();
					if(!FInfComplIt.Equals("")) objLin["INFOR_EVENT"] = FInfComplIt;
				}
				tblCEvtos.Rows.Add(objLin);
				}else{
					// The row is located by the current code; when the code was changed,
					// EdtCodEvtoLeave has already renamed the row's CODIG_EVENT, so this lookup
					// matches.
					DataRow[] vLinhas = tblCEvtos.Select("CODIG_VINCU = '" + vincul.CodVincul.Value.ToString() +
					                                     "' and CODIG_EVENT = '" + edtCodEvto.Text + "'");
					DataRow linha = vLinhas[0]; 
					linha["QUANT_EVENT"] = edtRef.Text;
					double.TryParse(edtValor.Text, out vVlrEvt);
					linha["VALOR_EVENT"] = vVlrEvt;
				}
		}

		/// <summary>
		/// Runs after the object fills the controls: shows the event type name, or clears the
		/// description when the code is empty or "0".
		/// </summary>
		void aoCarrObjeto(){
			if(!(objEvtPadr.CodEvent.Value.ToString().Equals(""))&&
			   !(objEvtPadr.CodEvent.Value.ToString().Equals("0"))){
				TipoEvento vTipEvto = new TipoEvento();
				vTipEvto.Chave.Value = objEvtPadr.CodEvent.Value;
				vTipEvto.setVlrObjChave();
				edtDescEvto.Text = vTipEvto.Nome.Value.ToString();
				vTipEvto = null;
			}else{
				edtDescEvto.Text = "";
			}
		}

		void clicNovo(object sender, EventArgs e){
			edtCodEvto.Focus();
		}

		/// <summary>
		/// After a save in insert mode, starts another blank record and focuses the code, so
		/// several events can be entered in a row.
		/// </summary>
		void aposClicSalvCad(){
			if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir){
				BtnNovoClick(null,null);
				clicNovo(null,null);
			}
		}

		/// <summary>
		/// Validation before saving; setting cancel aborts. Blocked events stop at once, then
		/// PodeLancar; after that the remaining checks run in turn and each can set cancel and show
		/// its own message.
		/// </summary>
		void antClicSalv(ref bool cancel){
			if((objEvtPadr.ToString().Equals("Folha.ItemFolha")) && (!FInfComplIt.Equals(""))) ((ItemFolha)objEvtPadr).InfCompl.Value = FInfComplIt;
			
			if(!FExecCfg1Vez){
				objEvtPadr.setAuxEventConf(false);
				FEvtCfgBloq = objEvtPadr.EvtCfgBloq;
				FExecCfg1Vez = true;
			}
			
			if(evtTaBloq()){
				cancel = true;
				edtCodEvto.Focus();
			}else{
				int cod = 0;
				// cod is the type's EvtVinc; empty or non-numeric gives 0, which none of the coded
				// rules below match.
				int.TryParse(tipEvto.EvtVinc.Value.ToString(), out cod);
				
				//Chama Validação da Camara, Pode Adicionar ?
				string msg = "";
                if (!frmLancEvtEmMassa.PodeLancar(FObjFolha, tipEvto, ref msg)){
					cancel = true;
					Funcao.msgErroSimpl(msg);
					edtCodEvto.Focus();
				}else{
					
					// Rules that apply only when Empresa.Cnpj has this value.
					if (Empresa.Cnpj.Equals("22980999000115")){
						if(cod == 75 && (!vincul.ProfCD.Value.ToString().Equals("1") || (!(vincul.CarVinc.Value.ToString().Equals("4"))))){
							cancel = true;
							Funcao.msgErroSimpl("Hora Atividade apenas para \"Professores com Docência\"!!!");
						}else if(cod == 41 && (objEvtPadr.ToString().Equals("Folha.ItemFolha"))){
							
							// For code 41 on an ItemFolha, a reference other than "999" hands the
							// event to frmRescisao.incWebCard, cancels this save, sets the object
							// inactive with InfCompl "41", and closes with HouvAlter set; "999"
							// keeps the normal save with InfCompl "99941".
							if(!edtRef.Text.Trim().Equals("999")){
								Funcao.msgInfoSimpl("O Evento Webcard será atualizado para o servidor automaticamente");
								frmRescisao.incWebCard(comum.Funcoes.StrToInt(objEvtPadr.CodEvent.Value.ToString()), 
								                       vincul.CodVincul.Value.ToString(),
								                       objEvtPadr.Compet,
								                       ((ItemFolha)objEvtPadr).ChavResumo.Value.ToString(),
								                       objEvtPadr.TpFolha.ToString()); 
								
								cancel = true;
								objEvtPadr.State = Componentes.SYRELIN.Bases.Tipos.State.dsInactive;
								((ItemFolha)objEvtPadr).InfCompl.Value = "41";
								
								HouvAlter = true;
								Close();
							}else{
								((ItemFolha)objEvtPadr).InfCompl.Value = "99941";
							}
						}
					}
					
					// This rule checks CnpjPrinc rather than Cnpj. For codes 12 and 13 it loads
					// the link's Setor and refuses when its SetVinc is 4 or 7.
					if(Empresa.CnpjPrinc.Equals("22980999000115")){
						if(cod == 12 || cod == 13){
							Setor vSetor = new Setor();
							vSetor.Chave.Value = vincul.Setor.Value.ToString();
							vSetor.setVlrObjChave();
							int a = 0;
							int.TryParse(vSetor.SetVinc.Value.ToString(), out a);
							vSetor = null;
							if(a == 4 || a == 7){
								cancel = true;
								System.Windows.Forms.MessageBox.Show("Não é permitido horas extras para Comissionados ou Agentes Políticos!!!","Folha de Pagamento", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
							}
						}
					}
					
					if(!cancel){
						// Event_RPMCg.podeAdd decides by event code and the link's CarVinc; the
						// RPMCargo is loaded only to name it in the message.
						if(!Event_RPMCg.podeAdd(comum.Funcoes.StrToInt(edtCodEvto.Text), comum.Funcoes.StrToInt(vincul.CarVinc.Value.ToString()))){
							cancel = true;
							RPMCargo cCargos = new RPMCargo();
							cCargos.Chave.Value = vincul.CarVinc.Value.ToString();
							cCargos.setVlrObjChave();
							Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Esse evento está configurado para não ser utilizado no Grupo Ocupacional " + cCargos.Nome.Value.ToString() + "!");
							cCargos =null;
						}
					}

					double vEvtVlr = 0;
					double vVlrLiq;
					
					double.TryParse(edtValor.Text, out vEvtVlr);
					// FVlrLiq is recomputed from the event table on each save, so it reflects
					// rows added earlier in this form.
					FVlrLiq = Math.Round(ResumoFolha.getLiquido(tblCEvtos, false, null),2);
					vVlrLiq = FVlrLiq;
					vEvtVlr = Math.Round(vEvtVlr,2);
					
					// Example: net 1000.00, editing a deduction from 100 to 150: add back 100
					// gives 1100, subtract 150 gives 950, accepted. Inserting a 1200 deduction on
					// net 1000 gives -200, cancelled.
					if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar){
						if(tipEvto.Tipo.Value.ToString().Equals("D")) vVlrLiq += vlrAntEv; else vVlrLiq -= vlrAntEv;
					}
					
					//Verifica se o evento faz o liquído ficar negativo
					if (tipEvto.Tipo.Value.ToString().Equals("D")) vVlrLiq -= vEvtVlr; else vVlrLiq += vEvtVlr;
					vVlrLiq = Math.Round(vVlrLiq,2);
					
					//Soma o valor descontado de licença prêmio
					if(cod.Equals(30)) vVlrLiq += Evento.getVlrEvtTbl(tblCEvtos, 8, true) + Evento.getVlrEvtTbl(tblCEvtos, 9, true) + Evento.getVlrEvtTbl(tblCEvtos, 10, true);

					if (Math.Round(vVlrLiq,2) < 0) {
						cancel = true;
						System.Windows.Forms.MessageBox.Show("Essa mudança, deixará o funcionário NEGATIVO!!!","Folha de Pagamento", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
					}
					
					//Fim da validação do evento
					
					if (!cancel){
						//Caso tenha evento de férias, atualiza período usado durante cancelamento de férias individuais:
						if(!FPerAquisFer.Equals("")){
							// FPerAquisFer is only filled for an ItemFolha, so the cast below
							// holds; the Ferias row keyed by link and period start gets this
							// summary key.
							Ferias cTFerias = new Ferias();
							cTFerias.CodVincu.Value = vincul.CodVincul.Value.ToString();
							cTFerias.AquiInic.Value = FPerAquisFer;
							if (cTFerias.setVlrObjChave()){
								cTFerias.ChavResum.Value = ((ItemFolha)objEvtPadr).ChavResumo.Value.ToString();
								cTFerias.alterar();
							}else{
								System.Windows.Forms.MessageBox.Show("Período de férias do servidor não localizado!!!");
							}
							cTFerias= null;
						}
						ActiveControl = null;
					}
				}
			}
		}

		/// <summary>
		/// Shown handler doing the run-time wiring; a null Objeto returns before any handler is
		/// hooked. Insert mode places btnAbreEvto beside the lookup and starts a new record. Edit
		/// mode hides the lookup, locks the code, loads the controls and loads tipEvto from the
		/// stored code so the save checks have the type.
		/// </summary>
		void FrmCadEventoShown(object sender, EventArgs e){
			objEvtPadr = (EventPadrao)Objeto;
			utils.setObjSrcRPMControl(objEvtPadr, this);
			
			if(objEvtPadr == null) return;
			
			// For a payroll item, the summary is read by ChavResumo and then its Folha header by
			// ChavFol.
			if (objEvtPadr.ToString().Equals("Folha.ItemFolha")){
				ResumoFolha cResumoFol = new ResumoFolha();
				cResumoFol.Chave.Value = ((ItemFolha)objEvtPadr).ChavResumo.Value.ToString();
				cResumoFol.setVlrObjChave();
				FObjFolha = new Folha();
				FObjFolha.Chave.Value = cResumoFol.ChavFol.Value.ToString();
				FObjFolha.setVlrObjChave();
				cResumoFol = null;
			}
			
			edtCodEvto.DataField = objEvtPadr.CodEvent;
			edtRef.DataField = objEvtPadr.Qtde;
			edtValor.DataField = objEvtPadr.Valor;
			objEvtPadr.BeforePost += this.antSalvar;
			objEvtPadr.AfterPost += this.aposSalvar;
			objEvtPadr.OnAfterLoadControl += this.aoCarrObjeto;
			BefCcSalv += this.antClicSalv;
			this.btnNovo.Click += this.clicNovo;
			AftCcSalv += this.aposClicSalvCad;
			// The event-type button mirrors the enabled state of the main form's event-type menu.
			btnAbreEvto.Enabled = global::Folha.classes.infoBD.frmPrin.menTipEvent.Enabled;
			
			if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir){
				btnAbreEvto.Top = btnEvento.Top;
				btnAbreEvto.Left = btnEvento.Left + btnEvento.Width;
				BtnNovoClick(null,null);
				clicNovo(null,null);
			}else{
				btnAbreEvto.Top = btnEvento.Top;
				btnAbreEvto.Left = btnEvento.Left;
				btnAbreEvto.BringToFront();
				edtCodEvto.ReadOnly = true;
				label1.Enabled = false;		 
				btnEvento.Visible = false;
				btnNovo.Visible = false;
				objEvtPadr.setControlObjeto(this);
				objEvtPadr.State = Componentes.SYRELIN.Bases.Tipos.State.dsInactive;
                utils.setEnabCampos(this, true);
				
				edtRef.Focus();
				tipEvto.Chave.Value = objEvtPadr.CodEvent.Value;
				tipEvto.setVlrObjChave();
			}
			
			// Lookup returns column 0 into the code field and column 1 into the description.
			btnEvento.ObjConsulta = new TipoEvento();
			btnEvento.IndxCpoCodRet = 0;
			btnEvento.IndxCpoDescRet = 1;
			btnEvento.CpoCodigo = edtCodEvto;
			btnEvento.CpoDescricao = edtDescEvto;
			
			FVlrLiq = Math.Round(ResumoFolha.getLiquido(tblCEvtos, false, null),2);
			// btnRefPers appears for an existing ItemFolha (reference editor) or for any EventFixo
			// (relabelled "Obs.", observation editor).
			btnRefPers.Visible = (((objEvtPadr.ToString().Equals("Folha.ItemFolha")) && (TpAbert != Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir)) || (objEvtPadr.ToString().Equals("Folha.EventFixo")));
			if(objEvtPadr.ToString().Equals("Folha.EventFixo")) btnRefPers.Text = "Obs.";
		}
		
		/// <summary>
		/// Example: with FEvtCfgBloq "|12|305|", code "30" searches "|30|" and is not blocked,
		/// while "305" is.
		/// </summary>
		private bool evtTaBloq(){
			bool result = false;
			if(FEvtCfgBloq.IndexOf("|"+edtCodEvto.Text+"|") >= 0){
				result = true;
				System.Windows.Forms.MessageBox.Show("Esse evento está bloqueado para essa categoria de servidor!!!","Folha de Pagamento", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
			}
			return result;
		}
		
		/// <summary>
		/// Skipped when no code is typed or the object is dsInactive; otherwise reloads the blocked
		/// list every time and, if the event is allowed, recalculates.
		/// </summary>
		private void EdtRefLeave(object sender, System.EventArgs e){
			if(!(edtCodEvto.Text.Equals("") || (objEvtPadr.State == State.dsInactive))){
				bool vCalcEvto = true;
				Evento vCalcular = new Evento(objEvtPadr.Compet, comum.Funcoes.StrToInt(tipEvto.EvtVinc.Value.ToString()), objEvtPadr, null);
				vCalcular.Chave = comum.Funcoes.StrToInt(edtCodEvto.Text);
				try{
					// An unparsable reference becomes quantity 0.
					vCalcular.Qtde = Convert.ToDouble(edtRef.Text);
				}catch{
					vCalcular.Qtde = 0;
				}
				vCalcular.FormEvto = tipEvto.FormEvt.Value.ToString();
				vCalcular.FormEvtVinc = tipEvto.FormRPM.Value.ToString();
				
				objEvtPadr.setAuxEventConf(false);
				FEvtCfgBloq = objEvtPadr.EvtCfgBloq;
				if(!FExecCfg1Vez) FExecCfg1Vez = true;
				
				if(evtTaBloq()){
					edtCodEvto.Focus();
				}else{
					if(objEvtPadr.ToString().Equals("Folha.ItemFolha")) ((ItemFolha)objEvtPadr).ChavResumo.Value = codResum;
					
					// Calcular may change CodEvent.OldValue, which EdtCodEvtoLeave uses to find
					// the table row; the prior value is kept and restored when positive and
					// different.
					int vCodEvtAnt = 0;
					int.TryParse(Convert.ToString(objEvtPadr.CodEvent.OldValue), out vCodEvtAnt);
					
					// For an ItemFolha, AtAut false skips the calculation and leaves the typed
					// quantity and value.
					if(objEvtPadr.ToString().Equals("Folha.ItemFolha")) vCalcEvto = ((ItemFolha)objEvtPadr).AtAut;
					
					if(vCalcEvto){
						vCalcular.Calcular();
						if(objEvtPadr.ToString().Equals("Folha.ItemFolha")) FInfComplIt = ((ItemFolha)objEvtPadr).InfCompl.Value.ToString();
						if(!(Convert.ToString(objEvtPadr.CodEvent.OldValue).Equals(vCodEvtAnt.ToString()))) if(vCodEvtAnt > 0) objEvtPadr.CodEvent.OldValue = vCodEvtAnt;
						edtRef.Text = vCalcular.Qtde.ToString();
						// The calculated value is shown with two decimals in the current culture.
						edtValor.Text = String.Format("{0:N2}", vCalcular.Valor);
					}
				}
				vCalcular = null;
			}
		}
		
		/// <summary>
		/// Only insert mode searches; in edit mode the result is always false.
		/// </summary>
		private bool evtJaExist(string codEvto){
			bool result = false;
			if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir){
				DataRow[] vLinhas = tblCEvtos.Select("CODIG_VINCU = '" + vincul.CodVincul.Value.ToString() +
				                                     "' and CODIG_EVENT = '" + codEvto + "'");
				result = !(vLinhas.Length == 0);
				vLinhas = null;
			}
			return result;
		}

		/// <summary>
		/// Non-numeric or non-positive codes skip every check. In edit mode a changed, valid code
		/// renames the table row found by OldValue, so aposSalvar's later lookup by the new code
		/// succeeds.
		/// </summary>
		private void EdtCodEvtoLeave(object sender, System.EventArgs e){
			FPerAquisFer = "";
			int codigo;
			int.TryParse(edtCodEvto.Text, out codigo);
			if(codigo > 0){ //Somente se tiver codigo informado
				tipEvto.Chave.Value = codigo;
				bool ok = tipEvto.setVlrObjChave();
				if(ok && TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar){
					if(!(codigo == comum.Funcoes.StrToInt(objEvtPadr.CodEvent.OldValue.ToString()))){
						DataRow[] vLinhas = tblCEvtos.Select("CODIG_VINCU = '" + vincul.CodVincul.Value.ToString() +
						                                     "' and CODIG_EVENT = '" + objEvtPadr.CodEvent.OldValue.ToString() + "'");
						DataRow linha = vLinhas[0];
						linha["CODIG_EVENT"] = codigo.ToString();
					}
				}
				if(!ok) {
					edtCodEvto.Focus();
				}else if(TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir){
					if(evtJaExist(codigo.ToString())){
						System.Windows.Forms.MessageBox.Show("Esse evento já consta cadastrado para esse servidor!!!","Folha de Pagamento", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						edtCodEvto.Focus();
					}
				}
				
				// The link-code rules run only when Funcao.chavNula reports false for tipEvto.
				if(!Funcao.chavNula(tipEvto)){
					if(tipEvto.EvtVinc.Value.ToString().Equals("18")){
						if(objEvtPadr.ToString().Equals("Folha.ItemFolha")){
							//Caso alteração seja de geral e a configuração "AMARR_FERIA" seja diferente de "0" não permite 
							if(utils.getCfgExtra("AMARR_FERIA", -1, "1").Equals("1")){
								if(!Ferias.tevFerVincRes(comum.Funcoes.StrToInt(((ItemFolha)objEvtPadr).ChavResumo.Value.ToString()))){
									frmListFerInd vFrmFerInd = new frmListFerInd(vincul, objEvtPadr.Compet);
									if(vFrmFerInd.ShowDialog() == System.Windows.Forms.DialogResult.OK) FPerAquisFer = vFrmFerInd.listFerServ.CurrentRow.Cells["AQUIS_INICI"].Value.ToString();
									else{
										System.Windows.Forms.MessageBox.Show("O evento vinculado a 1/3 de férias tem que ser associado ao período aquisitivo!!!","Folha de Pagamento", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
										edtCodEvto.Focus();
									}
									vFrmFerInd.Dispose();
								}
							}
						}else{
							System.Windows.Forms.MessageBox.Show("O evento vinculado a 1/3 de férias não pode ser fixo!!!","Folha de Pagamento", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
							edtCodEvto.Focus();
						}
					}else if (tipEvto.EvtVinc.Value.ToString().Equals("16") && Empresa.CnpjPrinc.Equals("05421300000168")){ //Terceiro Abono
						// Any positive amount from getAntDecim for that year blocks the event by
						// returning focus to the code.
						double v = vincul.getAntDecim(objEvtPadr.Compet.Substring(objEvtPadr.Compet.Length - 4),0); //No Antecip. Decim. o Compet sempre vai ser só o ano.
                        						
						if(v > 0){
							Funcao.msgErroSimpl("Essa servidor já teve antecipação no exercício no valor de: " + v.ToString("n") + "!!!");
							edtCodEvto.Focus();
						}
						
					}
				}
				
			}
		}

		/// <summary>
		/// EventFixo: the observation editor opens only when the record is in edit or insert, or
		/// has a key (then switched to dsEdit); OK stores the trimmed text. Any other object is
		/// treated as an ItemFolha and opens frmCadRefer.
		/// </summary>
		void btnRefPers_Click(object sender, EventArgs e){
			if(objEvtPadr.ToString().Equals("Folha.EventFixo")){ //Edição da Obs do Evento Fixo:
				bool vCanOp = false;
				if((((EventFixo)objEvtPadr).State == Componentes.SYRELIN.Bases.Tipos.State.dsEdit) || (((EventFixo)objEvtPadr).State == Componentes.SYRELIN.Bases.Tipos.State.dsInsert)) vCanOp =true;
				else if(!Funcao.chavNula((EventFixo)objEvtPadr)){
					((EventFixo)objEvtPadr).State = Componentes.SYRELIN.Bases.Tipos.State.dsEdit;
					vCanOp =true;
				}
				if(vCanOp){
					frmCadObsEvFixo vFormObs = new frmCadObsEvFixo();
					vFormObs.Text = "Evento fixo: " + edtDescEvto.Text;
					vFormObs.edtObs.Text = ((EventFixo)objEvtPadr).Obs.Value.ToString();
					if(vFormObs.ShowDialog() == System.Windows.Forms.DialogResult.OK) ((EventFixo)objEvtPadr).Obs.Value = vFormObs.edtObs.Text.Trim();
					vFormObs.Dispose();
				}else{
					System.Windows.Forms.MessageBox.Show("Evento inválido!!!");
				}
				
			}else{ // Edição de referência:
				Referencia vTFer = new Referencia();
				vTFer.ChavResum.Value = ((ItemFolha)objEvtPadr).ChavResumo.Value.ToString();
				vTFer.ChavEvto.Value = edtCodEvto.Text;
				frmCadRefer vForm = new frmCadRefer();
				// An existing Referencia opens in alter mode; otherwise a new one holding just the
				// summary and event keys opens in insert mode.
				if (vTFer.setVlrObjChave())	vForm.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
				else{
					vTFer = new Referencia();
					vTFer.ChavResum.Value = ((ItemFolha)objEvtPadr).ChavResumo.Value.ToString();
					vTFer.ChavEvto.Value = edtCodEvto.Text;
					vForm.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir;
				}
				vForm.Objeto = vTFer;
				vForm.ShowDialog();
				vForm.Dispose();
				vTFer = null;
			}
		}

		/// <summary>
		/// A non-numeric code looks up 0; when nothing is found, frmTipoEvento receives null.
		/// </summary>
		private void btnAbreEvto_Click(object sender, EventArgs e){
			TipoEvento vTipEvto = new TipoEvento();
			int codigo = 0;
			int.TryParse(edtCodEvto.Text, out codigo);			
			vTipEvto.Chave.Value = codigo.ToString();
			if (!vTipEvto.setVlrObjChave()) vTipEvto = null;
			
			frmTipoEvento frmTpEvt = new frmTipoEvento(vTipEvto);
			frmTpEvt.ShowDialog();
			frmTpEvt.Dispose();
			vTipEvto = null;
		}
		#endregion
		
        /// <summary>
        /// Builds the layout and attaches the Leave handlers of the code and reference fields, both
        /// button clicks and Shown, where the remaining wiring happens.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadEventPadr));
            this.edtDescEvto = new System.Windows.Forms.TextBox();
            this.btnEvento = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtCodEvto = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.edtRef = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtValor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRefPers = new System.Windows.Forms.Button();
            this.btnAbreEvto = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(109, 5);
            this.btnSalvar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(100, -12);
            this.btnNovo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(201, 5);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(184, -12);
            this.btnExcluir.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(275, -12);
            this.btnLocalizar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(293, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAbreEvto);
            this.panel1.Controls.Add(this.btnEvento);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDescEvto);
            this.panel1.Controls.Add(this.edtCodEvto);
            this.panel1.Controls.Add(this.edtRef);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel1.Size = new System.Drawing.Size(394, 182);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRefPers);
            this.panel2.Location = new System.Drawing.Point(4, 194);
            this.panel2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel2.Size = new System.Drawing.Size(394, 38);
            this.panel2.Controls.SetChildIndex(this.btnRefPers, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnLocalizar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel2.Controls.SetChildIndex(this.btnCancelar, 0);
            this.panel2.Controls.SetChildIndex(this.btnSalvar, 0);
            // 
            // edtDescEvto
            // 
            this.edtDescEvto.Location = new System.Drawing.Point(82, 56);
            this.edtDescEvto.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edtDescEvto.Name = "edtDescEvto";
            this.edtDescEvto.ReadOnly = true;
            this.edtDescEvto.Size = new System.Drawing.Size(291, 27);
            this.edtDescEvto.TabIndex = 2;
            this.edtDescEvto.TabStop = false;
            // 
            // btnEvento
            // 
            this.btnEvento.CpoCodigo = null;
            this.btnEvento.CpoDescricao = null;
            this.btnEvento.Image = ((System.Drawing.Image)(resources.GetObject("btnEvento.Image")));
            this.btnEvento.IndxCpoCodRet = 0;
            this.btnEvento.IndxCpoDescRet = 0;
            this.btnEvento.Location = new System.Drawing.Point(95, 25);
            this.btnEvento.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnEvento.Name = "btnEvento";
            this.btnEvento.ObjConsSimples = null;
            this.btnEvento.ObjConsulta = null;
            this.btnEvento.Objetos = null;
            this.btnEvento.Size = new System.Drawing.Size(30, 27);
            this.btnEvento.TabIndex = 100;
            this.btnEvento.TabStop = false;
            this.btnEvento.UseVisualStyleBackColor = true;
            this.btnEvento.WherCons = "";
            // 
            // edtCodEvto
            // 
            this.edtCodEvto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodEvto.DataField = null;
            this.edtCodEvto.Location = new System.Drawing.Point(39, 56);
            this.edtCodEvto.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edtCodEvto.Name = "edtCodEvto";
            this.edtCodEvto.ObjSource = null;
            this.edtCodEvto.Size = new System.Drawing.Size(44, 27);
            this.edtCodEvto.TabIndex = 1;
            this.edtCodEvto.Leave += new System.EventHandler(this.EdtCodEvtoLeave);
            // 
            // edtRef
            // 
            this.edtRef.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtRef.DataField = null;
            this.edtRef.Location = new System.Drawing.Point(39, 124);
            this.edtRef.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edtRef.Name = "edtRef";
            this.edtRef.ObjSource = null;
            this.edtRef.Size = new System.Drawing.Size(72, 27);
            this.edtRef.TabIndex = 3;
            this.edtRef.Leave += new System.EventHandler(this.EdtRefLeave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(35, 100);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 24);
            this.label2.TabIndex = 97;
            this.label2.Text = "Ref.:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 24);
            this.label1.TabIndex = 102;
            this.label1.Text = "Evento:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtValor
            // 
            this.edtValor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtValor.DataField = null;
            this.edtValor.Location = new System.Drawing.Point(240, 124);
            this.edtValor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edtValor.Name = "edtValor";
            this.edtValor.ObjSource = null;
            this.edtValor.Size = new System.Drawing.Size(133, 27);
            this.edtValor.TabIndex = 4;
            this.edtValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(238, 100);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 24);
            this.label3.TabIndex = 103;
            this.label3.Text = "Valor:";
            // 
            // btnRefPers
            // 
            this.btnRefPers.Location = new System.Drawing.Point(5, 5);
            this.btnRefPers.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRefPers.Name = "btnRefPers";
            this.btnRefPers.Size = new System.Drawing.Size(105, 27);
            this.btnRefPers.TabIndex = 6;
            this.btnRefPers.Text = "Ref. Pers.";
            this.btnRefPers.UseVisualStyleBackColor = true;
            this.btnRefPers.Click += new System.EventHandler(this.btnRefPers_Click);
            // 
            // btnAbreEvto
            // 
            this.btnAbreEvto.Image = ((System.Drawing.Image)(resources.GetObject("btnAbreEvto.Image")));
            this.btnAbreEvto.Location = new System.Drawing.Point(123, 25);
            this.btnAbreEvto.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAbreEvto.Name = "btnAbreEvto";
            this.btnAbreEvto.Size = new System.Drawing.Size(30, 27);
            this.btnAbreEvto.TabIndex = 142;
            this.btnAbreEvto.TabStop = false;
            this.btnAbreEvto.UseVisualStyleBackColor = true;
            this.btnAbreEvto.Click += new System.EventHandler(this.btnAbreEvto_Click);
            // 
            // frmCadEventPadr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 235);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmCadEventPadr";
            this.Text = "Lançamento de Eventos";
            this.Shown += new System.EventHandler(this.FrmCadEventoShown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
