/*
 * Maps a four-field record onto SYRELINClassBD field objects and gives each a column name plus a
 * display label through ApelidField. The key is marked with isChavPrim and PermZerar. Consultar
 * passes the instance to a Consulta and calls getConsulta. The properties expose the individual
 * field objects and let callers replace them.
 */
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.forms;
using Folha.classes;

namespace Folha
{
    public class UnidControl : SYRELINClassBD
    {
        IntSYRELINField chave = new IntSYRELINField("UNID_CONTROLE");
        StrSYRELINField nome = new StrSYRELINField("UNID_CONTROLE", "(60)");
        CharSYRELINField tpOrdemConfer = new CharSYRELINField("UNID_CONTROLE");
        CharSYRELINField tpOrdemFolha = new CharSYRELINField("UNID_CONTROLE");

        public UnidControl()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_CONTR";
            chave.isChavPrim = true;
            // PermZerar is set only on the key field in this class.
            chave.PermZerar = true;
            chave.ApelidField = "Código";
            nome.NomField = "DESCR_CONTR";
            nome.ApelidField = "Descrição";
            tpOrdemConfer.NomField = "ORDEM_CONFE";
            tpOrdemConfer.ApelidField = "Ordem de conferência";
            tpOrdemFolha.NomField = "ORDEM_FOLHA";
            tpOrdemFolha.ApelidField = "Ordem relatórios";

            // Campos keeps these exact objects, so a new object assigned through one of the
            // setters below does not change what Campos holds.
            SYRELINField[] campos = { chave, nome, tpOrdemConfer, tpOrdemFolha };
            Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
            // wherAux is not passed to Consulta; only this instance is.
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public CharSYRELINField TpOrdemConfer
        {
            get { return tpOrdemConfer; }
            set { tpOrdemConfer = value; }
        }

        public CharSYRELINField TpOrdemFolha
        {
            get { return tpOrdemFolha; }
            set { tpOrdemFolha = value; }
        }

    }
}
