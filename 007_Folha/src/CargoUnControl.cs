using Componentes.SYRELIN.Bases;

namespace Folha
{
    /// <summary>
    /// Number of vacancies for a job position within a budget control unit; the pair of position
    /// and unit codes is the key.
    /// </summary>
    public class CargoUnControl : RPMClassBD
    {
        IntRPMField chaveCarg = new IntRPMField("CARGO_UC");
        IntRPMField chaveUC = new IntRPMField("CARGO_UC");
        IntRPMField qtdVagas = new IntRPMField("CARGO_UC");


        public CargoUnControl()
        {
            base.ExecBco = new ExecBanco(classes.infoBD.ObjConexao,ref classes.infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chaveCarg.NomField = "CODIG_CARGO";
            chaveCarg.isChavPrim = true;
            chaveUC.NomField = "CODIG_CONTR";
            chaveUC.isChavPrim = true;
            // QTDES_CARGO is the only non-key column, holding the vacancy count.
            qtdVagas.NomField = "QTDES_CARGO";

            RPMField[] Cpos = {chaveCarg, chaveUC, qtdVagas };
            base.Campos = Cpos;
        }

        public override void Consultar(string wherAux)
        {
            classes.Consulta consu = new classes.Consulta(this);
            consu.getConsulta();
            consu = null;
        }

        public IntRPMField ChaveCarg
        {
            get { return chaveCarg; }
            set { chaveCarg = value; }
        }

        public IntRPMField ChaveUC
        {
            get { return chaveUC; }
            set { chaveUC = value; }
        }

        public IntRPMField QtdVagas
        {
            get { return qtdVagas; }
            set { qtdVagas = value; }
        }
    }
}
