using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Salário dos cargos, efetivos ou comissionados, forma a chave primária juntamente com o código do cargo
    /// </summary>
    public class CargoSalario : SYRELINClassBD
    {
        private Componentes.SYRELIN.Bases.IntSYRELINField chavCarg = new IntSYRELINField("CARGO_SALARIO");
        private Componentes.SYRELIN.Bases.DateTimeSYRELINField inicio = new DateTimeSYRELINField("CARGO_SALARIO");
        private Componentes.SYRELIN.Bases.DoubSYRELINField valor = new DoubSYRELINField("CARGO_SALARIO");

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public CargoSalario()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrTitul = "Salários dos cargos";
            atualCampos();
        }

        /// <summary>
        /// Atualiza o nome dos campos da classe e aplica no array dos campos do RPM
        /// </summary>
        private void atualCampos()
        {
            this.chavCarg.NomField = "CODIG_CARGO";
            // The cargo and the start date form the key, so one cargo may hold many salaries, one
            // per start date.
            this.chavCarg.isChavPrim = true;

            this.inicio.NomField = "INICI_SALAR";
            this.inicio.isChavPrim = true;

            this.valor.NomField = "VALOR_SALAR";
            
            SYRELINField[] arr = { this.chavCarg, this.inicio, this.valor };
            this.Campos = arr;
        }

        /// <summary>
        /// Faz uma consulta através de um Where passado como parametro
        /// </summary>
        /// <param name="wherAux">string usada para filtrar a consulta</param>
        public override void Consultar(string wherAux)
        {
            // wherAux is not passed on; the query is built from this record alone.
            Consulta oCon = new Consulta(this);
            oCon.getConsulta();
            oCon = null;
        }

        /// <summary>
        /// Código do cargo
        /// </summary>
        public Componentes.SYRELIN.Bases.IntSYRELINField ChavCarg
        {
            get { return chavCarg; }
            set { chavCarg = value; }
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
        /// Valor do salário do cargo
        /// </summary>
        public Componentes.SYRELIN.Bases.DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        /// <summary>
        /// Retorna o salário de início de vigência mais recente do cargo informado.
        /// </summary>
        public CargoSalario getCS(int codCargo)
        {
            CargoSalario oCS = null;

            SYRELINClassBD oBD = this;
            // The newest start date comes first, so the top row is the latest salary even when its
            // date is still in the future.
            string sSql = "select CS.* from CARGO_SALARIO CS where CS.CODIG_CARGO = '" + codCargo.ToString() +
                          "' order by CS.INICI_SALAR desc";
            DataSet dtStCSAux = infoBD.ObjConexao.getDataSet(sSql, ref infoBD.Conn);
            // If there is no row, or the first column is empty, this returns null, and callers
            // must check for it.
            if (dtStCSAux.Tables[0].Rows.Count > 0)
            {
                if (!dtStCSAux.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    // Fills this same object, so the record returned is this instance and not a
                    // new copy.
                    Funcao.setValueClassBD(ref oBD, dtStCSAux.Tables[0].Rows[0]);
                    oCS = (CargoSalario)oBD;
                }
            }
            dtStCSAux.Dispose();
            dtStCSAux = null;
            return oCS;
        }
    }
}
