/*
 * Reads and writes rows of the ESOCIAL table through the field list that atualCampos binds, and
 * offers static helpers for the eSocial reference tables (countries, states, municipalities, CBO,
 * numbered tables, bank layouts). getTblESocial is the single loader behind every table: it reads
 * a file from Dados\ESocial under the startup folder, downloading it first when it is missing,
 * forced, or older than the version a getter requires. Tables 13, 14, 15 and 17 are also cached as
 * XML in the main form's memory. The picker methods show a table in frmConsSimples and return the
 * chosen code and description. The instance helpers build XML as a one-column DataTable of lines:
 * addCabec first, then addTagDirect places each element just before its parent's closing line, and
 * tblToStr joins the lines into text.
 */
using System;
using System.IO;
using System.Data;

using Componentes.SYRELIN.Bases;

using Folha.classes;
using Folha.forms;

using comum;
using static global::Folha.classes.utils;

using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;


namespace Folha
{
    //---------------------------------------------------------------------------
    public partial class ESocial : SYRELINClassBD
    {
        //---------------------------------------------------------------------------
        private IntSYRELINField chave = new IntSYRELINField("ESOCIAL");
        private IntSYRELINField chavInsti = new IntSYRELINField("ESOCIAL");
        /// <summary>
        /// addIdeEvento and addIdeEventoPers use this as the tpAmb value, and write "1" when it is
        /// empty.
        /// </summary>
        private CharSYRELINField tipAmbien = new CharSYRELINField("ESOCIAL"); //1-prod()/2-testes(só RH)
        private StrSYRELINField codTabela = new StrSYRELINField("ESOCIAL", "(10)");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("ESOCIAL");
        private IntSYRELINField compet = new IntSYRELINField("ESOCIAL");
        private IntSYRELINField compPgt = new IntSYRELINField("ESOCIAL");
        private StrSYRELINField protocolo = new StrSYRELINField("ESOCIAL", "(50)");
        private StrSYRELINField recibo = new StrSYRELINField("ESOCIAL", "(50)");
        private CharSYRELINField ehAvuls = new CharSYRELINField("ESOCIAL"); //1-não(S2200)/2-sim(S2300) - origem RPM
        /// <summary>
        /// cstSituOk holds the value "2" of this column.
        /// </summary>
        private CharSYRELINField situac = new CharSYRELINField("ESOCIAL"); //1-a transmitir()/2-transmitida/3-processada
        private CharSYRELINField ehRetif = new CharSYRELINField("ESOCIAL"); //1-normal()/2-retificação

        /// <summary>
        /// Mapped to WHERE_EXTRA in atualCampos and included in Campos like the other columns.
        /// </summary>
        private StrSYRELINField wherExtra = new StrSYRELINField("ESOCIAL", "(300)");

        /// <summary>
        /// SITUA_ESOCI of a batch the government accepted (shown as "Finalizado").
        /// </summary>
        public const string cstSituOk = "2";

        /// <summary>
        /// Supplies the CNPJ read by addIdeEmpregador and getID, so it must be non-null before
        /// either of them runs.
        /// </summary>
        private Instituicao FInsti = null;

        private String FCompet = "11/2021";
        private DataTable FTblReceit = null, FTblTpRend = null, FTblPensRec = null;
        /// <summary>
        /// Stays null until addMsgErro adds the first alert; the columns are IDENTIFICACAO and
        /// ALERTAS.
        /// </summary>
        public DataTable TblErros = null;

        //---------------------------------------------------------------------------
        public ESocial(Instituicao insti)
        {
            // The executor is built from the shared infoBD connection, so every ESocial instance
            // works on that same connection.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            StrApelid = "ES";//S2200

            // Binds column names before any query or save runs, because Campos is only filled
            // inside atualCampos.
            atualCampos();

            FInsti = insti;
        }

        //---------------------------------------------------------------------------
        private void atualCampos()
        {
            // CODIG_ESOCI is the only field flagged as primary key.
            this.chave.NomField = "CODIG_ESOCI";
            this.chave.isChavPrim = true;

            this.chavInsti.NomField = "CODIG_INSTI";
            this.tipAmbien.NomField = "AMBIE_ESOCI";
            this.codTabela.NomField = "TABEL_ESOCI";
            this.data.NomField = "DATA_ESOCI";
            this.compet.NomField = "COMPE_REMUN";
            this.compPgt.NomField = "COMPE_PGTO";
            this.protocolo.NomField = "PROTO_ESOCI";
            this.recibo.NomField = "RECIB_ESOCI";
            this.ehAvuls.NomField = "AVULS_ESOCI";
            this.situac.NomField = "SITUA_ESOCI";
            this.ehRetif.NomField = "RETIF_ESOCI";

            this.wherExtra.NomField = "WHERE_EXTRA";

            // Campos lists all thirteen fields, wherExtra included.
            Campos = new SYRELINField[] { this.chave, this.chavInsti, this.tipAmbien, this.codTabela, this.data, this.compet, compPgt,
            this.protocolo, this.recibo, this.ehAvuls, this.situac, this.ehRetif, this.wherExtra };
        }

        //---------------------------------------------------------------------------
        public override void Consultar(String wherAux)
        {
            // The query is delegated to Consulta, which receives this object and the extra WHERE
            // text.
            classes.Consulta c = new classes.Consulta(this);
            c.WherAux = wherAux;
            c.getConsulta();
            c = null;
        }

        //---------------------------------------------------------------------------
        private static DataTable getTblESocial(String nomArqSemDir, Boolean sobrescrever)
        {
            // Bank layout files are always downloaded again, whatever the caller passes. The test
            // is case-insensitive, so "240Banco001.csv" matches.
            Boolean ehArq240Banc = nomArqSemDir.ToUpper().StartsWith("240BANCO");
            if (ehArq240Banc) sobrescrever = true;

            DataTable res = null;

            // All reference files live in this folder below the executable's startup path.
            String nomDir = Application.StartupPath + @"\Dados\ESocial";
            // A download is attempted when the file is absent or an overwrite is requested. The
            // non-short-circuit "|" still only combines two booleans here.
            if ((!File.Exists(nomDir + @"\" + nomArqSemDir)) | sobrescrever)
            {
                classes.auxFolWeb aFWeb = new classes.auxFolWeb();
                aFWeb.FComMsg = false;
                String erro032 = "";
                // FComMsg is set to false before this call, and buscArqByte writes the file into
                // nomDir. Failure is reported through the returned flag and erro032.
                bool ok = aFWeb.buscArqByte(nomArqSemDir, "", nomDir, false, ref erro032);
                aFWeb = null;
                // A failed download only shows a message. Any copy already on disk is still read
                // by the step below.
                if (!ok)
                {
                    if (ehArq240Banc) Funcao.msgErroSimpl("Arquivo do Banco não localizado no servidor web!");
                    else Funcao.msgErroSimpl("Erro ao buscar o arquivo: " + nomArqSemDir + " na web!");
                }
            }

            // The format comes from the name: bank files are split on ';', other .csv files on
            // '|', and anything else (for example .xls) is read as Excel.
            if (File.Exists(nomDir + @"\" + nomArqSemDir))
            {
                if (ehArq240Banc) res = comum.Funcoes.getTblCsv(nomDir + @"\" + nomArqSemDir, ';');//seguir layout da banco do brasil
                else if (nomArqSemDir.ToUpper().EndsWith(".CSV")) res = comum.Funcoes.getTblCsv(nomDir + @"\" + nomArqSemDir, '|');
                else res = ModelPers.getTblExcel(nomDir + @"\" + nomArqSemDir);
            }
            // Null when the file never reached the disk, for example when it was missing and the
            // download failed.
            return res;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTblEnvWeb(string nomArqSemDir)
        {
            //cuidado em chamar esta função caso o webservice do talvator tenha parado
            return getTblESocial(nomArqSemDir, true);
        }

        //---------------------------------------------------------------------------
        public static DataTable getTblPais()
        {
            // Version rule shared by several getters: a local file whose first row has a VERSAO
            // below versAtual, or that has no VERSAO column (vers stays 0), is downloaded again.
            // With versAtual 1, a file without VERSAO is refreshed and a file with VERSAO 1 is
            // kept.
            DataTable tab = getTblESocial("paises.csv", false);
            int vers = 0, versAtual = 1;
            // Reading Rows[0] assumes the table has at least one row whenever the VERSAO column
            // exists.
            if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
            if (vers < versAtual) tab = getTblESocial("paises.csv", true);
            return tab;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTblEstad(bool remAcento)
        {
            DataTable tab = getTblESocial("estados.csv", false);
            if (remAcento)
            {
                // Accents are removed from DESCRICAO in the returned table itself; no new table is
                // made.
                foreach (DataRow linha in tab.Rows) linha["DESCRICAO"] = Funcao.RemoveAcento(linha["DESCRICAO"].ToString());
            }
            return tab;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTblMunic()
        {
            // Municipalities need VERSAO 2 or higher, otherwise the file is downloaded again.
            DataTable tab = getTblESocial("municipios.csv", false);
            int vers = 0, versAtual = 2;
            if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
            if (vers < versAtual) tab = getTblESocial("municipios.csv", true);
            return tab;
        }

        //---------------------------------------------------------------------------
        public static string[] getDadTabESocial(int codTabel, DataTable tblComDados, string codLocaliz)
        {
            // Returns a two-element array holding the first two columns of the matching row, or
            // null when no row has the code in CODIGO.
            string[] res = null;
            string nomCampBusc = "CODIGO";

            // Only codes 13, 15, 17, 24 and 27 are loaded here. For any other code the caller must
            // pass the table, or tblComDados stays null. Passing a table already loaded avoids
            // reading the file again on every call.
            if (tblComDados == null)
            {
                if (codTabel == 13) tblComDados = getTbl13();
                else if (codTabel == 15) tblComDados = getTbl15();
                else if (codTabel == 17) tblComDados = getTbl17();
                else if (codTabel == 24) tblComDados = getTbl24();
                else if (codTabel == 27) tblComDados = getTbl27();
            }

            //localiza o código na tabela
            DataRow rowTab = getLinhaTBL(tblComDados, nomCampBusc, codLocaliz);
            if (rowTab != null)
            {
                res = new string[2];
                res[0] = rowTab[0].ToString();
                res[1] = rowTab[1].ToString();
            }
            return res;
        }

        //---------------------------------------------------------------------------
        private static string getTitTblMem(int codTabela)
        {
            // Builds the cache key, for example 13 becomes "TabEsoc13".
            return "TabEsoc" + codTabela.ToString();
        }

        //---------------------------------------------------------------------------
        private static DataTable getTblDaMemor(int codTabela)
        {
            DataTable res = null;
            int verMem = 0;
            // The main form keeps tables as XML keyed by title. An empty string means nothing is
            // cached yet, and the method then returns null.
            string xmlMem = infoBD.frmPrin.getXMLMemor(getTitTblMem(codTabela), ref verMem);

            if (!xmlMem.Equals(""))
            {
                DataSet ds = comum.Funcoes.getDsXML(xmlMem);
                // The first table of the parsed DataSet is copied through its DefaultView, so
                // disposing the DataSet afterwards leaves the result usable.
                res = ds.Tables[0].DefaultView.ToTable();
                ds.Dispose();
            }

            return res;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTbl1()
        {
            // Tables 1, 2 and 24 are read from disk on each call, with no memory cache and no
            // version check.
            return getTblESocial("Tabela1ESocial.csv", false);
        }
        public static DataTable getTbl2()
        {
            return getTblESocial("Tabela2ESocial.csv", false);
        }
        public static DataTable getTbl3(ref int versao)
        {
            // Table 3 requires VERSAO 5 or higher.
            DataTable tab = getTblESocial("Tabela3ESocial.csv", false);
            int vers = 0, versAtual = 5;
            if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
            if (vers < versAtual) tab = getTblESocial("Tabela3ESocial.csv", true);
            // The version is returned through the ref parameter and the VERSAO column is removed,
            // so callers and grids only see the data columns.
            if (comum.Funcoes.columExist(tab, "VERSAO"))
            {
                versao = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
                tab.Columns.Remove("VERSAO");
            }

            return tab;
        }
        public static DataTable getTbl7(ref int versao)
        {
            DataTable tab = getTblESocial("Tabela7ESocial.csv", false);
            int vers = 0, versAtual = 2;
            if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
            if (vers < versAtual) tab = getTblESocial("Tabela7ESocial.csv", true);
            if (comum.Funcoes.columExist(tab, "VERSAO"))
            {
                versao = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
                tab.Columns.Remove("VERSAO");
            }
            return tab;
        }
        public static DataTable getTbl13()
        {
            // Cache first. On a miss the file is read and stored as XML under "TabEsoc13", so
            // later calls in the same session skip the disk.
            DataTable res = getTblDaMemor(13);
            if (res == null)
            {
                res = getTblESocial("Tabela13ESocial.csv", false);
                infoBD.frmPrin.addXMLMemor(getTitTblMem(13), comum.Funcoes.getXMLTblSemAjust(res));
            }
            return res;
        }

        public static DataTable getTbl14()
        {
            // Same cache-then-file pattern as getTbl13, under key "TabEsoc14".
            DataTable res = getTblDaMemor(14);
            if (res == null)
            {
                res = getTblESocial("Tabela14ESocial.csv", false);
                infoBD.frmPrin.addXMLMemor(getTitTblMem(14), comum.Funcoes.getXMLTblSemAjust(res));
            }
            return res;
        }

        public static DataTable getTbl15()
        {
            DataTable res = getTblDaMemor(15);
            if (res == null)
            {
                //foi mudado de .csv para .xls - a partir da 15 - versão 19.12 nov/22
                res = getTblESocial("Tabela15ESocial.xls", false);
                // The file's extension decides the parser in getTblESocial, so this table is read
                // as Excel.
                infoBD.frmPrin.addXMLMemor(getTitTblMem(15), comum.Funcoes.getXMLTblSemAjust(res));
            }
            return res;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTbl17()
        {
            DataTable res = getTblDaMemor(17);
            if (res == null)
            {
                //foi mudado de .csv para .xls - a partir da 17 - versão 23.03 abril/23
                res = getTblESocial("Tabela17ESocial.xls", false);
                // Cached under "TabEsoc17" after the first read.
                infoBD.frmPrin.addXMLMemor(getTitTblMem(17), comum.Funcoes.getXMLTblSemAjust(res));
            }
            return res;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTbl18(ref int versao)
        {
            // Table 18 requires VERSAO 1 or higher; its version is returned through the ref
            // parameter and the VERSAO column is removed, as in getTbl3.
            DataTable tab = getTblESocial("Tabela18ESocial.csv", false);
            int vers = 0, versAtual = 1;
            if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
            if (vers < versAtual) tab = getTblESocial("Tabela18ESocial.csv", true);
            if (comum.Funcoes.columExist(tab, "VERSAO"))
            {
                versao = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
                tab.Columns.Remove("VERSAO");
            }
            return tab;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTbl24()
        {
            return getTblESocial("Tabela24ESocial.csv", false);
        }
        //---------------------------------------------------------------------------
        public static DataTable getTbl27()
        {
            // Table 27 requires VERSAO 2 or higher, but unlike getTbl3 its version is not returned
            // to the caller.
            DataTable tab = getTblESocial("Tabela27ESocial.csv", false);
            int vers = 0, versAtual = 2;
            if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
            if (vers < versAtual) tab = getTblESocial("Tabela27ESocial.csv", true); //o código da coluna 1 perde o zero à esquerda, converter de volta para 4 digitos
            if (comum.Funcoes.columExist(tab, "VERSAO")) tab.Columns.Remove("VERSAO");
            // Restores four-digit codes in column 0, for example "123" becomes "0123". Codes
            // already four digits or longer are unchanged.
            foreach (DataRow linha in tab.Rows) linha[0] = linha[0].ToString().PadLeft(4, '0');
            return tab;
        }

        //---------------------------------------------------------------------------
        public static DataTable getTblCBO(Boolean ehSfp)
        {
            if (ehSfp)
            {
                // The SEFIP CBO file gets no version check; the other CBO file requires VERSAO 3.
                return getTblESocial("cbosefip.csv", false);
            }
            else
            {
                DataTable tab = getTblESocial("cbo.csv", false);
                int vers = 0, versAtual = 3;
                if (comum.Funcoes.columExist(tab, "VERSAO")) vers = comum.Funcoes.StrToInt(tab.Rows[0]["VERSAO"].ToString());
                if (vers < versAtual) tab = getTblESocial("cbo.csv", true);
                return tab;
            }
        }

        //---------------------------------------------------------------------------
        public static DataTable getTblSubs240(int codBco)
        {
            // The bank code is padded to three digits, so 1 gives "240Banco001.csv". Because of
            // the prefix, getTblESocial always downloads it again and splits it on ';'.
            return getTblESocial("240Banco" + codBco.ToString().PadLeft(3, '0') + ".csv", false);
        }

        //---------------------------------------------------------------------------
        private static string[] getCodDescrTabESoc(string codTbl, string txtJanela, string vlrPosic)
        {
            string[] retorn = new string[2];
            retorn[0] = ""; retorn[1] = "";
            DataTable tabTotal = null;
            // The description column defaults to 300 pixels wide and the version shown in the
            // title to 1. Only tables 3, 7 and 18 overwrite vers through their getters.
            int largDescric = 300, vers = 1;
            // After code "1" loads, the next test is a separate if, whose else-chain matches
            // nothing for "1", so table 1 is kept with width 1300.
            if (codTbl.Equals("1"))
            {
                tabTotal = getTbl1();
                largDescric = 1300;
            }
            if (codTbl.Equals("2"))
            {
                tabTotal = getTbl2();
                largDescric = 700;
            }
            else if (codTbl.Equals("3")) tabTotal = getTbl3(ref vers);
            else if (codTbl.Equals("7"))
            {
                tabTotal = getTbl7(ref vers);
                largDescric = 700;
            }
            else if (codTbl.Equals("13"))
            {
                tabTotal = getTbl13();
                largDescric = 1500;
            }
            else if (codTbl.Equals("14"))
            {
                tabTotal = getTbl14();
                largDescric = 2500;
            }
            else if (codTbl.Equals("15"))
            {
                tabTotal = getTbl15();
                largDescric = 2500;
            }
            else if (codTbl.Equals("17"))
            {
                tabTotal = getTbl17();
                largDescric = 1500;
            }
            else if (codTbl.Equals("18"))
            {
                tabTotal = getTbl18(ref vers);
                largDescric = 1500;
            }
            else if (codTbl.Equals("24"))
            {
                tabTotal = getTbl24();
                largDescric = 1450;
            }
            else if (codTbl.Equals("27"))
            {
                tabTotal = getTbl27();
                largDescric = 1450;
            }
            // An unknown code returns two empty strings without opening any window.
            if (tabTotal == null) return retorn;

            // vlrPosic goes to the dialog constructor. The grid shows the full table with a filter
            // box, tall rows and wrapping text in the description column.
            frmConsSimples fConsK = new frmConsSimples(null, "Tabela" + codTbl + "ESocial", vlrPosic);
            fConsK.MaximizeBox = true;
            fConsK.Text = txtJanela + " (Versão " + vers.ToString() + ")";
            fConsK.edtFiltr.Visible = true;
            fConsK.btnFiltr.Visible = true;
            fConsK.btnOk.Visible = true;
            fConsK.listaCons.DataSource = tabTotal;
            fConsK.listaCons.RowTemplate.Height = 50;
            fConsK.listaCons.Columns[1].Width = largDescric;
            fConsK.listaCons.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // A third column, when present, is also given a wide, wrapping layout.
            if (fConsK.listaCons.Columns.Count > 2)
            {
                fConsK.listaCons.Columns[2].Width = 1000;
                fConsK.listaCons.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            fConsK.WindowState = FormWindowState.Maximized;
            // On OK the result is the code and description from cells 0 and 1 of the current row.
            // On cancel both stay empty strings, not null.
            if (fConsK.ShowDialog() == DialogResult.OK)
            {
                retorn[0] = fConsK.listaCons.CurrentRow.Cells[0].Value.ToString();
                retorn[1] = fConsK.listaCons.CurrentRow.Cells[1].Value.ToString();
            }
            fConsK.Dispose();
            tabTotal.Dispose();
            // Both the dialog and the loaded table are disposed before returning. For tables 13 to
            // 17 this disposes the copy rebuilt from memory, not the cached XML.
            return retorn;
        }

        //---------------------------------------------------------------------------
        public static string[] getRegTab1(string vlrPosic)
        {
            // Each getRegTab wrapper only fixes the table code and the window title passed to
            // getCodDescrTabESoc.
            return getCodDescrTabESoc("1", "Tabela 01 - Categorias de Trabalhadores", vlrPosic);
        }
        public static string[] getRegTab2(string vlrPosic)
        {
            return getCodDescrTabESoc("2", "Tabela 02 - Financiamento da Aposentadoria Especial e Redução do Tempo de Contribuição", vlrPosic);
        }
        public static string[] getRegTab3(string vlrPosic)
        {
            return getCodDescrTabESoc("3", "Tabela 03 - Natureza das Rubricas da Folha de Pagamento", vlrPosic);
        }

        public static string[] getRegTab7(string vlrPosic)
        {
            return getCodDescrTabESoc("7", "Tabela 07 Tipos de Dependente", vlrPosic);
        }
        public static string[] getRegTab13(string vlrPosic)
        {
            return getCodDescrTabESoc("13", "Tabela 13 - Parte do corpo atingida", vlrPosic);
        }
        public static string[] getRegTab14(string vlrPosic)
        {
            return getCodDescrTabESoc("14", "Tabela 14 - Agente Causador do Acidente de Trabalho", vlrPosic);
        }

        public static string[] getRegTab15(string vlrPosic)
        {
            return getCodDescrTabESoc("15", "Tabela 15 - Agente Causador / Situação Geradora de Doença Profissional", vlrPosic);
        }
        public static string[] getRegTab17(string vlrPosic)
        {
            return getCodDescrTabESoc("17", "Tabela 17 - Descrição da Natureza da Lesão", vlrPosic);
        }
        public static string[] getRegTab18(string vlrPosic)
        {
            return getCodDescrTabESoc("18", "Tabela 18 - Motivos de Afastamento", vlrPosic);
        }
        public static string[] getRegTab24(string vlrPosic)
        {
            return getCodDescrTabESoc("24", "Tabela 24 - Agentes Nocivos e Atividades - Aposentadoria Especial", vlrPosic);
        }
        public static string[] getRegTab27(string vlrPosic)
        {
            return getCodDescrTabESoc("27", "Tabela 27 - Tabela 27 - Procedimentos Diagnósticos", vlrPosic);
        }

        //---------------------------------------------------------------------------
        public static string[] getPais()
        {
            string[] res = null;
            DataTable tabPais = getTblPais();
            // VERSAO is removed before binding so it does not appear as a grid column. This
            // requires the column to exist in the file.
            tabPais.Columns.Remove("VERSAO");
            frmConsSimples fConsK = new frmConsSimples(null, "Paises", "");
            fConsK.Text = "Relação de Paises";
            fConsK.edtFiltr.Visible = true;
            fConsK.btnFiltr.Visible = true;
            fConsK.btnOk.Visible = true;
            fConsK.listaCons.DataSource = tabPais;
            fConsK.listaCons.Columns[0].Width = 70; fConsK.listaCons.Columns[0].HeaderText = "COD.";
            fConsK.listaCons.Columns[1].Width = 300; fConsK.listaCons.Columns[1].HeaderText = "PAIS";
            // Returns null when the dialog is cancelled; otherwise the values come from the COD
            // and NOME cells.
            if (fConsK.ShowDialog() == DialogResult.OK)
            {
                res = new string[2];
                res[0] = fConsK.listaCons.CurrentRow.Cells["COD"].Value.ToString();
                res[1] = fConsK.listaCons.CurrentRow.Cells["NOME"].Value.ToString();
            }
            fConsK.Dispose();
            tabPais.Dispose();
            tabPais.Dispose();
            return res;
        }
        public static string getDescPais(string codPais, Boolean remAcento)
        {
            string res = "";
            // A country code of "10" is looked up as "105".
            if (codPais.Equals("10")) codPais = "105";
            DataTable tabPais = getTblPais();
            DataRow linhaTab = getLinhaTBL(tabPais, "COD", codPais);
            if (linhaTab != null)
            {
                res = linhaTab["NOME"].ToString().ToUpper();
                // Besides removing accents, removeAcentMunic turns apostrophes into spaces.
                if (remAcento) res = removeAcentMunic(res);
            }
            tabPais.Dispose();
            return res;
        }

        //---------------------------------------------------------------------------
        public static string[] getMunic()
        {
            string[] res = null;
            DataTable tabMunic = getTblMunic(), tabEstad = getTblEstad(false);
            if (tabMunic == null || tabEstad == null) return null;

            // The UF column is filled for each municipality by matching the first two characters
            // of COD_UF to CODIGO in the states table. Rows with no match keep UF empty.
            tabMunic.Columns.Add("UF");
            foreach (DataRow linha in tabMunic.Rows)
            {//adiciona a Unidade Federativa
                DataRow linhaE = getLinhaTBL(tabEstad, "CODIGO", linha["COD_UF"].ToString().Substring(0, 2));
                if (linhaE != null) linha["UF"] = linhaE["UF"].ToString();
            }
            frmConsSimples fConsK = new frmConsSimples(null, "Municipios", "");
            fConsK.MaximizeBox = true;
            fConsK.Text = "Relação de Municípios do Brasil";
            fConsK.edtFiltr.Visible = true;
            fConsK.btnFiltr.Visible = true;
            fConsK.btnOk.Visible = true;
            // COD_UF and VERSAO are removed before binding, so the grid shows code, name and the
            // added UF in columns 0 to 2.
            tabMunic.Columns.Remove("COD_UF");
            tabMunic.Columns.Remove("VERSAO");
            fConsK.listaCons.DataSource = tabMunic;
            fConsK.listaCons.Columns[0].Width = 70; fConsK.listaCons.Columns[0].HeaderText = "COD.";
            fConsK.listaCons.Columns[1].Width = 260; fConsK.listaCons.Columns[1].HeaderText = "MUNICÍPIO";
            fConsK.listaCons.Columns[2].Width = 40;
            // Returns code, name and UF from the selected row, or null on cancel or when either
            // table failed to load.
            if (fConsK.ShowDialog() == DialogResult.OK)
            {
                res = new string[3];
                res[0] = fConsK.listaCons.CurrentRow.Cells["COD_MUN"].Value.ToString();
                res[1] = fConsK.listaCons.CurrentRow.Cells["NOM_MUN"].Value.ToString();
                res[2] = fConsK.listaCons.CurrentRow.Cells["UF"].Value.ToString();
            }
            fConsK.Dispose();
            tabMunic.Dispose();
            tabEstad.Dispose();
            return res;
        }

        //---------------------------------------------------------------------------
        public static string[] getMunic(DataTable tblMunic, string codMunic)
        {
            string[] res = null;
            bool tblLocal = false;
            // The municipality table is disposed here only when this method loaded it; a table
            // passed in by the caller stays alive.
            if (tblMunic == null) { tblMunic = getTblMunic(); tblLocal = true; }
            DataTable tabEstad = getTblEstad(false);
            if (tblMunic == null || tabEstad == null) return null;

            // The UF column is added to the caller's table when missing, but it is never filled
            // here; the UF goes only into res[2].
            if (!comum.Funcoes.columExist(tblMunic, "UF")) tblMunic.Columns.Add("UF");
            DataRow linha = getLinhaTBL(tblMunic, "COD_MUN", codMunic);
            if (linha != null)
            {//adiciona a Unidade Federativa
                res = new string[3];
                res[0] = linha["COD_MUN"].ToString();
                res[1] = linha["NOM_MUN"].ToString();
                // The state comes from the first two characters of COD_UF. When no state matches,
                // res[2] stays null.
                DataRow linhaE = getLinhaTBL(tabEstad, "CODIGO", linha["COD_UF"].ToString().Substring(0, 2));
                if (linhaE != null) res[2] = linhaE["UF"].ToString();
            }

            if (tblLocal) tblMunic.Dispose();
            tabEstad.Dispose();
            return res;
        }

        //-------------------------------------------------------------------------------
        public static string removeAcentMunic(string descMunic)
        {
            string res = comum.Funcoes.RemoveAcento(descMunic, false);//acento do til fica invertido
            // Apostrophes become spaces, so for example "D'OESTE" becomes "D OESTE".
            res = res.Replace("'", " ");
            return res;
        }
        public static string getDescOrigMunic(string codMunic, Boolean remAcento)
        {
            string res = "";
            DataTable tabMunic = getTblMunic();
            DataRow linhaTab = getLinhaTBL(tabMunic, "COD_MUN", codMunic);
            if (linhaTab != null)
            {
                res = linhaTab["NOM_MUN"].ToString().ToUpper();
                if (remAcento) res = removeAcentMunic(res);
            }
            tabMunic.Dispose();
            return res;
        }
        public static string getCodIBGEMunic(string descrMunuic, string uf)
        {
            string res = "";
            DataTable tabMunic = getTblMunic(), tabEstad = getTblEstad(false);
            if (tabMunic == null || tabEstad == null) return "";

            tabMunic.Columns.Add("UF");
            foreach (DataRow linha in tabMunic.Rows)
            {
                // Every name is stripped of accents, trimmed and upper-cased in this loaded copy.
                // The state here comes from the first two characters of COD_MUN, not COD_UF as in
                // getMunic.
                linha["NOM_MUN"] = removeAcentMunic(linha["NOM_MUN"].ToString()).Trim().ToUpper();
                DataRow linhaE = getLinhaTBL(tabEstad, "CODIGO", linha["COD_MUN"].ToString().Substring(0, 2));
                if (linhaE != null) linha["UF"] = linhaE["UF"].ToString().ToUpper();
            }
            tabEstad.Dispose();

            // Matches name and UF together. The input name is only upper-cased, so an accented or
            // apostrophe name will not match the normalised names. No match returns "".
            DataRow linhaTab = getLinhaTBL(tabMunic, "NOM_MUN", "UF", descrMunuic.ToUpper(), uf.ToUpper());
            if (linhaTab != null) res = linhaTab["COD_MUN"].ToString();

            tabMunic.Dispose();
            return res;
        }

        //-------------------------------------------------------------------------------
        public static string getCodEvtSub(string codEvVinc)
        {//usado quando o código do evento é alterado por eventos de complemento - deixar retornar vazio
            // Always returns an empty string.
            return "";
        }

        //-------------------------------------------------------------------------------
        private string getTxtAjustEsocial(string texto)
        {
            // Removes the characters that would break the XML markup: "A & B <x>" becomes "A e B
            // x".
            string res = texto;
            res = res.Replace(">", "");
            res = res.Replace("<", "");
            res = res.Replace("&", "e");
            return res;
        }

        //-------------------------------------------------------------------------------
        private void addMsgErro(string identif, string msgErro)
        {
            // The table is created on first use, and rows are kept in the order errors are added.
            if (TblErros == null)
            {
                TblErros = new DataTable();
                TblErros.Columns.Add("IDENTIFICACAO");
                TblErros.Columns.Add("ALERTAS");
            }

            TblErros.Rows.Add(new Object[] { identif, msgErro });
        }

        //-------------------------------------------------------------------------------
        private static void addTagDirect(ref DataTable tbl, String tag, String idAuxTag, String tagPai, String valor)
        {
            // Any value containing "sha" is dropped and adds no row.
            if (valor.Contains("sha")) return;

            int N = tbl.Rows.Count;
            // The value is trimmed and passed through SoAscii before the empty test, so a value
            // that comes out empty is written as an empty group instead of a data element.
            valor = comum.Funcoes.SoAscii(valor.Trim(), "");

            // When the table holds only the header row, N becomes 2 so that, after the loop's
            // single decrement, the element lands at index 1, right after the header.
            if (N == 1) N++;
            // Scans upward from the last row and decrements N once per row, so when the row
            // starting with the parent's closing tag is found at index i, N equals i. Example:
            // rows header, "<eSocial>", "</eSocial>" give N = 2. If no closing line is found in a
            // longer table, N ends at 0.
            for (int i = tbl.Rows.Count - 1; i >= 0; i--)
            {
                N--;
                if (tbl.Rows[i][0].ToString().StartsWith("</" + tagPai + ">"))
                {
                    break;
                }
            }

            // An empty value opens a group: the opening line (with idAuxTag appended as
            // attributes) and its closing line are inserted together before the parent's close.
            // Later calls naming this tag as parent then fill it.
            if (valor.Equals(""))
            {//grupo
                if (!idAuxTag.Equals("")) idAuxTag = tag + " " + idAuxTag; else idAuxTag = tag;
                DataRow linha = tbl.NewRow();
                linha[0] = "<" + idAuxTag + ">";
                tbl.Rows.InsertAt(linha, N);

                linha = tbl.NewRow();
                linha[0] = "</" + tag + ">";
                // Because the scan starts from the bottom, a later child is placed in the last
                // group with this name, and siblings appear in call order.
                tbl.Rows.InsertAt(linha, N + 1);
            }
            else
            {//dado do campo
                // A data field is a single line holding the opening tag, the value and the closing
                // tag, so it never matches the closing-line test of later scans.
                DataRow linha = tbl.NewRow();
                linha[0] = "<" + tag + ">" + valor + "</" + tag + ">";
                tbl.Rows.InsertAt(linha, N);
            }
        }

        //-------------------------------------------------------------------------------
        private static void addCabec(ref DataTable tbl)
        {
            // Must be the first call on a new table: it creates the single LINHAO column that
            // addTagDirect writes in column 0, and the XML declaration row that the N == 1 case
            // relies on.
            tbl.Columns.Add("LINHAO");
            tbl.Rows.Add(new Object[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>" });
        }

        //-------------------------------------------------------------------------------
        private static string tblToStr(DataTable tbl, string msgAguard)
        {
            // A non-empty msgAguard turns on the progress display: inicParada before the loop,
            // cancParada on each row, and finalParada at the end.
            if (!msgAguard.Equals("")) inicParada(msgAguard);
            string res = "";
            System.Text.StringBuilder textoOri = new System.Text.StringBuilder();
            foreach (DataRow linha in tbl.Rows)
            {
                // Each row's column 0 is appended with a line break, so the text keeps one XML
                // line per row.
                if (!msgAguard.Equals("")) cancParada(tbl.Rows.Count, false);
                textoOri.AppendLine(linha[0].ToString());
            }
            res = textoOri.ToString();
            textoOri = null;
            if (!msgAguard.Equals("")) finalParada();
            return res;
        }

        //-------------------------------------------------------------------------------
        private void addIdeEvento(ref DataTable tbl, string tagPai, Boolean addIndRetif, string nrRecibo)
        {
            // The environment code comes from tipAmbien, defaulting to "1" when empty.
            string res = "1";
            if (!tipAmbien.Value.ToString().Equals("")) res = tipAmbien.Value.ToString();

            // ideEvento is opened as a group under tagPai, and the calls below fill it in the
            // order they run.
            addTagDirect(ref tbl, "ideEvento", "", tagPai, "");
            if (addIndRetif)
            {
                // With a receipt number the event is written as a rectification (indRetif 2
                // followed by nrRecibo); without one, indRetif is 1. When addIndRetif is false
                // neither tag is written.
                if (!nrRecibo.Equals(""))
                {
                    addTagDirect(ref tbl, "indRetif", "", "ideEvento", "2");
                    addTagDirect(ref tbl, "nrRecibo", "", "ideEvento", nrRecibo);
                }
                else
                    addTagDirect(ref tbl, "indRetif", "", "ideEvento", "1");
            }
            // procEmi is always "1", and verProc is the program version from infoBD.getVersao.
            addTagDirect(ref tbl, "tpAmb", "", "ideEvento", res);
            addTagDirect(ref tbl, "procEmi", "", "ideEvento", "1");
            addTagDirect(ref tbl, "verProc", "", "ideEvento", infoBD.getVersao());
        }

        //-------------------------------------------------------------------------------
        private void addIdeEventoPers(ref DataTable tbl, string tagPai, string[] CposExtras, string[] vlrsExtras)
        {
            string res = "1";
            if (!tipAmbien.Value.ToString().Equals("")) res = tipAmbien.Value.ToString();

            addTagDirect(ref tbl, "ideEvento", "", tagPai, "");
            // Only pairs with a non-empty value are written, in array order. vlrsExtras must be at
            // least as long as CposExtras.
            for (int i = 0; i < CposExtras.Length; i++) if (!vlrsExtras[i].Equals(""))
                {
                    // A non-empty tpAmb value is replaced with the object's environment code, and
                    // the replacement is written back into the caller's array.
                    if (CposExtras[i].Equals("tpAmb")) vlrsExtras[i] = res;
                    addTagDirect(ref tbl, CposExtras[i], "", "ideEvento", vlrsExtras[i]);
                }
        }

        //-------------------------------------------------------------------------------
        private void addIdeEmpregador(ref DataTable tbl, string tagPai)
        {
            addTagDirect(ref tbl, "ideEmpregador", "", tagPai, "");
            addTagDirect(ref tbl, "tpInsc", "", "ideEmpregador", "1");
            // tpInsc is always "1", and nrInsc is the first eight characters of the institution's
            // CNPJ, so the stored CNPJ must have at least eight characters.
            addTagDirect(ref tbl, "nrInsc", "", "ideEmpregador", FInsti.Cnpj.Value.ToString().Substring(0, 8));
        }

        //-------------------------------------------------------------------------------
        public static string getIdRPMEsoc(string chavEsocial, string idEsocial)
        {
            // Keeps only the digits among the last five characters of idEsocial and pads them to
            // five, so chavEsocial "7" with an id ending in "AB042" gives "7_00042". idEsocial
            // must have at least five characters.
            string res = Funcao.soNumero(idEsocial.Substring(idEsocial.Length - 5));
            res = chavEsocial + "_" + res.PadLeft(5, '0');
            return res;
        }
        //-------------------------------------------------------------------------------
        public string getID(string DataSeq)
        {
            // Returns attribute text, not a bare value: with a CNPJ starting "12345678" and
            // DataSeq "X", the result is Id="ID112345678000000X".
            return "Id=\"ID1" + FInsti.Cnpj.Value.ToString().Substring(0, 8) + "000000" + DataSeq + "\"";
        }

    }
}
