/*
 * Edits per-diem orders through the inherited register form. The constructor binds each editor to
 * a field of one shared Portaria record, and the Shown handler attaches hooks that give a new
 * record its key, fill the bond and unit descriptions after a load, and preset the defaults of a
 * new order. Printing builds two parallel arrays, merge field names and their values, and passes
 * them to the model the user picks. The static helpers work on the PORTARIA table directly: one
 * fills missing situations, one counts unsent orders, and envPWeb writes the year's active orders
 * to XML, uploads the file and flags the year as sent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Per-diem orders (PORTARIA): bond, dates, value and quantity, destination and history; printing through the personalised models of type 5; sending the year to the portal (envPWeb).
    /// </summary>
    public partial class frmPortaria : frmCadastro
    {
        /// <summary>
        /// The single record the form edits; every DataField binding and event hook points at this
        /// instance, so replacing it would leave the bindings on the old object.
        /// </summary>
        private Portaria portaria = new Portaria();

        public frmPortaria()
        {
            InitializeComponent();
            Objeto = portaria;
            ultCpo = chBxSituac;
            cpoDescr = null;
            utils.setObjSrcRPMControl(portaria, this);
            lblCodigo.DataField = portaria.Chave;
            edtExercicio.DataField = portaria.Exercicio;
            edtVincul.DataField = portaria.CodVincul;
            edtData.DataField = portaria.Data;
            edtNrEmpenho.DataField = portaria.NrEmpenho;
            edtInicio.DataField = portaria.Inicio;
            edtFinal.DataField = portaria.Final;
            edtValor.DataField = portaria.Valor;
            edtQuant.DataField = portaria.Quant;
            edtDestino.DataField = portaria.Destino;
            edtHist1.DataField = portaria.Hist1;
            edtHist2.DataField = portaria.Hist2;
            edtUnidGest.DataField = portaria.UnidGest;
            edtUnidOrcam.DataField = portaria.UnidOrcam;
            edtDataPgto.DataField = portaria.DataPgto;
            chBxSituac.DataField = portaria.Situac;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            portaria.Chave.Value = infoBD.getSequencial(portaria.Chave, null);
        }

        private void frmPortaria_Shown(object sender, EventArgs e)
        {
            // Hooks are attached on Shown rather than in the constructor, and Shown fires only on
            // first display, so each handler is added once; OnAfterLoadControl gets two handlers,
            // aoCarrObjeto here and aoCarrVincul below.
            portaria.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            portaria.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            btnUnidGest.ObjConsulta = new UnidGestor();
            // Column 0 of the lookup result goes to the code editor and column 1 to the
            // description editor; the budget unit button below is set up the same way.
            btnUnidGest.IndxCpoCodRet = 0;
            btnUnidGest.IndxCpoDescRet = 1;
            btnUnidGest.CpoCodigo = edtUnidGest;
            btnUnidGest.CpoDescricao = edtDescUnidGest;
            btnUnidOrcam.ObjConsulta = new UnidOrcam();
            btnUnidOrcam.IndxCpoCodRet = 0;
            btnUnidOrcam.IndxCpoDescRet = 1;
            btnUnidOrcam.CpoCodigo = edtUnidOrcam;
            btnUnidOrcam.CpoDescricao = edtDescUnidOrcam;
            portaria.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrVincul);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
        }

        private void aoCarrObjeto()
        {
            // Each unit is looked up by the code just loaded; when setVlrObjChave finds nothing,
            // the description is cleared so it does not keep the previous record's name.
            UnidGestor objUnidGest = new UnidGestor();
            objUnidGest.Chave.Value = portaria.UnidGest.Value.ToString();
            edtDescUnidGest.Text = objUnidGest.setVlrObjChave() ? objUnidGest.Nome.Value.ToString() : "";
            UnidOrcam objUnidOrcam = new UnidOrcam();
            objUnidOrcam.Chave.Value = portaria.UnidOrcam.Value.ToString();
            edtDescUnidOrcam.Text = objUnidOrcam.setVlrObjChave() ? objUnidOrcam.Nome.Value.ToString() : "";
        }

        private void aoCarrVincul()
        {
            Servidor s = new Servidor();
            // The result of getServidor replaces s; when chavNula reports it empty, the name box
            // is cleared.
            s = s.getServidor(portaria.CodVincul.Value.ToString());
            edtDescVincul.Text = Funcao.chavNula(s) ? "" : s.Nome.Value.ToString();
        }

        /// <summary>
        /// Runs before a new record starts: presets the year as four digits and the date as
        /// dd/MM/yyyy from the clock, checks the situation box, and moves focus to the bond.
        /// </summary>
        private void antClicNov()
        {
            edtExercicio.Text = DateTime.Now.Year.ToString();
            edtData.Text = DateTime.Now.ToString("dd/MM/yyyy");
            chBxSituac.Checked = true;
            edtVincul.Focus();
        }

        /// <summary>
        /// Merge fields of a per-diem order for the personalised models of type 5.
        /// </summary>
        public static string[] getCposMalaDPort()
        {
            // The order matters: getVlrsMalaDPort returns the values position by position in this
            // same order, so a field added here needs its value at the same index there.
            return new string[] { "NUMERO_PORTARIA", "EXERCICIO_PORTARIA", "DATA_EMISSAO", "VALOR_UNITARIO", "QUANTIDADE_DIARIAS",
                                  "VALOR_TOTAL", "DESTINO", "HISTORICO_1", "HISTORICO_2", "DATA_INICIAL", "DATA_FINAL", "NUMERO_EMPENHO" };
        }

        private static string fmtDat(object vlr)
        {
            DateTime d;
            // Returns "" when the text does not parse as a date in the current culture or parses
            // to DateTime.MinValue; otherwise gives day/month/year.
            return DateTime.TryParse(vlr.ToString(), out d) && d > DateTime.MinValue ? d.ToString("dd/MM/yyyy") : "";
        }

        private string[] getVlrsMalaDPort()
        {
            // Text that does not convert gives the default 0, so a blank value or quantity prints
            // as zero, and so does the total. VALOR_TOTAL is computed here, not read from the
            // record: for example, value 150.5 and quantity 3 give 451.5, which the "n" format
            // shows with two decimals and the current culture's separators.
            double vlr = comum.Funcoes.StrToCurrDef(portaria.Valor.Value.ToString(), 0);
            double qtd = comum.Funcoes.StrToCurrDef(portaria.Quant.Value.ToString(), 0);
            return new string[] { portaria.Chave.Value.ToString(), portaria.Exercicio.Value.ToString(), fmtDat(portaria.Data.Value),
                                  vlr.ToString("n"), qtd.ToString("n"), (vlr * qtd).ToString("n"), portaria.Destino.Value.ToString(),
                                  portaria.Hist1.Value.ToString(), portaria.Hist2.Value.ToString(), fmtDat(portaria.Inicio.Value),
                                  fmtDat(portaria.Final.Value), portaria.NrEmpenho.Value.ToString() };
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Returns at once when chavNula reports the record as empty, so no dialog opens.
            if (Funcao.chavNula(portaria)) return;
            // The list is filtered to models of type 5 and receives the bond code.
            frmListModelPers frm = new frmListModelPers("", "TIPO_MODEL = '5'", portaria.CodVincul.Value.ToString());
            frm.ShowDialog();
            // Merging happens only when the dialog leaves a model in FModelPers; the dialog is
            // disposed afterwards because that property is read from it.
            if (frm.FModelPers != null)
                frm.FModelPers.gerArqMalPers(getCposMalaDPort(), getVlrsMalaDPort());
            frm.Dispose();
        }

        /// <summary>
        /// Orders with no situation count as active ("1"), so that the reports, which leave out
        /// situation "2", list them.
        /// </summary>
        public static void ajustPort()
        {
            ExecBanco exb = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Covers every year at once; rows that already have a situation are untouched, so
            // running it again changes nothing.
            exb.alterBD("update PORTARIA set SITUA_PORTA = '1' where SITUA_PORTA is null");
        }

        /// <summary>True when some order was not sent to the portal yet (ENVIA_PORTA not "1").</summary>
        public static bool temPortSemEnv()
        {
            DataSet ds = infoBD.ObjConexao.getDataSet("select count(*) from PORTARIA where ENVIA_PORTA is null or ENVIA_PORTA <> '1'", ref infoBD.Conn);
            // Each check keeps an empty result from throwing; a count that does not parse reads as
            // 0, so the result is false.
            bool tem = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && comum.Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0) > 0;
            ds.Dispose();
            return tem;
        }

        /// <summary>
        /// Sends the active orders of the year to the portal as portarias.xml in the folder of the
        /// year (the file auxFolWeb.getPortaria imports with Portaria.buscXMLSGDR: IDENT_FOLHA is
        /// the control unit of the bond's budget unit, DOCUM_FAVOR the CPF) and marks them sent.
        /// msg receives the result; automatico leaves the messages to the caller.
        /// </summary>
        public static bool envPWeb(string ano, ref string msg, bool automatico)
        {
            // The inner joins leave out any order whose bond or server row is missing, so such
            // orders are not sent. The left join keeps orders whose company has no SECRETARIA row,
            // with IDENT_FOLHA empty. A null situation, or any value other than "2", counts as
            // active.
            DataTable tbl = utils.getTblParam("select SEC.UNCON_SECRE as IDENT_FOLHA, P.EXERC_PORTA, P.CODIG_PORTA as NRPOR_PORTA, S.CPF_SERVI as DOCUM_FAVOR, " +
                "P.DATAS_PORTA, P.VALOR_PORTA, P.QUANT_PORTA, P.DESTI_PORTA, P.HIST1_PORTA, P.HIST2_PORTA, P.INICI_PORTA, P.FINAL_PORTA " +
                "from PORTARIA P join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "left join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE where P.EXERC_PORTA = @p0 and (P.SITUA_PORTA is null or P.SITUA_PORTA <> '2')", ano);
            // For an empty year nothing is written or sent; msg gets the reason and the method
            // returns false.
            if (tbl.Rows.Count == 0)
            {
                msg = "Nenhuma portaria de " + ano + " para enviar.";
                return false;
            }
            // The dataset name becomes the XML root and the table name the element of each row,
            // giving PORTARIAS with one PORTARIA per order.
            tbl.TableName = "PORTARIA";
            DataSet ds = new DataSet("PORTARIAS");
            // A copy is added instead of tbl itself, which may already belong to another DataSet;
            // tbl is kept for the row count in the message.
            ds.Tables.Add(tbl.Copy());
            string dir = frmFolha.getPathTemp(ano);
            // The file goes to the year's temp folder, and each send overwrites it.
            string arq = dir + "\\portarias.xml";
            // with its schema, so that the columns of empty values are read back too
            ds.WriteXml(arq, XmlWriteMode.WriteSchema);
            ds.Dispose();
            int status = 0;
            auxFolWeb aux = new auxFolWeb();
            bool ok = aux.envArqByte(arq, "portarias.xml", ano, true, ref msg, ref status);
            if (ok)
            {
                // The flag is set on every order of the year, including situation "2" and rows
                // left out by the joins, not only on the rows written to the file.
                utils.execParam("update PORTARIA set ENVIA_PORTA = '1' where EXERC_PORTA = @p0", ano);
                msg = "Portarias de " + ano + " enviadas (" + tbl.Rows.Count.ToString() + ").";
            }
            else if (msg.Equals(""))
                msg = "As portarias de " + ano + " não foram enviadas.";
            return ok;
        }
    }
}
