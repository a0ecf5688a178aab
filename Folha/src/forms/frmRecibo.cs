/*
 * Edits one payment receipt whose controls are bound field by field to a Recibo object. After a
 * new receipt is saved, it runs that receipt through its month's receipt payroll. The constructor
 * opens the form to edit an existing key, or to insert when issue data is passed. The Shown
 * handler wires the record and form hooks that drive saving. antClicSalv reads the gross value and
 * remembers in FNovoRec whether the record was new, antInserir numbers it at insert, and
 * aposClicSalv then finds or creates the payroll and processes the receipt. impRecPDF is static
 * and builds one printable row per receipt by adding up that receipt's summary items.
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
    /// Receipts of payment to self-employed providers (RECIBO): year and number, bond of the provider, date, history, SEFIP category, CBO, DIRF code and the withholdings; printing with comum.ReciboPDF (impRecPDF, also used by frmFolha for the receipt payrolls).
    /// </summary>
    public partial class frmRecibo : frmCadastro
    {
        /// <summary>
        /// Starts as an empty record and is replaced by the caller's receipt only when that receipt
        /// has a key; the form always works on this single instance, which becomes Objeto.
        /// </summary>
        private Recibo recibo = new Recibo();

        public frmRecibo(Recibo objRecibo, ServiVincul vinc, auxGerRecib dadRec)
        {
            InitializeComponent();
            // A null receipt, or one whose key is empty, keeps the fresh Recibo.
            if (objRecibo != null && !Funcao.chavNula(objRecibo))
            {
                recibo = objRecibo;
                TpAbert = Tipos.ShowFormCad.tpAlterar;
            }
            FVinc = vinc;
            if (dadRec != null)
            {
                // Data of a receipt being issued: it opens as a new record with them.
                recibo.CodVincul.Value = dadRec.Matric;
                recibo.CatSfp.Value = dadRec.CatSfp;
                // DateTime.MinValue means no date was given, so Data is left untouched.
                if (dadRec.Data > DateTime.MinValue) recibo.Data.Value = dadRec.Data.ToString("dd/MM/yyyy");
                recibo.Hist1.Value = dadRec.Histor1;
                recibo.Hist2.Value = dadRec.Histor2;
                recibo.Cbo.Value = dadRec.Cbo;
                recibo.VlrBruto = (double)dadRec.Valor;
                recibo.VlrISS = dadRec.IssCons;
                recibo.VlrINSS = dadRec.InssCons;
                recibo.VlrIRRF = dadRec.IrrfCons;
                recibo.ImpFedAut = dadRec.ImpFedAut;
                recibo.EhLocac = dadRec.EhRecLocac;
                // The text box also gets the value because antClicSalv reads the gross value back
                // from edtValor, not from the record.
                edtValor.Text = dadRec.Valor.ToString("n");
                // When both an existing receipt and issue data are passed, the issue data
                // overwrites its fields and the form still opens in insert mode.
                TpAbert = Tipos.ShowFormCad.tpInserir;
            }
            Objeto = recibo;
            ultCpo = chBxAplicISS;
            cpoDescr = null;
            utils.setObjSrcRPMControl(recibo, this);
            edtExerc.DataField = recibo.Exerc;
            lblNumer.DataField = recibo.Numer;
            edtCodVincul.DataField = recibo.CodVincul;
            edtData.DataField = recibo.Data;
            edtHist1.DataField = recibo.Hist1;
            edtHist2.DataField = recibo.Hist2;
            edtCatSfp.DataField = recibo.CatSfp;
            edtCbo.DataField = recibo.Cbo;
            edtCodRecDirf.DataField = recibo.CodRecDirf;
            chBxAplicINSS.DataField = recibo.AplicINSS;
            chBxAplicIPM.DataField = recibo.AplicIPM;
            chBxAplicIRRF.DataField = recibo.AplicIRRF;
            chBxAplicISS.DataField = recibo.AplicISS;
        }

        /// <summary>
        /// Runs from OnBeforeInsert, so the number is taken from the exercise as it stands at save
        /// time; if the highest number of that exercise is 00007, this receipt gets 00008.
        /// </summary>
        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            recibo.Numer.Value = getNumRecib(recibo.Exerc.Value.ToString());
        }

        private void frmRecibo_Shown(object sender, EventArgs e)
        {
            // These hooks are attached here rather than in the constructor; together they number
            // the record at insert, show the provider's name after loading, set defaults for a new
            // record, and validate before and process after saving.
            recibo.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            recibo.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrVincul);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
            AftCcSalv += new frmCadastro.AftCcSalvEventHandler(aposClicSalv);
        }

        /// <summary>
        /// Written before the save and read after it, because once aposClicSalv runs the insert
        /// state can no longer be taken from the record.
        /// </summary>
        private bool FNovoRec = false;

        private void antClicSalv(ref bool cancel)
        {
            FNovoRec = recibo.State == Tipos.State.dsInsert;
            // Text that does not parse gives 0; only new receipts are rejected for a zero or
            // negative value, so an edit may keep 0.
            recibo.VlrBruto = comum.Funcoes.StrToCurrDef(edtValor.Text, 0);
            // a new receipt needs its value, as a required field of the register
            if (FNovoRec && recibo.VlrBruto <= 0)
            {
                MessageBox.Show("O Campo: 'Valor bruto' está sem valor. Verifique...");
                edtValor.Focus();
                cancel = true;
            }
        }

        /// <summary>
        /// A new receipt with a value is computed in the receipt payroll (normal, subtype 3) of
        /// its month, made when missing: FolhaRecibo writes its items and the receipt gets the
        /// summary (CODIG_RESUM) that carries its values.
        /// </summary>
        private void aposClicSalv()
        {
            // The flag is cleared at once, so the payroll step runs a single time for each new
            // receipt.
            if (!FNovoRec || recibo.VlrBruto <= 0) return;
            FNovoRec = false;
            DateTime dRec = comum.Funcoes.StrToDate(recibo.Data.Value.ToString());
            // The competence comes from the receipt date; a date in March yields "03/" followed by
            // that year.
            string compet = dRec.ToString("MM/yyyy");
            // Returns null when no payroll of kind '1' and subtype '3' exists for that competence.
            Folha folRec = new Folha().getFolha(compet, '1', '3');
            if (folRec == null)
            {
                // a new payroll only of a competence the licence allows
                if (!frmPrincipal.CptAutoriz(compet, true)) return;
                folRec = new Folha();
                folRec.Chave.Value = infoBD.getSequencial(folRec.Chave, null);
                folRec.Tipo.Value = "1";
                folRec.SubTipo.Value = "3";
                folRec.Status.Value = "1";
                folRec.Data.Value = dRec.ToString("dd/MM/yyyy");
                folRec.Compet.Value = Funcao.soNumero(compet);
                folRec.CompContab.Value = Funcao.soNumero(compet);
                folRec.Titulo.Value = "FOLHA DE RECIBOS MES: " + compet;
                folRec.inserir();
            }
            // A status of "2" marks the payroll as blocked, and the receipt is left unprocessed.
            if (folRec.Status.Value.ToString().Equals("2"))
            {
                MessageBox.Show("Essa folha já foi bloqueada!!!");
                return;
            }
            ServiVincul vinc = new ServiVincul();
            vinc.CodVincul.Value = recibo.CodVincul.Value.ToString();
            // If the bond cannot be loaded by its code, nothing is processed.
            if (!vinc.setVlrObjChave()) return;
            vinc.iniciaTblVar();
            folRec.Processar(vinc, null, null, null, recibo, true);
            // The second save keeps what Processar set on the receipt, such as the CODIG_RESUM
            // that impRecPDF later uses.
            recibo.alterar();
        }

        /// <summary>
        /// Bond passed by the caller; it is used only to fill in the bond of new records.
        /// </summary>
        private ServiVincul FVinc = null;

        /// <summary>
        /// Runs after the record fills the controls; the name box is emptied when no Servidor is
        /// found for the bond code.
        /// </summary>
        private void aoCarrVincul()
        {
            Servidor s = new Servidor();
            s = s.getServidor(recibo.CodVincul.Value.ToString());
            edtDescVincul.Text = Funcao.chavNula(s) ? "" : s.Nome.Value.ToString();
        }

        /// <summary>
        /// A new record defaults to the current year and today's date, plus the caller's bond if
        /// one was given.
        /// </summary>
        private void antClicNov()
        {
            edtExerc.Text = DateTime.Now.Year.ToString();
            edtData.Text = DateTime.Now.ToString("dd/MM/yyyy");
            if (FVinc != null) recibo.CodVincul.Value = FVinc.CodVincul.Value.ToString();
            edtCodVincul.Focus();
        }

        /// <summary>Next receipt number of the year (NRREC_RECIB), as five digits.</summary>
        private static string getNumRecib(string exerc)
        {
            DataTable tbl = utils.getTblParam("select NRREC_RECIB from RECIBO where EXERC_RECIB = @p0", exerc);
            int maior = 0;
            foreach (DataRow dr in tbl.Rows)
            {
                int n = comum.Funcoes.StrToIntDef(dr[0].ToString(), 0);
                if (n > maior) maior = n;
            }
            return (maior + 1).ToString().PadLeft(5, '0');
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // A receipt that has never been saved has no key, so nothing is printed.
            if (Funcao.chavNula(recibo)) return;
            impRecPDF("R.EXERC_RECIB = @p0 and R.NRREC_RECIB = @p1", null,
                Funcao.soNumero(recibo.Exerc.Value.ToString()), Funcao.soNumero(recibo.Numer.Value.ToString()));
        }

        /// <summary>
        /// Prints the receipts selected by wherRec (a condition on RECIBO R, RESUMO_FOLHA RF,
        /// SERVIDOR S) with comum.ReciboPDF: gross value = credits of the payroll summary of the
        /// receipt, social security = linked events 8 (INSS), 9 (IPM) and 27, IRRF = 10, ISS = 36,
        /// other debits as others. The PDF goes to nomArqPDF (or the temporary folder) and is
        /// shown. valores are the values of the parameters @p0, @p1... of wherRec, if any.
        /// </summary>
        public static void impRecPDF(string wherRec, string nomArqPDF, params object[] valores)
        {
            // The inner joins drop receipts with no bond or provider. The left join keeps receipts
            // that have no summary; their CODIG_RESUM parses to 0 and their items are looked up
            // under code 0.
            DataTable tblRec = utils.getTblParam("select R.*, S.NOMES_SERVI, S.CPF_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI, S.FONE_SERVI " +
                "from RECIBO R join SERVI_VINCU SV on R.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "left join RESUMO_FOLHA RF on R.CODIG_RESUM = RF.CODIG_RESUM where " + wherRec + " order by R.EXERC_RECIB, R.NRREC_RECIB", valores);
            if (tblRec.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Nenhum recibo encontrado!!!");
                return;
            }
            // Every column is text, and each receipt becomes one row of this table for ReciboPDF.
            DataTable cab = new DataTable();
            foreach (string c in new string[] { "TIT1", "TIT2", "TIT3", "NUMER_RECIB", "BRUTO", "ISS", "PREVI", "IRRF", "OUTROS", "HISTORICO", "LOCAL_DATA",
                                                "DESCR_FAVOR", "CNPJ_FAVOR", "ENDER_FAVOR", "ENDER1_FAVOR", "ENDER2_FAVOR", "FONE_FAVOR" })
                cab.Columns.Add(c);
            foreach (DataRow r in tblRec.Rows)
            {
                double bruto = 0, iss = 0, previ = 0, irrf = 0, outros = 0;
                DataTable itens = utils.getTblParam("select IT.TIPO_EVENT, IT.VALOR_EVENT, TP.EVVIN_TIPEV from ITENS_RESUMO IT " +
                    "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where IT.CODIG_RESUM = @p0", comum.Funcoes.StrToIntDef(r["CODIG_RESUM"].ToString(), 0));
                foreach (DataRow it in itens.Rows)
                {
                    double v = comum.Funcoes.StrToCurrDef(it["VALOR_EVENT"].ToString(), 0);
                    string vinc = it["EVVIN_TIPEV"].ToString();
                    // The credit test comes before the link tests, so a "V" item linked to event 8
                    // still counts as gross value.
                    if (it["TIPO_EVENT"].ToString().Equals("V")) bruto += v;
                    else if (vinc.Equals("8") || vinc.Equals("9") || vinc.Equals("27")) previ += v;
                    else if (vinc.Equals("10")) irrf += v;
                    else if (vinc.Equals("36")) iss += v;
                    else outros += v;
                }
                DateTime dRec;
                DateTime.TryParse(r["DATAS_RECIB"].ToString(), out dRec);
                // A date that does not parse leaves MinValue and is replaced by the current date.
                if (dRec == DateTime.MinValue) dRec = DateTime.Now;
                DataRow c = cab.NewRow();
                c["TIT1"] = Empresa.Nome;
                c["TIT2"] = "CNPJ: " + Funcao.FmtCNPJ_CPF(Empresa.Cnpj);
                c["TIT3"] = "RECIBO DE PAGAMENTO";
                c["NUMER_RECIB"] = r["NRREC_RECIB"].ToString() + "/" + r["EXERC_RECIB"].ToString();
                c["BRUTO"] = bruto.ToString();
                c["ISS"] = iss.ToString();
                c["PREVI"] = previ.ToString();
                c["IRRF"] = irrf.ToString();
                c["OUTROS"] = outros.ToString();
                c["HISTORICO"] = (r["HIST1_RECIB"].ToString() + " " + r["HIST2_RECIB"].ToString()).Trim();
                c["LOCAL_DATA"] = Empresa.Cidade + ", " + Funcao.getDatExtens(dRec);
                c["DESCR_FAVOR"] = r["NOMES_SERVI"].ToString();
                c["CNPJ_FAVOR"] = Funcao.FmtCNPJ_CPF(r["CPF_SERVI"].ToString());
                // Trimming removes the separators left by empty parts; a missing house number
                // leaves only the street.
                c["ENDER1_FAVOR"] = (r["LOGRA_SERVI"].ToString() + ", " + r["NRRES_SERVI"].ToString()).Trim(' ', ',');
                c["ENDER2_FAVOR"] = (r["BAIRR_SERVI"].ToString() + " - " + r["CIDAD_SERVI"].ToString() + "/" + r["ESTAD_SERVI"].ToString()).Trim(' ', '-', '/');
                c["ENDER_FAVOR"] = c["ENDER1_FAVOR"].ToString() + " " + c["ENDER2_FAVOR"].ToString();
                c["FONE_FAVOR"] = Funcao.fmtFone(r["FONE_SERVI"].ToString());
                cab.Rows.Add(c);
            }
            tblRec.Dispose();
            comum.ReciboPDF rec = new comum.ReciboPDF(cab, null, Empresa.NatJurid, Empresa.Cnpj, "1");
            Root.Reports.Report rep = rec.getRecibPDF();
            // Without a file name the same temporary Recibos.pdf is overwritten on each print.
            string arq = string.IsNullOrEmpty(nomArqPDF) ? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Recibos.pdf") : nomArqPDF;
            rep.Save(arq);
            RPMReport vis = new RPMReport("", false);
            vis.visualiza(arq);
        }
    }
}
