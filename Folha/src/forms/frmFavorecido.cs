/*
 * Edits payee records through the frmCadastro base: the constructor binds each control to a
 * Servidor field and chooses edit mode when the record loads, and frmFavorecidoShown then hooks
 * the record and form events. Before insert the record gets a new key and a BloqGeral of "2", and
 * masked fields pass through Funcao.soNumero. A save with a bad CPF/CNPJ or birth date is refused.
 * After a save the receipt link is fetched or created and shown in lblMatric, and a delete removes
 * that link first. getSecMinRecib and getVincFavor are static and need no form instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the payees (favorecidos) paid by receipt: a SERVIDOR row whose link
    /// (SERVI_VINCU) starts with "REC" and has setor, cargo and função 999999. Saving a payee
    /// creates that link when the person has none (getVincFavor). While this form is open the
    /// staff register also shows the 999999 links (PerdaSalar.formTaAberto("frmFavorecido")).
    /// </summary>
    public partial class frmFavorecido : frmCadastro
    {
        /// <summary>
        /// The record handed to the base form as Objeto; every bound control and every event
        /// handler reads and writes this one instance.
        /// </summary>
        private Servidor servidor;
        private int FChavServ = 0;

        /// <param name="servInic">Payee to open for editing, or null</param>
        /// <param name="chavServ">Key (CODIG_SERVI) of the payee to open, or 0</param>
        public frmFavorecido(Servidor servInic, int chavServ)
        {
            InitializeComponent();
            servidor = servInic == null ? new Servidor() : servInic;
            FChavServ = chavServ;
            Objeto = servidor;
            ultCpo = edtConta;
            cpoDescr = edtNome;
            // Localizar lists payees only.
            WherCons = "SV.FUNCA_SERVI = '999999'";
            utils.setObjSrcRPMControl(servidor, this);
            lblCodigo.DataField = servidor.Chave;
            edtNome.DataField = servidor.Nome;
            edtCPF.DataField = servidor.Cpf;
            edtPasep.DataField = servidor.Pasep;
            edtDtNasc.DataField = servidor.Nasc_data;
            edtLogra.DataField = servidor.End_rua;
            edtNumero.DataField = servidor.End_numer;
            edtBairro.DataField = servidor.End_bairro;
            edtCidade.DataField = servidor.End_cidade;
            edtUF.DataField = servidor.End_estado;
            edtCEP.DataField = servidor.End_cep;
            edtFone.DataField = servidor.Telefone;
            edtBanco.DataField = servidor.Banco;
            edtAgencia.DataField = servidor.Agencia;
            edtConta.DataField = servidor.Conta;
            // Edit mode is set only when setVlrObjChave returns true. With chavServ 42 the key is
            // preset to 42 first; if no row loads, the form keeps its default mode with that key
            // already filled.
            if (FChavServ > 0 || servInic != null)
            {
                if (FChavServ > 0)
                    servidor.Chave.Value = FChavServ;
                if (servidor.setVlrObjChave())
                    TpAbert = Tipos.ShowFormCad.tpAlterar;
            }
        }

        /// <summary>
        /// Secretaria given to the payees' links: the lowest code in SECRETARIA.
        /// </summary>
        public static int getSecMinRecib()
        {
            int codSec = 1;
            DataSet ds = infoBD.ObjConexao.getDataSet("select min(CODIG_SECRE) from SECRETARIA", ref infoBD.Conn);
            // min over an empty SECRETARIA yields a null cell whose text is empty, so the default
            // 1 stays; a non-numeric value would give 0, as TryParse writes 0 on failure.
            if (ds.Tables[0].Rows.Count > 0 && !ds.Tables[0].Rows[0][0].ToString().Equals(""))
                int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out codSec);
            ds.Dispose();
            return codSec;
        }

        /// <summary>
        /// Returns the payee link ("REC...", função 999999) of the person; when there is none it is
        /// created with the code "REC" + codVincu (or "REC" + the person's key when codVincu is
        /// empty or already taken), in secretaria codSecret.
        /// </summary>
        public static string getVincFavor(string codVincu, Servidor servidor, int codSecret)
        {
            string chavServ = servidor.Chave.Value.ToString();
            DataTable tbl = utils.getTblParam("select CODIG_VINCU from SERVI_VINCU where CODIG_SERVI = @p0" +
                                              " and FUNCA_SERVI = 999999 and CODIG_VINCU like 'REC%'", comum.Funcoes.StrToInt(chavServ));
            string codRet = "";
            if (tbl.Rows.Count > 0)
                codRet = tbl.Rows[0][0].ToString();
            tbl.Dispose();
            // An existing REC link with função 999999 is returned as is, so repeated saves never
            // insert a second one.
            if (!codRet.Equals(""))
                return codRet;

            ServiVincul vinculo = new ServiVincul();
            codVincu = codVincu == null ? "" : codVincu.Trim();
            // Examples: "123" becomes "REC123", "REC7" is kept, and null or blank gives "".
            codRet = codVincu.Equals("") ? "" : (codVincu.StartsWith("REC") ? codVincu : "REC" + codVincu);
            if (!codRet.Equals(""))
            {
                vinculo.CodVincul.Value = codRet;
                // A candidate over 15 characters, or one that setVlrObjChave finds already stored,
                // is dropped. With person key 42 the code then falls back to "REC42", which is not
                // checked again.
                if (codRet.Length > 15 || vinculo.setVlrObjChave())
                    codRet = "";
            }
            if (codRet.Equals(""))
                codRet = "REC" + chavServ;
            vinculo = new ServiVincul();
            vinculo.CodVincul.Value = codRet;
            vinculo.ChavServi.Value = chavServ;
            // Admission and posse share one date from Funcao.getData, formatted dd/MM/yyyy. The
            // 999999 setor, cargo and função mark the row as a payee link, which is what
            // getVincFavor and aoCarrObjeto query for.
            vinculo.Admissao.Value = Funcao.getData(vinculo.ExecBco).ToString("dd/MM/yyyy");
            vinculo.Posse.Value = vinculo.Admissao.Value;
            vinculo.Situacao.Value = "1";
            vinculo.Secretaria.Value = codSecret.ToString();
            vinculo.Setor.Value = "999999";
            vinculo.Cargo.Value = "999999";
            vinculo.Funcao.Value = "999999";
            vinculo.Secao.Value = "1";
            vinculo.Horista.Value = "2";
            vinculo.inserir();
            vinculo = null;
            return codRet;
        }

        private void antInserir()
        {
            // Runs as OnBeforeInsert, so only new records take a key from frmServi.getSequenc.
            servidor.Chave.Value = frmServi.getSequenc(servidor);
            servidor.BloqGeral.Value = "2";
        }

        private void limpMascaras()
        {
            // Runs as OnSetText; the same four fields that have masks or punctuation on screen are
            // stored through Funcao.soNumero.
            servidor.Cpf.Value = Funcao.soNumero(servidor.Cpf.Value.ToString());
            servidor.Pasep.Value = Funcao.soNumero(servidor.Pasep.Value.ToString());
            servidor.End_cep.Value = Funcao.soNumero(servidor.End_cep.Value.ToString());
            servidor.Telefone.Value = Funcao.soNumero(servidor.Telefone.Value.ToString());
        }

        private void aoCarrObjeto()
        {
            lblMatric.Text = "";
            // A new record has an empty key and leaves the label blank. Any função 999999 link
            // matches here, not only REC ones, and the first row is used.
            if (!servidor.Chave.Value.ToString().Equals(""))
            {
                DataTable tbl = utils.getTblParam("select CODIG_VINCU from SERVI_VINCU where CODIG_SERVI = @p0" +
                                                  " and FUNCA_SERVI = 999999", comum.Funcoes.StrToInt(servidor.Chave.Value.ToString()));
                if (tbl.Rows.Count > 0)
                    lblMatric.Text = tbl.Rows[0][0].ToString();
                tbl.Dispose();
            }
        }

        private void antClicNov()
        {
            lblMatric.Text = "";
            edtNome.Focus();
        }

        private void antClicSalv(ref bool cancel)
        {
            // Taking focus off the current editor lets its Leave and Validating events run before
            // the values below are checked.
            this.ActiveControl = null;
            // Blank fields pass. Only a filled field is validated, the first failure cancels the
            // save, and focus moves to that field.
            if (!Funcao.soNumero(edtCPF.Text).Equals("") && !Funcao.cpf_cnpjOK(edtCPF.Text))
            {
                cancel = true;
                Funcao.msgErroSimpl("CPF/CNPJ inválido!!!");
                edtCPF.Focus();
            }
            else if (!Funcao.soNumero(edtDtNasc.Text).Equals("") && !Funcao.valData(edtDtNasc.Text))
            {
                cancel = true;
                Funcao.msgErroSimpl("Data de nascimento inválida!!!");
                edtDtNasc.Focus();
            }
        }

        /// <summary>
        /// When delDependVincul returns false, cancel stops the deletion of the person.
        /// </summary>
        private void antClicExcl(ref bool cancel)
        {
            // The receipt link goes first, as the staff register removes the links before the person.
            if (!frmServiVincul.delDependVincul(lblMatric.Text, true)) cancel = true;
        }

        private void aposClicSalv()
        {
            // The empty code always yields "REC" + key for a new link, e.g. "REC42", in the lowest
            // secretaria code; a record without a key is skipped.
            if (!Funcao.chavNula(servidor))
                lblMatric.Text = getVincFavor("", servidor, getSecMinRecib());
        }

        private void frmFavorecidoShown(object sender, EventArgs e)
        {
            // These hooks are attached only when the form is shown, after the constructor has
            // already loaded the record. For that reason, in edit mode aoCarrObjeto is called
            // directly below to fill lblMatric.
            servidor.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            servidor.OnSetText += new SYRELINClassBD.OnSetTextEventHandler(limpMascaras);
            servidor.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
            AftCcSalv += new frmCadastro.AftCcSalvEventHandler(aposClicSalv);
            BefCcExc += new frmCadastro.BefCcExcEventHandler(antClicExcl);
            if (TpAbert == Tipos.ShowFormCad.tpAlterar)
                aoCarrObjeto();
        }
    }
}
