/*
 * Edits a MovFuncao record: the fields of the record's function assignment, start and end dates,
 * act and observation. The constructor attaches handlers to the base form's hooks. showCadast
 * binds each input to a field of the record. aoCarrObjeto fills the read-only function name from
 * Cargo after the record loads. antClicSalv can veto a save, and the Shown handler sets up the
 * Cargo lookup button.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;
using auxUTILS = Folha.classes.utils;

namespace Folha.forms
{
    public partial class frmCadMovFuncao : frmCadastro
    {
        private SYRELINBtnCons btnFuncao;
        private TextBox    edtDescFuncao;
        private Label      label37;
        private JalvoTix    edtCodFuncao;
        private SYRELINMaskEdit edtDataFim;
        private Label      label1;
        private SYRELINMaskEdit edtDataInic;
        private Label      label14;
        private Label      label48;
        private JalvoTix    edtObserv;
        private Label      label2;
        private JalvoTix    edtAto;

        public frmCadMovFuncao()
        {
            InitializeComponent();

        cpoDescr = edtDescFuncao;
        BefShowCad += showCadast;
        BefCcSalv += antClicSalv;
    // btnNovo is hidden in the designer, so the insert path in the Shown handler calls clicNovo
    // directly.
    btnNovo.Click += (s, e) => clicNovo(s, e);
        }

        private void clicNovo(object sender, EventArgs e)
        {
             edtCodFuncao.Focus();
             // The "dd/MM/yyyy" format yields ten characters, matching the 99/99/9999 mask of the
             // date field.
             edtDataInic.Text = DateTime.Now.ToString("dd/MM/yyyy");
        }


        private void aoCarrObjeto()
        {
            // An empty code clears the description, and antClicSalv treats an empty description as
            // an invalid function.
            if (!((MovFuncao)Objeto).CodFuncao.Value.ToString().Equals(""))
            {
               // Buscando a descrição da Função
                Cargo objFuncao = new Cargo();
                objFuncao.Chave.Value = ((MovFuncao)Objeto).CodFuncao.Value;

                objFuncao.setVlrObjChave();
                edtDescFuncao.Text = objFuncao.Nome.Value.ToString();
                objFuncao = null;
            }
            else
                edtDescFuncao.Text = "";

        }
        private void antClicSalv(ref bool cancel)
        {
            // Both checks always run, so an invalid date and a missing function each show their
            // own message. Focus ends on the code field when both fail.
            if (!Componentes.SYRELIN.Bases.Funcao.valData(edtDataInic.Text))
            {
                cancel = true;
                MessageBox.Show("Data incicial inválida!!!", "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                edtDataInic.Focus();
            }
            if (edtDescFuncao.Text.Equals(""))
            {
                cancel = true;
                MessageBox.Show("Função inválida!!!", "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                edtCodFuncao.Focus();
            }
            // The caller may already have passed cancel as true. In that case focus stays where it
            // is.
            if (!cancel)
                  this.ActiveControl = null;

        }

        private void showCadast()
        {
            auxUTILS.setObjSrcRPMControl(Objeto, this);
            ((MovFuncao)Objeto).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);

            edtCodFuncao.DataField = ((MovFuncao)Objeto).CodFuncao;
            edtAto.DataField = ((MovFuncao)Objeto).Ato;
            edtDataInic.DataField = ((MovFuncao)Objeto).DataInic;
            edtDataFim.DataField = ((MovFuncao)Objeto).DataFim;
            edtObserv.DataField = ((MovFuncao)Objeto).Observ;
        }

        private void frmCadMovFuncao_Shown(object sender, EventArgs e)
        {
            if (TpAbert == Tipos.ShowFormCad.tpInserir) 
                clicNovo(null,null);

            btnFuncao.ObjConsulta = new Cargo();
            btnFuncao.IndxCpoCodRet  = 0;
            // Column 0 of the Cargo lookup fills edtCodFuncao and column 1 fills edtDescFuncao,
            // which is the field that save validation checks.
            btnFuncao.IndxCpoDescRet = 1;
            btnFuncao.CpoCodigo = edtCodFuncao;
            btnFuncao.CpoDescricao = edtDescFuncao;
        }
    }
}
