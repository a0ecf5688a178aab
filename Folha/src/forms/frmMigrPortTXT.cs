using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Imports per-diem orders (PORTARIA) from a text file separated by ";" whose first line names
    /// the columns with the table's own names (CODIG_PORTA, EXERC_PORTA, DATAS_PORTA, VALOR_PORTA,
    /// QUANT_PORTA, DESTI_PORTA, HIST1_PORTA, HIST2_PORTA, INICI_PORTA, FINAL_PORTA, CODIG_VINCU,
    /// EMPEN_PORTA, ... and TOTAL_DIARIA), in any order; CPF_SERVI may stand for CODIG_VINCU.
    /// Orders without a number get the next one of their year (sequence PORTARIA + year, as the
    /// rest of the system numbers them). Migracao.migraDiarias completes and writes them; an
    /// order whose key already exists is left as it is.
    /// </summary>
    public partial class frmMigrPortTXT : frmDialogo
    {
        public frmMigrPortTXT()
        {
            InitializeComponent();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Selecione o arquivo texto das portarias";
            openDialog.Filter = "Arquivos texto (*.txt;*.csv)|*.txt;*.csv|Todos os arquivos (*.*)|*.*";
            if (openDialog.ShowDialog() == DialogResult.OK)
                edtArquivo.Text = openDialog.FileName;
            openDialog.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!File.Exists(edtArquivo.Text))
            {
                Funcao.msgErroSimpl("Arquivo não encontrado!");
                return;
            }

            DataTable tblTxt = Funcoes.getTblCsv(edtArquivo.Text, ';');
            Migracao objMigrac = new Migracao();
            DataTable tblPort = new DataTable();
            objMigrac.addCposObjTbl(new Portaria(), ref tblPort);

            bool temCpf = tblTxt.Columns.Contains("CPF_SERVI");
            int semVinc = 0;
            DataRow rowPort;
            string nomCol;
            string exerc;
            Servidor objServ;
            utils.inicParada("Aguarde, lendo o arquivo...");
            foreach (DataRow rowTxt in tblTxt.Rows)
            {
                if (utils.cancParada(tblTxt.Rows.Count, true))
                    break;
                rowPort = tblPort.NewRow();
                foreach (DataColumn col in tblTxt.Columns)
                {
                    nomCol = col.ColumnName.Trim().ToUpper();
                    if (tblPort.Columns.Contains(nomCol))
                        rowPort[nomCol] = rowTxt[col].ToString().Trim();
                }
                if (rowPort["CODIG_VINCU"].ToString().Equals("") && temCpf)
                {
                    objServ = new Servidor();
                    objServ = objServ.getServidor((object)rowTxt["CPF_SERVI"].ToString().Trim());
                    if (objServ != null && !Funcao.chavNula(objServ))
                        rowPort["CODIG_VINCU"] = objServ.Matricula.Value.ToString();
                    objServ = null;
                }
                if (rowPort["CODIG_VINCU"].ToString().Equals(""))
                {
                    semVinc++;
                    continue;
                }
                exerc = rowPort["EXERC_PORTA"].ToString();
                if (Funcoes.StrToIntDef(exerc, 0) <= 0)
                {
                    exerc = Funcoes.StrToDateDef(rowPort["DATAS_PORTA"].ToString(), DateTime.MinValue).Year.ToString();
                    rowPort["EXERC_PORTA"] = exerc;
                }
                if (Funcoes.StrToIntDef(rowPort["CODIG_PORTA"].ToString(), 0) <= 0)
                    rowPort["CODIG_PORTA"] = infoBD.getSequencial("PORTARIA" + exerc).ToString();
                tblPort.Rows.Add(rowPort);
            }
            utils.finalParada();

            objMigrac.migraDiarias(tblPort);
            objMigrac = null;

            string msg = tblPort.Rows.Count.ToString() + " portaria(s) importada(s).";
            if (semVinc > 0)
                msg += " " + semVinc.ToString() + " linha(s) sem servidor encontrado foram ignoradas.";
            Funcao.msgInfoSimpl(msg);
            tblPort.Dispose();
            tblTxt.Dispose();
            DialogResult = DialogResult.OK;
        }
    }
}
