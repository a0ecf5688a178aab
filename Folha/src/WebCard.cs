using System;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Usado para guardar as informações sobre débito, valor a pagar e observação,
    /// tabela associada através do código do vínculo
    /// </summary>
    public class WebCard : SYRELINClassBD
    {
        private Componentes.SYRELIN.Bases.StrSYRELINField codVincul = new StrSYRELINField("WEBCARD", "(15)");
        private Componentes.SYRELIN.Bases.DoubSYRELINField debito = new DoubSYRELINField("WEBCARD");
        private Componentes.SYRELIN.Bases.DoubSYRELINField pago = new DoubSYRELINField("WEBCARD");
        private Componentes.SYRELIN.Bases.StrSYRELINField observac = new StrSYRELINField("WEBCARD", "(50)");

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public WebCard()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Atualiza o nome dos campos da classe e aplica no array dos campos do RPM
        /// </summary>
        private void atualCampos()
        {
            this.codVincul.NomField = "CODIG_VINCU";
            // The vínculo code is the only key, so each vínculo has one debit row, which is
            // overwritten and not kept as history.
            this.codVincul.isChavPrim = true;

            this.debito.NomField = "VALOR_DEBIT";

            this.pago.NomField = "VALOR_PAGO";

            // The observation is limited to 50 characters.
            this.observac.NomField = "OBSER_WEBCA";
            
            SYRELINField[] arr = { this.codVincul, this.debito, this.pago, this.observac };
            this.Campos = arr;
        }

        /// <summary>
        /// Faz uma consulta através de um Where passado como parametro
        /// </summary>
        /// <param name="wherAux">string usada para filtrar a consulta</param>
        public override void Consultar(string wherAux)
        {
        }
        
        /// <summary>
        /// Averbação do mês informado; no momento não realiza nenhuma operação.
        /// </summary>
        /// <param name="mes">Mês de referência no formatdo MM/AAAA</param>
        /// <param name="cpf">CPF do funcionário</param>
        /// <param name="cnpjInsti">CNPJ da instituição</param>
        /// <param name="comMsg">Se exibirá as mensagens de erro ao usuário</param>
        /// <param name="quitar">Se a averbação será de quitação das parcelas em aberto</param>
        /// <param name="dtLimit">Data-limite das parcelas a serem quitadas</param>
        /// <returns>sempre verdadeiro</returns>
        static public bool setAverbMes(string mes, string cpf, string cnpjInsti, bool comMsg, bool quitar, DateTime dtLimit)
        {
            // This always returns true and reads none of its arguments, so callers cannot use the
            // result to detect a failed averbação.
            return true;
        }

        /// <summary>
        /// Código de Vínculo
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField CodVincul
        {
            get { return codVincul; }
            set { codVincul = value; }
        }

        /// <summary>
        /// Valor total de débitos em aberto
        /// </summary>
        public Componentes.SYRELIN.Bases.DoubSYRELINField Debito
        {
            get { return debito; }
            set { debito = value; }
        }

        /// <summary>
        /// Valor que será pago
        /// </summary>
        public Componentes.SYRELIN.Bases.DoubSYRELINField Pago
        {
            get { return pago; }
            set { pago = value; }
        }

        /// <summary>
        /// Observação com os dados financeiros
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField Observac
        {
            get { return observac; }
            set { observac = value; }
        }
    }
}
