/*
 * Manages the recurring payroll events stored in EVEN_FIXO for one employment link (Vincul) and
 * one competence month (Compet, "MM/yyyy"). atualCampos maps the columns, Cadastrar opens the edit
 * form, and estaAtivo checks the status flag against the event's competence window. AddRemFixos
 * loads the link's events into TblComEvt through setTBLInic. It then picks the primary salary
 * event, reads the leave situation, and adds, updates or deletes rows with the inherited
 * incEvento, incEventoDir, altVlr_Ref and excluiEvt. ativDesEvt toggles ATIVO_EVENT in the
 * database, so the table is reloaded after each toggle. Compet and Vincul must be set through the
 * second constructor before estaAtivo, getQtdHrDia or AddRemFixos run.
 */
using System;
using System.Data;
using System.Collections;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using Folha.forms;
using SitFunc = Componentes.SYRELIN.Bases.Tipos.SitFunc;

namespace Folha
{
	public class EventFixo : EventPadrao
	{
		#region Declaração dos Campos do Objeto
		/// <summary>
		/// Competence bounds stored as six characters; estaAtivo reads the first two as the month
		/// and the rest as the year.
		/// </summary>
		StrSYRELINField comp1 = new StrSYRELINField("EVEN_FIXO", "(6)");
		StrSYRELINField comp2 = new StrSYRELINField("EVEN_FIXO", "(6)");
		/// <summary>
		/// Status flag: ativDesEvt writes '1' or '2' and never touches rows holding '3', and
		/// estaAtivo treats both '2' and '3' as not active.
		/// </summary>
		CharSYRELINField ativo = new CharSYRELINField("EVEN_FIXO");
		/// <summary>
		/// Flags mapped to the ADD_* columns in atualCampos; nothing else in this class reads them.
		/// </summary>
		CharSYRELINField addNorm = new CharSYRELINField("EVEN_FIXO");
		CharSYRELINField addFer = new CharSYRELINField("EVEN_FIXO");
		CharSYRELINField addResc = new CharSYRELINField("EVEN_FIXO");
		CharSYRELINField addDec = new CharSYRELINField("EVEN_FIXO");
		StrSYRELINField obs = new StrSYRELINField("EVEN_FIXO", "(150)");
		#endregion

		/// <summary>
		/// Construtor 
		/// </summary>
		public EventFixo()
		{
			// Vincul and Compet stay unset here, so this instance is only fit for field mapping;
			// the methods that parse Compet need the other constructor.
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			this.StrApelid = "EF";
			this.StrTitul = "Eventos fixos";
			atualCampos();
		}
		public EventFixo(ServiVincul Vincul, string Compet)
		{
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			// The join brings TIPO_TIPEV in, which is the column the Tipo field maps.
			this.SqlPadrao = "select EV.*, TP.TIPO_TIPEV from EVEN_FIXO EV join TIPO_EVENTO TP on " +
				"EV.CODIG_EVENT = TP.CODIG_TIPEV";
			atualCampos();
			this.Vincul = Vincul;
			this.Compet = Compet;
			// Competence given as six digits MMyyyy becomes MM/yyyy by inserting a slash after
			// position 2, so a two-digit month is assumed.
			if (this.Compet.IndexOf("/") < 0)
				this.Compet = this.Compet.Insert(2, "/");
		}
		/// <summary>
		/// Recreates the inherited field objects on every call and rebuilds base.Campos, so any
		/// earlier field instances are dropped from the field list.
		/// </summary>
		public override void atualCampos()
		{
			this.Matricula = new StrSYRELINField("EVEN_FIXO", "(15)");
			this.CodEvent = new IntSYRELINField("EVEN_FIXO");
			this.CodEvent.ApelidField = "Cod. Evento";
			this.Qtde = new DoubSYRELINField("EVEN_FIXO");
			this.Qtde.ApelidField = "Ref. do Evento";
			this.Tipo = new CharSYRELINField("TIPO_EVENTO");
			this.Tipo.NomField = "TIPO_TIPEV";
			this.Valor = new DoubSYRELINField("EVEN_FIXO");
			this.Valor.ApelidField = "Valor do Evento";
			this.Matricula.NomField = "CODIG_VINCU";
			// Matricula (CODIG_VINCU) and CodEvent (CODIG_EVENT) together form the key of an
			// EVEN_FIXO row.
			this.Matricula.isChavPrim = true;
			this.CodEvent.NomField = "CODIG_EVENT";
			this.CodEvent.isChavPrim = true;
			this.Qtde.NomField = "QUANT_EVENT";
			this.Qtde.TamField = "(13, 4)";
			this.Valor.NomField = "VALOR_EVENT";
			this.comp1.NomField = "COMP1_EVENT";
			this.comp1.ApelidField = "Compet. Inicial";
			this.comp2.NomField = "COMP2_EVENT";
			this.comp2.ApelidField = "Compet. Final";
			this.ativo.NomField = "ATIVO_EVENT";
			this.ativo.ApelidField = "Ativo?";
			this.AddNorm.NomField = "ADD_NORMA";
			this.AddNorm.ApelidField = "Incluir em Folha Normal?";
			this.AddFer.NomField = "ADD_FERIA";
			this.AddFer.ApelidField = "Incluir em Folha de Férias?";
			this.AddResc.NomField = "ADD_RESCI";
			this.AddResc.ApelidField = "Incluir em Folha Rescisória?";
			this.AddDec.NomField = "ADD_DECIM";
			this.AddDec.ApelidField = "Incluir em Folha de Décimo?";
			this.Obs.NomField = "OBSER_EVENT";
			// Thirteen fields in this order; Tipo belongs to TIPO_EVENTO and is only filled
			// through the joined queries.
			base.Campos = new SYRELINField[] {Matricula, CodEvent, Qtde, Tipo, Valor,
										comp1, comp2, ativo, AddNorm, AddFer, AddResc, AddDec, Obs};
		}
		public override bool Cadastrar()
		{
			frmEventFixo frmEvt = new frmEventFixo();
			frmEvt.Objeto = this;
			frmEvt.Vincul = this.Vincul;
			frmEvt.TblCEvtos = this.TblComEvt;
			int wCodEvt = 0;
			// A CodEvent that parses to a positive number is treated as an existing row: the form
			// opens in alter mode and gets the current value. Zero or an unparsable value opens it
			// in insert mode.
			int.TryParse(CodEvent.Value.ToString(), out wCodEvt);
			if (wCodEvt > 0)
			{
				frmEvt.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
				double wVlr = 0;
				double.TryParse(this.Valor.Value.ToString(), out wVlr);
				frmEvt.VlrAntEv = wVlr;
			}
			else
				frmEvt.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir;
			frmEvt.ShowDialog();
			// HouvAlter is read before Dispose and returned, so the caller can tell whether the
			// form changed anything.
			bool houvAlter = frmEvt.HouvAlter;
			frmEvt.Dispose();
			return houvAlter;
		}
		public override void Consultar(string wherAux)
		{
		}
		/// <summary>
		/// Função que verifica se o objeto está disponível na data informada.
		/// </summary>
		/// <returns>Verdadeiro se estiver disponível e falso se não.</returns>
		public override bool estaAtivo()
		{
			if (this.Compet.IndexOf("/") < 0)
				this.Compet = this.Compet.Insert(2, "/");
			// The flag alone decides the result unless comp1 is filled; an empty comp1 skips the
			// competence window entirely.
			bool NaoCanc = !this.ativo.Value.ToString().Equals("2") && !this.ativo.Value.ToString().Equals("3");
			if (NaoCanc && !comp1.Value.ToString().Equals(""))
			{
				//Verificando a Competência:
				string wComp1 = this.comp1.Value.ToString();
				string wComp2 = this.comp2.Value.ToString();
				// The window runs from day 1 of comp1's month to day 20 of comp2's month, and
				// Compet is taken as day 15, with strict comparisons. So a competence equal to
				// either bound month still passes (15 > 1 and 15 < 20). When comp1 and comp2 name
				// the same month, only that month is active.
				DateTime Comp1 = Funcoes.StrToDate("01/" + wComp1.Substring(0, 2) + "/" + wComp1.Substring(2));
				DateTime Comp2 = Funcoes.StrToDate("20/" + wComp2.Substring(0, 2) + "/" + wComp2.Substring(2));
				DateTime Data = Funcoes.StrToDate("15/" + this.Compet);
				if (!(Data > Comp1 && Data < Comp2))
					NaoCanc = false;
			}
			return NaoCanc;
		}
		/// <summary>
		/// Função que retorna a quantidade de horas do mês (serve também para calcular os dias trab para mensal)
		/// </summary>
		public double getQtdHrDia()
		{
			// Result is hours for hourly links (Horista "1") and days on a 30-day month for
			// others; AddRemFixos uses it as the primary event's quantity.
			double HrMes = 0;
			//Calculo do mesmo:
			int wDias = 30;
			if (Vincul.FimContr.Value != null)
				if (!Vincul.FimContr.Value.ToString().Equals(""))
				{
					//Recuperando a data de fim do contrato:
					DateTime wDtFim = DateTime.MinValue;
					DateTime.TryParse(Vincul.FimContr.Value.ToString(), out wDtFim);
					if (wDtFim.ToString("MM/yyyy").Equals(this.Compet))
						wDias = wDtFim.Day;
					if (wDias > 30)
						wDias = 30;
					if (wDtFim.Month == 2)
						if (wDtFim.Day > 27) //29 e 28
							wDias = 30;
				}
			// An empty PerAquis is filled from Posse on the Vincul object itself, so the change
			// persists for later callers.
			if (Vincul.PerAquis.Value.ToString().Equals(""))
				Vincul.PerAquis.Value = (Vincul.Posse.Value);
			if (Vincul.Horista.Value.ToString() == "1")
			{
				// Start before the month pays the full HoraMes; otherwise the hours are prorated
				// as (HoraMes / wDias) * (wDias + 1 - start day). With HoraMes 200, wDias 30 and a
				// start on day 16 the result is 200/30*15 = 100.
				double wHrDia = Convert.ToDouble(Vincul.HoraMes.Value);
				//"valor total" dividido pela "qtde de dias trab." multiplicado pela "qtde de dia que entraram em salário".
				if (Convert.ToDateTime(Vincul.PerAquis.Value.ToString()) < Convert.ToDateTime("01/" + this.Compet))
					HrMes = wHrDia;
				else
					HrMes = (wHrDia / wDias) * ((wDias + 1) - Convert.ToDateTime(Vincul.PerAquis.Value.ToString()).Day);
			}
			else
			{
				// Same rule in days: a start on day 16 gives 31 - 16 = 15 days.
				if (Convert.ToDateTime(Vincul.PerAquis.Value.ToString()) < Convert.ToDateTime("01/" + this.Compet))
					HrMes = wDias;
				else
					HrMes = (wDias + 1) - Convert.ToDateTime(Vincul.PerAquis.Value.ToString()).Day;
			}
			// A demission inside the competence month and before its last day overrides everything
			// above with the demission day. For hourly links that day becomes round(HoraMes / 30 *
			// day, 2); day 10 with HoraMes 180 gives 60.
			if (Vincul.Demissao.Value != null)
			{
				DateTime wDtDem = Funcoes.StrToDate(Vincul.Demissao.Value.ToString());
				if (wDtDem.ToString("MMyyyy").Equals(Componentes.SYRELIN.Bases.Funcao.soNumero(this.Compet)))
				{
					DateTime wvar = Funcoes.StrToDate("01/" + this.Compet);
					wvar = wvar.AddMonths(1);
					// wVar2 is the month's last day, so a demission on that day keeps the earlier
					// result.
					DateTime wVar2 = wvar.AddDays(-1);
					if (Funcoes.StrToDate(Vincul.Demissao.Value.ToString()) < wVar2)
					{
						wvar = Funcoes.StrToDate(Vincul.Demissao.Value.ToString());
						HrMes = wvar.Day;
						if (Vincul.Horista.Value.ToString() == "1")
						{
							double wHr = (Convert.ToDouble(Vincul.HoraMes.Value));
							HrMes = Math.Round((wHr / 30) * HrMes, 2);
						}
					}
				}
			}
			return HrMes;
		}
		/// <summary>
		/// Função que coloca o salário família automático.
		/// </summary>
		private void manSalFam(DataTable tbl, bool inss)
		{
			string tipo = "7";
			string valOurasF = "1";	//INSS = Empregado
			if (!inss)
			{
				tipo = "15";
				valOurasF = "2";	//Outras Prev Pub são Estatutários
			}
			// Rows are matched on the linked code EVVIN_TIPEV, and only the first match is
			// handled. With inss true the pair is type 7 and TipPrevid "1"; otherwise it is type
			// 15 and TipPrevid "2". Calling both variants, as AddRemFixos does, leaves at most one
			// of the two types.
			DataRow[] vLines = tbl.Select("EVVIN_TIPEV = '" + tipo + "'");
			if (vLines.Length != 0)
			{ //Alterar: (Se o Sal foi retirado a Líq/Bas ,Desconto será Zerado)...
				if (Vincul.TipPrevid.Value.ToString().Equals(valOurasF))
					altVlr_Ref(tbl, vLines[0], 0, true);
				else 
				{	//Excluir:
					// CodEvent is set to the row's code before excluiEvt is called with that same
					// code.
					this.CodEvent.Value = vLines[0]["CODIG_EVENT"].ToString();
					excluiEvt(tbl, Funcoes.StrToInt(this.CodEvent.Value.ToString()));
				}
			}
			else if (Vincul.TipPrevid.Value.ToString().Equals(valOurasF))
				if (Vincul.SalFamAut.Value.ToString().Equals("1"))
					incEvento(tbl, 0, Funcoes.StrToInt(tipo));	//Incluir
			vLines = null;
		}
		/// <summary>
		/// Função que ativa ou desativa os eventos dependendo das condições de alguns códigos de afastamentos.
		/// </summary>
		/// <param name="ativa">Função para Ativar Evento de Inicializar.</param>
		/// <param name="evtosFora">Eventos que devem permanecer desativados.</param>
		/// <param name="apenEvto">Indica que apenas um evento deve ser ativado ou desativado.</param>
		public void ativDesEvt(bool ativa, int[] evtosFora, int apenEvto)
		{
			// Builds one UPDATE over all of the link's EVEN_FIXO rows whose status is not '3'. The
			// change goes straight to the database, which is why callers reload through setTBLInic
			// afterwards.
			string comSql;
			string evF = "(";
			if (ativa)
				comSql = "update EVEN_FIXO set ATIVO_EVENT = '1'";
			else
				comSql = "update EVEN_FIXO set ATIVO_EVENT = '2'";
			comSql += " where CODIG_VINCU = '" + this.Vincul.CodVincul.Value.ToString().Replace("'", "''") + "' and ATIVO_EVENT <> '3'";
			// A positive apenEvto limits the update to that single event and evtosFora is then
			// ignored. With evtosFora null as well, every non-'3' row of the link is updated.
			if (apenEvto > 0)
				comSql += " and CODIG_EVENT = " + apenEvto.ToString();
			else if (evtosFora != null)
			{
				foreach (int evFora in evtosFora)
					evF += "'" + evFora.ToString() + "', ";
				// The trailing ", " is dropped and the list closed, so {42, 7} becomes ('42',
				// '7'). These values are matched against CODIG_TIPEV, and every 'D' type event
				// except linked code 28 is also left out of the update.
				evF = evF.Remove(evF.Length - 2) + ")";
				comSql += " and CODIG_EVENT not in (select CODIG_TIPEV from TIPO_EVENTO where CODIG_TIPEV in " + 
							evF + " or (TIPO_TIPEV = 'D' and EVVIN_TIPEV <> 28))";
			}
			this.ExecBco.alterBD(comSql);
		}
		/// <summary>
		/// Função que recuperá o dataset, limpará a tabela se já existir, criará as novas e preencherá os campos que não existem na query.
		/// </summary>
		/// <param name="sql">String com SQL de Consulta.</param>
		/// <returns>Retorna o DataSet para aberturas de tabelas filhas.</returns>
		private DataSet setTBLInic(string sql)
		{
			// The previous TblComEvt is cleared before its reference is replaced, so any caller
			// still holding the old table sees it emptied.
			DataSet wDts = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			//Atualizando a Tabela:
			if (TblComEvt != null)
				TblComEvt.Clear();
			this.TblComEvt = wDts.Tables[0];
			// The table's Namespace is tagged with the link code.
			this.TblComEvt.Namespace = this.Vincul.CodVincul.Value.ToString();
			return wDts;
		}
		/// <summary>
		/// Função que retorna a lista com eventos de afastamento e suspensão.
		/// </summary>
		/// <param name="evtFora">Esse array sairá preenchido com os eventos que seriam excluídos do cálculo e que não deverão ser mexidos para evitar erros.</param>
		/// <param name="extFora">Esse array deve ser preenchido com os eventos auxiliares que não devem ser excluídos.</param>
		public static ArrayList getListEvtAfast(ServiVincul sv, 
										ref int[] evtFora, int[] extFora)
		{
			// Collects linked codes (EVVIN_TIPEV), translates them into internal codes with one
			// query, and then appends the event codes of the leave types. PensaoAl is 53, or 64
			// when TipPrevid is "2".
			int PensaoAl = 53;
			if (sv.TipPrevid.Value.ToString().Equals("2"))
				PensaoAl = 64;
			ArrayList vRetorno = null;
			TipoAfastam2[] wVetTpAfast = global::Folha.forms.frmAfastamento.getArrTipAfast();
			ArrayList wListEvi = new ArrayList();
			vRetorno = new ArrayList();
			wListEvi.Add(7);
			wListEvi.Add(8);
			wListEvi.Add(9);
			wListEvi.Add(10);
			wListEvi.Add(15);
			wListEvi.Add(29);
			wListEvi.Add(PensaoAl);
			wListEvi.Add(54);
			wListEvi.Add(85);
			// extFora entries are treated as linked codes and translated with the rest.
			if (extFora != null)
			{
				for (int i = 0; i < extFora.Length; i++)
					wListEvi.Add(extFora[i]);
			}
			wListEvi.Add(62);	//COMPENSAÇÃO
			wListEvi.Add(63);	//COMPLEMENTAÇÃO
			// When the link variable CFG_AF_TEM is "1", the linked codes come from the
			// comma-separated RPMEVTAJCUS variable, keeping only digits from each entry; any other
			// value, including a missing one, adds 66 and 78 instead.
			string wCfgAG = sv.getVlrVar("CFG_AF_TEM");
			if (wCfgAG == null)
				wCfgAG = "2";
			if (wCfgAG.Equals("1"))
			{
				wCfgAG = "0";
				wCfgAG = sv.getVlrVar("RPMEVTAJCUS");
				if (wCfgAG != null)
				{
					string[] vECMA = wCfgAG.Split(',');
					foreach (string cEvtCM in vECMA)
						wListEvi.Add(Funcoes.StrToInt(Componentes.SYRELIN.Bases.Funcao.soNumero(cEvtCM)));
				}
			}
			else
			{
				wListEvi.Add(66); //AUX-DOENÇA
				wListEvi.Add(78); //AUX-ACID
			}
			string wIn = "where ";
			for (int i = 0; i < wListEvi.Count; i++)
				wIn += "EVVIN_TIPEV = '" + wListEvi[i].ToString() + "' or ";
			// The trailing " or " (four characters) left by the loop is removed.
			wIn = wIn.Remove(wIn.Length - 4);
			//Recuperando os eventos:
			DataSet wEvtoTbi = infoBD.ObjConexao.getDataSet("select CODIG_TIPEV from TIPO_EVENTO " + 
				wIn, ref infoBD.Conn);
			wListEvi.Clear();
			foreach (DataRow wLin in wEvtoTbi.Tables[0].Rows)
				wListEvi.Add(Funcoes.StrToInt(wLin["CODIG_TIPEV"].ToString()));
			wEvtoTbi.Dispose();

			//Verificando se possui Códigos de Afastamentos diferenciados para Desabilitar:
			string codEvtos = "|";
			foreach (TipoAfastam2 wTipo in wVetTpAfast)
			{
				if (wTipo.CodEvto > 0)
					if (codEvtos.IndexOf("|" + wTipo.CodEvto.ToString() + "|") < 0)
					{
						codEvtos += wTipo.CodEvto.ToString() + "|";
						vRetorno.Add(wTipo.CodEvto);
					}
			}

			//Convertendo para Evento Interno:
			for (int i = 0; i < vRetorno.Count; i++)
				wListEvi.Add(Funcoes.StrToInt(vRetorno[i].ToString()));
			// evtFora gets the translated codes followed by the leave event codes; the returned
			// list holds only the leave event codes.
			evtFora = new int[wListEvi.Count];
			wListEvi.CopyTo(evtFora);
			wListEvi.Clear(); wListEvi = null;
			return vRetorno;
		}
		/// <summary>
		/// Função que verifica se o cargo em questão tem direito a mudar eventos na hora de pagar.
		/// </summary>
		/// <param name="codRPMCargo">Código do Cargo no RPM a ser Verificado.</param>
		/// <param name="igConf">Esse parametro Vai ignorar a Configuração indicando que Sempre Mudará o Evento.</param>
		public static bool EhAgPolit(string codRPMCargo, ServiVincul sv = null, bool igConf = false)
		{
			// Unless igConf is set or sv is null, the VarLibAgPo link variable is consulted. It is
			// read once from the LibAgentPol extra config (default "2") and cached on sv. A value
			// of "1" returns false for every cargo.
			if (sv != null && !igConf)
			{
				string vLAP = sv.getVlrVar("VarLibAgPo");
				if (vLAP == null)
				{
					vLAP = utils.getCfgExtra("LibAgentPol", -1, "2");
					sv.setVlrVar("VarLibAgPo", vLAP);
				}
				if (vLAP.Equals("1"))
					return false;
			}
			// Otherwise only cargo codes 1, 2, 3 and 5 return true.
			return (codRPMCargo.Equals("1") || codRPMCargo.Equals("2") || 
				codRPMCargo.Equals("3") || codRPMCargo.Equals("5"));
		}
		public static string getNomVarAfastUC(string codAfast, string codUC)
		{
			// Builds a variable name; codUC "4" and codAfast "12" give "UC4_AF12".
			return "UC" + codUC + "_AF" + codAfast;
		}
		/// <summary>
		/// Função que vai adicionar e excluir eventos, dependendo de certas condições ... Já havia um para faltas,etc... esse cobre: Posentações, Exoneração/Demissão, Afastamentos, Férias ...
		/// </summary>
		/// <returns>Retorna RecordSet dos eventos Setados necessários.</returns>
		public DataTable AddRemFixos(
			bool semImpFed, //Se Verdadeiro Desabilita INSS e IRF.
			bool forcAtEvt, // Se Verdadeiro Força o Evento de Inicializar como Ativo.
			bool ignAfast //Ignorar se o Servidor tem Afastamento Não Remunerad
			)
		{
			//Inibindo Usuário Log:
			int wUsuarLogVar = infoBD.ObjConexao.UsuarLog;
			// UsuarLog is zeroed for the whole recalculation and restored in finally, even when an
			// exception escapes.
			infoBD.ObjConexao.UsuarLog = 0;
			try
			{
				DataRow line;
				DateTime wDtFim = DateTime.MinValue;
				DateTime wDtAfN = DateTime.MinValue;
				DateTime wDtOFim = DateTime.MinValue;
				DateTime wDtAfNO = DateTime.MinValue;
				// First and last day of the competence month; DaysInMonth reads the year from
				// Substring(3) and the month from Substring(0, 2), so Compet must already be
				// MM/yyyy.
				DateTime wIniFolh = Funcoes.StrToDate("01/" + this.Compet);
				DateTime wFimFolh = Funcoes.StrToDate(DateTime.DaysInMonth(
					Funcoes.StrToInt(this.Compet.Substring(3)), Funcoes.StrToInt(this.Compet.Substring(0, 2)))
					.ToString() + "/" + this.Compet);
				global::Folha.classes.SitFuncional sitF;
				global::Folha.classes.SitFuncional sitOutrF = null;
				setAuxEventConf(true);
				global::Folha.forms.frmCadEvent_RPMCg.addRemEvto(Funcoes.StrToInt(this.Vincul.CarVinc.Value.ToString()), this.Vincul.CodVincul.Value.ToString());
				//Buscando os Eventos Fixos:
				string wComSql = "select TP.*, EV.*, RPM.FORMU_RPMEV from EVEN_FIXO EV join TIPO_EVENTO TP "
				+ "on EV.CODIG_EVENT = TP.CODIG_TIPEV left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where EV.CODIG_VINCU = '"
				+ this.Vincul.CodVincul.Value.ToString().Replace("'", "''") + "'";
				if (semImpFed)
					wComSql += " and TP.EVVIN_TIPEV not in ('8', '9', '10')";
				wComSql += " and EV.ATIVO_EVENT <> '3'";
				wComSql += " order by EV.CODIG_EVENT";
				DataSet wEvts = setTBLInic(wComSql);
				// valvemSinal is the linked code of the primary event, 1 by default. It becomes 2
				// for cargos accepted by EhAgPolit (configuration ignored), or for cargos 11 and
				// 12 unless the main company identifier matches a fixed literal.
				int valvemSinal = 1;
				int PenCont = 53;
				bool wPrev2 = this.Vincul.TipPrevid.Value.ToString().Equals("2");
				bool needAtv = false;
				if (wPrev2)
					PenCont = 64;
				if (EhAgPolit(this.Vincul.CarVinc.Value.ToString(), this.Vincul, true))
					valvemSinal = 2;
				else if ((this.Vincul.CarVinc.Value.ToString().Equals("11") ||
					this.Vincul.CarVinc.Value.ToString().Equals("12")) && !"22980999000115".Equals(Empresa.CnpjPrinc))
					valvemSinal = 2;

				//Verifica se já existe o evento + entra o marco da Reforma:
				if (valvemSinal == 1)
				{
					line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "2");
					if (line != null)
						excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
				}
				else
				{
					line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "1");
					if (line != null)
						excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
				}
				this.Vincul.setVlrVar("EVT_VCTO", valvemSinal.ToString());
				// An active row of the chosen code is preferred, then any row of that code.
				line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "ATIVO_EVENT", valvemSinal.ToString(), "1");
				if (line == null)
				{
					if (line == null)
						line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", valvemSinal.ToString());
					if (line != null)
						if (line["ATIVO_EVENT"].ToString().Equals("3") &&
							this.Vincul.Horista.Value.ToString().Equals("1"))	//Horista
						{
							line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "74");
							if (line == null)
								line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", valvemSinal.ToString());
							else
								valvemSinal = 74;
						}
				}
				// An inactive ('2') primary row sets needAtv, so events are reactivated further
				// down. Its quantity is refreshed from getQtdHrDia, and a missing primary row is
				// inserted.
				if (line != null)
				{
					if (line["ATIVO_EVENT"].ToString().Equals("2"))
						needAtv = true;
					altVlr_Ref(wEvts.Tables[0], line, getQtdHrDia(), false);
				}
				else
					incEvento(wEvts.Tables[0], getQtdHrDia(), valvemSinal);
				
				//Veriricando Afastamento:
				Afastamento wCAf = null;
				Afastamento wAux = new Afastamento(this.Vincul);
				wAux.CodVincul.Value = this.Vincul.CodVincul.Value.ToString();
				// ignAfast forces an active situation, so none of the leave handling below changes
				// anything.
				if (ignAfast)
				{
					sitF = new global::Folha.classes.SitFuncional();
					sitF.NoMes = SitFunc.stAtivo;
					sitF.NoExerc = SitFunc.stAtivo;
				}
				else
				{
					sitF = wAux.getSitVinc(Compet, null, 0);
					// A positive ChavOutAfast marks a second leave. Its situation and dates are
					// read into sitOutrF, wDtOFim and wDtAfNO, but a second leave of type 84 is
					// dropped again.
					if (sitF.ChavOutAfast > 0)
					{
						wCAf = new Afastamento(this.Vincul);
						wCAf.CodVincul.Value = this.Vincul.CodVincul.Value.ToString();
						sitOutrF = wCAf.getSitVinc(Compet, null, 0, sitF.ChavOutAfast);
						DateTime.TryParse(wCAf.Fim.Value.ToString(), out wDtOFim);
						DateTime.TryParse(wCAf.Inicio.Value.ToString(), out wDtAfNO);

						if (wCAf.Tipo.Value.ToString().Equals("84"))
						{
							sitF.ChavOutAfast = 0;
							wCAf = null;
						}
					}
				}
				// Unparsable dates stay at DateTime.MinValue.
				DateTime.TryParse(wAux.Fim.Value.ToString(), out wDtFim);
				DateTime.TryParse(wAux.Inicio.Value.ToString(), out wDtAfN);
				// For TipPrevid "2" under one specific main company identifier, any situation
				// outside the listed ones is treated as active.
				if (wPrev2 && "04144168000121".Equals(Empresa.CnpjPrinc))
				{
					if (sitF.NoMes != SitFunc.stAtivo && sitF.NoMes != SitFunc.Fer && sitF.NoMes != SitFunc.stBenInss && sitF.NoMes != SitFunc.stLicMat &&
						sitF.NoMes != SitFunc.stAposInval && sitF.NoMes != SitFunc.stVacancia && sitF.NoMes != SitFunc.Reint)
						sitF.NoMes = SitFunc.stAtivo;
				}
				if (wPrev2)
					if (sitF.NoMes == SitFunc.stSuspPgto)
						sitF.ChavEvtoAf = TipoEvento.getEvByEvVinc(63);	//Complementação
				// valorRetBrasil stays "3" unless a leave carries an event or a partial month, in
				// which case CFG_AF_EXIBE is read. "3" skips the whole non-active branch below,
				// and "4" clears the leave event.
				string valorRetBrasil = "3";
				bool TemAssTec = false;
				bool afastdent = false;
				// afastdent marks a partial month: the leave starts after day 1, or it ends before
				// the last day on a day below 30.
				if (sitF.NoMes != SitFunc.stAtivo)
					if (wDtAfN > wIniFolh) afastdent = true;
					else if (wDtFim < wFimFolh && wDtFim.Date.Day < 30) afastdent = true;
				if (sitF.TipoAfast >= 0 && sitF.NoMes != SitFunc.stAtivo && (sitF.ChavEvtoAf > 0 || afastdent))
				{
					if (needAtv && sitF.ChavEvtoAf == 0)
						forcAtEvt = true;
					//Colocando a CFG para ser Usado na Tela de Cadastro de Evento:
					ServiVincul.setVarCfgAEvtfast(this.Vincul, sitF.TipoAfast.ToString());
					valorRetBrasil = infoBD.frmPrin.getVlrVar("CFG_AF_EXIBE");
					string CfgAtiv = Vincul.getVlrVar("CFG_AF_TEM");
					if (CfgAtiv != null)
						if (CfgAtiv.Equals("1"))
							TemAssTec = true;
					if (valorRetBrasil.Equals("3"))
						this.Vincul.setVlrVar("TP_AFAST_MES", sitF.TipoAfast.ToString());
				}
				// For leave types 1, 83 and 80 with no leave event and no partial month, every
				// event of the link is deactivated. Any other positive leave type without an event
				// instead forces reactivation at the end.
				bool wSussa = (",1,83,80,".IndexOf("," + sitF.TipoAfast.ToString() + ",") > -1);
				//Ativar eventos
				if (!wSussa)
				{
					if (sitF.TipoAfast > 0 && sitF.ChavEvtoAf == 0)
						forcAtEvt = true;
				}
				else if (sitF.ChavEvtoAf == 0 && !afastdent) ativDesEvt(false, null, 0);
				if (valorRetBrasil.Equals("4"))
					sitF.ChavEvtoAf = 0;
				int[] evtsFora = null;
				// Linked code 42 is seeded for one company identifier or for invalidity
				// retirement. Because the same array also goes in as extFora, it is translated
				// along with the other codes.
				if (Empresa.Cnpj.Equals("01613321000124") || sitF.NoMes == SitFunc.stAposInval)
					evtsFora = new int[] { 42 };
				ArrayList wLAF = getListEvtAfast(this.Vincul, ref evtsFora, evtsFora);
				bool estaSemR = false;
				bool wExcPenCont = false;
				bool tAfast = false;
				double valAti = 0;
				// Internment and paid licence without a leave event are handled as active.
				if ((sitF.NoMes == SitFunc.stIntInsti || sitF.NoMes == SitFunc.stLicRemun) && sitF.ChavEvtoAf == 0)
					sitF.NoMes = SitFunc.stAtivo;
				if (sitF.NoMes != SitFunc.stAtivo && !valorRetBrasil.Equals("3"))	//Setando o que interessa, mostrar só algumas colunas:
				{
					wAux.setVlrObjChave();
					// Leave days on a 30-day month. A start on day 10 gives 31 - 10 = 21. Ending
					// on day 20 of the same month gives 20 - 10 + 1 = 11, and a start in an
					// earlier month with an end on day 12 gives 12.
					double wDias = 30;
					double wDiasPgt = 0;
					if (wDtAfN > wIniFolh)
					{
						wDias = 31 - (wDtAfN.Date.Day);
						if (wDtFim < wFimFolh && wDtFim.Date.Day < 30)
						{
							if (wDtFim.ToString("MMyyyy").Equals(wDtAfN.ToString("MMyyyy")))
								wDias = (wDtFim.Date.Day - wDtAfN.Date.Day) + 1;
							else
								wDias = (wDtFim.Date.Day - wDtAfN.Date.Day);
						}
						afastdent = true;
					}
					else if (wDtFim < wFimFolh && wDtFim.Date.Day < 30)
					{
						wDias = wDtFim.Date.Day;
						afastdent = true;
					}
					// For hourly links the days become hours at HoraMes / 30 per day, with 100
					// used when HoraMes is 0. With HoraMes 180, 11 days become 66.
					double wHr = Convert.ToDouble(Vincul.HoraMes.Value);
					if (wHr == 0) wHr = 100;
					if (this.Vincul.Horista.Value.ToString().Equals("1"))
					{
						wHr = Math.Round(wHr, 2);
						wDias = (wHr / 30) * wDias;
						wDias = Math.Round((wDias * wHr) / wHr, 2);
					}
					// wDiasPgt keeps the leave quantity before the branches below overwrite wDias.
					wDiasPgt = wDias;
					if (sitF.NoMes == SitFunc.stLicMat || sitF.ChavOutAfast > 0)
					{
						if (wPrev2)
							sitF.ChavEvtoAf = TipoEvento.getEvByEvVinc(62); //Compensar
						bool SalResc = utils.getCfgExtra("ANT13_SALMA", -1, "2").Equals("1");
						// wIQuant is the 120th day after the leave start. estaSemR is set when
						// that day falls on or before the month's end, the leave lasts at least 30
						// more days, and the leave type is not 53. In that case the PenCont event
						// becomes the leave event if none was set.
						DateTime wFimP = wDtAfN.AddDays(119); //Mínimo de 4 meses.
						DateTime wIQuant = wFimP.AddDays(1);
						double wDiasAfPgt = wDias;
						if (wIQuant <= wFimFolh && wDtFim.Subtract(wIQuant).Days >= 30 && sitF.TipoAfast != 53) estaSemR = true;
						if (sitF.ChavEvtoAf == 0 & estaSemR)
							sitF.ChavEvtoAf = TipoEvento.getEvByEvVinc(PenCont);
						//Compensação é encerrada exatamente 4 meses depois
						line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", sitF.ChavEvtoAf.ToString());
						// From wIQuant on, days move to the PenCont event. wIQuant on day 11 gives
						// 31 - 11 = 20 PenCont days and 30 - 20 = 10 leave-event days. When
						// wIQuant is on or before day 1, the leave event and linked code 29 are
						// deleted.
						if (estaSemR)
						{
							if (wIQuant > wIniFolh)
								wDias = (31 - wIQuant.Date.Day);
							else if (wDtFim < wFimFolh && wDtFim.Date.Day < 30)
								wDias = wDtFim.Date.Day;
							if (wIQuant <= wIniFolh)
							{
								wDiasAfPgt = 0;
								if (line != null) excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
								line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "29");  //Salário  Maternidade
								if (line != null) excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
							}
							else
								wDiasAfPgt = (30 - wDias);
							if (this.Vincul.Horista.Value.ToString().Equals("1") && wDias != wHr)
							{
								wDias = (wHr / 30) * wDias;
								wDias = Math.Round((wDias * wHr) / wHr, 2);
							}
							if (wDiasAfPgt > 0 && this.Vincul.Horista.Value.ToString().Equals("1"))
							{
								wDiasAfPgt = (wHr / 30) * wDiasAfPgt;
								wDiasAfPgt = (Math.Round(wDiasAfPgt * wHr)) / wHr;
							}
							line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", PenCont.ToString());
							// The formula takes the remuneration from getRemAfast, divides it by
							// 30 (or by the hours for hourly links), and multiplies by QTDF with
							// the day count. PenCont is then written with quantity 0.
							if (this.Vincul.Horista.Value.ToString().Equals("1"))
								this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Componentes.SYRELIN.Bases.Funcao.getData(this.ExecBco).ToString("MM/yyyy")).ToString() +
									"/" + wHr.ToString() + ")*QTDF" + wDias.ToString();
							else
								this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Componentes.SYRELIN.Bases.Funcao.getData(this.ExecBco).ToString("MM/yyyy")).ToString() +
									"/30)*QTDF" + wDias.ToString();
							if (line != null)
								altVlr_Ref(wEvts.Tables[0], line, 0, false);
							else
								incEvento(wEvts.Tables[0], 0, PenCont);
							// Linked code 54 is kept or inserted only when the ANT13_SALMA extra
							// config is "1"; otherwise it is deleted. valAti keeps the PenCont
							// days for the second-leave adjustment.
							line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "54");	//Prorrogação
							if (line != null)
							{
								if (SalResc)
									altVlr_Ref(wEvts.Tables[0], line, 0, false);
								else
									excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
							}
							else if (SalResc)
								incEvento(wEvts.Tables[0], 1, 54);
							valAti = wDias;
						}
						else
						{ //Excluir o evento de Compensação 53:
							line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", PenCont.ToString());
							if (line != null)
								excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
							line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "54");	//Prorrogação
							if (line != null)
								excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
						}
						// The second leave gets the same day split. If it ended before the month
						// began, its event is deleted. Its event is written with incEventoDir
						// because sitOutrF.ChavEvtoAf is a CODIG_EVENT, whereas incEvento receives
						// linked codes.
						if (sitF.ChavOutAfast > 0)
						{
							wCAf.setVlrObjChave();
							line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", sitOutrF.ChavEvtoAf.ToString());
							if (wDtAfNO > wIniFolh)
								wDias = (31 - wDtAfNO.Date.Day);
							else if (wDtOFim < wFimFolh && wDtOFim.Date.Day < 30)
								wDias = wDtOFim.Date.Day;
							if (wDtAfNO <= wIniFolh && wDtOFim < wIniFolh)
							{
								wDiasAfPgt = 0;
								if (line != null) excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
							}
							else
								wDiasAfPgt = (30 - wDias);
							if (this.Vincul.Horista.Value.ToString().Equals("1") && wDias != wHr)
							{
								wDias = (wHr / 30) * wDias;
								wDias = Math.Round((wDias * wHr) / wHr, 2);
							}
							if (wDiasAfPgt > 0 && this.Vincul.Horista.Value.ToString().Equals("1"))
							{
								wDiasAfPgt = (wHr / 30) * wDiasAfPgt;
								wDiasAfPgt = (Math.Round(wDiasAfPgt * wHr)) / wHr;
							}
							if (this.Vincul.Horista.Value.ToString().Equals("1"))
								this.FormTemp = "(" + this.Vincul.getRemAfast(wCAf, Componentes.SYRELIN.Bases.Funcao.getData(this.ExecBco).ToString("MM/yyyy")).ToString() +
									"/" + wHr.ToString() + ")*QTDF" + wDias.ToString();
							else
								this.FormTemp = "(" + this.Vincul.getRemAfast(wCAf, Componentes.SYRELIN.Bases.Funcao.getData(this.ExecBco).ToString("MM/yyyy")).ToString() +
									"/30)*QTDF" + wDias.ToString();
							line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", sitOutrF.ChavEvtoAf.ToString());
							if (line != null)
								altVlr_Ref(wEvts.Tables[0], line, 0, false);
							else
								incEventoDir(wEvts.Tables[0], 0, sitOutrF.ChavEvtoAf);
							// When the two leaves together cover both of the month's edges, the
							// partial-salary recalculation below must not run again.
							if ((wDtOFim >= wFimFolh || wDtFim >= wFimFolh) && (wDtAfNO <= wIniFolh || wDtAfN <= wIniFolh))
							{
								line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", valvemSinal.ToString());
								afastdent = false;   //Zerando para não calcular como tempo parcial novamente.
							}
							if (valAti > 0) wDiasAfPgt -= valAti;   //Como aumentou o número de dias afastados pela Pent. Contribuição, Diminuímos do total de dias trabalhados.
						}
						else
						{ //Não existe outro Evento, Retirar os eventos configurados dependendo do tipo:
							// Leave events found by ehEvtAfast are collected first and deleted
							// afterwards, so excluiEvt does not run while the rows are being
							// enumerated. The current leave event, and the PenCont row when
							// estaSemR is set, are kept.
							ArrayList wListEId = new ArrayList();
							foreach (DataRow wLine in wEvts.Tables[0].Rows)
							{
								tAfast = wLine["EVVIN_TIPEV"].ToString().Equals(PenCont.ToString()) && estaSemR;
								if (!tAfast)
									if (global::Folha.forms.frmAfastamento.ehEvtAfast(Funcoes.StrToInt(wLine["CODIG_EVENT"].ToString()),
										Funcoes.StrToInt(wLine["EVVIN_TIPEV"].ToString())))
										if (!wLine["CODIG_EVENT"].ToString().Equals(sitF.ChavEvtoAf.ToString()))
											wListEId.Add(wLine["CODIG_EVENT"].ToString());
							}
							if (wListEId.Count > 0)
							{
								for (int i = 0; i < wListEId.Count; i++)
								{
									line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", wListEId[i].ToString());
									if (line != null) excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
								}
								wListEId.Clear();
							}
							wListEId = null;
						}
						// The leave event receives the remaining paid days; leave type "52" gets a
						// zero-rate formula. Linked code 29 then follows the same ANT13_SALMA rule
						// as 54.
						line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", sitF.ChavEvtoAf.ToString());
						if (wDiasAfPgt > 0 && sitF.ChavEvtoAf > 0)
						{
							if (wAux.Tipo.Value.ToString().Equals("52"))
								this.FormTemp = "(0)*QTDF" + wDiasAfPgt.ToString();
							else
							{
								if (this.Vincul.Horista.Value.ToString().Equals("1"))
									this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Componentes.SYRELIN.Bases.Funcao.getData(this.ExecBco)
										.ToString("MM/yyyy")).ToString() +
										"/" + wHr.ToString() + ")*QTDF" + wDiasAfPgt.ToString();
								else
									this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Componentes.SYRELIN.Bases.Funcao.getData(this.ExecBco)
										.ToString("MM/yyyy")).ToString() +
										"/30)*QTDF" + wDiasAfPgt.ToString();
							}
							if (line != null)
								altVlr_Ref(wEvts.Tables[0], line, 0, false);
							else
								incEventoDir(wEvts.Tables[0], 0, sitF.ChavEvtoAf);
							line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "29");  //Salário  Maternidade
							if (line != null)
							{
								if (SalResc)
									altVlr_Ref(wEvts.Tables[0], line, 0, false);
								else
									excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
							}
							else if (SalResc)
								incEvento(wEvts.Tables[0], 1, 29);
						}
					}
					else
					{
						// For suspension, INSS benefit and invalidity the formula uses Compet
						// instead of the server date. A suspension outside TipPrevid "2" gets a
						// zero rate.
						if (sitF.NoMes == SitFunc.stSuspPgto) //Atribuir o código da Prev. a Dependente:
						{
							if (wPrev2)
							{
								if (this.Vincul.Horista.Value.ToString().Equals("1"))
									this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Compet).ToString() +
										"/" + wHr.ToString() + ")*QTDF" + wDias.ToString();
								else
									this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Compet).ToString() +
										"/30)*QTDF" + wDias.ToString();
							}
							else
								this.FormTemp = "(0)*QTDF" + wDias.ToString();
						}
						else if (sitF.NoMes == SitFunc.stBenInss)
						{
							if (this.Vincul.Horista.Value.ToString().Equals("1"))
								this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Compet).ToString() +
									"/" + wHr.ToString() + ")*QTDF" + wDias.ToString();
							else
								this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Compet).ToString() +
									"/30)*QTDF" + wDias.ToString();
						}
						else if (sitF.NoMes == SitFunc.stAposInval)
						{
							if (this.Vincul.Horista.Value.ToString().Equals("1"))
								this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Compet).ToString() +
									"/" + wHr.ToString() + ")*QTDF" + wDias.ToString();
							else
								this.FormTemp = "(" + this.Vincul.getRemAfast(wAux, Compet).ToString() +
									"/30)*QTDF" + wDias.ToString();
						}
						// For these leave types, or no situation, the TEMEVT<code> link variable
						// can disable the leave event. It defaults to "1" and is cached; "2" drops
						// the event.
						if (sitF.TipoAfast == 1 || sitF.TipoAfast == 83 || sitF.TipoAfast == 80 || sitF.TipoAfast == 90 ||
							sitF.NoMes == SitFunc.Nenhum)
						{
							//Procurar Atualização na Configuração
							string cfgAtv = Vincul.getVlrVar("TEMEVT" + sitF.ChavEvtoAf.ToString()); //Guardado na Função da Classe ServiVincul
							if (cfgAtv == null)
							{
								cfgAtv = "1";
								Vincul.setVlrVar("TEMEVT" + sitF.ChavEvtoAf.ToString(), cfgAtv);
							}
							if (cfgAtv.Equals("2"))
								sitF.ChavEvtoAf = 0;
						}
						if (sitF.ChavEvtoAf > 0)
						{
							line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", sitF.ChavEvtoAf.ToString());
							if (line != null)
								altVlr_Ref(wEvts.Tables[0], line, wDiasPgt, false);
							else
								incEventoDir(wEvts.Tables[0], wDiasPgt, sitF.ChavEvtoAf);
						}
					}
					// In a partial month the primary event gets the worked remainder: 11 leave
					// days leave 30 - 11 = 19, and hourly 66 of 180 hours leave 114. SalBasPadr is
					// replaced by getRemAfast unless IGREM_AFAST is "1" or the primary code is 74.
					if (afastdent)
					{
						this.Vincul.setVlrVar("SB_PARCIAL", "1");
						if (this.Vincul.Horista.Value.ToString().Equals("1"))
						{
							wDiasPgt = 30 - wDiasPgt;
							wDias = wHr - wDias;
						}
						else
							wDias = 30 - wDias;
						line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", valvemSinal.ToString());
						if (!utils.getCfgExtra("IGREM_AFAST", -1, "2").Equals("1")
							&& valvemSinal != 74)
							this.Vincul.SalBasPadr.Value = this.Vincul.getRemAfast(wAux, Compet).ToString();
						if (line != null)
							altVlr_Ref(wEvts.Tables[0], line, wDias, false);
						else
							incEvento(wEvts.Tables[0], wDias, valvemSinal);
						line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "25");
						if (line != null) altVlr_Ref(wEvts.Tables[0], line, wDiasPgt, false);
					}
					// A whole-month leave with no leave event flags FORA_FOLHA on the link.
					if (!afastdent && sitF.NoMes != SitFunc.stAtivo && sitF.ChavEvtoAf == 0)
						Vincul.setVlrVar("FORA_FOLHA", "1");
					// Leave-list events are deleted except the current leave event, the PenCont
					// match when estaSemR is set, and the second leave's event. Any deletion sets
					// wExcPenCont so events are reactivated at the end.
					if (wLAF != null)
					{
						for (int i = 0; i < wLAF.Count; i++)
						{
							line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", wLAF[i].ToString());
							if (line != null)
							{
								tAfast = wLAF[i].ToString().Equals(sitF.ChavEvtoAf.ToString()) || (estaSemR &&
									wLAF[i].ToString().Equals(PenCont.ToString()));
								if (!tAfast)
									if (sitOutrF != null)
										tAfast = wLAF[i].ToString().Equals(sitOutrF.ChavEvtoAf.ToString());
								if (!tAfast)
								{
									excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
									wExcPenCont = true;
								}
							}
						}
					}
					line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", valvemSinal.ToString());

					// Unless CFG_AF_TEM is "1", maternity without estaSemR, internment, INSS
					// benefit and paid licence turn the first 66 or 78 entry in evtsFora into -1.
					// That entry then no longer shields its event from the deactivation in
					// ativDesEvt.
					if (!TemAssTec)
						if (!((sitF.NoMes != SitFunc.stLicMat || estaSemR) &&
							(sitF.NoMes != SitFunc.stIntInsti && sitF.NoMes != SitFunc.stBenInss)) ||
							sitF.NoMes == SitFunc.stLicRemun)
						{
							//Desativando o ACIDENTE:
							for (int i = 0; i < evtsFora.Length; i++)
							{
								if (evtsFora[i] == 66 || evtsFora[i] == 78)
								{ evtsFora[i] = -1; break; }
							}
						}
					// A partial month only reactivates everything, and only when the primary row
					// is inactive. A full-month leave activates all events and then deactivates
					// them again. With CFG_AF_EXIBE "2" only the primary event is deactivated;
					// otherwise everything except evtsFora and the 'D' events is. The table is
					// reloaded after each change.
					if (line != null)
					{
						if (afastdent)
						{
							if (line["ATIVO_EVENT"].ToString().Equals("2"))
							{
								this.ativDesEvt(true, null, 0);
								wEvts = setTBLInic(wComSql);
							}
						}
						else
						{
							int aEvtoAfast = 0;
							if (valorRetBrasil.Equals("2"))
								aEvtoAfast = Funcoes.StrToInt(line["CODIG_EVENT"].ToString());
							this.ativDesEvt(true, null, 0);
							this.ativDesEvt(false, evtsFora, aEvtoAfast);
							wEvts = setTBLInic(wComSql);
						}
					}
				}
				else
				{	//Reset nas Variáveis:
					// Resetting wDtFim to MinValue makes wDtFim < wIniFolh true, so the cleanup
					// below always runs for active links.
					wDtFim = DateTime.MinValue;
					wDtAfN = DateTime.MinValue;
					if (!valorRetBrasil.Equals("3"))
						Vincul.remVlrVar("TP_AFAST_MES");
				}
				if (needAtv)
					if (afastdent || sitF.NoMes == SitFunc.stAtivo)
						forcAtEvt = true; //Forçar a Ativação dos Eventos.
				// The cleanup deletes every leave-list event plus the PenCont, 29 and 54 rows and
				// discards wLAF. A past suspension with needAtv can also force reactivation.
				if ((wDtFim < wIniFolh || wDtAfN > wFimFolh || sitF.ChavEvtoAf == 0 || sitF.NoMes == SitFunc.stAtivo) && wLAF != null)
				{
					for (int i = 0; i < wLAF.Count; i++)
					{
						line = utils.getLinhaTBL(wEvts.Tables[0], "CODIG_EVENT", wLAF[i].ToString());
						if (line != null)
						{
							excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
							wExcPenCont = true;
						}
					}
					wLAF.Clear(); wLAF = null;
					line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", PenCont.ToString());  //Excluir os Eventos de Compensação 53 e B53
					if (line != null)
					{
						excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
						wExcPenCont = true;
					}
					line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "29");  //Salário  Maternidade
					if (line != null)
					{
						excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
						wExcPenCont = true;
					}
					line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "54");  //Prorrogação
					if (line != null)
					{
						excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
						wExcPenCont = true;
					}
					if (sitF.JaTeveSusp && needAtv)
						if (afastdent || sitF.NoMes == SitFunc.stAtivo)
							forcAtEvt = true; //Forçar a Ativação dos Eventos.
				}
				//Ativar os eventos após possíveis exclusões:
				if (wExcPenCont || forcAtEvt)
				{
					this.ativDesEvt(true, null, 0);
					wEvts = setTBLInic(wComSql);
					this.TblComEvt = wEvts.Tables[0];
				}
				// FormTemp is cleared so the salary-family and later events are not written with a
				// leftover leave formula.
				this.FormTemp = "";
				this.manSalFam(wEvts.Tables[0], true);
				this.manSalFam(wEvts.Tables[0], false);
				//Caso exista evento de 1/3:
				line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "4");
				if (line != null)
					altVlr_Ref(wEvts.Tables[0], line, 0, true);
				else if (this.Vincul.TrienAut.Value.ToString().Equals("1"))
					incEvento(wEvts.Tables[0], 0, 4);

				//Para os eventos de 5%, quando exsitirem serão atualizados com a porcentagem atual:
				line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "5");
				if (line != null)
				{
					double wVlrQtde = 0;
					double.TryParse(line["QUANT_EVENT"].ToString(), out wVlrQtde);
					altVlr_Ref(wEvts.Tables[0], line, wVlrQtde, true);
				}
				else if (this.Vincul.QuinqAut.Value.ToString().Equals("1"))
					incEvento(wEvts.Tables[0], 0, 5);

				//Caso exista evento de Adiantamento de Férias - Adiantamento de 13º salário.
				line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "48");

				// Linked code 48 depends on the global OpcEvtProg. For one company identifier,
				// links whose Posse is on or after a fixed cutoff are not given a new row, with
				// tAfast reused as that flag. When OpcEvtProg is off, an existing row is deleted.
				if (frmPrincipal.OpcEvtProg.ToString().Equals("1"))
				{
					tAfast = false;
					if (Empresa.Cnpj.Equals("01613321000124"))
						if (Funcoes.StrToDate(Vincul.Posse.Value.ToString()) >= Funcoes.StrToDate("01/01/2003"))
							tAfast = true;
					if (line != null)
						altVlr_Ref(wEvts.Tables[0], line, 0, true);
					else if (!tAfast)
						incEvento(wEvts.Tables[0], 0, 48);
				}
				else if (line != null)
					excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
				//Adicional de Cargo e Função - Diferença entre Cargo e Função
				line = utils.getLinhaTBL(wEvts.Tables[0], "EVVIN_TIPEV", "25");
				// Linked code 25 applies only when Cargo differs from Funcao and AddCPC is on. It
				// is kept or added only for active or partial months and deleted otherwise.
				if (!this.Vincul.Cargo.Value.ToString().Equals(this.Vincul.Funcao.Value.ToString()) && frmPrincipal.AddCPC)
				{
					if (line != null)
					{
						if ((sitF.NoMes == SitFunc.stAtivo || afastdent))
							altVlr_Ref(wEvts.Tables[0], line, 0, true);
						else
							excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
					}
					else if (sitF.NoMes == SitFunc.stAtivo || afastdent)
						incEvento(wEvts.Tables[0], 0, 25);
				}
				else if (line != null)
					excluiEvt(wEvts.Tables[0], Funcoes.StrToInt(line["CODIG_EVENT"].ToString()));
				line = null;
			}
			finally
			{
				// Restored even on exceptions, so the connection's UsuarLog is never left at 0.
				infoBD.ObjConexao.UsuarLog = wUsuarLogVar;
			}
			this.FormTemp = "";
			// Returns TblComEvt, whose reference setTBLInic replaces on every reload.
			return this.TblComEvt;
		}
		#region Campos do Objeto
		/// <summary>
		/// Assigning a new field object here does not update base.Campos, which keeps the instance
		/// captured by the last atualCampos call.
		/// </summary>
		public CharSYRELINField AddNorm
		{
			get { return addNorm; }
			set { addNorm = value; }
		}

		public CharSYRELINField AddFer
		{
			get { return addFer; }
			set { addFer = value; }
		}

		public CharSYRELINField AddResc
		{
			get { return addResc; }
			set { addResc = value; }
		}

		public CharSYRELINField AddDec
		{
			get { return addDec; }
			set { addDec = value; }
		}

		public CharSYRELINField Ativo
		{
			get{ return this.ativo; }
			set{ this.ativo = value; }
		}

		public StrSYRELINField Comp1
		{
			get{ return this.comp1; }
			set{ this.comp1 = value; }
		}

		public StrSYRELINField Comp2
		{
			get{ return this.comp2; }
			set{ this.comp2 = value; }
		}

		public StrSYRELINField Obs
		{
			get{ return this.obs; }
			set{ this.obs = value; }
		}
		#endregion
	}
}
