/*
 * Reads and maintains the payroll-to-accounting integration data stored in a separate Firebird
 * database whose path comes from the PATH_INTEG_CONTAB setting. Each instance is bound to the
 * INTEG_RESUMO table through six fields, five of which form the key. The getClass* factories build
 * bare Integ_Resumo objects that describe the other INTEG_* tables and reuse this object's
 * ExecBco. So the connecting constructor must run first, and everything built from it shares one
 * connection. The getCons* methods fill a code/description list, let the user choose a row and
 * load that row into a factory object. A small variable table caches values between calls, for
 * example resolved elements.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha
{
    public class Integ_Resumo : SYRELINClassBD
    {
        /// <summary>
        /// Name/value table used by the setVlrVar, getVlrVar and remVlrVar wrappers; getElem_SetCta
        /// stores resolved elements here so repeated lookups skip the database.
        /// </summary>
        private RpmSimpTbl tblComVar = null;
        /// <summary>
        /// Connection opened by conecta and shared by reference with ExecBco and getDataSet, so
        /// closing it affects every object that got this ExecBco.
        /// </summary>
        private IDbConnection connInteg = null;
        /// <summary>
        /// Set only by a successful conecta; while it is non-null, conecta does no further work.
        /// </summary>
        private Conexao objCnxInteg = null;

        /// <summary>
        /// The key fields of INTEG_RESUMO are all created against that table, but they get no
        /// column names until atualCampos runs.
        /// </summary>
        IntSYRELINField chavFol   = new IntSYRELINField("INTEG_RESUMO");
        IntSYRELINField secretaria = new IntSYRELINField("INTEG_RESUMO");
        IntSYRELINField setor = new IntSYRELINField("INTEG_RESUMO");
        IntSYRELINField evento = new IntSYRELINField("INTEG_RESUMO");
        CharSYRELINField tipo = new CharSYRELINField("INTEG_RESUMO");
        DoubSYRELINField total = new DoubSYRELINField("INTEG_RESUMO");

        /// <summary>
        /// Gives each field its column name and sets the key. The key is made of CODIG_FOLHA,
        /// EMPRE_SERVI, SETOR_SERVI, CODIG_EVENT and TIPO_EVENT, so one resumo row holds one event
        /// total per folha, secretaria, setor and type. TOTAL_EVENT is the only non-key column.
        /// </summary>
        private void atualCampos()
        {
            chavFol.NomField = "CODIG_FOLHA";
            chavFol.isChavPrim = true;
            secretaria.NomField = "EMPRE_SERVI";
            secretaria.isChavPrim = true;
            setor.NomField = "SETOR_SERVI";
            setor.isChavPrim = true;
            evento.NomField = "CODIG_EVENT";
            evento.isChavPrim = true;
            tipo.NomField = "TIPO_EVENT";
            tipo.isChavPrim = true;
            total.NomField = "TOTAL_EVENT";

            // The order of this array is the order in which the fields are handed to the base
            // class.
            SYRELINField[] campos = { chavFol, secretaria, setor, evento, tipo, total };
            this.Campos = campos;
        }

        /// <summary>
        /// Closes and disposes the connection only when it is currently open; a closed or null
        /// connection is left as it is.
        /// </summary>
        public void FechaConexao()
        {
            if (connInteg != null)
                if (connInteg.State == ConnectionState.Open)
                {
                    connInteg.Close();
                    connInteg.Dispose();
                }
        }

        /// <summary>
        /// Builds the Firebird connection on the first call only. A later call returns true at once
        /// and does not check whether the connection is still open. The comMsg flag only controls
        /// whether a failure is shown to the user. The return value is the only signal of failure.
        /// </summary>
        private Boolean conecta(Boolean comMsg)
        {
            if (objCnxInteg == null)
            {
                Boolean foiOK = false;
                // The database path is read from the configuration found in the application's
                // startup folder, and it is empty when the key is absent. An empty path makes the
                // connection attempt fail inside the try.
                string PATH = utils.getVlrConfig(Application.StartupPath, "PATH_INTEG_CONTAB", "");

                try
                {
                    objCnxInteg = new Conexao(Conexao.Banco.Firebird,
                        "CONTA",
                        PATH,
                        "SYSDBA", // USER ID
                        "<FIREBIRD_PASSWORD>");

                    connInteg = objCnxInteg.getConexao();
                    connInteg.Open();
                    foiOK = true;
                }
                catch (Exception ex)
                {
                    // Clearing the object on failure makes the next call try again instead of
                    // returning true for a connection that never opened.
                    objCnxInteg = null;
                    if (comMsg) Funcao.msgErroSimpl("Erro ao tentar conectar/configurar à base INTCONTAB.GDB. Msg " + ex.Message);
                }
                return foiOK;
            }

            return true;
        }

        /// <summary>
        /// Creates an instance with no connection and no fields. The getClass* factories start from
        /// this and then supply ExecBco and Campos themselves.
        /// </summary>
        public Integ_Resumo() { }
        /// <summary>
        /// With EhInicio true, the constructor connects and shows a message on error. ExecBco is
        /// only created when the connection succeeds, but the fields are set either way, so a
        /// failed connection leaves an object with fields and no executor.
        /// </summary>
        public Integ_Resumo(Boolean EhInicio)
        {
            if (EhInicio)
            {
                if(conecta(true))
                    this.ExecBco = new ExecBanco(objCnxInteg, ref connInteg);
                atualCampos();
            }
        }

        /// <summary>
        /// The wherAux argument is ignored; the query screen is built from this object alone.
        /// </summary>
        override public void Consultar(string wherAux)
        { new classes.Consulta(this).getConsulta(); }

        /// <summary>
        /// These four wrappers pass tblComVar to ServiVincul, by reference where the table may be
        /// created or changed.
        /// </summary>
        public void setVlrVar(string nomVar, string vlrVar)
        { ServiVincul.setVlrVar(ref tblComVar, nomVar, vlrVar); }
        public string getVlrVar(string nomVar)
        { return ServiVincul.getVlrVar(tblComVar, nomVar); }
        public void iniciaTblVar()
        { ServiVincul.iniciaTblVar(ref tblComVar); }
        public void remVlrVar(string nomVar)
        { ServiVincul.remVlrVar(ref tblComVar, nomVar); }

        /// <summary>
        /// Describes INTEG_CTA, keyed by CODIG_CONTA, and returns it as a new object that shares
        /// this object's ExecBco. When criaTbl is true, the description is passed to
        /// infoBD.criTblAutom and then to infoBD.verCposAutom. All the other getClass* factories
        /// follow this same pattern.
        /// </summary>
        public SYRELINClassBD getClassCta( Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codCta = new IntSYRELINField("INTEG_CTA");
            codCta.NomField = "CODIG_CONTA";
            codCta.isChavPrim = true;

            StrSYRELINField descCta = new StrSYRELINField("INTEG_CTA","(60)");
            descCta.NomField = "DESCR_CONTA";

            CharSYRELINField tipCta = new CharSYRELINField("INTEG_CTA");
            tipCta.NomField = "TIPO_CONTA";

            DoubSYRELINField taxCta = new DoubSYRELINField("INTEG_CTA");
            taxCta.NomField = "TAXA_CONTA";
            // The size string is given to the field as written, which makes a numeric column with
            // four decimal places.
            taxCta.TamField = "(13, 4)";

            objTal.Campos = new SYRELINField[] { codCta, descCta, tipCta, taxCta };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }
            
            return objTal;
        }

        /// <summary>
        /// Describes INTEG_EVENTO. Its CONTA_EVENT column links an event to an account, and
        /// getTotalConta joins on it to add up resumo totals per account.
        /// </summary>
        public SYRELINClassBD getClassTipEvt(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codEvt = new IntSYRELINField("INTEG_EVENTO");
            codEvt.NomField = "CODIG_TIPEV";
            codEvt.isChavPrim = true;

            StrSYRELINField descEvt = new StrSYRELINField("INTEG_EVENTO", "(60)");
            descEvt.NomField = "DESCR_TIPEV";

            IntSYRELINField codEvinc = new IntSYRELINField("INTEG_EVENTO");
            codEvinc.NomField = "EVVIN_TIPEV";

            IntSYRELINField codCta = new IntSYRELINField("INTEG_EVENTO");
            codCta.NomField = "CONTA_EVENT";

            objTal.Campos = new SYRELINField[] { codEvt, descEvt, codEvinc, codCta };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_SETOR, a plain code and description table; getConsSetor lists it and
        /// getElem_SetCta takes its lowest code as the default setor.
        /// </summary>
        public SYRELINClassBD getClassSetor(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codSetor = new IntSYRELINField("INTEG_SETOR");
            codSetor.NomField = "CODIG_SETOR";
            codSetor.isChavPrim = true;

            StrSYRELINField descSetor = new StrSYRELINField("INTEG_SETOR", "(60)");
            descSetor.NomField = "DESCR_SETOR";

            objTal.Campos = new SYRELINField[] { codSetor, descSetor };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_FOLHA, keyed by CODIG_FOLHA, the same code that is the first key column
        /// of INTEG_RESUMO and of the previdência, remanejamento and pensão tables.
        /// </summary>
        public SYRELINClassBD getClassFolha(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codFolha = new IntSYRELINField("INTEG_FOLHA");
            codFolha.NomField = "CODIG_FOLHA";
            codFolha.isChavPrim = true;

            IntSYRELINField compeFolha = new IntSYRELINField("INTEG_FOLHA");
            compeFolha.NomField = "COMPE_FOLHA";

            IntSYRELINField compeConta = new IntSYRELINField("INTEG_FOLHA");
            compeConta.NomField = "COMPE_CONTA";

            StrSYRELINField titulFolha = new StrSYRELINField("INTEG_FOLHA", "(100)");
            titulFolha.NomField = "TITUL_FOLHA";

            CharSYRELINField statFolha = new CharSYRELINField("INTEG_FOLHA");
            statFolha.NomField = "STATU_FOLHA";

            CharSYRELINField tipFolha = new CharSYRELINField("INTEG_FOLHA");
            tipFolha.NomField = "TIPO_FOLHA";

            objTal.Campos = new SYRELINField[] { codFolha, compeFolha, compeConta, titulFolha, statFolha, tipFolha };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_UC, a code and description table listed by getConsUC.
        /// </summary>
        public SYRELINClassBD getClassUC(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codUC = new IntSYRELINField("INTEG_UC");
            codUC.NomField = "CODIG_UNCON";
            codUC.isChavPrim = true;

            StrSYRELINField descUC = new StrSYRELINField("INTEG_UC", "(60)");
            descUC.NomField = "DESCR_UNCON";

            objTal.Campos = new SYRELINField[] { codUC, descUC };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_SECRETARIA. Its UNCON_SECRE column holds a code of the same kind as
        /// CODIG_UNCON in INTEG_UC.
        /// </summary>
        public SYRELINClassBD getClassUO(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codSecr = new IntSYRELINField("INTEG_SECRETARIA");
            codSecr.NomField = "CODIG_SECRE";
            codSecr.isChavPrim = true;

            StrSYRELINField descSecre = new StrSYRELINField("INTEG_SECRETARIA","(100)");
            descSecre.NomField = "DESCR_SECRE";

            IntSYRELINField codUC = new IntSYRELINField("INTEG_SECRETARIA");
            codUC.NomField = "UNCON_SECRE";

            CharSYRELINField statSecre = new CharSYRELINField("INTEG_SECRETARIA");
            statSecre.NomField = "SITUA_SECRE";

            objTal.Campos = new SYRELINField[] { codSecr, descSecre, codUC, statSecre };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_PRJATIV_UO, keyed by the pair of secretaria and project/activity. The
        /// default SQL joins INTEG_SECRETARIA so that reads also return DESCR_SECRE.
        /// </summary>
        public SYRELINClassBD getClassPjAtvUO(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.SqlPadrao = "select PJATUO.CODIG_PJATV, PJATUO.CODIG_SECRE, SEC.DESCR_SECRE " +
                               "from INTEG_PRJATIV_UO PJATUO " +
                               "join INTEG_SECRETARIA SEC on PJATUO.CODIG_SECRE = SEC.CODIG_SECRE";
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codSecr = new IntSYRELINField("INTEG_PRJATIV_UO");
            codSecr.NomField = "CODIG_SECRE";
            codSecr.isChavPrim = true;

            IntSYRELINField codPjAtv = new IntSYRELINField("INTEG_PRJATIV_UO");
            codPjAtv.NomField = "CODIG_PJATV";
            codPjAtv.isChavPrim = true;            

            CharSYRELINField princPjAtv = new CharSYRELINField("INTEG_PRJATIV_UO");
            princPjAtv.NomField = "PRINC_PJATV";

            // This field belongs to INTEG_SECRETARIA, not to INTEG_PRJATIV_UO, so it only carries
            // the joined description.
            StrSYRELINField descSecre = new StrSYRELINField("INTEG_SECRETARIA", "(100)");
            descSecre.NomField = "DESCR_SECRE";

            objTal.Campos = new SYRELINField[] { codSecr, codPjAtv, descSecre, princPjAtv };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_PREVIDENCIA, one row per folha, TIPO_GPS, secretaria and setor, holding
        /// the calculation base and the employer value.
        /// </summary>
        public SYRELINClassBD getClassPrevid(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codFolha = new IntSYRELINField("INTEG_PREVIDENCIA");
            codFolha.NomField = "CODIG_FOLHA";
            codFolha.isChavPrim = true;

            IntSYRELINField tipPrev = new IntSYRELINField("INTEG_PREVIDENCIA");
            tipPrev.NomField = "TIPO_GPS";
            tipPrev.isChavPrim = true;

            IntSYRELINField codSecr = new IntSYRELINField("INTEG_PREVIDENCIA");
            codSecr.NomField = "EMPRE_SERVI";
            codSecr.isChavPrim = true;

            IntSYRELINField codSetor = new IntSYRELINField("INTEG_PREVIDENCIA");
            codSetor.NomField = "SETOR_SERVI";
            codSetor.isChavPrim = true;

            DoubSYRELINField baseCalc = new DoubSYRELINField("INTEG_PREVIDENCIA");
            baseCalc.NomField = "BASE_CALCU";

            DoubSYRELINField vlrPatro = new DoubSYRELINField("INTEG_PREVIDENCIA");
            vlrPatro.NomField = "VALOR_PATRO";

            objTal.Campos = new SYRELINField[] { codFolha, tipPrev, codSecr, codSetor, baseCalc, vlrPatro };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        public SYRELINClassBD getClassConfig(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            StrSYRELINField campoConfi = new StrSYRELINField("INTEG_CONFIGURA", "(30)");
            campoConfi.NomField = "CAMPO_CONFI";
            campoConfi.isChavPrim = true;

            StrSYRELINField vlrConfi = new StrSYRELINField("INTEG_CONFIGURA", "(100)");
            vlrConfi.NomField = "VALOR_CONFI";

            objTal.Campos = new SYRELINField[] { campoConfi, vlrConfi };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes the remanejamento table. The name is INTEG_REM, or INTEG_REM_AUTOM when
        /// ehRemAutom is true. Each row moves a value from a source (project, secretaria, setor,
        /// account) to a destination (project, secretaria, setor).
        /// </summary>
        public SYRELINClassBD getClassReman(Boolean criaTbl, Boolean ehRemAutom)
        {
            String nomTabl = "INTEG_REM";
            if (ehRemAutom) nomTabl += "_AUTOM";

            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;
            // RemActEspSalv is turned off only for this table among the factories here.
            objTal.RemActEspSalv = false;

            IntSYRELINField codFolha = new IntSYRELINField(nomTabl);
            codFolha.NomField = "CODIG_FOLHA";
            codFolha.isChavPrim = true;

            IntSYRELINField codPjAtv = new IntSYRELINField(nomTabl);
            codPjAtv.NomField = "CODIG_PJATV";
            codPjAtv.isChavPrim = true;

            IntSYRELINField codSecr = new IntSYRELINField(nomTabl);
            codSecr.NomField = "EMPRE_SERVI";
            codSecr.isChavPrim = true;

            IntSYRELINField codSetor = new IntSYRELINField(nomTabl);
            codSetor.NomField = "SETOR_SERVI";
            // SETOR_SERVI is part of the key but marked as not required; this is the only field in
            // this file with Requerido set to false.
            codSetor.Requerido = false;
            codSetor.isChavPrim = true;

            IntSYRELINField codConta = new IntSYRELINField(nomTabl);
            codConta.NomField = "CODIG_CONTA";
            codConta.isChavPrim = true;

            IntSYRELINField pjAtvDest = new IntSYRELINField(nomTabl);
            pjAtvDest.NomField = "PJATV_DESTI";
            pjAtvDest.isChavPrim = true;

            IntSYRELINField codSecrDes = new IntSYRELINField(nomTabl);
            codSecrDes.NomField = "SECRE_DESTI";
            codSecrDes.isChavPrim = true;

            IntSYRELINField codSetorDes = new IntSYRELINField(nomTabl);
            codSetorDes.NomField = "SETOR_DESTI";
            codSetorDes.isChavPrim = true;

            CharSYRELINField ehAutomatico = new CharSYRELINField(nomTabl);
            ehAutomatico.NomField = "AUTOM_REMAN";

            DoubSYRELINField remaVlr = new DoubSYRELINField(nomTabl);
            remaVlr.NomField = "VALOR_REMAN";

            // The automatic version leaves out CODIG_FOLHA, AUTOM_REMAN and VALOR_REMAN. So its
            // rows are rules that do not depend on a folha, while INTEG_REM rows belong to one
            // folha and carry a value.
            if(!ehRemAutom)
                objTal.Campos = new SYRELINField[] { codFolha, codPjAtv, codSecr, codSetor,
                codConta, pjAtvDest, codSecrDes, codSetorDes, ehAutomatico, remaVlr };
            else
                objTal.Campos = new SYRELINField[] { codPjAtv, codSecr, codSetor,
                codConta, pjAtvDest, codSecrDes, codSetorDes };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTELEME_CONTAB, whose key is a text code of up to 15 characters rather than
        /// an integer.
        /// </summary>
        public SYRELINClassBD getClassElemCta(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            StrSYRELINField codEleme = new StrSYRELINField("INTELEME_CONTAB", "(15)");
            codEleme.NomField = "CODIG_ELEME";
            codEleme.isChavPrim = true;

            StrSYRELINField descEleme = new StrSYRELINField("INTELEME_CONTAB", "(60)");
            descEleme.NomField = "DESCR_ELEME";

            objTal.Campos = new SYRELINField[] { codEleme, descEleme };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTCTA_ELEME, which maps an account and a setor (column SETOR_SERVI) to an
        /// element code. getElem_SetCta reads and fills this table.
        /// </summary>
        public SYRELINClassBD getClassAmarrCta_Elem(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codCta = new IntSYRELINField("INTCTA_ELEME");
            codCta.NomField = "CODIG_CONTA";
            codCta.isChavPrim = true;

            IntSYRELINField codUO  = new IntSYRELINField("INTCTA_ELEME");
            codUO.NomField = "SETOR_SERVI";
            codUO.isChavPrim = true;

            StrSYRELINField codEleme = new StrSYRELINField("INTCTA_ELEME", "(15)");
            codEleme.NomField = "CODIG_ELEME";

            objTal.Campos = new SYRELINField[] { codCta, codUO, codEleme };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTCTA_FECHDIF, one TIPO_FECHA value per account.
        /// </summary>
        public SYRELINClassBD getClassCta_FechDif(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codCta = new IntSYRELINField("INTCTA_FECHDIF");
            codCta.NomField = "CODIG_CONTA";
            codCta.isChavPrim = true;

            CharSYRELINField TipFech = new CharSYRELINField("INTCTA_FECHDIF");
            TipFech.NomField = "TIPO_FECHA";

            objTal.Campos = new SYRELINField[] { codCta, TipFech };

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Describes INTEG_PENSAO. Its key also includes the text CODIG_VINCU, so one event can
        /// hold several rows, one for each value of that code.
        /// </summary>
        public SYRELINClassBD getClassPensao(Boolean criaTbl)
        {
            SYRELINClassBD objTal = new Integ_Resumo();
            objTal.ExecBco = this.ExecBco;

            IntSYRELINField codFolha = new IntSYRELINField("INTEG_PENSAO");
            codFolha.NomField = "CODIG_FOLHA";
            codFolha.isChavPrim = true;

            IntSYRELINField codSecr = new IntSYRELINField("INTEG_PENSAO");
            codSecr.NomField = "EMPRE_SERVI";
            codSecr.isChavPrim = true;

            IntSYRELINField codSetor = new IntSYRELINField("INTEG_PENSAO");
            codSetor.NomField = "SETOR_SERVI";
            codSetor.isChavPrim = true;

            IntSYRELINField codEvent = new IntSYRELINField("INTEG_PENSAO");
            codEvent.NomField = "CODIG_EVENT";
            codEvent.isChavPrim = true;

            StrSYRELINField codServi = new StrSYRELINField("INTEG_PENSAO", "(20)");
            codServi.NomField = "CODIG_VINCU";
            codServi.isChavPrim = true;

            StrSYRELINField nomServi = new StrSYRELINField("INTEG_PENSAO", "(80)");
            nomServi.NomField = "NOMES_SERVI";

            DoubSYRELINField pensVlr = new DoubSYRELINField("INTEG_PENSAO");
            pensVlr.NomField = "VALOR_EVENT";

            objTal.Campos = new SYRELINField[] { codFolha, codSecr, codSetor,
                codEvent, codServi, nomServi, pensVlr};

            if (criaTbl)
            {
                infoBD.criTblAutom(new SYRELINClassBD[] { objTal });
                infoBD.verCposAutom(new SYRELINClassBD[] { objTal });
            }

            return objTal;
        }

        /// <summary>
        /// Runs raw SQL on the integration connection; objCnxInteg is set only by a successful
        /// conecta.
        /// </summary>
        public DataSet getDataSet(string sql)
        { return objCnxInteg.getDataSet(sql, ref connInteg); }

        /// <summary>
        /// Passes the SQL and its values to utils.getTblParam together with the integration
        /// connection object.
        /// </summary>
        public DataTable getTblParam(string sql, params object[] valores)
        { return utils.getTblParam(objCnxInteg, sql, valores); }

        /// <summary>
        /// Lists the accounts from INTEG_CTA, sorted by description, and lets the user pick one. A
        /// pick that gives a code above zero loads that account into a fresh INTEG_CTA object. On
        /// cancel, or a code that is not positive, the object comes back with no values. whereAux
        /// must not be null; an empty string means no filter.
        /// </summary>
        public SYRELINClassBD getConsCta(string whereAux)
        {
            SYRELINClassBD objTal = getClassCta(false);

            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIGO");
            TblAux.Columns.Add("DESCRICAO");

            String mySQL = "select CT.CODIG_CONTA, CT.DESCR_CONTA from INTEG_CTA CT";
            // whereAux is added to the SQL as written, so it must be a valid condition on alias
            // CT.
            if (!whereAux.Equals("")) mySQL = mySQL + " where " + whereAux;
            mySQL += " order by DESCR_CONTA";

            DataSet tblCons = getDataSet(mySQL);
            foreach (DataRow linha in tblCons.Tables[0].Rows)
                TblAux.Rows.Add(linha["CODIG_CONTA"].ToString(), linha["DESCR_CONTA"].ToString());

            String codStr = "";
            int codTal = Funcoes.StrToInt(utils.getChaveConsSimples("Selecione a Conta", "CODIGO", "DESCRICAO", TblAux, ref codStr));

            TblAux.Dispose();

            if (codTal > 0)
            {
                objTal.fieldByName("CODIG_CONTA", false).Value = codTal.ToString();
                objTal.setVlrObjChave();
            }
            return objTal;
        }

        /// <summary>
        /// Does the same as getConsCta for the element table. Element codes are text, so any
        /// non-empty pick counts as a choice instead of a positive number.
        /// </summary>
        public SYRELINClassBD getConsElem(string whereAux)
        {
            SYRELINClassBD objAmar = getClassElemCta(false);

            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIGO");
            TblAux.Columns.Add("DESCRICAO");

            String mySQL = "select EL.CODIG_ELEME, EL.DESCR_ELEME from INTELEME_CONTAB EL";
            if (!whereAux.Equals("")) mySQL = mySQL + " where " + whereAux;
            mySQL += " order by EL.DESCR_ELEME";

            DataSet tblCons = getDataSet(mySQL);
            foreach (DataRow linha in tblCons.Tables[0].Rows)
                TblAux.Rows.Add(linha["CODIG_ELEME"].ToString(), linha["DESCR_ELEME"].ToString());

            String strCodi = "";
            strCodi = utils.getChaveConsSimples("Selecione a Conta Contábil", "CODIGO", "DESCRICAO", TblAux, ref strCodi);

            TblAux.Dispose();

            if (!strCodi.Equals(""))
            {
                objAmar.fieldByName("CODIG_ELEME", false).Value = strCodi.ToString();
                objAmar.setVlrObjChave();
            }

            return objAmar;
        }

        /// <summary>
        /// Lists secretarias for the user to pick from. With daFolha true, it shows only those that
        /// appear in INTEG_RESUMO for the current folha, and it returns an empty object with a
        /// message when chavFol is zero or less.
        /// </summary>
        public SYRELINClassBD getConsUO(Boolean  daFolha, string whereAux)
        {
            SYRELINClassBD objTal = getClassUO(false);
            if(daFolha)
                if (Funcoes.StrToInt(chavFol.Value.ToString()) <= 0)
                {
                    Funcao.msgErroSimpl("O Código da folha do Resumo está zerada!!!");
                    return objTal;
                }

            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIGO");
            TblAux.Columns.Add("DESCRICAO");

            String mySQL = "";
            if(daFolha)
                mySQL = "select SEC.CODIG_SECRE, SEC.DESCR_SECRE " +
                    "from INTEG_RESUMO RF " +
                    "join INTEG_SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                    "where RF.CODIG_FOLHA = '" + chavFol.Value + "'";
            else
                mySQL = "select SEC.CODIG_SECRE, SEC.DESCR_SECRE " +
                        "from INTEG_SECRETARIA SEC";
            // The choice between "and" and "where" depends on whether the built SQL already has a
            // where. The folha query always has one, so with daFolha true and whereAux
            // "SEC.CODIG_SECRE > 5", the query ends "... where RF.CODIG_FOLHA = 'n' and
            // SEC.CODIG_SECRE > 5".
            if (!whereAux.Equals(""))
            {
                if(mySQL.ToLower().Contains("where"))
                    mySQL = mySQL + " and " + whereAux.Trim();
                else
                    mySQL = mySQL + " where " + whereAux.Trim();
            }

            // Grouping turns the many resumo rows per secretaria into one list entry each.
            mySQL += " group by SEC.CODIG_SECRE, SEC.DESCR_SECRE";
            mySQL += " order by SEC.DESCR_SECRE";

            DataSet tblCons = getDataSet(mySQL);
            foreach (DataRow linha in tblCons.Tables[0].Rows)
                TblAux.Rows.Add(linha["CODIG_SECRE"].ToString(), linha["DESCR_SECRE"].ToString());

            String codStr = "";
            int codTal = Funcoes.StrToInt(utils.getChaveConsSimples("Relação das Unidades Orçamentárias", "CODIGO", "DESCRICAO", TblAux, ref codStr));

            TblAux.Dispose();

            if (codTal > 0)
            {
                objTal.fieldByName("CODIG_SECRE", false).Value = codTal.ToString();
                objTal.setVlrObjChave();
            }
            return objTal;
        }

        /// <summary>
        /// Lists the project/activity and secretaria pairs for the user to pick from. The
        /// description column is built as "secretaria - description", so the pair can be rebuilt
        /// from the choice.
        /// </summary>
        public SYRELINClassBD getConsPjAtiv(string whereAux)
        {
            SYRELINClassBD objTal = getClassPjAtvUO(false);

            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIGO");
            TblAux.Columns.Add("DESCRICAO");

            String mySQL = "";
            mySQL = "select PJATUO.CODIG_PJATV, PJATUO.CODIG_SECRE, SEC.DESCR_SECRE " +
                    "from INTEG_PRJATIV_UO PJATUO " +
                    "join INTEG_SECRETARIA SEC on PJATUO.CODIG_SECRE = SEC.CODIG_SECRE";

            if (!whereAux.Equals(""))
                mySQL = mySQL + " where " + whereAux.Trim();

            mySQL += " order by PJATUO.CODIG_PJATV, PJATUO.CODIG_SECRE";

            DataSet tblCons = getDataSet(mySQL);
            foreach (DataRow linha in tblCons.Tables[0].Rows)
                TblAux.Rows.Add(linha["CODIG_PJATV"].ToString(), 
                    linha["CODIG_SECRE"].ToString() + " - " +
                    linha["DESCR_SECRE"].ToString());

            String codStr = "";
            // The chosen project code comes back as the return value. codStr is then read for the
            // secretaria part of the description.
            int codTal = Funcoes.StrToInt(utils.getChaveConsSimples("Relação das Unidades Orçamentárias", "CODIGO", "DESCRICAO", TblAux, ref codStr));

            TblAux.Dispose();

            if (codTal > 0)
            {
                objTal.fieldByName("CODIG_PJATV", false).Value = codTal.ToString();
                // Takes the text before the dash, stopping one character short of it. For "12 -
                // ADMIN", IndexOf gives 3, and Substring(0, 2) gives "12".
                objTal.fieldByName("CODIG_SECRE", false).Value = 
                    codStr.Substring(0, codStr.IndexOf("-") -1).Trim();
                objTal.setVlrObjChave();
            }
            return objTal;
        }


        /// <summary>
        /// Lists setores by description and loads the one picked, if its code is above zero, into
        /// an INTEG_SETOR object.
        /// </summary>
        public SYRELINClassBD getConsSetor(string whereAux)
        {
            SYRELINClassBD objTal = getClassSetor(false);

            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIGO");
            TblAux.Columns.Add("DESCRICAO");

            String mySQL = "select ST.CODIG_SETOR, ST.DESCR_SETOR from INTEG_SETOR ST";
            if (!whereAux.Equals("")) mySQL = mySQL + " where " + whereAux.Trim();
            mySQL += " order by ST.DESCR_SETOR";

            DataSet tblCons = getDataSet(mySQL);
            foreach (DataRow linha in tblCons.Tables[0].Rows)
                TblAux.Rows.Add(linha["CODIG_SETOR"].ToString(), linha["DESCR_SETOR"].ToString());

            String codStr = "";
            int codTal = Funcoes.StrToInt(utils.getChaveConsSimples("Relação das Subdivisões", "CODIGO", "DESCRICAO", TblAux, ref codStr));

            TblAux.Dispose();

            if (codTal > 0)
            {
                objTal.fieldByName("CODIG_SETOR", false).Value = codTal.ToString();
                objTal.setVlrObjChave();
            }
            return objTal;
        }

        /// <summary>
        /// Lists units of control ordered by code. Only the code and description columns of the
        /// select * are used.
        /// </summary>
        public SYRELINClassBD getConsUC(string whereAux)
        {
            SYRELINClassBD objTal = getClassUC(false);

            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIGO");
            TblAux.Columns.Add("DESCRICAO");

            String mySQL = "select * from INTEG_UC";
            if (!whereAux.Equals("")) mySQL = mySQL + " where " + whereAux.Trim();
            mySQL += " order by CODIG_UNCON";

            DataSet tblCons = getDataSet(mySQL);
            foreach (DataRow linha in tblCons.Tables[0].Rows)
                TblAux.Rows.Add(linha["CODIG_UNCON"].ToString(), linha["DESCR_UNCON"].ToString());

            String codStr = "";
            int codTal = Funcoes.StrToInt(utils.getChaveConsSimples("Selecione a Unidade de Controle", "CODIGO", "DESCRICAO", TblAux, ref codStr));

            TblAux.Dispose();

            if (codTal > 0)
            {
                objTal.fieldByName("CODIG_UNCON", false).Value = codTal.ToString();
                objTal.setVlrObjChave();
            }
            return objTal;
        }

        /// <summary>
        /// Adds up TOTAL_EVENT for the current folha over every event whose INTEG_EVENTO row points
        /// at account codCta. It returns 0 and shows a message when chavFol is zero or less.
        /// </summary>
        public Double getTotalConta(String codCta, String[] cpos, String[] chaves)
        {
            Double valSal = 0;
            if (Funcoes.StrToInt(chavFol.Value.ToString()) > 0)
            {
                String mySQL =
                        "select sum(RF.TOTAL_EVENT) as TOTAL " +
                        "from INTEG_RESUMO RF join INTEG_EVENTO TP " +
                        "on RF.CODIG_EVENT = TP.CODIG_TIPEV " +
                        "where RF.CODIG_FOLHA = '" + chavFol.Value.ToString() +
                        "' and TP.CONTA_EVENT = '" + (codCta ?? "").Replace("'", "''") + "'";

                // Each cpos[i] is a column expression and chaves[i] its value, so chaves must be
                // at least as long as cpos. For cpos {"RF.EMPRE_SERVI"} and chaves {"3"}, this
                // adds " and RF.EMPRE_SERVI = '3'". Single quotes in values are doubled; column
                // names are added unchanged.
                for (int i = 0; i < cpos.Length; i++)
                    mySQL += " and " + cpos[i] + " = '" + (chaves[i] ?? "").Replace("'", "''") + "'";

                DataSet tblSomFolh = getDataSet(mySQL);
                if (tblSomFolh.Tables[0].Rows.Count > 0)
                    valSal = Funcoes.StrToCurr(tblSomFolh.Tables[0].Rows[0]["TOTAL"].ToString());
                tblSomFolh.Dispose();
            }
            else
                Funcao.msgErroSimpl("O Código da folha do Resumo está zerada!!!");
            return valSal;
        }

        /// <summary>
        /// Finds the element code for a setor and account pair, and returns an INTCTA_ELEME object
        /// with CODIG_CONTA, SETOR_SERVI and, when found, CODIG_ELEME filled in. Results are cached
        /// in the variable table, and forcCons true skips the cache.
        /// </summary>
        public SYRELINClassBD getElem_SetCta(String codSet, String codCta, Boolean forcCons)
        {
            // Setor "0" stands for the lowest code in INTEG_SETOR. If that table is empty, the
            // value stays "0" and the lookup below is skipped.
            if (codSet.Equals("0"))
            {
                DataSet tblCons = getDataSet("select min(CODIG_SETOR) as CODIGO from INTEG_SETOR");
                if (tblCons.Tables[0].Rows.Count > 0)
                    codSet = tblCons.Tables[0].Rows[0][0].ToString();
                tblCons.Dispose();
            }

            SYRELINClassBD objAmar = getClassAmarrCta_Elem(false);

            objAmar.fieldByName("CODIG_CONTA", false).Value = codCta;
            objAmar.fieldByName("SETOR_SERVI", false).Value = codSet;

            // The cache key joins setor and account, for example "EL_3_7" for setor 3 and account
            // 7. A null from getVlrVar is treated as not cached.
            String condVar = "EL_" + codSet + "_" + codCta;
            String codEle = getVlrVar(condVar);

            if (codEle != null && !forcCons)
                objAmar.fieldByName("CODIG_ELEME", false).Value = codEle;
            else {
                if (!codSet.Equals("") && !codSet.Equals("0"))
                {
                    // When the key lookup finds no INTCTA_ELEME row, account "1" gets a row
                    // inserted with a fixed element. Any other positive account takes the element
                    // of the first INTCTA_ELEME row with that account, for any setor, and nothing
                    // is inserted.
                    if (!objAmar.setVlrObjChave())
                        if (codCta.Equals("1"))
                        { //Ativo Disponível
                            objAmar.fieldByName("CODIG_ELEME", false).Value = "3190110100";
                            objAmar.inserir();
                        }
                        else
                            if (Funcoes.StrToInt(codCta) > 0)
                            {
                                DataSet tblCons = getDataSet("select CODIG_ELEME from INTCTA_ELEME where CODIG_CONTA = '" + Funcoes.StrToInt(codCta).ToString() + "'");
                                if (tblCons.Tables[0].Rows.Count > 0)
                                    if (!tblCons.Tables[0].Rows[0]["CODIG_ELEME"].ToString().Equals(""))
                                        objAmar.fieldByName("CODIG_ELEME", false).Value = tblCons.Tables[0].Rows[0]["CODIG_ELEME"].ToString();
                                tblCons.Dispose();
                            }
                    // The element is cached whether it came from the key lookup, the insert or the
                    // fallback query, and even when it is still empty. This cached value is what
                    // later calls without forcCons return.
                    setVlrVar(condVar, objAmar.fieldByName("CODIG_ELEME", false).Value.ToString());
                }
            }

            return objAmar;
        }

        /// <summary>
        /// Makes each secretaria in INTEG_PRJATIV_UO end up with exactly one project marked
        /// principal (PRINC_PJATV '1'). Rows are read ordered by secretaria and project, and each
        /// secretaria's principal rows are counted in a working table.
        /// </summary>
        public void ajustCadPjAtvUO()
        {
            DataSet TblTemp = getDataSet("select * from INTEG_PRJATIV_UO PJATUO order by PJATUO.CODIG_SECRE, PJATUO.CODIG_PJATV");
            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("CODIG_SECRE");
            TblAux.Columns.Add("CODIG_PJATV");
            TblAux.Columns.Add("QUANT_PRINC");

            DataRow linha;
            int Quant = 0;
            foreach (DataRow linhaTbl in TblTemp.Tables[0].Rows)
            {
                Quant = 0;
                if (linhaTbl["PRINC_PJATV"].ToString().Equals("1")) Quant = 1;
                // Holds one working row per secretaria. On first sight it stores that row's
                // project, which is the lowest one thanks to the ordering. The stored project is
                // replaced by the first principal project found, and only while the count is still
                // zero.
                linha = utils.getLinhaTBL(TblAux, "CODIG_SECRE", linhaTbl["CODIG_SECRE"].ToString());
                if (linha == null)
                    TblAux.Rows.Add(linhaTbl["CODIG_SECRE"].ToString(), linhaTbl["CODIG_PJATV"].ToString(), Quant);
                else
                {
                    if (Quant == 1 && Funcoes.StrToInt(linha["QUANT_PRINC"].ToString()) == 0)
                        linha["CODIG_PJATV"] = linhaTbl["CODIG_PJATV"].ToString();
                    linha["QUANT_PRINC"] = (Funcoes.StrToInt(linha["QUANT_PRINC"].ToString()) + Quant).ToString();
                }
            }

            TblTemp.Dispose();

            // A count of 1 needs no change. A count of 0 marks the stored lowest project as '1'. A
            // count above 1 keeps the first principal and sets every other project of that
            // secretaria to '2'. For example, projects 10 ('2'), 20 ('1') and 30 ('1') give stored
            // 20 and count 2, so 10 and 30 become '2'.
            foreach (DataRow linhaTbl in TblAux.Rows)
            {
                if (Funcoes.StrToInt(linhaTbl["QUANT_PRINC"].ToString()) != 1)
                {
                    if (Funcoes.StrToInt(linhaTbl["QUANT_PRINC"].ToString()) == 0)
                        ExecBco.alterBD("update INTEG_PRJATIV_UO set PRINC_PJATV = '1' " +
                        "where CODIG_SECRE = '" + linhaTbl["CODIG_SECRE"].ToString() +
                        "' and CODIG_PJATV = '" + linhaTbl["CODIG_PJATV"].ToString() + "'");
                    else
                        ExecBco.alterBD("update INTEG_PRJATIV_UO set PRINC_PJATV = '2' " +
                        "where CODIG_SECRE = '" + linhaTbl["CODIG_SECRE"].ToString() +
                        "' and CODIG_PJATV <> '" + linhaTbl["CODIG_PJATV"].ToString() + "'");
                }
            }

            TblAux.Dispose();
        }
    }
}
