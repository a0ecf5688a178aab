/*
 * Writes timestamped notes to LOGWC. gravaLog is the entry point: it draws the next key, reads the
 * date and time through this record's own ExecBanco, stores the note and inserts the row, so a
 * fresh LogWC only needs the text. Consultar runs a Consulta over the four fields.
 */
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class LogWC : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("LOGWC");

        private DateTimeSYRELINField data = new DateTimeSYRELINField("LOGWC");

        private TimeSYRELINField hora = new TimeSYRELINField("LOGWC");

        private StrSYRELINField observ = new StrSYRELINField("LOGWC", "(200)");

        public LogWC()
        {

            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.atualCampos();
        }
        private void atualCampos()
        {
            this.chave.NomField = "CHAVE_LOGWC";
            this.chave.isChavPrim = true;
            this.data.NomField = "DATA_LOGWC";
            this.hora.NomField = "HORA_LOGWC";
            this.observ.NomField = "OBSER_LOGWC";

            SYRELINField[] c = { this.chave, this.data, this.hora, this.observ };
            this.Campos = c;
            c = null;
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }

        public void gravaLog(string observacao)
        {
            // The key comes from infoBD.getSequencial on the key field. This must happen before
            // inserir, because CHAVE_LOGWC is the only key column.
            this.Chave.Value = infoBD.getSequencial(this.Chave, null);
            // Date and time are read in separate calls through the same ExecBco and stored as
            // formatted strings, dd/MM/yyyy for the date and HH:mm:ss for the time, for example
            // 14:07:09.
            this.data.Value = Funcao.getData(this.ExecBco).ToString("dd/MM/yyyy");
            this.hora.Value = Funcao.getHora(this.ExecBco).ToString("HH:mm:ss");
            this.observ.Value = observacao;
            this.inserir();
        }


        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }

        public TimeSYRELINField Hora
        {
            get { return hora; }
            set { hora = value; }
        }

        public StrSYRELINField Observ
        {
            get { return observ; }
            set { observ = value; }
        }



    }
}
