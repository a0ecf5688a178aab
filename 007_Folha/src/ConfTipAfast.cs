using Componentes.SYRELIN.Bases;

namespace Folha
{
	/// <summary>
	/// Per-type absence settings stored in TIPO_AFASTAM and keyed by CHAVE_AFAST.
	/// </summary>
	public class ConfTipAfast : RPMClassBD
	{
        private IntRPMField chave = new IntRPMField("TIPO_AFASTAM");
        private StrRPMField confTpBasCalc = new StrRPMField("TIPO_AFASTAM", "(2)");
        private StrRPMField confTpExib = new StrRPMField("TIPO_AFASTAM", "(2)");
        private StrRPMField evtFora = new StrRPMField("TIPO_AFASTAM", "(1000)");
        private StrRPMField evtVcFora = new StrRPMField("TIPO_AFASTAM", "(500)");
        private StrRPMField evtAjuCust = new StrRPMField("TIPO_AFASTAM", "(500)");
        private CharRPMField ignParcial = new CharRPMField("TIPO_AFASTAM");

        public ConfTipAfast()
        {
            // Unlike Cat and CatAgentNociv, neither SqlPadrao nor StrApelid is set here, and there
            // is no join.
            ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao, ref Folha.classes.infoBD.Conn);

            atualCampos();            

        }
		

		private void atualCampos()
		{
            chave.NomField = "CHAVE_AFAST";
            // CHAVE_AFAST is the only key column, so each absence type has one settings row.
            chave.isChavPrim = true;
            confTpBasCalc.NomField = "TIPO_BSCAL";
            confTpExib.NomField = "TIPO_EXIBE";
            evtFora.NomField = "EVENT_FORA";
            evtVcFora.NomField = "EVVIN_FORA";
            evtAjuCust.NomField = "EVVIN_AJCUS";
            ignParcial.NomField = "IGNOR_PARCI";
            
            // Every declared field is listed, so all seven columns are mapped.
            RPMField[] c = { 
                             chave, confTpBasCalc, confTpExib, evtFora, evtVcFora, 
                             evtAjuCust, ignParcial
                           };
            Campos = c;

        }

        /// <summary>
        /// Override with an empty body; it loads nothing.
        /// </summary>
        public override void Consultar(string wherAux)
        {

        }        

    }
}
