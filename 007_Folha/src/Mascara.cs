using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Numbering mask: the text before and after a sequence with the given number of digits, plus a
    /// default sector.
    /// </summary>
    public class Mascara : RPMClassBD
    {
        private IntRPMField chave = new IntRPMField("MASCARA");

        /// <summary>
        /// Prefix and suffix are each limited to 10 characters.
        /// </summary>
        private StrRPMField mascAntes = new StrRPMField("MASCARA", "(10)");

        private StrRPMField mascApos=new StrRPMField("MASCARA","(10)");

        private IntRPMField qtdSequenc=new IntRPMField("MASCARA");

        private IntRPMField setorPadr = new IntRPMField("MASCARA");

        private StrRPMField observ = new StrRPMField("MASCARA", "(60)");

        public Mascara()
        {

            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.atualCampos();
        }
        private void atualCampos()
        {
            this.chave.NomField = "CHAVE_MASCA";
            this.chave.isChavPrim = true;
            this.mascAntes.NomField = "ANTES_MASCA";
            this.mascApos.NomField = "APOS_MASCA";
            this.qtdSequenc.NomField = "QTDE_SEQUE";
            this.setorPadr.NomField = "SETOR_MASCA";
            this.observ.NomField = "OBSER_MASCA";

            RPMField[] c = { this.chave, this.mascAntes, this.mascApos,this.qtdSequenc,this.setorPadr,this.observ};
            this.Campos = c;
            c = null;
        }
        /// <summary>
        /// The where argument is ignored, so the query is always unfiltered.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }

        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrRPMField MascAntes
        {
            get { return mascAntes; }
            set { mascAntes = value; }
        }

        public StrRPMField MascApos
        {
            get { return mascApos; }
            set { mascApos = value; }
        }

        public IntRPMField QtdSequenc
        {
            get { return qtdSequenc; }
            set { qtdSequenc = value; }
        }

        public IntRPMField SetorPadr
        {
            get { return setorPadr; }
            set { setorPadr = value; }
        }

        public StrRPMField Observ
        {
            get { return observ; }
            set { observ = value; }
        }
    }
}
