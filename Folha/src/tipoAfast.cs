/*
 * Declares two record-mapping classes derived from SYRELINClassBD. In each constructor, the class
 * builds its own ExecBanco from infoBD.ObjConexao and infoBD.Conn, then names its field objects
 * and assigns them to Campos. TipoAfastam has seven fields with one key flag, and
 * TipoEventoInicEsoc has four fields with two key flags.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Windows.Forms;

namespace Folha
{
    public class TipoAfastam : SYRELINClassBD
    {
        IntSYRELINField chave = new IntSYRELINField("TIPOAFASTAM");
        StrSYRELINField codTbl18 = new StrSYRELINField("TIPOAFASTAM", "(2)");
        StrSYRELINField nome = new StrSYRELINField("TIPOAFASTAM", "(80)");
        IntSYRELINField chavEvt = new IntSYRELINField("TIPOAFASTAM");
        CharSYRELINField listRais = new CharSYRELINField("TIPOAFASTAM");
        CharSYRELINField suspPgto = new CharSYRELINField("TIPOAFASTAM");
        IntSYRELINField situacao = new IntSYRELINField("TIPOAFASTAM");

        public TipoAfastam()
        {
            // ExecBco is assigned before atualCampos runs, so both are in place when construction
            // ends.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_TIPAF";
            chave.isChavPrim = true;
            codTbl18.NomField = "TBL18_TIPAF";
            nome.NomField = "DESCR_TIPAF";
            chavEvt.NomField = "CODIG_TIPEV";
            listRais.NomField = "RAIS_TIPAF";
            suspPgto.NomField = "SUSPE_TIPAF";
            situacao.NomField = "SITUA_TIPAF";

            // Campos holds references to the field objects created above, in the order listed
            // here.
            SYRELINField[] campos = { chave, codTbl18, nome, chavEvt, listRais, suspPgto, situacao };
            Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
        }

    } // Fim - Classe TipoAfastam

    public class TipoEventoInicEsoc : SYRELINClassBD
    {
        private void inicClasse()
        {
            // Field initializers run before the constructor calls this method, so atualCampos sees
            // initialized fields even though they are declared below it.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        IntSYRELINField codEvent = new IntSYRELINField("TIPO_EVENT_ESOCI");
        IntSYRELINField compet = new IntSYRELINField("TIPO_EVENT_ESOCI");
        StrSYRELINField idEnvio = new StrSYRELINField("TIPO_EVENT_ESOCI", "(15)");
        StrSYRELINField recESocial = new StrSYRELINField("TIPO_EVENT_ESOCI", "(30)");
        public TipoEventoInicEsoc() { inicClasse(); }

        private void atualCampos()
        {
            codEvent.NomField = "CODIG_EVENT";
            // Both codEvent and compet set isChavPrim, so the key flag is on two fields:
            // CODIG_EVENT and COMPE_INICI.
            codEvent.isChavPrim = true;
            compet.NomField = "COMPE_INICI";
            compet.isChavPrim = true;
            idEnvio.NomField = "IDENT_ENVIO";
            recESocial.NomField = "RECIB_ESOCI";
            SYRELINField[] campos = { codEvent, compet, idEnvio, recESocial };
            Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
        }
    }
}
