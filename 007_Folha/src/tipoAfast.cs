using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Windows.Forms;

namespace Folha
{
    /// <summary>
    /// Mapping of TIPOAFASTAM (absence types). All fields are bound to database columns in
    /// atualCampos; the key is CODIG_TIPAF.
    /// </summary>
    public class TipoAfastam : RPMClassBD
    {
        IntRPMField chave = new IntRPMField("TIPOAFASTAM");
        StrRPMField codTbl18 = new StrRPMField("TIPOAFASTAM", "(2)");
        StrRPMField nome = new StrRPMField("TIPOAFASTAM", "(80)");
        IntRPMField chavEvt = new IntRPMField("TIPOAFASTAM");
        CharRPMField listRais = new CharRPMField("TIPOAFASTAM");
        CharRPMField suspPgto = new CharRPMField("TIPOAFASTAM");
        IntRPMField situacao = new IntRPMField("TIPOAFASTAM");

        public TipoAfastam()
        {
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

            // The order of this array is the field order the base class works with, so add new
            // fields here as well as to the field list.
            RPMField[] campos = { chave, codTbl18, nome, chavEvt, listRais, suspPgto, situacao };
            Campos = campos;
        }

        /// <summary>
        /// Consultar is left empty, so no search screen opens for this class.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        }

    } // Fim - Classe TipoAfastam

    /// <summary>
    /// Mapping of TIPO_EVENT_ESOCI, the initial e-Social event records. The key is made of the
    /// event code and the competence together.
    /// </summary>
    public class TipoEventoInicEsoc : RPMClassBD
    {
        private void inicClasse()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        IntRPMField codEvent = new IntRPMField("TIPO_EVENT_ESOCI");
        IntRPMField compet = new IntRPMField("TIPO_EVENT_ESOCI");
        StrRPMField idEnvio = new StrRPMField("TIPO_EVENT_ESOCI", "(15)");
        StrRPMField recESocial = new StrRPMField("TIPO_EVENT_ESOCI", "(30)");
        public TipoEventoInicEsoc() { inicClasse(); }

        private void atualCampos()
        {
            codEvent.NomField = "CODIG_EVENT";
            codEvent.isChavPrim = true;
            compet.NomField = "COMPE_INICI";
            // Both key parts must be set before the record can be found, since neither alone is
            // unique.
            compet.isChavPrim = true;
            idEnvio.NomField = "IDENT_ENVIO";
            recESocial.NomField = "RECIB_ESOCI";
            RPMField[] campos = { codEvent, compet, idEnvio, recESocial };
            Campos = campos;
        }

        /// <summary>
        /// Consultar is left empty, so no search screen opens for this class either.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        }
    }
}
