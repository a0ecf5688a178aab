/*
 * Maps the health-monitoring record MONIT_SAUDE to a SYRELINClassBD object: exam type, exam date
 * and result, the examining physician with CRM, the responsible physician with CPF and CRM, and
 * the send identifier and eSocial receipt. Both constructors run inicClasse, which builds an
 * ExecBanco on the shared infoBD connection. It also sets a default query that joins SERVI_VINCU
 * to add the servidor code, and then names every column in atualCampos. The second constructor
 * also keeps a ServiVincul reference.
 */
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    // Questao 7 SIAFIC eSocial - Monitoramento da Saude do trabalhador - Campo 1 para 0

    public class MonSaudeTrab : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("MONIT_SAUDE");
        private StrSYRELINField codVincul = new StrSYRELINField("MONIT_SAUDE", "(15)");
        private IntSYRELINField tipExame = new IntSYRELINField("MONIT_SAUDE");
        private DateTimeSYRELINField dataAso = new DateTimeSYRELINField("MONIT_SAUDE");
        private CharSYRELINField resultAso = new CharSYRELINField("MONIT_SAUDE");
        private StrSYRELINField descrMedic = new StrSYRELINField("MONIT_SAUDE", "(60)");
        private StrSYRELINField nrCRM = new StrSYRELINField("MONIT_SAUDE", "(8)");
        private StrSYRELINField ufCRM = new StrSYRELINField("MONIT_SAUDE", "(2)");
        private StrSYRELINField cpfRespo = new StrSYRELINField("MONIT_SAUDE", "(11)");
        private StrSYRELINField descrMedRespo = new StrSYRELINField("MONIT_SAUDE", "(60)");
        private StrSYRELINField nrCRMMedRespo = new StrSYRELINField("MONIT_SAUDE", "(8)");
        private StrSYRELINField ufCRMMedRespo = new StrSYRELINField("MONIT_SAUDE", "(2)");
        private StrSYRELINField idEnvio = new StrSYRELINField("MONIT_SAUDE", "(15)");
        private StrSYRELINField recESocial = new StrSYRELINField("MONIT_SAUDE", "(30)");

        /// <summary>
        /// chavServ is declared for SERVIDOR, not MONIT_SAUDE, because CODIG_SERVI reaches this
        /// object through the SERVI_VINCU join in SqlPadrao rather than from the monitoring table.
        /// </summary>
        private IntSYRELINField chavServ = new IntSYRELINField("SERVIDOR");

        private ServiVincul FSv = null;

        private void inicClasse()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // The inner join keeps only records whose CODIG_VINCU exists in SERVI_VINCU, and
            // MONSA.* supplies all of the table's own columns.
            this.SqlPadrao = "select MONSA.*, SV.CODIG_SERVI from MONIT_SAUDE MONSA join SERVI_VINCU SV on MONSA.CODIG_VINCU = SV.CODIG_VINCU";
            // StrApelid matches the MONSA alias used in SqlPadrao.
            this.StrApelid = "MONSA";

            atualCampos();
        }

        public MonSaudeTrab()
        {
            inicClasse();
        }

        public MonSaudeTrab(ServiVincul sv)
        {
            inicClasse();
            // FSv is stored after inicClasse, so the connection and field list are already built
            // when the reference is kept.
            FSv = sv;
        }

        private void atualCampos()
        {
            this.chave.NomField = "CODIG_MONSA";
            // CODIG_MONSA alone is the key, so one vínculo code can have many monitoring rows.
            this.chave.isChavPrim = true;
            this.codVincul.NomField = "CODIG_VINCU";
            this.tipExame.NomField = "TIPO_EXAME";
            this.dataAso.NomField = "DATA_ASO";
            this.resultAso.NomField = "RESUL_ASO";
            this.descrMedic.NomField = "MEDIC_EXAME";
            this.nrCRM.NomField = "CRM_EXAME";
            this.ufCRM.NomField = "UFCRM_EXAME";
            this.cpfRespo.NomField = "CPF_RESPO";
            this.descrMedRespo.NomField = "MEDIC_RESPO";
            this.nrCRMMedRespo.NomField = "CRM_RESPO";
            this.ufCRMMedRespo.NomField = "UFCRM_RESPO";
            this.idEnvio.NomField = "IDENT_ENVIO";
            this.recESocial.NomField = "RECIB_ESOCI";

            this.chavServ.NomField = "CODIG_SERVI";

            // chavServ is listed last, after the table's own columns, matching the extra column
            // that SqlPadrao appends.
            SYRELINField[] c = { this.chave, this.codVincul, this.tipExame, this.dataAso, this.resultAso,
                             this.descrMedic, this.nrCRM, this.ufCRM, this.cpfRespo, this.descrMedRespo,
                             this.nrCRMMedRespo, this.ufCRMMedRespo, this.idEnvio, this.recESocial, 
                             this.chavServ };
            this.Campos = c;
        }

        public override void Consultar(string wherAux)
        {

        }

    }   // Fim da Classe
}   // Fim do Namespace
