/*
 * Moves personnel and payroll data from exported legacy tables into the payroll system's entity
 * classes. Job titles with salaries, budget units, employees with their bonds, dependents and
 * salary levels come from XML files in the directory typed into edtCaminhoCSV, and payroll history
 * comes from an .mdb database in that directory. Every row loop sits between utils.inicParada and
 * utils.finalParada and polls utils.cancParada on each row. The import routines add a record only
 * when a lookup finds none, so reruns skip stored rows. Payroll import first maps source event
 * codes through an editable XML file and stops while any code is unmapped.
 */
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Builds on frmDialogo, whose btnOk, panel1 and panel2 are filled and wired in
    /// InitializeComponent.
    /// </summary>
    public class frmMigraVFatec : global::Folha.forms.frmDialogo
    {
        private Label label1;
        private TextBox edtCaminhoCSV;
        private Button btnMigrFinanc;
        private Button button1;
        /// <summary>
        /// Start date given to each imported salary row and used as the base date for both level
        /// passes in ajustNivel, so salaries and levels created here refer to the same date.
        /// </summary>
        private DateTime FDtInicCarg = Funcoes.StrToDate("01/01/2012");
        private System.ComponentModel.IContainer components = null;
        public frmMigraVFatec()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates one Cargo per source row whose CCARGO key is not stored yet, plus its first
        /// CargoSalario from the SALARIO column dated FDtInicCarg. A row whose title already exists
        /// adds nothing, not even a salary, so rerunning never duplicates salaries.
        /// </summary>
        private void migraCargos()
        {
            DataTable tblSource = ModelPers.getTblExcel(this.edtCaminhoCSV.Text + "\\CARGOSAL.XML");

            utils.inicParada("Migrando os Cargos/Salários");
            foreach (DataRow regCarg in tblSource.Rows)
            {
                // cancParada receives the total row count on every row. A true result ends the
                // loop early, and finalParada below still runs to close the progress bracket.
                if (utils.cancParada(tblSource.Rows.Count))
                {
                    break;
                }
                Cargo objCargo = new Cargo();
                objCargo.Chave.Value = regCarg["CCARGO"].ToString();
                // A false return is treated as meaning there is no Cargo with this key, and only
                // then is the row imported.
                if (!objCargo.setVlrObjChave())
                {
                    // A fresh instance drops whatever the failed lookup left in the first one.
                    objCargo = new Cargo();
                    objCargo.Chave.Value = regCarg["CCARGO"].ToString();
                    objCargo.Nome.Value = regCarg["CARGO"].ToString();
                    objCargo.Cbo.Value = regCarg["CBO"].ToString();
                    objCargo.CarVinc.Value = "999";
                    objCargo.Ativo.Value = "1";
                    // The salary row is written only when the title insert reports success, so a
                    // failed title leaves no salary keyed to it.
                    if (objCargo.inserir())
                    {
                        CargoSalario objCSalario = new CargoSalario();
                        objCSalario.ChavCarg.Value = regCarg["CCARGO"].ToString();
                        objCSalario.Valor.Value = regCarg["SALARIO"].ToString();
                        objCSalario.Inicio.Value = FDtInicCarg.ToString("dd/MM/yyyy");
                        objCSalario.inserir();
                        objCSalario = null;
                    }
                    objCargo = null;
                }
            }
            tblSource.Dispose();
            tblSource = null;
            utils.finalParada();
        }

        /// <summary>
        /// Follows the same pattern for budget units. Each LOTACOES row whose CLOTACAO key is
        /// missing becomes an active UnidOrcam, and existing units are left untouched.
        /// </summary>
        private void migraSecret()
        {
            DataTable tblSource = ModelPers.getTblExcel(this.edtCaminhoCSV.Text + "\\LOTACOES.XML");

            utils.inicParada("Migrando as Secretarias...");
            foreach (DataRow regLot in tblSource.Rows)
            {
                if (utils.cancParada(tblSource.Rows.Count))
                {
                    break;
                }

                UnidOrcam objUniOrcam = new UnidOrcam();
                objUniOrcam.Chave.Value = regLot["CLOTACAO"].ToString();
                if (!objUniOrcam.setVlrObjChave())
                {
                    objUniOrcam = new UnidOrcam();
                    objUniOrcam.Chave.Value = regLot["CLOTACAO"].ToString();
                    objUniOrcam.Situac.Value = "1";
                    objUniOrcam.Nome.Value = regLot["LOTACAO"].ToString();
                    objUniOrcam.UnidGest.Value = "10101";
                    objUniOrcam.UnidContr.Value = 1;
                    objUniOrcam.inserir();
                }
                objUniOrcam = null;
            }
            tblSource.Dispose();
            tblSource = null;
            utils.finalParada();
        }

        /// <summary>
        /// Inserts slashes after the second and fourth characters of whatever Funcao.soNumero
        /// returns. PadLeft(8) pads with spaces up to eight characters, so a seven-character result
        /// gains a leading space ("dMMyyyy" becomes " d/MM/yyyy") and the inserts never run past
        /// the end. Longer input is not trimmed: ten characters yield twelve.
        /// </summary>
        public static string ajusDatddMMyyyy(string data)
        {
            string vlrRetorno = Funcao.soNumero(data).PadLeft(8);
            vlrRetorno = vlrRetorno.Insert(2, "/");
            vlrRetorno = vlrRetorno.Insert(5, "/");
            return vlrRetorno;
        }


        /// <summary>
        /// Normalizes a date string to dd/MM/yyyy and returns an empty string when the result fails
        /// Funcao.valData. Text without slashes is read year first and needs at least eight
        /// characters, otherwise it returns empty. Compact yyyyMMdd takes the year from positions
        /// 0–3, the month from 4–5 and the day from 6–7.
        /// </summary>
        public static string ajusDatAoContr(string data)
        {
            string vlrRetorno = data;
            if (data.IndexOf("/") < 0)
            {
                if (data.Length >= 8)
                {
                    int i_ano = 6;
                    int i_mes = 4;
                    int i_dia = 0;

                    // A dash after position 0, as in yyyy-MM-dd, shifts the cuts past the
                    // separators. i_ano, which supplies the day, moves from 6 to 8, and i_mes
                    // moves from 4 to 5, while the year stays at 0.
                    if (data.IndexOf("-") > 0)
                    {
                        i_ano += 2;
                        i_mes += 1;
                    }

                    string dia = data.Substring(i_ano, 2);
                    string mes = data.Substring(i_mes, 2);
                    string ano = data.Substring(i_dia, 4);
                    vlrRetorno = dia + "/" + mes + "/" + ano;
                }
                else
                    vlrRetorno = "";
            }
            else
            {
                // Text that already has slashes is parsed and rewritten day first, so both
                // branches feed valData.
                DateTime dt = Funcoes.StrToDate(vlrRetorno);
                vlrRetorno = dt.ToString("dd/MM/yyyy");
            }

            if (!Funcao.valData(vlrRetorno))
                vlrRetorno = "";

            return vlrRetorno;
        }

        /// <summary>
        /// Counts vlrDatInteir minus 2 days from the base date built here. An input of 2 yields the
        /// base date itself, and 32 yields the day 30 days later.
        /// </summary>
        public static string ajusDatInteir(int vlrDatInteir)
        {
            DateTime dt = new DateTime(1900, 1, 1).AddDays(vlrDatInteir - 2);
            return dt.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Aligns one active employee's salary level with the salary stored for their title on
        /// dtBase. Rows whose SITUACAO is not "01" or "1" are skipped. SAL_CONTR is compared with
        /// Cargo.getVlrCarg for CCARGO, and Nivel.setVlrNivel hands back a level key through
        /// intCodigo. In the second pass (ApenCorrServVinc true), a title with exactly one level
        /// loses that level, its CargoSalario on dtBase takes the contract salary, and the contract
        /// is pointed at intCodigo, which may then be 0.
        /// </summary>
        private void AddNivSal(DataRow regCFunc, DateTime dtBase, bool ApenCorrServVinc)
        {
            bool servAtiv = regCFunc["SITUACAO"].ToString().Equals("01") || regCFunc["SITUACAO"].ToString().Equals("1");
            if (!servAtiv)
                return;

            int intCargo = Funcoes.StrToInt(regCFunc["CCARGO"].ToString());
            double VlrSalCont = Funcoes.StrToCurr(regCFunc["SAL_CONTR"].ToString());

            double VlrSalCarg = 0;
            Cargo objCarg = new Cargo();
            VlrSalCarg = objCarg.getVlrCarg(intCargo, dtBase, false, true);

            Nivel objNivel;
            int intCodigo
                = 0;
            // This call runs only when the salaries are equal and the title already has levels,
            // and intCodigo receives the key it reports. In the first pass the block below is then
            // skipped, so this key is not written to the contract.
            if (VlrSalCont == VlrSalCarg)
                if (Nivel.getQtNivel(intCargo) > 0)
                {
                    objNivel = new Nivel();
                    objNivel.setVlrNivel(intCargo, VlrSalCont, dtBase, ref intCodigo, true);
                    objNivel = null;
                }

            // setVlrNivel reports the level key through intCodigo. When it stays 0 in the first
            // pass, nothing below runs and the contract keeps its current level. In the second
            // pass the contract's level is then cleared.
            if (VlrSalCont != VlrSalCarg || ApenCorrServVinc)
            {
                objNivel = new Nivel();
                // The last argument is the opposite of ApenCorrServVinc: true in the first pass,
                // false in the second.
                objNivel.setVlrNivel(intCargo, VlrSalCont, dtBase, ref intCodigo, !ApenCorrServVinc);
                objNivel = null;

                if (intCodigo > 0 || ApenCorrServVinc)
                {
                    // This runs only in the second pass and only when a level key came back. A
                    // title with a single level is folded back onto its salary table.
                    if (ApenCorrServVinc && intCodigo > 0)
                    {
                        if (Nivel.getQtNivel(intCargo) == 1)
                        {
                            objNivel = new Nivel();
                            objNivel.Chave.Value = intCodigo.ToString();
                            objNivel.excluir();
                            objNivel = null;
                            intCodigo = 0;

                            // The CargoSalario starting on dtBase is changed only if it exists and
                            // its value, compared as text, differs from the contract salary.
                            CargoSalario objCSal = new CargoSalario();
                            objCSal.ChavCarg.Value = intCargo;
                            objCSal.Inicio.Value = dtBase.ToString("dd/MM/yyyy");
                            if (objCSal.setVlrObjChave())
                                if (!objCSal.Valor.Value.ToString().Equals(VlrSalCont.ToString()))
                                {
                                    objCSal.Valor.Value = VlrSalCont.ToString();
                                    objCSal.alterar();
                                }
                            objCSal = null;
                        }
                    }
                    // The bond keyed by CMAT is written only when its stored level text differs
                    // from intCodigo, so repeated runs leave unchanged bonds alone.
                    ServiVincul objServi = new ServiVincul();
                    objServi.CodVincul.Value = regCFunc["CMAT"].ToString();
                    if (objServi.setVlrObjChave())
                        if (!objServi.Nivel.Value.ToString().Equals(intCodigo.ToString()))
                        {
                            objServi.Nivel.Value = intCodigo.ToString();
                            objServi.alterar();
                        }
                    objServi = null;
                }
            }
            objCarg = null;
        }

        /// <summary>
        /// Runs AddNivSal twice over the whole FUNCIONA table with FDtInicCarg as base date. The
        /// first pass (ApenCorrServVinc false) acts only on contracts whose salary differs from
        /// their title's or whose title has levels. The second pass revisits every active contract,
        /// may rewrite its level and collapses single-level titles. The second loop begins only
        /// after the first has gone through every row or been cancelled.
        /// </summary>
        private void ajustNivel()
        {
            DataTable tblSource = ModelPers.getTblExcel(this.edtCaminhoCSV.Text + "\\FUNCIONA.XML");

            utils.inicParada("AGUARDE, incluindo níveis...");

            foreach (DataRow regCFunc in tblSource.Rows)
            {
                if (utils.cancParada(tblSource.Rows.Count))
                {
                    break;
                }

                AddNivSal(regCFunc, FDtInicCarg, false);
            }

            utils.finalParada();

            utils.inicParada("AGUARDE, atualizando func. sem nível...");
            foreach (DataRow regCFunc in tblSource.Rows)
            {
                if (utils.cancParada(tblSource.Rows.Count))
                {
                    break;
                }
                AddNivSal(regCFunc, FDtInicCarg, true);
            }
            utils.finalParada();
        }

        /// <summary>
        /// Imports each FUNCIONA row as a Servidor and a ServiVincul, each created only when its
        /// lookup by CMAT fails. Both lookups are independent, so an existing person still gets a
        /// bond if the bond is missing.
        /// </summary>
        private void migraServidor_Vincul()
        {
            DataTable tblSource = ModelPers.getTblExcel(this.edtCaminhoCSV.Text + "\\FUNCIONA.XML");

            utils.inicParada("AGUARDE, migrando os Servidores...");
            Servidor objServ;
            ServiVincul objServi;
            DateTime dtAux;
            UnidOrcam objUniOrcam;
            foreach (DataRow regCFunc in tblSource.Rows)
            {
                if (utils.cancParada(tblSource.Rows.Count))
                {
                    break;
                }

                objServ = new Servidor();
                objServ.Chave.Value = regCFunc["CMAT"].ToString();
                if (!objServ.setVlrObjChave())
                {
                    objServ = new Servidor();
                    objServ.Chave.Value = regCFunc["CMAT"].ToString();
                    // Name and address texts pass through RemoveAcento and several document and
                    // contact fields through soNumero before storage. DATA_NASC is converted with
                    // DateTime.MinValue as the default argument.
                    objServ.Nome.Value = Funcao.RemoveAcento(regCFunc["NOME"].ToString());
                    objServ.Cpf.Value = Funcao.soNumero(regCFunc["CPF"].ToString());
                    objServ.Nasc_data.Value = Funcoes.StrToDateDef(regCFunc["DATA_NASC"].ToString(), DateTime.MinValue);
                    objServ.Sexo.Value = regCFunc["SEXO"].ToString();
                    // Only "F" maps to "2"; any other value, blank included, becomes "1".
                    if (objServ.Sexo.Value.ToString().Equals("F"))
                        objServ.Sexo.Value = "2";
                    else
                        objServ.Sexo.Value = "1";
                    objServ.Rg_nr.Value = regCFunc["IDENT"].ToString();
                    objServ.End_rua.Value = Funcao.RemoveAcento(regCFunc["ENDERECO"].ToString());
                    objServ.End_bairro.Value = Funcao.RemoveAcento(regCFunc["BAIRRO"].ToString());
                    objServ.End_cidade.Value = "GALNELIN";
                    objServ.End_estado.Value = "PA";
                    objServ.End_cep.Value = Funcao.soNumero(regCFunc["CEP"].ToString());
                    objServ.Mae.Value = Funcao.RemoveAcento(regCFunc["MAE"].ToString());
                    objServ.Pai.Value = Funcao.RemoveAcento(regCFunc["PAI"].ToString());
                    objServ.CodNacion.Value = "10";
                    objServ.Tit_numer.Value = Funcao.soNumero(regCFunc["TITULO"].ToString());
                    objServ.Tit_secao.Value = Funcao.soNumero(regCFunc["SECAO"].ToString());
                    objServ.Tit_zona.Value = Funcao.soNumero(regCFunc["ZONA"].ToString());
                    objServ.Ctps_numer.Value = regCFunc["CTPS_NO"].ToString();
                    objServ.Ctps_serie.Value = regCFunc["CTPS_SER"].ToString();
                    dtAux = DateTime.MinValue;
                    objServ.Ctps_drt.Value = regCFunc["CTPS_UF"].ToString();
                    objServ.Nasc_cidade.Value = regCFunc["NATURAL"].ToString();
                    objServ.Nasc_uf.Value = regCFunc["UF_NASC"].ToString();
                    objServ.Telefone.Value = Funcao.soNumero(regCFunc["FONE"].ToString());
                    objServ.Hab_numer.Value = Funcao.soNumero(regCFunc["HABILITA"].ToString());
                    dtAux = DateTime.MinValue;
                    objServ.Pasep.Value = regCFunc["PIS_PASEP"].ToString();
                    objServ.Raca.Value = regCFunc["RACA"].ToString();
                    objServ.Instrucao.Value = regCFunc["GRAU_INST"].ToString();
                    objServ.Banco.Value = regCFunc["CBANCO"].ToString();
                    objServ.Agencia.Value = regCFunc["CAGENCIA"].ToString();
                    objServ.Conta.Value = regCFunc["CCONTA"].ToString();
                    objServ.TipConta.Value = "C";
                    objServ.Email.Value = regCFunc["EMAIL"].ToString();
                    objServ.BloqGeral.Value = "2";
                    objServ.inserir();
                }
                objServi = new ServiVincul();
                objServi.CodVincul.Value = regCFunc["CMAT"].ToString();
                if (!objServi.setVlrObjChave())
                {
                    objServi = new ServiVincul();
                    objServi.CodVincul.Value = regCFunc["CMAT"].ToString();
                    objServi.Admissao.Value = Funcoes.StrToDateDef(regCFunc["DATA_ADM"].ToString(), DateTime.MinValue);
                    objServi.Posse.Value = objServi.Admissao.Value;
                    objServi.DtTrien.Value = objServi.Admissao.Value;
                    objServi.PerAquis.Value = objServi.Admissao.Value;
                    objServi.TrienAut.Value = "2";
                    objServi.SalFamAut.Value = "1";
                    objServi.QuinqAut.Value = "2";
                    // objServ's key was set from CMAT in both branches above, so the bond points
                    // at the same person either way.
                    objServi.ChavServi.Value = objServ.Chave.Value.ToString();
                    objServi.Secretaria.Value = regCFunc["CLOTACAO"].ToString();
                    objServi.Secao.Value = "1";
                    objServi.Cargo.Value = regCFunc["CCARGO"].ToString();
                    objServi.Funcao.Value = objServi.Cargo.Value.ToString();
                    objServi.Horista.Value = "2";
                    objServi.Situacao.Value = "2";
                    // SITUACAO "01" or "1" marks an active bond. Anything else is stored as
                    // situation "2", with a dismissal date only when DATA_RESC is not blank.
                    if (regCFunc["SITUACAO"].ToString().Equals("01") || regCFunc["SITUACAO"].ToString().Equals("1"))
                        objServi.Situacao.Value = "1";
                    else
                    {
                        dtAux = DateTime.MinValue;
                        if (!regCFunc["DATA_RESC"].ToString().Trim().Equals(""))
                        {
                            objServi.Demissao.Value = Funcoes.StrToDateDef(regCFunc["DATA_RESC"].ToString(), DateTime.MinValue);
                        }
                    }
                    objServi.TipPrevid.Value = "1";
                    objServi.PerAquisMan.Value = "2";
                    objServi.HoraMes.Value = regCFunc["CARGA_HOR"].ToString();
                    // Sector starts at "3" and becomes "2" when the bond's budget unit exists and
                    // its name contains "EFET" or "CONCU". Units must already be migrated for this
                    // test to apply.
                    objServi.Setor.Value = "3";
                    objUniOrcam = new UnidOrcam();
                    objUniOrcam.Chave.Value = objServi.Secretaria.Value.ToString();
                    if (objUniOrcam.setVlrObjChave())
                        if ((objUniOrcam.Nome.Value.ToString().IndexOf("EFET") >= 0) ||
                            (objUniOrcam.Nome.Value.ToString().IndexOf("CONCU") >= 0))
                            objServi.Setor.Value = "2";
                    objUniOrcam = null;
                    objServi.inserir();
                }
                objServi = null;
                objServ = null;
            }
            GC.Collect();
            tblSource.Dispose();
            tblSource = null;
            utils.finalParada();
        }

        /// <summary>
        /// Imports dependents, skipping rows whose formatted birth date fails valData, whose name
        /// is blank after RemoveAcento, or whose CMAT is not a positive integer. getQtDepCad counts
        /// dependents already stored for that CMAT under the same name, and a row is inserted only
        /// when the count is 0, which keeps reruns from duplicating. Each new dependent takes its
        /// key from infoBD.getSequencial.
        /// </summary>
        private void migraDepend()
        {
            DataTable tblSource = ModelPers.getTblExcel(this.edtCaminhoCSV.Text + "\\DEPEND.XML");

            utils.inicParada("AGUARDE, migrando os Dependentes...");
            Dependente objDep;
            DateTime dtAux;
            int i_QtDep;
            string aux_nome, aux_data;
            foreach (DataRow regDepend in tblSource.Rows)
            {
                if (utils.cancParada(tblSource.Rows.Count))
                {
                    break;
                }
                // The birth date is formatted to dd/MM/yyyy before validation, so valData checks
                // the same text that is later parsed and stored.
                aux_data = Funcoes.StrToDateDef(regDepend["DATA_NASC"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");
                if (Funcao.valData(aux_data))
                {
                    objDep = new Dependente();
                    aux_nome = Funcao.RemoveAcento(regDepend["NOME"].ToString());
                    if (!aux_nome.Trim().Equals("") && Funcoes.StrToIntDef(regDepend["CMAT"].ToString(), 0) > 0)
                    {
                        i_QtDep = objDep.getQtDepCad(Funcoes.StrToInt(regDepend["CMAT"].ToString()), aux_nome);
                        if (i_QtDep == 0)
                        {
                            objDep = new Dependente();
                            objDep.Chave.Value = infoBD.getSequencial(objDep.Chave);
                            objDep.ChavServi.Value = regDepend["CMAT"].ToString();
                            objDep.Nome.Value = aux_nome;
                            dtAux = DateTime.MinValue;
                            // If TryParse fails, dtAux holds DateTime.MinValue, and that value is
                            // what gets formatted and stored.
                            DateTime.TryParse(aux_data, out dtAux);
                            objDep.DatNasc.Value = dtAux.ToString("dd/MM/yyyy");
                            // GRAU "01" or "1" gives kinship "1"; every other grade becomes "3".
                            if (regDepend["GRAU"].ToString().Equals("01") || regDepend["GRAU"].ToString().Equals("1"))
                                objDep.Parent.Value = "1";
                            else
                                objDep.Parent.Value = "3";
                            objDep.Defic.Value = "2";
                            objDep.Univers.Value = "2";
                            objDep.EhDepIRRF.Value = "1";
                            objDep.EhDepSALF.Value = "1";
                            objDep.inserir();
                        }
                        objDep = null;
                    }
                }
            }
            tblSource.Dispose();
            tblSource = null;
            utils.finalParada();
        }

        /// <summary>
        /// The dialog's OK button runs only the dependent migration.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            migraDepend();
        }

        /// <summary>
        /// Makes sure the event-mapping XML from frmMigraAssPub.getPathConfTpEvt has an entry for
        /// the source code CVANDES. When the file is absent, an empty ITENS table with the five
        /// expected columns is built in memory. A missing code is added with its description, type
        /// "V" below 500 and "D" otherwise (499 gives "V", 500 gives "D"), and EVENTO_RPM "0". The
        /// whole set is then written back. Each call rereads the file, so earlier additions are
        /// kept, and existing entries are never changed.
        /// </summary>
        private void montEvtosXML(DataRow regLinTpEvt)
        {
            string FPathXMLTpEvtVFatec = frmMigraAssPub.getPathConfTpEvt("");
            DataSet dTableConf = new DataSet();
            if (System.IO.File.Exists(FPathXMLTpEvtVFatec))
                dTableConf.ReadXml(FPathXMLTpEvtVFatec);
            else
            {
                dTableConf.Tables.Add("ITENS");
                dTableConf.Tables[0].Columns.Add("CODIGO");
                dTableConf.Tables[0].Columns.Add("DESCRICAO");
                dTableConf.Tables[0].Columns.Add("TIPO_EVENT");
                dTableConf.Tables[0].Columns.Add("EVENTO_RPM");
                dTableConf.Tables[0].Columns.Add("DESCR_RPM");
            }

            DataRow dtRow = utils.getLinhaTBL(dTableConf.Tables[0], "CODIGO", regLinTpEvt["CVANDES"].ToString());
            if (dtRow == null)
            {
                dtRow = dTableConf.Tables[0].NewRow();
                dtRow["CODIGO"] = regLinTpEvt["CVANDES"].ToString();
                dtRow["DESCRICAO"] = regLinTpEvt["VANDES"].ToString();
                if (Funcoes.StrToInt(regLinTpEvt["CVANDES"].ToString()) < 500)
                    dtRow["TIPO_EVENT"] = "V";
                else
                    dtRow["TIPO_EVENT"] = "D";
                dtRow["EVENTO_RPM"] = "0";
                dtRow["DESCR_RPM"] = "";

                dTableConf.Tables[0].Rows.Add(dtRow);
                dTableConf.WriteXml(FPathXMLTpEvtVFatec);
            }
            dTableConf.Dispose();
            dTableConf = null;
            dtRow = null;
        }

        /// <summary>
        /// Imports payroll history for the competences between dtInic and dtFinal. Event codes are
        /// collected and added to the mapping file, and the user edits the mapping in
        /// frmAjustEvtoMigr. The run stops if that dialog is not confirmed or any entry still maps
        /// to "0" or blank. Only then are payroll rows read and turned into Folha, ResumoFolha and
        /// ItemFolha records.
        /// </summary>
        private void migraFinanc(DateTime dtInic, DateTime dtFinal)
        {
            string consulta = "";

            string FPathDBAcess = this.edtCaminhoCSV.Text + "\\FinanceiroVFATEC.mdb";

            if (!System.IO.File.Exists(FPathDBAcess))
            {
                System.Windows.Forms.MessageBox.Show("O arquivo: " + FPathDBAcess + " não foi encontrado!!!");
            }
            else
            {
                frmManad manAd = new frmManad();
                // The connection comes from a temporary frmManad that is disposed at once. The
                // connection itself is closed after each fill and disposed at the end.
                System.Data.OleDb.OleDbConnection conOleDb = manAd.getConAcess(FPathDBAcess);
                manAd.Dispose();

                //busca os tipos de eventos:
                consulta = "select TP.CVANDES, TP.VANDES, count(IT.CVANDES) " +
                            "from folha IT " +
                            "inner join VANTDESC TP on IT.CVANDES = TP.CVANDES " +
                            "group by TP.CVANDES, TP.VANDES";

                System.Data.OleDb.OleDbDataAdapter oleAdapt = new System.Data.OleDb.OleDbDataAdapter(consulta, conOleDb);
                DataSet dadosConf = new DataSet();
                oleAdapt.Fill(dadosConf);

                conOleDb.Close();

                //monta o XML(caso prcise)
                foreach (DataRow dr in dadosConf.Tables[0].Rows)
                    montEvtosXML(dr);
                dadosConf.Dispose();
                oleAdapt.Dispose();

                // erro1 stays true while the run may go on and turns false on a cancelled dialog
                // or an unmapped entry.
                bool erro1 = true;
                string FPathXMLTpEvtVFatec = frmMigraAssPub.getPathConfTpEvt("");
                frmAjustEvtoMigr frmAjusta = new frmAjustEvtoMigr(FPathXMLTpEvtVFatec, "", "1");
                if (frmAjusta.ShowDialog() != DialogResult.OK)
                    erro1 = false;
                frmAjusta.Dispose();

                if (!erro1)
                    return;

                DataSet dadosTpEvt = new DataSet();
                dadosTpEvt.ReadXml(FPathXMLTpEvtVFatec);

                // Every row in the mapping file is checked, not only the codes found in this
                // database, so any unmapped entry left in the file also blocks the run.
                foreach (DataRow dr in dadosTpEvt.Tables[0].Rows)
                    if (dr["EVENTO_RPM"].ToString().Equals("0") || dr["EVENTO_RPM"].ToString().Equals(""))
                        erro1 = false;

                if (!erro1)
                {
                    MessageBox.Show("Tem evento sem a criação no banco da nova folha!!!");
                    dadosTpEvt.Dispose();
                    return;
                }

                utils.inicParada("Aguarde, migrando o financeiro...");
                // The SQL filters only by year, comparing F.ANO with the start year as quoted
                // text. The month bounds at both ends are applied per row below.
                consulta = "SELECT IT.CVANDES, IT.CMAT, IT.VAL_CALC, " +
                                    "F.OBS, F.TIPO, F.ANO, F.MES, FOLDET.CCARGO, FOLDET.CLOTACAO " +
                                "FROM FOLDET INNER JOIN (folha AS IT INNER JOIN FOLHAPRC AS F ON IT.NFOLHA = F.NFOLHA) ON (FOLDET.CMAT = IT.CMAT) AND (FOLDET.NFOLHA = IT.NFOLHA) " +
                            "WHERE (((F.ANO)>='" + dtInic.Year.ToString() + "')) " +
                            "ORDER BY F.ANO, F.MES;";


                oleAdapt = new System.Data.OleDb.OleDbDataAdapter(consulta, conOleDb);
                dadosConf = new DataSet();
                oleAdapt.Fill(dadosConf);
                conOleDb.Close();

                ServiVincul objSerV = new ServiVincul();
                DataRow regAux = null;
                objSerV = null;
                string matricula = "";
                // A pipe-delimited list of source event codes to skip. The pipes around each code
                // keep code 1 from matching 11 or 21.
                string evtsIgnor = "|1|";
                bool ignorEvt = false;
                foreach (DataRow dr in dadosConf.Tables[0].Rows)
                {
                    if (utils.cancParada(dadosConf.Tables[0].Rows.Count))
                    {
                        break;
                    }

                    int codEvent
                        = Funcoes.StrToInt(dr["CVANDES"].ToString());
                    ignorEvt = evtsIgnor.IndexOf("|" + codEvent.ToString() + "|") >= 0;
                    if (ignorEvt)
                        continue;

                    // Month 13 counts as month 12 of the same year, so a thirteenth-month sheet
                    // for year Y gets competence Y*100+12 and falls inside a period ending in that
                    // December.
                    int mesFol = Funcoes.StrToInt(dr["MES"].ToString());
                    if (mesFol == 13)
                        mesFol = 12;
                    int competFol = Funcoes.StrToInt(dr["ANO"].ToString()) * 100 + mesFol;
                    // Rows outside the yyyymm range from dtInic to dtFinal are skipped. For a
                    // period from month 3 to month 5 of year Y, only Y*100+3 through Y*100+5 pass.
                    if (competFol < dtInic.Year * 100 + dtInic.Month || competFol > dtFinal.Year * 100 + dtFinal.Month)
                        continue;
                    // FnarFol is the MM/yyyy label used in titles and in the payroll date, and,
                    // through soNumero, as the competence.
                    string FnarFol = mesFol.ToString().PadLeft(2, '0') + "/" + dr["ANO"].ToString().PadLeft(4, '0');

                    matricula = dr["CMAT"].ToString();
                    objSerV = new ServiVincul();
                    objSerV.CodVincul.Value = matricula;
                    // Rows whose CMAT has no migrated bond are skipped without notice, so bonds
                    // have to exist before payroll import.
                    if (objSerV.setVlrObjChave())
                    {
                        string tipoEvent, tipFolha, comFolha, descFol;

                        tipoEvent = (Funcoes.StrToInt(dr["CVANDES"].ToString()) < 500) ? "V" : "D";
                        tipFolha = "1";
                        comFolha = "2";
                        descFol = "FOLHA NORMAL DO MES " + FnarFol;
                        // TIPO "E" with raw MES "13" yields payroll type "3". TIPO "E" in any
                        // other month keeps type "1" but gets complement flag "1". Everything else
                        // is a type "1" sheet with flag "2".
                        if (dr["TIPO"].ToString().Equals("E"))
                        {
                            if (dr["MES"].ToString().Equals("13"))
                            {
                                tipFolha = "3";
                                descFol = "FOLHA 13 SALARIO MES " + FnarFol;
                            }
                            else
                            {
                                comFolha = "1";
                                descFol = "FOLHA COMPLEMENTAR DO MES " + FnarFol;
                            }
                        }
                        descFol = "(IMP) " + descFol;

                        string FpathFol = "and COMPL_FOLHA = '" + comFolha + "'";

                        Folha objFol = new Folha();
                        // The existing Folha is looked up by numeric competence, payroll type and
                        // complement flag, the flag being passed as an extra SQL condition. A new
                        // one is created only when chavNula reports no key.
                        objFol = objFol.getFolha(Funcao.soNumero(FnarFol), tipFolha[0], '1', FpathFol);
                        if (Funcao.chavNula(objFol))
                        {
                            objFol = new Folha();
                            objFol.Chave.Value = infoBD.getSequencial(objFol.Chave);
                            objFol.FolVinc.Value = objFol.Chave.Value;
                            objFol.Tipo.Value = tipFolha;
                            // A new payroll is dated on day 10 of its competence month and linked
                            // to itself through FolVinc.
                            objFol.Data.Value = "10/" + FnarFol;
                            objFol.Compet.Value = Funcao.soNumero(FnarFol);
                            objFol.CompGFIP.Value = objFol.Compet.Value;
                            objFol.SubTipo.Value = "1";
                            objFol.Status.Value = "2";
                            objFol.Titulo.Value = descFol;
                            objFol.EhCompl.Value = comFolha;
                            objFol.inserir();
                        }

                        ResumoFolha objResFol = new ResumoFolha();
                        // There is one ResumoFolha per payroll and bond. Section, sector and
                        // pension type come from the migrated bond, while title and budget unit
                        // come from the source row that creates it. An existing summary is reused
                        // unchanged.
                        objResFol = objResFol.getResumo(Funcoes.StrToInt(objFol.Chave.Value.ToString()), objSerV.CodVincul.Value.ToString());
                        if (Funcao.chavNula(objResFol))
                        {
                            objResFol = new ResumoFolha();
                            objResFol.Chave.Value = infoBD.getSequencial(objResFol.Chave);
                            objResFol.ChavFol.Value = objFol.Chave.Value;
                            objResFol.Funcao.Value = dr["CCARGO"].ToString();
                            objResFol.Pendente.Value = "2";
                            objResFol.Matricula.Value = objSerV.CodVincul.Value;
                            objResFol.Secao.Value = objSerV.Secao.Value;
                            objResFol.Secretaria.Value = dr["CLOTACAO"].ToString();
                            objResFol.Setor.Value = objSerV.Setor.Value;
                            objResFol.TipPrev.Value = objSerV.TipPrevid.Value;

                            objResFol.inserir();
                        }


                        // A code present in the mapping file takes its EVENTO_RPM. A code absent
                        // from the file falls back to a TipoEvento named "EVT " plus the code,
                        // which is created once and found by getEvByDescr on later rows.
                        regAux = utils.getLinhaTBL(dadosTpEvt.Tables[0], "CODIGO", dr["CVANDES"].ToString());
                        if (regAux != null)
                        {
                            codEvent = Funcoes.StrToInt(regAux["EVENTO_RPM"].ToString());
                            regAux = null;
                        }
                        else
                        {
                            consulta = "EVT " + (dr["CVANDES"].ToString());
                            codEvent = TipoEvento.getEvByDescr(consulta);
                            if (codEvent == 0)
                            {
                                TipoEvento objTpEvt = new TipoEvento();
                                codEvent = infoBD.getSequencial(objTpEvt.Chave);
                                objTpEvt.Chave.Value = codEvent.ToString();
                                objTpEvt.EvtVinc.Value = "999";
                                objTpEvt.Nome.Value = consulta;
                                objTpEvt.Tipo.Value = tipoEvent;
                                objTpEvt.ExbRefer.Value = "1";
                                objTpEvt.AplicINSS.Value = "1";
                                objTpEvt.AplicIPM.Value = "1";
                                objTpEvt.AplicIRRF.Value = "1";
                                objTpEvt.AplicDecim.Value = "1";
                                objTpEvt.AplicFeria.Value = "1";
                                objTpEvt.inserir();
                                objTpEvt = null;
                            }
                        }

                        ItemFolha objItemFol = new ItemFolha();
                        objItemFol.CodEvent.Value = codEvent;
                        objItemFol.ChavResumo.Value = objResFol.Chave.Value;
                        // Items are looked up by event and summary and inserted only if missing.
                        // When several source rows, or several source codes mapped to one event,
                        // hit the same employee in one payroll, only the first row's VAL_CALC is
                        // kept.
                        if (!objItemFol.setVlrObjChave())
                        {
                            objItemFol = new ItemFolha();
                            objItemFol.CodEvent.Value = codEvent;
                            objItemFol.ChavResumo.Value = objResFol.Chave.Value;
                            objItemFol.Tipo.Value = tipoEvent;
                            objItemFol.Qtde.Value = "0";
                            objItemFol.Valor.Value = dr["VAL_CALC"].ToString();
                            objItemFol.inserir();
                        }

                        objFol = null;
                        objSerV = null;
                        objResFol = null;
                        objItemFol = null;
                    }
                }

                oleAdapt.Dispose();
                dadosConf.Dispose();
                conOleDb.Dispose();
                utils.finalParada();
            }
        }

        /// <summary>
        /// Asks for the period with preset default bounds. A Data1 of DateTime.MinValue is treated
        /// as a cancelled prompt, and nothing runs.
        /// </summary>
        private void btnMigrFinanc_Click(object sender, EventArgs e)
        {
            string strAux = "01/11/2014";
            string strAux2 = "30/11/2014";
            Periodo perMigraf = utils.getPeriod("Informe o período do financeiro a ser migrado:",
                                                    Funcoes.StrToDate(strAux), Funcoes.StrToDate(strAux2));
            if (perMigraf.Data1 == DateTime.MinValue)
                return;
            migraFinanc(perMigraf.Data1, perMigraf.Data2);
            perMigraf = null;
        }

        /// <summary>
        /// Starts the external converter with a pipe-delimited list of the four source tables whose
        /// XML files the other migrations read.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            utils.abreArqEAgu("D:\\FolhaXP\\DBF_XML\\Dbf_Xml.exe",
                "|CARGOSAL.DBF|LOTACOES.DBF|FUNCIONA.DBF|DEPEND.DBF|");
        }

        /// <summary>
        /// Releases designer components before the base dialog disposes its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the path box and two buttons inside the inherited panel1 and attaches the
        /// handlers, including the inherited btnOk to btnOk_Click. The path box starts with a
        /// default directory that the user can overwrite before any migration.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.edtCaminhoCSV = new System.Windows.Forms.TextBox();
            this.btnMigrFinanc = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnMigrFinanc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCaminhoCSV);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "Diretorio dos arquivos CSV";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtCaminhoCSV
            // 
            this.edtCaminhoCSV.Location = new System.Drawing.Point(20, 37);
            this.edtCaminhoCSV.Name = "edtCaminhoCSV";
            this.edtCaminhoCSV.Size = new System.Drawing.Size(382, 23);
            this.edtCaminhoCSV.TabIndex = 32;
            this.edtCaminhoCSV.Text = "D:\\Galnelin\\Saude";
            // 
            // btnMigrFinanc
            // 
            this.btnMigrFinanc.Location = new System.Drawing.Point(20, 165);
            this.btnMigrFinanc.Name = "btnMigrFinanc";
            this.btnMigrFinanc.Size = new System.Drawing.Size(382, 23);
            this.btnMigrFinanc.TabIndex = 34;
            this.btnMigrFinanc.Text = "Migrar o financeiro (converter antes em CSV)";
            this.btnMigrFinanc.UseVisualStyleBackColor = true;
            this.btnMigrFinanc.Click += new System.EventHandler(this.btnMigrFinanc_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(20, 110);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(382, 23);
            this.button1.TabIndex = 35;
            this.button1.Text = "Conv.: CARGOSAL, LOTACOES, FUNCIONA E DEPEND em XML";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmMigraVFatec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 315);
            this.Name = "frmMigraVFatec";
            this.Text = "Migração dos dados da VFATEC";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
