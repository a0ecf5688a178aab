/*
 * Maps one row of the CF_DATAMES table onto three field objects for the SYRELINClassBD base: a
 * seven-character key column and two date columns. The constructor first binds the database
 * executor to the shared connection in classes.infoBD. It then runs atualCampos, which names each
 * column, flags the key and publishes the fields through Campos.
 */
using System.Windows.Forms;

using comum;
using Componentes.SYRELIN.Bases;

namespace Folha
{
    public class FechMES : SYRELINClassBD
    {
        public FechMES()
            : base()
        {
            ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            atualCampos();
        }

        private StrSYRELINField mes = new StrSYRELINField("CF_DATAMES", "(7)");
        private DateTimeSYRELINField datInic = new DateTimeSYRELINField("CF_DATAMES");
        private DateTimeSYRELINField datFinal  = new DateTimeSYRELINField("CF_DATAMES");
        private void atualCampos()
        {
            mes.NomField = "MES_SEQUE";
            mes.isChavPrim = true;
            datInic.NomField = "DATA1_SEQUE";
            // Goes through the DatFinal property, which returns the same datFinal object, so the
            // column name lands on the instance that is listed in Campos.
            DatFinal.NomField = "DATA2_SEQUE";
            SYRELINField[] c = {mes, datInic, datFinal };
            Campos = c;
            c = null;
        }
        public override  void Consultar(string wherAux)
        {
        }
        public StrSYRELINField Mes
        {
            get { return mes; }
            set { mes = value; }
        }
        public DateTimeSYRELINField DatInic
        {
            get { return datInic; }
            set { datInic = value; }
        }
        public DateTimeSYRELINField DatFinal
        {
            get { return datFinal; }
            set { datFinal = value; }
        }
    }
}
