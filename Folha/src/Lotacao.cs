/*
 * Maps LOTACAO rows, whose columns are labelled as secretariat data: code, description, acronym,
 * secretary, ordinance and position name, under the alias LOT. Each field gets a label through
 * ApelidField in addition to its column name. Consultar forwards the caller's filter text to
 * Consulta before running the lookup.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class Lotacao : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("LOTACAO");

        private StrSYRELINField nome = new StrSYRELINField("LOTACAO", "(100)");

        private StrSYRELINField sigla=new StrSYRELINField("LOTACAO","(10)");

        private StrSYRELINField nomeSecret=new StrSYRELINField("LOTACAO","(60)");

        private StrSYRELINField portaria=new StrSYRELINField("LOTACAO","(60)");

        private StrSYRELINField nomeCargo=new StrSYRELINField("LOTACAO","(60)");

        public Lotacao()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // The alias LOT is assigned once, here, and nothing else in this class changes it.
            this.StrApelid = "LOT";
            this.atualCampos();
        }
        private void atualCampos()
        {
            this.chave.NomField = "CODIG_LOTAC";
            this.chave.isChavPrim = true;
            // ApelidField holds a label that is separate from NomField, so changing a label leaves
            // the column name untouched.
            this.chave.ApelidField = "Código da Secretaria";
            this.nome.NomField = "DESCR_LOTAC";
            this.nome.ApelidField = "Descrição da Secretaria";
            this.sigla.NomField = "SIGLA_LOTAC";
            this.sigla.ApelidField = "Sigla da secretaria";
            this.nomeSecret.NomField = "SECRE_LOTAC";
            this.nomeSecret.ApelidField = "Nome do Secretario";
            this.portaria.NomField = "PORTA_LOTAC";
            this.portaria.ApelidField = "Portaria";
            this.nomeCargo.NomField = "CARGO_LOTAC";
            this.nomeCargo.ApelidField = "Nome_Cargo";
            // RemActEspSalv is switched off only in this class; the other classes in this document
            // leave it at its default.
            this.RemActEspSalv = false;
            SYRELINField[] c = { this.chave, this.nome ,this.sigla,this.nomeSecret,this.portaria,this.nomeCargo};
            this.Campos = c;
            c = null;
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            // WherAux must be assigned before getConsulta runs, or the lookup runs without the
            // caller's filter.
            c.WherAux = wherAux;
            c.getConsulta();
            c = null;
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

        public StrSYRELINField Sigla
        {
            get { return sigla; }
            set { sigla = value; }
        }

        public StrSYRELINField NomeSecret
        {
            get { return nomeSecret; }
            set { nomeSecret = value; }
        }

        public StrSYRELINField Portaria
        {
            get { return portaria; }
            set { portaria = value; }
        }

        public StrSYRELINField NomeCargo
        {
            get { return nomeCargo; }
            set { nomeCargo = value; }
        }
    }
}
