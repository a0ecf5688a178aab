using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// About the system: version, licensed institution and the support contacts, which the web
    /// check stores in CONF_EXTRAS (FONE_SUPORT, CELU_SUPORT, EMAI_SUPORT; frmPrincipal.LiberacaoBloqueio).
    /// </summary>
    public partial class frmSobre : frmDialogo
    {
        public frmSobre()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Support phone, mobile and e-mail as stored by the last web check (empty when never
        /// stored).
        /// </summary>
        public static void setDadSupor(ref string fone1, ref string fone2, ref string email)
        {
            fone1 = utils.getCfgExtra("FONE_SUPORT", -1, "");
            fone2 = utils.getCfgExtra("CELU_SUPORT", -1, "");
            email = utils.getCfgExtra("EMAI_SUPORT", -1, "");
        }

        private void frmSobre_Shown(object sender, EventArgs e)
        {
            string f1 = "", f2 = "", em = "";
            setDadSupor(ref f1, ref f2, ref em);
            lblVersao.Text = "Folha de Pagamento - versão " + infoBD.getVersao();
            lblInsti.Text = Empresa.Nome + (Empresa.Cnpj.Equals("") ? "" : " - CNPJ " + Funcao.FmtCNPJ_CPF(Empresa.Cnpj));
            string sup = "";
            if (!f1.Equals("")) sup += Funcao.fmtFone(f1);
            if (!f2.Equals("")) sup += (sup.Equals("") ? "" : " / ") + Funcao.fmtFone(f2);
            lblSuporte.Text = "Suporte: " + (sup.Equals("") ? "-" : sup);
            lblEmail.Text = "E-mail: " + (em.Equals("") ? "-" : em);
        }
    }
}
