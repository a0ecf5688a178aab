using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Customisation of a bank file layout (PERSLAYOUT): for a bank and line type, the positions whose current value is replaced by a new one. Also reads CNAB 240 files by position.
    /// </summary>
    public partial class frmCadPersLayout : frmCadastro
    {
        public frmCadPersLayout()
        {
            InitializeComponent();
            Objeto = new PersLayout();
            iniciar();
        }

        private void iniciar()
        {
            cpoDescr = edtObs;
            ultCpo = edtObs;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void showCadast()
        {
            PersLayout obj = (PersLayout)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            edtBanco.DataField = obj.Banco;
            edtTpLinha.DataField = obj.TpLinha;
            edtInicio.DataField = obj.Inicio;
            edtFim.DataField = obj.Fim;
            edtVlrAtual.DataField = obj.VlrAtual1;
            edtVlrNovo.DataField = obj.VlrNovo1;
            edtObs.DataField = obj.Observacao;


        }

        private void clicNovo(object sender, EventArgs e)
        {

            edtBanco.Focus();
        }

        /// <summary>
        /// Text of a fixed-width line from position de to ate (1-based, inclusive); the part
        /// beyond the line's end is left out.
        /// </summary>
        public static string getVlrByPos(int de, int ate, string linha)
        {
            if (linha == null || de < 1 || ate < de || de > linha.Length)
                return "";
            int tam = Math.Min(ate, linha.Length) - de + 1;
            return linha.Substring(de - 1, tam);
        }

        /// <summary>
        /// One row per kind of record of a CNAB 240 file (REGISTRO = record type at position 8,
        /// plus the segment at position 14 for detail records), with the first LINHA of that kind.
        /// </summary>
        public static DataTable getLinhTblLay240(string arqCnab)
        {
            DataTable tbl = new DataTable("LAYOUT240");
            tbl.Columns.Add("REGISTRO");
            tbl.Columns.Add("LINHA");
            if (!System.IO.File.Exists(arqCnab))
                return tbl;
            foreach (string linha in System.IO.File.ReadAllLines(arqCnab, System.Text.Encoding.Default))
            {
                if (linha.Length < 14)
                    continue;
                string reg = linha.Substring(7, 1);
                if (reg.Equals("3"))
                    reg += linha.Substring(13, 1);
                if (utils.getLinhaTBL(tbl, "REGISTRO", reg) == null)
                    tbl.Rows.Add(reg, linha);
            }
            return tbl;
        }

    }
}
