using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Descrição resumida de ServiVinculExtra
	/// </summary>
	public class ServiVinculExtra : RPMClassBD
	{
		/// <summary>
		/// Código do vínculo
		/// </summary>
		private StrRPMField codVincul = new StrRPMField("SERVI_VINCU_EX", "(15)");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private StrRPMField banco = new StrRPMField("SERVI_VINCU_EX", "(3)");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private StrRPMField agencia = new StrRPMField("SERVI_VINCU_EX", "(6)");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private StrRPMField conta = new StrRPMField("SERVI_VINCU_EX", "(13)");		
		/// <summary>
		/// Tipo de Conta(Corrente - Cheque, ou Poupança)
		/// </summary>
		private CharRPMField tipConta = new CharRPMField("SERVI_VINCU_EX");		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		private IntRPMField tabProgr = new IntRPMField("SERVI_VINCU_EX");		
		/// <summary>
		/// Margem de rendimento líquido deste vínculo em relação a todos os outros.
		/// </summary>
		private DoubRPMField margLiq = new DoubRPMField("SERVI_VINCU_EX");		
		/// <summary>
		/// Indica se o servidor tem vínculo com a Casa Civil e deve ser informado neste movimento.
		/// </summary>
		private CharRPMField teveCS = new CharRPMField("SERVI_VINCU_EX");		
		/// <summary>
		/// Horas do Concurso
		/// </summary>
		private DoubRPMField horaConcur = new DoubRPMField("SERVI_VINCU_EX");
		/// <summary>
		/// Recibo no ESocial - Retorno do Evento de Admissão
		/// </summary>
		private StrRPMField codRecEsocial = new StrRPMField("SERVI_VINCU_EX", "(30)");
		/// <summary>
		/// The remaining fields from here on carry no summary; the column each one maps to is set
		/// in atualCampos.
		/// </summary>
		private StrRPMField codVinculBanp = new StrRPMField("SERVI_VINCU_EX", "(15)");		
		private IntRPMField segSiope = new IntRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope1 = new CharRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope2 = new CharRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope3 = new CharRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope4 = new CharRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope5 = new CharRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope6 = new CharRPMField("SERVI_VINCU_EX");		
		private CharRPMField qualSiope7 = new CharRPMField("SERVI_VINCU_EX");		
		private StrRPMField cnpjCedente = new StrRPMField("SERVI_VINCU_EX", "(15)");		
		private CharRPMField tipoSessEsoial = new CharRPMField("SERVI_VINCU_EX");		
		private DateTimeRPMField admisCed = new DateTimeRPMField("SERVI_VINCU_EX");		
		private StrRPMField matricCed = new StrRPMField("SERVI_VINCU_EX", "(20)");		
		private CharRPMField tipPrevCed = new CharRPMField("SERVI_VINCU_EX");		
		private StrRPMField tipBenef = new StrRPMField("SERVI_VINCU_EX", "(4)");		
		private DateTimeRPMField dtInativ = new DateTimeRPMField("SERVI_VINCU_EX");		
		private StrRPMField cnpjOutVinc = new StrRPMField("SERVI_VINCU_EX", "(15)");		
		private StrRPMField categOutVinc = new StrRPMField("SERVI_VINCU_EX", "(3)");		
		private DoubRPMField baseOutVinc = new DoubRPMField("SERVI_VINCU_EX");		
		private CharRPMField opcRemConc = new CharRPMField("SERVI_VINCU_EX");		
		private StrRPMField cnpjAposent = new StrRPMField("SERVI_VINCU_EX", "(15)");		
		private StrRPMField codVinculESoc = new StrRPMField("SERVI_VINCU_EX", "(15)");		
		private CharRPMField tipoCatSiope = new CharRPMField("SERVI_VINCU_EX");		
		private IntRPMField catProfSiope = new IntRPMField("SERVI_VINCU_EX");

        /// <summary>
        /// The internship fields (estag*) are mapped to columns and listed in Campos, but they have
        /// no public property, so they are reached only through Campos.
        /// </summary>
        private CharRPMField estagObrig = new CharRPMField("SERVI_VINCU_EX");
        private CharRPMField estagNivel = new CharRPMField("SERVI_VINCU_EX");
        private StrRPMField estagAtuac = new StrRPMField("SERVI_VINCU_EX", "(60)");
        private StrRPMField estagSegur = new StrRPMField("SERVI_VINCU_EX", "(30)");
        private StrRPMField estagSuperv = new StrRPMField("SERVI_VINCU_EX", "(11)");
        private StrRPMField estagLocTrab = new StrRPMField("SERVI_VINCU_EX", "(50)");

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public ServiVinculExtra()
		{
			ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao, ref Folha.classes.infoBD.Conn);
			// Alias "SVEX" identifies this table when queries qualify its columns.
			StrApelid = "SVEX";
			atualCampos();
		}

		/// <summary>
		/// Atualiza campos com os dados da ServiVinculExtra
		/// </summary>
		private void atualCampos()
		{
			// codVincul is the only primary-key column, so each bond has at most one row of extra
			// data.
			codVincul.NomField = "CODIG_VINEX";
			codVincul.isChavPrim = true;
			banco.NomField = "BANCO_SERVI";
			// ApelidField gives the caption shown for the column; fields without one keep no
			// caption here.
			banco.ApelidField = "Banco";
			agencia.NomField = "AGENC_SERVI";
			agencia.ApelidField = "Agência";
			conta.NomField = "CONTA_SERVI";
			conta.ApelidField = "Conta";
			tabProgr.NomField = "TABEL_PROGR";
			tabProgr.ApelidField = "T. Progressiva";
			tipConta.NomField = "TPCTA_SERVI";
			tipConta.ApelidField = "Tipo de Conta";
			// The net-income margin maps to MARGE_SERVI and has no caption.
			margLiq.NomField = "MARGE_SERVI";
			teveCS.NomField = "TEVCS_SERVI";
			horaConcur.NomField = "HORA_CONCUR";
			horaConcur.ApelidField = "Hora de concurso";
			// Receipt returned by eSocial for the admission event, up to 30 characters.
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
			// The *_SESSA columns describe the transferring employer's data (CNPJ, type, admission
			// date, registration, social security type) for a transferred employee.
			cnpjCedente.NomField = "CNPJ_SESSA";
			tipoSessEsoial.NomField = "TIPO_SESSA";
			admisCed.NomField = "DTADM_SESSA";
			matricCed.NomField = "MATRIC_SESSA";
			tipPrevCed.NomField = "TPPRE_SESSA";
			tipBenef.NomField = "TPBEN_INATI";
			dtInativ.NomField = "DATA_INATI";
			// The *_OUTVC columns hold the CNPJ, category and contribution base of the employee's
			// bond elsewhere.
			cnpjOutVinc.NomField = "CNPJ_OUTVC";
			categOutVinc.NomField = "CATER_OUTVC";
			baseOutVinc.NomField = "BASE_OUTVC";
			opcRemConc.NomField = "REMUN_CONCU";
			cnpjAposent.NomField = "CNPJ_APOSE";
			codVinculESoc.NomField = "MATRI_ESOCI";
			tipoCatSiope.NomField = "TPCAT_SIOPE";
			catProfSiope.NomField = "CATPRO_SIOPE";
			
			estagObrig.NomField = "ESTAG_OBRIG";
			estagNivel.NomField = "ESTAG_NIVEL";
			estagAtuac.NomField = "ESTAG_AREA";
			estagSegur.NomField = "ESTAG_SEGUR";
			estagSuperv.NomField = "ESTAG_SUPER";
			estagLocTrab.NomField = "ESTAG_LOCAL";

            // Campos must list every mapped field; a field whose column is named above but which
            // is left out of this array is not part of the record's column list.
            Campos = new RPMField[] {    codVincul, 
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
        public StrRPMField CodVincul
		{
			get { return codVincul; }
			set { codVincul = value; }
		}
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public StrRPMField Banco
		{
			get { return banco; }
			set { banco = value; }
		}		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public StrRPMField Agencia
		{
			get { return agencia; }
			set { agencia = value; }
		}		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public StrRPMField Conta
		{
			get { return conta; }
			set { conta = value; }
		}		
		/// <summary>
		/// Tipo de Conta(Corrente - Cheque, ou Poupança)
		/// </summary>
		public CharRPMField TipConta
		{
			get { return tipConta; }
			set { tipConta = value; }
		}		
		/// <summary>
		/// Margem de rendimento líquido deste vínculo em relação a todos os outros.
		/// </summary>
		public DoubRPMField MargLiq
		{
			get { return margLiq; }
			set { margLiq = value; }
		}		
		/// <summary>
		/// Conta Bancária de Recebimento do Vínculo
		/// </summary>
		public IntRPMField TabProgr
		{
			get { return tabProgr; }
			set { tabProgr = value; }
		}		
		/// <summary>
		/// Indica se o servidor tem vínculo com a Casa Civil e deve ser informado neste movimento.
		/// </summary>
		public CharRPMField TeveCS
		{
			get { return teveCS; }
			set { teveCS = value; }
		}		
		/// <summary>
		/// Horas do Concurso
		/// </summary>
		public DoubRPMField HoraConcur
		{
			get { return horaConcur; }
			set { horaConcur = value; }
		}		
		/// <summary>
		/// Recibo no ESocial - Retorno do Evento de Admissão
		/// </summary>
		public StrRPMField CodRecEsocial
		{
			get { return codRecEsocial; }
			set { codRecEsocial = value; }
		}		
		public StrRPMField CodVinculBanp
		{
			get { return codVinculBanp; }
			set { codVinculBanp = value; }
		}		
		public IntRPMField SegSiope
		{
			get { return segSiope; }
			set { segSiope = value; }
		}		
		public CharRPMField QualSiope1
		{
			get { return qualSiope1; }		
			set { qualSiope1 = value; }		
		}		
		public CharRPMField QualSiope2
		{
			get { return qualSiope2; }		
			set { qualSiope2 = value; }		
		}		
		public CharRPMField QualSiope3
		{
			get { return qualSiope3; }		
			set { qualSiope3 = value; }		
		}		
		public CharRPMField QualSiope4
		{
			get { return qualSiope4; }		
			set { qualSiope4 = value; }		
		}		
		public CharRPMField QualSiope5
		{
			get { return qualSiope5; }		
			set { qualSiope5 = value; }		
		}		
		public CharRPMField QualSiope6
		{
			get { return qualSiope6; }		
			set { qualSiope6 = value; }		
		}		
		public CharRPMField QualSiope7
		{
			get { return qualSiope7; }		
			set { qualSiope7 = value; }		
		}		
		public StrRPMField CnpjCedente
		{
			get { return cnpjCedente; }
			set { cnpjCedente = value; }
		}		
		public CharRPMField TipoSessEsoial
		{
			get { return tipoSessEsoial; }		
			set { tipoSessEsoial = value; }		
		}		
		public DateTimeRPMField AdmisCed
		{
			get { return admisCed; }
			set { admisCed = value; }
		}		
		public StrRPMField MatricCed
		{
			get { return matricCed; }
			set { matricCed = value; }
		}		
		public CharRPMField TipPrevCed
		{
			get { return tipPrevCed; }		
			set { tipPrevCed = value; }		
		}		
		public StrRPMField TipBenef
		{
			get { return tipBenef; }
			set { tipBenef = value; }
		}		
		public DateTimeRPMField DtInativ
		{
			get { return dtInativ; }
			set { dtInativ = value; }
		}		
		public StrRPMField CnpjOutVinc
		{
			get { return cnpjOutVinc; }
			set { cnpjOutVinc = value; }
		}		
		public StrRPMField CategOutVinc
		{
			get { return categOutVinc; }
			set { categOutVinc = value; }
		}		
		public DoubRPMField BaseOutVinc
		{
			get { return baseOutVinc; }
			set { baseOutVinc = value; }
		}		
		public CharRPMField OpcRemConc
		{
			get { return opcRemConc; }		
			set { opcRemConc = value; }		
		}		
		public StrRPMField CnpjAposent
		{
			get { return cnpjAposent; }
			set { cnpjAposent = value; }
		}		
		public StrRPMField CodVinculESoc
		{
			get { return codVinculESoc; }
			set { codVinculESoc = value; }
		}		
		public CharRPMField TipoCatSiope
		{
			get { return tipoCatSiope; }
			set { tipoCatSiope = value; }
		}		
		public IntRPMField CatProfSiope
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
            // wherAux is ignored; Consulta receives only this instance.
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }
    }
}
