/*
 * Maps PENSAO_MORTE, which holds for one vínculo the instituidor's CPF, a one-character type and
 * the death date. The constructor builds an ExecBanco on the shared infoBD connection, and
 * atualCampos sets column names and the key before filling Campos. Consultar hands the object to a
 * Consulta.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class PensaoMorte : SYRELINClassBD
    {
        private StrSYRELINField codVincul = new StrSYRELINField("PENSAO_MORTE", "(15)");
        private StrSYRELINField cpfInst = new StrSYRELINField("PENSAO_MORTE", "(11)");
        private CharSYRELINField tipo = new CharSYRELINField("PENSAO_MORTE");
        private DateTimeSYRELINField dataObito = new DateTimeSYRELINField("PENSAO_MORTE");


        public PensaoMorte()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.codVincul.NomField = "CODIG_VINCU";
            // CODIG_VINCU alone is the key, so each vínculo has at most one death-pension row in
            // this mapping.
            this.codVincul.isChavPrim = true;

            // CPF_PENSA is 11 characters wide, room for a CPF written as digits only.
            this.cpfInst.NomField = "CPF_PENSA";

            // TIPO_PENSA is a single character with no size argument, unlike the string fields.
            this.tipo.NomField = "TIPO_PENSA";

            this.dataObito.NomField = "DATA_OBITO";

            SYRELINField[] c = { codVincul, cpfInst, tipo, dataObito };
            this.Campos = c;
        }

        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.getConsulta();
        }


        public StrSYRELINField CodVincul
        {
            get { return codVincul; }
            set { codVincul = value; }
        }

        public StrSYRELINField CpfInst
        {
            get { return cpfInst; }
            set { cpfInst = value; }
        }

        public CharSYRELINField Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        public DateTimeSYRELINField DataObito
        {
            get { return dataObito; }
            set { dataObito = value; }
        }


    }   // Fim da Classe

}   // Fim do Namespace
