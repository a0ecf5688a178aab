using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using folha = global::Folha.classes.utils;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Usado para guardar as informações do salário base da matrícula informada,
    /// do nível e progressão do servidor e da alíquota
    /// de IRRF do funcionário, tabela associada através do código do resumo da folha
    /// </summary>
    public class WebResumo : SYRELINClassBD
    {
        private Componentes.SYRELIN.Bases.IntSYRELINField chavResum = new IntSYRELINField("WEB_RESUMO");
        private Componentes.SYRELIN.Bases.DoubSYRELINField salBase = new DoubSYRELINField("WEB_RESUMO");
        private Componentes.SYRELIN.Bases.DoubSYRELINField aliqIRRF = new DoubSYRELINField("WEB_RESUMO");
        private Componentes.SYRELIN.Bases.StrSYRELINField nivProgres = new StrSYRELINField("WEB_RESUMO", "(20)");

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public WebResumo()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Atualiza o nome dos campos da classe e aplica no array dos campos do RPM
        /// </summary>
        private void atualCampos()
        {
            this.chavResum.NomField = "CODIG_RESUM";
            this.chavResum.isChavPrim = true;

            this.salBase.NomField = "SALAR_BASE";

            this.aliqIRRF.NomField = "ALIQU_IRRF";

            this.nivProgres.NomField = "NIVEL_PROGR";
            
            SYRELINField[] arr = { this.chavResum, this.salBase, this.aliqIRRF, this.nivProgres };
            this.Campos = arr;
        }

        /// <summary>
        /// Faz uma consulta através de um Where passado como parametro
        /// </summary>
        /// <param name="wherAux">string usada para filtrar a consulta</param>
        public override void Consultar(string wherAux)
        {
            Consulta oCon = new Consulta(this);
            oCon.getConsulta();
            oCon = null;
        }

        /// <summary>
        /// Atualiza as informações do salário e da alíquota do IRRF
        /// </summary>
        public static void attWebRes(string compet)
        {
            // verifica se as informações da matrícula no mês informado estão atualizadas, se não estiver atualiza
            folha.inicParada("Aguarde, atualizando o resumo WEB...");
            // Lists every resumo in the folhas of the given month; compet is reduced to its digits
            // to match MES_FOLHA.
            string sSql = "select RF.CODIG_RESUM, RF.CODIG_VINCU from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";
            string sWhr = "where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "'";
            sSql += sWhr;
            DataSet dtRF = infoBD.ObjConexao.getDataSet(sSql, ref infoBD.Conn);

            // trás todas as aliquotas do IRRF e o código da verba do IRRF para usar depois na comparação
            sSql = "select IT.CODIG_RESUM, IT.QUANT_EVENT from ITENS_RESUMO IT join TIPO_EVENTO TP " +
                   "on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F " +
                   "on RF.CODIG_FOLHA = F.CODIG_FOLHA " + sWhr + " and TP.EVVIN_TIPEV = '10'";
            // Only events whose vínculo type is '10' are loaded, and their quantity is read as the
            // IRRF rate for each resumo.
            DataSet dtRF_IT = infoBD.ObjConexao.getDataSet(sSql, ref infoBD.Conn);

            int iUsuar = infoBD.ObjConexao.UsuarLog;
            // The logged user is set to zero while the records are written and put back at the
            // end, so these inserts carry no user.
            infoBD.ObjConexao.UsuarLog = 0;
            WebResumo oWR;
            Cargo oCarg = new Cargo();
            ServiVincul oVinc = new ServiVincul();
            double dHornoc = 0;
            double dSalBas = 0;
            string sNivSer;
            // Resumos that already have a WEB_RESUMO row are skipped, so a run only fills in the
            // missing ones and never updates rows that exist.
            foreach(DataRow dtRw in dtRF.Tables[0].Rows)
            {
                folha.cancParada(dtRF.Tables[0].Rows.Count, false);
                oWR = new WebResumo();
                ((SYRELINField)oWR.chavResum).Value = dtRw["CODIG_RESUM"].ToString();
                // If the key is found, the record is already stored and nothing is recomputed.
                if (!oWR.setVlrObjChave())
                {
                    // se entrar aqui, é porque o resumo da matrícula do mês não está atualizado na tabela WEB_RESUMO
                    // neste caso vamos fazer o cálculo agora para atualizar

                    // pega o componente matrícula do resumo
                    oVinc = new ServiVincul();
                    ((SYRELINField)oVinc.CodVincul).Value = dtRw["CODIG_VINCU"].ToString();
                    oVinc.setVlrObjChave();

                    // calcula e extrai as informação que não é armazenada ou calculada    
                    dSalBas = oCarg.getSalBasMens(oVinc, comum.Funcoes.StrToDate("01/" + compet));  // base para Hornoc
                    // dHornoc is filled here but not stored in the record.
                    oCarg.getQtdProg(oVinc, compet, out dHornoc);
                    // The nível and progressão text is built only for this one CNPJ; every other
                    // company stores an empty string.
                    if (Empresa.Cnpj.Equals("22980999000115"))
                        sNivSer = oCarg.getNivServ(dtRw["CODIG_VINCU"].ToString()) + "/" + oCarg.ProgExib;
                    else
                        sNivSer = "";

                    // localiza a alíquota de IRRF
                    DataRow dtRwAliq = folha.getLinhaTBL(dtRF_IT.Tables[0], "CODIG_RESUM", dtRw["CODIG_RESUM"].ToString());
                    // A new WebResumo is built next, because the lookup above may have left values
                    // in the old one.
                    oVinc = null;

                    // monta os dados e os grava
                    oWR = new WebResumo();
                    ((SYRELINField)oWR.chavResum).Value = dtRw["CODIG_RESUM"].ToString();
                    ((SYRELINField)oWR.salBase).Value = dSalBas.ToString();
                    // A resumo with no IRRF event is saved with a rate of 0 and not left empty.
                    if (dtRwAliq != null)
                        ((SYRELINField)oWR.aliqIRRF).Value = dtRwAliq["QUANT_EVENT"].ToString();
                    else
                        ((SYRELINField)oWR.aliqIRRF).Value = "0";
                    ((SYRELINField)oWR.nivProgres).Value = sNivSer;
                    oWR.inserir();
                }
                oWR = null;
            }

            dtRF.Dispose();
            dtRF = null;
            // This restore is skipped if an exception is raised in the loop, and the logged user
            // would then stay at zero.
            infoBD.ObjConexao.UsuarLog = iUsuar;
            folha.finalParada();
        }

        /// <summary>
        /// Código do resumo da matrícula na folha de pagamento
        /// </summary>
        public Componentes.SYRELIN.Bases.IntSYRELINField ChavResum
        {
            get { return chavResum; }
            set { chavResum = value; }
        }

        /// <summary>
        /// Salário base da matrícula
        /// </summary>
        public Componentes.SYRELIN.Bases.DoubSYRELINField SalBase
        {
            get { return salBase; }
            set { salBase = value; }
        }

        /// <summary>
        /// Alíquota do IRRF que será informado no arquivo para geração das contigêncis
        /// </summary>
        public Componentes.SYRELIN.Bases.DoubSYRELINField AliqIRRF
        {
            get { return aliqIRRF; }
            set { aliqIRRF = value; }
        }

        /// <summary>
        /// Nível e progressão do servidor
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField NivProgres
        {
            get { return nivProgres; }
            set { nivProgres = value; }
        }
    }
}
