/*
 * Migrates payroll data from a set of Access databases into the application's own tables, and also
 * hosts several maintenance tools. The install directory holds one Basico folder, up to seven
 * source folders and a Geral folder. btnOk_Click drives the migration. For each source folder
 * found, criaConexoes opens the OleDb connections and monTblEvtFolli builds and checks the
 * event-mapping XML. Then cargos, budget units, servers with their links, dependents and payroll
 * history are migrated in that order, because each step looks up records the earlier ones created.
 * The shared connection fields are replaced per folder, so the migration methods must run only
 * after criaConexoes has succeeded for the current folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms {
    public partial class frmMigraFolli : frmDialogo {

        /// <summary>
        /// Holds the UsuarLog value the shared connection had when the form was shown. The form
        /// sets UsuarLog to 0 while it is open, and frmMigraFolli_FormClosed writes this value
        /// back.
        /// </summary>
        int FCodUsLog = 0;
        /// <summary>
        /// Connection to Basico\FolhaDBE.Mdb, which holds Profissões and Eventos. It is created
        /// once and kept across source folders. Methods close it after use, and the next Fill opens
        /// it again, because an OleDbDataAdapter opens a closed connection itself.
        /// </summary>
        OleDbConnection FConBasico = null;
        /// <summary>
        /// FolhaLan.Mdb of the current source folder, which holds Fechamentos. criaConexoes
        /// disposes and recreates it for each folder, so it always points at the folder being
        /// migrated.
        /// </summary>
        OleDbConnection FConLan = null;
        /// <summary>
        /// FolhaFun.Mdb of the current folder, read for Funcionários, Periódicos and Dependentes.
        /// It is recreated per folder like FConLan.
        /// </summary>
        OleDbConnection FConFun = null;
        /// <summary>
        /// FolhaGer.Mdb of the current folder, read only for the Centros table in migraSecret.
        /// </summary>
        OleDbConnection FConGerFonte = null;
        /// <summary>
        /// Geral\GeralDBE.Mdb, used for the Bancos lookup. Like FConBasico it is created only while
        /// null and then reused for every folder.
        /// </summary>
        OleDbConnection FConGeral = null;

        public frmMigraFolli() {
            InitializeComponent();
        }

        /// <summary>
        /// Checks and opens the five Access databases needed for one source folder, returning false
        /// and showing the path at the first missing file. The checks run in a fixed order: Basico,
        /// then the folder's Lan, Fun and Ger, then Geral. So when a later file is missing, the
        /// earlier per-folder connections have already been replaced. Basico and Geral are opened
        /// only when still null. The per-folder connections are disposed before being recreated, so
        /// the previous folder's handles are released.
        /// </summary>
        private bool criaConexoes(string nomDirFonte) {
            bool ret = true;
            string caminho = edtCaminhoInst.Text + "\\Folha\\Basico\\FolhaDBE.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return false;
            }
            // frmManad is used only for its getConAcess helper, which gives an OleDb connection
            // for a given .Mdb path.
            frmManad fm = new frmManad();
            if(FConBasico==null)FConBasico = fm.getConAcess(caminho);

            caminho = edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte + "\\FolhaLan.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return false;
            }
            if (FConLan != null) FConLan.Dispose();
            FConLan = fm.getConAcess(caminho);

            caminho = edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte + "\\FolhaFun.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return false;
            }
            if (FConFun != null) FConFun.Dispose();
            FConFun = fm.getConAcess(caminho);

            caminho = edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte + "\\FolhaGer.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return false;
            }
            if (FConGerFonte != null) FConGerFonte.Dispose();
            FConGerFonte = fm.getConAcess(caminho);

            caminho = edtCaminhoInst.Text + "\\Geral\\GeralDBE.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return false;
            }
            if(FConGeral==null)FConGeral = fm.getConAcess(caminho);

            fm.Dispose();
            return ret;
        } //criaConexoes

        /// <summary>
        /// Normalizes text for matching and storage by removing accents and then converting to
        /// upper case. Cargo names are looked up in this form, so "Técnico" in one folder and
        /// "TECNICO" in another resolve to the same cargo.
        /// </summary>
        public static string getTxtFmt(string texto) {
            return Funcao.RemoveAcento(texto).ToUpper();
        } //getTxtFmt

        /// <summary>
        /// Inserts a new cargo and returns it through the ref argument, so the caller can read its
        /// key. An empty codigo takes the next sequential key; otherwise the source code becomes
        /// the key. CarVinc is fixed to "999" and the cargo is active. The CBO is stored only when
        /// nrCbo still has digits after non-digits are stripped.
        /// </summary>
        void criaCarg(ref Cargo cargo, string codigo, string descricao, string nrCbo) {
            cargo = new Cargo();
            if (codigo.Equals(""))
                cargo.Chave.Value = infoBD.getSequencial(cargo.Chave, new int[] { 999999 });
            else
                cargo.Chave.Value = codigo;
            cargo.CarVinc.Value = "999";
            cargo.Nome.Value = descricao;
            cargo.Ativo.Value = "1";
            if (!Funcao.soNumero(nrCbo).Equals("")) cargo.Cbo.Value = Funcao.soNumero(nrCbo);
            cargo.inserir();

            // Every cargo gets a salary row. When getCS finds none for the new key, one is added
            // starting on 1 January of the current year with value 0. ajustVlrSal and addEvtFixo
            // later replace that 0 with the salary found in the last migrated payroll.
            CargoSalario csal = new CargoSalario();
            csal = csal.getCS(Funcoes.StrToInt(cargo.Chave.Value.ToString()));
            if (Funcao.chavNula(csal)) {
                csal = new CargoSalario();
                csal.ChavCarg.Value = cargo.Chave.Value;
                csal.Inicio.Value = "01/01/" + DateTime.Now.Year;
                csal.Valor.Value = "0";
                csal.inserir();
            }
            csal = null;
        } //criaCarg

        /// <summary>
        /// Copies the Profissões table of the Basico database into cargos. Rows with a non-numeric,
        /// zero or negative Código are skipped, and an empty description becomes "CARGO Nr"
        /// followed by the code. A cargo is created only when no cargo with the same normalized
        /// name exists. Running this for every source folder therefore adds no duplicates, and the
        /// first code seen for a name is kept.
        /// </summary>
        void migraCargos() {
            utils.inicParada("Aguarde, migrando os cargos...");
            string instr = "select * from Profissões";
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConBasico);
            DataSet ds = new DataSet();
            da.Fill(ds);

            Cargo carg;
            string descr = "";
            int cod = 0;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                // Called once per row with the total row count to advance the wait indicator. The
                // result is not checked here, unlike the loops that pass true and break on it.
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                cod = 0;
                int.TryParse(dr["Código"].ToString(), out cod);
                if (cod <= 0) continue;
                descr = getTxtFmt(dr["Descrição"].ToString()).Trim();
                if (descr.Equals("")) descr = "CARGO Nr " + dr["Código"].ToString();
                carg = new Cargo();
                carg = carg.getCargo(descr);
                if (Funcao.chavNula(carg) || carg == null) {
                    criaCarg(ref carg, dr["Código"].ToString(), descr, Funcao.soNumero(dr["NumCBO"].ToString()));
                }
            } //foreach
            carg = null;
            da = null;
            ds.Dispose();
            ds = null;
            // Closing right after the Fill does not stop later readers of FConBasico, because the
            // next Fill opens the connection again.
            FConBasico.Close();
            utils.finalParada();
        } //migraCargos

        /// <summary>
        /// Builds the gestor-unit code for a source number. Numbers with two or more digits are
        /// padded to four digits after a leading 1; single digits get the prefix 1010. Fonte 3
        /// gives "10103" and fonte 12 gives "10012", so both branches give five characters for
        /// sources 0 to 9999.
        /// </summary>
        string getCodUGByFonte(int fonte) {
            if (fonte.ToString().Length > 1)
                return "1" + fonte.ToString().PadLeft(4, '0');
            else
                return "1010" + fonte;
        }//getCodUGByFonte

        /// <summary>
        /// Inserts a budget unit (UnidOrcam) under a new sequential key, active, linked to this
        /// source's control unit and gestor unit. CodUO is the source number followed by the
        /// department digits: fonte 2 with department "15" gives "215". getUOByCodUO searches by
        /// this same concatenation, which is how later steps find the unit again.
        /// </summary>
        void addUO(ref UnidOrcam uo, int fonte, string descricao, string codDept) {
            uo = new UnidOrcam();
            uo.Chave.Value = infoBD.getSequencial(uo.Chave);
            uo.Situac.Value = "1";
            uo.Nome.Value = descricao;
            uo.UnidGest.Value = getCodUGByFonte(fonte);
            uo.UnidContr.Value = fonte.ToString();
            uo.CodUO.Value = fonte.ToString() + codDept;
            uo.inserir();
        }//addUO

        /// <summary>
        /// Prepares the unit structure for one source folder. It first makes sure that a
        /// UnidControl keyed by the source number and a UnidGestor keyed by getCodUGByFonte exist,
        /// since every UnidOrcam added later refers to both. Then each Centros row becomes a
        /// UnidOrcam unless one with the same CodUO already exists, so reruns add nothing twice.
        /// The unit takes the normalized centre name, and its CodUO uses only the digits of Centro.
        /// </summary>
        void migraSecret(int fonte) {
            utils.inicParada("Aguarde, migrando os Centros de Custos...");
            UnidControl uc = new UnidControl();
            uc.Chave.Value = fonte;
            // A false result from setVlrObjChave is taken as "not registered". Only then is a
            // fresh object filled and inserted, named with the source number padded to three
            // digits, for example FONTE 003.
            if (!uc.setVlrObjChave()) {
                uc = new UnidControl();
                uc.Chave.Value = fonte;
                uc.Nome.Value = "FONTE " + fonte.ToString().PadLeft(3, '0');
                uc.inserir();
            }
            uc = null;

            UnidGestor ug = new UnidGestor();
            ug.Chave.Value = getCodUGByFonte(fonte);
            if (!ug.setVlrObjChave()) {
                ug = new UnidGestor();
                ug.Chave.Value = getCodUGByFonte(fonte);
                ug.Nome.Value = "GESTORA FONTE " + fonte.ToString().PadLeft(3, '0');
                ug.inserir();
            }
            ug = null;

            string inst = "select * from Centros";
            OleDbDataAdapter da = new OleDbDataAdapter(inst, FConGerFonte);
            DataSet ds = new DataSet();
            da.Fill(ds);
            string cod, descr;
            UnidOrcam secao;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                // Centre codes of one or two characters are skipped; only longer codes become
                // budget units.
                if (dr["Centro"].ToString().Length <= 2) continue;
                descr = getTxtFmt(dr["Nome"].ToString());
                cod = Funcao.soNumero(dr["Centro"].ToString());

                secao = new UnidOrcam();
                secao = secao.getUOByCodUO(fonte.ToString() + cod);
                if (Funcao.chavNula(secao)) {
                    secao = new UnidOrcam();
                    addUO(ref secao, fonte, descr, cod);
                }
                secao = null;
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;
            da = null;
            FConGerFonte.Close();
            utils.finalParada();
        } //migraSecret

        /// <summary>
        /// Derives the application's server key for a source server: the source number, then "000",
        /// then the source code, read as an integer. Fonte 2 with code 45 gives 200045. Dependents,
        /// payroll, pension and situation adjustments all use the same formula to find the server
        /// again, so it must stay the same between runs.
        /// </summary>
        int getCodServFolli(int fonte, int codServ) {
            return Funcoes.StrToInt(fonte.ToString() + "000" + codServ);
        }//getCodServFolli

        /// <summary>
        /// Turns a compact year-month value into the first day of that month. The first four
        /// characters are taken as the year and the rest as the month. For "201305", Mes holds
        /// "2013" and Ano holds "05", so instr is "01/05/2013", which is 1 May 2013. Empty input,
        /// or a date that Funcao.valData rejects, returns DateTime.MinValue, which callers treat as
        /// no date.
        /// </summary>
        DateTime getPrimDiaAnoMes(string AnoMes) {

            if (AnoMes.Trim().Equals(""))
                return DateTime.MinValue;
            else {
                DateTime Retorno = DateTime.MinValue;
                string Ano = AnoMes.Substring(4);
                string Mes = AnoMes.Remove(4);
                string instr = "01/" + Ano + "/" + Mes;
                if (Funcao.valData(instr))
                    Retorno = Funcoes.StrToDate(instr);
                else
                    Retorno = DateTime.MinValue;
                return Retorno;
            }
        } //getPrimDiaAnoMes

        /// <summary>
        /// Returns a server's Periódicos row with the latest month, optionally limited to one
        /// AnoMês; null means no usable row. Rows whose AnoMês contains "0000" are ignored. The
        /// first pass finds the latest date starting from 1 January 1990, so earlier or unparsable
        /// rows (MinValue) are never picked. The second pass copies the first row with that date
        /// into a new row of the same table, every value as a string. Example: months 201211 and
        /// 201302 give the 201302 row.
        /// </summary>
        DataRow getDRPeriod(DataRow regFc, string AnoMes) {
            DataRow ret = null;
            string instr = "select * from Periódicos where Código = ?";
            if (!AnoMes.Equals("")) instr = instr + " and AnoMês = ?";
            // OleDb parameters are bound by position, so Código must be added before AnoMes to
            // match the order of the two question marks.
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConFun);
            da.SelectCommand.Parameters.AddWithValue("@Codigo", regFc["Código"]);
            if (!AnoMes.Equals("")) da.SelectCommand.Parameters.AddWithValue("@AnoMes", AnoMes);
            DataSet ds = new DataSet();
            da.Fill(ds);
            FConFun.Close();
            DateTime xMax = Funcoes.StrToDate("01/01/1990");
            DateTime aux = DateTime.MinValue;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                if (!(dr["AnoMês"].ToString().IndexOf("0000") < 0)) continue;
                aux = getPrimDiaAnoMes(dr["AnoMês"].ToString());
                if (aux > xMax) xMax = aux;
            }
            foreach (DataRow dr in ds.Tables[0].Rows) {
                if (!(dr["AnoMês"].ToString().IndexOf("0000") < 0)) continue;
                aux = getPrimDiaAnoMes(dr["AnoMês"].ToString());
                if (aux == xMax) {
                    ret = ds.Tables[0].NewRow();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        ret[i] = dr[i].ToString();
                    break;
                }
                ret = null;
            }
            ds.Dispose();
            ds = null;
            da = null;
            return ret;
        } //getDRPeriod

        /// <summary>
        /// Uses the same latest-month search as getDRPeriod, over one server's Fechamentos rows in
        /// the Lan database, but without the "0000" filter. While scanning it also sets valorSal:
        /// each row whose Código is 9 or less overwrites it with that row's Valor. valorSal
        /// therefore ends with the last such row in table order, or 0 when there is none. When no
        /// row is dated after 1990 the result is null, and migraServidor_Vincul then leaves the
        /// link with Situacao "2" and no Demissao.
        /// </summary>
        DataRow getDRFinanc(DataRow regFc, ref double valorSal) {
            DataRow ret = null;
            string instr = "select * from Fechamentos where Código = ?";
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConLan);
            da.SelectCommand.Parameters.AddWithValue("@Codigo", regFc["Código"]);
            DataSet ds = new DataSet();
            da.Fill(ds);
            FConFun.Close();
            DateTime xMax = Funcoes.StrToDate("01/01/1990");
            DateTime aux = DateTime.MinValue;
            valorSal = 0;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                aux = getPrimDiaAnoMes(dr["AnoMês"].ToString());
                if (aux > xMax) xMax = aux;
                if (Funcoes.StrToInt(dr["Código"].ToString()) > 9) continue;
                double.TryParse(dr["Valor"].ToString(), out valorSal);
            }
            foreach (DataRow dr in ds.Tables[0].Rows) {
                aux = getPrimDiaAnoMes(dr["AnoMês"].ToString());
                if (aux == xMax) {
                    ret = ds.Tables[0].NewRow();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        ret[i] = dr[i].ToString();
                    break;
                }
                ret = null;
            }
            ds.Dispose();
            ds = null;
            da = null;
            return ret;
        } //getDRFinanc

        /// <summary>
        /// Maps a unit description to a situation code by searching for fragments in this order:
        /// EFET, CONC or EFT give 2; COMI gives 4; INA or APOSE give 5; PENS gives 6; VERE gives 1;
        /// anything else gives 3. The first match wins, so a name containing both EFET and COMI
        /// yields 2. The search is case-sensitive, so only upper-case fragments match.
        /// </summary>
        public static int getSitFuncNaMarr(string descUO) {
            int ret = 3;
            if(descUO.IndexOf("EFET")>=0 || descUO.IndexOf("CONC")>=0 || descUO.IndexOf("EFT")>=0) ret = 2;
            else if (descUO.IndexOf("COMI") >= 0) ret = 4;
            else if (descUO.IndexOf("INA") >= 0) ret = 5;
            else if (descUO.IndexOf("APOSE") >= 0) ret = 5;
            else if (descUO.IndexOf("PENS") >= 0) ret = 6;
            else if (descUO.IndexOf("VERE") >= 0) ret = 1;
            return ret;
        }//getSitFuncNaMarr
        /// <summary>
        /// Migrates one source folder's Funcionários into Servidor and ServiVincul records. Each
        /// employee needs a Periódicos row; employees without one are skipped entirely. A Servidor
        /// is created only when its derived key is new, so an existing person keeps its data. A
        /// ServiVincul is created only when the server has none, taking cargo, unit and hours from
        /// the period row and the admission date from the employee. Bancos is loaded once from the
        /// Geral database for the bank lookups.
        /// </summary>
        void migraServidor_Vincul(int fonte) {
            utils.inicParada("AGUARDE, migrando os Servidores...");
            string inst = "select * from Funcionários";
            OleDbDataAdapter da = new OleDbDataAdapter(inst, FConFun);
            DataSet dtsPer = new DataSet();
            da.Fill(dtsPer);

            inst = "select Código, NúmeroBanco, NúmeroAgência from Bancos";
            da = new OleDbDataAdapter(inst, FConGeral);
            DataSet dtsGer = new DataSet();
            da.Fill(dtsGer);

            Servidor serv;
            ServiVincul vincul;
            DateTime dtAux;
            UnidOrcam secDest;
            DataRow drPer, drFinanc;
            Cargo carg;
            CargoSalario csal;
            UnidOrcam uo;
            double valorSal = 0;
            foreach (DataRow dr in dtsPer.Tables[0].Rows) {
                // Passing true allows the user to cancel. On cancel the remaining employees are
                // not migrated, but the cleanup after the loop still runs.
                if (utils.cancParada(dtsPer.Tables[0].Rows.Count, true)) { break; }
                serv = new Servidor();
                serv = serv.getServidor(getCodServFolli(fonte, Funcoes.StrToInt(dr["Código"].ToString())));
                drPer = getDRPeriod(dr, "");
                if (drPer == null) {
                    serv = null;
                    continue;
                }
                if (Funcao.chavNula(serv)) {
                    serv = new Servidor();
                    serv.Chave.Value = getCodServFolli(fonte, Funcoes.StrToInt(dr["Código"].ToString()));
                    serv.Nome.Value = getTxtFmt(dr["Nome"].ToString());
                    serv.Cpf.Value = Funcao.soNumero(dr["CpfNúmero"].ToString());
                    dtAux = DateTime.MinValue;
                    // If NascData does not parse, dtAux stays at MinValue and is stored as
                    // 01/01/0001. The RG, CTPS and CNH dates below are stored only when they
                    // parse.
                    DateTime.TryParse(dr["NascData"].ToString(), out dtAux);
                    serv.Nasc_data.Value = dtAux.ToString("dd/MM/yyyy");

                    serv.Sexo.Value = dr["Sexo"].ToString();
                    // Sex "F" becomes "2"; any other value, blank included, becomes "1".
                    if (serv.Sexo.Value.ToString().Equals("F")) serv.Sexo.Value = "2";
                    else serv.Sexo.Value = "1";
                    serv.Rg_nr.Value = dr["RgNúmero"].ToString();
                    serv.Rg_orgao.Value = dr["RgÓrgão"].ToString() + dr["RgUf"].ToString();
                    dtAux = DateTime.MinValue;
                    DateTime.TryParse(dr["RgEmissão"].ToString(), out dtAux);
                    if (dtAux != DateTime.MinValue) serv.Rg_data.Value = dtAux.ToString("dd/MM/yyyy");
                    serv.End_rua.Value = getTxtFmt(dr["Logradouro"].ToString());
                    serv.End_numer.Value = dr["Número"].ToString();
                    serv.End_bairro.Value = getTxtFmt(dr["Bairro"].ToString());
                    serv.End_cidade.Value = getTxtFmt(dr["Cidade"].ToString());
                    serv.End_estado.Value = getTxtFmt(dr["Uf"].ToString());
                    serv.End_cep.Value = Funcao.soNumero(dr["Cep"].ToString());
                    serv.Mae.Value = Funcao.RemoveAcento(dr["NomeMãe"].ToString());
                    serv.Pai.Value = Funcao.RemoveAcento(dr["NomePai"].ToString());
                    serv.CodNacion.Value = "10";
                    serv.Tit_numer.Value = Funcao.soNumero(dr["TeNúmero"].ToString());
                    serv.Tit_secao.Value = Funcao.soNumero(dr["TeSeção"].ToString());
                    serv.Tit_zona.Value = Funcao.soNumero(dr["TeZona"].ToString());
                    serv.Ctps_numer.Value = dr["CpNúmero"].ToString();
                    serv.Ctps_serie.Value = dr["CpSérie"].ToString();

                    dtAux = DateTime.MinValue;
                    DateTime.TryParse(dr["CpData"].ToString(), out dtAux);
                    if (dtAux != DateTime.MinValue) serv.Ctps_data.Value = dtAux.ToString("dd/MM/yyyy");
                    serv.Ctps_drt.Value = dr["CpUf"].ToString();
                    serv.Nasc_cidade.Value = dr["NascCidade"].ToString();
                    serv.Nasc_uf.Value = dr["NascUf"].ToString();
                    serv.Telefone.Value = Funcao.soNumero(dr["Telefone"].ToString());
                    serv.Hab_numer.Value = Funcao.soNumero(dr["CnhNúmero"].ToString());
                    serv.Hab_cat.Value = dr["CnhCategoria"].ToString();
                    dtAux = DateTime.MinValue;
                    DateTime.TryParse(dr["CnhDataValidade"].ToString(), out dtAux);
                    if (dtAux != DateTime.MinValue) serv.Hab_valid.Value = dtAux.ToString("dd/MM/yyyy");
                    serv.Pasep.Value = Funcao.soNumero(dr["PisNúmero"].ToString());
                    // Only SOLTEIRO and CASADO are mapped, to "2" and "1"; any other marital state
                    // leaves EstCivil unset.
                    if (dr["EstadoCivil"].ToString().ToUpper().Equals("SOLTEIRO"))
                        serv.EstCivil.Value = "2";
                    else if (dr["EstadoCivil"].ToString().ToUpper().Equals("CASADO"))
                        serv.EstCivil.Value = "1";
                    if (dr["Deficiente"].ToString().Equals("N")) serv.TipoDefic.Value = "1";
                    serv.Raca.Value = dr["Raça"].ToString();
                    serv.Instrucao.Value = dr["Instrução"].ToString();
                    serv.VincRais.Value = dr["AdmVínculo"].ToString();
                    // Bank data is filled only when the employee has an account number and the
                    // CcBanco code is found in Bancos. The employee's own agency takes priority
                    // over the bank's default agency. The account is stored as number, dash, check
                    // digit: 12345 and 6 give "12345-6".
                    if (!dr["CcNumBB"].ToString().Trim().Equals("")) {//Conta corrente
                        DataRow drB = utils.getLinhaTBL(dtsGer.Tables[0], "Código", dr["CcBanco"].ToString());
                        if (drB != null) {
                            serv.Banco.Value = drB["NúmeroBanco"].ToString();
                            if (!dr["CCAgência"].ToString().Equals(""))
                                serv.Agencia.Value = dr["CCAgência"].ToString();
                            else
                                serv.Agencia.Value = drB["NúmeroAgência"].ToString();
                            serv.Conta.Value = dr["CcNumBB"].ToString() + "-" + dr["CcDv"].ToString();
                            serv.TipConta.Value = "C";
                        }
                        drB = null;
                    }
                    serv.BloqGeral.Value = "2";
                    // With the Deficiente line above, this makes TipoDefic "1" for every new
                    // server: "N" sets it to "1", and any other value leaves it empty, which is
                    // turned into "1" here.
                    if (serv.TipoDefic.Value.ToString().Equals("") || serv.TipoDefic.Value.ToString().Equals("0"))
                        serv.TipoDefic.Value = "1";
                    // A CPF or PASEP containing ten zeros in a row is stored empty, so numbers
                    // made only of zeros are not kept.
                    if (!(serv.Cpf.Value.ToString().IndexOf("0000000000") < 0)) serv.Cpf.Value = "";
                    if (!(serv.Pasep.Value.ToString().IndexOf("0000000000") < 0)) serv.Pasep.Value = "";
                    serv.inserir();
                }
                vincul = new ServiVincul();
                // The link is looked up by server key only. A server that already has a link keeps
                // it unchanged, so rerunning the migration adds no links.
                vincul = vincul.getVincul(Funcoes.StrToInt(serv.Chave.Value.ToString()), "");
                if (Funcao.chavNula(vincul)) {
                    carg = new Cargo();
                    // The cargo is matched by normalized name. An unknown name creates a cargo
                    // with a sequential key, no CBO and a zero salary row.
                    carg = carg.getCargo(getTxtFmt(drPer["Cargo"].ToString()));
                    if (Funcao.chavNula(carg))
                        criaCarg(ref carg, "", getTxtFmt(drPer["Cargo"].ToString()), "");

                    vincul = new ServiVincul();
                    // The matricula comes from frmServiVincul.getMatrSeq. The admission date also
                    // fills Posse, DtTrien and PerAquis, so an unparsable AdmData puts 01/01/0001
                    // in all four.
                    vincul.CodVincul.Value = frmServiVincul.getMatrSeq("");
                    dtAux = DateTime.MinValue;
                    DateTime.TryParse(dr["AdmData"].ToString(), out dtAux);
                    vincul.Admissao.Value = dtAux.ToString("dd/MM/yyyy");
                    vincul.Posse.Value = vincul.Admissao.Value;
                    vincul.DtTrien.Value = vincul.Admissao.Value;
                    vincul.PerAquis.Value = vincul.Admissao.Value;
                    vincul.TrienAut.Value = "2";
                    vincul.SalFamAut.Value = "1";
                    vincul.QuinqAut.Value = "2";
                    vincul.ChavServi.Value = serv.Chave.Value.ToString();
                    uo = new UnidOrcam();
                    // The CodUO searched is the source number followed by the period row's
                    // department digits. When no unit matches, one is created on the spot with a
                    // generated description, so every new link gets a Secretaria.
                    uo = uo.getUOByCodUO(fonte.ToString() + Funcao.soNumero(drPer["Departamento"].ToString()));
                    if (Funcao.chavNula(uo)) {
                        uo = new UnidOrcam();
                        addUO(ref uo, fonte, "Secretaria CodUO: " + fonte.ToString() + Funcao.soNumero(drPer["Departamento"].ToString()), Funcao.soNumero(drPer["Departamento"].ToString()));
                    }
                    vincul.Secretaria.Value = uo.Chave.Value.ToString();
                    uo = null;
                    vincul.Secao.Value = "1";
                    vincul.Cargo.Value = carg.Chave.Value.ToString();
                    vincul.Funcao.Value = vincul.Cargo.Value.ToString();
                    // Cargos whose name contains PROFES are stored as hourly (Horista "1") with
                    // 100 hours a month. All others are monthly, with HorasMês from the period
                    // row.
                    if (!(carg.Nome.Value.ToString().IndexOf("PROFES") < 0)) {
                        vincul.Horista.Value = "1";
                        vincul.HoraMes.Value = "100";
                    } else {
                        vincul.Horista.Value = "2";
                        vincul.HoraMes.Value = drPer["HorasMês"].ToString();
                    }
                    vincul.Situacao.Value = "2";
                    // Situacao starts as "2". If the latest Fechamentos month equals the last paid
                    // month in edtUltMesFolli, the link becomes "1". Otherwise Demissao is set to
                    // the last day of that latest month. Example: latest 201303 against 05/2013
                    // compares "032013" with "052013", so Demissao becomes 31/03/2013.
                    drFinanc = getDRFinanc(dr, ref valorSal);
                    if (drFinanc != null) {
                        dtAux = getPrimDiaAnoMes(drFinanc["AnoMês"].ToString());
                        if (dtAux.ToString("MMyyyy").Equals(Funcao.soNumero(edtUltMesFolli.Text)))
                            vincul.Situacao.Value = "1";
                        else {
                            dtAux = dtAux.AddMonths(1).AddDays(-1);
                            vincul.Demissao.Value = dtAux.ToString("dd/MM/yyyy");
                        }
                    }
                    vincul.TipPrevid.Value = "1";
                    vincul.PerAquisMan.Value = "2";
                    // Setor defaults to "3". It is replaced by getSitFuncNaMarr applied to the
                    // linked unit's name when that unit can be loaded.
                    vincul.Setor.Value = "3";
                    secDest = new UnidOrcam();
                    secDest.Chave.Value = vincul.Secretaria.Value.ToString();
                    if (secDest.setVlrObjChave())
                        vincul.Setor.Value = getSitFuncNaMarr(secDest.Nome.Value.ToString()).ToString();
                    secDest = null;
                    carg = null;
                    vincul.inserir();
                }
                vincul = null;
                serv = null;
            } //foreach (DataRow dr in dtsPer.Tables[0].Rows)
            GC.Collect();
            dtsPer.Dispose();
            dtsPer = null;
            da = null;
            dtsGer.Dispose();
            dtsGer = null;
            utils.finalParada();
        } //migraServidor_Vincul

        /// <summary>
        /// Imports dependents for one source folder. A dependent is added only when its server was
        /// migrated, the birth date passes Funcao.valData and the name is not empty. getQtDepCad
        /// counts existing dependents for the server's CPF and the normalized name, and any match
        /// means the row is skipped. Grau "2" becomes Parent "1" and every other grade becomes "3";
        /// EhDepSALF and EhDepIRRF are always "1".
        /// </summary>
        void migraDepend(int fonte) {
            utils.inicParada("Aguarde, importando os dependentes...");
            string instr = "select DP.Código, DP.Nome, DP.Grau, DP.DtNas from Dependentes DP";
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConFun);
            DataSet ds = new DataSet();
            da.Fill(ds);
            FConFun.Close();
            Servidor serv;
            Dependente depen;
            string aux;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                utils.cancParada(ds.Tables[0].Rows.Count, false);

                serv = new Servidor();
                serv = serv.getServidor(getCodServFolli(fonte, Funcoes.StrToInt(dr["Código"].ToString())));
                if (Funcao.chavNula(serv)) continue;
                aux = Funcao.RemoveAcento(dr["Nome"].ToString().ToUpper().Trim());
                if (Funcao.valData(dr["DtNas"].ToString()) && !aux.Equals("")) {
                    depen = new Dependente();
                    if (depen.getQtDepCad(serv.Cpf.Value.ToString(), aux) == 0) {
                        depen.Chave.Value = infoBD.getSequencial(depen.Chave);
                        depen.ChavServi.Value = serv.Chave.Value;
                        depen.Nome.Value = aux;
                        depen.DatNasc.Value = dr["DtNas"].ToString();
                        if (dr["Grau"].ToString().Equals("2"))
                            depen.Parent.Value = "1";
                        else
                            depen.Parent.Value = "3";
                        depen.EhDepSALF.Value = "1";
                        depen.EhDepIRRF.Value = "1";
                        depen.Defic.Value = "2";
                        depen.Univers.Value = "2";
                        depen.inserir();
                    }
                    depen = null;
                } //if (Funcao.valData(dr["DtNas"].ToString())&&!aux.Equals(""))
                serv = null;
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;
            da.Dispose();
            da = null;
            utils.finalParada();
        } //migraDepend

        /// <summary>
        /// Returns the application's event code for a source event code. When the mapping XML has a
        /// row for the code with a numeric non-zero EVENTO_RPM, that value is returned as is, so
        /// mappings saved in the XML take priority. Otherwise the built-in table below applies: 3
        /// gives 1, 289 gives 8. A code not in the table comes back negated, so 7 gives -7, which
        /// montEvtosXML treats as unmapped.
        /// </summary>
        int getCodEvtFolRPM(int codEvtFoli, string pathXMLEvtConf) {
            int ret = 0;
            if (System.IO.File.Exists(pathXMLEvtConf))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(pathXMLEvtConf);
                DataRow dr = utils.getLinhaTBL(ds.Tables[0], "CODIGO", codEvtFoli.ToString());
                if (dr != null)
                    int.TryParse(dr["EVENTO_RPM"].ToString(), out ret);
                dr = null;
                ds.Dispose();
                ds = null;
            }
            if (ret == 0) ret = codEvtFoli;
            else return ret;
            if (ret == 3) ret = 1;
            else if (ret == 9) ret = 20;
            else if (ret == 11) ret = 7;
            else if (ret == 12) ret = 20; //previdencia 13 salario
            else if (ret == 40) ret = 44;
            else if (ret == 42) ret = 43;
            else if (ret == 43) ret = 3;//salario variavel
            else if (ret == 48) ret = 19;
            else if (ret == 55) ret = 23;
            else if (ret == 57) ret = 18;
            else if (ret == 58) ret = 60;
            else if (ret == 79) ret = 11;
            else if (ret == 98) ret = 22;
            else if (ret == 100) ret = 31;
            else if (ret == 105) ret = 24;
            else if (ret == 277) ret = 30;
            else if (ret == 282) ret = 32;
            else if (ret == 284) ret = 28;
            else if (ret == 288) ret = 8;
            else if (ret == 289) ret = 8;
            else if (ret == 290) ret = 27;
            else if (ret == 295) ret = 10;
            else if (ret == 296) ret = 10;
            else if (ret == 297) ret = 10;
            else if (ret == 300) ret = 50;
            else if (ret == 301) ret = 6;
            else if (ret == 302) ret = 6;
            else if (ret == 328) ret = 21;
            else ret *= -1;
            return ret;
        } //getCodEvtFolRPM

        /// <summary>
        /// Fetches the Eventos row of the Basico database for one source event code, or null when
        /// there is none.
        /// </summary>
        public DataRow getDRFolli(int chavItem) {
            DataRow ret = null;
            string instr = "select * from Eventos where Código = " + chavItem.ToString();
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConBasico);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count > 0)
                ret = ds.Tables[0].Rows[0];
            FConBasico.Close();
            ds.Dispose();
            da = null;
            return ret;
        } //getDRFolli

        /// <summary>
        /// Adds or refreshes one source event in the mapping XML and writes the whole file back.
        /// The file is read if present; otherwise an ITENS table with CODIGO, DESCRICAO, EVENTO_RPM
        /// and DESCR_RPM is created. The code from getCodEvtFolRPM is stored as 0 (undefined) when
        /// negative; when positive it is stored with the name of that TipoEvento. An existing row
        /// keeps its description and gets only its mapping columns replaced. Because each call
        /// rereads and rewrites the file, it sees the rows written by earlier calls.
        /// </summary>
        void montEvtosXML(int chavItem, string descItem) {
            string caminho = frmMigraAssPub.getPathConfTpEvt("");
            DataSet dts = new DataSet();
            string descFolli = "";
            if (System.IO.File.Exists(caminho)) dts.ReadXml(caminho);
            else {
                dts.Tables.Add("ITENS");
                dts.Tables[0].Columns.Add("CODIGO");
                dts.Tables[0].Columns.Add("DESCRICAO");
                dts.Tables[0].Columns.Add("EVENTO_RPM");
                dts.Tables[0].Columns.Add("DESCR_RPM");
            }
            DataRow dr;
            DataRow dr1 = getDRFolli(chavItem);
            if (dr1 == null) descFolli = "Evento folli não localizado na tabela Eventos!!!";
            else descFolli = dr1["Descrição"].ToString();
            dr1 = null;
            dr = utils.getLinhaTBL(dts.Tables[0], "CODIGO", chavItem.ToString());
            int codEvtRPM = 0;
            string descEvtRPM = "";
            codEvtRPM = getCodEvtFolRPM(chavItem, caminho);
            if (codEvtRPM < 0) codEvtRPM = 0;
            else {
                TipoEvento te = new TipoEvento();
                te.Chave.Value = codEvtRPM;
                if (te.setVlrObjChave()) descEvtRPM = te.Nome.Value.ToString();
                te = null;
            }
            if (dr == null) {
                dr = dts.Tables[0].NewRow();
                dr["CODIGO"] = chavItem.ToString();
                dr["DESCRICAO"] = descFolli;
                dr["EVENTO_RPM"] = codEvtRPM;
                dr["DESCR_RPM"] = descEvtRPM;
                dts.Tables[0].Rows.Add(dr);
            }
            else {
                dr["EVENTO_RPM"] = codEvtRPM;
                dr["DESCR_RPM"] = descEvtRPM;
            }
            /*incluir novo evento*/
            if (codEvtRPM == 0 && FCriEvtDirect) {
                frmAjustEvtoMigr fAjusMigrEvt = new frmAjustEvtoMigr(caminho, edtCaminhoInst.Text, "1");
                TipoEvento te = fAjusMigrEvt.getNewEvtDirect(null, dr, false);
                if (!Funcao.chavNula(te)) {
                    dr["EVENTO_RPM"] = te.Chave.Value.ToString();
                    dr["DESCR_RPM"] = te.Nome.Value.ToString();
                }
                te = null;
                fAjusMigrEvt.Dispose();
            }
            dts.WriteXml(caminho);
            dts.Dispose();
            dts = null;
            dr = null;
        } //montEvtosXML

        /// <summary>
        /// True when the whole month of a competence ("MM/yyyy") lies inside the range in
        /// edtDatInicial and edtDataFinal. The first day must be on or after the start, and the
        /// last day on or before the end. With 01/01/2013 to 31/12/2013, "05/2013" passes and
        /// "01/2014" fails. With an end date of 15/05/2013, "05/2013" fails because 31/05 is later.
        /// </summary>
        bool taNoPeriodo(string competencia) {
            bool ret = false;
            bool aux;
            if (Funcoes.StrToDate("01/" + competencia) >= Funcoes.StrToDate(edtDatInicial.Text)) {
                DateTime CompAux = Funcoes.StrToDate("01/" + competencia);
                CompAux = CompAux.AddMonths(1);
                aux = CompAux.AddDays(-1) <= Funcoes.StrToDate(edtDataFinal.Text);
            }
            else
                aux = false;
            if (aux) ret = true;
            return ret;
        } //taNoPeriodo

        /// <summary>
        /// Builds and checks the event mapping that migraFinanc needs; returning false makes
        /// btnOk_Click skip this source folder. Each distinct Fechamentos item below 450 that
        /// occurs in a month inside the chosen period goes to montEvtosXML once. If no file was
        /// written, item 3 is added so that the file exists. Unless automatic creation was chosen,
        /// the user reviews the mapping in frmAjustEvtoMigr, and cancelling returns false. Any row
        /// still without an event then makes the result false.
        /// </summary>
        bool monTblEvtFolli(string nomDirFonte) {
            bool ret = true;
            utils.inicParada("Aguarde, ajustando os eventos...");
            frmManad fm = new frmManad();
            // Grouping by Item and AnoMês returns each pair once, but an item still repeats across
            // months; the aux list below limits it to one call per item.
            string inst = "select Item, AnoMês from Fechamentos group by Item, AnoMês";
            if(!(FConLan.State == ConnectionState.Open))FConLan.Open();
            OleDbDataAdapter da = new OleDbDataAdapter(inst, FConLan);
            DataSet ds = new DataSet();
            da.Fill(ds);
            FConLan.Close();

            string ultComp;
            int itemCod;
            string aux = "|";

            foreach (DataRow dr in ds.Tables[0].Rows) { //carregar tabela com os eventos gerais das folhas
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                itemCod = Funcoes.StrToInt(dr["Item"].ToString());
                // AnoMês "201305" is reordered into the competence "05/2013", the form that
                // valData and taNoPeriodo expect.
                ultComp = dr["AnoMês"].ToString().Substring(4, 2) + "/" + dr["AnoMês"].ToString().Substring(0, 4);
                if (!Funcao.valData("01/" + ultComp)) continue;
                if (!taNoPeriodo(ultComp)) continue;
                if (itemCod >= 450) continue;
                // aux is a list of items already handled, delimited by bars, such as "|3|12|".
                // Wrapping the code in bars stops 1 from matching inside 12.
                if (aux.IndexOf("|" + itemCod.ToString() + "|") < 0)
                    montEvtosXML(itemCod, "");
                aux += itemCod.ToString() + "|";
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;
            da = null;
            fm.Dispose();
            utils.finalParada();

            string pathEvtFolConf = frmMigraAssPub.getPathConfTpEvt("");
            if (!System.IO.File.Exists(pathEvtFolConf))
                montEvtosXML(3, "Salario");
            // When events are created automatically, the review dialog is skipped and the result
            // stays true; the undefined-event count below still runs.
            if (!FCriEvtDirect)
            {
                frmAjustEvtoMigr fAjusMigrEvt = new frmAjustEvtoMigr(pathEvtFolConf,edtCaminhoInst.Text, "1");
                if (fAjusMigrEvt.ShowDialog() != DialogResult.OK)
                    ret = false;
                fAjusMigrEvt.Dispose();
            }
            else
                ret = true;
            /*
             Só rodar esse if após a inserção geral, pois durante a importação o evento é inserido no XML
             */
            if (ret)
            {
                // Counts rows left without a mapped event; even one makes this folder's migration
                // stop before any data is copied.
                ds = new DataSet();
                ds.ReadXml(pathEvtFolConf);
                int erros = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                    if (dr["EVENTO_RPM"].ToString().Equals("") || dr["EVENTO_RPM"].ToString().Equals("0")) erros++;

                if (erros > 0)
                {
                    ret = false;
                    MessageBox.Show("Existe(m)+" + erros + " evento(s) sem definição para a Migração!!!");
                }
                ds.Dispose();
                ds = null;
            } //if(ret)
            return ret;
        } //monTblEvtFolli
        /*================================*/
        void migraFinanc(int fonte, ref int ServNaoImp) {
            // Migrates one source folder's Fechamentos rows into Folha, ResumoFolha and ItemFolha
            // records. A row is skipped when AnoMês contains "0000", when the month is outside the
            // period, when the item is 450 or more, or when the server has no link. ServNaoImp
            // counts the distinct server codes of that last case so btnOk_Click can report them.
            // Folhas, resumos and items are each looked up before insertion, so repeated runs add
            // only what is missing. The mapping XML is read without an existence check and must
            // already exist.
            utils.inicParada("Aguarde, migrando o financeiro...");
            string instr = "select * from Fechamentos";
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConLan);
            DataSet dtsLan = new DataSet();
            da.Fill(dtsLan);
            FConLan.Close();
            string comp;
            // The global:: prefix is needed because, inside the Folha namespace, the bare name
            // Folha refers to the namespace rather than the class.
            global::Folha.Folha fol;
            ResumoFolha resum;
            ServiVincul vincul;
            ItemFolha itenFol;
            int itemCod;
            string tipoFol;
            string listServNIm = "|";
            ServNaoImp = 0;

            string caminho = frmMigraAssPub.getPathConfTpEvt("");
            DataSet ds = new DataSet();
            ds.ReadXml(caminho);

            foreach (DataRow dr in dtsLan.Tables[0].Rows) {
                utils.cancParada(dtsLan.Tables[0].Rows.Count, false);
                if(dr["AnoMês"].ToString().IndexOf("0000")>=0)continue;
                itemCod = Funcoes.StrToInt(dr["Item"].ToString());

                comp = getPrimDiaAnoMes(dr["AnoMês"].ToString()).ToString("MM/yyyy");
                if (!taNoPeriodo(comp)) continue;
                if (itemCod >= 450) continue;

                vincul = new ServiVincul();
                vincul = vincul.getVincul(getCodServFolli(fonte, Funcoes.StrToInt(dr["Código"].ToString())), "");
                if (Funcao.chavNula(vincul)) {
                    // listServNIm holds the codes already counted, delimited by bars, so a server
                    // missing from many rows is counted only once.
                    if (listServNIm.IndexOf("|" + dr["Código"].ToString() + "|") < 0) {
                        listServNIm += dr["Código"].ToString() + "|"; //servidor não existe
                        ServNaoImp++;
                    }
                    continue;
                }

                // Items up to 269 are stored with type "V" and higher items with type "D".
                if (itemCod <= 269) tipoFol = "V"; else tipoFol = "D";

                string bscDesc = "FOLHA NORMAL DO MES " + comp + " (FOLLI)";
                string Tipo = "1";

                // These five items go to the "13 SALARIO" payroll (Tipo "3"); every other item
                // goes to the normal payroll (Tipo "1").
                switch (itemCod) {
                    case 79:
                    case 290:
                    case 297:
                    case 302:
                    case 328:
                        Tipo = "3";
                        bscDesc = "FOLHA 13 SALARIO MES " + comp + " (FOLLI)";
                        break;
                } //switch

                fol = new global::Folha.Folha();
                // getFolha searches by competence digits, type and the character '1'. When none is
                // found, a new folha is created whose FolVinc points to itself, dated the 10th of
                // the month. Example: comp "05/2013" gives Compet "052013" and Data "10/05/2013".
                fol = fol.getFolha(Funcao.soNumero(comp), Tipo[0], '1');
                if (Funcao.chavNula(fol)) {
                    fol = new global::Folha.Folha();
                    fol.Chave.Value = infoBD.getSequencial(fol.Chave);
                    fol.FolVinc.Value = fol.Chave.Value;
                    fol.Tipo.Value = Tipo;
                    fol.Data.Value = "10/" + comp;
                    fol.Compet.Value = Funcao.soNumero(comp);
                    fol.CompGFIP.Value = fol.Compet.Value;
                    fol.SubTipo.Value = "1";
                    fol.Status.Value = "2";
                    fol.Titulo.Value = bscDesc;
                    fol.EhCompl.Value = "2";

                    fol.inserir();
                }//if(Funcao.chavNula(fol))

                resum = new ResumoFolha();
                resum = resum.getResumo(Funcoes.StrToInt(fol.Chave.Value.ToString()), vincul.CodVincul.Value.ToString());

                // The period row for this exact month is found with AnoMês in "yyyyMM" form, such
                // as "201305". It updates the link's Secretaria, Cargo and Funcao in memory only;
                // the link is never saved here. These values go into the resumo only when it is
                // created just below, so a new resumo records that month's unit and cargo.
                DataRow drPeriod = getDRPeriod(dr, Funcoes.StrToDate("01/" + comp).ToString("yyyyMM"));
                if(drPeriod!=null){
                    Cargo carg = new Cargo();
                    carg = carg.getCargo(getTxtFmt(drPeriod["Cargo"].ToString()));

                    UnidOrcam uo = new UnidOrcam();
                    uo = uo.getUOByCodUO(fonte.ToString() + Funcao.soNumero(drPeriod["Departamento"].ToString()));
                    if (Funcao.chavNula(uo)) {
                        uo = new UnidOrcam();
                        addUO(ref uo, fonte, "Secretaria: " + uo.Chave.Value.ToString(), Funcao.soNumero(drPeriod["Departamento"].ToString()));
                    }
                    vincul.Secretaria.Value = uo.Chave.Value.ToString();
                    uo = null;

                    if (carg != null) {
                        vincul.Cargo.Value = carg.Chave.Value.ToString();
                        vincul.Funcao.Value = vincul.Cargo.Value.ToString();
                    }
                    carg = null;
                }

                if (Funcao.chavNula(resum)) {
                    resum = new ResumoFolha();
                    resum.Chave.Value = infoBD.getSequencial(resum.Chave);
                    resum.ChavFol.Value = fol.Chave.Value;
                    resum.Funcao.Value = vincul.Funcao.Value;
                    resum.Pendente.Value = "2";
                    resum.Matricula.Value = vincul.CodVincul.Value;
                    resum.Secao.Value = vincul.Secao.Value;
                    resum.Secretaria.Value = vincul.Secretaria.Value;
                    resum.Setor.Value = vincul.Setor.Value;
                    resum.TipPrev.Value = vincul.TipPrevid.Value;
                    resum.inserir();
                } //if (Funcao.chavNula(resum))
                /*Pegar o XML e recuperar a chave do evento*/
                DataRow drEvLog = utils.getLinhaTBL(ds.Tables[0], "CODIGO", itemCod.ToString());
                if (drEvLog == null) continue;
                itemCod = Funcoes.StrToInt(drEvLog["EVENTO_RPM"].ToString());
                drEvLog = null;

                itenFol = new ItemFolha();
                itenFol.CodEvent.Value = itemCod;
                itenFol.ChavResumo.Value = resum.Chave.Value;
                // ItemFolha is found by event and resumo. When one mapped event appears more than
                // once for the same resumo, for example from several source items mapped to one
                // code, only the first value and hours are kept.
                if (!itenFol.setVlrObjChave()) {
                    itenFol = new ItemFolha();
                    itenFol.CodEvent.Value = itemCod;
                    itenFol.ChavResumo.Value = resum.Chave.Value;
                    itenFol.Tipo.Value = tipoFol;
                    itenFol.Qtde.Value = dr["Horas"].ToString();
                    itenFol.Valor.Value = dr["Valor"].ToString();
                    itenFol.inserir();
                }
                fol = null;
                vincul = null;
                resum = null;
                itenFol = null;
            } //foreach(DataRow dr in dtsLan.Tables[0].Rows)
            dtsLan.Dispose();
            dtsLan = null;
            da = null;
            ds.Dispose();
            ds = null;
            utils.finalParada();
        } //migraFinanc

        /// <summary>
        /// Aligns cargo salaries with the last paid month. For each Funcao in the normal payroll
        /// (type 1) of edtUltMesFolli whose event 1 has quantity 30 or 100, the CargoSalario value
        /// is replaced when it differs. If a function appears with several values, the last row
        /// processed wins. Only existing salary rows are changed; none is created here.
        /// </summary>
        void ajustVlrSal() {
            string instr = "select RF.FUNCA_SERVI, IT.VALOR_EVENT from itens_resumo IT join resumo_folha RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.TIPO_FOLHA = 1 and IT.CODIG_EVENT = 1 and F.MES_FOLHA = '" +
                Funcao.soNumero(edtUltMesFolli.Text) + "' and (IT.QUANT_EVENT = 30 or IT.QUANT_EVENT = 100) group by RF.FUNCA_SERVI, IT.VALOR_EVENT";
            DataSet ds = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
            CargoSalario car;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                car = new CargoSalario();
                car = car.getCS(Funcoes.StrToInt(dr["FUNCA_SERVI"].ToString()));
                if (!Funcao.chavNula(car) &&
                    Funcoes.StrToCurr(car.Valor.Value.ToString()) != Funcoes.StrToCurr(dr["VALOR_EVENT"].ToString())) {
                    car.Valor.Value = dr["VALOR_EVENT"].ToString();
                    car.alterar();
                }
                car = null;
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;

        } //ajustVlrSal

        /// <summary>
        /// Creates fixed events from the last paid month. Every item of the normal payroll of
        /// edtUltMesFolli becomes an EventFixo with the same matricula, event, quantity and value,
        /// unless one already exists. For new fixed events of event 1 with quantity 30, the salary
        /// the cargo currently yields for that month is computed. When it is 0 and the paid value
        /// differs, the function's CargoSalario takes the paid value, so salaries left at 0 by
        /// criaCarg get filled.
        /// </summary>
        void addEvtFixo() {
            utils.inicParada("Aguarde, atualizando os eventos fixos...");
            string instr = "select RF.CODIG_VINCU, IT.CODIG_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT from itens_resumo IT join resumo_folha RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.TIPO_FOLHA = 1 and F.MES_FOLHA = '"+Funcao.soNumero(edtUltMesFolli.Text)+"'";
            DataSet ds = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
            EventFixo even;
            ServiVincul vincul;
            CargoSalario csal;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                even = new EventFixo();
                even.Matricula.Value = dr["CODIG_VINCU"].ToString();
                even.CodEvent.Value = dr["CODIG_EVENT"].ToString();
                if (!even.setVlrObjChave()) {
                    even = new EventFixo();
                    even.Matricula.Value = dr["CODIG_VINCU"].ToString();
                    even.CodEvent.Value = dr["CODIG_EVENT"].ToString();
                    even.Qtde.Value = dr["QUANT_EVENT"].ToString();
                    even.Valor.Value = dr["VALOR_EVENT"].ToString();
                    even.Ativo.Value = "1";
                    even.inserir();

                    if (even.CodEvent.Value.ToString().Equals("1") && even.Qtde.Value.ToString().Equals("30")) {
                        vincul = new ServiVincul();
                        vincul.CodVincul.Value = even.Matricula.Value.ToString();
                        vincul.setVlrObjChave();
                        Cargo car = new Cargo();
                        double salario = car.getSalBasMens(vincul, Funcoes.StrToDate("01/" + edtUltMesFolli.Text), false, false, 1);
                        if(salario!=Funcoes.StrToCurr(even.Valor.Value.ToString()))
                            if(salario==0){
                                csal = new CargoSalario();
                                csal = csal.getCS(Funcoes.StrToInt(vincul.Funcao.Value.ToString()));
                                if (!Funcao.chavNula(csal) &&
                                    Funcoes.StrToCurr(csal.Valor.Value.ToString()) != Funcoes.StrToCurr(even.Valor.Value.ToString())) {
                                    csal.Valor.Value = even.Valor.Value.ToString();
                                    csal.alterar();
                                }
                                csal = null;
                            }
                        car = null;
                        vincul = null;
                    }
                } //if(!even.setVlrObjChave())
                even = null;
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;
            utils.finalParada();
        } //addEvtFixo

        /// <summary>
        /// Deletes budget units that no resumo and no link refers to. In btnOk_Click it runs last,
        /// after payroll migration has attached resumos to units, so only units that ended up
        /// unused are removed.
        /// </summary>
        void remSecNaoUtil() {
            utils.inicParada("Removendo UO não utilizadas...");
            string instr = "delete from SECRETARIA SEC where SEC.CODIG_SECRE not in(select RF.EMPRE_SERVI from RESUMO_FOLHA RF) and SEC.CODIG_SECRE not in(select SV.CODIG_EMPRE from SERVI_VINCU SV)";
            UnidOrcam uo = new UnidOrcam();
            uo.ExecBco.alterBD(instr);
            uo = null;
            utils.finalParada();
        } //remSecNaoUtil

        /// <summary>
        /// Adjusts pension data for one source folder from the Reserva2 column of Funcionários.
        /// Every migrated link gets Setor "3". Links marked SIM get Setor "2" and TipPrevid "2",
        /// and in all their resumos event 8 becomes 9, event 27 becomes codIPM13 and event 7
        /// becomes 15. All resumos of the link then receive its Setor and TipPrevid, and the link
        /// is saved. Links not marked SIM keep their current TipPrevid.
        /// </summary>
        void ajusIPMFolli(string nomDirFonte, int fonte, int codIPM13) {
            string caminho = edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte + "\\FolhaFun.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return;
            }

            utils.inicParada("Aguarde, ajustando o IPM...");
            frmManad fm = new frmManad();
            string instr = "select FC.Código, FC.Reserva2 from Funcionários FC";
            // The method opens its own connection, so it does not depend on criaConexoes; the
            // connection is disposed at the end.
            OleDbConnection Conn = fm.getConAcess(caminho);
            OleDbDataAdapter da = new OleDbDataAdapter(instr, Conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            Conn.Close();
            ServiVincul vincul;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                vincul = new ServiVincul();
                vincul = vincul.getVincul(getCodServFolli(fonte, Funcoes.StrToInt(dr["Código"].ToString())), "");
                if (!Funcao.chavNula(vincul)) {
                    vincul.Setor.Value = "3";
                    if (dr["Reserva2"].ToString().ToUpper().Equals("SIM")) {
                        vincul.Setor.Value = "2";
                        vincul.TipPrevid.Value = "2";
                        instr = "update ITENS_RESUMO IT set CODIG_EVENT = '9' where IT.codig_event = '8' and " +
                            "IT.codig_resum in (select RF.codig_resum from resumo_folha RF where " +
                            "RF.codig_vincu = '" +vincul.CodVincul.Value.ToString()+"')";
                        vincul.ExecBco.alterBD(instr);
                        instr = "update ITENS_RESUMO IT set CODIG_EVENT = '" + codIPM13.ToString() + "' where IT.codig_event = '27' and " +
                            "IT.codig_resum in (select RF.codig_resum from resumo_folha RF where " +
                            "RF.codig_vincu = '" + vincul.CodVincul.Value.ToString() + "')";
                        vincul.ExecBco.alterBD(instr);
                        instr = "update ITENS_RESUMO IT set CODIG_EVENT = '15' where IT.codig_event = '7' and " +
                            "IT.codig_resum in (select RF.codig_resum from resumo_folha RF where " +
                            "RF.codig_vincu = '" + vincul.CodVincul.Value.ToString() + "')";
                        vincul.ExecBco.alterBD(instr);
                    }

                    instr = "update RESUMO_FOLHA RF set RF.SETOR_SERVI = '" +vincul.Setor.Value.ToString()+"', " +
                        "RF.TPPRE_RESUM = '"+vincul.TipPrevid.Value.ToString()+"' where RF.codig_vincu = '" +
                        vincul.CodVincul.Value.ToString()+"'";
                    vincul.ExecBco.alterBD(instr);
                    vincul.alterar();
                }
                vincul = null;
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;
            Conn.Dispose();
            da.Dispose();
            fm.Dispose();
            utils.finalParada();
        }//ajusIPMFolli

        /// <summary>
        /// Offers two pension repairs. Option 1 works across the whole database: every resumo's
        /// TPPRE_RESUM is reset to '1' and then set to '2' for resumos containing the event linked
        /// to 9. If events linked to 7 and 15 both exist, the first is replaced by the second in
        /// resumos now marked '2'. Option 2 asks for an event code, checks that it exists, and runs
        /// ajusIPMFolli for each source folder found.
        /// </summary>
        void btnAttIPM_Click(object sender, EventArgs e) {
            string exe = "";
            frmOpcoes f = new frmOpcoes();
            f.rbOpcao_1.Text = "Atualizar histórico de Previdência Municipal de Migrações";
            f.rbOpcao_2.Text = "Ajustar migração previdencia de base Acces do Folli";
            if (f.ShowDialog() == DialogResult.OK) {
                if (f.rbOpcao_1.Checked) exe = "1";
                else if (f.rbOpcao_2.Checked) exe = "2";
            }
            f.Dispose();
            if (exe.Equals("")) return;
            if (exe.Equals("1")) {
                // getEvByEvVinc gives the local event whose linked code is the number passed. A
                // result of 0 or less means there is none, and without the first event nothing is
                // done.
                int codIPM = TipoEvento.getEvByEvVinc(9);
                int codSSF = TipoEvento.getEvByEvVinc(7);
                int codIpmMunic13 = TipoEvento.getEvByEvVinc(15);
                if (!(codIPM > 0)) {
                    Funcao.msgErroSimpl("Não foi encontrado o evento de Previdencia Municipal!");
                    return;
                }
                utils.inicParada("Aguarde, ajustando a Prev. Municipal...");
                ExecBanco ebAux = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                string instr = "select RF.CODIG_RESUM from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM where " +
                    "IT.CODIG_EVENT = '" + codIPM + "'";
                DataSet ds = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
                // The blanket reset comes before the loop, so cancelling the loop leaves the
                // remaining resumos at '1'. The next step selects resumos marked '2', so it
                // depends on this marking being finished first.
                ebAux.alterBD("update RESUMO_FOLHA RF set RF.TPPRE_RESUM = '1'");
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    if (utils.cancParada(ds.Tables[0].Rows.Count, true)) { break; }
                    instr = "update RESUMO_FOLHA RF set RF.TPPRE_RESUM = '2' where RF.CODIG_RESUM = '" +
                        dr["CODIG_RESUM"].ToString() + "'";
                    ebAux.alterBD(instr);
                } //foreach (DataRow dr in ds.Tables[0].Rows)
                ds.Dispose();
                ds = null;
                utils.finalParada();

                if (codSSF > 0 && codIpmMunic13 > 0) {
                    utils.inicParada("Ajustando o Salário Familia Municipal...");
                    instr = "select RF.CODIG_RESUM from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM where " +
                        "RF.TPPRE_RESUM = '2' and IT.CODIG_EVENT = '" + codSSF + "'";
                    ds = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
                    foreach (DataRow dr in ds.Tables[0].Rows) {
                        if (utils.cancParada(ds.Tables[0].Rows.Count, true)) { break; }
                        instr = "update ITENS_RESUMO IT set IT.CODIG_EVENT = '" + codIpmMunic13.ToString() + "' where " +
                        "IT.CODIG_RESUM = '" + dr["CODIG_RESUM"].ToString() + "' and IT.CODIG_EVENT = '" + codSSF + "'";
                        ebAux.alterBD(instr);
                    } //foreach (DataRow dr in ds.Tables[0].Rows)
                    ds.Dispose();
                    ds = null;
                }//if (codSSF > 0 && codIpmMunic13 > 0)

                ebAux = null;
                utils.finalParada();
            } else {
                /*Campo: reserva2: informando um row.fields(28) comparar com "SIM" e colocar server.setor=2 e vincul.tipPrevid=2*/
                exe = "";
                exe = utils.inputQuery("Informe o código do evento Prev.Munic. do 13 Salário", exe, false);
                if (exe.Trim().Equals("")) return;
                TipoEvento te = new TipoEvento();
                te.Chave.Value = exe;
                if (!te.setVlrObjChave()) exe = "0";
                te = null;
                if(Funcoes.StrToInt(exe)==0){
                    Funcao.msgErroSimpl("Código do evento Prev.Munic. do 13 Salário inválido!!!");
                    return;
                }
                int qtdeDir = 0;
                // Source numbers 1 to 7 are tried, first with "00" padding (Fonte001) and then
                // without (Fonte1); the first folder name that exists is used.
                for (int i = 1; i < 8; i++) {
                    string nomDir = "Fonte00"+i;
                    bool tem = System.IO.Directory.Exists(edtCaminhoInst.Text + "\\Folha\\" + nomDir);
                    if (!tem) {
                        nomDir = "Fonte" + i;
                        tem = System.IO.Directory.Exists(edtCaminhoInst.Text + "\\Folha\\" + nomDir);
                    }
                    if (tem) {
                        ajusIPMFolli(nomDir, i, Funcoes.StrToInt(exe));
                        qtdeDir++;
                    } 
                } //for
                MessageBox.Show("Qtde de diretório(s) fonte(s) listado(s): "+qtdeDir.ToString());
            } //else

        } //btnAttIPM_Click

        /// <summary>
        /// Sets Setor on every migrated link of one source folder from the Livre1 column: "T" in
        /// any case gives "3", and anything else gives "2". All resumos of the link get the same
        /// Setor, and the link is saved. btnOk_Click calls this after migraFinanc, so it overrides
        /// the Setor that migraServidor_Vincul derived from the unit name.
        /// </summary>
        void ajusSituaEducDalnolor(string nomDirFonte, int fonte) {
            string caminho = edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte + "\\FolhaFun.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return;
            }

            utils.inicParada("Aguarde, ajustando a situação funcional...");
            frmManad fm = new frmManad();
            string instr = "select FC.Código, FC.Livre1 from Funcionários FC";
            OleDbConnection Conn = fm.getConAcess(caminho);
            OleDbDataAdapter da = new OleDbDataAdapter(instr, Conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            Conn.Close();
            ServiVincul vincul;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                vincul = new ServiVincul();
                vincul = vincul.getVincul(getCodServFolli(fonte, Funcoes.StrToInt(dr["Código"].ToString())), "");
                if (!Funcao.chavNula(vincul)) {
                    vincul.Setor.Value = "2";
                    if (dr["Livre1"].ToString().ToUpper().Equals("T"))
                        vincul.Setor.Value = "3";
                    instr = "update RESUMO_FOLHA RF set RF.SETOR_SERVI = '" + vincul.Setor.Value.ToString() + "' where RF.codig_vincu = '" +vincul.CodVincul.Value.ToString()+"'";
                    vincul.ExecBco.alterBD(instr);
                    vincul.alterar();
                }
                vincul = null;
            } //foreach (DataRow dr in ds.Tables[0].Rows)
            ds.Dispose();
            ds = null;
            Conn.Dispose();
            da.Dispose();
            fm.Dispose();
            utils.finalParada();
        }//ajusSituaEducDalnolor

        /// <summary>
        /// Set in btnOk_Click to true when the user declines to create events one by one.
        /// montEvtosXML then creates unmapped events directly, and monTblEvtFolli skips its review
        /// dialog.
        /// </summary>
        bool FCriEvtDirect = false;
        /// <summary>
        /// Runs the full migration. The last paid month is required, because migraServidor_Vincul,
        /// ajustVlrSal and addEvtFixo compare against it. The button stays disabled during the run
        /// so it cannot be started twice. Each source folder from 1 to 7 that exists and opens is
        /// migrated only if its event mapping validates; a folder that fails is skipped and the
        /// loop goes on. When at least one folder ran, salary values, fixed events and unit cleanup
        /// follow once for the whole database.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e) {
            if (Funcao.soNumero(edtUltMesFolli.Text).Equals("")) {
                MessageBox.Show("O último mês deverá ser informado!!!");
                edtUltMesFolli.Focus();
                return;
            }
            // Answering No, the default button, sets FCriEvtDirect to true.
            FCriEvtDirect = MessageBox.Show("Deseja criar os eventos um a um?", "Nexo Sistemas", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No;
            btnOk.Enabled = false;
            string nomDirFonte;
            bool fonContr;
            int qtdeFontes = 0;
            int servNIm = 0;
            string resumoServNIm = "";
            for (int i = 1; i < 8; i++) {
                nomDirFonte = "Fonte00" + i;
                fonContr = System.IO.Directory.Exists(edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte);
                if (!fonContr) {
                    nomDirFonte = "Fonte" + i;
                    fonContr = System.IO.Directory.Exists(edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte);
                }
                if (fonContr) {
                    if (criaConexoes(nomDirFonte)) {
                        if (monTblEvtFolli(nomDirFonte)) {
                            lblFonte.Text = "Migrando ---> " + nomDirFonte + "...";
                            // DoEvents lets the label repaint before the long synchronous steps
                            // that follow.
                            Application.DoEvents();
                            migraCargos();
                            migraSecret(i);
                            migraServidor_Vincul(i);
                            migraDepend(i);
                            // migraFinanc resets servNIm, so each folder reports its own count of
                            // servers whose payroll rows were skipped.
                            migraFinanc(i, ref servNIm); if (servNIm > 0) resumoServNIm += "Financeiro não importado fonte" + i + ": " + servNIm + "\n";
                            ajusSituaEducDalnolor(nomDirFonte, i);
                            qtdeFontes++;
                        } //if (monTblEvtFolli())
                    } //if(criaConexoes(nomDirFonte))
                } //if (fonContr)
            } //for
            if (qtdeFontes > 0) {
                ajustVlrSal();
                addEvtFixo();
                remSecNaoUtil();
                MessageBox.Show("Quantidade de Diretório Fonte: " + qtdeFontes);
                if (!resumoServNIm.Equals("")) MessageBox.Show(resumoServNIm);
            }else MessageBox.Show("Nenhuma fonte foi importada!!!");
            btnOk.Enabled = true;
        } //btnOk_Click

        /// <summary>
        /// Saves the shared connection's UsuarLog and sets it to 0 while the form is open;
        /// FormClosed restores it. Fills the default period, from the first of the current month to
        /// 31 December of the current year. Proposes as last paid month the month of the latest
        /// normal payroll (type 1, complement 2, subtype 1). Without such a payroll the cargo
        /// adjustment button stays disabled.
        /// </summary>
        void frmMigraFolli_Shown(object sender, EventArgs e) {
            FCodUsLog = infoBD.ObjConexao.UsuarLog;
            infoBD.ObjConexao.UsuarLog = 0;
            lblFonte.Text = "";
            edtDatInicial.Text = "01/"+DateTime.Now.ToString("MM/yyyy");
            edtDataFinal.Text = "31/12/" + DateTime.Now.ToString("yyyy");
            string instr = "select max(DATA_FOLHA) from FOLHA where TIPO_FOLHA = '1' and COMPL_FOLHA = '2' and SUBTP_FOLHA = '1'";
            DataSet ds =  infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
                    edtUltMesFolli.Text = Funcoes.StrToDate(ds.Tables[0].Rows[0][0].ToString()).ToString("MM/yyyy");
            ds.Dispose();
            ds = null;
            if (Funcao.soNumero(edtUltMesFolli.Text).Equals(""))
                btnAjusCarg.Enabled = false;
        }

        void frmMigraFolli_FormClosed(object sender, FormClosedEventArgs e) {
            infoBD.ObjConexao.UsuarLog = FCodUsLog;
        }

        /// <summary>
        /// Redoes only the payroll history of each source folder, followed by ajustVlrSal and
        /// addEvtFixo. It does not rebuild the event mapping, so it uses the XML left by an earlier
        /// full run. It migrates no servers, so rows for servers without a link are skipped.
        /// </summary>
        void btnCorrFinan_Click(object sender, EventArgs e) {
            if (Funcao.soNumero(edtUltMesFolli.Text).Equals("")) {
                MessageBox.Show("O último mês deverá ser informado!!!");
                edtUltMesFolli.Focus();
                return;
            }
            string nomDirFonte;
            bool fonContr;
            int qtdeFontes = 0;
            int servNIm = 0;
            for (int i = 1; i < 8; i++) {
                nomDirFonte = "Fonte00" + i;
                fonContr = System.IO.Directory.Exists(edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte);
                if (!fonContr) {
                    nomDirFonte = "Fonte" + i;
                    fonContr = System.IO.Directory.Exists(edtCaminhoInst.Text + "\\Folha\\" + nomDirFonte);
                }
                if (fonContr) {
                    if (criaConexoes(nomDirFonte)) {
                        lblFonte.Text = "Migrando ---> " + nomDirFonte + "...";
                        Application.DoEvents();
                        migraFinanc(i, ref servNIm);
                        qtdeFontes++;
                    } //if(criaConexoes(nomDirFonte))
                } //if (fonContr)
            } //for
            if (qtdeFontes > 0) {
                ajustVlrSal();
                addEvtFixo();
                MessageBox.Show("Quantidade de Diretório Fonte: " + qtdeFontes);
            } else MessageBox.Show("Nenhuma fonte foi importada!!!");
        } //btnCorrFinan_Click

        /// <summary>
        /// Opens the cargo value adjustment dialog for the last paid month, which must be filled in
        /// first.
        /// </summary>
        void btnAjusCarg_Click(object sender, EventArgs e) {
            if (Funcao.soNumero(edtUltMesFolli.Text).Equals("")) {
                MessageBox.Show("O último mês deverá ser informado!!!");
                edtUltMesFolli.Focus();
                return;
            }
            frmAjusVlrCargoMig fajvl = new frmAjusVlrCargoMig(edtUltMesFolli.Text);
            fajvl.ShowDialog();
            fajvl.Dispose();
        }

        /// <summary>
        /// Merges servers that share a CPF. For each CPF held by more than one server, codes are
        /// read in descending order. The highest code is kept, or the highest code with a PASEP
        /// when any has one. The other codes are joined with commas; their links are moved to the
        /// kept code and those servers are deleted. Example: codes 30, 20 and 10 with a PASEP only
        /// on 20 keep 20; "|30|20|10|" loses "|20|", becoming "|30|10|" and then "30,10".
        /// </summary>
        void btnUnifCPFs_Click(object sender, EventArgs e) {
            utils.inicParada("Aguarde, verificando duplicidades!!!");
            string instr = "select S.CPF_SERVI, count(S.CODIG_SERVI) as QTDE from SERVIDOR S where S.CPF_SERVI is not null " +
                "group by S.CPF_SERVI";
            DataSet dtsCpfReps = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
            DataTable dtCpfEnvol = new DataTable();
            dtCpfEnvol.Columns.Add("CPF");
            dtCpfEnvol.Columns.Add("NOVO_CODIGO");
            dtCpfEnvol.Columns.Add("CODIG_ENVOLV");
            DataRow newDr;
            DataSet ds = null;
            string novoCodigo = ""; string pasepEncont = ""; string servEncont = "";
            foreach(DataRow dr in dtsCpfReps.Tables[0].Rows){
                utils.cancParada(dtsCpfReps.Tables[0].Rows.Count, false);
                if (Funcoes.StrToInt(dr["QTDE"].ToString()) <= 1) continue;
                newDr = dtCpfEnvol.NewRow();
                newDr["CPF"] = dr["CPF_SERVI"].ToString();
                instr = "select S.CODIG_SERVI, S.PASEP_SERVI from SERVIDOR S where S.CPF_SERVI = '" + dr["CPF_SERVI"].ToString().Replace("'", "''") + "'" +
                    "  order by S.CODIG_SERVI desc";
                ds = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
                novoCodigo = "";
                pasepEncont = "";
                servEncont = "|";
                
                foreach(DataRow dr1 in ds.Tables[0].Rows){
                    if (novoCodigo.Equals("")) novoCodigo = dr1["CODIG_SERVI"].ToString();
                    if (!dr1["PASEP_SERVI"].ToString().Trim().Equals(""))
                        if (pasepEncont.Equals(""))
                            pasepEncont = dr1["CODIG_SERVI"].ToString();
                    servEncont += dr1["CODIG_SERVI"].ToString() + "|";
                } //foreach

                ds.Dispose();
                ds = null;
                if (!pasepEncont.Equals("")) novoCodigo = pasepEncont;
                // Removing the kept code and the outer bars leaves a comma list ready for an SQL
                // IN clause.
                servEncont = servEncont.Replace("|" + novoCodigo + "|", "|");
                if(servEncont[servEncont.Length-1].ToString().Equals("|")) servEncont = servEncont.Remove(servEncont.Length - 1);
                if(servEncont[0].ToString().Equals("|")) servEncont = servEncont.Remove(0, 1);
                servEncont = servEncont.Replace("|", ",");
                    
                newDr["NOVO_CODIGO"] = novoCodigo;
                newDr["CODIG_ENVOLV"] = servEncont;
                dtCpfEnvol.Rows.Add(newDr);
            } //foreach(DataRow dr in dtsCpfReps.Tables[0].Rows)
            dtsCpfReps.Dispose();
            dtsCpfReps = null;
            newDr = null;
            utils.finalParada();
            if (dtCpfEnvol.Rows.Count > 0) {
                utils.inicParada("Aguarde, verificando duplicidades!!!");
                ExecBanco ebAux = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                foreach (DataRow dr in dtCpfEnvol.Rows){
                    utils.cancParada(dtCpfEnvol.Rows.Count, false);
                    // Links are moved before the servers are deleted, so no link is left pointing
                    // to a removed server.
                    instr = "update SERVI_VINCU SV set SV.CODIG_SERVI = '" + dr["NOVO_CODIGO"].ToString() + "' where SV.CODIG_SERVI in (" + dr["CODIG_ENVOLV"].ToString() + ")";
                    ebAux.alterBD(instr);
                    instr = "delete from SERVIDOR where CODIG_SERVI in (" + dr["CODIG_ENVOLV"].ToString() + ")";
                    ebAux.alterBD(instr);
                } //foreach (DataRow dr in dtCpfEnvol.Rows)
                ebAux = null;
                utils.finalParada();
            }else MessageBox.Show("Não existem CPFs duplicados");
            dtCpfEnvol.Dispose();
        } //btnUnifCPFs_Click

        /// <summary>
        /// Fills in missing CBO numbers. For each Profissões row whose code is also a cargo key,
        /// the cargo's CBO is set from NumCBO when the cargo has none and the source value has
        /// digits. Cargos with sequence-generated keys match no source code and are left alone. The
        /// final message gives how many cargos were saved.
        /// </summary>
        void btnAjustCBO_Click(object sender, EventArgs e) {

            string caminho = edtCaminhoInst.Text + "\\Folha\\Basico\\FolhaDBE.Mdb";
            if (!System.IO.File.Exists(caminho)) {
                MessageBox.Show("O arquivo: " + caminho + " não foi encontrado!!!");
                return;
            }
            frmManad fm = new frmManad();
            if (FConBasico == null) FConBasico = fm.getConAcess(caminho);
            fm.Dispose();

            utils.inicParada("Aguarde, ajustandos os CBOS...");
            string instr = "select * from Profissões";
            OleDbDataAdapter da = new OleDbDataAdapter(instr, FConBasico);
            DataSet ds = new DataSet();
            da.Fill(ds);

            Cargo carg;
            int cont = 0;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                carg = new Cargo();
                carg.Chave.Value = dr["Código"].ToString().ToString();
                if(carg.setVlrObjChave())
                if (Funcao.soNumero(carg.Cbo.Value.ToString()).Equals(""))
                    if (!Funcao.soNumero(dr["NumCBO"].ToString()).Equals("")) {
                        carg.Cbo.Value = Funcao.soNumero(dr["NumCBO"].ToString());
                        if (carg.alterar()) cont++;
                    }
                carg = null;
            }
            da = null;
            ds.Dispose();
            ds = null;
            FConBasico.Close();
            utils.finalParada();
            MessageBox.Show("Qtde de Cargos com CBO alterada: " + cont.ToString(), "Nexo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Runs a table of prepared SQL statements through frmPrincipal.execSQLPront; a null or
        /// empty table does nothing.
        /// </summary>
        void execInstruc(DataTable tblInstruc) {
            if (tblInstruc == null) return;
            if (tblInstruc.Rows.Count == 0) return;
            ExecBanco eb = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            frmPrincipal.execSQLPront(tblInstruc, eb, true);
            eb = null;
        } //execInstruc

        /// <summary>
        /// Shows a menu of extra tools and calls itself again after each choice. ultPosSelec 0
        /// shows the top menu, while 1 or 2 opens that submenu directly. After a submenu action it
        /// reopens the same submenu, and when the submenu is left it returns to the top menu with
        /// 0. Leaving the top menu, with any choice other than 1 or 2, ends the chain. Each call
        /// builds its own instruction table.
        /// </summary>
        void clicF6(int ultPosSelec) {
            // Processes pending window messages eleven times, with a 10 ms sleep each time, before
            // the menu is shown.
            for (int k = 0; k <= 10; k++) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            string[] vtexo = {"Dados do Esocial", "Exportar/Ajustar eventos"};
            int posAux = ultPosSelec;
            if (posAux == 0) posAux = frmFuncoes.getPosConsult("Funções extras", ultPosSelec, vtexo);

            DataTable dtsInstructions = new DataTable();
            dtsInstructions.Columns.Add("INSTRUCAO");
            string instr;
            switch (posAux) {
                case 1://Dados do eSocial
                    vtexo = new string[] { "Alterar último lote", "Exportar por período", "Importar dados xml" };
                    posAux = frmFuncoes.getPosConsult("Dados do eSocial", 0, vtexo);
                    switch (posAux) {
                        // Sets the last eSocial batch number in SEQUENCIAL, updating the row when
                        // it exists and inserting it otherwise. This happens only for a value
                        // above 0 and only after confirmation.
                        case 1:
                            string pLastLot = "0";
                            Sequencial seq = new Sequencial();
                            seq.Tabela.Value = "ESOCIAL";
                            bool tem = false;
                            if (seq.setVlrObjChave()) {
                                pLastLot = seq.UltSequen.Value.ToString();
                                tem = true;
                            }
                            pLastLot = utils.inputQuery("Informe o último lote enviado:", pLastLot);
                            if (Funcoes.StrToInt(pLastLot) > 0)
                                if (MessageBox.Show("Deseja mesmo alterar o sequencial do ESocial?", "Nexo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                                    if(tem)instr = "update SEQUENCIAL set ULTIM_SEQUE = " + Funcoes.StrToInt(pLastLot) + " where TABEL_SEQUE = 'ESOCIAL'";
                                    else instr = "insert into SEQUENCIAL (ULTIM_SEQUE, TABEL_SEQUE) values(" + Funcoes.StrToInt(pLastLot) + ", 'ESOCIAL')";
                                    dtsInstructions.Rows.Add(new object[] { instr });
                                }
                            seq = null;
                            execInstruc(dtsInstructions);
                            dtsInstructions.Dispose(); dtsInstructions = null;
                            break;
                        // Exports selected ESOCIAL rows to an XML file. The user picks the file
                        // and a date range, which defaults to the current month so far, then picks
                        // batches among those dated in range. The chosen rows are copied into a
                        // clone of the table and saved.
                        case 2:
                            SaveFileDialog svdlgEsoc = new SaveFileDialog();
                            svdlgEsoc.FileName = "exEsocial.xml";
                            if (svdlgEsoc.ShowDialog() == DialogResult.OK) {
                                Periodo pEsoc = utils.getPeriod("Informe o período:", 
                                    Funcoes.StrToDate("01/" + DateTime.Now.ToString("MM/yyyy")), DateTime.Now);
                                ExecBanco ebAux = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                                if (pEsoc.Data1!=DateTime.MinValue) {
                                    DataSet dsEsoc = infoBD.ObjConexao.getDataSet("select * from ESOCIAL where DATA_ESOCI between '" + ebAux.getFormDatSQL(pEsoc.Data1) + "' and '" +
                                        ebAux.getFormDatSQL(pEsoc.Data2) + "' order by CODIG_ESOCI", ref infoBD.Conn);
                                    DataTable tblListBol = new DataTable();
                                    tblListBol.Columns.Add("Lote"); tblListBol.Columns.Add("Data");

                                    string[] reqServ = new string[dsEsoc.Tables[0].Rows.Count];
                                    foreach (DataRow dr in dsEsoc.Tables[0].Rows)
                                        tblListBol.Rows.Add(new object[] { dr["CODIG_ESOCI"].ToString(),
                                        Funcoes.StrToDate(dr["DATA_ESOCI"].ToString()).ToString("dd/MM/yyyy") });
                                    string pCodEsoc = "";
                                    reqServ = utils.getChavesByCh("Selecione os Lotes:", reqServ, tblListBol.DefaultView.ToTable(), 0, ref pCodEsoc);
                                    tblListBol.Dispose(); tblListBol = null;
                                    if (reqServ != null) { //montar a string
                                        DataTable dtExp = dsEsoc.Tables[0].Clone();
                                        DataRow drAux;
                                        foreach (string varCod in reqServ) {
                                            drAux = utils.getLinhaTBL(dsEsoc.Tables[0], "CODIG_ESOCI", varCod);
                                            dtExp.ImportRow(drAux);
                                        }
                                        Funcoes.setTblXML(dtExp, svdlgEsoc.FileName);
                                        dtExp.Dispose();
                                        dtExp = null;
                                    } //if (reqServ != null)
                                    dsEsoc.Dispose();
                                }
                                ebAux = null;
                                pEsoc = null;
                            }
                            svdlgEsoc.Dispose();
                            break;
                        // Imports ESOCIAL rows from an XML file. Each row is loaded into an
                        // ESocial object and becomes an UPDATE when its key exists, or an INSERT
                        // otherwise; all statements run together at the end.
                        case 3:
                            OpenFileDialog ofdImpXMLEsoc = new OpenFileDialog();
                            if (ofdImpXMLEsoc.ShowDialog() == DialogResult.OK)
                            if (MessageBox.Show("Deseja mesmo incluir/alterar registros do ESocial?", "Nexo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                                DataSet dsAux = new DataSet();
                                dsAux.ReadXml(ofdImpXMLEsoc.FileName);
                                SYRELINClassBD eso;
                                bool controla = false;
                                foreach (DataRow dr in dsAux.Tables[0].Rows) {
                                    eso = new ESocial(null);
                                    Funcao.setValueClassBD(ref eso, dr);
                                    if (eso.setVlrObjChave()) {/*se update*/
                                        // The file values are applied again after the stored
                                        // record is loaded, so the UPDATE carries the file's
                                        // values.
                                        Funcao.setValueClassBD(ref eso, dr);
                                        instr = eso.montSQLAlterObj(eso);
                                    }else instr = eso.montSQLInsercObj(eso, ref controla);
                                    dtsInstructions.Rows.Add(new object[] { instr });
                                }
                                dsAux.Dispose();
                                eso = null;
                                execInstruc(dtsInstructions);
                                dtsInstructions.Dispose(); dtsInstructions = null;
                            }
                            ofdImpXMLEsoc.Dispose();
                            break;
                    } //switch (posAux) case 1-Dados do Esocial
                    if(posAux>0)clicF6(1);else clicF6(0);
                    break;
                // Exports or updates TIPO_EVENTO through a spreadsheet. colunasPlanilha holds the
                // table columns and colunasTabela the header names shown in the sheet, paired by
                // index.
                case 2://Exportar/Ajustar eventos
                    vtexo = new string[] { "Exportar p/ planilha os dados básicos", "Ajustar através de planilha" };
                    posAux = frmFuncoes.getPosConsult("Dados do Eventos", 0, vtexo);
                    string[] colunasPlanilha = new string[] {"CODIG_TIPEV", "DESCR_TIPEV", "FORMU_TIPEV", "APLIC_PREVI", "APLIC_IPMA", "APLIC_IRRF", "CALCU_DECIM", "CALCU_FERIA", "EVVIN_TIPEV" };
                    string[] colunasTabela = new string[] {"CODIGO", "DESCRICAO", "FORMULA", "INCID_INSS", "PREVI_MUNICIPAL", "INCID_IRRF", "BASE_DECIMO", "BASE_FERIAS", "CODIGO_INTERNO" };
                    switch (posAux) {
                        case 1:
                            SaveFileDialog svdlgPlanilha = new SaveFileDialog();
                            svdlgPlanilha.FileName = "Eventos.xls";
                            if (svdlgPlanilha.ShowDialog() == DialogResult.OK) {
                                instr = "select ";
                                // Each pair becomes "column as header", for example "CODIG_TIPEV
                                // as CODIGO"; the trailing ", " is removed before FROM.
                                for (int i = 0; i < colunasPlanilha.Length; i++) instr += colunasPlanilha[i] +" as "+ colunasTabela[i] + ", ";
                                instr = instr.Remove(instr.Length - 2) + " from TIPO_EVENTO";
                                DataSet dsAux = infoBD.ObjConexao.getDataSet(instr, ref infoBD.Conn);
                                ModelPers.getExcelTbl(dsAux.Tables[0], svdlgPlanilha.FileName);
                                dsAux.Dispose();
                            }
                            svdlgPlanilha.Dispose();
                            break;
                        case 2:
                            OpenFileDialog ofdPlanilha = new OpenFileDialog();
                            if (ofdPlanilha.ShowDialog() == DialogResult.OK) {
                                DataTable dtsExcel = ModelPers.getTblExcel(ofdPlanilha.FileName);
                                string[] codeCpo = new string[dtsExcel.Columns.Count];
                                for(int i = 0; i < dtsExcel.Columns.Count; i++)codeCpo[i] = dtsExcel.Columns[i].ColumnName;
                                // frmAssocColuna saves the user's choices in confAltEvt.csv next
                                // to the program. The file is read back with column De holding the
                                // header names and column Para the spreadsheet columns.
                                string asocConfig = System.Windows.Forms.Application.StartupPath + "\\confAltEvt.csv";
                                frmAssocColuna fAssc = new frmAssocColuna(colunasTabela, codeCpo, asocConfig);
                                fAssc.ShowDialog();
                                fAssc.Dispose();
                                fAssc = null;
                                DataTable tblToAssoc = Funcoes.getTblCsv(asocConfig, ';');
                                string codigoAlt = "";bool tudoOk = false;
                                // The update needs the CODIGO association, which goes into the
                                // WHERE clause, plus at least one other associated column.
                                foreach (DataRow dr in tblToAssoc.Rows) {
                                    if (dr["De"].ToString().Equals("CODIGO")) codigoAlt = dr["Para"].ToString();
                                    else if(!dr["Para"].ToString().Equals("")) tudoOk = true;
                                }
                                if(codigoAlt.Equals("")){
                                    Funcao.msgErroSimpl("A coluna código não foi associada!");
                                    tudoOk = false;
                                }
                                if (tudoOk) {
                                    DataTable tblErros = new DataTable();
                                    tblErros.Columns.Add("COLUNA"); tblErros.Columns.Add("LINHA"); tblErros.Columns.Add("VALOR_ATUAL"); tblErros.Columns.Add("ERRO");
                                    utils.inicParada("Aguarde, ajustando os dados...");
                                    int nLin = 1;
                                    foreach (DataRow dr in dtsExcel.Rows) {
                                        utils.cancParada(dtsExcel.Rows.Count, false);
                                        int i = 0;
                                        instr = "update TIPO_EVENTO set ";
                                        // i pairs each association row with colunasPlanilha by
                                        // position, so the association rows must follow the order
                                        // of colunasTabela. CODIGO and CODIGO_INTERNO are never
                                        // written. For other associated columns whose sheet name
                                        // is not DESCRICAO or FORMULA, each value must be 1 or 2;
                                        // any other cell is logged with its sheet row number.
                                        // Apostrophes inside values are doubled.
                                        foreach(DataRow dr1 in tblToAssoc.Rows){
                                            if ("|CODIGO|CODIGO_INTERNO|".Contains("|" + dr1["De"].ToString() + "|")) { i++; continue;}
                                            if (!dr1["Para"].ToString().Equals("")) {
                                                if (!"|DESCRICAO|FORMULA|".Contains("|" + dr1["Para"].ToString() + "|"))
                                                    if (!"|1|2|".Contains("|" + dr[dr1["Para"].ToString()].ToString() + "|")) 
                                                        tblErros.Rows.Add(new object[] { dr1["Para"].ToString(), nLin.ToString(), dr[dr1["Para"].ToString()].ToString(), "Informe 1 para incidência sim e 2 para incidência não" });
                                                instr += colunasPlanilha[i] + " = '" + dr[dr1["Para"].ToString()].ToString().Replace("'", "''") + "', ";
                                            }
                                            i++;
                                        }
                                        instr = instr.Remove(instr.Length - 2) + " where CODIG_TIPEV = '" + dr[codigoAlt].ToString().Replace("'", "''") + "'";
                                        dtsInstructions.Rows.Add(new object[] { instr });
                                        nLin++;
                                    }
                                    utils.finalParada();
                                    // Any validation error shows the error list, and none of the
                                    // statements is run.
                                    if (tblErros.Rows.Count > 0) {
                                        Funcao.msgErroSimpl("Tem erro no conteudo da planilha. Clique no OK para a exibição.");
                                        frmCargo.exbRelFunc(tblErros, "Erros encontrados!");
                                    }else 
                                        execInstruc(dtsInstructions);
                                    dtsInstructions.Dispose(); dtsInstructions = null;
                                    tblErros.Dispose();
                                }
                                dtsExcel.Dispose();
                            }
                            ofdPlanilha.Dispose();
                            break;
                    } //switch
                    if (posAux > 0) clicF6(2); else clicF6(0);
                    break;
            } //switch (posAux)
        } //clicF6

        /// <summary>
        /// Client-administration tools behind a login checked by the cf3 web service. The user
        /// picks one of three access profiles, the third with a sub-choice; each profile is tied to
        /// a login and a CNPJ. The user then types a password, and getUserOk must reply with text
        /// containing SUCESSO. The third profile and its sub-choice may open clicF6 instead. A
        /// second menu offers web registration, a CNPJ change, certificates, the daily backup code,
        /// or, by default, the client list with block status.
        /// </summary>
        void btnManutCliFol_Click(object sender, EventArgs e) {
            string usuAcess = "CARLOS";
            string codCnpj = "11111111000111";
            frmOpcoes3 fopc3 = new frmOpcoes3();
            fopc3.rbOpcao_1.Text = "Clientes vinculado ao Carlos";
            fopc3.rbOpcao_2.Text = "Clientes vinculados ao Davi";
            fopc3.rbOpcao_3.Text = "Clientes vinculados ao Eduardo";
            if (fopc3.ShowDialog() != DialogResult.OK) usuAcess = "";
            else if (fopc3.rbOpcao_2.Checked) { usuAcess = "davi"; codCnpj = "22222222000122"; }
            else if (fopc3.rbOpcao_3.Checked) {
                usuAcess = "nexo"; codCnpj = "33333333000133";
                frmOpcoes fopc = new frmOpcoes();
                fopc.rbOpcao_1.Text = "Usuario padrão NexoSistemas";
                fopc.rbOpcao_2.Text = "Usuário do Fabio";
                if (fopc.ShowDialog() == DialogResult.OK) {
                    if (fopc.rbOpcao_2.Checked) { usuAcess = "fabio"; codCnpj = "44444444000144"; }
                } else usuAcess = "";
                fopc.Dispose();
            }
            fopc3.Dispose();
            // An empty login means a dialog was cancelled, and nothing is contacted.
            if (usuAcess.Equals("")) return;
            string senha = utils.inputQuery("Informe a senha de acesso:", "", true);
            if (senha.Equals("")) return;
            cf3.cf3 acessWeb = (cf3.cf3)utils.getServCF(true, "cf3");
            try {
                // The inner handler reports any exception and clears the wait indicator; the outer
                // finally always disposes the web client.
                try {
                    utils.inicParada("AGUARDE, buscando os órgãos...");
                    DataTable dtsValidInst = new DataTable();
                    dtsValidInst.Columns.Add("LOGIN_USER"); dtsValidInst.Columns.Add("SENHA_USER"); dtsValidInst.Columns.Add("CNPJ_FORNE"); dtsValidInst.Columns.Add("TIPO_AUTOR");
                    DataRow newDrAux = dtsValidInst.NewRow();
                    newDrAux["LOGIN_USER"] = usuAcess; newDrAux["SENHA_USER"] = senha; newDrAux["CNPJ_FORNE"] = Funcao.soNumero(codCnpj); newDrAux["TIPO_AUTOR"] = "VD";
                    dtsValidInst.Rows.Add(newDrAux);
                    string xmlTbl = Funcoes.getXMLTblSemAjust(dtsValidInst);
                    dtsValidInst.Dispose(); dtsValidInst = null; newDrAux = null;
                    // The first argument is the MD5 of utils.getIDWeb for the current time; the
                    // second is the login row serialized as XML.
                    string retAcess = acessWeb.getUserOk(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)), xmlTbl);
                    utils.finalParada();
                    if (retAcess.IndexOf("SUCESSO") >= 0) { //sem usuario e senha a mensagem que terá sera muito diferente
                        bool sair = false;
                        string instr;
                        if (codCnpj.Equals("33333333000133") || codCnpj.Equals("44444444000144")) {
                            frmOpcoes fopc = new frmOpcoes();
                            fopc.rbOpcao_1.Text = "Abrir opcões de bloqueio/desbloqueio, etc...";
                            fopc.rbOpcao_2.Text = "Alterações cadastrais avançadas";
                            if (fopc.ShowDialog() != DialogResult.OK) sair = true;
                            else if(fopc.rbOpcao_2.Checked){
                                clicF6(0);
                                sair = true; 
                            }
                            fopc.Dispose();
                            if(sair)return;
                        }
                        frmOpcoes5 fopc5 = new frmOpcoes5();
                        fopc5.rbOpcao_1.Text = "Abrir relação de clientes para Bloqueio/Desbloqueio";
                        fopc5.rbOpcao_2.Text = "Adicionar cad. parcial de: " + Funcao.FmtCNPJ_CPF(global::Folha.classes.Empresa.CnpjPrinc) + " na WEB";
                        fopc5.rbOpcao_3.Text = "Alterar o CNPJ principal que atualmente é: " + Funcao.FmtCNPJ_CPF(global::Folha.classes.Empresa.CnpjPrinc) + ".";
                        fopc5.rbOpcao_4.Text = "Administrar Certidões disponíveis ao cliente";
                        fopc5.rbOpcao_5.Text = "Obter o código diário de dispensa de backup";
                        if (fopc5.ShowDialog() == DialogResult.OK) {
                            // Registers the institution in three records, each only when missing
                            // and only while the previous step succeeded (conect): cf_pessoa and
                            // cf_mensalidade through utils.execSQLWEB, then cf_mensalidade in
                            // ADMFOLHA.mdb through frmCadWebMsg. A lookup that returns no tables
                            // is taken as not registered. When cf_pessoa exists under a different
                            // name, the user may rename it, and the method ends after the rename.
                            if (fopc5.rbOpcao_2.Checked) { //Orgão existe?
                                bool conect = false;
                                // CNPJ values pass through Funcao.getEncript before comparison,
                                // the same transformation applied to the values inserted below.
                                instr = "select FANTA_PESSO from cf_pessoa where CNPJ_PESSO = '" + Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc))+"'";
                                DataSet dsExist = utils.getDSWEB(instr, "Aguarde, verificando se existe!");

                                if (dsExist.Tables.Count > 0) {
                                    instr = "select P.DESCR_PESSO from CF_PESSOA P where P.CNPJ_PESSO = '" + Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc)) + "'";
                                    DataSet dsDescr = frmCadWebMsg.getDSWEBCtChq(instr, global::Folha.classes.Empresa.CnpjPrinc + "\\FOLHAWEB.mdb", "Buscando a descricao na Base Access...");
                                    if (dsDescr.Tables.Count>0)
                                    if (dsDescr.Tables[0].Rows.Count > 0)
                                    if (!Funcao.getDecript(dsDescr.Tables[0].Rows[0]["DESCR_PESSO"].ToString()).Equals(global::Folha.classes.Empresa.Nome))
                                    if (MessageBox.Show("O Órgão " + global::Folha.classes.Empresa.Nome + ", consta como cadastrado! Deseja alterar o nome que atualmente é: " + Funcao.getDecript(dsDescr.Tables[0].Rows[0]["DESCR_PESSO"].ToString()) + "?",
                                          "Nexo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                            instr = "update CF_PESSOA set DESCR_PESSO ='" + Funcao.getEncript(global::Folha.classes.Empresa.Nome) + "' where CNPJ_PESSO = '" + Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc)) + "'";
                                            if (frmCadWebMsg.execSQLCtChq(instr, global::Folha.classes.Empresa.CnpjPrinc + "\\FOLHAWEB.mdb")) Funcao.msgInfoSimpl("Nome da instituição alterado com sucesso!");else Funcao.msgErroSimpl("Erro ao tentar alterar o dado da instituição");
                                            dsExist.Dispose();
                                            return;
                                        }
                                    dsDescr.Dispose();
                                }

                                if (dsExist.Tables.Count == 0) {
                                    // A Servidor serves only as a generic SYRELINClassBD.
                                    // addCpoClassByTbl gives it the cf_pessoa columns listed in
                                    // dtsValidInst, with the "|CNPJ_PESSO|" argument, and
                                    // montSQLInsercObj builds the INSERT from it.
                                    SYRELINClassBD obj = new Servidor();
                                    dtsValidInst = new DataTable();
                                    dtsValidInst.Columns.Add("CNPJ_PESSO"); dtsValidInst.Columns.Add("DESCR_PESSO"); dtsValidInst.Columns.Add("FANTA_PESSO"); dtsValidInst.Columns.Add("TIPO_PESSO"); 
                                    dtsValidInst.Columns.Add("LOGRA_PESSO"); dtsValidInst.Columns.Add("NRRES_PESSO"); dtsValidInst.Columns.Add("BAIRR_PESSO");
                                    dtsValidInst.Columns.Add("TELEF_PESSO"); dtsValidInst.Columns.Add("CHAVE_MUNIC"); 
                                    Conexao.addCpoClassByTbl(ref obj, "cf_pessoa", "|CNPJ_PESSO|", dtsValidInst);
                                    Instituicao inst = new Instituicao();inst = inst.getInstit(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc));
                                    obj.fieldByName("CNPJ_PESSO").Value = Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc));obj.fieldByName("DESCR_PESSO").Value = Funcao.getEncript(inst.Nome.Value.ToString());obj.fieldByName("FANTA_PESSO").Value = Funcao.getEncript(inst.Nome.Value.ToString());obj.fieldByName("TIPO_PESSO").Value = Funcao.getEncript("2"); 
                                    obj.fieldByName("LOGRA_PESSO").Value = Funcao.getEncript(inst.End_rua.Value.ToString());obj.fieldByName("NRRES_PESSO").Value = Funcao.getEncript(inst.End_numer.Value.ToString());obj.fieldByName("BAIRR_PESSO").Value = Funcao.getEncript(inst.End_bairro.Value.ToString());
                                    obj.fieldByName("TELEF_PESSO").Value = Funcao.getEncript(Funcao.soNumero(inst.Telefone.Value.ToString()));
                                    obj.fieldByName("CHAVE_MUNIC").Value = Funcao.getEncript("0");
                                    instr = obj.montSQLInsercObj(obj, ref conect);
                                    inst = null; obj = null; dtsValidInst.Dispose();

                                    conect = utils.execSQLWEB(instr, "Inserindo dados da empresa!", "rpmsolucoes3");
                                }else conect = true;
                                dsExist.Dispose();

                                if (conect) {
                                    instr = "select CNPJ_MENSA from cf_mensalidade where CNPJ_MENSA = '" + Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc)) + "'";
                                    dsExist = utils.getDSWEB(instr, "Aguarde, validando duplicidade!");
                                    if (dsExist.Tables.Count == 0) {
                                        SYRELINClassBD obj = new Servidor();
                                        dtsValidInst = new DataTable();
                                        dtsValidInst.Columns.Add("CNPJ_MENSA"); dtsValidInst.Columns.Add("GRUPO_MENSA"); dtsValidInst.Columns.Add("SITUA_MENSA"); dtsValidInst.Columns.Add("VALOR_MENSA");
                                        dtsValidInst.Columns.Add("LIBER_MENSA"); dtsValidInst.Columns.Add("CNPJ_ATEND"); dtsValidInst.Columns.Add("NFMEN_MENSA"); dtsValidInst.Columns.Add("BOLRM_MENSA");
                                        dtsValidInst.Columns.Add("VLRNF_MENSA"); dtsValidInst.Columns.Add("NFRET_MENSA");
                                        Conexao.addCpoClassByTbl(ref obj, "cf_mensalidade", "|CNPJ_MENSA|", dtsValidInst);
                                        obj.fieldByName("CNPJ_MENSA").Value = Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc));obj.fieldByName("GRUPO_MENSA").Value = Funcao.getEncript("1");obj.fieldByName("SITUA_MENSA").Value = Funcao.getEncript("1");obj.fieldByName("VALOR_MENSA").Value = Funcao.getEncript("0");obj.fieldByName("LIBER_MENSA").Value = Funcao.getEncript("1"); 
                                        obj.fieldByName("CNPJ_ATEND").Value = Funcao.getEncript(Funcao.soNumero(codCnpj)); 
                                        obj.fieldByName("NFMEN_MENSA").Value = "2"; obj.fieldByName("BOLRM_MENSA").Value = "2";obj.fieldByName("VLRNF_MENSA").Value = Funcao.getEncript("0");obj.fieldByName("NFRET_MENSA").Value = Funcao.getEncript("2");
                                        instr = obj.montSQLInsercObj(obj, ref conect);
                                        conect = utils.execSQLWEB(instr, "Inserindo dados da empresa!", "rpmsolucoes3");
                                    }else conect = true;
                                    dsExist.Dispose();
                                } //if (conect)

                                if (conect) {
                                    instr = "select CNPJ_MENSA from CF_MENSALIDADE where CNPJ_MENSA = '" + Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc)) + "'";
                                    dsExist = frmCadWebMsg.getDSWEBCtChq(instr, "ADMFOLHA.mdb", "Aguarde, buscando os dados Access...");
                                    if (dsExist.Tables.Count == 0) {
                                        SYRELINClassBD obj = new Servidor();
                                        dtsValidInst = new DataTable();
                                        dtsValidInst.Columns.Add("CNPJ_MENSA"); dtsValidInst.Columns.Add("BLOQU_MENSA"); dtsValidInst.Columns.Add("TEM_PS"); dtsValidInst.Columns.Add("BLOQU_BACK"); dtsValidInst.Columns.Add("VSMIN_FOLHA");
                                        Conexao.addCpoClassByTbl(ref obj, "cf_mensalidade", "|CNPJ_MENSA|", dtsValidInst);
                                        obj.fieldByName("CNPJ_MENSA").Value = Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc));
                                        obj.fieldByName("BLOQU_MENSA").Value = Funcao.getEncript("2");
                                        obj.fieldByName("TEM_PS").Value = Funcao.getEncript("2"); 
                                        obj.fieldByName("BLOQU_BACK").Value = Funcao.getEncript("2");
                                        obj.fieldByName("VSMIN_FOLHA").Value = Funcao.soNumero(infoBD.getVersao());
                                        instr = obj.montSQLInsercObj(obj, ref conect);
                                        conect = frmCadWebMsg.execSQLCtChq(instr, "ADMFOLHA.mdb");
                                    }else conect = true;
                                    dsExist.Dispose();
                                } //if (conect)

                                if (dsExist != null) dsExist.Dispose();
                                sair = true;
                                // The user may then enable the server portal: TEM_PS is set in
                                // ADMFOLHA.mdb, a site address is requested, and the CNPJ, name
                                // and site are zipped and sent with addNewInsti. A reply
                                // containing ID001Erro is retried once after three seconds. Unless
                                // retAcess then contains HOUVE in any case, as the exception
                                // handler's message does, TEM_PS is also saved locally with
                                // setCfgExtra.
                                if (conect) {
                                    if (MessageBox.Show("O Órgão " + global::Folha.classes.Empresa.Nome + ", consta como cadastrado! Deseja configurar o Portal do Servidor agora?", "Nexo Sistemas",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                            instr = "update CF_MENSALIDADE set TEM_PS = '" + Funcao.getEncript("1") + "' where CNPJ_MENSA = '" + Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc)) + "'";
                                        conect = frmCadWebMsg.execSQLCtChq(instr, "ADMFOLHA.mdb");
                                        if (conect) {
                                            string siteCont = "www.";
                                            siteCont = utils.inputQuery("Informe o site para a validação do contra-cheque:", siteCont);
                                            if (siteCont.Trim().Equals("")) return;
                                            DataSet dsSite = new DataSet();
                                            dsSite.Tables.Add();
                                            dsSite.Tables[0].Columns.Add("CNPJ_PESSO"); dsSite.Tables[0].Columns.Add("DESCR_PESSO"); dsSite.Tables[0].Columns.Add("SITE_PESSO");
                                            newDrAux = dsSite.Tables[0].NewRow();
                                            newDrAux["CNPJ_PESSO"] = Funcao.getEncript(Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc));
                                            newDrAux["DESCR_PESSO"] = Funcao.getEncript(global::Folha.classes.Empresa.Nome.Trim());
                                            newDrAux["SITE_PESSO"] = siteCont;
                                            dsSite.Tables[0].Rows.Add(newDrAux);
                                            utils.inicParada("Aguarde, enviado para a Web...");
                                            // A second web client is created with a fixed service
                                            // address and disposed in the finally block.
                                            cfFolWeb.cfFolWeb cfFolW = (cfFolWeb.cfFolWeb)utils.getServCF(false, "cfFolWeb");
                                            cfFolW.Url = "http://portal.example/wc/cfFolWeb.asmx";
                                            try {
                                                xmlTbl = Funcoes.getXMLTblSemAjust(dsSite.Tables[0]);
                                                dsSite.Dispose(); dsSite = null; newDrAux = null;
                                                byte[] ret = cfFolW.addNewInsti(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)))), Funcoes.StrToByteArr(Funcoes.getZIP2(xmlTbl)));
                                                retAcess = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(ret));
                                                if (retAcess.IndexOf("ID001Erro") >= 0) {
                                                    utils.finalParada();
                                                    utils.inicParada("Aguarde, enviado para a Web...");
                                                    System.Threading.Thread.Sleep(3000);
                                                    ret = cfFolW.addNewInsti(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)))), Funcoes.StrToByteArr(Funcoes.getZIP2(xmlTbl)));
                                                    retAcess = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(ret));
                                                }
                                                utils.finalParada();
                                            }catch (Exception excc) {
                                                retAcess = "Houve excessão: " + excc.Message.ToString();
                                                utils.finalParada();
                                            }finally{
                                                cfFolW.Dispose(); cfFolW = null;
                                            }

                                        }

                                        if (retAcess.ToUpper().IndexOf("HOUVE") < 0)
                                            utils.setCfgExtra("TEM_PS", -1, "1"); 
                                    } 
                                } else Funcao.msgErroSimpl("Sem retorno positivo, tente novamente.");
                            } else if (fopc5.rbOpcao_3.Checked) {
                                // Changes the main CNPJ once Funcao.cpf_cnpjOK accepts it. The
                                // Instituicao record and the static Empresa.CnpjPrinc are updated,
                                // and so is the stored zipped CNPJ in the Foto record with the
                                // fixed key, when that record exists. Institution data is then
                                // reloaded and this form closes.
                                string pCnpjCli = global::Folha.classes.Empresa.CnpjPrinc;
                                pCnpjCli = utils.inputQuery("Informe o novo CNPJ", pCnpjCli, false);
                                if (Funcao.cpf_cnpjOK(pCnpjCli)) {
                                    Instituicao inst = new Instituicao();
                                    inst = inst.getInstit(global::Folha.classes.Empresa.CnpjPrinc);
                                    inst.Cnpj.Value = Funcao.soNumero(pCnpjCli);
                                    inst.alterar();
                                    inst = null;
                                    global::Folha.classes.Empresa.CnpjPrinc = Funcao.soNumero(pCnpjCli);
                                    Foto fFoto = new Foto();
                                    fFoto.Cpf.Value = "278566898665";
                                    if (fFoto.setVlrObjChave())
                                        global::Folha.classes.infoBD.gravFoto(Funcoes.StrToByteArr(
                                            Funcoes.getZIP2(global::Folha.classes.Empresa.CnpjPrinc)), "278566898665");
                                    frmPrincipal.carrDadInsti("");
                                    Close();
                                    sair = true;
                                } else Funcao.msgErroSimpl("O CNPJ informado não é válido!!!");
                            } else if (fopc5.rbOpcao_4.Checked){
                                frmListCertidoes flc = new frmListCertidoes(usuAcess.ToLower(), false);
                                flc.ShowDialog();
                                flc.Dispose();
                                return;
                            }else if (fopc5.rbOpcao_5.Checked) {
                                // The daily backup code from Backup.getLiberDiar is placed on the
                                // clipboard and shown with today's date.
                                string backLiber = global::Folha.classes.Backup.getLiberDiar();
                                Clipboard.SetDataObject(backLiber);
                                Funcao.msgInfoSimpl("O código de " + Funcoes.getDataHora().ToString("dd/MM/yyyy") + 
                                    " que também foi dado um CtrlC é: " + backLiber);
                                return;
                            }
                        } else sair = true;
                        fopc5.Dispose();
                        if (sair) return;
                        // Lists clients from CF_MENSALIDADE joined to CF_PESSOA, filtered on fixed
                        // GRUPO_MENSA and SITUA_MENSA values. The third profile sees every client
                        // and may switch to a per-competence boleto list with last payment and
                        // count of pending boletos. Its sub-choice also sees two other attendant
                        // CNPJs. The other profiles see only clients whose CNPJ_ATEND is their
                        // own.
                        instr = "select P.CNPJ_PESSO as CNPJ, P.CNPJ_PRINC as CNPJ_FOLHA, P.DESCR_PESSO as ORGAO from CF_MENSALIDADE M join CF_PESSOA P " +
                            "on M.CNPJ_MENSA = P.CNPJ_PESSO where GRUPO_MENSA = 'f6Dlp7ddM48=' and SITUA_MENSA = 'f6Dlp7ddM48='";
                        bool exbCompetencia = false; 
                        DateTime dtAppDiadAum = DateTime.Now;
                        if (!codCnpj.Equals("33333333000133")) {
                            if (codCnpj.Equals("44444444000144"))
                                instr += " and (M.CNPJ_ATEND = '" + Funcao.getEncript(Funcao.soNumero(codCnpj)) + "' or M.CNPJ_ATEND = '" + Funcao.getEncript("33333333000133") + 
                                    "' or M.CNPJ_ATEND = '" + Funcao.getEncript("55555555555") + "')";
                            else instr += " and M.CNPJ_ATEND = '" + Funcao.getEncript(Funcao.soNumero(codCnpj)) + "'";
                        }else{ 
                            if (MessageBox.Show("Deseja exibir somente boletos por competência com respectivas informações adicionais?",
                                "Nexo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                exbCompetencia = true;
                                // The competence defaults to the previous month; "05/2013" selects
                                // boletos due between 2013-05-01 and 2013-05-31.
                                string compet = utils.inputQuery("Informe a competência para exibição:", dtAppDiadAum.AddMonths(-1).ToString("MM/yyyy"), false);
                                if(compet.Equals(""))return;
                                DateTime auxIniBolet = Funcoes.StrToDate("01/" + compet);
                                DateTime auxFimBolet = auxIniBolet.AddMonths(1).AddDays(-1);
                                instr = "select P.CNPJ_PESSO as CNPJ, P.CNPJ_PRINC as CNPJ_FOLHA, P.DESCR_PESSO as ORGAO, P.CELUL_PESSO as FONE, "+
                                    "B.VALOR_BOLET as MENSALIDADE from BOLETO B join CF_PESSOA P on B.CNPJE_BOLET = P.CNPJ_PESSO where " +
                                    "GRUPO_BOLET = '1' and VENCI_BOLET between '" + auxIniBolet.ToString("yyyy-MM-dd") + "' and '" + auxFimBolet.ToString("yyyy-MM-dd") + "'";
                            }
                        }
                        DataSet ds = utils.getDSWEB(instr, "AGUARDE, buscando informações On-Line...");
                        ds.Tables[0].Columns.Add("BLOQUEADO");
                        if (exbCompetencia) {
                            ds.Tables[0].Columns.Add("ULT_PGTO", typeof(System.DateTime));
                            ds.Tables[0].Columns.Add("QTD_PEND", typeof(double));
                            instr = "select CNPJ_BOLET, max(DTPGT_BOLET) as ULT_PGTO from boleto B where GRUPO_BOLET = '1' and VENCI_BOLET group by CNPJ_BOLET";
                            DataSet dsAux = utils.getDSWEB(instr, "Buscando última data de pgto...");
                            foreach (DataRow dr in ds.Tables[0].Rows) {
                                DataRow drAux1 = utils.getLinhaTBL(dsAux.Tables[0], "CNPJ_BOLET", Funcao.getDecript(dr["CNPJ"].ToString()));
                                if (drAux1 != null) dr["ULT_PGTO"] = Funcoes.StrToDate(drAux1["ULT_PGTO"].ToString());
                            }
                            dsAux.Dispose();
                            instr = "select CNPJ_BOLET, count(NOSNR_BOLET) as QTD_PEND from boleto B where B.GRUPO_BOLET = '1' and ((B.DTPGT_BOLET is null)or(B.VLRPG_BOLET is null)) and " +
                                "B.VENCI_BOLET _MENOR_ '" + dtAppDiadAum.ToString("yyyy-MM-dd") + "' group by CNPJ_BOLET";
                            dsAux = utils.getDSWEB(instr, "Buscando a qtde de boletos pendentes...");
                            foreach (DataRow dr in ds.Tables[0].Rows) {
                                DataRow drAux1 = utils.getLinhaTBL(dsAux.Tables[0], "CNPJ_BOLET", Funcao.getDecript(dr["CNPJ"].ToString()));
                                if (drAux1 != null) dr["QTD_PEND"] = drAux1["QTD_PEND"].ToString();
                            }
                            dsAux.Dispose();
                        }
                        DataSet dsMens = frmCadWebMsg.getDSWEBCtChq("select M.CNPJ_MENSA, M.BLOQU_MENSA from cf_mensalidade M", "ADMFOLHA.mdb", "Aguarde, validando os bloqueios...");

                        // BLOQU_MENSA from ADMFOLHA.mdb is decrypted and shown as Fech for "0",
                        // Sim for "1" and Não otherwise. Clients with no row there, matched on
                        // CNPJ_FOLHA as stored, keep BLOQUEADO empty.
                        foreach (DataRow dr in ds.Tables[0].Rows) {
                            DataRow drAux = utils.getLinhaTBL(dsMens.Tables[0], "CNPJ_MENSA", dr["CNPJ_FOLHA"].ToString());
                            if (drAux != null) {
                                if (Funcao.getDecript(drAux["BLOQU_MENSA"].ToString()).Equals("0"))
                                    dr["BLOQUEADO"] = "Fech";
                                else if (Funcao.getDecript(drAux["BLOQU_MENSA"].ToString()).Equals("1"))
                                    dr["BLOQUEADO"] = "Sim";
                                else dr["BLOQUEADO"] = "Não";
                            }
                        }
                        dsMens.Dispose(); dsMens = null;

                        // After getDsDecr, CNPJs are formatted, and phone numbers are formatted
                        // too when the FONE column exists and has a value.
                        ds = utils.getDsDecr(ds, false);
                        foreach (DataRow dr in ds.Tables[0].Rows) {
                            if (Funcoes.columExist(dr, "FONE"))
                                if(!dr["FONE"].ToString().Equals("")) dr["FONE"] = Funcao.fmtFone(dr["FONE"].ToString());
                            dr["CNPJ"] = Funcao.FmtCNPJ_CPF(dr["CNPJ"].ToString());
                        }
                        frmConsSimples f = new frmConsSimples(null, this.Name, "");
                        f.btnOk.Visible = false;
                        f.btnExpExcel.Visible = codCnpj.Equals("33333333000133");
                        f.MaximizeBox = true;
                        f.WindowState = FormWindowState.Maximized;
                        // When the competence columns exist, the list is sorted by last payment
                        // date, and ToTable copies the view in that order for the grid. Only the
                        // third profile can export the list to Excel.
                        if(Funcoes.columExist(ds.Tables[0], "ULT_PGTO"))ds.Tables[0].DefaultView.Sort = "ULT_PGTO";
                        dtsValidInst = new DataTable();
                        dtsValidInst = ds.Tables[0].DefaultView.ToTable();
                        f.listaCons.DataSource = dtsValidInst;
                        f.listaCons.Columns["ORGAO"].Width = 380;
                        if (Funcoes.columExist(ds.Tables[0], "FONE"))f.listaCons.Columns["FONE"].Width = 100;
                        f.ShowDialog();
                        f.Dispose();
                        dtsValidInst.Dispose();
                        ds.Dispose();
                    } else Funcao.msgErroSimpl("Erro ao tentar o acesso. Verifique a senha!!!");
                } catch (Exception exc) {
                    Funcao.msgErroSimpl("Excessão: " + exc.Message);
                    utils.finalParada();
                }
            }finally{
                acessWeb.Dispose(); acessWeb = null;
            }
        } //btnManutCliFol_Click

        /// <summary>
        /// Opens frmCopiaBD in mode "2" to add another database to the current one.
        /// </summary>
        void btnAddBaseRPM_Click(object sender, EventArgs e) {
            frmCopiaBD fopc = new frmCopiaBD("2");
            fopc.ShowDialog(); fopc.Dispose();
        } //btnAddBaseRPM_Click

        /// <summary>
        /// Copies descriptions between departments (SECAO) and budget units (SECRETARIA). With opc
        /// "1" the user picks departments, and each chosen description missing from SECRETARIA
        /// becomes a new unit; otherwise chosen units become new departments. New codes continue
        /// from the highest existing one: if the highest is 17, new records get 18, 19 and so on.
        /// If the second dialog's first option is chosen, links and resumos are then repointed to
        /// the new records.
        /// </summary>
        void transUoouSc(string opc) {
            string xsql = "";
            if (opc.Equals("1"))
                xsql = "select CODIG_SECAO as CODIGO, DESCR_SECAO as DESCRICAO from SECAO order by CODIG_SECAO";
            frmListSecret fsecr = new frmListSecret(xsql, null, true);
            if (opc.Equals("1")) fsecr.Text = "Listagem dos Setores/Departamentos";
            if (fsecr.ShowDialog() == DialogResult.OK) {
                string exe = "";
                frmOpcoes f = new frmOpcoes();
                if (opc.Equals("1")) {
                    f.rbOpcao_1.Text = "Inserir as Unidades Orçamentárias associando os servidores e folha";
                    f.rbOpcao_2.Text = "Apenas as Unidades Orçamentárias sem associação";
                }
                else {
                    f.rbOpcao_1.Text = "Inserir os departamento associando os servidores e folha";
                    f.rbOpcao_2.Text = "Apenas inserir os departamento sem associação";
                }
                if (f.ShowDialog() == DialogResult.OK) {
                    if (f.rbOpcao_1.Checked) exe = "1";
                    else exe = "2";
                } //if (f.ShowDialog() == DialogResult.OK)
                f.Dispose();
                if (exe.Equals("")) return;
                if (opc.Equals("1")) utils.inicParada("Aguarde, cadastrando as Un. Orçamentárias...");
                else utils.inicParada("Aguarde, cadastrando os departamentos...");
                Migracao mg = new Migracao();
                mg.TblSecao = new DataTable();
                mg.TblUnOrc = new DataTable();
                if (opc.Equals("1")) // UO
                    mg.addCposObjTbl(new UnidOrcam(), ref mg.TblUnOrc);
                else 
                    mg.addCposObjTbl(new Secao(), ref mg.TblSecao);

                DataRow dr;
                xsql = "select CODIG_SECAO as CODIGO, DESCR_SECAO as DESCRICAO from SECAO order by CODIG_SECAO desc";
                if (opc.Equals("1")) // UO
                    xsql = "select CODIG_SECRE as CODIGO, DESCR_SECRE as DESCRICAO from SECRETARIA order by CODIG_SECRE desc";
                DataSet dtsAux = infoBD.ObjConexao.getDataSet(xsql, ref infoBD.Conn);
                int cod = 1;
                int qtdeInserc = 0;
                // The query orders codes in descending order, so the first row holds the highest.
                // A non-numeric code counts as 0, and numbering then starts at 1.
                if (dtsAux.Tables[0].Rows.Count > 0)
                    cod = Funcoes.StrToIntDef(dtsAux.Tables[0].Rows[0]["CODIGO"].ToString(), 0) + 1;
                for (int i = 0; i < fsecr.lista.Items.Count; i++)
                    if (fsecr.lista.Items[i].Checked) {
                        utils.cancParada(fsecr.lista.Items.Count, false);
                        // Descriptions already present in the target table are skipped by exact
                        // text, so reruns add nothing twice.
                        dr = utils.getLinhaTBL(dtsAux.Tables[0], "DESCRICAO", fsecr.lista.Items[i].SubItems[1].Text);
                        if (dr == null) {
                            if (opc.Equals("1")) { // UO
                                dr = mg.TblUnOrc.NewRow();
                                dr["CODIG_SECRE"] = cod.ToString();
                                dr["DESCR_SECRE"] = fsecr.lista.Items[i].SubItems[1].Text;
                                mg.TblUnOrc.Rows.Add(dr);
                            } else {
                                dr = mg.TblSecao.NewRow();
                                dr["CODIG_SECAO"] = cod.ToString();
                                dr["DESCR_SECAO"] = fsecr.lista.Items[i].SubItems[1].Text;
                                mg.TblSecao.Rows.Add(dr);
                            }
                            qtdeInserc++;
                            cod++;
                        } //if (dr == null)
                    } //if (fsecr.lista.Items[i].Checked)
                dtsAux.Dispose();
                dtsAux = null;
                utils.finalParada();
                // Migracao.migraSecret or migraSecao saves the rows collected in TblUnOrc or
                // TblSecao.
                if (opc.Equals("1")) mg.migraSecret(); // UO DEPT
                else mg.migraSecao();
                if (exe.Equals("1")) {
                    if (opc.Equals("1")) utils.inicParada("Aguarde, associando as Un. Orçamentárias...");
                    else utils.inicParada("Aguarde, associando os departamentos...");
                    if (opc.Equals("1")) {
                        UnidOrcam sec;
                        for (int i = 0; i < fsecr.lista.Items.Count; i++)
                            if (fsecr.lista.Items[i].Checked) {
                                utils.cancParada(fsecr.lista.Items.Count, false);
                                sec = new UnidOrcam();
                                sec = sec.getSecret(fsecr.lista.Items[i].SubItems[1].Text);
                                if (!Funcao.chavNula(sec)) {
                                    // Links and resumos whose department code equals the list
                                    // item's text get the unit found by its description. The
                                    // branch below does the reverse, using unit codes and
                                    // departments.
                                    xsql = "update SERVI_VINCU SV set SV.CODIG_EMPRE = " + sec.Chave.Value + " where SV.SECAO_SERVI = " + fsecr.lista.Items[i].Text;
                                    sec.ExecBco.alterBD(xsql);
                                    xsql = "update RESUMO_FOLHA RF set RF.EMPRE_SERVI = " + sec.Chave.Value + " where RF.SECAO_SERVI = " + fsecr.lista.Items[i].Text;
                                    sec.ExecBco.alterBD(xsql);
                                } //if (!Funcao.chavNula(sec))
                            } //if (fsecr.lista.Items[i].Checked)
                        sec = null;
                    } else {
                        Secao secc;
                        for (int i = 0; i < fsecr.lista.Items.Count; i++)
                            if (fsecr.lista.Items[i].Checked) {
                                utils.cancParada(fsecr.lista.Items.Count, false);
                                secc = new Secao();
                                secc = secc.getsecao(fsecr.lista.Items[i].SubItems[1].Text);
                                if (!Funcao.chavNula(secc)) {
                                    xsql = "update SERVI_VINCU SV set SV.SECAO_SERVI = " + secc.Chave.Value + " where SV.CODIG_EMPRE = " + fsecr.lista.Items[i].Text;
                                    secc.ExecBco.alterBD(xsql);
                                    xsql = "update RESUMO_FOLHA RF set RF.SECAO_SERVI = " + secc.Chave.Value + " where RF.EMPRE_SERVI = " + fsecr.lista.Items[i].Text;
                                    secc.ExecBco.alterBD(xsql);
                                } //if (!Funcao.chavNula(secc))
                            } //if (fsecr.lista.Items[i].Checked)
                        secc = null;
                    }
                    utils.finalParada();
                    Funcao.msgInfoSimpl("Processo finalizado!!!");
                }
            } //if (fsecr.ShowDialog() == DialogResult.OK)
            fsecr.Dispose();
        } //transUoouSc

        /// <summary>
        /// Uses the same profile and password check against the cf3 service as
        /// btnManutCliFol_Click, but the third profile has no sub-choice here. On success the user
        /// chooses the direction for transUoouSc.
        /// </summary>
        void btnAssSecUO_Click(object sender, EventArgs e) {
            string usuAcess = "CARLOS";
            string codCnpj = "11111111000111";
            frmOpcoes3 fopc3 = new frmOpcoes3();
            fopc3.rbOpcao_1.Text = "Usuário de acesso do Carlos";
            fopc3.rbOpcao_2.Text = "Usuário de acesso do Davi";
            fopc3.rbOpcao_3.Text = "Usuário de acesso do Eduardo";
            if (fopc3.ShowDialog() != DialogResult.OK) usuAcess = "";
            else if (fopc3.rbOpcao_2.Checked) { usuAcess = "davi"; codCnpj = "22222222000122"; }
            else if (fopc3.rbOpcao_3.Checked) { usuAcess = "nexo"; codCnpj = "33333333000133"; }
            fopc3.Dispose();
            if (usuAcess.Equals("")) return;
            string senha = utils.inputQuery("Informe a senha de acesso:", "", true);
            if (senha.Equals("")) return;
            cf3.cf3 acessWeb = (cf3.cf3)utils.getServCF(true, "cf3");
            try {
                utils.inicParada("AGUARDE, validando o usuário...");
                DataTable dtsValidInst = new DataTable();
                dtsValidInst.Columns.Add("LOGIN_USER"); dtsValidInst.Columns.Add("SENHA_USER"); dtsValidInst.Columns.Add("CNPJ_FORNE"); dtsValidInst.Columns.Add("TIPO_AUTOR");
                DataRow newDrAux = dtsValidInst.NewRow();
                newDrAux["LOGIN_USER"] = usuAcess; newDrAux["SENHA_USER"] = senha; newDrAux["CNPJ_FORNE"] = Funcao.soNumero(codCnpj); newDrAux["TIPO_AUTOR"] = "VD";
                dtsValidInst.Rows.Add(newDrAux);
                string xmlTbl = Funcoes.getXMLTblSemAjust(dtsValidInst);
                dtsValidInst.Dispose(); dtsValidInst = null; newDrAux = null;
                string retAcess = acessWeb.getUserOk(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)), xmlTbl);
                utils.finalParada();
                if (retAcess.IndexOf("SUCESSO") >= 0) { //sem usuario e senha a mensagem que terá sera muito diferente
                    frmOpcoes fopc = new frmOpcoes();
                    fopc.rbOpcao_1.Text = "Transformar Descrição de Departamento em Un.Orçamentária";
                    fopc.rbOpcao_2.Text = "Transformar Descrição de UO em Departamento";
                    if (fopc.ShowDialog() == DialogResult.OK) {
                        if (fopc.rbOpcao_1.Checked)
                            transUoouSc("1");
                        else if (fopc.rbOpcao_2.Checked)
                            transUoouSc("2");
                    } //if (fopc.ShowDialog() == DialogResult.OK)
                    fopc.Dispose();
                } else
                    Funcao.msgErroSimpl("Erro ao tentar o acesso. Verifique a senha!!!");
            }catch (Exception exc) {
                Funcao.msgErroSimpl("Excessão: " + exc.Message);
                utils.finalParada();
            }finally{
                acessWeb.Dispose(); acessWeb = null;
            }
        } //btnAssSecUO_Click
    }//frmMigraFolli
}
