/*
 * Holds process-wide database state and schema-update data as static members of a partial class.
 * Static connection fields and Conexao wrappers are shared by every caller and stay null until
 * code elsewhere assigns them. Two methods build arrays of InstSQLAtt entries. Each entry pairs an
 * integer Versao with one SQL statement, and both arrays list their entries in non-decreasing
 * Versao order. getAllClassBD returns a freshly built, ordered array of SYRELINClassBD instances,
 * so each call yields new objects.
 */
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.forms;
using System.Data;

namespace Folha.classes
{
    public partial class infoBD
    {
        /// <summary>
        /// These connections are shared by the whole process. As static fields they start null and
        /// nothing here opens or assigns them, so code reading them needs them set first.
        /// </summary>
        public static IDbConnection Conn;
        public static IDbConnection ConnDig;
        public static IDbConnection ConnFot;
        public static IDbConnection ConnLog;

        /// <summary>
        /// Backing fields for the properties below. The setters add no checks, so a null assignment
        /// is stored as is.
        /// </summary>
        private static Conexao.Banco banco;
        private static Conexao objConexao;
        private static Conexao objConeDig;
        private static Conexao objConeFot;
        
        public static Conexao.Banco Banco
        {
            get { return banco; }
            set { banco = value; }
        }
        public static Conexao ObjConexao
        {
            get { return objConexao; }
            set { objConexao = value; }
        }
        public static Conexao ObjConeDig
        {
            get { return objConeDig; }
            set { objConeDig = value; }
        }
        public static Conexao ObjConeFot
        {
            get { return objConeFot; }
            set { objConeFot = value; }
        }
        public static Conexao ObjConeLog;

        /// <summary>
        /// Static reference to the main form, shared process-wide and null until assigned
        /// elsewhere.
        /// </summary>
        public static frmPrincipal frmPrin;

        /// <summary>
        /// Returns a constant string literal, so changing the reported value means editing this
        /// literal.
        /// </summary>
        public static string getVersao()
        {
            return "5.2.4.2";
        }

        private static string getVersAss()
        {
            return "2.0.1.5";
        }

        //versao -> script para ser executadado caso o banco seja da versao anterior
        public static InstSQLAtt[] getInstAnter()
        {
            // The array size must equal the number of entries: five slots give indexes 0 to 4.
            // Another entry at index 5 would throw IndexOutOfRangeException, and a slot left
            // unassigned stays null. The first entry carries 3017 and the other four share 4604.
            InstSQLAtt[] aInst = new InstSQLAtt[5];
            aInst[0] = new InstSQLAtt { Versao = 3017, Sql = "DROP TABLE GPS" };
            aInst[1] = new InstSQLAtt { Versao = 4604, Sql = "DROP TABLE FECHA_FOLHA" };
            aInst[2] = new InstSQLAtt { Versao = 4604, Sql = "DROP TABLE REABRE_FOLHA" };
            aInst[3] = new InstSQLAtt { Versao = 4604, Sql = "DROP TABLE RESUMO_PGTFOLHA" };
            aInst[4] = new InstSQLAtt { Versao = 4604, Sql = "DROP TABLE RESUMO_PGTFOL" };
             
            return aInst;
        }

        private static bool FTaConsSeq1;

        private static bool FTaConsSeq2;
        
        //versao -> script para ser executadado caso seja primeira configuracao do banco
        public static InstSQLAtt[] getInstAtt(ExecBanco exBco)
        {
            // Sized for indexes 0 to 62. Adding a statement means raising this count and using the
            // next index, otherwise the assignment throws or a null slot is left in the returned
            // array.
            InstSQLAtt[] aInst = new InstSQLAtt[63];
            // Statements without a where clause, like this one, rewrite the column in every row
            // and overwrite values already present.
            aInst[0] = new InstSQLAtt { Versao = 1073, Sql = "update SERVIDOR set BLOQU_SERVI = '2'" };
            aInst[1] = new InstSQLAtt { Versao = 1094, Sql = "update CARGO set ATIVO_CARGO = '1'" };
            aInst[2] = new InstSQLAtt { Versao = 1107, Sql = "update USUARIO set ATIVO_USUAR = 'f6Dlp7ddM48='" };
            aInst[3] = new InstSQLAtt { Versao = 1115, Sql = "INSERT INTO BANCO (CODIG_BANCO, DESCR_BANCO) VALUES (37, 'BANPARA')" };
            aInst[4] = new InstSQLAtt { Versao = 1120, Sql = "update USUARIO set BLOQU_ALTER = 'ld7MD3E6ahY='" };
            aInst[5] = new InstSQLAtt { Versao = 1140, Sql = "update SECAO set SITUA_SECAO = '1'" };
            aInst[6] = new InstSQLAtt { Versao = 1140, Sql = "update SECRETARIA set SITUA_SECRE = '1'" };
            aInst[7] = new InstSQLAtt { Versao = 1191, Sql = "update SERVI_VINCU set AQUIS_SERVI = POSSE_SERVI" };
            aInst[8] = new InstSQLAtt { Versao = 3018, Sql = "update TIPO_EVENTO TP set TP.APLIC_IPMA = TP.APLIC_PREVI" };
            //provisionamentos
            aInst[9] = new InstSQLAtt { Versao = 3027, Sql = "update TIPO_EVENTO TP set TP.APLIC_IPMA = '1', TP.APLIC_IRRF = '1', TP.APLIC_PREVI = '1', TP.CALCU_DECIM = '1', TP.CALCU_FERIA = '1' where TP.TIPO_TIPEV = 'D' and TP.EVVIN_TIPEV <> 30" };
            // This pairs with the previous entry under the same Versao. That entry covers type 'D'
            // rows except EVVIN_TIPEV 30, and this one covers EVVIN_TIPEV 30 of any type. The two
            // row sets never overlap, so their order does not change the result.
            aInst[10] = new InstSQLAtt { Versao = 3027, Sql = "update TIPO_EVENTO TP set TP.APLIC_IPMA = '2', TP.APLIC_IRRF = '2', TP.APLIC_PREVI = '2', TP.CALCU_DECIM = '2', TP.CALCU_FERIA = '2' where TP.EVVIN_TIPEV = 30" };
            aInst[11] = new InstSQLAtt { Versao = 3032, Sql = "update FOLHA set COMPE_GFIP = MES_FOLHA" };
            aInst[12] = new InstSQLAtt { Versao = 3032, Sql = "update FOLHA set COMPL_FOLHA = '2'" };
            aInst[13] = new InstSQLAtt { Versao = 3042, Sql = "update EVEN_FIXO EF set EF.ADD_FERIA = '1', EF.ADD_RESCI = '1', EF.ADD_DECIM = '1' where EF.CODIG_EVENT in (select TP.CODIG_TIPEV from TIPO_EVENTO TP where TP.EVVIN_TIPEV = 6)" };
            // Only rows with a null FOLHA_VINCU change, each pointed at its own CODIG_FOLHA. Rows
            // already linked keep their value.
            aInst[14] = new InstSQLAtt { Versao = 3071, Sql = "update FOLHA set FOLHA_VINCU = CODIG_FOLHA where FOLHA_VINCU is null" };
            aInst[15] = new InstSQLAtt { Versao = 3091, Sql = "update SERVI_VINCU set DTBAS_TRIEN = POSSE_SERVI" };
            // RDB$RELATION_FIELDS is the Firebird system table of column definitions. Setting
            // RDB$NULL_FLAG to 1 marks EXERC_PORTA as NOT NULL, which a primary key over that
            // column requires, so this entry precedes the re-created key.
            aInst[16] = new InstSQLAtt { Versao = 3097, Sql = "update RDB$RELATION_FIELDS set RDB$NULL_FLAG = 1 where (RDB$FIELD_NAME = 'EXERC_PORTA') and (RDB$RELATION_NAME = 'PORTARIA');" };         
            // The constraint is dropped before the next entry adds one with the same name,
            // INTEG_62. Running the two in reverse order would clash on the name. The new key
            // spans CODIG_PORTA and EXERC_PORTA.
            aInst[17] = new InstSQLAtt { Versao = 3097, Sql = "ALTER TABLE PORTARIA DROP CONSTRAINT INTEG_62;" };
            aInst[18] = new InstSQLAtt { Versao = 3097, Sql = "alter table PORTARIA add constraint INTEG_62 primary key (CODIG_PORTA,EXERC_PORTA);" };
            aInst[19] = new InstSQLAtt { Versao = 3115, Sql = "update TIPO_EVENTO TP set TP.EXIBE_REFER = '1'" };
            aInst[20] = new InstSQLAtt { Versao = 3135, Sql = "update DEPENDENTE set DEPEN_IRRF = '1', DEPEN_SALFA = '1'" };
            aInst[21] = new InstSQLAtt { Versao = 3152, Sql = "update RECIBO set CATEG_SEFIP = '13'" };
            aInst[22] = new InstSQLAtt { Versao = 3224, Sql = "update FOLHA set VAZIA_FOLHA = '2'" };
            // The 3246 entries overlap. This one sets every type 'V' row outside the listed
            // values, which includes EVVIN_TIPEV 2 and 24, and the later entries for 2 and 24
            // overwrite those rows. For example, a 'V' row with EVVIN_TIPEV 2 ends with 3190117400
            // in both columns only if the entry for 2 runs after this one.
            aInst[23] = new InstSQLAtt { Versao = 3246, Sql = "update TIPO_EVENTO set ELEME_EFETI = '3190110100', ELEME_CONTR = '3190049001' where TIPO_TIPEV = 'V' and EVVIN_TIPEV not in (7, 12, 13, 15, 20)" };
            aInst[24] = new InstSQLAtt { Versao = 3246, Sql = "update TIPO_EVENTO set DEDUC_CONTA = '2'" };
            aInst[25] = new InstSQLAtt { Versao = 3246, Sql = "update TIPO_EVENTO set ELEME_EFETI = '3190164400', ELEME_CONTR = '3190049018' where EVVIN_TIPEV in (12, 13)" };
            aInst[26] = new InstSQLAtt { Versao = 3246, Sql = "update TIPO_EVENTO set ELEME_EFETI = '3190117400', ELEME_CONTR = '3190117400' where EVVIN_TIPEV = 2" };
            aInst[27] = new InstSQLAtt { Versao = 3246, Sql = "update TIPO_EVENTO set ELEME_EFETI = '3390397200', ELEME_CONTR = '3390397200' where EVVIN_TIPEV = 24" };
            aInst[28] = new InstSQLAtt { Versao = 3292, Sql = "update SERVI_VINCU set PROFE_CDSD = '1'" };
            aInst[29] = new InstSQLAtt { Versao = 3292, Sql = "update RESUMO_FOLHA set PROFE_CDSD = '1'" };
            // This entry and the next split rows by the same list. A row whose EVVIN_TIPEV is null
            // matches neither in nor not in under SQL three-valued logic, so it keeps its
            // MARGE_EVENT.
            aInst[30] = new InstSQLAtt { Versao = 3347, Sql = "update TIPO_EVENTO set MARGE_EVENT = '1' where EVVIN_TIPEV in (1, 2, 3, 4, 5, 20, 25, 38, 65)" };
            aInst[31] = new InstSQLAtt { Versao = 3347, Sql = "update TIPO_EVENTO set MARGE_EVENT = '2' where EVVIN_TIPEV not in (1, 2, 3, 4, 5, 20, 25, 38, 65)" };
            aInst[32] = new InstSQLAtt { Versao = 3351, Sql = "update PROGRESSAO set COMPO_PROGR = '1' where COMPO_PROGR is null" };
            aInst[33] = new InstSQLAtt { Versao = 3420, Sql = "update TIPO_EVENTO TP set TP.DEDUC_CONTA = '1' where TP.EVVIN_TIPEV in (7, 20, 30)" };            
            // Deletes every PLANOUO row, with no filter.
            aInst[34] = new InstSQLAtt { Versao = 3421, Sql = "delete from PLANOUO" };     
            aInst[35] = new InstSQLAtt { Versao = 3422, Sql = "update PLANOFOLHA PF set PF.TIPO_PLANO = '1' where PF.TIPO_PLANO is null" };
            //rpm
            aInst[36] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '001', ELEME_CONTR = '001' where EVVIN_TIPEV = 6" };
            // This entry and the neighbouring 3422 entries each target one distinct EVVIN_TIPEV
            // value. They touch disjoint rows, so their order among themselves does not matter.
            aInst[37] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '003', ELEME_CONTR = '002' where EVVIN_TIPEV = 10" };
            aInst[38] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '004', ELEME_CONTR = '005' where EVVIN_TIPEV = 8" };
            aInst[39] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '006', ELEME_CONTR = '007' where EVVIN_TIPEV = 9" };
            aInst[40] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '008', ELEME_CONTR = '008' where EVVIN_TIPEV = 32" };
            aInst[41] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '009', ELEME_CONTR = '009' where EVVIN_TIPEV = 28" };
            aInst[42] = new InstSQLAtt { Versao = 3422, Sql = "update TIPO_EVENTO set ELEME_EFETI = '010', ELEME_CONTR = '010' where EVVIN_TIPEV = 41" };
            // Gives EVVIN_TIPEV 12 and 13 the same pair of values that the 3246 entry above gives
            // other 'V' rows, replacing what the 3246 entry for 12 and 13 wrote.
            aInst[43] = new InstSQLAtt { Versao = 3423, Sql = "update TIPO_EVENTO set ELEME_EFETI = '3190110100', ELEME_CONTR = '3190049001' where EVVIN_TIPEV in (12, 13)" };
            //rpm 2.0
            aInst[44] = new InstSQLAtt { Versao = 3428, Sql = "update SECRETARIA set UOVIN_SECRE = CODIG_SECRE" };
            aInst[45] = new InstSQLAtt { Versao = 3460, Sql = "update DESLIGAMENTO set DESCR_DESLIG = 'RESCISAO SEM JUSTA CAUSA POR INICIATIVA DO EMPREGADOR OU EXONERACAO DE OFICIO' where CODIG_DESLIG = '11'" };
            aInst[46] = new InstSQLAtt { Versao = 3461, Sql = "update CONVENIADO set TIPO_CONVE = '1'" };
            aInst[47] = new InstSQLAtt { Versao = 3617, Sql = "INSERT INTO BANCO (CODIG_BANCO, DESCR_BANCO) VALUES (341, 'ITAU')" };
            // A correlated subquery: each RESUMO_FOLHA row takes NIVEL_SERVI from the SERVI_VINCU
            // row with the same CODIG_VINCU. With no match the column becomes null. More than one
            // match makes the statement fail, because the subquery must return a single row.
            aInst[48] = new InstSQLAtt { Versao = 3679, Sql = "update RESUMO_FOLHA RF set RF.NIVEL_SERVI = (select SV.NIVEL_SERVI from SERVI_VINCU SV where SV.CODIG_VINCU = RF.CODIG_VINCU)" };
            //Setor
            aInst[49] = new InstSQLAtt { Versao = 3829, Sql = "update SETOR ST set ST.MARGE_SETOR = '1' where CODIG_RPMST = '2'" };
            // Complements the previous entry on CODIG_RPMST. Rows where it is null satisfy neither
            // = nor <>, so they keep MARGE_SETOR.
            aInst[50] = new InstSQLAtt { Versao = 3829, Sql = "update SETOR ST set ST.MARGE_SETOR = '2' where CODIG_RPMST <> '2'" };
            aInst[51] = new InstSQLAtt { Versao = 4051, Sql = "update TIPO_EVENTO set ATIVO_TIPEV = '1' where ATIVO_TIPEV is null" };
            //ESOCIAL
            aInst[52] = new InstSQLAtt
            {
                Versao = 4458,
                Sql = "update SETOR set CLASS_ESOCI = '1' where CLASS_ESOCI is null"
            };
            // The text is built when the array is built. exBco formats the parsed literal into SQL
            // date text, which is wrapped in single quotes here, so the statement depends on the
            // ExecBanco passed in. The next entry builds its text the same way.
            aInst[53] = new InstSQLAtt
            {
                Versao = 4458,
                Sql = "update AFAST_MATERNIDADE set RECIB_ESOCI = 'ANTES_OBRIGACAO' where INICI_MATER < '" + exBco.getFormDatSQL(Funcoes.StrToDate("22/11/2021")) + "'"
            };
            aInst[54] = new InstSQLAtt
            {
                Versao = 4458,
                Sql = "update RESCISAO set RECIB_ESOCI = 'ANTES_OBRIGACAO' where DATA_RESCI < '" + exBco.getFormDatSQL(Funcoes.StrToDate("22/11/2021")) + "'"
            };
             aInst[55] = new InstSQLAtt
             {
                 Versao = 4524,
                 Sql = "update AFAST_MATERNIDADE set INICI_ATEST = INICI_MATER where INICI_ATEST is null"
             };
             // No where clause, so every SERVIDOR row gets the same NACIO_SERVI, replacing any
             // value already set.
             aInst[56] = new InstSQLAtt
             {
                 Versao = 4533,
                 Sql = "update SERVIDOR set NACIO_SERVI = '105'"
             };
             aInst[57] = new InstSQLAtt { Versao = 4592, Sql = "DROP TABLE RESUMO_PGTFOL" };
             // frmESocial.getCodExclusao() is called while the array is built, not when the
             // statement runs, and its result is spliced between single quotes into the SQL. Only
             // rows with a non-null RECIB_ESOCI change.
             aInst[58] = new InstSQLAtt { Versao = 4619, Sql = "update TIPO_EVENTO set IDENT_ENVIO = '" + frmESocial.getCodExclusao() + "' where RECIB_ESOCI is not null"};
             aInst[59] = new InstSQLAtt { Versao = 4626, Sql = "update TIPO_EVENTO set IDENT_ENVIO = '" + frmESocial.getCodRetif() + "' where EVVIN_TIPEV in (30, 79)"};
             // Updates TIPO_EVENT_ESOCI rows whose CODIG_EVENT belongs to a TIPO_EVENTO with
             // EVVIN_TIPEV 11, 94 or 918. It splices in the value of frmESocial.getCodRetif() in
             // the same way as the previous entry.
             aInst[60] = new InstSQLAtt { Versao = 5000, Sql = "update TIPO_EVENT_ESOCI TPE set TPE.IDENT_ENVIO = '" + frmESocial.getCodRetif() + "' where TPE.CODIG_EVENT in (select TP.CODIG_TIPEV from TIPO_EVENTO TP where TP.EVVIN_TIPEV in (11, 94, 918))" };          
             aInst[61] = new InstSQLAtt { Versao = 5081, Sql = "update CAT set AGCAU_CAT = SITGE_CAT" };
             aInst[62] = new InstSQLAtt { Versao = 5147, Sql = "update EVEN_FIXO set ADD_NORMA = '1'" };
            return aInst;
        }

        /// <summary>
        /// Every call constructs new instances, so callers never share these objects through this
        /// method. The array order is the order any caller iterating it sees, so new classes must
        /// respect the ordering note inside the list.
        /// </summary>
        public static SYRELINClassBD[] getAllClassBD()
        {
            // These two are created before the array and placed at their region positions. They
            // are typed as EventPadrao but stored as SYRELINClassBD elements.
            EventPadrao eventFix = new EventFixo();
            EventPadrao itemFol = new ItemFolha();             
            // The #region directives only fold code in the editor and add nothing to the array.
            // global::Folha.TipoAfastam starts the name lookup at the root namespace, because a
            // type named Folha is also reachable here, as new Folha() shows. ESocial is the one
            // entry constructed with an argument, here null.
            SYRELINClassBD[] clss =
            {
                new CposExtras(),
                new ModelPers(),
                new Mensagem(), 
                //Estrutura; Deve ficar antes Servidor
                new Secao(),
                new RPMSetor(),
                new Setor(),
                new RPMEvento(),
                new ContExtTpEvt(),
                new TipoEvento(),
                new Banco(),
                new Municipio(),
                new Especialidade(),
                new ModTrabalho(),
                new Progressao(),
                new ItemProgress(),
                new UnidControl(),
                new UnidGestor(),
                new Lotacao(),
                new Nacionalidade(),
                new NaturJurid(),
                new Instrucao(),
                new Raca(),
                new Vinculo(),
                new UnidOrcam(),
                new Cbo(),
                new RPMCargo(),
                new Cargo(),
                new Nivel(),
                new Servidor(), 
                new ServiVincul(),
                new Instituicao(),//PNBP
                new Folha(), 
                #region Eventos Fixos
                eventFix,
                #endregion
                #region Calculo Folha
                new FuncEspec(),
                new ResumoFolha(),
                itemFol,
                #endregion
                new Dependente(),
                new Desligamento(),
                new global::Folha.TipoAfastam(),
                new Afastamento(),
                new Ferias(),
                new TipoAvaliacao(),
                new Avaliacao(),
                new Configuracao(), //Configurações do Sistema
                new ConfExtras(),
                new ContasUG(),
                new Conveniado(),
                new Rescisao(),
                new EventPerson(),
                new Feriado(), 
                new Foto(),
                new Historico(),
                new Inss(),
                new Ipm(),
                new Irrf(),
                new Portaria(),
                new Recibo(),
                new Referencia(),
                new SalFamilia(),
                new Vale(),
                new Usuario(),
                new ConfConsul(),
                new AlterDivers(),
                new SalMinimo(),
                new Remessa(),
                new UsuarMenu(),
                new UsuarSecre(),
                new Atestado(),
                new UsuarOrder(),
                new Sequencial(),
                new Modelo(),
                new Atualiza(),
                new ConvenBB(),
                new Fornecedor(),
                #region WebColab
                new ResWC(), 
                #endregion
                new AverbFol(),
                new WebCard(),
                new CargoSalario(),
                new NivelSalario(),
                new LogWC(),
                new PerdaSalar(),
                new CartaCons(),
                new SetorSecret(),
                new SecRPMCargo(),
                new FechMES(),
                new Acerto(),
                new GPS(),
                new Fap(),
                new Rat(),
                new IncidFolha(),
                new EventConfig(),
                new EventClassif(),
                new Penalidade(),
                new FuncPenal(),
                new FuncModTrab(),
                new MovFuncao(),
                new ProjAtiv(),
                new PlanoFolha(),
                new PlanoUO(),
                new PlanoUG(),
                new Qualificacao(),
                new WebResumo(),
                new UsuarSetor(),
                new UsuarEvent(),
                new DadFixoCedC(),
                new Filtro(),
                new ItemFiltro(),
                new LogExtra(),
                new Mascara(),
                new UODiaria(),
                new ModelConfig(),
                new ServiVinculExtra(),
                new CargoNivel(),
                new Event_Dest(),
                new CargoUnControl(),
                new ConvenExcel(),
                new Cat(),
                new CatAgentNociv(),
                new Obs_Servidor(),
                new PensaoDep(),
                new EscSiope(),
                new PersLayout(),
                new CartaoWeb(),
                new Pens_Instituidor(),
                new ServiVincuSIAP(),
                new Event_RPMCg(),
                new ESocial(null),
                new ConfTipAfast(),
                new RemunerMes(),
                new Remun2Vinc(),
                new ReabreMesESocial(),
                new FechaMesESocial(),
                new ESocialEvtAvulso(),
                new ItemEsocAvul(),
                new MonSaudeTrab(),
                new ExameMonSa(),
                new TipoEventoInicEsoc(),
                new Reintegra(),
                new PensaoMorte()
            };
            // The returned length equals the number of initializer entries, so unlike the
            // instruction arrays there is no fixed size to update when adding a class.
            return clss;
        }
    }
}
