/*
 * Maps one row of the ACERTO table onto five typed fields, with the employee CPF_FUNCI and the
 * date DATA_ACERT together forming the primary key. The constructor first attaches a database
 * executor built from the shared connection in classes.infoBD. It then names each field and
 * registers all five in base.Campos. Consultar hands this instance to classes.Consulta, and the
 * properties expose the field objects.
 */
using Componentes.SYRELIN.Bases;

namespace Folha
{
    public class Acerto : SYRELINClassBD
    {
        StrSYRELINField cpfFunci = new StrSYRELINField("ACERTO", "(30)");
        DateTimeSYRELINField data = new DateTimeSYRELINField("ACERTO");
        StrSYRELINField compet = new StrSYRELINField("ACERTO", "(7)");
        DoubSYRELINField valor = new DoubSYRELINField("ACERTO");
        StrSYRELINField observ = new StrSYRELINField("ACERTO", "(50)");

        

        public Acerto()
        {
            // Each instance gets its own ExecBanco over the connection object held in
            // classes.infoBD, with Conn passed by reference.
            base.ExecBco = new ExecBanco(classes.infoBD.ObjConexao,ref classes.infoBD.Conn);
            atualCampos();
        }



        private void atualCampos()
        {
            cpfFunci.NomField = "CPF_FUNCI";
            // Together with DATA_ACERT below, this marks a composite key, so one employee can hold
            // several rows as long as their dates differ.
            cpfFunci.isChavPrim = true;
            data.NomField = "DATA_ACERT";
            data.isChavPrim = true;
            compet.NomField = "COMPE_ACERT";
            valor.NomField = "VALOR_ACERT";
            observ.NomField = "OBSER_ACERT";


            // Only the fields listed here are registered in base.Campos; the last three carry no
            // key flag.
            SYRELINField[] Cpos = { cpfFunci, data, compet, valor, observ };
            base.Campos = Cpos;
        }


        /// <summary>
        /// The query runs through classes.Consulta, built from this instance alone.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            classes.Consulta consu = new classes.Consulta(this);
            consu.getConsulta();
            consu = null;
        }


        public StrSYRELINField Observ
        {
            get { return observ; }
            set { observ = value; }
        }

        public StrSYRELINField CpfFunci
        {
            get { return cpfFunci; }
            set { cpfFunci = value; }
        }

        public DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }

        public StrSYRELINField Compet
        {
            get { return compet; }
            set { compet = value; }
        }

        public DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }
    }
}
