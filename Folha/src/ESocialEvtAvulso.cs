/*
 * Maps rows of table ESOCIAL_AVUL, keyed by CHAVE_AVULS, onto SYRELINField members so the base
 * class can read and write them. The constructor binds to the shared infoBD connection, then names
 * each field and lists it in Campos. getByIdentEnv loads a row found by IDENT_ENVIO into this same
 * instance.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha
{

    public class ESocialEvtAvulso : SYRELINClassBD
    {
        public ESocialEvtAvulso()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        StrSYRELINField chave = new StrSYRELINField("ESOCIAL_AVUL", "(100)");
        IntSYRELINField chavInsti = new IntSYRELINField("ESOCIAL_AVUL");
        StrSYRELINField campRetorn = new StrSYRELINField("ESOCIAL_AVUL", "(50)");
        StrSYRELINField idEnvio = new StrSYRELINField("ESOCIAL_AVUL", "(15)");
        StrSYRELINField recESocial = new StrSYRELINField("ESOCIAL_AVUL", "(30)");

        private void atualCampos()
        {
            this.chave.NomField = "CHAVE_AVULS";
            this.chave.isChavPrim = true;
            this.chavInsti.NomField = "CODIG_INSTI";
            this.campRetorn.NomField = "CAMPO_RETOR";
            this.idEnvio.NomField = "IDENT_ENVIO";
            this.recESocial.NomField = "RECIB_ESOCI";

            Campos = new SYRELINField[] { this.chave
                                        , this.chavInsti
                                        , this.campRetorn
                                        , this.idEnvio
                                        , this.recESocial
            };
        }

        public override void Consultar(string wherAux)
        {
            classes.Consulta selSQL;
            selSQL = new Consulta(this);
            selSQL.WherAux = wherAux;
            selSQL.getConsulta();
            selSQL = null;
        }

        public ESocialEvtAvulso getByIdentEnv(string idEnvio)
        {
            SYRELINClassBD eSocEvtAvul = this;
            // Single quotes are doubled and a null idEnvio becomes empty before the value is
            // placed in the SQL text.
            DataSet ds = this.ExecBco.ObjConexao.getDataSet("select * from ESOCIAL_AVUL where IDENT_ENVIO = '" + (idEnvio ?? "").Replace("'", "''") + "'", ref this.ExecBco.Conn);
            // On a match, the first row is copied into this instance and the instance itself is
            // returned. With no match, null is returned and the instance keeps its earlier values.
            if (ds.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref eSocEvtAvul, ds.Tables[0].Rows[0]);
            else eSocEvtAvul = null;
            ds.Dispose();
            ds = null;

            return (ESocialEvtAvulso)eSocEvtAvul;
        }
    }
}
