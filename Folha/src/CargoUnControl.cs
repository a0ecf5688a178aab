/*
 * Maps one row of the CARGO_UC table, where CODIG_CARGO and CODIG_CONTR form a composite key and
 * QTDES_CARGO holds an integer count. The constructor attaches an executor on the shared
 * connection from classes.infoBD, then names the three fields and registers them in base.Campos.
 * Consultar runs through classes.Consulta.
 */
using Componentes.SYRELIN.Bases;

namespace Folha
{
    public class CargoUnControl : SYRELINClassBD
    {
        IntSYRELINField chaveCarg = new IntSYRELINField("CARGO_UC");
        IntSYRELINField chaveUC = new IntSYRELINField("CARGO_UC");
        IntSYRELINField qtdVagas = new IntSYRELINField("CARGO_UC");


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
            // A row is identified by the pair of cargo and CODIG_CONTR, so each combination holds
            // a single count.
            chaveUC.isChavPrim = true;
            qtdVagas.NomField = "QTDES_CARGO";

            // QTDES_CARGO is registered as the only non-key column.
            SYRELINField[] Cpos = {chaveCarg, chaveUC, qtdVagas };
            base.Campos = Cpos;
        }

        public override void Consultar(string wherAux)
        {
            classes.Consulta consu = new classes.Consulta(this);
            consu.getConsulta();
            consu = null;
        }

        public IntSYRELINField ChaveCarg
        {
            get { return chaveCarg; }
            set { chaveCarg = value; }
        }

        public IntSYRELINField ChaveUC
        {
            get { return chaveUC; }
            set { chaveUC = value; }
        }

        public IntSYRELINField QtdVagas
        {
            get { return qtdVagas; }
            set { qtdVagas = value; }
        }
    }
}
