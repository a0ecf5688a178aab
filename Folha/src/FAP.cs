/*
 * Stores FAP values per institution (CODIG_INSTI) and start date (INICI_FAP). The value is
 * declared as (13, 4) and displayed with four decimals. getFAP picks the value in force on a given
 * date, and the properties expose the three fields.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.Data;
using comum;

namespace Folha
{
    public class Fap : SYRELINClassBD
    {
        IntSYRELINField chavInsti = new IntSYRELINField("FAP");
        DateTimeSYRELINField inicio = new DateTimeSYRELINField("FAP");
        DoubSYRELINField valor = new DoubSYRELINField("FAP");

        public Fap()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            this.chavInsti.NomField = "CODIG_INSTI";
            this.chavInsti.isChavPrim = true;
            this.inicio.NomField = "INICI_FAP";
            this.inicio.isChavPrim = true;
            this.valor.NomField = "VALOR_FAP";
            this.valor.TamField = "(13, 4)";
            this.valor.TamDispl = 4;

            Campos = new SYRELINField[] { this.chavInsti
                                        , this.inicio
                                        , this.valor
            };
        }

        public override void Consultar(string wherAux)
        {
        }

        /// <summary>
        /// Starts from 1, which is returned when no row begins on or before data. Rows are sorted
        /// newest start first. When chaveInsti is above zero, the row getLinhaTBL finds for that
        /// institution is used; otherwise, or when that institution has no row, the first sorted
        /// row of any institution is used. For example, with chaveInsti 3 and no rows for
        /// institution 3, the first sorted row's value is returned.
        /// </summary>
        public double getFAP(int chaveInsti, DateTime data)
        {
            double ret = 1;
            string where = "select VALOR_FAP, CODIG_INSTI from FAP where INICI_FAP <= '" + this.ExecBco.getFormDatSQL(data) + "' order by INICI_FAP desc, CODIG_INSTI";
            DataSet dt = infoBD.ObjConexao.getDataSet(where, ref infoBD.Conn);
            DataRow row = null;
            if (dt != null)
            {
                if (chaveInsti > 0) row = utils.getLinhaTBL(dt.Tables[0], "CODIG_INSTI", chaveInsti.ToString());
                if (row == null && dt.Tables[0].Rows.Count > 0) row = dt.Tables[0].Rows[0];
                if (row != null) ret = Funcoes.StrToCurr(row["VALOR_FAP"].ToString());
                dt.Dispose();
                dt = null;
            }
            return ret;
        }

        public IntSYRELINField ChavInsti
        {
            get
            {
                return chavInsti;
            }

            set
            {
                chavInsti = value;
            }
        }

        public DateTimeSYRELINField Inicio
        {
            get
            {
                return inicio;
            }

            set
            {
                inicio = value;
            }
        }

        public DoubSYRELINField Valor
        {
            get
            {
                return valor;
            }

            set
            {
                valor = value;
            }
        }
    }
}
