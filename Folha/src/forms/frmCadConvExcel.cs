using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of an agreement whose deductions come in an Excel/CSV sheet (CONVENIO_EXCEL): sheet name, title line, delimiter, the columns of key, contract, value, references, discounted value and return, and the events it posts.
    /// </summary>
    public partial class frmCadConvExcel : frmCadastro
    {
        public frmCadConvExcel()
        {
            InitializeComponent();
            Objeto = new ConvenExcel();
            iniciar();
        }

        private void iniciar()
        {
            cpoDescr = edtNome;
            ultCpo = edtSepRetor;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void showCadast()
        {
            ConvenExcel obj = (ConvenExcel)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            lblCodigo.DataField = obj.Chave;
            edtNome.DataField = obj.Nome;
            edtTipIdent.DataField = obj.TipIdent;
            edtEvtos.DataField = obj.ChavsEvtos;
            edtPlanilha.DataField = obj.NomPlanilha;
            edtPosTitul.DataField = obj.PosTitul;
            edtDelim.DataField = obj.DelimColun;
            edtColChave.DataField = obj.NomColChave;
            edtColContr.DataField = obj.NomColContr;
            edtColValor.DataField = obj.NomColValor;
            edtColRef1.DataField = obj.NomColRef1;
            edtColRef2.DataField = obj.NomColRef2;
            edtColVlrDesc.DataField = obj.NomColVlrDesc;
            edtColRetorn.DataField = obj.NomColRetorn;
            edtColunRetorn.DataField = obj.ColunRetorn;
            edtSepRetor.DataField = obj.SepArqRetor;
            obj.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);

        }

        private void antInserir()
        {
            ConvenExcel obj = (ConvenExcel)Objeto;
            if (obj.Chave.Value.ToString().Equals("") || obj.Chave.Value.ToString().Equals("0"))
                obj.Chave.Value = infoBD.getSequencial(obj.Chave, null);
        }

        private void clicNovo(object sender, EventArgs e)
        {

            edtNome.Focus();
        }

        /// <summary>
        /// Reads the agreement's CSV file (first line: column titles) into tbl. The key column
        /// must be among the titles.
        /// </summary>
        public static void abreCSVConven(string arqCSV, string delimColun, ref DataTable tbl, string nomColChave)
        {
            char delim = delimColun.Equals("") ? ';' : delimColun[0];
            tbl = Funcoes.getTblCsv(arqCSV, delim);
            if (!nomColChave.Trim().Equals("") && !tbl.Columns.Contains(nomColChave.Trim()))
                Funcao.msgErroSimpl("A coluna chave \"" + nomColChave + "\" não foi encontrada no arquivo " + arqCSV + "!");
        }

    }
}
