using Componentes.SYRELIN.Bases;


using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Salário dos níveis, efetivos ou comissionados, forma a chave primária juntamente com o código do nivel
    /// </summary>
    public class NivelSalario: SYRELINClassBD
    {      
        private IntSYRELINField chavNivel = new IntSYRELINField("NIVEL_SALARIO");
        private DateTimeSYRELINField inicio = new DateTimeSYRELINField("NIVEL_SALARIO");
        private DoubSYRELINField valor = new DoubSYRELINField("NIVEL_SALARIO");

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public NivelSalario()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            
            atualCampos();
        }

        /// <summary>
        /// Atualiza o nome dos campos da classe e aplica no array dos campos do RPM
        /// </summary>
        private void atualCampos()
        {
            this.chavNivel.NomField = "CODIG_NIVEL";
            // The same key rule as CargoSalario holds: the nível plus the start date, so the
            // salary history is kept per nível.
            this.chavNivel.isChavPrim = true;

            this.inicio.NomField = "INICI_SALAR";
            this.inicio.isChavPrim = true;

            this.valor.NomField = "VALOR_SALAR";
            
            SYRELINField[] arr = { this.chavNivel, this.inicio, this.valor };
            this.Campos = arr;
        }

        /// <summary>
        /// Faz uma consulta através de um Where passado como parametro
        /// </summary>
        /// <param name="wherAux">string usada para filtrar a consulta</param>
        public override void Consultar(string wherAux)
        {
            // wherAux is ignored here as well; Consulta works on this record only.
            Consulta oCon = new Consulta(this);
            oCon.getConsulta();
            oCon = null;
        }

        /// <summary>
        /// Código do nível
        /// </summary>
        public Componentes.SYRELIN.Bases.IntSYRELINField ChavNivel
        {
            get { return chavNivel; }
            set { chavNivel = value; }
        }

        /// <summary>
        /// Data de início de vigência do valor
        /// </summary>
        public Componentes.SYRELIN.Bases.DateTimeSYRELINField Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }

        /// <summary>
        /// Valor do salário do nível
        /// </summary>
        public Componentes.SYRELIN.Bases.DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }
    }
}
