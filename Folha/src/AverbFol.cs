using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Usado para guardar se a folha já foi averbada ou ainda não, registrando o usuário,
    /// a data e hora da averbação
    /// </summary>
    public class AverbFol:SYRELINClassBD
    {
        private Componentes.SYRELIN.Bases.IntSYRELINField chavFol = new IntSYRELINField("AVERB_FOLHA");
        private Componentes.SYRELIN.Bases.StrSYRELINField usuResp = new StrSYRELINField("AVERB_FOLHA", "(30)");
        private Componentes.SYRELIN.Bases.DateTimeSYRELINField data = new DateTimeSYRELINField("AVERB_FOLHA");
        private Componentes.SYRELIN.Bases.TimeSYRELINField hora = new TimeSYRELINField("AVERB_FOLHA");

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public AverbFol()
        {
            // Each record opens its executor on the shared connection held by infoBD, so all
            // records use one connection rather than one each.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Short alias for the table; it must stay unique among the records that use one.
            this.StrApelid = "AVF";
            atualCampos();
        }

        /// <summary>
        /// Atualiza o nome dos campos da classe e aplica no array dos campos do RPM
        /// </summary>
        private void atualCampos()
        {
            this.chavFol.NomField = "CODIG_FOLHA";
            // The folha code is the whole primary key, so each folha holds at most one averbação
            // row.
            this.chavFol.isChavPrim = true;

            this.usuResp.NomField = "USUAR_RESPO";

            this.data.NomField = "DATA_AVERB";

            this.hora.NomField = "HORA_AVERB";
            
            // The order of this array is the order of the RPM fields; keep the key first when
            // adding a column.
            SYRELINField[] arr = { this.chavFol, this.usuResp, this.data, this.hora };
            this.Campos = arr;
        }

        /// <summary>
        /// Faz uma consulta através de um Where passado como parametro
        /// </summary>
        /// <param name="wherAux">string usada para filtrar a consulta</param>
        public override void Consultar(string wherAux)
        {

        }

        /// <summary>
        /// Código da folha associada a averbação
        /// </summary>
        public Componentes.SYRELIN.Bases.IntSYRELINField ChavFol
        {
            get { return chavFol; }
            set { chavFol = value; }
        }

        /// <summary>
        /// Usuário que fez a operação
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField UsuResp
        {
            get { return usuResp; }
            set { usuResp = value; }
        }

        /// <summary>
        /// Data da operação
        /// </summary>
        public Componentes.SYRELIN.Bases.DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Hora do momento da operação
        /// </summary>
        public Componentes.SYRELIN.Bases.TimeSYRELINField Hora
        {
            get { return hora; }
            set { hora = value; }
        }
    }
}
