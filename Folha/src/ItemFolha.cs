/*
 * Maps one event row of ITENS_RESUMO, read together with the CODIG_VINCU of its RESUMO_FOLHA row,
 * and opens the edit form for it. The constructor sets the join query and then calls atualCampos,
 * which replaces the inherited field objects and lists them in Campos. Cadastrar hands this object
 * and its values to frmItemFolha and reports whether the form changed anything.
 */
using System;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;


namespace Folha
{
    public class ItemFolha : EventPadrao
    {
        // Campos extras para facilitar a manipulação
        private IntSYRELINField chavResumo = new IntSYRELINField("ITENS_RESUMO");
        /// <summary>
        /// Mapped to INFOR_EVENT in atualCampos; like chavResumo, it is created once here and not
        /// replaced by atualCampos.
        /// </summary>
        private StrSYRELINField infCompl = new StrSYRELINField("ITENS_RESUMO", "(200)");

        public ItemFolha()
            : base()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // The alias IT must match StrApelid below, and the join brings CODIG_VINCU from
            // RESUMO_FOLHA so that Matricula is filled from the same row.
            SqlPadrao = "select IT.*, RF.CODIG_VINCU from ITENS_RESUMO IT " +
                        "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM";
            StrApelid = "IT";
            StrTitul = "Eventos na folha";

            atualCampos();
        }

        public override void atualCampos()
        {
            // Redefino os campos, nas próprias ordens, para poder alterar o comportamento deles

            // Campos evento
            Matricula = new StrSYRELINField("RESUMO_FOLHA", "(15)");
            CodEvent = new IntSYRELINField("ITENS_RESUMO");
            Qtde = new DoubSYRELINField("ITENS_RESUMO");
            Qtde.TamField = "(13, 4)";
            Tipo = new CharSYRELINField("ITENS_RESUMO");
            Tipo.NomField = "TIPO_EVENT";
            Valor = new DoubSYRELINField("ITENS_RESUMO");
            Valor.ApelidField = "Valor do evento";

            Matricula.NomField = "CODIG_VINCU";
            // CODIG_RESUM and CODIG_EVENT are both flagged as primary key, so an event row is
            // identified by the pair of summary code and event code.
            chavResumo.NomField = "CODIG_RESUM"; chavResumo.isChavPrim = true;
            CodEvent.NomField = "CODIG_EVENT"; CodEvent.isChavPrim = true;
            Qtde.NomField = "QUANT_EVENT";
            Valor.NomField = "VALOR_EVENT";
            InfCompl.NomField = "INFOR_EVENT";

            // Matricula, CodEvent, Qtde, Tipo and Valor are new objects on each call, while
            // chavResumo and infCompl keep their objects, so only those two keep their values when
            // atualCampos runs again.
            Campos = new SYRELINField[] { chavResumo, CodEvent, Matricula, Qtde, Valor, Tipo, InfCompl };
        }

        public override bool estaAtivo()
        {
            return true;
        }

        /// <summary>
        /// Mostra o form de cadastro do item da folha
        /// </summary>
        /// <returns></returns>
        public override bool Cadastrar()
        {
            frmItemFolha formCadastro = new frmItemFolha();

            formCadastro.Objeto = this;
            formCadastro.Vincul = Vincul;
            formCadastro.TblCEvtos = TblComEvt;
            formCadastro.CodResum = comum.Funcoes.StrToInt(ChavResumo.Value.ToString());

            int cod;
            // An event code that is empty or not a number leaves cod at 0, which opens the form
            // for insertion.
            Int32.TryParse(CodEvent.Value.ToString(), out cod);
            if (cod > 0)  // Já tem evento... Fica no abrir... Senão, fica no editar
            {
                formCadastro.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
                formCadastro.VlrAntEv = Math.Round(comum.Funcoes.StrToCurrDef(Valor.Value.ToString(), 0), 2);
            }
            else
                formCadastro.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir;

            formCadastro.ShowDialog();
            // ShowDialog blocks until the form closes; HouvAlter is read before Dispose releases
            // the form.
            bool ret = formCadastro.HouvAlter;

            formCadastro.Dispose();
            return ret;
        }

        public override void Consultar(string wherAux)
        {
        }

        #region Propriedades

        public IntSYRELINField ChavResumo
        {
            get { return chavResumo; }
            set { chavResumo = value; }
        }

        public StrSYRELINField InfCompl
        {
            get { return infCompl; }
            set { infCompl = value; }
        }

        #endregion
    }
}
