/*
 * Maps table EXAME_MONSA, keyed by CODIG_MONSA together with PROCE_EXAME, which holds each exam's
 * date, notes, order and result. The constructor runs inicClasse, which binds to the shared infoBD
 * connection, sets the alias EXMONSA and then names the fields.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class ExameMonSa : SYRELINClassBD
    {
        void inicClasse()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrApelid = "EXMONSA";
            atualCampos();
        }

        IntSYRELINField chaveMonSa = new IntSYRELINField("EXAME_MONSA");
        DateTimeSYRELINField dataExame = new DateTimeSYRELINField("EXAME_MONSA");
        StrSYRELINField procExame = new StrSYRELINField("EXAME_MONSA", "(5)");
        StrSYRELINField obsExame = new StrSYRELINField("EXAME_MONSA", "(200)");
        CharSYRELINField ordExame = new CharSYRELINField("EXAME_MONSA");
        CharSYRELINField resultExame = new CharSYRELINField("EXAME_MONSA");

        public ExameMonSa()
        {
            inicClasse();
        }

        private void atualCampos()
        {
            this.chaveMonSa.NomField = "CODIG_MONSA";
            this.chaveMonSa.isChavPrim = true;
            this.procExame.NomField = "PROCE_EXAME";
            this.procExame.isChavPrim = true;
            this.dataExame.NomField = "DATA_EXAME";
            this.obsExame.NomField = "OBSER_EXAME";
            this.ordExame.NomField = "ORDEM_EXAME";
            this.resultExame.NomField = "RESUL_EXAME";

            // Campos puts the two key fields first, so its order differs from the order in which
            // the fields are declared.
            Campos = new SYRELINField[] { this.chaveMonSa
                                        , this.procExame
                                        , this.dataExame
                                        , this.obsExame
                                        , this.ordExame
                                        , this.resultExame
            };
        }

        /// <summary>
        /// Consultar does nothing, so calling it on this class runs no query.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        }
    }
}
