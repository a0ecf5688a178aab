/*
 * Maps a CAT row to typed field objects and joins SERVI_VINCU, so each row also carries
 * CODIG_SERVI. Both constructors run inicClasse first. It sets the shared database executor, then
 * the default select and its alias, then calls atualCampos. atualCampos gives each field its
 * column name and hands the full list to Campos. The constructor that takes a ServiVincul keeps it
 * only after that setup has run.
 */
using Componentes.SYRELIN.Bases;

namespace Folha
{
	public class Cat : SYRELINClassBD
	{
		private void inicClasse()
		{
            // The shared Conn is passed by ref, so the ExecBanco constructor can assign a new
            // connection into that shared field, and every class that is set up this way would
            // then see it.
            base.ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            // The inner join returns only CAT rows whose CODIG_VINCU has a match in SERVI_VINCU,
            // so a CAT row with no such link is missing from this select.
            base.SqlPadrao = "select CT.*, SV.CODIG_SERVI from CAT CT join SERVI_VINCU SV " +
                        "on CT.CODIG_VINCU = SV.CODIG_VINCU";
            // Alias matching the "CT" in SqlPadrao (the key lookup finds the alias after the table's
            // first mention, so the alias is not the table's name); changing one without the other
            // leaves the alias pointing at nothing in the query.
            StrApelid = "CT";
			// C# runs field initializers before any constructor body, so every field object below
			// already exists when atualCampos sets its column name here.
			atualCampos();

        }

        /// <summary>
        /// Each field is created with the table it belongs to, but its column name is only assigned
        /// in atualCampos.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("CAT");
        /// <summary>
        /// String fields take a second argument giving the size in parentheses; here "(15)" is for
        /// CODIG_VINCU, the column the join in SqlPadrao matches on.
        /// </summary>
        private StrSYRELINField codVincul = new StrSYRELINField("CAT", "(15)");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("CAT");
        private StrSYRELINField hora = new StrSYRELINField("CAT", "(5)");
        private DateTimeSYRELINField ultDiaTrab = new DateTimeSYRELINField("CAT");
        private IntSYRELINField tipoAcid = new IntSYRELINField("CAT");
        private StrSYRELINField nrCat = new StrSYRELINField("CAT", "(20)");
        private CharSYRELINField comPolic = new CharSYRELINField("CAT");
        private IntSYRELINField tipoCat = new IntSYRELINField("CAT");
        private CharSYRELINField iniciativa = new CharSYRELINField("CAT");
        private CharSYRELINField houvAfast = new CharSYRELINField("CAT");
        private StrSYRELINField horTrab = new StrSYRELINField("CAT", "(5)");
        private DateTimeSYRELINField dataObit = new DateTimeSYRELINField("CAT");
        private StrSYRELINField recESocAnt = new StrSYRELINField("CAT", "(30)");
        private StrSYRELINField agCausad = new StrSYRELINField("CAT", "(10)");
        private StrSYRELINField sitGerad = new StrSYRELINField("CAT", "(10)");
        private CharSYRELINField tipoLocal = new CharSYRELINField("CAT");
        private StrSYRELINField descDetLocal = new StrSYRELINField("CAT", "(80)");
        private StrSYRELINField lograCat = new StrSYRELINField("CAT", "(80)");
        private StrSYRELINField nrResCat = new StrSYRELINField("CAT", "(10)");
        private StrSYRELINField compLogrCat = new StrSYRELINField("CAT", "(40)");
        private StrSYRELINField bairroCat = new StrSYRELINField("CAT", "(40)");
        private IntSYRELINField chavMunCat = new IntSYRELINField("CAT");
        private StrSYRELINField cep = new StrSYRELINField("CAT", "(8)");
        private StrSYRELINField codParAting = new StrSYRELINField("CAT", "(10)");
        private CharSYRELINField ladoAting = new CharSYRELINField("CAT");
        private DateTimeSYRELINField dataAtest = new DateTimeSYRELINField("CAT");
        private StrSYRELINField horaAtest = new StrSYRELINField("CAT", "(5)");
        private IntSYRELINField qtdDiaAtest = new IntSYRELINField("CAT");
        private StrSYRELINField natLesaoAtest = new StrSYRELINField("CAT", "(10)");
        private StrSYRELINField descDetLesAtest = new StrSYRELINField("CAT", "(80)");
        private StrSYRELINField diagLesaoAtest = new StrSYRELINField("CAT", "(40)");
        private StrSYRELINField cidAtest = new StrSYRELINField("CAT", "(10)");
        private StrSYRELINField medicAtest = new StrSYRELINField("CAT", "(80)");
        private StrSYRELINField dctoMedAtest = new StrSYRELINField("CAT", "(20)");
        private CharSYRELINField tipoDctMedAtest = new CharSYRELINField("CAT");
        private StrSYRELINField ufDctMedAtest = new StrSYRELINField("CAT", "(2)");
        private StrSYRELINField observacao = new StrSYRELINField("CAT", "(500)");        

        /// <summary>
        /// Set only by the ServiVincul constructor, after inicClasse has run; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private ServiVincul FSv = null;

        private StrSYRELINField idEnvio = new StrSYRELINField("CAT", "(15)");
        private StrSYRELINField recESocial = new StrSYRELINField("CAT", "(30)");

        /// <summary>
        /// This is the one field built with table SERVIDOR rather than CAT; its column,
        /// CODIG_SERVI, is the SV.CODIG_SERVI that the join adds to the select.
        /// </summary>
        private IntSYRELINField chavServ = new IntSYRELINField("SERVIDOR");

        public Cat() { inicClasse(); }

        public Cat(ServiVincul sv)
        {
            inicClasse();
            FSv = sv;
        }



		/// <summary>
		/// Binds each field object to its column and flags the key, then stores all 41 fields in
		/// Campos.
		/// </summary>
		private void atualCampos()
		{
            chave.NomField = "CODIG_CAT";
            // Only chave is flagged as primary key, so among these fields CODIG_CAT alone
            // identifies a row.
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
            // IDENT_ENVIO and RECIB_ESOCI are also the column names CatAgentNociv uses for its own
            // send id and receipt fields.
            idEnvio.NomField = "IDENT_ENVIO";
            recESocial.NomField = "RECIB_ESOCI";
            chavServ.NomField = "CODIG_SERVI";

            // A new column needs all three steps: declare its field, assign its NomField above,
            // and add it to this array.
            SYRELINField[] c = { 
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

        public override void Consultar(string wherAux)
        {

        }        

    }
}
