using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
	/// <summary>
	/// Descrição resumida de ServiVincuSIAP
	/// </summary>
	public class ServiVincuSIAP : SYRELINClassBD
	{
		/// <summary>
		/// Código do vínculo
		/// </summary>
		private StrSYRELINField codVincul = new StrSYRELINField("SERVI_VINCU_SIAP", "(15)");		
		/// <summary>
		/// Utilizado quando o vínculo é invalidado por morte, exoneração a pedido ou demissão
		/// </summary>
		private StrSYRELINField motivContr = new StrSYRELINField("SERVI_VINCU_SIAP", "(2)");		
		/// <summary>
		/// Descrição adicional do contrato
		/// </summary>
		private StrSYRELINField descAdicContr = new StrSYRELINField("SERVI_VINCU_SIAP", "(60)");		
		/// <summary>
		/// Tipo do ato que instituiu o contrato
		/// </summary>
		private StrSYRELINField tipoAto = new StrSYRELINField("SERVI_VINCU_SIAP", "(2)");		
		/// <summary>
		/// Tipo do ato que instituiu o contrato
		/// </summary>
		private IntSYRELINField anoAto = new IntSYRELINField("SERVI_VINCU_SIAP");		
		/// <summary>
		/// Data do Ato de Designação/Nomeação/Contrato Temporário
		/// </summary>
		private DateTimeSYRELINField dataAto = new DateTimeSYRELINField("SERVI_VINCU_SIAP");		
		/// <summary>
		/// Data de publicação do ato no veículo de publicação oficial
		/// </summary>
		private DateTimeSYRELINField dataPublAto = new DateTimeSYRELINField("SERVI_VINCU_SIAP");		
		/// <summary>
		/// Veículo de publicação oficial do ato
		/// </summary>
		private StrSYRELINField veiPublAto = new StrSYRELINField("SERVI_VINCU_SIAP", "(2)");

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public ServiVincuSIAP()
		{
			ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
			// Alias "SVSI" identifies this table in qualified queries.
			StrApelid = "SVSI";
			atualCampos();
		}

		/// <summary>
		/// Atualiza campos com os dados da ServiVincuSIAP
		/// </summary>
		private void atualCampos()
		{
			// This table uses CODIG_VINCU as its key column, while ServiVinculExtra uses
			// CODIG_VINEX for the same bond code.
			codVincul.NomField = "CODIG_VINCU";
			codVincul.isChavPrim = true;
			// Code of up to 2 characters, filled only when the bond ends by death, resignation on
			// request or dismissal.
			motivContr.NomField = "MOTIV_CONTR";
			descAdicContr.NomField = "DESCR_ADICI_CONTR";
			tipoAto.NomField = "TIPO_ATO_CONTR";
			// The year of the act is stored as an integer apart from the date of the act.
			anoAto.NomField = "ANO_ATO";
			dataAto.NomField = "DATA_ATO";
			// The publication date can differ from the date of the act; each has its own column.
			dataPublAto.NomField = "DATA_PUBLI_ATO";
			veiPublAto.NomField = "VEICU_PUBLI_ATO";

            // The order here is the column order of the record; the key comes first.
            Campos = new SYRELINField[] {    codVincul, 
										motivContr, 
										descAdicContr, 
										tipoAto, 
										anoAto, 
										dataAto, 
										dataPublAto, 
										veiPublAto,
                                        };

        }

        /// <summary>
        /// Código do vínculo
        /// </summary>
        public StrSYRELINField CodVincul
		{
			get { return codVincul; }
			set { codVincul = value; }
		}
		/// <summary>
		/// Utilizado quando o vínculo é invalidado por morte, exoneração a pedido ou demissão
		/// </summary>
		public StrSYRELINField MotivContr
		{
			get { return motivContr; }
			set { motivContr = value; }
		}		
		/// <summary>
		/// Descrição adicional do contrato
		/// </summary>
		public StrSYRELINField DescAdicContr
		{
			get { return descAdicContr; }
			set { descAdicContr = value; }
		}		
		/// <summary>
		/// Tipo do ato que instituiu o contrato
		/// </summary>
		public StrSYRELINField TipoAto
		{
			get { return tipoAto; }
			set { tipoAto = value; }
		}		
		/// <summary>
		/// Tipo do ato que instituiu o contrato
		/// </summary>
		public IntSYRELINField AnoAto
		{
			get { return anoAto; }
			set { anoAto = value; }
		}		
		/// <summary>
		/// Data do Ato de Designação/Nomeação/Contrato Temporário
		/// </summary>
		public DateTimeSYRELINField DataAto
		{
			get { return dataAto; }
			set { dataAto = value; }
		}		
		/// <summary>
		/// Data de publicação do ato no veículo de publicação oficial
		/// </summary>
		public DateTimeSYRELINField DataPublAto
		{
			get { return dataPublAto; }
			set { dataPublAto = value; }
		}		
		/// <summary>
		/// Veículo de publicação oficial do ato
		/// </summary>
		public StrSYRELINField VeiPublAto
		{
			get { return veiPublAto; }
			set { veiPublAto = value; }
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
