/*
 * Maps a TIPO_AFASTAM row's settings to typed fields, keyed by CHAVE_AFAST. The constructor sets
 * the executor and then the column names. Unlike Cat and CatAgentNociv, it sets no default select
 * or alias here.
 */
using Componentes.SYRELIN.Bases;

namespace Folha
{
	public class ConfTipAfast : SYRELINClassBD
	{
        private IntSYRELINField chave = new IntSYRELINField("TIPO_AFASTAM");
        private StrSYRELINField confTpBasCalc = new StrSYRELINField("TIPO_AFASTAM", "(2)");
        private StrSYRELINField confTpExib = new StrSYRELINField("TIPO_AFASTAM", "(2)");
        private StrSYRELINField evtFora = new StrSYRELINField("TIPO_AFASTAM", "(1000)");
        private StrSYRELINField evtVcFora = new StrSYRELINField("TIPO_AFASTAM", "(500)");
        private StrSYRELINField evtAjuCust = new StrSYRELINField("TIPO_AFASTAM", "(500)");
        private CharSYRELINField ignParcial = new CharSYRELINField("TIPO_AFASTAM");

        public ConfTipAfast()
        {
            // Passes the shared Conn by ref, so the executor can assign a new connection into it.
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);

            atualCampos();            

        }
		

		private void atualCampos()
		{
            chave.NomField = "CHAVE_AFAST";
            chave.isChavPrim = true;
            confTpBasCalc.NomField = "TIPO_BSCAL";
            confTpExib.NomField = "TIPO_EXIBE";
            evtFora.NomField = "EVENT_FORA";
            evtVcFora.NomField = "EVVIN_FORA";
            evtAjuCust.NomField = "EVVIN_AJCUS";
            ignParcial.NomField = "IGNOR_PARCI";
            
            // All seven fields go into Campos; chave is the only one flagged as primary key.
            SYRELINField[] c = { 
                             chave, confTpBasCalc, confTpExib, evtFora, evtVcFora, 
                             evtAjuCust, ignParcial
                           };
            Campos = c;

        }

        public override void Consultar(string wherAux)
        {

        }        

    }
}
