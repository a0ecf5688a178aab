/*
 * Maps a two-field record onto SYRELINClassBD field objects: a key flagged with isChavPrim and a
 * description. Consultar works by handing the instance to a Consulta and calling getConsulta.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Windows.Forms;

namespace Folha
{
    public class TipoAvaliacao : SYRELINClassBD
    {
        IntSYRELINField chave = new IntSYRELINField("TIPO_AVALIACAO");
        StrSYRELINField nome = new StrSYRELINField("TIPO_AVALIACAO", "(40)");
        
        public TipoAvaliacao()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_TPAVA";
            chave.isChavPrim = true;
            nome.NomField = "DESCR_TPAVA";

            SYRELINField[] campos = { chave, nome };
            Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
            // The wherAux argument is not passed on; Consulta receives only this object.
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;

        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            // Assigning a new object here leaves Campos pointing at the one set up in atualCampos.
            set { chave = value; }
        }

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }
    } // Fim - Classe TipoAvaliacao

}
