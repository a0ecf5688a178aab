/*
 * Maps a CAT_AGNOCIV row to typed field objects, joining SERVI_VINCU on CODIG_VINCU so each row
 * also carries CODIG_SERVI. It follows the same setup order as Cat: executor, then the default
 * select and its alias, then column names and the Campos list. The ServiVincul given to the second
 * constructor is stored after that setup.
 */
using Componentes.SYRELIN.Bases;

namespace Folha
{
	public class CatAgentNociv : SYRELINClassBD
	{
		private void inicClasse()
		{
            base.ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            // With an inner join, any CAT_AGNOCIV row whose CODIG_VINCU has no match in
            // SERVI_VINCU is left out of this select.
            base.SqlPadrao = "select AGNOC.*, SV.CODIG_SERVI from CAT_AGNOCIV AGNOC join SERVI_VINCU SV " +
                        "on AGNOC.CODIG_VINCU = SV.CODIG_VINCU";
            // "AGNOC" must stay the same as the alias written after CAT_AGNOCIV in SqlPadrao.
            StrApelid = "AGNOC";
			atualCampos();



        }

        /// <summary>
        /// Field initializers run before the constructor body, so these objects exist by the time
        /// inicClasse calls atualCampos.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("CAT_AGNOCIV");
        private StrSYRELINField codVincul = new StrSYRELINField("CAT_AGNOCIV", "(15)");
        private DateTimeSYRELINField dataInic = new DateTimeSYRELINField("CAT_AGNOCIV");
        private StrSYRELINField descAtivid = new StrSYRELINField("CAT_AGNOCIV", "(900)");
        private StrSYRELINField codAgentNociv = new StrSYRELINField("CAT_AGNOCIV", "(10)");
        private CharSYRELINField tipAvaliac = new CharSYRELINField("CAT_AGNOCIV");
        private IntSYRELINField qtdDoseExpos = new IntSYRELINField("CAT_AGNOCIV");
        private IntSYRELINField limitDoseExp = new IntSYRELINField("CAT_AGNOCIV");
        private IntSYRELINField unidDoseExp = new IntSYRELINField("CAT_AGNOCIV");
        private StrSYRELINField tecMedicDose = new StrSYRELINField("CAT_AGNOCIV", "(40)");
        private CharSYRELINField temEPC = new CharSYRELINField("CAT_AGNOCIV");
        private CharSYRELINField temEPI = new CharSYRELINField("CAT_AGNOCIV");
        private StrSYRELINField certifEPI = new StrSYRELINField("CAT_AGNOCIV", "(50)");
        private CharSYRELINField temProtecColet = new CharSYRELINField("CAT_AGNOCIV");
        private StrSYRELINField cpfRespons = new StrSYRELINField("CAT_AGNOCIV", "(11)");
        private CharSYRELINField orgaoRespons = new CharSYRELINField("CAT_AGNOCIV");
        private StrSYRELINField descOrgaoResp = new StrSYRELINField("CAT_AGNOCIV", "(20)");
        private StrSYRELINField nrDctOrgao = new StrSYRELINField("CAT_AGNOCIV", "(14)");
        private StrSYRELINField ufDctOrgao = new StrSYRELINField("CAT_AGNOCIV", "(2)");
        private StrSYRELINField observacao = new StrSYRELINField("CAT_AGNOCIV", "(200)");

        private ServiVincul FSv=null;

        private StrSYRELINField idEnvio = new StrSYRELINField("CAT_AGNOCIV", "(15)");
        private StrSYRELINField recESocial = new StrSYRELINField("CAT_AGNOCIV", "(30)");

        /// <summary>
        /// The only field tagged SERVIDOR; its column CODIG_SERVI comes from the joined
        /// SERVI_VINCU, not from CAT_AGNOCIV.
        /// </summary>
        private IntSYRELINField chavServ = new IntSYRELINField("SERVIDOR");

        public CatAgentNociv() { inicClasse(); }

        public CatAgentNociv(ServiVincul sv) 
        { 
            inicClasse();
            // Stored after inicClasse; with the parameterless constructor FSv stays null.
            FSv = sv;
        }



		/// <summary>
		/// Names the columns of all 23 fields and passes them to Campos, with CODIG_AGNOC as the
		/// only primary key.
		/// </summary>
		private void atualCampos()
		{
            chave.NomField = "CODIG_AGNOC";
            chave.isChavPrim = true;
            codVincul.NomField = "CODIG_VINCU";
            dataInic.NomField = "DATA_AGNOC";
            descAtivid.NomField = "ATIV_AGNOC";
            codAgentNociv.NomField = "AGENT_AGNOC";
            tipAvaliac.NomField = "TPAVA_AGNOC";
            qtdDoseExpos.NomField = "QTDOS_AGNOC";
            limitDoseExp.NomField = "LMDOS_AGNOC";
            unidDoseExp.NomField = "UNDOS_AGNOC";
            tecMedicDose.NomField = "TCDOS_AGNOC";
            temEPC.NomField = "TEMEPC_AGNOC";
            temEPI.NomField = "TEMEPI_AGNOC";
            certifEPI.NomField = "CEREPI_AGNOC";
            temProtecColet.NomField = "COLET_AGNOC";
            cpfRespons.NomField = "CPFRP_AGNOC";
            orgaoRespons.NomField = "ORGRP_AGNOC";
            descOrgaoResp.NomField = "DESORG_AGNOC";
            nrDctOrgao.NomField = "DCTORG_AGNOC";
            ufDctOrgao.NomField = "UFORG_AGNOC";
            observacao.NomField = "OBSER_AGNOC";
            idEnvio.NomField = "IDENT_ENVIO";
            recESocial.NomField = "RECIB_ESOCI";
            chavServ.NomField = "CODIG_SERVI";

            // A column missing from this array is not part of the list handed to Campos, even if
            // its NomField was set above.
            SYRELINField[] c = { 
                             chave, codVincul, dataInic, descAtivid, codAgentNociv, tipAvaliac,
                             qtdDoseExpos, limitDoseExp, unidDoseExp, tecMedicDose, temEPC,
                             temEPI, certifEPI, temProtecColet, cpfRespons, orgaoRespons,
                             descOrgaoResp, nrDctOrgao, ufDctOrgao, observacao, idEnvio,
                             recESocial, chavServ
                           };
            Campos = c;

        }

        public override void Consultar(string wherAux)
        {

        }        

    }
}
