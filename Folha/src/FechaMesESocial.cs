/*
 * Describes a row of the FECHA_FOLHA table as six field objects for the SYRELINClassBD base.
 * Construction binds the executor to the shared connection in classes.infoBD and sets StrApelid to
 * "FF". It then runs atualCampos, which assigns the column names, flags the key columns and hands
 * the array to Campos.
 */
namespace Folha
{
    public class FechaMesESocial : Componentes.SYRELIN.Bases.SYRELINClassBD
    {
        public FechaMesESocial()
            : base()
        {
            ExecBco = new Componentes.SYRELIN.Bases.ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            StrApelid = "FF";
            atualCampos();
        }

        private Componentes.SYRELIN.Bases.IntSYRELINField chavInsti = new Componentes.SYRELIN.Bases.IntSYRELINField("FECHA_FOLHA");
        private Componentes.SYRELIN.Bases.IntSYRELINField mesFecham = new Componentes.SYRELIN.Bases.IntSYRELINField("FECHA_FOLHA");
        private Componentes.SYRELIN.Bases.CharSYRELINField tipoPeriodo = new Componentes.SYRELIN.Bases.CharSYRELINField("FECHA_FOLHA");
        private Componentes.SYRELIN.Bases.IntSYRELINField ordemFecham = new Componentes.SYRELIN.Bases.IntSYRELINField("FECHA_FOLHA");
        private Componentes.SYRELIN.Bases.IntSYRELINField chavEsocial = new Componentes.SYRELIN.Bases.IntSYRELINField("FECHA_FOLHA");
        private Componentes.SYRELIN.Bases.StrSYRELINField recESocial = new Componentes.SYRELIN.Bases.StrSYRELINField("FECHA_FOLHA", "(30)");

        /// <summary>
        /// chavInsti, mesFecham, tipoPeriodo and ordemFecham together form a composite primary key,
        /// so a row is identified only when all four are set. Two rows may share a month and type
        /// as long as their ORDEM_FECHA differs. CODIG_ESOCI and the 30-character RECIB_ESOCI are
        /// plain data columns.
        /// </summary>
        private void atualCampos()
        {
            chavInsti.NomField = "CODIG_INSTI";
            chavInsti.isChavPrim = true;
            mesFecham.NomField = "MES_FECHA";
            mesFecham.isChavPrim = true;
            tipoPeriodo.NomField = "TIPO_FECHA";
            tipoPeriodo.isChavPrim = true;
            ordemFecham.NomField = "ORDEM_FECHA";
            ordemFecham.isChavPrim = true;
            chavEsocial.NomField = "CODIG_ESOCI";
            recESocial.NomField = "RECIB_ESOCI";
            Componentes.SYRELIN.Bases.SYRELINField[] c = { chavInsti, mesFecham, tipoPeriodo, ordemFecham, chavEsocial, recESocial };
            Campos = c;
            c = null;
        }
        public override void Consultar(string wherAux)
        {

        }
    }
}
