/*
 * Maps rows of EVENT_RPMCARGO, which pair an event code with a CODIG_RPMCG and a one-character
 * TIPO_CONFI. Instances bind the shared infoBD connection, set the alias and build Campos in the
 * constructor, and Consultar runs a Consulta over them. The static podeAdd works without an
 * instance, reading through infoBD directly.
 */
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class Event_RPMCg : SYRELINClassBD
    {
        public Event_RPMCg()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // This is the same alias the podeAdd query gives to EVENT_RPMCARGO.
            this.StrApelid = "EVRPMCG";
            atualCampos();
        }

        IntSYRELINField codEvt = new IntSYRELINField("EVENT_RPMCARGO");
        IntSYRELINField codRPMCarg = new IntSYRELINField("EVENT_RPMCARGO");
        CharSYRELINField tipo = new CharSYRELINField("EVENT_RPMCARGO");

        /// <summary>
        /// The key is the event code plus CODIG_RPMCG, so a pair can be stored only once, whatever
        /// its TIPO_CONFI.
        /// </summary>
        private void atualCampos()
        {
            this.codEvt.NomField = "CODIG_EVENT";
            this.codEvt.isChavPrim = true;
            this.codRPMCarg.NomField = "CODIG_RPMCG";
            this.codRPMCarg.isChavPrim = true;
            this.tipo.NomField = "TIPO_CONFI";

            Campos = new SYRELINField[] { this.codEvt
                                        , this.codRPMCarg
                                        , this.tipo
            };
        }

        // nao deixa  colocar 2 X
        public static bool podeAdd(int codEvto, int codRPMCarg)
        {
            // ret stays true unless a matching type-'2' row is found.
            bool ret = true;
            // Only rows with TIPO_CONFI '2' are checked. For event 10 and CODIG_RPMCG 3 stored
            // with type '2' the result is false, while the same pair stored with type '1' gives
            // true.
            string sql = "select EVRPMCG.CODIG_EVENT from EVENT_RPMCARGO EVRPMCG where EVRPMCG.TIPO_CONFI = '2' " +
                "and EVRPMCG.CODIG_RPMCG = '" + codRPMCarg.ToString() + "' and EVRPMCG.CODIG_EVENT = '" + codEvto.ToString() + "'";

            // The query goes through infoBD's connection because the method is static and has no
            // ExecBco.
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // Only the first row is looked at; a non-empty CODIG_EVENT there makes the pair count
            // as already present.
            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals("")) ret = false;
            // The DataSet is disposed before the result is returned.
            ds.Dispose();
            return ret;
        }


        public override void Consultar(string wherAux)
        {
            classes.Consulta selSQL;
            selSQL = new Consulta(this);
            selSQL.getConsulta();
            selSQL = null;
        }

        public IntSYRELINField CodEvt
        {
            get
            {
                return codEvt;
            }

            set
            {
                codEvt = value;
            }
        }

        public IntSYRELINField CodRPMCarg
        {
            get
            {
                return codRPMCarg;
            }

            set
            {
                codRPMCarg = value;
            }
        }

        public CharSYRELINField Tipo
        {
            get
            {
                return tipo;
            }

            set
            {
                tipo = value;
            }
        }


    }
}
