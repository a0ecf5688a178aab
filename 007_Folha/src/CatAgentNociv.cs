using Componentes.SYRELIN.Bases;

namespace Folha
{
	/// <summary>
	/// Harmful agent a worker was exposed to, stored in CAT_AGNOCIV and tied to the employment bond
	/// through CODIG_VINCU.
	/// </summary>
	public class CatAgentNociv : RPMClassBD
	{
		private void inicClasse()
		{
            base.ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao, ref Folha.classes.infoBD.Conn);
            // Same join as Cat: SV.CODIG_SERVI is brought in through SERVI_VINCU, so rows whose
            // bond has no match there are left out.
            base.SqlPadrao = "select AGNOC.*, SV.CODIG_SERVI from CAT_AGNOCIV AGNOC join SERVI_VINCU SV " +
                        "on AGNOC.CODIG_VINCU = SV.CODIG_VINCU";
            // Must stay the same as the AGNOC alias used in SqlPadrao.
            StrApelid = "AGNOC";
			atualCampos();



        }

        private IntRPMField chave = new IntRPMField("CAT_AGNOCIV");
        private StrRPMField codVincul = new StrRPMField("CAT_AGNOCIV", "(15)");
        private DateTimeRPMField dataInic = new DateTimeRPMField("CAT_AGNOCIV");
        private StrRPMField descAtivid = new StrRPMField("CAT_AGNOCIV", "(900)");
        private StrRPMField codAgentNociv = new StrRPMField("CAT_AGNOCIV", "(10)");
        private CharRPMField tipAvaliac = new CharRPMField("CAT_AGNOCIV");
        private IntRPMField qtdDoseExpos = new IntRPMField("CAT_AGNOCIV");
        private IntRPMField limitDoseExp = new IntRPMField("CAT_AGNOCIV");
        private IntRPMField unidDoseExp = new IntRPMField("CAT_AGNOCIV");
        private StrRPMField tecMedicDose = new StrRPMField("CAT_AGNOCIV", "(40)");
        private CharRPMField temEPC = new CharRPMField("CAT_AGNOCIV");
        private CharRPMField temEPI = new CharRPMField("CAT_AGNOCIV");
        private StrRPMField certifEPI = new StrRPMField("CAT_AGNOCIV", "(50)");
        private CharRPMField temProtecColet = new CharRPMField("CAT_AGNOCIV");
        private StrRPMField cpfRespons = new StrRPMField("CAT_AGNOCIV", "(11)");
        private CharRPMField orgaoRespons = new CharRPMField("CAT_AGNOCIV");
        private StrRPMField descOrgaoResp = new StrRPMField("CAT_AGNOCIV", "(20)");
        private StrRPMField nrDctOrgao = new StrRPMField("CAT_AGNOCIV", "(14)");
        private StrRPMField ufDctOrgao = new StrRPMField("CAT_AGNOCIV", "(2)");
        private StrRPMField observacao = new StrRPMField("CAT_AGNOCIV", "(200)");

        /// <summary>
        /// Only the ServiVincul constructor sets this; otherwise it stays null.
        /// </summary>
        private ServiVincul FSv=null;

        private StrRPMField idEnvio = new StrRPMField("CAT_AGNOCIV", "(15)");
        private StrRPMField recESocial = new StrRPMField("CAT_AGNOCIV", "(30)");

        /// <summary>
        /// Table "SERVIDOR" because CODIG_SERVI comes from the joined query, not from CAT_AGNOCIV.
        /// </summary>
        private IntRPMField chavServ = new IntRPMField("SERVIDOR");

        public CatAgentNociv() { inicClasse(); }

        public CatAgentNociv(ServiVincul sv) 
        { 
            inicClasse();
            FSv = sv;
        }



		/// <summary>
		/// Sets column names and fills Campos; a new field also has to be added to the array below.
		/// </summary>
		private void atualCampos()
		{
            chave.NomField = "CODIG_AGNOC";
            // CODIG_AGNOC is the only key column of this table.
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

            // Includes chavServ, the column taken from the join.
            RPMField[] c = { 
                             chave, codVincul, dataInic, descAtivid, codAgentNociv, tipAvaliac,
                             qtdDoseExpos, limitDoseExp, unidDoseExp, tecMedicDose, temEPC,
                             temEPI, certifEPI, temProtecColet, cpfRespons, orgaoRespons,
                             descOrgaoResp, nrDctOrgao, ufDctOrgao, observacao, idEnvio,
                             recESocial, chavServ
                           };
            Campos = c;

        }

        /// <summary>
        /// Override with an empty body, so it runs no query for any filter.
        /// </summary>
        public override void Consultar(string wherAux)
        {

        }        

    }
}
