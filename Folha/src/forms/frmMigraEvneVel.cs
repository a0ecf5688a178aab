/*
 * Moves payroll data from dBase tables, read through OLE DB with getDSDbase, into the new database
 * by filling DataTables and handing them to a Migracao object. The cadastral migration builds
 * event types, employees, budget units, sections, positions and links from the directory in
 * edtDirUltPgto and calls migrCadastro. Only then are dependents built, because they are resolved
 * against employees already in the new database. The financial migration walks year directories
 * and their month subdirectories, summing FOLHA rows per month, link and event before calling
 * migrFinanc. The other buttons migrate leaves and evaluations, insert progression rows, check
 * base data against a spreadsheet, and export vacations, per diems or an ad hoc query to
 * spreadsheet files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using comum;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Data.OleDb;

namespace Folha.forms
{
    /// <summary>
    /// Dialog derived from frmDialogo. btnOk, btnFechar, panel1 and panel2 come from the base
    /// class; InitializeComponent relabels btnOk and wires it to the cadastral migration.
    /// </summary>
    public class frmMigraEvneVel : global::Folha.forms.frmDialogo
    {
        /// <summary>
        /// When checked, which is the designer default, every Migracao and every new TipoEvento
        /// created here gets ComMsgErro = false, so error messages are suppressed.
        /// </summary>
        private System.Windows.Forms.CheckBox chBxSemMsg;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// DBF directory for EVENTOS, ARQFUNC, DEPTO, LOCTRAB, CARGO and DEPEND, and for the ad hoc
        /// query in btnGerCons_Click.
        /// </summary>
        private System.Windows.Forms.TextBox edtDirUltPgto;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// DBF directory for BANCO, CONFIG, MOVIMENT, DIARIAS and AVALIA.
        /// </summary>
        private System.Windows.Forms.TextBox edtDirUltExerc;
        private System.Windows.Forms.Button btnMigrFinanc;
        /// <summary>
        /// Progress text for the financial migration; Application.DoEvents is called after each
        /// update so the label repaints during the long loop.
        /// </summary>
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnMigAfast;
        private System.Windows.Forms.Button btnEditor;
        private System.Windows.Forms.Button btnAjustProg;
        private System.Windows.Forms.Button btnConfDadosEssenc;
        private System.Windows.Forms.Button btnGerPlanFer;
        private System.Windows.Forms.Button btnGerarDiar;
        private System.Windows.Forms.Button btnGerCons;
        private System.Windows.Forms.Button btnMigrAval;
        /// <summary>
        /// Designer container released in Dispose; InitializeComponent creates nothing inside it,
        /// so it stays null here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmMigraEvneVel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs a select against the DBF directory given by diretDBF and returns a new DataSet;
        /// every caller reads the result from Tables[0]. The connection is closed and disposed
        /// before returning, so the DataSet is fully detached.
        /// </summary>
        public static System.Data.DataSet getDSDbase(string sql, string diretDBF)
        {
            System.Data.DataSet _result = new System.Data.DataSet();
            System.Data.OleDb.OleDbConnection conn = global::Folha.classes.infoBD.getConDBASE(diretDBF);
            System.Data.OleDb.OleDbDataAdapter dsRet = new System.Data.OleDb.OleDbDataAdapter(sql, conn);
            // OleDbDataAdapter.Fill opens a closed connection by itself, so no explicit Open is
            // needed before this call.
            dsRet.Fill(_result);
            conn.Close();
            conn.Dispose();
            dsRet = null;

            return _result;
        }
        
        /// <summary>
        /// Executes a non-query statement against the DBF directory and returns true only when at
        /// least one row was affected. Zero affected rows, such as an update that matches nothing,
        /// yields false.
        /// </summary>
        public static bool alterBdDbase(string sql, string diretDBF)
        {
            bool _result = false;
            System.Data.OleDb.OleDbConnection conn = global::Folha.classes.infoBD.getConDBASE(diretDBF);
            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(sql, conn);
            // Unlike Fill, ExecuteNonQuery needs an open connection, so the connection returned by
            // getConDBASE must already be open at this point.
            _result = comm.ExecuteNonQuery() > 0;
            conn.Close();
            conn.Dispose();
            comm.Dispose();
            comm = null;

            return _result;
        }

        /// <summary>
        /// Builds the TipoEvento table from EVENTOS, one row per event with a non-blank
        /// description, using COD both as the old key and as the new code. Columns come from
        /// addCposObjTbl, so every name assigned below must exist as a field of TipoEvento.
        /// </summary>
        private System.Data.DataTable getTblTipEvto(Migracao objMigrac)
        {
            utils.inicParada("AGUARDE, ajustando os Tipos de Eventos...");
            DataTable _result = new DataTable();
            objMigrac.addCposObjTbl(new TipoEvento(), ref _result);

            DataRow regE;
            string SQL = "select * from EVENTOS";

            DataSet dsEvento = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);
            foreach (DataRow reg in dsEvento.Tables[0].Rows)
            {
                // Rows whose description is empty or only whitespace are dropped because of the
                // Trim.
                if (!reg["DESCRICAO"].ToString().Trim().Equals(""))
                {
                    regE = _result.NewRow();

                    regE["CHAVE_ANTER"] = reg["COD"].ToString();
                    regE["CODIG_TIPEV"] = reg["COD"].ToString();
                    regE["DESCR_TIPEV"] = reg["DESCRICAO"].ToString();
                    
                    // Only an exact "V" becomes an earning "V". Any other value, including empty,
                    // becomes a deduction "D".
                    if (reg["VE"].ToString().Equals("V"))
                        regE["TIPO_TIPEV"] = "V";
                    else
                        regE["TIPO_TIPEV"] = "D";

                    // The IN flag drives both APLIC_PREVI and APLIC_IPMA together: "S" gives "1"
                    // for both, and anything else gives "2". The comparison is case-sensitive, so
                    // "s" gives "2".
                    if (reg["IN"].ToString().Equals("S"))
                    {
                        regE["APLIC_PREVI"] = "1";
                        regE["APLIC_IPMA"] = "1";
                    }
                    else
                    {
                        regE["APLIC_PREVI"] = "2";
                        regE["APLIC_IPMA"] = "2";
                    }

                    // Same case-sensitive mapping for income tax: "S" gives "1", anything else
                    // gives "2".
                    if (reg["IR"].ToString().Equals("S"))
                        regE["APLIC_IRRF"] = "1";
                    else
                        regE["APLIC_IRRF"] = "2";
                    
                    _result.Rows.Add(regE);
                }
            }
            regE = null;
            dsEvento.Dispose();
            dsEvento = null;
            // Closes the wait indicator opened at the start of the method; each inicParada in this
            // form is paired with a finalParada.
            utils.finalParada();

            return _result;
        }
        
        /// <summary>
        /// Returns CODFUNC unchanged. It is the employee's CHAVE_ANTER in getTblServidor and the
        /// key used to find employees in getTblDepend and getTblServiVincu, so changing it changes
        /// every one of those sides together.
        /// </summary>
        private string getCODFUAjust(DataRow reg)
        {
            return reg["CODFUNC"].ToString();
        }

        /// <summary>
        /// Builds one Servidor row per ARQFUNC record of organ '00001', normalising documents and
        /// splitting composite fields. Bank data is looked up in BANCO, which is read from
        /// edtDirUltExerc rather than edtDirUltPgto.
        /// </summary>
        private System.Data.DataTable getTblServidor(Migracao objMigrac)
        {
            utils.inicParada("AGUARDE, ajustando os Servidores...");

            string SQL = "select * from ARQFUNC where ORGAOFUNC = '00001'";
            DataSet dsSServ = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);

            DataTable _result = new DataTable();
            objMigrac.addCposObjTbl(new Servidor(), ref _result);

            DataRow regServ, regBanco;
            DataSet dsBanco = frmMigraEvneVel.getDSDbase("select * from BANCO", edtDirUltExerc.Text);
            foreach (DataRow reg in dsSServ.Tables[0].Rows)
            {
                // When cancParada returns true the loop stops, but the rows added so far are still
                // returned and migrated by the caller.
                if (utils.cancParada(dsSServ.Tables[0].Rows.Count, true))
                {
                    break;
                }

                regServ = _result.NewRow();

                regServ["CHAVE_ANTER"] = getCODFUAjust(reg);
                regServ["NOMES_SERVI"] = reg["NOME"].ToString();

                // soNumero is applied to CPF, CEP, phone, PIS and account so only their digits are
                // stored.
                regServ["CPF_SERVI"] = Funcao.soNumero(reg["CPF"].ToString());
                regServ["DTNAS_SERVI"] = reg["D_NASC"].ToString();

                // Only "F" maps to "2"; every other value, including blank, maps to "1".
                if (reg["SEXO"].ToString().Equals("F"))
                    regServ["SEXO_SERVI"] = "2";
                else
                    regServ["SEXO_SERVI"] = "1";

                regServ["IDENT_SERVI"] = reg["RG"].ToString();
                // Issuer and state are always joined with "/", so two empty fields still store
                // "/".
                regServ["ORGAO_IDENT"] = reg["EMISSOR"].ToString() + "/" + reg["UFRG"].ToString();
                regServ["EXPED_IDENT"] = reg["EMISSAO"].ToString();
                
                regServ["LOGRA_SERVI"] = reg["END"].ToString();
                regServ["NRRES_SERVI"] = reg["NUMERO"].ToString();
                regServ["BAIRR_SERVI"] = reg["BAIRRO"].ToString();
                regServ["CIDAD_SERVI"] = reg["CIDADE"].ToString();
                regServ["ESTAD_SERVI"] = reg["UF"].ToString();
                regServ["CEP_SERVI"] = Funcao.soNumero(reg["CEP"].ToString());
                regServ["MAE_SERVI"] = reg["MAE"].ToString();
                regServ["PAI_SERVI"] = reg["PAI"].ToString();

                regServ["NACIO_SERVI"] = reg["NAC"].ToString();
                // A TE value longer than 11 characters is split from the right: the last 6
                // characters are zone (3) and section (3), and the rest is the number. For
                // "12345678001002" (14 chars) this gives number "12345678", zone "001" and section
                // "002".
                if (reg["TE"].ToString().Length > 11)
                {
                    regServ["NUMER_TITUL"] = reg["TE"].ToString().Remove(reg["TE"].ToString().Length - 6);
                    regServ["ZONA_TITUL"] = reg["TE"].ToString().Substring(reg["TE"].ToString().Length - 6, 3);
                    regServ["SECAO_TITUL"] = reg["TE"].ToString().Substring(reg["TE"].ToString().Length - 3);
                }
                else
                {
                    // A value of 11 characters or fewer is kept whole as the number, with zone and
                    // section blank.
                    regServ["NUMER_TITUL"] = reg["TE"].ToString();
                    regServ["SECAO_TITUL"] = "";
                    regServ["ZONA_TITUL"] = "";
                }
                // A CT value longer than 6 characters keeps its last 5 characters as the series
                // and the rest as the number, both trimmed. For "1234567 00123" this gives number
                // "1234567" and series "00123"; shorter values go whole into the number.
                if (reg["CT"].ToString().Length > 6)
                {
                    regServ["NUMER_CTPS"] = reg["CT"].ToString().Remove(reg["CT"].ToString().Length - 5).Trim();
                    regServ["SERIE_CTPS"] = reg["CT"].ToString().Substring(reg["CT"].ToString().Length - 5).Trim();
                }
                else
                {
                    regServ["NUMER_CTPS"] = reg["CT"].ToString();
                    regServ["SERIE_CTPS"] = "";
                }

                regServ["EMISS_CTPS"] = reg["CTEMISSAO"].ToString();
                regServ["DRT_CTPS"] = reg["CTUF"].ToString();

                regServ["CIDAD_NASCI"] = reg["NATU"].ToString();
                regServ["ESTAD_NASCI"] = reg["NASCUF"].ToString();
                regServ["FONE_SERVI"] = Funcao.soNumero(reg["FONE"].ToString());
                regServ["NUMER_CNH"] = reg["CARTHABILI"].ToString();
                regServ["VENCI_CNH"] = reg["CNHDATA"].ToString();

                regServ["RESER_SERVI"] = reg["RESERV"].ToString();
                regServ["PASEP_SERVI"] = Funcao.soNumero(reg["PIS"].ToString());
                
                // "C" gives "1" and "S" gives "2". Any other marital status leaves CIVIL_SERVI
                // unassigned, so it keeps the column default.
                if (reg["ESTCIVIL"].ToString().Equals("C"))
                    regServ["CIVIL_SERVI"] = "1";
                else
                    if(reg["ESTCIVIL"].ToString().Equals("S"))
                        regServ["CIVIL_SERVI"] = "2";
                
                regServ["RACOR_SERVI"] = reg["RACA"].ToString();
                regServ["GRINS_SERVI"] = reg["GRINST"].ToString();
                regServ["VINCU_SERVI"] = reg["VINCULO"].ToString();

                // The bank is matched by CODBANCO. When no BANCO row matches, bank, agency,
                // account and account type all stay unassigned, so the account number is migrated
                // only together with a known bank.
                regBanco = utils.getLinhaTBL(dsBanco.Tables[0], "CODBANCO", reg["CODBANCO"].ToString());
                if (regBanco != null)
                {
                    regServ["BANCO_SERVI"] = regBanco["NUMBANCO"].ToString();
                    regServ["AGENC_SERVI"] = regBanco["AGENCIA"].ToString();
                    regServ["CONTA_SERVI"] = Funcao.soNumero(reg["CONTA"].ToString());
                    // Every migrated account is typed "C".
                    regServ["TPCTA_SERVI"] = "C";
                }

                regServ["OBSER_SERVI"] = reg["OBSERVACAO"].ToString();
                regServ["SANGU_SERVI"] = reg["SANGUE"].ToString();

                _result.Rows.Add(regServ);
            }

            regServ = null;
            dsSServ.Dispose();
            dsBanco.Dispose();

            utils.finalParada();

            return _result;
        }
        
        /// <summary>
        /// Builds the budget units (UnidOrcam) in two passes: first every DEPTO row with its
        /// description, then department codes that employees of organ '00001' use but DEPTO lacks.
        /// Those extra codes get a synthetic description.
        /// </summary>
        private System.Data.DataTable getTblSecret(Migracao objMigrac)
        {
            utils.inicParada("AGUARDE, ajustando as U. Orçamentárias...");
            DataTable _result = new DataTable();
            DataSet dsSecr = frmMigraEvneVel.getDSDbase("select * from DEPTO", edtDirUltPgto.Text);

            objMigrac.addCposObjTbl(new UnidOrcam(), ref _result);
            
            DataRow reg;
            foreach (DataRow regS in dsSecr.Tables[0].Rows)
            {
                // Cancelling stops only this first pass; the second pass below still runs, with
                // its own wait indicator and its own cancel check.
                if (utils.cancParada(dsSecr.Tables[0].Rows.Count, true))
                {
                    break;
                }

                reg = _result.NewRow();

                reg["CODIG_SECRE"] = regS["DEPTO"].ToString();
                reg["DESCR_SECRE"] = regS["DESCRICAO"].ToString();

                _result.Rows.Add(reg);
            }

            dsSecr.Dispose();
            dsSecr = null;

            utils.finalParada();

            utils.inicParada("AGUARDE, ajustando as U. Orçamentárias...");
            // The not in subquery combined with group by returns each missing code once, so this
            // pass duplicates neither the first pass nor itself. Employees coded "007" with no
            // DEPTO row produce one unit "007" described "UN.ORC.007".
            dsSecr = frmMigraEvneVel.getDSDbase(
                "select DEPTO from ARQFUNC where ORGAOFUNC = '00001' and DEPTO not in (select DEPTO from DEPTO) group by DEPTO", edtDirUltPgto.Text);
            foreach (DataRow regS in dsSecr.Tables[0].Rows)
            {
                if (utils.cancParada(dsSecr.Tables[0].Rows.Count, true))
                {
                    break;
                }

                reg = _result.NewRow();

                reg["CODIG_SECRE"] = regS["DEPTO"].ToString();
                reg["DESCR_SECRE"] = "UN.ORC." + regS["DEPTO"].ToString();

                _result.Rows.Add(reg);
            }

            dsSecr.Dispose();
            dsSecr = null;
            reg = null;

            utils.finalParada();

            return _result;
        }
        
        /// <summary>
        /// Builds sections (Secao) in two passes: every LOCTRAB row, then section codes used in
        /// ARQFUNC for organ '00001' but absent from LOCTRAB. In the second pass the description is
        /// taken from the employee's own LOCTRAB text.
        /// </summary>
        private System.Data.DataTable getTblSecao(Migracao objMigrac)
        {
            utils.inicParada("AGUARDE, ajustando os Setores/Deptos...");
            DataTable _result = new DataTable();
            DataSet dsSet = frmMigraEvneVel.getDSDbase("select [LOCAL], [DESCRICAO] from LOCTRAB", edtDirUltPgto.Text);

            objMigrac.addCposObjTbl(new Secao(), ref _result);

            DataRow reg;
            string SQL;
            foreach (DataRow regS in dsSet.Tables[0].Rows)
            {
                if (utils.cancParada(dsSet.Tables[0].Rows.Count, true))
                {
                    break;
                }
                reg = _result.NewRow();

                reg["CODIG_SECAO"] = regS["LOCAL"].ToString();
                reg["DESCR_SECAO"] = regS["DESCRICAO"].ToString();
                _result.Rows.Add(reg);
            }
            reg = null;
            dsSet.Dispose();
            dsSet = null;
            utils.finalParada();

            utils.inicParada("AGUARDE, ajustando os Setores/Deptos...");
            // Grouping on both LOCAL and LOCTRAB gives one row per distinct code and description
            // pair, so one missing code written with two different texts yields two rows with the
            // same code.
            SQL = "select [ARQFUNC].[LOCAL], [ARQFUNC].[LOCTRAB] from ARQFUNC where [ARQFUNC].[ORGAOFUNC] = '00001' and [ARQFUNC].[LOCAL] not in (select [LOCTRAB].[LOCAL] from LOCTRAB) group by [ARQFUNC].[LOCAL], [ARQFUNC].[LOCTRAB]";
            dsSet = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);
            foreach (DataRow regS in dsSet.Tables[0].Rows)
            {
                if (utils.cancParada(dsSet.Tables[0].Rows.Count, true))
                {
                    break;
                }

                // Codes that do not parse to a positive integer, such as blank, zero or text, are
                // skipped because StrToIntDef falls back to 0.
                if (Funcoes.StrToIntDef(regS["LOCAL"].ToString(), 0) > 0)
                {
                    reg = _result.NewRow();

                    reg["CODIG_SECAO"] = regS["LOCAL"].ToString();
                    reg["DESCR_SECAO"] = regS["LOCTRAB"].ToString();
                    _result.Rows.Add(reg);
                }
            }
            reg = null;
            dsSet.Dispose();
            dsSet = null;
            utils.finalParada();

            return _result;

        }
        
        /// <summary>
        /// Builds positions (Cargo) in two passes: every CARGO row with vacancies, CBO and salary,
        /// then position codes used in ARQFUNC for organ '00001' but absent from CARGO. The second
        /// pass takes description and base salary from the employee record.
        /// </summary>
        private DataTable getTblCargo(Migracao objMigrac)
        {
            utils.inicParada("AGUARDE, ajustando os Cargos...");
            DataTable _result = new DataTable();
            DataSet dsCargo = frmMigraEvneVel.getDSDbase("select * from CARGO", edtDirUltPgto.Text);

            objMigrac.addCposObjTbl(new Cargo(), ref _result);
            
            DataRow reg;
            foreach (DataRow regC in dsCargo.Tables[0].Rows)
            {
                if (utils.cancParada(dsCargo.Tables[0].Rows.Count, true))
                {
                    break;
                }
                reg = _result.NewRow();

                reg["CODIG_CARGO"] = regC["CARGO"].ToString();
                reg["DESCR_CARGO"] = regC["DESCRICAO"].ToString();
                // Reads the description back from the new row, so it must come after DESCR_CARGO
                // is assigned on the line above.
                reg["CODIG_RPMCG"] = objMigrac.getCargVincNaMarra(reg["DESCR_CARGO"].ToString());
                reg["QTDES_CARGO"] = regC["VAGAS"].ToString();
                reg["CBO_CARGO"] = regC["CBO"].ToString();
                reg["VALOR_CARGO"] = regC["SALARIO"].ToString();

                _result.Rows.Add(reg);
            }

            reg = null;
            dsCargo.Dispose();
            dsCargo = null;
            utils.finalParada();

            
            utils.inicParada("AGUARDE, ajustando os Cargos...");
            // Grouping on CARGO, DESCARGO and SALBASE yields one row per distinct combination; a
            // missing code seen with two salaries produces two rows with the same code.
            dsCargo = frmMigraEvneVel.getDSDbase("select CARGO, DESCARGO, SALBASE from ARQFUNC where ORGAOFUNC = '00001' and CARGO not in (select CARGO from CARGO) group by CARGO, DESCARGO, SALBASE", edtDirUltPgto.Text);
            foreach (DataRow regC in dsCargo.Tables[0].Rows)
            {
                if (utils.cancParada(dsCargo.Tables[0].Rows.Count, true))
                {
                    break;
                }
                reg = _result.NewRow();

                reg["CODIG_CARGO"] = regC["CARGO"].ToString();
                reg["DESCR_CARGO"] = regC["DESCARGO"].ToString();
                reg["VALOR_CARGO"] = regC["SALBASE"].ToString();

                _result.Rows.Add(reg);
            }

            reg = null;
            dsCargo.Dispose();
            dsCargo = null;
            utils.finalParada();

            return _result;
        }

        /// <summary>
        /// Returns CODFUNC unchanged. It becomes the new link code (CODIG_VINCU) for links, leaves
        /// and financial rows, so all of those must use the same rule to stay aligned.
        /// </summary>
        private string getMatrAjust(DataRow reg)
        {
            return reg["CODFUNC"].ToString();
        }

        /// <summary>
        /// Returns 2 when VINCCONCUR equals "02" and 3 otherwise.
        /// </summary>
        private int getSitFuncSFX(DataRow regFunc)
        {
            int _result = 3;

            if (regFunc["VINCCONCUR"].Equals("02"))
                _result = 2;
            
            return _result;
            
        }
        
        /// <summary>
        /// Builds one ServiVincul row per ARQFUNC record of organ '00001'. Four extra columns carry
        /// the employee's name, CPF, PIS and employee key alongside the link fields.
        /// </summary>
        private DataTable getTblServiVincu(Migracao objMigrac)
        {
           
            utils.inicParada("AGUARDE, ajustando os Vínculos...");
            
            string SQL = "select * from ARQFUNC where ORGAOFUNC = '00001'";
            DataSet dsVincul = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);
            DataSet dsDepto = frmMigraEvneVel.getDSDbase("select * from DEPTO", edtDirUltPgto.Text);


            DataTable _result = new DataTable();
            objMigrac.addCposObjTbl(new ServiVincul(), ref _result);

            _result.Columns.Add("NOMES_SERVI");
            _result.Columns.Add("CPF_SERVI");
            _result.Columns.Add("PASEP_SERVI");
            _result.Columns.Add("CHAVE_ANTER_S");
            
            DataRow regVincul, regDepto;
            foreach (DataRow reg in dsVincul.Tables[0].Rows)
            {
                if (utils.cancParada(dsVincul.Tables[0].Rows.Count, true))
                {
                    break;
                }

                regVincul = _result.NewRow();

                // CODIG_VINCU and CHAVE_ANTER both come from CODFUNC. CHAVE_ANTER_S uses
                // getCODFUAjust so it equals the CHAVE_ANTER written for the employee in
                // getTblServidor.
                regVincul["CODIG_VINCU"] = getMatrAjust(reg);
                regVincul["CHAVE_ANTER"] = reg["CODFUNC"].ToString();
                regVincul["CHAVE_ANTER_S"] = getCODFUAjust(reg);
                regDepto = utils.getLinhaTBL(dsDepto.Tables[0], "DEPTO", reg["DEPTO"].ToString());
             
                // Defaults to "3". When the employee's department exists in DEPTO, the value is
                // replaced by what getSitFuncNaMarr returns for that department's description.
                regVincul["CODIG_SETOR"] = "3";
                if (regDepto != null)
                    regVincul["CODIG_SETOR"] = frmMigraFolli.getSitFuncNaMarr(regDepto["DESCRICAO"].ToString()).ToString();

                // The raw DEPTO code is stored as the employer code, matching CODIG_SECRE as
                // written by getTblSecret.
                regVincul["CODIG_EMPRE"] = reg["DEPTO"].ToString();

                // LOCAL and CARGO are stored raw, matching the codes written by getTblSecao and
                // getTblCargo.
                regVincul["SECAO_SERVI"] = reg["LOCAL"].ToString();
                regVincul["CODIG_CARGO"] = reg["CARGO"].ToString();
                
                regVincul["DTADM_SERVI"] = reg["D_ADM"].ToString();
                regVincul["DTDEM_SERVI"] = reg["D_RECISAO"].ToString();

                regVincul["NOMES_SERVI"] = reg["NOME"].ToString();

                regVincul["CPF_SERVI"] = Funcao.soNumero(reg["CPF"].ToString());
                regVincul["PASEP_SERVI"] = Funcao.soNumero(reg["PIS"].ToString());
                
                regVincul["FINAL_CONTR"] = reg["VENCTOCON"].ToString();
                
                _result.Rows.Add(regVincul);
            }

            regVincul = null;
            dsVincul.Dispose();
            dsVincul = null;
            dsDepto.Dispose();
            dsDepto = null;
            utils.finalParada();

            return _result;
        }

        /// <summary>
        /// Builds dependents from DEPEND joined to their ARQFUNC holder. Each dependent is attached
        /// to an employee found in the new database, so this must run after migrCadastro, as
        /// btnOk_Click does.
        /// </summary>
        private System.Data.DataTable getTblDepend(Migracao objMigrac)
        {
            System.Data.DataTable _result = null;
            
            utils.inicParada("AGUARDE, ajustando os Dependentes...");
            _result = new DataTable();
            objMigrac.addCposObjTbl(new Dependente(), ref _result);

            DataRow reg;
            string SQL = "select [DEPEND].[ORGAOFUNC], [DEPEND].[CODFUNC], [DEPEND].[NOME], [DEPEND].[D_NASC], [DEPEND].[TIPO], [ARQFUNC].[CPF], [ARQFUNC].[PIS], [ARQFUNC].[NOME] as [RESPO] from DEPEND inner join ARQFUNC on [DEPEND].[CODFUNC] = [ARQFUNC].[CODFUNC] and [DEPEND].[ORGAOFUNC] = [ARQFUNC].[ORGAOFUNC] where [DEPEND].[ORGAOFUNC] = '00001'";
            System.Data.DataSet dsSDepend = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);
            Servidor servi;
            Dependente depen = new Dependente();
            object valBuscSrv;
            foreach (DataRow regD in dsSDepend.Tables[0].Rows)
            {
                if (utils.cancParada(dsSDepend.Tables[0].Rows.Count, true))
                {
                    break;
                }

                servi = new Servidor();
                // The employee is looked up by old key first, then by the holder's CPF, then by
                // the holder's PIS; each later lookup runs only while chavNula still reports no
                // key.
                servi = servi.getServByChavAnt(getCODFUAjust(regD));

                if (Funcao.chavNula(servi))
                {
                    valBuscSrv = regD["CPF"].ToString();

                    servi = new Servidor();
                    servi = servi.getServidor(valBuscSrv);
                }
                if (Funcao.chavNula(servi))
                {
                    servi = new Servidor();
                    servi = servi.getServByPsp(regD["PIS"].ToString());
                }
                
                // Dependents whose holder is not found by any of the three lookups are dropped
                // without a message.
                if (!Funcao.chavNula(servi))
                {
                    reg = _result.NewRow();

                    // Dependent names are stored in upper case.
                    reg["NOMES_DEPEN"] = regD["NOME"].ToString().ToUpper();
                    reg["CODIG_SERVI"] = servi.Chave.Value.ToString();
                    reg["NASCI_DEPEN"] = regD["D_NASC"].ToString();

                    // TIPO "F" maps to kinship "1"; every other type maps to "3".
                    if(regD["TIPO"].ToString().Equals("F"))
                        reg["PAREN_DEPEN"] = "1";
                    else
                        reg["PAREN_DEPEN"] = "3";

                    _result.Rows.Add(reg);
                }
                servi = null;
            }
            reg = null;
            depen = null;
            dsSDepend.Dispose();
            utils.finalParada();

            return _result;
        }

        /// <summary>
        /// Ensures institution "1" exists, creating it from the first CONFIG row and a municipality
        /// chosen by the user when it is missing. It then builds the cadastral tables, migrates
        /// them, and migrates dependents afterwards.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Instituicao objInstit = new Instituicao();
            objInstit.Chave.Value = "1";

            // When setVlrObjChave returns false for key "1", the institution is created from
            // CONFIG in edtDirUltExerc.
            if (!objInstit.setVlrObjChave())
            {
                MessageBox.Show("Clique em ok para selecionar o município!!!");
                Municipio objMunic = new Municipio();
                objMunic.Consultar("");
                // When the user leaves the municipality key null, nothing is inserted.
                if (!Funcao.chavNula(objMunic))
                {
                    DataSet dsConfig = frmMigraEvneVel.getDSDbase("select * from CONFIG order by ORGAO", edtDirUltExerc.Text);

                    // Only the first CONFIG row in ORGAO order is used. An empty CONFIG table
                    // inserts nothing.
                    if (dsConfig.Tables[0].Rows.Count > 0)
                    {
                        DataRow regConfig = dsConfig.Tables[0].Rows[0];

                        objInstit = new Instituicao();
                        objInstit.Chave.Value = "1";
                        objInstit.Nome.Value = regConfig["RAZAO"].ToString();
                        objInstit.Cnpj.Value = Funcao.soNumero(regConfig["CNPJ"].ToString());
                        
                        objInstit.End_rua.Value = regConfig["SFEND"].ToString();
                        objInstit.End_bairro.Value = regConfig["SFBAIRRO"].ToString();
                        objInstit.End_estado.Value = regConfig["SFUF"].ToString();
                        objInstit.End_cep.Value = Funcao.soNumero(regConfig["SFCEP"].ToString());
                        objInstit.Telefone.Value = Funcao.soNumero(regConfig["SFFONE"].ToString());
                        objInstit.CodMunic.Value = objMunic.Chave.Value.ToString();

                        objInstit.Cnae.Value = regConfig["CNAE"].ToString();
                        // FPAS is fixed at "582" rather than read from CONFIG.
                        objInstit.Fpas.Value = "582";
                        objInstit.OrgaoTCM.Value = regConfig["CODORGAO"].ToString();

                        objInstit.inserir();
                    }
                }
                objMunic = null;
            }

            // The migration stops when chavNula reports the institution key as null.
            if (Funcao.chavNula(objInstit))
                return;

            objInstit = null;
            Migracao objMigrac = new Migracao();
            objMigrac.ComMsgErro = !chBxSemMsg.Checked;
            // The tables are filled in this order and all handed over before migrCadastro(true)
            // runs. Dependents come after migrCadastro because getTblDepend searches the new
            // database for their holders.
            objMigrac.TblTpEvto = getTblTipEvto(objMigrac);
            objMigrac.TblServidor = getTblServidor(objMigrac);
            objMigrac.TblUnOrc = getTblSecret(objMigrac);
            objMigrac.TblSecao = getTblSecao(objMigrac);
            objMigrac.TblCargo = getTblCargo(objMigrac);
            objMigrac.TblServVinc = getTblServiVincu(objMigrac);
            objMigrac.migrCadastro(true);
            
            objMigrac.TblDepend = getTblDepend(objMigrac);
            objMigrac.migraDepend();

            // A non-null TblRetSVRept after the migration means duplicate registrations were
            // found; they are shown in a report and the table is disposed.
            if (objMigrac.TblRetSVRept != null)
            {
                Funcao.msgErroSimpl("Teve matrícula repetida na migração. Clique em Ok e visualize!!!");
                frmCargo.exbRelFunc(objMigrac.TblRetSVRept, "Matrículas repetidas");
                objMigrac.TblRetSVRept.Dispose();
            }
            objMigrac = null;

            // btnMigAfast_Click disables btnOk during its run, and this handler re-enables it too.
            btnOk.Enabled = true;

        }
            
        /// <summary>
        /// Accumulates one summary row per month, link and event. A repeated combination adds its
        /// value to the existing row; otherwise a new row is created with payroll header, placement
        /// and sector data.
        /// </summary>
        private void addEvtoResum(ref DataTable tblResumao, string CodEvto, string TpEvt, double QtdeEvt, double VlrEvt, string TitulFol, string TipFol, string SubTipFol, string Compet, string EhCompl, string matric, DataRow regLotMes, DataRow regTodLotac)
        {
            // The filter matches the digits of Compet, the link code and the event code. Two FOLHA
            // rows for the same link with event 10 in "03/2010", valued 100 and 50, end as one row
            // with VALOR_EVENT 150.
            DataRow[] evtos = tblResumao.Select("MES_FOLHA = '" + Funcao.soNumero(Compet) + "' and CODIG_VINCU = '" + matric + "' and CODIG_EVENT = '" + CodEvto + "'");
            DataRow regNovEvt;
            // Only VALOR_EVENT grows on a repeat; QUANT_EVENT and the other columns keep the
            // values from the first row.
            if (evtos.Length > 0)
                evtos[0]["VALOR_EVENT"] = Funcoes.StrToCurrDef(evtos[0]["VALOR_EVENT"].ToString(), 0) + VlrEvt;
            else
            {
                regNovEvt = tblResumao.NewRow();
                regNovEvt["TITUL_FOLHA"] = TitulFol;
                regNovEvt["TIPO_FOLHA"] = TipFol;
                regNovEvt["SUBTP_FOLHA"] = SubTipFol;
                regNovEvt["COMPL_FOLHA"] = EhCompl;

                regNovEvt["MES_FOLHA"] = Funcao.soNumero(Compet);

                regNovEvt["CODIG_VINCU"] = matric;

                // Department, position and section come from the employee's ARQFUNC row for that
                // month, converted to int with 0 for unparsable text. A null row leaves them
                // unassigned, and SECAO_SERVI is set only when the LOCAL column exists.
                if (regLotMes != null)
                {
                    regNovEvt["EMPRE_SERVI"] = Funcoes.StrToIntDef(regLotMes["DEPTO"].ToString(), 0); 
                    if (Funcoes.columExist(regLotMes, "LOCAL"))
                        regNovEvt["SECAO_SERVI"] = Funcoes.StrToIntDef(regLotMes["LOCAL"].ToString(), 0);
                    regNovEvt["FUNCA_SERVI"] = Funcoes.StrToIntDef(regLotMes["CARGO"].ToString(), 0);
                }

                // The sector defaults to "3" and is replaced by getSitFuncNaMarr of the department
                // description when a department row was found.
                regNovEvt["SETOR_SERVI"] = "3";
                if (regTodLotac != null)
                    regNovEvt["SETOR_SERVI"] = frmMigraFolli.getSitFuncNaMarr(regTodLotac["DESCRICAO"].ToString()).ToString();
                
                regNovEvt["CODIG_EVENT"] = CodEvto.ToString();
                regNovEvt["TIPO_EVENT"] = TpEvt;
                regNovEvt["QUANT_EVENT"] = QtdeEvt.ToString();
                regNovEvt["VALOR_EVENT"] = VlrEvt.ToString();

                tblResumao.Rows.Add(regNovEvt);
            }
        }
        
        /// <summary>
        /// Summarises one exercise directory. Each subdirectory whose name digits give a month from
        /// 1 to 13 is read as FOLHA&lt;month&gt; joined to ARQFUNC, and every row with a positive
        /// event code goes to addEvtoResum. With objMig, each month is migrated and the table
        /// reset; with null, the whole year accumulates and is returned. Cancelling returns null.
        /// </summary>
        private System.Data.DataTable getTblResumao(string dirExerc, int Exerc, global::Folha.classes.Migracao objMig, int apenMes)
        {
            lblStatus.Text = "Pasta: " + dirExerc; 
            Application.DoEvents();
            DataTable _result = new DataTable();
            global::Folha.classes.Migracao.addColTblResumao(ref _result);

            string TipFol = "1";
            string SubTipFol = "1";
            string Compet, CompetExerc, TituFol, EhCompl;
            bool cancProc = false;
            bool ignMes = false;

            DirectoryInfo dir = new DirectoryInfo(dirExerc);
            DirectoryInfo[] dirfiles = dir.GetDirectories();
             
            DataSet dsFol = null;
            DataSet dsDepto = null;
            DataSet dsLot = null;
            // Despite its name this holds the TIPO_EVENTO list of the new database, used to find
            // an event's type by code.
            DataSet dsTodosLotNum = global::Folha.classes.infoBD.ObjConexao.getDataSet("select * from TIPO_EVENTO", ref global::Folha.classes.infoBD.Conn);

            DataRow regLot, regLotDTComputado; 

            // Links of the new database, used to turn CODFUNC into a link code and to supply
            // replacement department, position and section codes.
            DataSet dsVinculos = global::Folha.classes.infoBD.ObjConexao.getDataSet(
                "select SV.CODIG_VINCU, SV.CHAVE_ANTER, SV.CODIG_EMPRE, SECAO_SERVI, FUNCA_SERVI from SERVI_VINCU SV", ref global::Folha.classes.infoBD.Conn);
            // Codes of budget units, positions and sections that exist in the new database,
            // checked before a DBF code is trusted.
            DataSet dsSecret = global::Folha.classes.infoBD.ObjConexao.getDataSet(
                "select SEC.CODIG_SECRE from SECRETARIA SEC", ref global::Folha.classes.infoBD.Conn);
            DataSet dsCargAtu = global::Folha.classes.infoBD.ObjConexao.getDataSet(
                "select CG.CODIG_CARGO from CARGO CG", ref global::Folha.classes.infoBD.Conn);
            DataSet dsSecao = global::Folha.classes.infoBD.ObjConexao.getDataSet(
                "select SC.CODIG_SECAO from SECAO SC", ref global::Folha.classes.infoBD.Conn);
            
            double vlrCalc, refCalc;
            int CodEvto;
            string TipEvto = "D";
            string matric;

            DataRow regEvt, regVinc, regCarg, regSecre, regSecao;

            foreach (DirectoryInfo dirComp in dirfiles)
            {
                ignMes = false;
                if (cancProc)
                {
                    break;
                }
                // Compet keeps only the digits of the folder name, so "MES03" gives "03" and
                // "MES11" gives "11".
                Compet = Funcao.soNumero(dirComp.Name);

                // With a month requested, every other month is skipped. The comparison is numeric,
                // so "03" matches 3.
                if (apenMes > 0)
                    ignMes = Funcoes.StrToIntDef(Compet,0) != apenMes;
                    
                
                // Folders whose digits are not 1 to 13, such as a year-named folder or one without
                // digits, are ignored; 13 is treated as the 13th-salary payroll below.
                if (Funcoes.StrToIntDef(Compet, 0) > 0 && Funcoes.StrToIntDef(Compet, 0) <= 13)
                if (!ignMes)
                {
                    // The join below needs ARQFUNC in the month folder, so the exercise-level copy
                    // is placed there when missing, followed by a 5 second pause. File.Copy throws
                    // if the exercise folder has no ARQFUNC either.
                    if (!File.Exists(dirComp.FullName + "\\ARQFUNC.dbf"))
                    {
                        utils.inicParada("Copiando o arquivo: ARQFUNC.dbf");
                        File.Copy(dirExerc + "\\ARQFUNC.dbf", dirComp.FullName + "\\ARQFUNC.dbf");
                        Thread.Sleep(5000);
                        utils.finalParada();
                    }
                    // DEPTO is copied only when the exercise folder has one; otherwise the month
                    // runs without department descriptions.
                    if (!File.Exists(dirComp.FullName + "\\DEPTO.dbf"))
                    {
                        if (File.Exists(dirExerc + "\\DEPTO.dbf"))
                        {
                            utils.inicParada("Copiando o arquivo: DEPTO.dbf");
                            File.Copy(dirExerc + "\\DEPTO.dbf", dirComp.FullName + "\\DEPTO.dbf");
                            Thread.Sleep(5000);
                            utils.finalParada();
                        }
                    }

                    utils.inicParada("Aguarde, ajustando o financeiro...");
                    
                    lblStatus.Text = "Resumindo o diretório: " + dirComp.Name + " Ano: " + Exerc.ToString();
                    Application.DoEvents();

                    // The table name is built from the month, e.g. FOLHA03. S.S is the employee
                    // status tested for rescission, and S.DEPTO feeds the sector lookup.
                    string SQL = "select F.*, S.S, S.DEPTO from FOLHA" + Compet + " F inner join ARQFUNC S on F.CODFUNC = S.CODFUNC and F.ORGAOFUNC = S.ORGAOFUNC where F.ORGAOFUNC = '00001'";

                    dsFol = frmMigraEvneVel.getDSDbase(SQL, dirComp.FullName);
                    frmExibFuncFil.ajustTblTempor(dsFol.Tables[0], dsVinculos, "CODFUNC", "CHAVE_ANTER");

                    // Some ARQFUNC files have no LOCAL column, so the query is retried without it;
                    // later code therefore checks columExist before reading LOCAL.
                    try
                    {
                        dsLot = frmMigraEvneVel.getDSDbase("select [ARQFUNC].[ORGAOFUNC], [ARQFUNC].[CODFUNC], [ARQFUNC].[DEPTO], [ARQFUNC].[CARGO], [ARQFUNC].[LOCAL] from ARQFUNC where [ARQFUNC].[ORGAOFUNC] = '00001'", dirComp.FullName);
                    }
                    catch
                    {
                        dsLot = frmMigraEvneVel.getDSDbase("select [ARQFUNC].[ORGAOFUNC], [ARQFUNC].[CODFUNC], [ARQFUNC].[DEPTO], [ARQFUNC].[CARGO] from ARQFUNC where [ARQFUNC].[ORGAOFUNC] = '00001'", dirComp.FullName);
                    }
                    
                    if (File.Exists(dirComp.FullName + "\\DEPTO.dbf"))
                        dsDepto = frmMigraEvneVel.getDSDbase("select * from DEPTO", dirComp.FullName);
                    else
                        dsDepto = null;

                    foreach (DataRow regFolha in dsFol.Tables[0].Rows)
                    {
                        if (utils.cancParada(dsFol.Tables[0].Rows.Count, true))
                        {
                            cancProc = true;
                            break;
                        }

                        // A non-zero VENC makes the row an earning "V" with that value; otherwise
                        // DESC is used as a deduction "D". With VENC 0 and DESC 85.5 the row
                        // becomes "D" 85.5, though a known event's type replaces this below.
                        TipEvto = "V";
                        vlrCalc = Funcoes.StrToCurrDef(regFolha["VENC"].ToString(), 0);
                        refCalc = Funcoes.StrToCurrDef(regFolha["REF"].ToString(), 0);

                        if (vlrCalc == 0)
                        {
                            vlrCalc = Funcoes.StrToCurrDef(regFolha["DESC"].ToString(), 0);
                            TipEvto = "D";
                        }

                        // The link is tried first by CODFUNC as link code, then by CHAVE_ANTER; in
                        // the second case the found link's code is used. When neither matches, the
                        // raw CODFUNC is kept.
                        matric = getMatrAjust(regFolha);
                        regVinc = utils.getLinhaTBL(dsVinculos.Tables[0], "CODIG_VINCU", matric);
                        if (regVinc == null)
                        {
                            regVinc = utils.getLinhaTBL(dsVinculos.Tables[0], "CHAVE_ANTER", regFolha["CODFUNC"].ToString());
                            if (regVinc != null)
                                matric = regVinc["CODIG_VINCU"].ToString();
                        }

                        // Defaults are reset for every row. Month 13 gives type "3", and status
                        // "D" gives rescission type "5", which overrides the 13th type because it
                        // is checked second.
                        TipFol = "1";
                        SubTipFol = "1";
                        EhCompl = "2";
                        TituFol = "FOLHA NORMAL MES: ";
                        if (Compet.Equals("13"))
                        {
                            TituFol = "FOLHA 13 SALARIO MES: ";
                            TipFol = "3";
                        }
                        
                        if (regFolha["S"].ToString().Equals("D"))
                        {
                            TituFol = "RESCISAO MES: ";
                            TipFol = "5";
                        }

                        // For month "03" of 2010 the title becomes "FOLHA NORMAL MES:  03/2010
                        // (Imp. arq. DBF)", with two spaces because the base text ends in a space
                        // and another is added.
                        CompetExerc = Compet + "/" + Exerc.ToString();
                        TituFol += " " + CompetExerc + " (Imp. arq. DBF)";

                        // Placement is matched on organ and CODFUNC, falling back to CODFUNC
                        // alone.
                        regLot = utils.getLinhaTBL(dsLot.Tables[0], "ORGAOFUNC", "CODFUNC", regFolha["ORGAOFUNC"].ToString(), regFolha["CODFUNC"].ToString());
                        if (regLot == null)
                            regLot = utils.getLinhaTBL(dsLot.Tables[0], "CODFUNC", regFolha["CODFUNC"].ToString());
                                                                        
                        // Codes are compared as integers, so "007" matches "7". A department,
                        // position or section that does not exist in the new database is replaced
                        // in the cached ARQFUNC row by the link's current value, when the link
                        // exists. Later rows of the same employee see the replaced value.
                        regSecre = utils.getLinhaTBL(dsSecret.Tables[0], "CODIG_SECRE", Funcoes.StrToIntDef(regLot["DEPTO"].ToString(), 0).ToString());
                        if (regSecre == null && regVinc != null)
                            regLot["DEPTO"] = regVinc["CODIG_EMPRE"].ToString();

                        regCarg = utils.getLinhaTBL(dsCargAtu.Tables[0], "CODIG_CARGO", Funcoes.StrToIntDef(regLot["CARGO"].ToString(), 0).ToString());
                        if (regCarg == null && regVinc != null)
                            regLot["CARGO"] = regVinc["FUNCA_SERVI"].ToString();

                        if (Funcoes.columExist(regLot, "LOCAL"))
                        {
                            regSecao = utils.getLinhaTBL(dsSecao.Tables[0], "CODIG_SECAO", Funcoes.StrToIntDef(regLot["LOCAL"].ToString(), 0).ToString());
                            if (regSecao == null && regVinc != null)
                                regLot["LOCAL"] = regVinc["SECAO_SERVI"].ToString();
                        }

                        // Non-numeric event codes become 0, and rows with code 0 are not
                        // summarised.
                        CodEvto = Funcoes.StrToIntDef(regFolha["COD"].ToString(), 0);

                        regEvt = utils.getLinhaTBL(dsTodosLotNum.Tables[0], "CODIG_TIPEV", CodEvto.ToString());
                        // An event code absent from TIPO_EVENTO is created on the fly, named after
                        // the DBF description plus " (NAO_ADD)" and typed from VENC/DESC, before
                        // its values are summarised.
                        if (regEvt == null && CodEvto > 0)
                        {
                            SYRELINClassBD objNovEvt = new TipoEvento();

                            ((TipoEvento)objNovEvt).Chave.Value = CodEvto.ToString();
                            ((TipoEvento)objNovEvt).Nome.Value = regFolha["DESCRICAO"].ToString() + " (NAO_ADD)";
                            ((TipoEvento)objNovEvt).Tipo.Value = TipEvto;
                            Migracao.ajustTpEvt(ref objNovEvt);
                            objNovEvt.ExecBco.ComMsgErro = !chBxSemMsg.Checked;
                            frmAjustEvtoMigr.getNewEvtDirect((TipoEvento)objNovEvt);

                            objNovEvt = null;
                        }
                        else
                        {
                            // For a known event, the type stored in the new database overrides the
                            // V/D guess taken from VENC/DESC; the value itself is unchanged.
                            if (regEvt != null)
                                TipEvto = regEvt["TIPO_TIPEV"].ToString();
                        }
                        
                        if (CodEvto > 0)
                        {
                            // The joined DEPTO column can appear under any of these three names,
                            // so each is tried in turn. When none exists, or the month has no
                            // DEPTO file, the sector stays at its default.
                            if (dsDepto != null)
                            {
                                if (Funcoes.columExist(regFolha, "DEPTO"))
                                    regLotDTComputado = utils.getLinhaTBL(dsDepto.Tables[0], "DEPTO", regFolha["DEPTO"].ToString());
                                else if (Funcoes.columExist(regFolha, "F.DEPTO"))
                                    regLotDTComputado = utils.getLinhaTBL(dsDepto.Tables[0], "DEPTO", regFolha["F.DEPTO"].ToString());
                                else if (Funcoes.columExist(regFolha, "S.DEPTO"))
                                    regLotDTComputado = utils.getLinhaTBL(dsDepto.Tables[0], "DEPTO", regFolha["S.DEPTO"].ToString());
                                else
                                    regLotDTComputado = null;
                            }
                            else
                                regLotDTComputado = null;

                            // Quantity comes from REF and value from VENC or DESC; regLot supplies
                            // placement and regLotDTComputado the sector.
                            addEvtoResum(ref _result, CodEvto.ToString(), TipEvto, refCalc, vlrCalc, TituFol, TipFol, SubTipFol, CompetExerc, EhCompl, matric, regLot, regLotDTComputado);
                        }
                            
                        regLotDTComputado = null;
                    }

                    if (dsFol != null)
                    {
                        dsFol.Dispose();
                        dsFol = null;
                    }
                    if (dsLot != null)
                    {
                        dsLot.Dispose();
                        dsLot = null;
                    }
                    if (dsDepto != null)
                    {
                        dsDepto.Dispose();
                        dsDepto = null;
                    }
                    // In per-month mode the month's summary is migrated immediately and replaced
                    // by an empty table with the same columns, so the next month starts clean.
                    // Without objMig, rows keep accumulating across months.
                    if (objMig != null)
                    {
                        utils.finalParada();
                        lblStatus.Text = "migrando o mês: " + Compet + "/" + Exerc.ToString() + "...";
                        objMig.TblFinanc = _result;
                        objMig.migrFinanc();

                        _result.Dispose();
                        _result = null;
                        _result = new DataTable();
                        global::Folha.classes.Migracao.addColTblResumao(ref _result);
                    }
                    else
                        utils.finalParada();

                    // The shared connection to the new database is closed after each month when it
                    // is open.
                    if (global::Folha.classes.infoBD.Conn.State == ConnectionState.Open)
                        global::Folha.classes.infoBD.Conn.Close();

                    GC.Collect();
                }
            }//foreact - por mes

            dsTodosLotNum.Dispose();
            dsVinculos.Dispose();
            dsSecret.Dispose();
            dsCargAtu.Dispose();
            dsSecao.Dispose();
            
            dirfiles = null;
            dir = null;
            
            // On cancel the partial table is discarded and null is returned. In per-month mode the
            // months before the cancel have already been migrated.
            if (cancProc)
            {
                _result.Dispose();
                _result = null;
            }

            return _result;
        }

        /// <summary>
        /// Returns the full path of the first subdirectory whose name digits equal the year, so
        /// "fpacao2014" matches "2014", or "" when none matches. The first match in GetDirectories
        /// order wins.
        /// </summary>
        private string getDirByExerc(string dirComExerc, string exercicio)
        {
            string _result = "";

            DirectoryInfo dir = new DirectoryInfo(dirComExerc);
            DirectoryInfo[] dirfiles = dir.GetDirectories();
            foreach (DirectoryInfo dirEx in dirfiles)
                if (Funcao.soNumero(dirEx.Name).Equals(exercicio))
                {
                    _result = dirEx.FullName;
                    break;
                }

            dir = null;
            dirfiles = null;

            return _result;
        }

        /// <summary>
        /// Asks for the first year, last year, root directory and an optional single month; any
        /// empty answer aborts. Years run from last to first. "Yes" migrates month by month inside
        /// getTblResumao; "No" summarises a whole year and calls migrFinanc once. Years that leave
        /// unsaved rows are exported and counted.
        /// </summary>
        private void btnMigrFinanc_Click(object sender, EventArgs e)
        {
            string AnoBase = "1998";
            string exercFinal = System.DateTime.Now.Year.ToString();
            string dirExercs = @"D:\Usuario\PMEvneVel\Saude";
            string apenMes = "0";
            int qtd = 0;

            AnoBase = utils.inputQuery("Informe o exercício inicial da migração", AnoBase, false);
            if (AnoBase.Trim().Equals(""))
                return;
            exercFinal = utils.inputQuery("Informe o exercício final da migração", exercFinal, false);
            if (exercFinal.Trim().Equals(""))
                return;
            dirExercs = utils.inputQuery("Informe o diretório que contém os exercícios:", dirExercs, false);
            if (dirExercs.Trim().Equals(""))
                return;
            apenMes = utils.inputQuery("Migrar apenas o mês (deixar \"0\" se quizer todos do exercício):", apenMes, false);
            if (apenMes.Trim().Equals(""))
                return;
            btnMigrFinanc.Enabled = false;
            if(MessageBox.Show("Migrar mês a mês? Clicando em não será feito quando fechar o exercício(recomendado para bases pequenas).", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Years are processed in descending order: with 2012 to 2014 the order is 2014,
                // 2013, 2012. Years without a matching folder are skipped.
                for (int ano = Funcoes.StrToInt(exercFinal); ano >= Funcoes.StrToInt(AnoBase); ano--)
                {
                    string dirExerc = getDirByExerc(dirExercs, ano.ToString());
                    if (!dirExerc.Equals(""))
                    {
                        global::Folha.classes.Migracao objMigrac = new Migracao();
                        objMigrac.ComMsgErro = !chBxSemMsg.Checked;
                        // In this mode migrFinanc already ran inside getTblResumao for every
                        // month, so only TblRFNaoGrav is checked here.
                        objMigrac.TblFinanc = getTblResumao(dirExerc, ano, objMigrac, Funcoes.StrToInt(apenMes));
                        
                        if (objMigrac.TblRFNaoGrav != null)
                        {
                            qtd++;
                            // Unsaved rows go to RFNaoGravado<year>.xls inside that year's folder.
                            ModelPers.getExcelTbl(objMigrac.TblRFNaoGrav, dirExerc + "\\RFNaoGravado" + ano.ToString()+".xls", true, "", true, null);
                            objMigrac.TblRFNaoGrav.Dispose();
                        }
                        objMigrac = null;
                    }
                }
            }
            else
            {
                for (int ano = Funcoes.StrToInt(exercFinal); ano >= Funcoes.StrToInt(AnoBase); ano--)
                {
                    string dirExerc = getDirByExerc(dirExercs, ano.ToString());
                    if (!dirExerc.Equals(""))
                    {
                        global::Folha.classes.Migracao objMigrac = new Migracao();
                        objMigrac.ComMsgErro = !chBxSemMsg.Checked;
                        objMigrac.TblFinanc = getTblResumao(dirExerc, ano, null, Funcoes.StrToInt(apenMes));

                        lblStatus.Text = "Migrando o exercício: " + ano.ToString();
                        Application.DoEvents();
                        objMigrac.migrFinanc();
                        if (objMigrac.TblRFNaoGrav != null)
                        {
                            qtd++;
                            ModelPers.getExcelTbl(objMigrac.TblRFNaoGrav, dirExerc + "\\RFNaoGravado" + ano.ToString() + ".xls", true, "", true, null);
                            objMigrac.TblRFNaoGrav.Dispose();
                        }

                        objMigrac = null;
                    }
                }
            }
            btnMigrFinanc.Enabled = true;
            // qtd counts years that had unsaved rows, not the number of rows.
            if(qtd > 0)
                Funcao.msgErroSimpl("Processo encerrou com: "+qtd.ToString()+" erro(s) em: "+ DateTime.Now.ToString());
            else
                MessageBox.Show("Processo finalizado sem erro em: " + DateTime.Now.ToString());
            lblStatus.Text = "Processo finalizado às: " + DateTime.Now.ToString();
        }

        /// <summary>
        /// Builds leaves from ARQFUNC records of organ '00001' whose CAUSA is in the listed set.
        /// getTpAfastByCodSfp maps the cause to a leave type, and causes that map to 0 or less are
        /// skipped.
        /// </summary>
        private System.Data.DataTable getTblAfast(Migracao objMigrac)
        {
            utils.inicParada("AGUARDE, ajustando os Afastamentos...");
            DataTable _result = new DataTable();
            objMigrac.addCposObjTbl(new Afastamento(), ref _result);
                        
            DataRow reg;
            
            string SQL = "select S.CAUSA, S.CODFUNC, S.D_AFAST, S.D_RETOR from ARQFUNC S where S.ORGAOFUNC = '00001' and CAUSA in ('N2', 'O1','O2','O3','P1','P2','P3','Q1','Q2','Q3','Q4','Q5','Q6', 'R', 'W', 'X', 'Y')";
            DataSet dsSAfast = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);
            int tpAfastSFP = 0;
            foreach (DataRow regA in dsSAfast.Tables[0].Rows)
            {
                if (utils.cancParada(dsSAfast.Tables[0].Rows.Count, true))
                {
                    break;
                }
                tpAfastSFP = Migracao.getTpAfastByCodSfp(regA["CAUSA"].ToString());

                if (tpAfastSFP > 0)
                {
                    reg = _result.NewRow();

                    // The link code uses getMatrAjust, the same rule as getTblServiVincu, so
                    // leaves attach to the migrated links.
                    reg["CODIG_VINCU"] = getMatrAjust(regA);
                    reg["INICI_MATER"] = regA["D_AFAST"].ToString();
                    reg["FINAL_MATER"] = regA["D_RETOR"].ToString();
                    reg["TIPOS_AFAST"] = tpAfastSFP.ToString();
                    reg["OBSER_AFAST"] = "(IMP. ARQ DBF)";
                    
                    _result.Rows.Add(reg);
                }
            }

            reg = null;
            dsSAfast.Dispose();
            dsSAfast = null;
            utils.finalParada();

            return _result;
        }
  
        /// <summary>
        /// Migrates leaves with btnOk disabled so a cadastral migration cannot start during the
        /// run.
        /// </summary>
        private void btnMigAfast_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            Migracao objMigrac = new Migracao();
            objMigrac.ComMsgErro = !chBxSemMsg.Checked;
            objMigrac.TblAfast = getTblAfast(objMigrac);
            objMigrac.migraAfast();
            objMigrac = null;
            btnOk.Enabled = true;
        }

        /// <summary>
        /// Opens frmFiltCons modally with fixed arguments and disposes it after it closes.
        /// </summary>
        private void btnEditor_Click(object sender, EventArgs e)
        {
            frmFiltCons tela = new frmFiltCons(false, false, "2", "");

            tela.ShowDialog();
            tela.Dispose();

        }

        /// <summary>
        /// Inserts a SERVI_VINCU_EX row for each link whose position has a progression table and
        /// whose admission is on or before 31/12/2008. The level follows admission date: from 2006
        /// it is 4, from 2003 it is 3, from 1999 it is 2, and earlier it is 1.
        /// </summary>
        private void btnAjustProg_Click(object sender, EventArgs e)
        {
            utils.inicParada("Aguarde, ajustando...");
            string SQL = "select SV.* from SERVI_VINCU SV where SV.FUNCA_SERVI in (select C.CODIG_CARGO from CARGO C where C.TABEL_PROGR > 0) and SV.DTADM_SERVI <= '31/12/2008'";
            System.Data.DataSet dsJ = global::Folha.classes.infoBD.ObjConexao.getDataSet(SQL, ref global::Folha.classes.infoBD.Conn);
            int tabLev;
            ExecBanco banco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            foreach (DataRow reg in dsJ.Tables[0].Rows)
            {
                // The return of cancParada is not checked, so this loop always runs to the end.
                utils.cancParada(dsJ.Tables[0].Rows.Count, false);
                // An unparsable admission date becomes DateTime.MinValue and falls to level 1.
                // Admission on 15/03/2004 gives level 3.
                if (Funcoes.StrToDateDef(reg["DTADM_SERVI"].ToString(), DateTime.MinValue) >= Funcoes.StrToDate("01/01/2006"))
                    tabLev = 4;
                else if (Funcoes.StrToDateDef(reg["DTADM_SERVI"].ToString(), DateTime.MinValue) >= Funcoes.StrToDate("01/01/2003"))
                    tabLev = 3;
                else if (Funcoes.StrToDateDef(reg["DTADM_SERVI"].ToString(), DateTime.MinValue) >= Funcoes.StrToDate("01/01/1999"))
                    tabLev = 2;
                else
                    tabLev = 1;

                // Single quotes in the link code are doubled so the literal stays valid. Bank
                // fields are null, the account type is "C" and the margin is "0".
                SQL = "insert into SERVI_VINCU_EX (CODIG_VINEX, BANCO_SERVI, AGENC_SERVI, CONTA_SERVI, TPCTA_SERVI, TABEL_PROGR, MARGE_SERVI) values ('" + reg["CODIG_VINCU"].ToString().Replace("'", "''") + "', null, null, null, 'C', " + tabLev.ToString() + ", '0')";
                // Errors from the insert are not shown, so the loop carries on after a failed row.
                banco.ComMsgErro = false;
                banco.alterBD(SQL);
            }
            dsJ.Dispose();
            dsJ = null;
            banco = null;
            utils.finalParada();
        }

        /// <summary>
        /// Returns the link code as stored in the base. Only under the one CNPJ checked here, and
        /// only for units "3" and "4", is the first character removed, so "S123" becomes "123" for
        /// matching against spreadsheet rows.
        /// </summary>
        private string getMatGravAjust(DataRow reg)
        {
            string _result = reg["CODIG_VINCU"].ToString();
            if (Empresa.Cnpj.Equals("05421300000168"))
            {
                if (reg["UNCON_SECRE"].ToString().Equals("3") || reg["UNCON_SECRE"].ToString().Equals("4"))
                    _result = _result.Remove(0, 1);
            }
            return _result;
        }

        /// <summary>
        /// Reverse of getMatGravAjust: under the same CNPJ, unit "3" adds the prefix "S" and unit
        /// "4" adds "A", so "123" with unit "3" becomes "S123". The unit column is read only inside
        /// that branch.
        /// </summary>
        private string getMatExcelAjust(DataRow reg, string nomCpoMat, string nomCpoUCRPM)
        {
            string _result = reg[nomCpoMat].ToString();
            if (Empresa.Cnpj.Equals("05421300000168"))
            {
                if (reg[nomCpoUCRPM].ToString().Equals("3"))
                    _result = "S" + _result;
                else if (reg[nomCpoUCRPM].ToString().Equals("4"))
                    _result = "A" + _result;
            }
            return _result;
        }

        /// <summary>
        /// Compares active links (SITUA_SERVI other than '2') against a chosen spreadsheet. The
        /// user maps base columns to spreadsheet columns in frmAssocColuna, which is read back as a
        /// CSV with De and Para columns. Three reports follow: base rows missing from the sheet,
        /// sheet rows missing from the base, and every base row with its RESULTADO.
        /// </summary>
        private void btnConfDadosEssenc_Click(object sender, EventArgs e)
        {
            OpenFileDialog caixaDia = new OpenFileDialog();

            caixaDia.Title = "Informe a planilha que tem os dados";
            if (caixaDia.ShowDialog() == DialogResult.OK)
            {
                string SQL = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, SEC.UNCON_SECRE from SERVIDOR S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE where SV.SITUA_SERVI <> '2'";
                DataSet dsDadosBase = global::Folha.classes.infoBD.ObjConexao.getDataSet(SQL, ref global::Folha.classes.infoBD.Conn);
                string[] colunasBase;
                string[] colunasPlanilha;
                DataTable dadosPlanilha = ModelPers.getTblExcel(caixaDia.FileName);
                string csvAssociado = Application.StartupPath + @"\confServidor.csv";
                DataTable tblF = new DataTable();
                DataTable tblFExcel = new DataTable();

                // tblF copies the base query's columns and tblFExcel the spreadsheet's columns, so
                // unmatched rows from each side can be copied across unchanged.
                colunasBase = new string[dsDadosBase.Tables[0].Columns.Count];
                for (int col = 0; col < dsDadosBase.Tables[0].Columns.Count; col++)
                {
                    colunasBase[col] = dsDadosBase.Tables[0].Columns[col].ColumnName;
                    tblF.Columns.Add(dsDadosBase.Tables[0].Columns[col].ColumnName);
                }

                colunasPlanilha = new string[dadosPlanilha.Columns.Count];
                for (int col = 0; col < dadosPlanilha.Columns.Count; col++)
                {
                    colunasPlanilha[col] = dadosPlanilha.Columns[col].ColumnName;
                    tblFExcel.Columns.Add(dadosPlanilha.Columns[col].ColumnName);
                }

                Form tela = new frmAssocColuna(colunasBase, colunasPlanilha, csvAssociado);
                tela.ShowDialog();
                tela.Dispose();
                tela = null;

                DataTable dadosAssoc = Funcoes.getTblCsv(csvAssociado, ';');
                string colMatPlan = "";

                DataRow regAssoc;
                string valMat, colPlan, strValPlan;
                DataRow regAss;
                DataRow regF;

                // The mapping for CODIG_VINCU gives the spreadsheet's matriculation column.
                // Without it an error is shown and nothing is compared.
                regAssoc = utils.getLinhaTBL(dadosAssoc, "De", "CODIG_VINCU");
                dsDadosBase.Tables[0].Columns.Add("RESULTADO");

                if (regAssoc != null)
                    colMatPlan = regAssoc["Para"].ToString();

                if (colMatPlan.Equals(""))
                    Funcao.msgErroSimpl("O campo matrícula não foi encontrado na planilha");
                else
                {
                    foreach (DataRow regBase in dsDadosBase.Tables[0].Rows)
                    {
                        string strRes = "";
                        valMat = regBase["CODIG_VINCU"].ToString();
                        DataRow regPlan;

                        // Under the one CNPJ checked here, a spreadsheet row must also have UCRPM
                        // equal to the base unit, because stripped matriculations can repeat
                        // across units.
                        if (Empresa.Cnpj.Equals("05421300000168"))
                            regPlan = utils.getLinhaTBL(dadosPlanilha, colMatPlan, "UCRPM", getMatGravAjust(regBase), regBase["UNCON_SECRE"].ToString());
                        else
                            regPlan = utils.getLinhaTBL(dadosPlanilha, colMatPlan, getMatGravAjust(regBase));

                        if (regPlan == null)
                        {
                            regF = tblF.NewRow();
                            for (int col = 0; col < regBase.Table.Columns.Count; col++)
                                if (Funcoes.columExist(regF, regBase.Table.Columns[col].ColumnName))
                                    regF[col] = regBase[col].ToString();

                            tblF.Rows.Add(regF);
                        }
                        else
                        {
                            // Every mapped base column other than CODIG_VINCU is compared as
                            // trimmed text with its spreadsheet column. Each difference is
                            // appended as "column:value," using the spreadsheet column name and
                            // value.
                            for (int ind = 0; ind < colunasBase.Length; ind++)
                                if (!colunasBase[ind].Equals("CODIG_VINCU"))
                                {
                                    colPlan = "";
                                    strValPlan = "";
                                    regAss = utils.getLinhaTBL(dadosAssoc, "De", colunasBase[ind]);
                                    if (regAss != null)
                                        if (!regAss["Para"].ToString().Equals(""))
                                        {
                                            colPlan = regAss["Para"].ToString();
                                            strValPlan = regPlan[colPlan].ToString().Trim();
                                            // For the account, dashes and spaces are removed on
                                            // both sides before comparing, and the base row is
                                            // rewritten, so "12345-6" equals "123456" and the
                                            // report shows the normalised value.
                                            if (colunasBase[ind].Equals("CONTA_SERVI"))
                                            {
                                                strValPlan = strValPlan.Replace("-", "");
                                                strValPlan = strValPlan.Replace(" ", "");
                                                regBase[colunasBase[ind]] = regBase[colunasBase[ind]].ToString().Replace("-", "");
                                                regBase[colunasBase[ind]] = regBase[colunasBase[ind]].ToString().Replace(" ", "");
                                            }
                                            if (!regBase[colunasBase[ind]].ToString().Equals(strValPlan))
                                                strRes += regAss["Para"].ToString() + ":" + strValPlan + ",";
                                        }
                                    regAss = null;
                                }
                        }
                        // No difference gives "OK"; otherwise the trailing comma is dropped,
                        // giving for example "ERRO: AGENCIA:0123".
                        if (strRes.Equals(""))
                            strRes = "OK";
                        else
                            strRes = "ERRO: " + strRes.Remove(strRes.Length - 1);

                        regBase["RESULTADO"] = strRes;
                    }
                    foreach (DataRow regPlan in dadosPlanilha.Rows)
                    {
                        // Each spreadsheet row is turned into a base-style link code with
                        // getMatExcelAjust; rows with no base link go to tblFExcel.
                        regAssoc = utils.getLinhaTBL(dsDadosBase.Tables[0], "CODIG_VINCU", getMatExcelAjust(regPlan, colMatPlan, "UCRPM"));

                        if (regAssoc == null)
                        {
                            regF = tblFExcel.NewRow();
                            for (int col = 0; col < regPlan.Table.Columns.Count; col++)
                                if (Funcoes.columExist(regF, regPlan.Table.Columns[col].ColumnName))
                                    regF[col] = regPlan[col].ToString();

                            tblFExcel.Rows.Add(regF);
                        }
                    }
                    frmCargo.exbRelFunc(tblF, "Matricula nao encontradas na Planilha");
                    frmCargo.exbRelFunc(tblFExcel, "Matricula do Excel nao encontradas na Base");
                    frmCargo.exbRelFunc(dsDadosBase.Tables[0], "Resultado do DataSet");
                }

                dsDadosBase.Dispose();
                dadosPlanilha.Dispose();
                dadosAssoc.Dispose();
                tblFExcel.Dispose();
                tblF.Dispose();
            }
            caixaDia.Dispose();
        }

        /// <summary>
        /// Exports vacations from MOVIMENT (occurrence '01' with both acquisition dates present) to
        /// the chosen file. Only rows that also have enjoyment start and end are exported, and each
        /// matriculation gets the typed prefix trimmed. An empty prefix exports plain CODFUNC.
        /// </summary>
        private void btnGerPlanFer_Click(object sender, EventArgs e)
        {
            string MatPrefixo = "";
            MatPrefixo = utils.inputQuery("Informe a letra que antecederá as matrículas", MatPrefixo, false);
            SaveFileDialog caixaDialog = new SaveFileDialog();
            caixaDialog.FileName = "Ferias.csv";
            if (caixaDialog.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("AGUARDE, ajustando as férias...");
                DataTable _result = new DataTable();
                System.Data.DataSet dsFerias;
                Migracao objMigrac = new Migracao();
                string SQL;
                DataRow regFer;

                objMigrac.addCposObjTbl(new Ferias(), ref _result);
                // Migracao is used only to create the Ferias columns.
                objMigrac = null;

                SQL = "select * from MOVIMENT where ORGAOFUNC = '00001' and OCORRENCIA = '01' and AQUISINI is not null and AQUISFIM is not null";
                dsFerias = frmMigraEvneVel.getDSDbase(SQL, edtDirUltExerc.Text);

                foreach (DataRow reg in dsFerias.Tables[0].Rows)
                {
                    if (utils.cancParada(dsFerias.Tables[0].Rows.Count, true))
                    {
                        break;
                    }
                    if (!reg["INICIO"].ToString().Trim().Equals("") && !reg["TERMINO"].ToString().Trim().Equals(""))
                    {
                        regFer = _result.NewRow();

                        regFer["CODIG_VINCU"] = MatPrefixo.Trim() + reg["CODFUNC"].ToString();
                        regFer["AQUIS_INICI"] = reg["AQUISINI"].ToString();
                        regFer["AQUIS_FINAL"] = reg["AQUISFIM"].ToString();
                        regFer["GOZO_INICI"] = reg["INICIO"].ToString();
                        regFer["GOZO_FINAL"] = reg["TERMINO"].ToString();
                        // Every exported period is marked PERIO_ATIVO "2".
                        regFer["PERIO_ATIVO"] = "2";
                        regFer["OBSER_FERIA"] = reg["DOCUMENTO"].ToString();

                        _result.Rows.Add(regFer);
                    }
                }

                dsFerias.Dispose();
                dsFerias = null;
                ModelPers.getExcelTbl(_result, caixaDialog.FileName, true, "", true, null);
                _result.Dispose();
                utils.finalParada();
            }
            caixaDialog.Dispose();
        }

        /// <summary>
        /// Exports per diems from DIARIAS. The base chosen sets the matriculation prefix and a
        /// digit placed before the act number: "S" and "2" for the second option, "A" and "3" for
        /// the third. The first option or a cancelled dialog keeps "" and "1", and the export still
        /// proceeds.
        /// </summary>
        private void btnGerarDiar_Click(object sender, EventArgs e)
        {
            string MatPrefixo = "";
            string NroAtoDif = "1";
            frmOpcoes3 tela = new frmOpcoes3();
            tela.rbOpcao_1.Text = "Base da Prefeitura com a Educação";
            tela.rbOpcao_2.Text = "Base da Saúde";
            tela.rbOpcao_3.Text = "Base da Assistencia Social";
            if (tela.ShowDialog() == DialogResult.OK)
            {
                if (tela.rbOpcao_2.Checked)
                {
                    MatPrefixo = "S";
                    NroAtoDif = "2";
                }
                else if (tela.rbOpcao_3.Checked)
                {
                    MatPrefixo = "A";
                    NroAtoDif = "3";
                }
            }
            tela.Dispose();
            SaveFileDialog caixaDialog = new SaveFileDialog();
            caixaDialog.FileName = "Diarias.csv";
            if (caixaDialog.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("AGUARDE, ajustando as diárias...");
                DataTable _result = new DataTable();
                System.Data.DataSet dsDiarias;
                Migracao objMigrac = new Migracao();
                string SQL;
                DataRow regDiaria;
                objMigrac.addCposObjTbl(new Portaria(), ref _result);
                _result.Columns.Add("TOTAL_RECEB");
                objMigrac = null;

                SQL = "select * from DIARIAS";
                dsDiarias = frmMigraEvneVel.getDSDbase(SQL, edtDirUltExerc.Text);
                string nroAto, motivCompl, motivo;
                int separador;
                foreach (DataRow reg in dsDiarias.Tables[0].Rows)
                {
                    if (utils.cancParada(dsDiarias.Tables[0].Rows.Count, true))
                    {
                        break;
                    }
                    nroAto = reg["NROATO"].ToString();
                    // Only acts containing "/" after the first character are exported; others are
                    // skipped. "045/2013" under the second option becomes "2045".
                    separador = nroAto.IndexOf("/");
                    if (separador > 0)
                    {
                        nroAto = nroAto.Remove(separador);

                        nroAto = NroAtoDif + Funcao.soNumero(nroAto);

                        motivo = reg["MOTIVO"].ToString().Trim();
                        motivCompl = "";
                        // Motives longer than 80 characters are split, with the first 80 going to
                        // HIST1 and the rest to HIST2.
                        if (motivo.Length > 80)
                        {
                            motivCompl = motivo.Substring(80);
                            motivo = motivo.Remove(80);
                        }

                        regDiaria = _result.NewRow();

                        regDiaria["CODIG_PORTA"] = nroAto;
                        regDiaria["DATAS_PORTA"] = reg["DATA"].ToString();
                        regDiaria["TOTAL_RECEB"] = reg["VALOR"].ToString();
                        regDiaria["DESTI_PORTA"] = reg["DESTINO"].ToString();
                        regDiaria["HIST1_PORTA"] = motivo;
                        regDiaria["HIST2_PORTA"] = motivCompl;
                        regDiaria["INICI_PORTA"] = reg["INICIO"].ToString();
                        regDiaria["FINAL_PORTA"] = reg["TERMINO"].ToString();

                        regDiaria["CODIG_VINCU"] = MatPrefixo.Trim() + reg["CODFUNC"].ToString();

                        _result.Rows.Add(regDiaria);
                    }
                }
                dsDiarias.Dispose();
                dsDiarias = null;
                ModelPers.getExcelTbl(_result, caixaDialog.FileName, true, "", true, null);
                _result.Dispose();
                utils.finalParada();
            }
            caixaDialog.Dispose();
        }

        /// <summary>
        /// Runs a user-editable SQL against edtDirUltPgto, prefixes every CODFUNC with the typed
        /// text, writes consultaDBF.xls in the startup folder and opens it. An empty SQL aborts,
        /// and the result must contain a CODFUNC column because every row is rewritten.
        /// </summary>
        private void btnGerCons_Click(object sender, EventArgs e)
        {
            string MatPrefixo = "";
            MatPrefixo = utils.inputQuery("Informe a letra que antecederá as matrículas", MatPrefixo, false);
            string SQL = "select CODFUNC, NOME, TIPOVINC from ARQFUNC where ORGAOFUNC = '00001' and TIPOVINC = '02'";
            SQL = utils.inputQuery("Informe a instrucao SQL", SQL, false);
            if (SQL.Equals(""))
                return;

            string caixaDialog = Application.StartupPath + @"\consultaDBF.xls";

            DataSet dsComand = frmMigraEvneVel.getDSDbase(SQL, edtDirUltPgto.Text);
            foreach (DataRow reg in dsComand.Tables[0].Rows)
                reg["CODFUNC"] = MatPrefixo + reg["CODFUNC"].ToString();
            
            ModelPers.getExcelTbl(dsComand.Tables[0], caixaDialog, true, "", true, null);
            dsComand.Dispose();
            dsComand = null;
            utils.abreArquiv(caixaDialog);
        }

        /// <summary>
        /// Creates four quarterly evaluations per AVALIA row, prefixing the matriculation by the
        /// chosen base; cancelling the choice returns without migrating. Quarter per runs from the
        /// first day of its quarter to the last, and the evaluation date is the following day.
        /// </summary>
        private void btnMigrAval_Click(object sender, EventArgs e)
        {
            string MatPrefixo = "";
            frmOpcoes3 tela = new frmOpcoes3();
            tela.rbOpcao_1.Text = "Base da Prefeitura com a Educação";
            tela.rbOpcao_2.Text = "Base da Saúde";
            tela.rbOpcao_3.Text = "Base da Assistencia Social";
            if (tela.ShowDialog() == DialogResult.OK)
            {
                if (tela.rbOpcao_2.Checked)
                    MatPrefixo = "S";
                else if (tela.rbOpcao_3.Checked)
                    MatPrefixo = "A";
            }
            else
                return;
            tela.Dispose();
            utils.inicParada("AGUARDE, migrando as Avaliacoes...");
            string caixaDialog = @"select * from AVALIA";
            DataSet dsBase = frmMigraEvneVel.getDSDbase(caixaDialog, edtDirUltExerc.Text);

            Avaliacao objNovAv;
            DateTime venc, inicVigen, finalVigen;
            foreach (DataRow reg in dsBase.Tables[0].Rows)
            {
                if (utils.cancParada(dsBase.Tables[0].Rows.Count, true))
                {
                    break;
                }

                for (int per = 1; per <= 4; per++)
                {
                    if (per == 1)
                    {
                        // For EXERCICIO 2013 and per 2 the period is 01/04/2013 to 30/06/2013 with
                        // date 01/07/2013. For per 4 the date rolls over to 01/01/2014.
                        inicVigen = Funcoes.StrToDate("01/01/"+reg["EXERCICIO"].ToString());
                        finalVigen = Funcoes.StrToDate("31/03/" + reg["EXERCICIO"].ToString());
                    }
                    else if (per == 2)
                    {
                        inicVigen = Funcoes.StrToDate("01/04/" + reg["EXERCICIO"].ToString());
                        finalVigen = Funcoes.StrToDate("30/06/" + reg["EXERCICIO"].ToString());
                    }
                    else if (per == 3)
                    {
                        inicVigen = Funcoes.StrToDate("01/07/" + reg["EXERCICIO"].ToString());
                        finalVigen = Funcoes.StrToDate("30/09/" + reg["EXERCICIO"].ToString());
                    }
                    else
                    {
                        inicVigen = Funcoes.StrToDate("01/10/" + reg["EXERCICIO"].ToString());
                        finalVigen = Funcoes.StrToDate("31/12/" + reg["EXERCICIO"].ToString());
                    }

                    venc = finalVigen.AddDays(1);
                    objNovAv = new Avaliacao();
                    // Each evaluation gets its own key from getSequencial before insertion.
                    objNovAv.Chave.Value = global::Folha.classes.infoBD.getSequencial(objNovAv.Chave);
                    objNovAv.CodVinc.Value = MatPrefixo.Trim() + reg["CODFUNC"].ToString();
                    objNovAv.Tipo.Value = "1";
                    objNovAv.Data.Value = venc.ToString("dd/MM/yyyy");
                    objNovAv.Inicio.Value = inicVigen.ToString("dd/MM/yyyy");
                    objNovAv.Final.Value = finalVigen.ToString("dd/MM/yyyy");
                    objNovAv.Result.Value = "1";
                    // Scores come from columns AVA0<per>01 to AVA0<per>05, so quarter 3 reads
                    // AVA0301 to AVA0305. Math.Round rounds halves to even, so 2.5 becomes 2 and
                    // 3.5 becomes 4.
                    objNovAv.NotaAssid.Value = Math.Round(Funcoes.StrToCurrDef(Funcoes.fmtNum(reg["AVA0" + per.ToString() + "01"].ToString()), 0));
                    objNovAv.NotaDiscip.Value = Math.Round(Funcoes.StrToCurrDef(Funcoes.fmtNum(reg["AVA0" + per.ToString() + "02"].ToString()), 0));
                    objNovAv.NotaCapac.Value = Math.Round(Funcoes.StrToCurrDef(Funcoes.fmtNum(reg["AVA0" + per.ToString() + "03"].ToString()), 0));
                    objNovAv.NotaProdut.Value = Math.Round(Funcoes.StrToCurrDef(Funcoes.fmtNum(reg["AVA0" + per.ToString() + "04"].ToString()), 0));
                    objNovAv.NotaRespo.Value = Math.Round(Funcoes.StrToCurrDef(Funcoes.fmtNum(reg["AVA0" + per.ToString() + "05"].ToString()), 0));
                    objNovAv.inserir();
                    objNovAv = null;
                }
            }
            
            dsBase.Dispose();
            dsBase = null;

            utils.finalParada();

        }

        /// <summary>
        /// Releases the designer container when it exists, then lets frmDialogo dispose the
        /// controls.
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
        /// Designer layout. btnOk and btnFechar belong to the base dialog. The checkbox starts
        /// checked, so error messages stay suppressed unless the user clears it, and the two text
        /// boxes start with default DBF directories.
        /// </summary>
        private void InitializeComponent()
        {
            this.chBxSemMsg = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDirUltPgto = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDirUltExerc = new System.Windows.Forms.TextBox();
            this.btnMigrFinanc = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnMigAfast = new System.Windows.Forms.Button();
            this.btnEditor = new System.Windows.Forms.Button();
            this.btnAjustProg = new System.Windows.Forms.Button();
            this.btnConfDadosEssenc = new System.Windows.Forms.Button();
            this.btnGerPlanFer = new System.Windows.Forms.Button();
            this.btnGerarDiar = new System.Windows.Forms.Button();
            this.btnGerCons = new System.Windows.Forms.Button();
            this.btnMigrAval = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(170, 4);
            this.btnOk.Size = new System.Drawing.Size(161, 23);
            this.btnOk.TabStop = false;
            this.btnOk.Text = "&Migrar dados Cadastrais";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnEditor);
            this.panel2.Location = new System.Drawing.Point(4, 332);
            this.panel2.Controls.SetChildIndex(this.btnEditor, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnMigrAval);
            this.panel1.Controls.Add(this.btnGerCons);
            this.panel1.Controls.Add(this.btnGerarDiar);
            this.panel1.Controls.Add(this.btnGerPlanFer);
            this.panel1.Controls.Add(this.btnConfDadosEssenc);
            this.panel1.Controls.Add(this.btnAjustProg);
            this.panel1.Controls.Add(this.btnMigAfast);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.btnMigrFinanc);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDirUltExerc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDirUltPgto);
            this.panel1.Controls.Add(this.chBxSemMsg);
            this.panel1.Size = new System.Drawing.Size(415, 322);
            // 
            // chBxSemMsg
            // 
            this.chBxSemMsg.AutoSize = true;
            this.chBxSemMsg.Checked = true;
            this.chBxSemMsg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxSemMsg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chBxSemMsg.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.chBxSemMsg.Location = new System.Drawing.Point(7, 6);
            this.chBxSemMsg.Name = "chBxSemMsg";
            this.chBxSemMsg.Size = new System.Drawing.Size(271, 17);
            this.chBxSemMsg.TabIndex = 40;
            this.chBxSemMsg.Text = "Ignorar as mensagens de erros(Não recomendado)";
            this.chBxSemMsg.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(187, 16);
            this.label1.TabIndex = 42;
            this.label1.Text = "Diretório do último pagamento:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtDirUltPgto
            // 
            this.edtDirUltPgto.Location = new System.Drawing.Point(10, 46);
            this.edtDirUltPgto.Name = "edtDirUltPgto";
            this.edtDirUltPgto.Size = new System.Drawing.Size(393, 23);
            this.edtDirUltPgto.TabIndex = 41;
            this.edtDirUltPgto.Text = "D:\\Usuario\\PMEvneVel\\AcaoSocial\\fpacao2014\\MES11";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 16);
            this.label2.TabIndex = 44;
            this.label2.Text = "Diretório do último exercício:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtDirUltExerc
            // 
            this.edtDirUltExerc.Location = new System.Drawing.Point(10, 99);
            this.edtDirUltExerc.Name = "edtDirUltExerc";
            this.edtDirUltExerc.Size = new System.Drawing.Size(393, 23);
            this.edtDirUltExerc.TabIndex = 43;
            this.edtDirUltExerc.Text = "D:\\Usuario\\PMEvneVel\\AcaoSocial\\fpacao2014";
            // 
            // btnMigrFinanc
            // 
            this.btnMigrFinanc.Location = new System.Drawing.Point(238, 137);
            this.btnMigrFinanc.Name = "btnMigrFinanc";
            this.btnMigrFinanc.Size = new System.Drawing.Size(165, 23);
            this.btnMigrFinanc.TabIndex = 45;
            this.btnMigrFinanc.Text = "Migrar o Financeiro";
            this.btnMigrFinanc.UseVisualStyleBackColor = true;
            this.btnMigrFinanc.Click += new System.EventHandler(this.btnMigrFinanc_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(10, 297);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(133, 13);
            this.lblStatus.TabIndex = 46;
            this.lblStatus.Text = "Status do processamento:";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnMigAfast
            // 
            this.btnMigAfast.Location = new System.Drawing.Point(238, 166);
            this.btnMigAfast.Name = "btnMigAfast";
            this.btnMigAfast.Size = new System.Drawing.Size(165, 23);
            this.btnMigAfast.TabIndex = 47;
            this.btnMigAfast.Text = "Migrar os Afastamentos";
            this.btnMigAfast.UseVisualStyleBackColor = true;
            this.btnMigAfast.Click += new System.EventHandler(this.btnMigAfast_Click);
            // 
            // btnEditor
            // 
            this.btnEditor.Location = new System.Drawing.Point(3, 3);
            this.btnEditor.Name = "btnEditor";
            this.btnEditor.Size = new System.Drawing.Size(96, 23);
            this.btnEditor.TabIndex = 2;
            this.btnEditor.Text = "Editor DBF";
            this.btnEditor.UseVisualStyleBackColor = true;
            this.btnEditor.Click += new System.EventHandler(this.btnEditor_Click);
            // 
            // btnAjustProg
            // 
            this.btnAjustProg.Location = new System.Drawing.Point(13, 128);
            this.btnAjustProg.Name = "btnAjustProg";
            this.btnAjustProg.Size = new System.Drawing.Size(109, 23);
            this.btnAjustProg.TabIndex = 48;
            this.btnAjustProg.Text = "Ajust. Progr Ind";
            this.btnAjustProg.UseVisualStyleBackColor = true;
            this.btnAjustProg.Click += new System.EventHandler(this.btnAjustProg_Click);
            // 
            // btnConfDadosEssenc
            // 
            this.btnConfDadosEssenc.Location = new System.Drawing.Point(13, 162);
            this.btnConfDadosEssenc.Name = "btnConfDadosEssenc";
            this.btnConfDadosEssenc.Size = new System.Drawing.Size(219, 23);
            this.btnConfDadosEssenc.TabIndex = 49;
            this.btnConfDadosEssenc.Text = "Conferência de dados essenciais";
            this.btnConfDadosEssenc.UseVisualStyleBackColor = true;
            this.btnConfDadosEssenc.Click += new System.EventHandler(this.btnConfDadosEssenc_Click);
            // 
            // btnGerPlanFer
            // 
            this.btnGerPlanFer.Location = new System.Drawing.Point(13, 192);
            this.btnGerPlanFer.Name = "btnGerPlanFer";
            this.btnGerPlanFer.Size = new System.Drawing.Size(265, 23);
            this.btnGerPlanFer.TabIndex = 50;
            this.btnGerPlanFer.Text = "Gerar planilha do Excel com as Férias";
            this.btnGerPlanFer.UseVisualStyleBackColor = true;
            this.btnGerPlanFer.Click += new System.EventHandler(this.btnGerPlanFer_Click);
            // 
            // btnGerarDiar
            // 
            this.btnGerarDiar.Location = new System.Drawing.Point(13, 221);
            this.btnGerarDiar.Name = "btnGerarDiar";
            this.btnGerarDiar.Size = new System.Drawing.Size(265, 23);
            this.btnGerarDiar.TabIndex = 51;
            this.btnGerarDiar.Text = "Gerar planilha do Excel com as Diárias";
            this.btnGerarDiar.UseVisualStyleBackColor = true;
            this.btnGerarDiar.Click += new System.EventHandler(this.btnGerarDiar_Click);
            // 
            // btnGerCons
            // 
            this.btnGerCons.Location = new System.Drawing.Point(14, 249);
            this.btnGerCons.Name = "btnGerCons";
            this.btnGerCons.Size = new System.Drawing.Size(389, 23);
            this.btnGerCons.TabIndex = 52;
            this.btnGerCons.Text = "Gerar consulta adicionando caracter à matrícula, ex. S - Saude";
            this.btnGerCons.UseVisualStyleBackColor = true;
            this.btnGerCons.Click += new System.EventHandler(this.btnGerCons_Click);
            // 
            // btnMigrAval
            // 
            this.btnMigrAval.Location = new System.Drawing.Point(14, 274);
            this.btnMigrAval.Name = "btnMigrAval";
            this.btnMigrAval.Size = new System.Drawing.Size(165, 23);
            this.btnMigrAval.TabIndex = 53;
            this.btnMigrAval.Text = "Migrar as Avaliações";
            this.btnMigrAval.UseVisualStyleBackColor = true;
            this.btnMigrAval.Click += new System.EventHandler(this.btnMigrAval_Click);
            // 
            // frmMigraEvneVel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 369);
            this.Name = "frmMigraEvneVel";
            this.Text = "Migração Sistema de EvneVel";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
