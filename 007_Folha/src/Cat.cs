using Componentes.SYRELIN.Bases;

namespace Folha
{
	/// <summary>
	/// Database record for an accident report, tied to an employment bond through CODIG_VINCU; the
	/// joined SERVI_VINCU row also supplies the worker key.
	/// </summary>
	public class Cat : RPMClassBD
	{
		/// <summary>
		/// Shared setup for both constructors; the base query, alias and field list must be in
		/// place before the record is used.
		/// </summary>
		private void inicClasse()
		{
            base.ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao, ref Folha.classes.infoBD.Conn);
            // The join brings in SV.CODIG_SERVI, which CAT does not hold itself, so a report whose
            // bond has no SERVI_VINCU row is left out of this query.
            base.SqlPadrao = "select CAT.*, SV.CODIG_SERVI from CAT CAT join SERVI_VINCU SV " +
                        "on CAT.CODIG_VINCU = SV.CODIG_VINCU";
            // Alias matching the "CAT" in SqlPadrao; changing one without the other leaves the
            // alias pointing at nothing in the query.
            StrApelid = "CAT";
			atualCampos();

        }

        /// <summary>
        /// Fields are initialised before either constructor body runs, so atualCampos can safely
        /// set their column names.
        /// </summary>
        private IntRPMField chave = new IntRPMField("CAT");
        /// <summary>
        /// Text lengths such as "(15)" are passed to the field objects along with the table name
        /// "CAT".
        /// </summary>
        private StrRPMField codVincul = new StrRPMField("CAT", "(15)");
        private DateTimeRPMField data = new DateTimeRPMField("CAT");
        private StrRPMField hora = new StrRPMField("CAT", "(5)");
        private DateTimeRPMField ultDiaTrab = new DateTimeRPMField("CAT");
        private IntRPMField tipoAcid = new IntRPMField("CAT");
        private StrRPMField nrCat = new StrRPMField("CAT", "(20)");
        private CharRPMField comPolic = new CharRPMField("CAT");
        private IntRPMField tipoCat = new IntRPMField("CAT");
        private CharRPMField iniciativa = new CharRPMField("CAT");
        private CharRPMField houvAfast = new CharRPMField("CAT");
        private StrRPMField horTrab = new StrRPMField("CAT", "(5)");
        private DateTimeRPMField dataObit = new DateTimeRPMField("CAT");
        private StrRPMField recESocAnt = new StrRPMField("CAT", "(30)");
        private StrRPMField agCausad = new StrRPMField("CAT", "(10)");
        private StrRPMField sitGerad = new StrRPMField("CAT", "(10)");
        private CharRPMField tipoLocal = new CharRPMField("CAT");
        private StrRPMField descDetLocal = new StrRPMField("CAT", "(80)");
        private StrRPMField lograCat = new StrRPMField("CAT", "(80)");
        private StrRPMField nrResCat = new StrRPMField("CAT", "(10)");
        private StrRPMField compLogrCat = new StrRPMField("CAT", "(40)");
        private StrRPMField bairroCat = new StrRPMField("CAT", "(40)");
        private IntRPMField chavMunCat = new IntRPMField("CAT");
        private StrRPMField cep = new StrRPMField("CAT", "(8)");
        private StrRPMField codParAting = new StrRPMField("CAT", "(10)");
        private CharRPMField ladoAting = new CharRPMField("CAT");
        private DateTimeRPMField dataAtest = new DateTimeRPMField("CAT");
        private StrRPMField horaAtest = new StrRPMField("CAT", "(5)");
        private IntRPMField qtdDiaAtest = new IntRPMField("CAT");
        private StrRPMField natLesaoAtest = new StrRPMField("CAT", "(10)");
        private StrRPMField descDetLesAtest = new StrRPMField("CAT", "(80)");
        private StrRPMField diagLesaoAtest = new StrRPMField("CAT", "(40)");
        private StrRPMField cidAtest = new StrRPMField("CAT", "(10)");
        private StrRPMField medicAtest = new StrRPMField("CAT", "(80)");
        private StrRPMField dctoMedAtest = new StrRPMField("CAT", "(20)");
        private CharRPMField tipoDctMedAtest = new CharRPMField("CAT");
        private StrRPMField ufDctMedAtest = new StrRPMField("CAT", "(2)");
        private StrRPMField observacao = new StrRPMField("CAT", "(500)");        

        /// <summary>
        /// Stays null when the parameterless constructor is used; only the ServiVincul overload
        /// sets it.
        /// </summary>
        private ServiVincul FSv = null;

        private StrRPMField idEnvio = new StrRPMField("CAT", "(15)");
        private StrRPMField recESocial = new StrRPMField("CAT", "(30)");

        /// <summary>
        /// Built with table "SERVIDOR" rather than "CAT", since its column comes from the join and
        /// not from the CAT table.
        /// </summary>
        private IntRPMField chavServ = new IntRPMField("SERVIDOR");

        public Cat() { inicClasse(); }

        public Cat(ServiVincul sv)
        {
            inicClasse();
            // Assigned after inicClasse, so field setup never depends on the bond passed in.
            FSv = sv;
        }



		/// <summary>
		/// Maps each field to its column and registers them in Campos; a field missing from the
		/// array is left out of whatever the base class does with Campos.
		/// </summary>
		private void atualCampos()
		{
            chave.NomField = "CODIG_CAT";
            // CODIG_CAT is the only key column, so it alone identifies a report row.
            chave.isChavPrim = true;
            codVincul.NomField = "CODIG_VINCU";
            data.NomField = "DATA_CAT";
            hora.NomField = "HORA_CAT";
            ultDiaTrab.NomField = "ULDIA_TRABA";
            tipoAcid.NomField = "TPACI_CAT";
            nrCat.NomField = "NUMER_CAT";
            comPolic.NomField = "POLIC_CAT";
            tipoCat.NomField = "TPCAT_CAT";
            iniciativa.NomField = "TPINI_CAT";
            houvAfast.NomField = "AFAST_CAT";
            horTrab.NomField = "HRTRAB";
            dataObit.NomField = "DTOBI_CAT";
            recESocAnt.NomField = "RECIB_ANTER";
            agCausad.NomField = "AGCAU_CAT";
            sitGerad.NomField = "SITGE_CAT";
            tipoLocal.NomField = "TPLOCA_CAT";
            descDetLocal.NomField = "DESCR_LOCAL";
            lograCat.NomField = "LOGRA_CAT";
            nrResCat.NomField = "NRRES_CAT";
            compLogrCat.NomField = "COMPL_CAT";
            bairroCat.NomField = "BAIRR_CAT";
            chavMunCat.NomField = "MUNIC_CAT";
            cep.NomField = "CEP_CAT";
            codParAting.NomField = "PARTE_CAT";
            ladoAting.NomField = "LADO_CAT";
            dataAtest.NomField = "DATA_ATEST";
            horaAtest.NomField = "HORA_ATEST";
            qtdDiaAtest.NomField = "QTDIA_ATEST";
            natLesaoAtest.NomField = "NTLES_ATEST";
            descDetLesAtest.NomField = "DTLES_ATEST";
            diagLesaoAtest.NomField = "DIAGN_ATEST";
            cidAtest.NomField = "CID_ATEST";
            medicAtest.NomField = "MEDIC_ATEST";
            dctoMedAtest.NomField = "DCTME_ATEST";
            tipoDctMedAtest.NomField = "TPDCT_MEDIC";
            ufDctMedAtest.NomField = "UFDCT_MEDIC";
            observacao.NomField = "OBSER_CAT";
            // The send identifier and receipt columns use the same names as in CAT_AGNOCIV.
            idEnvio.NomField = "IDENT_ENVIO";
            recESocial.NomField = "RECIB_ESOCI";
            chavServ.NomField = "CODIG_SERVI";

            // Holds every field declared above, including chavServ from the joined table.
            RPMField[] c = { 
                             chave, codVincul, data, hora, ultDiaTrab, tipoAcid, nrCat, comPolic,
                             tipoCat, iniciativa, houvAfast, horTrab, dataObit, recESocAnt, agCausad,
                             sitGerad, tipoLocal, descDetLocal, lograCat, nrResCat, compLogrCat,
                             bairroCat, chavMunCat, cep, codParAting, ladoAting, dataAtest, horaAtest,
                             qtdDiaAtest, natLesaoAtest, descDetLesAtest, diagLesaoAtest, cidAtest,
                             medicAtest, dctoMedAtest, tipoDctMedAtest, ufDctMedAtest, observacao,
                             idEnvio, recESocial, chavServ
                           };
            Campos = c;

        }

        /// <summary>
        /// Override with an empty body, so calling it with any filter neither runs a query nor
        /// loads fields.
        /// </summary>
        public override void Consultar(string wherAux)
        {

        }        

    }
}
