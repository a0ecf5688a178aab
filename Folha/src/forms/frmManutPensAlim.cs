using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Upkeep of the alimony pensions (PENSAO_DEP): each row ties a pension event to the
    /// dependant who receives it and the percentage, shown with the dependant's and the
    /// employee's names. A new row takes the event and the dependant codes typed in the grid.
    /// </summary>
    public partial class frmManutPensAlim : frmListCadObj
    {
        public frmManutPensAlim()
        {
            FModelo = new PensaoDep();
            this.Text = "Pensões alimentícias";
            FSql = "select PD.*, D.NOMES_DEPEN, S.NOMES_SERVI, TP.DESCR_TIPEV from PENSAO_DEP PD " +
                   "join DEPENDENTE D on PD.CODIG_DEPEN = D.CODIG_DEPEN join SERVIDOR S on D.CODIG_SERVI = S.CODIG_SERVI " +
                   "left join TIPO_EVENTO TP on PD.CODIG_EVENT = TP.CODIG_TIPEV order by S.NOMES_SERVI, D.NOMES_DEPEN";
        }

        protected override void ajustColunas()
        {
            lista.Columns["CODIG_EVENT"].HeaderText = "Evento";
            lista.Columns["CODIG_DEPEN"].HeaderText = "Dependente";
            lista.Columns["PERCE_DEPEN"].HeaderText = "Percentual";
            lista.Columns["NOMES_DEPEN"].HeaderText = "Nome do dependente";
            lista.Columns["NOMES_SERVI"].HeaderText = "Servidor";
            lista.Columns["DESCR_TIPEV"].HeaderText = "Descrição do evento";
        }

        protected override bool validaLinha(DataRow row)
        {
            Dependente dep = new Dependente();
            dep.Chave.Value = row["CODIG_DEPEN"].ToString();
            TipoEvento tp = new TipoEvento();
            tp.Chave.Value = row["CODIG_EVENT"].ToString();
            if (!tp.setVlrObjChave() || !dep.setVlrObjChave())
            {
                MessageBox.Show("Evento ou dependente inválido (evento " + row["CODIG_EVENT"].ToString() + ", dependente " + row["CODIG_DEPEN"].ToString() + ")!!!");
                return false;
            }
            return true;
        }
    }
}
