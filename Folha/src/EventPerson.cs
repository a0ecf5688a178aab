/*
 * Maps EVENT_PERSON rows onto field objects for the SYRELINClassBD base, with event code and link
 * code together forming the key. The constructor first creates the executor on the shared infoBD
 * connection, then names the columns in atualCampos.
 */
using comum;
using Folha;
using Componentes.SYRELIN.Bases;
using Folha.classes;

using auxVB;

namespace Folha
{
    public class EventPerson: SYRELINClassBD
    {
        private IntSYRELINField chavEvto = new IntSYRELINField("EVENT_PERSON");
        private StrSYRELINField codVincul = new StrSYRELINField("EVENT_PERSON", "(15)");
        private StrSYRELINField formul = new StrSYRELINField("EVENT_PERSON", "(250)");


        public EventPerson()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// CODIG_EVENT and CODIG_VINCU are both flagged as primary key, so a row is identified by
        /// the pair; FORMU_SERVI is the only non-key column.
        /// </summary>
        private void atualCampos()
        {
            chavEvto.NomField = "CODIG_EVENT";
            chavEvto.isChavPrim = true;
            codVincul.NomField = "CODIG_VINCU"; codVincul.isChavPrim = true;
            formul.NomField = "FORMU_SERVI";
            SYRELINField[] _Campos = {chavEvto, codVincul, formul
                                 };
            Campos = _Campos;
        }

        /// <summary>
        /// The body is empty, so wherAux is ignored and no query runs.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        } //Consultar()

        #region Campos do banco

        /// <summary>
        /// Chave Primária.
        /// </summary>
        public IntSYRELINField ChavEvto
        {
            get { return chavEvto; }
            set { chavEvto = value; }
        }
        public StrSYRELINField CodVincul
        {
            get { return codVincul; }
            set { codVincul = value; }
        }
        public StrSYRELINField Formul
        {
            get { return formul; }
            set { formul = value; }
        }

        #endregion Campos do banco

    } //Class EventPerson
} //namespace Folha
