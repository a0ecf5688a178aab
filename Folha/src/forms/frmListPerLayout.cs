using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Custom layout of the 240-position remittance file of a bank (PERSO_LAYOUT, applied by
    /// frmFolha.subsPersLayout): for each kind of line as frmFolha numbers them (1 file header,
    /// 2 batch header, 5 detail segment A, 6 detail segment B, 8 batch trailer, 9 file trailer)
    /// the range of positions and the new value. The current value of a range is read from the
    /// bank's model file pathModel.
    /// </summary>
    public partial class frmListPerLayout : frmListCadObj
    {
        private string FPathModel;
        private int FCodBco;

        public frmListPerLayout(string pathModel, int codBco)
        {
            FPathModel = pathModel ?? "";
            FCodBco = codBco;
            FModelo = new PersLayout();
            FSql = "select * from PERSO_LAYOUT where BANCO_LAYOU = @p0 order by LINHA_LAYOU, INICI_LAYOU";
            FParams = new object[] { codBco };
            this.Text = "Layout personalizado - banco " + codBco.ToString("000");
        }

        protected override bool valPadrNovo(DataRow row)
        {
            row["BANCO_LAYOU"] = FCodBco;
            return true;
        }

        protected override void ajustColunas()
        {
            lista.Columns["BANCO_LAYOU"].Visible = false;
            lista.Columns["LINHA_LAYOU"].HeaderText = "Linha (tipo)";
            lista.Columns["INICI_LAYOU"].HeaderText = "De";
            lista.Columns["FINAL_LAYOU"].HeaderText = "Até";
            lista.Columns["ATUA1_LAYOU"].HeaderText = "Valor no arquivo";
            lista.Columns["ATUA1_LAYOU"].ReadOnly = true;
            lista.Columns["NOVO1_LAYOU"].HeaderText = "Novo valor";
            lista.Columns["OBSER_LAYOU"].HeaderText = "Observação";
        }

        /// <summary>
        /// Text between the 1-based positions ini and fim of the first line of the model file of
        /// the kind tpLinha (record type at position 8 and, for details, segment at position 14);
        /// "" when there is none.
        /// </summary>
        private string getVlrArq(string tpLinha, int ini, int fim)
        {
            string tpReg = "", segm = "";
            switch (tpLinha)
            {
                case "1": tpReg = "0"; break;
                case "2": tpReg = "1"; break;
                case "5": tpReg = "3"; segm = "A"; break;
                case "6": tpReg = "3"; segm = "B"; break;
                case "8": tpReg = "5"; break;
                case "9": tpReg = "9"; break;
            }
            if (tpReg.Equals("") || !File.Exists(FPathModel) || ini < 1 || fim < ini) return "";
            foreach (string lin in File.ReadAllLines(FPathModel))
                if (lin.Length >= 14 && lin.Substring(7, 1).Equals(tpReg) && (segm.Equals("") || lin.Substring(13, 1).Equals(segm)))
                    return lin.Length >= fim ? lin.Substring(ini - 1, fim - ini + 1) : "";
            return "";
        }

        protected override bool validaLinha(DataRow row)
        {
            int ini = comum.Funcoes.StrToIntDef(row["INICI_LAYOU"].ToString(), 0);
            int fim = comum.Funcoes.StrToIntDef(row["FINAL_LAYOU"].ToString(), 0);
            if (row["LINHA_LAYOU"].ToString().Trim().Equals("") || ini < 1 || fim < ini || fim > 240)
            {
                MessageBox.Show("Informe o tipo da linha e as posições (de 1 a 240)!!!");
                return false;
            }
            row["ATUA1_LAYOU"] = getVlrArq(row["LINHA_LAYOU"].ToString().Trim(), ini, fim);
            return true;
        }
    }
}
