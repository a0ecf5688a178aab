/*
 * Lets the user test a fixed-position text layout. A spreadsheet gives DE and ATE positions with a
 * DESCRICAO, and each range is applied to one chosen line of a text file. liberaOK enables Listar
 * only while both chosen paths exist. On Listar, the sheet is read and validated, the text file is
 * scanned for the target line, and each row gets a RESULTADO value from
 * frmCadPersLayout.getVlrByPos before the table is bound to the grid.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmExibLayout : frmDialogo
    {
        public frmExibLayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is shown and after each file is picked through a browse button.
        /// </summary>
        private void liberaOK()
        {
            btnOk.Enabled = File.Exists(edtArquivoTxt.Text) && File.Exists(edtArquivoPlan.Text);
        }

        private void frmExibLayout_Shown(object sender, EventArgs e)
        {
            liberaOK();
        }

        private void btnLocArqTxt_Click(object sender, EventArgs e)
        {
            var ct = new OpenFileDialog();
            if (ct.ShowDialog() == DialogResult.OK)
            {
                edtArquivoTxt.Text = ct.FileName;
                liberaOK();
            }
            ct.Dispose();
        }

        private void btnLocArqPlan_Click(object sender, EventArgs e)
        {
            var ct = new OpenFileDialog();
            if (ct.ShowDialog() == DialogResult.OK)
            {
                edtArquivoPlan.Text = ct.FileName;
                liberaOK();
            }
            ct.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            listDetalhes.Columns.Clear();
            var tbl = ModelPers.getTblExcel(edtArquivoPlan.Text);
            // RESULTADO is added up front so every row can receive its value; a sheet that already
            // has the column keeps it.
            if (!Funcoes.columExist(tbl, "RESULTADO")) tbl.Columns.Add("RESULTADO");
            var err = false;
            // Every check runs and shows its own message, so one click reports all missing columns
            // and an empty identifier together; err then blocks the scan.
            if (!Funcoes.columExist(tbl, "DE"))
            {
                err = true;
                Funcao.msgErroSimpl("Coluna \"DE\" não encontrada na planilha!");
            }
            if (!Funcoes.columExist(tbl, "ATE"))
            {
                err = true;
                Funcao.msgErroSimpl("Coluna \"ATE\" não encontrada na planilha!");
            }
            if (!Funcoes.columExist(tbl, "DESCRICAO"))
            {
                err = true;
                Funcao.msgErroSimpl("Coluna \"DESCRICAO\" não encontrada na planilha!");
            }
            if (edtIdLinha.Text.Trim().Equals(""))
            {
                err = true;
                Funcao.msgErroSimpl("Campo com a identificação de início de linha, não informado!");
                edtIdLinha.Focus();
            }
            if (!err)
            {
                var s = "";
                var sr = new StreamReader(edtArquivoTxt.Text);
                var txt = sr.ReadLine();
                var l = 0;
                // The identifier is a line number only when its trimmed text equals
                // Funcao.soNumero of it; otherwise l stays 0 and lines are matched by prefix. A
                // parsed number of 0 also leaves prefix matching in use.
                if (edtIdLinha.Text.Trim().Equals(Funcao.soNumero(edtIdLinha.Text)))
                    l = Funcoes.StrToInt(edtIdLinha.Text.Trim());
                // i is 1-based, so an identifier of 1 selects the first line.
                var i = 1;
                // The scan stops at the first match; if nothing matches, s stays empty.
                while (txt != null)
                {
                    if (l == 0)
                    {
                        if (txt.StartsWith(edtIdLinha.Text.Trim()))
                        {
                            s = txt;
                            break;
                        }
                    }
                    else
                    {
                        if (l == i)
                        {
                            s = txt;
                            break;
                        }
                    }
                    txt = sr.ReadLine();
                    i++;
                }
                sr.Close();
                sr.Dispose();
                sr = null;
                // Empty s means either no line matched or, in line-number mode, the target line
                // itself is empty.
                if (s.Equals(""))
                    Funcao.msgErroSimpl("O sistema não conseguiu identificar a linha. Verifique!!!");
                else
                {
                    utils.inicParada("Aguarde, montando...");
                    foreach (DataRow r in tbl.Rows)
                    {
                        utils.cancParada(tbl.Rows.Count, false);
                        r["RESULTADO"] = frmCadPersLayout.getVlrByPos(Funcoes.StrToInt(r["DE"].ToString()),
                            Funcoes.StrToInt(r["ATE"].ToString()), s);
                    }
                    listDetalhes.DataSource = tbl;
                    utils.finalParada();
                }
            }
            tbl.Dispose();
        }
    }
}
