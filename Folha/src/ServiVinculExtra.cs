/*
 * Maps the 40 columns of one service-link record: bank data, SIOPE classification, eSocial
 * identifiers, data about the assigning body, inactivity, another link, and internship data. Every
 * field object is tagged with "SERVI_VINCU_EX" and gets its column name in atualCampos, which the
 * constructor calls after attaching the shared database executor. Campos then gives the base class
 * the whole field list, keyed by the CODIG_VINEX column. Each property hands out the field object
 * itself, so callers read and write values through that object.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Descrição resumida de ServiVinculExtra
	/// </summary>
	public class ServiVinculExtra : SYRELINClassBD
	{
		/// <summary>
		/// Código do vínculo
		/// </summary>
		private StrSYRELINField codVincul = new StrSYRELINField("SERVI_VINCU_EX", "(15)");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private StrSYRELINField banco = new StrSYRELINField("SERVI_VINCU_EX", "(3)");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private StrSYRELINField agencia = new StrSYRELINField("SERVI_VINCU_EX", "(6)");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private StrSYRELINField conta = new StrSYRELINField("SERVI_VINCU_EX", "(13)");		
		/// <summary>
		/// Tipo de Conta(Corrente - Cheque, ou Poupança)
		/// </summary>
		private CharSYRELINField tipConta = new CharSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private IntSYRELINField tabProgr = new IntSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// Margem de rendimento líquido deste vínculo em relação a todos os outros.
		/// </summary>
		private DoubSYRELINField margLiq = new DoubSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// Indica se o servidor tem vínculo com a Casa Civil e deve ser informado neste movimento.
		/// </summary>
		private CharSYRELINField teveCS = new CharSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// Horas do Concurso
		/// </summary>
		private DoubSYRELINField horaConcur = new DoubSYRELINField("SERVI_VINCU_EX");
		/// <summary>
		/// Recibo no ESocial - Retorno do Evento de Admissão
		/// </summary>
		private StrSYRELINField codRecEsocial = new StrSYRELINField("SERVI_VINCU_EX", "(30)");
		/// <summary>
		/// Maps to column MATRI_BANPA in atualCampos and holds up to 15 characters, the same size
		/// as the codVincul key.
		/// </summary>
		private StrSYRELINField codVinculBanp = new StrSYRELINField("SERVI_VINCU_EX", "(15)");		
		/// <summary>
		/// Integer column SEGME_SIOPE.
		/// </summary>
		private IntSYRELINField segSiope = new IntSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// The seven qualSiope fields are single characters, each mapped to its own column,
		/// QUAL1_SIOPE through QUAL7_SIOPE, in that order.
		/// </summary>
		private CharSYRELINField qualSiope1 = new CharSYRELINField("SERVI_VINCU_EX");		
		private CharSYRELINField qualSiope2 = new CharSYRELINField("SERVI_VINCU_EX");		
		private CharSYRELINField qualSiope3 = new CharSYRELINField("SERVI_VINCU_EX");		
		private CharSYRELINField qualSiope4 = new CharSYRELINField("SERVI_VINCU_EX");		
		private CharSYRELINField qualSiope5 = new CharSYRELINField("SERVI_VINCU_EX");		
		private CharSYRELINField qualSiope6 = new CharSYRELINField("SERVI_VINCU_EX");		
		private CharSYRELINField qualSiope7 = new CharSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// This field and the four after it map to the columns ending in _SESSA: CNPJ, type,
		/// admission date, registration (up to 20 characters) and social-security type.
		/// </summary>
		private StrSYRELINField cnpjCedente = new StrSYRELINField("SERVI_VINCU_EX", "(15)");		
		private CharSYRELINField tipoSessEsoial = new CharSYRELINField("SERVI_VINCU_EX");		
		private DateTimeSYRELINField admisCed = new DateTimeSYRELINField("SERVI_VINCU_EX");		
		private StrSYRELINField matricCed = new StrSYRELINField("SERVI_VINCU_EX", "(20)");		
		private CharSYRELINField tipPrevCed = new CharSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// Together with dtInativ, maps to the TPBEN_INATI and DATA_INATI columns; the benefit type
		/// holds up to 4 characters.
		/// </summary>
		private StrSYRELINField tipBenef = new StrSYRELINField("SERVI_VINCU_EX", "(4)");		
		private DateTimeSYRELINField dtInativ = new DateTimeSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// These three map to the _OUTVC columns: a CNPJ of up to 15 characters, a category of up
		/// to 3 and a numeric base held as a double.
		/// </summary>
		private StrSYRELINField cnpjOutVinc = new StrSYRELINField("SERVI_VINCU_EX", "(15)");		
		private StrSYRELINField categOutVinc = new StrSYRELINField("SERVI_VINCU_EX", "(3)");		
		private DoubSYRELINField baseOutVinc = new DoubSYRELINField("SERVI_VINCU_EX");		
		/// <summary>
		/// Single-character column REMUN_CONCU.
		/// </summary>
		private CharSYRELINField opcRemConc = new CharSYRELINField("SERVI_VINCU_EX");		
		private StrSYRELINField cnpjAposent = new StrSYRELINField("SERVI_VINCU_EX", "(15)");		
		/// <summary>
		/// Maps to MATRI_ESOCI and, like codVincul and codVinculBanp, holds up to 15 characters.
		/// </summary>
		private StrSYRELINField codVinculESoc = new StrSYRELINField("SERVI_VINCU_EX", "(15)");		
		/// <summary>
		/// Together with catProfSiope, maps to TPCAT_SIOPE (one character) and CATPRO_SIOPE
		/// (integer).
		/// </summary>
		private CharSYRELINField tipoCatSiope = new CharSYRELINField("SERVI_VINCU_EX");		
		private IntSYRELINField catProfSiope = new IntSYRELINField("SERVI_VINCU_EX");

        /// <summary>
        /// The six estag fields map to the ESTAG_ columns. Two are single characters; the rest are
        /// strings of 60, 30, 11 and 50 characters. estagAtuac maps to ESTAG_AREA, not to a name
        /// built from "ATUAC".
        /// </summary>
        private CharSYRELINField estagObrig = new CharSYRELINField("SERVI_VINCU_EX");
        private CharSYRELINField estagNivel = new CharSYRELINField("SERVI_VINCU_EX");
        private StrSYRELINField estagAtuac = new StrSYRELINField("SERVI_VINCU_EX", "(60)");
        private StrSYRELINField estagSegur = new StrSYRELINField("SERVI_VINCU_EX", "(30)");
        private StrSYRELINField estagSuperv = new StrSYRELINField("SERVI_VINCU_EX", "(11)");
        private StrSYRELINField estagLocTrab = new StrSYRELINField("SERVI_VINCU_EX", "(50)");

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public ServiVinculExtra()
		{
			// Connects this instance to the shared connection in infoBD. Conn is passed by
			// reference, so ExecBanco works on the infoBD.Conn variable itself rather than on a
			// copy of it.
			ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
			// Short alias for this table, in the same style as the SS alias that SetorSecret's SQL
			// uses for its own table.
			StrApelid = "SVEX";
			// Runs after ExecBco is set. The field objects already exist here, because field
			// initializers run before the constructor body.
			atualCampos();
		}

		/// <summary>
		/// Atualiza campos com os dados da ServiVinculExtra
		/// </summary>
		private void atualCampos()
		{
			// codVincul is the only field marked as primary key, so a record is identified by
			// CODIG_VINEX alone.
			codVincul.NomField = "CODIG_VINEX";
			codVincul.isChavPrim = true;
			banco.NomField = "BANCO_SERVI";
			// Only banco, agencia, conta, tabProgr, tipConta and horaConcur receive an ApelidField
			// label. The other fields keep whatever label their field class gives them by default.
			banco.ApelidField = "Banco";
			agencia.NomField = "AGENC_SERVI";
			agencia.ApelidField = "Agência";
			conta.NomField = "CONTA_SERVI";
			conta.ApelidField = "Conta";
			tabProgr.NomField = "TABEL_PROGR";
			tabProgr.ApelidField = "T. Progressiva";
			tipConta.NomField = "TPCTA_SERVI";
			tipConta.ApelidField = "Tipo de Conta";
			margLiq.NomField = "MARGE_SERVI";
			teveCS.NomField = "TEVCS_SERVI";
			horaConcur.NomField = "HORA_CONCUR";
			horaConcur.ApelidField = "Hora de concurso";
			codRecEsocial.NomField = "RECIB_ESOCI";
			codVinculBanp.NomField = "MATRI_BANPA";
			segSiope.NomField = "SEGME_SIOPE";
			qualSiope1.NomField = "QUAL1_SIOPE";
			qualSiope2.NomField = "QUAL2_SIOPE";
			qualSiope3.NomField = "QUAL3_SIOPE";
			qualSiope4.NomField = "QUAL4_SIOPE";
			qualSiope5.NomField = "QUAL5_SIOPE";
			qualSiope6.NomField = "QUAL6_SIOPE";
			qualSiope7.NomField = "QUAL7_SIOPE";
			cnpjCedente.NomField = "CNPJ_SESSA";
			tipoSessEsoial.NomField = "TIPO_SESSA";
			admisCed.NomField = "DTADM_SESSA";
			matricCed.NomField = "MATRIC_SESSA";
			tipPrevCed.NomField = "TPPRE_SESSA";
			tipBenef.NomField = "TPBEN_INATI";
			dtInativ.NomField = "DATA_INATI";
			cnpjOutVinc.NomField = "CNPJ_OUTVC";
			categOutVinc.NomField = "CATER_OUTVC";
			baseOutVinc.NomField = "BASE_OUTVC";
			opcRemConc.NomField = "REMUN_CONCU";
			cnpjAposent.NomField = "CNPJ_APOSE";
			codVinculESoc.NomField = "MATRI_ESOCI";
			tipoCatSiope.NomField = "TPCAT_SIOPE";
			catProfSiope.NomField = "CATPRO_SIOPE";
			
			// The internship fields get only column names. None of them is marked as a key or
			// given a label.
			estagObrig.NomField = "ESTAG_OBRIG";
			estagNivel.NomField = "ESTAG_NIVEL";
			estagAtuac.NomField = "ESTAG_AREA";
			estagSegur.NomField = "ESTAG_SEGUR";
			estagSuperv.NomField = "ESTAG_SUPER";
			estagLocTrab.NomField = "ESTAG_LOCAL";

            // Campos holds each of the 40 declared fields exactly once, in declaration order. A
            // field left out of this array would have a column name, but it would not be part of
            // the list the base class receives.
            Campos = new SYRELINField[] {    codVincul, 
										banco, 
										agencia, 
										conta, 
										tipConta, 
										tabProgr, 
										margLiq, 
										teveCS, 
										horaConcur, 
										codRecEsocial, 
										codVinculBanp, 
										segSiope, 
										qualSiope1, 
										qualSiope2, 
										qualSiope3, 
										qualSiope4, 
										qualSiope5, 
										qualSiope6, 
										qualSiope7, 
										cnpjCedente, 
										tipoSessEsoial, 
										admisCed, 
										matricCed, 
										tipPrevCed, 
										tipBenef,									 
										dtInativ, 
										cnpjOutVinc, 
										categOutVinc, 
										baseOutVinc, 
										opcRemConc, 
										cnpjAposent, 
										codVinculESoc, 
										tipoCatSiope, 
										catProfSiope,
                                        estagObrig,
                                        estagNivel,
                                        estagAtuac,
                                        estagSegur,
                                        estagSuperv,
                                        estagLocTrab,
                                        };

        }

        /// <summary>
        /// Código do vínculo
        /// </summary>
        public StrSYRELINField CodVincul
		{
			// Returns the registered field object itself, so setting its value here changes the
			// object that Campos also holds.
			get { return codVincul; }
			// The setter swaps the field object, but Campos still holds the object registered in
			// atualCampos. A replacement is not seen through Campos, and does not carry the column
			// name, unless atualCampos runs again. The same holds for every setter below.
			set { codVincul = value; }
		}
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public StrSYRELINField Banco
		{
			// Bank code of up to 3 characters; it is stored with agencia (6) and conta (13) in the
			// BANCO_, AGENC_ and CONTA_SERVI columns.
			get { return banco; }
			set { banco = value; }
		}		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public StrSYRELINField Agencia
		{
			get { return agencia; }
			set { agencia = value; }
		}		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public StrSYRELINField Conta
		{
			get { return conta; }
			set { conta = value; }
		}		
		/// <summary>
		/// Tipo de Conta(Corrente - Cheque, ou Poupança)
		/// </summary>
		public CharSYRELINField TipConta
		{
			// Single-character account type, labelled "Tipo de Conta".
			get { return tipConta; }
			set { tipConta = value; }
		}		
		/// <summary>
		/// Margem de rendimento líquido deste vínculo em relação a todos os outros.
		/// </summary>
		public DoubSYRELINField MargLiq
		{
			// Numeric value held as a double in column MARGE_SERVI.
			get { return margLiq; }
			set { margLiq = value; }
		}		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public IntSYRELINField TabProgr
		{
			// Integer in column TABEL_PROGR, labelled "T. Progressiva".
			get { return tabProgr; }
			set { tabProgr = value; }
		}		
		/// <summary>
		/// Indica se o servidor tem vínculo com a Casa Civil e deve ser informado neste movimento.
		/// </summary>
		public CharSYRELINField TeveCS
		{
			// Single character in column TEVCS_SERVI.
			get { return teveCS; }
			set { teveCS = value; }
		}		
		/// <summary>
		/// Horas do Concurso
		/// </summary>
		public DoubSYRELINField HoraConcur
		{
			// Held as a double, so fractional hours are kept.
			get { return horaConcur; }
			set { horaConcur = value; }
		}		
		/// <summary>
		/// Recibo no ESocial - Retorno do Evento de Admissão
		/// </summary>
		public StrSYRELINField CodRecEsocial
		{
			// eSocial receipt of up to 30 characters, in column RECIB_ESOCI.
			get { return codRecEsocial; }
			set { codRecEsocial = value; }
		}		
		/// <summary>
		/// Exposes the MATRI_BANPA field.
		/// </summary>
		public StrSYRELINField CodVinculBanp
		{
			get { return codVinculBanp; }
			set { codVinculBanp = value; }
		}		
		public IntSYRELINField SegSiope
		{
			get { return segSiope; }
			set { segSiope = value; }
		}		
		/// <summary>
		/// QualSiope1 to QualSiope7 expose the seven separate qualification fields one by one, each
		/// with its own getter and setter.
		/// </summary>
		public CharSYRELINField QualSiope1
		{
			get { return qualSiope1; }		
			set { qualSiope1 = value; }		
		}		
		public CharSYRELINField QualSiope2
		{
			get { return qualSiope2; }		
			set { qualSiope2 = value; }		
		}		
		public CharSYRELINField QualSiope3
		{
			get { return qualSiope3; }		
			set { qualSiope3 = value; }		
		}		
		public CharSYRELINField QualSiope4
		{
			get { return qualSiope4; }		
			set { qualSiope4 = value; }		
		}		
		public CharSYRELINField QualSiope5
		{
			get { return qualSiope5; }		
			set { qualSiope5 = value; }		
		}		
		public CharSYRELINField QualSiope6
		{
			get { return qualSiope6; }		
			set { qualSiope6 = value; }		
		}		
		public CharSYRELINField QualSiope7
		{
			get { return qualSiope7; }		
			set { qualSiope7 = value; }		
		}		
		/// <summary>
		/// CnpjCedente, TipoSessEsoial, AdmisCed, MatricCed and TipPrevCed expose the _SESSA group.
		/// </summary>
		public StrSYRELINField CnpjCedente
		{
			get { return cnpjCedente; }
			set { cnpjCedente = value; }
		}		
		public CharSYRELINField TipoSessEsoial
		{
			get { return tipoSessEsoial; }		
			set { tipoSessEsoial = value; }		
		}		
		public DateTimeSYRELINField AdmisCed
		{
			get { return admisCed; }
			set { admisCed = value; }
		}		
		public StrSYRELINField MatricCed
		{
			get { return matricCed; }
			set { matricCed = value; }
		}		
		public CharSYRELINField TipPrevCed
		{
			get { return tipPrevCed; }		
			set { tipPrevCed = value; }		
		}		
		/// <summary>
		/// Exposes the 4-character TPBEN_INATI field; DtInativ below exposes its date.
		/// </summary>
		public StrSYRELINField TipBenef
		{
			get { return tipBenef; }
			set { tipBenef = value; }
		}		
		public DateTimeSYRELINField DtInativ
		{
			get { return dtInativ; }
			set { dtInativ = value; }
		}		
		/// <summary>
		/// CnpjOutVinc, CategOutVinc and BaseOutVinc expose the _OUTVC group.
		/// </summary>
		public StrSYRELINField CnpjOutVinc
		{
			get { return cnpjOutVinc; }
			set { cnpjOutVinc = value; }
		}		
		public StrSYRELINField CategOutVinc
		{
			get { return categOutVinc; }
			set { categOutVinc = value; }
		}		
		public DoubSYRELINField BaseOutVinc
		{
			get { return baseOutVinc; }
			set { baseOutVinc = value; }
		}		
		public CharSYRELINField OpcRemConc
		{
			get { return opcRemConc; }		
			set { opcRemConc = value; }		
		}		
		public StrSYRELINField CnpjAposent
		{
			get { return cnpjAposent; }
			set { cnpjAposent = value; }
		}		
		/// <summary>
		/// Exposes MATRI_ESOCI, which is separate from the CODIG_VINEX key held in codVincul.
		/// </summary>
		public StrSYRELINField CodVinculESoc
		{
			get { return codVinculESoc; }
			set { codVinculESoc = value; }
		}		
		public CharSYRELINField TipoCatSiope
		{
			get { return tipoCatSiope; }
			set { tipoCatSiope = value; }
		}		
		/// <summary>
		/// Integer category field for SIOPE, in column CATPRO_SIOPE.
		/// </summary>
		public IntSYRELINField CatProfSiope
		{
			get { return catProfSiope; }
			set { catProfSiope = value; }
		}

        /// <summary>
        /// Função que faz a consulta dessa classe
        /// </summary>
        /// <param name="wherAux">Clausula where</param>
        public override void Consultar(string wherAux)
        {
            // Builds a Consulta over this instance, with all its registered fields, and runs it.
            // The reference is then dropped.
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }
    }
}
