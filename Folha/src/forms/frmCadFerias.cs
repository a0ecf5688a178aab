using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of one vacation period (FERIAS) of a bond: acquisition period, enjoyment period,
    /// situation and notes. Opened from the vacation list with the Ferias in Objeto and the
    /// list row (for the employee's name).
    /// </summary>
    public partial class frmCadFerias : frmCadastro
    {
        private DataRow FLinha;

        public frmCadFerias(DataRow linha)
        {
            InitializeComponent();
            FLinha = linha;
            cpoDescr = null;
            ultCpo = edtObserv;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        /// <summary>
        /// Checks an enjoyment period against the end of the acquisition period: the period must
        /// start after the acquisition ends, end on or after its start, last at most 30 days and
        /// start within the 12 following months. obs gets the reason when it fails.
        /// </summary>
        public static bool valdGozFerias(DateTime aquisFinal, DateTime gozoInic, DateTime gozoFinal, ref string obs)
        {
            obs = "";
            if (gozoFinal < gozoInic)
                obs = "O fim do gozo é anterior ao início.";
            else if (gozoInic <= aquisFinal)
                obs = "O gozo deve começar depois do fim do período aquisitivo (" + aquisFinal.ToString("dd/MM/yyyy") + ").";
            else if ((gozoFinal - gozoInic).Days + 1 > 30)
                obs = "O gozo não pode passar de 30 dias.";
            else if (gozoInic > aquisFinal.AddMonths(12))
                obs = "O gozo começa depois do período concessivo (" + aquisFinal.AddMonths(12).ToString("dd/MM/yyyy") + ").";
            return obs.Equals("");
        }

        private void showCadast()
        {
            Ferias fer = (Ferias)Objeto;
            utils.setObjSrcRPMControl(fer, this);
            lblMatric.DataField = fer.CodVincu;
            edtAquiInic.DataField = fer.AquiInic;
            edtAquiFinal.DataField = fer.AquiFinal;
            edtGozoInic.DataField = fer.GozoInic;
            edtGozoFinal.DataField = fer.GozoFinal;
            rbAtivo_1.DataField = fer.Ativo;
            rbAtivo_2.DataField = fer.Ativo;
            edtObserv.DataField = fer.Observ;
            lblNome.Text = "";
            if (FLinha != null && FLinha.Table.Columns.Contains("NOMES_SERVI"))
                lblNome.Text = FLinha["NOMES_SERVI"].ToString();
            lblResumo.Text = fer.ChavResum.Value.ToString().Equals("") ? "Não processado em folha" : "Processado na folha (resumo " + fer.ChavResum.Value.ToString() + ")";
        }

        private void antClicSalv(ref bool cancel)
        {
            ActiveControl = null;
            if (!Funcao.valData(edtAquiInic.Text) || !Funcao.valData(edtAquiFinal.Text))
            {
                Funcao.msgErroSimpl("Período aquisitivo inválido!");
                cancel = true;
                return;
            }
            if (Funcao.valData(edtGozoInic.Text) || Funcao.valData(edtGozoFinal.Text))
            {
                string obs = "";
                if (!Funcao.valData(edtGozoInic.Text) || !Funcao.valData(edtGozoFinal.Text) ||
                    !valdGozFerias(Funcoes.StrToDate(edtAquiFinal.Text), Funcoes.StrToDate(edtGozoInic.Text), Funcoes.StrToDate(edtGozoFinal.Text), ref obs))
                {
                    Funcao.msgErroSimpl(obs.Equals("") ? "Período de gozo inválido!" : obs);
                    edtGozoInic.Focus();
                    cancel = true;
                }
            }
        }
    }
}
