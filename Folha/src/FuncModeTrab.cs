/*
 * Two record classes on the SYRELINClassBD base. Each binds its executor to the shared connection
 * in classes.infoBD and names its columns in atualCampos before publishing them through Campos.
 * FuncModTrab maps FUNC_MODTRAB and FuncPenal maps FUNC_PENAL, each with a three-column key.
 * FuncPenal.addRemPenalAfast carries a penalty's block period into an Afastamento record by
 * inserting, updating or deleting it. Then, for a payroll key that is passed in or found for the
 * current month, it reapplies fixed events and adjusts the absence events of the linked
 * ServiVincul.
 */
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha
{
    public class FuncModTrab : Componentes.SYRELIN.Bases.SYRELINClassBD
    {
        public FuncModTrab()
            : base()
        {
            ExecBco = new Componentes.SYRELIN.Bases.ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            atualCampos();
        }

        private StrSYRELINField codVinc = new StrSYRELINField("FUNC_MODTRAB", "(15)");
        private IntSYRELINField modal = new IntSYRELINField("FUNC_MODTRAB");
        private DateTimeSYRELINField inicio = new DateTimeSYRELINField("FUNC_MODTRAB");
        private DateTimeSYRELINField final = new DateTimeSYRELINField("FUNC_MODTRAB");
        private StrSYRELINField ato = new StrSYRELINField("FUNC_MODTRAB", "(40)");
        private StrSYRELINField observ = new StrSYRELINField("FUNC_MODTRAB", "(200)");

        /// <summary>
        /// codVinc, modal and inicio form the composite key, so one CODIG_VINCU value can hold
        /// several modalities, and each pair can hold several start dates. The other columns are
        /// plain data with readable ApelidField labels, and codVinc gets no label here.
        /// </summary>
        private void atualCampos()
        {
            codVinc.NomField = "CODIG_VINCU";
            codVinc.isChavPrim = true;
            modal.NomField = "CODIG_MODAL";
            modal.isChavPrim = true;
            modal.ApelidField = "Codigo da Modalidade";
            inicio.NomField = "INICI_MODAL";
            inicio.isChavPrim = true;
            inicio.ApelidField = "Inicio";
            final.NomField = "FINAL_MODAL";
            final.ApelidField = "Final";
            ato.NomField = "ATO_MODAL";
            ato.ApelidField = "Ato";
            observ.NomField = "OBSER_MODAL";
            observ.ApelidField = "Observacao";
            SYRELINField[] c = { codVinc, modal, inicio, final, ato, observ };
            Campos = c;
            c = null;
        }
        public override void Consultar(string wherAux)
        {

        }
    }
    public class FuncPenal : Componentes.SYRELIN.Bases.SYRELINClassBD
    {
        public FuncPenal()
            : base()
        {
            ExecBco = new Componentes.SYRELIN.Bases.ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            atualCampos();
        }

        private StrSYRELINField codVinc = new StrSYRELINField("FUNC_PENAL", "(15)");
        private IntSYRELINField codPenal = new IntSYRELINField("FUNC_PENAL");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("FUNC_PENAL");
        private DateTimeSYRELINField bloqInici = new DateTimeSYRELINField("FUNC_PENAL");
        private DateTimeSYRELINField bloqFinal = new DateTimeSYRELINField("FUNC_PENAL");
        private StrSYRELINField causa = new StrSYRELINField("FUNC_PENAL", "(100)");
        private StrSYRELINField regist = new StrSYRELINField("FUNC_PENAL", "(40)");
        private StrSYRELINField ato = new StrSYRELINField("FUNC_PENAL", "(40)");
        private StrSYRELINField observ = new StrSYRELINField("FUNC_PENAL", "(200)");

        /// <summary>
        /// The key is codVinc, codPenal and data. BLOQU_INICI and BLOQU_FINAL are plain columns,
        /// and addRemPenalAfast reads them to build the absence record.
        /// </summary>
        private void atualCampos()
        {
            codVinc.NomField = "CODIG_VINCU";
            codVinc.isChavPrim = true;
            codPenal.NomField = "CODIG_PENAL";
            codPenal.isChavPrim = true;
            data.NomField = "DATA_PENAL";
            data.isChavPrim = true;
            bloqInici.NomField = "BLOQU_INICI";
            bloqFinal.NomField = "BLOQU_FINAL";
            causa.NomField = "CAUSA_PENAL";
            regist.NomField = "REGIS_PENAL";
            ato.NomField = "ATO_PENAL";
            observ.NomField = "OBSER_PENAL";
            SYRELINField[] c = { codVinc, codPenal, data, bloqInici, bloqFinal, causa, regist, ato, observ };
            Campos = c;
            c = null;
        }
        /// <summary>
        /// funcPen must have CodVinc and BloqInici set, because they locate the Afastamento.
        /// chavServ is used only when a new Afastamento is inserted, and ehExclusao selects
        /// deletion. A chavFol of 0 makes the method look up a payroll key itself, while any value
        /// above 0 is used directly.
        /// </summary>
        public static void addRemPenalAfast(FuncPenal funcPen, int chavServ, bool ehExclusao, int chavFol)
        {

            // The lookup uses CodVincul and the block start date as key values; setVlrObjChave is
            // evaluated before the ehExclusao test, so the lookup runs on every call.
            Afastamento afast = new Afastamento();
            afast.CodVincul.Value = funcPen.CodVinc.Value.ToString();
            afast.Inicio.Value = funcPen.BloqInici.Value.ToString();

            // servind stays null unless the insert branch loads it; the payroll step loads it on
            // demand when it is still null.
            ServiVincul servind = null;
            if (!afast.setVlrObjChave() && !ehExclusao)
            {
                servind = new ServiVincul();
                servind.CodVincul.Value = funcPen.CodVinc.Value.ToString();
                servind.setVlrObjChave();
                afast = new Afastamento();
                afast.ChavServ.Value = chavServ.ToString();
                afast.CodVincul.Value = funcPen.CodVinc.Value.ToString();

                afast.Inicio.Value = funcPen.BloqInici.Value.ToString();
                afast.Fim.Value = funcPen.BloqFinal.Value.ToString();
                afast.Observacao.Value = funcPen.Observ.Value.ToString();
                // Tipo gets the fixed code "80" only on insert; the update branch leaves the type
                // untouched.
                afast.Tipo.Value = "80";
                afast.Data.Value = funcPen.BloqInici.Value.ToString();
                // Only the month and year of the block start reach getRemAfast, as MM/yyyy text,
                // so every start day in the same month produces the same argument.
                afast.RemBase.Value = servind.getRemAfast(afast, comum.Funcoes.StrToDate(funcPen.BloqInici.Value.ToString()).ToString("MM/yyyy"));
                afast.inserir();
            }
            else if (ehExclusao)
                afast.excluir();
            else
            {
                // On an existing record only the start, end and observation are rewritten;
                // ChavServ, Tipo, Data and RemBase are not touched here.
                afast.Inicio.Value = funcPen.BloqInici.Value.ToString();
                afast.Fim.Value = funcPen.BloqFinal.Value.ToString();
                afast.Observacao.Value = funcPen.Observ.Value.ToString();
                afast.alterar();
            }
            // Without a payroll key, the date from Funcao.getData, read through afast's executor
            // and formatted MM/yyyy, is passed with CodVinc to getResFolNorm. A null key leaves
            // chavFol at 0, which skips the event step.
            if (chavFol == 0)
            {
                string procComp = Componentes.SYRELIN.Bases.Funcao.getData(afast.ExecBco).ToString("MM/yyyy");
                ResumoFolha resu = new ResumoFolha();
                resu = resu.getResFolNorm(procComp, funcPen.CodVinc.Value.ToString(), true);
                if (!Componentes.SYRELIN.Bases.Funcao.chavNula(resu))
                    chavFol = comum.Funcoes.StrToInt(resu.ChavFol.Value.ToString());
                resu = null;
            }
            // Fixed events are reapplied for the payroll's own month, taken from Folha.Data rather
            // than the block dates, and then the summary for this payroll and CodVinc goes to
            // frmServi.ajustEvtAfast.
            if (chavFol > 0)
            {
                // After the update or delete branch servind is still null, so it is loaded here by
                // CodVincul before events are built from it.
                if (Componentes.SYRELIN.Bases.Funcao.chavNula(servind))
                {
                    servind = new ServiVincul();
                    servind.CodVincul.Value = funcPen.CodVinc.Value.ToString();
                    servind.setVlrObjChave();
                }
                Folha fl = new Folha();
                fl.Chave.Value = chavFol.ToString();
                fl.setVlrObjChave();
                EventFixo evtAutoFixo = new EventFixo(servind, comum.Funcoes.StrToDate(fl.Data.Value.ToString()).ToString("MM/yyyy"));
                evtAutoFixo.AddRemFixos(false, true, false);
                evtAutoFixo = null;
                fl = null;
                ResumoFolha resum = new ResumoFolha();
                resum = resum.getResumo(chavFol, funcPen.CodVinc.Value.ToString());
                forms.frmServi.ajustEvtAfast(servind, resum);
                resum = null;
            }
            afast = null;
            servind = null;
        }
        public override void Consultar(string wherAux)
        {

        }
        public StrSYRELINField CodVinc
        {
            get
            {
                return this.codVinc;
            }
            set
            {
                this.codVinc = value;
            }
        }
        public IntSYRELINField CodPenal
        {
            get
            {
                return this.codPenal;
            }
            set
            {
                this.codPenal = value;
            }
        }
        public DateTimeSYRELINField Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
        public DateTimeSYRELINField BloqInici
        {
            get
            {
                return this.bloqInici;
            }
            set
            {
                this.bloqInici = value;
            }
        }
        public DateTimeSYRELINField BloqFinal
        {
            get
            {
                return this.bloqFinal;
            }
            set
            {
                this.bloqFinal = value;
            }
        }
        public StrSYRELINField Causa
        {
            get
            {
                return this.causa;
            }
            set
            {
                this.causa = value;
            }
        }
        public StrSYRELINField Regist
        {
            get
            {
                return this.regist;
            }
            set
            {
                this.regist = value;
            }
        }
        public StrSYRELINField Ato
        {
            get
            {
                return this.ato;
            }
            set
            {
                this.ato = value;
            }
        }
        public StrSYRELINField Observ
        {
            get
            {
                return this.observ;
            }
            set
            {
                this.observ = value;
            }
        }

    }
}
