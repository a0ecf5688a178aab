/*
 * Holds a CARGO record and uses it to work out a linkage's monthly base salary and progression
 * step. getCargo loads the record and its dated salary rows into cargSalar, and getVlrCarg
 * prorates those rows over a month. getSalBasMens combines that value, or a level's value, with
 * progression percentages counted by getQtdProg, minimum-wage floors, fixed overrides and
 * per-month values cached on the linkage. getQtdProg, ajustExibProgr and getNivServ also set
 * progExib, the letter or number shown for the step. The lookups fill this same instance in place,
 * so the record must be loaded before CarVinc, TabProgr or ProgAut are read.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Windows.Forms;
using comum;

namespace Folha
{
	/// <summary>
	/// Persisted through the SYRELINClassBD base: Campos lists the columns, and setVlrObjChave
	/// loads a record by key into this instance.
	/// </summary>
	public class Cargo : SYRELINClassBD
	{
		/// <summary>
		/// Salary history of the currently loaded record, one entry per joined CARGO_SALARIO row;
		/// getCargo(int) replaces it on every call.
		/// </summary>
		private IList<CargoSalario> cargSalar;
		private IntSYRELINField chave = new IntSYRELINField("CARGO");
		private StrSYRELINField nome = new StrSYRELINField("CARGO", "(100)");
		private IntSYRELINField cbo = new IntSYRELINField("CARGO");
		private IntSYRELINField tabProgr = new IntSYRELINField("CARGO");
		private IntSYRELINField mxProgr = new IntSYRELINField("CARGO");
		private IntSYRELINField qtdVagas = new IntSYRELINField("CARGO");
		private DoubSYRELINField salario = new DoubSYRELINField("CARGO");
		private IntSYRELINField carVinc = new IntSYRELINField("CARGO");
		private CharSYRELINField progAut = new CharSYRELINField("CARGO");
		/// <summary>
		/// Display label of the progression step. It is a plain string outside Campos, so it is
		/// never read from or written to the database.
		/// </summary>
		private string progExib = "";
		private CharSYRELINField ativo = new CharSYRELINField("CARGO");
		private IntSYRELINField setVinc = new IntSYRELINField("CARGO");
		private StrSYRELINField chavAnter = new StrSYRELINField("CARGO", "(20)");
		private CharSYRELINField acumFunc = new CharSYRELINField("CARGO");
		private DoubSYRELINField horaMes = new DoubSYRELINField("CARGO");

		public Cargo()
		{
			base.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			this.StrApelid = "C";
			this.StrTitul = "Cargos";
			this.atualCampos();

			cargSalar = new List<CargoSalario>();
		}

		private static string escSql(string valor)
		{
			// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes
			// an empty string, so d'agua gives d''agua.
			return (valor ?? "").Replace("'", "''");
		}

		private void atualCampos()
		{
			this.chave.NomField = "CODIG_CARGO";
			// Marks the primary key used by the base class when loading by key.
			this.chave.isChavPrim = true;
			this.chave.ApelidField = "Código do cargo";

			this.nome.NomField = "DESCR_CARGO";
			this.nome.ApelidField = "Descrição do cargo";

			this.cbo.NomField = "CBO_CARGO";
			this.cbo.ApelidField = "Código do CBO";

			this.tabProgr.NomField = "TABEL_PROGR";
			this.tabProgr.ApelidField = "Código da T. Progressiva";

			this.mxProgr.NomField = "PROGR_CARGO";
			this.mxProgr.ApelidField = "Máximo em progressão";

			this.qtdVagas.NomField = "QTDES_CARGO";
			this.qtdVagas.ApelidField = "Qtde de vagas";

			this.salario.NomField = "VALOR_CARGO";
			this.salario.ApelidField = "Valor sem Faixa Salarial";

			this.carVinc.NomField = "CODIG_RPMCG";
			this.carVinc.ApelidField = "Código interno RPM";

			this.progAut.NomField = "PROGR_AUTOM";
			this.progAut.ApelidField = "Progressão automática?";

			this.ativo.NomField = "ATIVO_CARGO";
			this.ativo.ApelidField = "Encontra-se ativo?";

			this.setVinc.NomField = "CODIG_RPMST";
			this.setVinc.ApelidField = "Classificação TCM";

			this.acumFunc.NomField = "ACUMU_FUNCA";

			this.horaMes.NomField = "QTHOR_MES";
			this.horaMes.TamField = "(10, 4)";

			this.chavAnter.NomField = "CHAVE_ANTER";

			// The salary start date comes from the joined CARGO_SALARIO table and is kept only as
			// a local, so it is reachable through Campos and not through a property.
			DateTimeSYRELINField iniSalar = new DateTimeSYRELINField("CARGO_SALARIO");
			iniSalar.NomField = "INICI_SALAR";

			SYRELINField[] camps = { chave, nome, cbo, tabProgr, mxProgr, 
                qtdVagas, salario, carVinc, progAut, ativo, setVinc, acumFunc, horaMes, chavAnter, iniSalar };
			base.Campos = camps;
			camps = null;
		}

		public override void Consultar(string wherAux)
		{
			// Runs the generic query for this record, with wherAux as an extra filter.
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
			cons = null;
		}

		/// <summary>
		/// Returns the letters used to label progression steps, with index 0 as the first step. For
		/// the CNPJs in the pipe-delimited list the table has 23 letters instead of 26 (no K, W or
		/// Y), so step labels differ there. The pipes keep one CNPJ from matching inside another.
		/// </summary>
		public static string getLetrProg()
		{
            string letrProg = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string cnpjsLetrProg = "|05421300000168|05832977000199|";
            if (cnpjsLetrProg.Contains("|" + Empresa.CnpjPrinc + "|")) letrProg = "ABCDEFGHIJLMNOPQRSTUVXZ";
            return letrProg;
		}

		/// <summary>
		/// Sets progExib from a step count; a count outside the letter table leaves progExib
		/// unchanged. Outside option 3 and the one CNPJ tested below, the count indexes the letters
		/// directly.
		/// </summary>
		private void ajustExibProgr(int qtdProg)
		{
			string letrProg = getLetrProg();
			// With event option 3 the letter is indexed directly by the step count, and set only
			// when the count falls inside the letter table.
			if (frmPrincipal.OpcEvtProg.ToString().Equals("3")) { if (qtdProg >= 0 && qtdProg < letrProg.Length) this.progExib = letrProg[qtdProg].ToString(); }
			else if (Empresa.Cnpj.Equals("22980999000115"))
			{
				// For this CNPJ, CarVinc 4 shows the number count+1 (2 gives "3"). Code 12 indexes
				// the letters directly. Any other code first wraps counts above 5 by subtracting
				// 6, so 7 gives index 1, "B".
				if (this.CarVinc.Value.ToString().Equals("4"))
				{
					this.progExib = ((qtdProg + 1).ToString());
				}
				else
				{
					if (!this.CarVinc.Value.ToString().Equals("12"))
						if (qtdProg > 5) qtdProg -= 6;
					if (qtdProg < letrProg.Length)
						this.progExib = letrProg[qtdProg].ToString();
				}
			}
			else if (qtdProg < letrProg.Length) this.progExib = letrProg[qtdProg].ToString();
		}

		/// <summary>
		/// Returns the progression step count for a linkage in the competence month and sets
		/// progExib. Under event option 3 the count comes from payroll events and percent stays 0.
		/// Otherwise it comes from the progression table of the position, level or extra service,
		/// and percent sums the percentages of the steps reached, for automatic progression only.
		/// </summary>
		public int getQtdProg(ServiVincul vinc, string compet, out double percent)
		{
			int QtdProg = 0;
			int sb = 0;
			percent = 0;
			int tabProgAtual = 0;
			string letrProg = getLetrProg();
			
			if (frmPrincipal.OpcEvtProg.ToString().Equals("3"))
			{
				// The competence is reduced to digits by soNumero before it is matched against
				// MES_FOLHA, and only events whose EVVIN_TIPEV is 4 or 5 count.
				string sqlResum = "select TP.*, IT.*, RF.QTPRO_SERVI from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and RF.CODIG_VINCU = '" + escSql(vinc.CodVincul.Value.ToString()) + "' and (TP.EVVIN_TIPEV = '4' or TP.EVVIN_TIPEV = '5')";
				System.Data.DataSet evNew = infoBD.ObjConexao.getDataSet(sqlResum, ref infoBD.Conn);
				SYRELINClassBD pEvent = null;
				SYRELINClassBD evTip = new TipoEvento();
				// When the month's summary has no such event, the linkage's fixed events are used
				// instead; their rows lack QTPRO_SERVI, so tabProgAtual stays 0.
				if (evNew.Tables[0].Rows.Count == 0)
				{
					evNew.Dispose();
					sqlResum = "select TP.*, EF.* from EVEN_FIXO EF join TIPO_EVENTO TP on EF.CODIG_EVENT = TP.CODIG_TIPEV where EF.CODIG_VINCU = '" + escSql(vinc.CodVincul.Value.ToString()) + "' and (TP.EVVIN_TIPEV = '4' or TP.EVVIN_TIPEV = '5')";
					evNew = infoBD.ObjConexao.getDataSet(sqlResum, ref infoBD.Conn);
				}
				else
				{
					// The summary's stored step count overrides the formula-derived one at the
					// end.
					tabProgAtual = Funcoes.StrToInt(evNew.Tables[0].Rows[0]["QTPRO_SERVI"].ToString());
					pEvent = new ItemFolha();	
					((ItemFolha)pEvent).CodEvent.Value = evNew.Tables[0].Rows[0]["CODIG_EVENT"].ToString();
					((ItemFolha)pEvent).ChavResumo.Value = evNew.Tables[0].Rows[0]["CODIG_RESUM"].ToString();
					Funcao.setValueClassBD(ref pEvent, evNew.Tables[0].Rows[0]);
					Funcao.setValueClassBD(ref evTip, evNew.Tables[0].Rows[0]);
					((ItemFolha)pEvent).Vincul = vinc;
				}
				// Either source supplies the event, and only its first row is used.
				if (evNew.Tables[0].Rows.Count > 0)
				{
					if (pEvent == null)
					{
						pEvent = new EventFixo(vinc, compet);
						((EventFixo)pEvent).CodEvent.Value = evNew.Tables[0].Rows[0]["CODIG_EVENT"].ToString();
						((EventFixo)pEvent).Matricula.Value = evNew.Tables[0].Rows[0]["CODIG_VINCU"].ToString();
						Funcao.setValueClassBD(ref pEvent, evNew.Tables[0].Rows[0]);
						Funcao.setValueClassBD(ref evTip, evNew.Tables[0].Rows[0]);
					}
					((EventPadrao)pEvent).setAuxEventConf(false);
					Evento ev = new Evento(compet, Funcoes.StrToInt(evNew.Tables[0].Rows[0]["EVVIN_TIPEV"].ToString()),
												   (EventPadrao)pEvent, null);
					ev.Chave = Funcoes.StrToInt(((EventPadrao)pEvent).CodEvent.Value.ToString());
					ev.FormEvto = ((TipoEvento)evTip).FormEvt.Value.ToString();
					ev.FormEvtVinc = ((TipoEvento)evTip).FormRPM.Value.ToString();
					// The digit right after the QTANSVd marker is the divisor. A formula with
					// QTANSVd3 and an event quantity of 9 gives step 3, while a quantity of 10
					// leaves remainder 1 and step 0. Only one character is read.
					string FormEvt = ev.getFormu();
					int qtdSvForm = 0;
					if (FormEvt.Contains("QTANSVd"))
					{
						FormEvt = FormEvt.Substring(FormEvt.IndexOf("QTANSVd") + 7);
						FormEvt = FormEvt[0].ToString();
						qtdSvForm = Funcoes.StrToInt(FormEvt);
					}
					evTip = null;

					int resto = 0;
					// Without the marker, qtdSvForm stays 0, no division happens and sb stays 0.
					if (qtdSvForm > 0) sb = Math.DivRem(Funcoes.StrToInt(((EventPadrao)pEvent).Qtde.Value.ToString()), qtdSvForm, out resto);
					pEvent = null;
					if (resto != 0) sb = 0;
				}
				evNew.Dispose();

                if (tabProgAtual > 0) sb = tabProgAtual;
				// The letter is set only when the step count falls inside the letter table.
				if (sb >= 0 && sb < letrProg.Length) this.progExib = (letrProg[sb].ToString());
				return sb; // passa a ser a quantidade de adiantamentos de padrão no período. a cada trânsito soma mais 1.
			}
			else
			{
				// Reloads this record only when it holds a different position, since
				// setVlrObjChave replaces its fields and its salary list.
				if (!this.Chave.Value.ToString().Equals(vinc.Cargo.Value.ToString()))
				{
					this.Chave.Value = vinc.Cargo.Value;
					this.setVlrObjChave();
				}

                // The table comes from the position when the linkage has no level (empty or 0),
                // otherwise from the level. A table set on the extra service overrides both.
                if (vinc.Nivel.Value.ToString().Equals("") || vinc.Nivel.Value.ToString().Equals("0"))
                {
                    if (!this.TabProgr.Value.ToString().Equals("")) sb = Convert.ToInt32(this.TabProgr.Value.ToString());
                }
				else
				{
					Nivel escTab = new Nivel();
					escTab.Chave.Value = vinc.Nivel.Value;
					escTab.setVlrObjChave();
                    if (!escTab.TabProgr.Value.ToString().Equals("")) sb = Convert.ToInt32(escTab.TabProgr.Value.ToString());
					escTab = null;
				}

				if (vinc.SvExtra != null)
					if (Funcoes.StrToIntDef(vinc.SvExtra.TabProgr.Value.ToString(), 0) > 0)
						sb = Funcoes.StrToIntDef(vinc.SvExtra.TabProgr.Value.ToString(), 0);

				// Here sb is a progression table key, not a count; 0 means there is no table and
				// the count stays 0.
				if (sb > 0)
				{
					double percComp;
					bool isProgAut = this.ProgAut.Value.ToString().Equals("1");
					string WherChav = "CODIG_PROGR = '" + sb.ToString() + "'";
					string strSQL = "select IT.* from ITENS_PROGR IT join PROGRESSAO P on IT.CODIG_PROGR = P.CHAVE_PROGR where " + WherChav + " order by IT.ANOS_PROGR";
					// The in-memory copy is tried first, and the SQL runs only as the fallback.
					System.Data.DataSet ds = infoBD.frmPrin.getDSMemor2("ITENS_PROGR2", WherChav);
					if (ds == null) ds = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

					// Automatic progression counts table rows whose required years are at most the
					// years of service, stopping at the first row above it. Rows at 3, 6 and 9
					// years of 5% each with 7 years served give 2 steps and a percent of 10. This
					// relies on rows in ANOS_PROGR order, as the SQL sorts them.
					if (isProgAut)
					{
						string anSvExt = "";
						double anos = vinc.getQtdAnServ(compet, 1, anSvExt, false);
						QtdProg = 0;
						foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
						{
							if (Funcoes.StrToCurrDef(dr["ANOS_PROGR"].ToString(), 0) <= anos)
							{
								percComp = 0;
								Double.TryParse(dr["PERCE_PROGR"].ToString(), out percComp);
								percent += percComp;
								QtdProg += 1;
							}
							else break;
						}
					}
					else Int32.TryParse(vinc.QtdProgres.Value.ToString(), out QtdProg);
					ds.Dispose();
					ds = null;
				}
				// ajustExibProgr reads CarVinc, so this record must hold the linkage's position,
				// which the reload above ensures.
				this.ajustExibProgr(QtdProg);
				return QtdProg;
			}
		}

		/// <summary>
		/// Counts linkages whose SITUA_SERVI is not 2 on a position, or on a function when daFuncao
		/// is set. The unit and level filters apply only when their keys are above 0. Returns 0
		/// when no count comes back.
		/// </summary>
		public static int getQtdUtil(int chavCargo, int chavNivel, int chavUo, bool daFuncao)
		{
			int qtd = 0;
			string sql = "select count(SV.FUNCA_SERVI) from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where SV.SITUA_SERVI <> '2' and ";
			if (daFuncao) sql += "SV.FUNCA_SERVI = '" + chavCargo.ToString() + "'";
			else sql += "SV.CODIG_CARGO = '" + chavCargo.ToString() + "'";
			if (chavUo > 0) sql += " and SV.CODIG_EMPRE = '" + chavUo.ToString() + "'";
			if (chavNivel > 0) sql += " and SV.NIVEL_SERVI = '" + chavNivel.ToString() + "'";
			System.Data.DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0)
				if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
					Int32.TryParse(ds.Tables[0].Rows[0][0].ToString(), out qtd);
			ds.Dispose();
			ds = null;
			return qtd;
		}

		/// <summary>
		/// Loads the record for the current key into this instance through getCargo(int), treating
		/// a non-numeric key as 0. Returns whether any row matched.
		/// </summary>
		public override bool setVlrObjChave()
		{
			SYRELINClassBD cargo = this;
			int chavCarg;
			Int32.TryParse(this.chave.Value.ToString(), out chavCarg);
			cargo = this.getCargo(chavCarg);
			return (cargo != null);
		}

		/// <summary>
		/// Fills this instance, not a new object, from every row of the position. The joined salary
		/// rows repeat the CARGO columns, so each pass refills the same values and adds one
		/// CargoSalario entry. Through the left join, a position without salary rows still gets one
		/// entry with an empty start and value. The list is cleared first, so it is emptied even
		/// when no row matches and null is returned.
		/// </summary>
		public Cargo getCargo(int ChavCarg)
		{
			bool consegt = false;
			SYRELINClassBD cargo = this;

			// evita executar sql's desnecessários
			System.Data.DataSet ds = infoBD.frmPrin.getDSMemor2("CARGO", "");
			// On a cache miss, all positions are read at once, ordered by salary start date, and
			// getVlrCarg relies on that order.
			if (ds == null) ds = global::Folha.classes.utils.getDsBdOuMemor("", "1", "CARGO", "select C.*, CS.INICI_SALAR, CS.VALOR_SALAR from CARGO C left join CARGO_SALARIO CS on C.CODIG_CARGO = CS.CODIG_CARGO order by CS.INICI_SALAR", base.ExecBco);
			this.cargSalar.Clear();
			foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				if (dr["CODIG_CARGO"].ToString().Equals(ChavCarg.ToString()))
				{
					Funcao.setValueClassBD(ref cargo, dr);
					CargoSalario cgSal = new CargoSalario();
					cgSal.ChavCarg.Value = dr["CODIG_CARGO"].ToString();
					cgSal.Inicio.Value = dr["INICI_SALAR"].ToString();
					cgSal.Valor.Value = dr["VALOR_SALAR"].ToString();
					this.cargSalar.Add(cgSal);
					cgSal = null;
					if (consegt == false) consegt = true;
				}
			}
			ds.Dispose();
			ds = null;
			if (consegt)
				return (Cargo)cargo;
			else return null;
		}

		/// <summary>
		/// Matches the description exactly and fills this instance from the first row. It returns
		/// null and leaves the instance and its salary list untouched when nothing matches.
		/// </summary>
		public Cargo getCargo(string descrCargo)
		{
			Cargo cargo = null;
			SYRELINClassBD cargoAux = this;

			string strSQL = "select C.* from CARGO C where C.DESCR_CARGO = '" + escSql(descrCargo) + "'";
			System.Data.DataSet ds = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0)
				if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref cargoAux, ds.Tables[0].Rows[0]);
					cargo = (Cargo)cargoAux;
				}
			ds.Dispose();
			ds = null;
			return cargo;
		}

		/// <summary>
		/// Returns the position's salary for the month, with DtBase taken as its first day. With
		/// media false it returns the value in force before the first change inside the month. With
		/// media true, a change on day d splits a 30-day month into d-1 days at the old value and
		/// 31-d days at the new one: old 3000 and new 3600 from day 11 give 10×100 + 20×120 = 3400.
		/// </summary>
		public double getVlrCarg(int codCarg, DateTime DtBase, bool media, bool mantUlt)
		{
			double vlr = 0;
			DateTime prDiaMes = DtBase;
			DateTime ultDiaMes = prDiaMes.AddMonths(1).AddDays(-1);
			int qtdDias = 31;
			DateTime inicSalar;
			double valSalUlt = 0;

			this.Chave.Value = codCarg.ToString();
			// Salary rows are loaded only when the list is empty, so a non-empty list must already
			// belong to codCarg.
			if (!(this.cargSalar.Count > 0)) this.setVlrObjChave();
			foreach (CargoSalario cs in this.cargSalar)
			{
				if (!cs.Inicio.Value.ToString().Equals(""))
				{
					inicSalar = Funcoes.StrToDate(cs.Inicio.Value.ToString());
					// With mantUlt, when nothing is in force yet, the first row starting after
					// DtBase seeds the value, so a position whose salaries all start later does
					// not come out as zero.
					if (mantUlt) if (valSalUlt == 0) if (inicSalar > prDiaMes) Double.TryParse(cs.Valor.Value.ToString(), out valSalUlt);
					if ((inicSalar > prDiaMes) && (inicSalar <= ultDiaMes))
					{
						if (!media)
						{
							vlr = valSalUlt;
							break;
						}

						// qtdDias keeps the days still charged at the newest value; starting from
						// 31 makes old and new days always add up to 30.
						qtdDias -= inicSalar.Day;
						vlr += (inicSalar.Day - 1) * (valSalUlt / 30);
					}
					// Rows in force by month end become the current value, and the first row
					// starting after month end ends the loop.
					if (inicSalar <= ultDiaMes) Double.TryParse(cs.Valor.Value.ToString(), out valSalUlt);
					else break;
				}
			}

			// When nothing changed inside the month, qtdDias stays at 31 and the plain current
			// value is returned.
			if (qtdDias < 31) vlr += qtdDias * (valSalUlt / 30);
			else vlr = valSalUlt;
			return vlr;
		}

		/// <summary>
		/// Monthly base salary of a linkage. A value cached on the linkage for the month is
		/// returned early unless the call counts as a complement calculation. Otherwise the
		/// position or level salary is read and raised by progression steps. It is then floored at
		/// the minimum wage when configured, replaced by the linkage's fixed base when one is set,
		/// and cached when chavEvtVinc is above 0.
		/// </summary>
		public double getSalBasMens(ServiVincul vinc, DateTime DtBase, bool daFuncao = false, bool forcSalCProg = false, int chavEvtVinc = 0)
		{
			if (vinc.SetVinc.Value.ToString().Equals("9")) return 0; // evita cálculos em vínculos de ativos
			// For an event call without AddCPC the function's salary is used, unless the SBCARGO
			// setting below forces the position.
			if (chavEvtVinc > 0) if (!frmPrincipal.AddCPC) daFuncao = true;
			string vlrVar = vinc.getVlrVar("SBCARGO");
			// For the listed CNPJ, SBCARGO is forced to 1. Otherwise a missing value is read from
			// the extra settings with a default of 2, and stored on the linkage so later calls
			// skip that lookup.
			if (Empresa.CnpjPrinc.Equals("04873592000107")) vlrVar = "1";
			else if (vlrVar == null)
			{
				vlrVar = global::Folha.classes.utils.getCfgExtra("SBCARGO", -1, "2");
				vinc.setVlrVar("SBCARGO", vlrVar);
			}
			if (vlrVar.Equals("1")) daFuncao = false;

			vlrVar = vinc.getVlrVar("EHSBCOMPL");
			bool ehFormCompl = false;
			if (vlrVar != null) if (vlrVar.Equals("1")) ehFormCompl = true;
			// Calls made outside an event never use the cache.
			if (chavEvtVinc == 0) ehFormCompl = true;
			
			// Cache key per month and source: March gives SALAR_BASE_03 plus the four-digit year,
			// with _F appended for the function.
			string chavVlr = "SALAR_BASE_" + DtBase.ToString("MMyyyy");
			if (daFuncao) chavVlr += "_F";
			vlrVar = vinc.getVlrVar(chavVlr);
			double salBase = 0;

			// Events 74 and 48, or forcSalCProg, also bypass the cache. Events 1 and 2 use it
			// whenever the linkage has a fixed base above 0.
			if (!ehFormCompl) ehFormCompl = (chavEvtVinc == 74 || chavEvtVinc == 48) | forcSalCProg;
			if ((chavEvtVinc == 1 || chavEvtVinc == 2) && Funcoes.StrToCurr(vinc.SalBasPadr.Value.ToString()) > 0) ehFormCompl = false;
			// A positive fixed base replaces the cached value, and a cached 0 falls through to a
			// full calculation.
			if (!ehFormCompl) if (vlrVar != null)
				{
					if (!vinc.SalBasPadr.Value.ToString().Equals("") && !vinc.SalBasPadr.Value.ToString().Equals("0"))
					{
						double vlrSBPadr = 0;
						double.TryParse(vinc.SalBasPadr.Value.ToString(), out vlrSBPadr);
						if (vlrSBPadr > 0) vlrVar = vlrSBPadr.ToString();
					}
                    if (!vlrVar.Equals("0")) return Funcoes.StrToCurr(vlrVar);
				}

			int tabProgAtual = 0;
			DateTime prDiaMes = DtBase;
			DateTime ultDiaMes = prDiaMes.AddMonths(1).AddDays(-1);
			// hasNivel is true when the linkage has no level. It also becomes true when the
			// position-level pair is not found; event 56 skips that check.
			bool hasNivel = vinc.Nivel.Value.ToString().Equals("") || vinc.Nivel.Value.ToString().Equals("0");
			if ((!hasNivel) && (!(chavEvtVinc == 56)))
			{
				CargoNivel cn = new CargoNivel();
				if (daFuncao) cn.ChavCargo.Value = vinc.Funcao.Value;
				else cn.ChavCargo.Value = vinc.Cargo.Value;
                cn.ChavNivel.Value = vinc.Nivel.Value.ToString();
				if (!cn.setVlrObjChave()) hasNivel = true;
				cn = null;
			}

			// Without a usable level, the salary is the prorated value of this position, which
			// this call reloads into the instance.
			if (hasNivel)
			{
				if (daFuncao) this.Chave.Value = vinc.Funcao.Value;
				else this.Chave.Value = vinc.Cargo.Value;
				this.setVlrObjChave();
				if (!this.TabProgr.Value.ToString().Equals("")) tabProgAtual = Convert.ToInt32(this.TabProgr.Value.ToString());
                salBase = this.getVlrCarg(Funcoes.StrToInt(this.Chave.Value.ToString()), DtBase, true, true);
			}
			else
			{
				// With a level, the level's own salary and table are used instead.
				Nivel nivel = new Nivel();
				nivel.Chave.Value = vinc.Nivel.Value;
				nivel.setVlrObjChave();
                if (!nivel.TabProgr.Value.ToString().Equals("")) tabProgAtual = Convert.ToInt32(nivel.TabProgr.Value.ToString());
				salBase = nivel.getVlrNivel(Funcoes.StrToInt(nivel.Chave.Value.ToString()), DtBase, true);
				nivel = null;
			}

			// A progression table on the extra service overrides the one found above.
			if (vinc.SvExtra != null) if (Funcoes.StrToIntDef(vinc.SvExtra.TabProgr.Value.ToString(), 0) > 0) tabProgAtual = Funcoes.StrToIntDef(vinc.SvExtra.TabProgr.Value.ToString(), 0);

			// 10/03/2017
			// regras excessão para os casos em que o calculo do adicional de padrão à partir do SM é somado
			if (Empresa.Cnpj.Equals("22980999000115")) if (DtBase.Year == 2013)
				{
					// For the one CNPJ and base year tested here, the base is raised to that
					// month's minimum wage.
					SalMinimo smDr = new SalMinimo();
					double smCmp = smDr.getSalMinino(Funcoes.StrToDate("01/" + DtBase.ToString("MM/yyyy")));
					smDr = null;
					if (salBase < smCmp) salBase = smCmp;
				}

			// 25/09/2015
			// variável do cálculo para manter progreções anteriores do servidor
			if (chavEvtVinc == 1) vinc.setVlrVar("TABEL_PROGR", tabProgAtual.ToString());
			// The | binds before &&, so this block runs only when a table exists and either the
			// event option is not 1 or forcSalCProg is set.
			if (tabProgAtual > 0 && (!frmPrincipal.OpcEvtProg.ToString().Equals("1")) | forcSalCProg)
			{
				string WherChav = "CODIG_PROGR = '" + tabProgAtual.ToString() + "'";
				System.Data.DataSet ds = infoBD.frmPrin.getDSMemor2("ITENS_PROGR", WherChav);
				if (ds == null)
				{
					string strSQL = "select IT.*, P.COMPO_PROGR from ITENS_PROGR IT join PROGRESSAO P on IT.CODIG_PROGR = P.CHAVE_PROGR where " + WherChav + " order by IT.ANOS_PROGR";
					ds = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
				}
				
				double progPBase = 0;
				int sb = 0;
				double percComp;

				// getQtdProg gives the step count and sets progExib; its percent is discarded,
				// because the percentages are reapplied from the rows below. Outside option 3 it
				// reloads this instance with vinc.Cargo when the key differs, even after the
				// function was loaded above.
				sb = this.getQtdProg(vinc, DtBase.ToString("MM/yyyy"), out progPBase);
				progPBase = 0;
				vlrVar = vinc.getVlrVar("ALTER_FORCAD");
				if (vlrVar == null) vlrVar = "2";
				// Unless ALTER_FORCAD is 1, a position with automatic progression whose computed
				// count differs from the stored one updates the linkage and SERVI_VINCU. This
				// happens only for the current or previous month, judged by the database date.
				if (!vlrVar.Equals("1"))
					if (this.ProgAut.Value.ToString().Equals("1"))
						if (!vinc.QtdProgres.Value.ToString().Equals(sb.ToString()))
						{
							DateTime pDtBase = Funcao.getData(ExecBco);
							if (pDtBase.ToString("MM/yyyy").Equals(DtBase.ToString("MM/yyyy")) || 
								pDtBase.AddMonths(-1).ToString("MM/yyyy").Equals(DtBase.ToString("MM/yyyy")))
							{
								vinc.QtdProgres.Value = sb.ToString();
								vinc.ExecBco.alterBD("update SERVI_VINCU set QTPRO_SERVI = '" + sb.ToString() + "' where CODIG_VINCU = '" + escSql(vinc.CodVincul.Value.ToString()) + "'");
							}
						}
				vinc.setVlrVar("SB_ORIG", salBase.ToString()); // 09/02/2018 - guarda o salário base sem o adicional. utilizado na PREVK

				// Each of the first sb rows applies its percent. Rows with COMPO_PROGR 2 are
				// summed and applied once after the loop, while other rows compound at once. A
				// base of 1000 with two 5% rows gives 1102.50 when compounded, or 1100 when
				// summed.
				foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
				{
					Double.TryParse(dr["PERCE_PROGR"].ToString(), out percComp);

					if (sb > 0)
					{
                        if (dr["COMPO_PROGR"].ToString().Equals("2"))
                            progPBase += percComp; // COMPOSTA
						else salBase += salBase * percComp / 100;
						sb -= 1;
					}
					else break;
				}
				ds.Dispose();
				ds = null;
				if (progPBase > 0) salBase += salBase * progPBase / 100;
			}

			// Optional floor at the month's minimum wage.
			if (frmPrincipal.MantSalMi) // 27/11/2014
			{
				SalMinimo smin = new SalMinimo();
				double salMin = smin.getSalMinino(Funcoes.StrToDate("01/" + DtBase.ToString("MM/yyyy")));
				smin = null;

				if (salBase < salMin) salBase = salMin;
			}

			// Rounds to cents.
			salBase = Math.Round(salBase * 100) / 100;
			salBase = Math.Round(salBase * 100) / 100;

			// A positive fixed base on the linkage replaces the computed one; SB_ORIG, when it was
			// set above, still holds the computed base.
			if (Funcoes.StrToCurrDef(vinc.SalBasPadr.Value.ToString(), 0) > 0)
			{
				double vlrSBPadr = 0;
				double.TryParse(vinc.SalBasPadr.Value.ToString(), out vlrSBPadr);
				if (vlrSBPadr > 0) salBase = vlrSBPadr;
			}

			if (chavEvtVinc > 0) vinc.setVlrVar(chavVlr, salBase.ToString());// trava salario para o mês atual (serve tb para matem index de padrões

			return salBase;
		}

		/// <summary>
		/// Builds a linkage's progression label from the table's Sigla, adjusted by the step count,
		/// followed by Sigla2. With a competence it reads that month's regular payroll (TIPO_FOLHA
		/// 1) summary; without one, or when no summary row exists, it reads the linkage itself. Any
		/// exception is swallowed, and the label built so far, possibly empty, is returned.
		/// </summary>
		public string getNivServ(string matricula, bool daFuncao = false, string cpt = "")
		{
			int tabProg = 0;
			string tabExib = "";
			try
			{
				string sql = "";
				System.Data.DataSet dsSV = null;
				if (!cpt.Equals(""))
				{
					sql = "select C.TABEL_PROGR as PROGR_CARGO, N.TABEL_PROGR as PROGR_NIVEL, RF.QTPRO_SERVI, RF.TABEL_PROGR as TBLPRO_RES from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join CARGO C on " + (daFuncao ? "RF.FUNCA_SERVI" : "SV.CODIG_CARGO") + " = C.CODIG_CARGO left join NIVEL N on RF.NIVEL_SERVI = N.CODIG_NIVEL where F.TIPO_FOLHA = '1' and RF.CODIG_VINCU = @p0 and F.MES_FOLHA = @p1";
					// The summary keeps only the function, so the position comes from the linkage,
					// as in the fallback below.
					dsSV = global::Folha.classes.utils.getTblParam(sql, matricula, Funcao.soNumero(cpt)).DataSet;
					// An empty summary falls back to the linkage query; otherwise an empty
					// PROGR_SV column is added so the column lookups below work on either result.
					if (!(dsSV.Tables[0].Rows.Count > 0)) dsSV = null;
					else dsSV.Tables[0].Columns.Add("PROGR_SV");
				}
				if (dsSV == null)
				{
					sql = "select C.TABEL_PROGR as PROGR_CARGO, N.TABEL_PROGR as PROGR_NIVEL, SV.QTPRO_SERVI, SVEX.TABEL_PROGR as PROGR_SV from SERVI_VINCU SV left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX";
					if (daFuncao) sql += " join CARGO C on SV.FUNCA_SERVI = C.CODIG_CARGO";
					else sql += " join CARGO C on SV.CODIG_CARGO = C.CODIG_CARGO";
					sql += " left join NIVEL N on SV.NIVEL_SERVI = N.CODIG_NIVEL where SV.CODIG_VINCU = '" + escSql(matricula) + "'";

					dsSV = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
					// TBLPRO_RES is added empty, so the linkage query never supplies a summary
					// table.
					dsSV.Tables[0].Columns.Add("TBLPRO_RES");
				}
				
				if (dsSV.Tables[0].Rows.Count > 0)
				{
					// Table precedence: the summary's table first, then the extra service's, then
					// the level's, then the position's.
					if (!dsSV.Tables[0].Rows[0]["TBLPRO_RES"].ToString().Equals("")) tabProg = Funcoes.StrToInt(dsSV.Tables[0].Rows[0]["TBLPRO_RES"].ToString());
					else if (!dsSV.Tables[0].Rows[0]["PROGR_SV"].ToString().Equals("")) tabProg = Funcoes.StrToInt(dsSV.Tables[0].Rows[0]["PROGR_SV"].ToString());
					else if (!dsSV.Tables[0].Rows[0]["PROGR_NIVEL"].ToString().Equals("")) tabProg = Funcoes.StrToInt(dsSV.Tables[0].Rows[0]["PROGR_NIVEL"].ToString());
					else tabProg = Funcoes.StrToInt(dsSV.Tables[0].Rows[0]["PROGR_CARGO"].ToString());

					Progressao prog = new Progressao();
					prog.Chave.Value = tabProg;
					prog.setVlrObjChave();
					tabExib = prog.Sigla.Value.ToString();

					int qtdProg = 0;
					Int32.TryParse(dsSV.Tables[0].Rows[0]["QTPRO_SERVI"].ToString(), out qtdProg);

					// CarVinc is read from this instance, which must already hold the position.
					// For code 12, a count above 9 turns 11 into 12 in the sigla; for other codes,
					// a count above 5 appends .1.
					if (this.CarVinc.Value.ToString().Equals("12"))
					{
						if ((qtdProg > 9) && (!tabExib.Equals(""))) tabExib = tabExib.Replace("11", "12");
					}
					else
						if ((qtdProg > 5) && (!tabExib.Equals(""))) tabExib += ".1";
					tabExib += prog.Sigla2.Value.ToString().Trim();
					// A count of 0 leaves progExib unchanged.
					if (qtdProg > 0) this.ajustExibProgr(qtdProg);
					prog = null;
				}
				dsSV.Dispose();
				dsSV = null;
			}
			catch { }
			return tabExib;
		}
		/// <summary>
		/// Step label set by ajustExibProgr, getQtdProg and getNivServ.
		/// </summary>
		public string ProgExib { get { return progExib; } set { progExib = value; } }
		public CharSYRELINField ProgAut { get { return progAut; } set { progAut = value; } }
		public IntSYRELINField CarVinc { get { return carVinc; } set { carVinc = value; } }
		public IntSYRELINField Cbo { get { return cbo; } set { cbo = value; } }
		public IntSYRELINField TabProgr { get { return tabProgr; } set { tabProgr = value; } }
		public IntSYRELINField MxProgr { get { return mxProgr; } set { mxProgr = value; } }
		public IntSYRELINField QtdVagas { get { return qtdVagas; } set { qtdVagas = value; } }
		public DoubSYRELINField Salario { get { return salario; } set { salario = value; } }
		public IntSYRELINField Chave { get { return chave; } set { chave = value; } }
		public StrSYRELINField Nome { get { return nome; } set { nome = value; } }
		/// <summary>
		/// Salary rows filled by getCargo(int) and read by getVlrCarg.
		/// </summary>
		public IList<CargoSalario> CargSalar { get { return cargSalar; } set { cargSalar = value; } }
		public CharSYRELINField Ativo { get { return ativo; } set { ativo = value; } }
		public IntSYRELINField SetVinc { get { return setVinc; } set { setVinc = value; } }
		public StrSYRELINField ChavAnter { get { return chavAnter; } set { chavAnter = value; } }
		public CharSYRELINField AcumFunc { get { return acumFunc; } set { acumFunc = value; } }
		public DoubSYRELINField HoraMes { get { return horaMes; } set { horaMes = value; } }
	}
}
