/*
 * Loads a record through Folha.TipoAfastam, using Chave as the key, and copies its description,
 * event code, flags and situation into this lookup item. setDesObj first restores the event code
 * and both flags to their defaults. It then fills Nome, CodEvto, ListRais, SuspPgto and Situacao
 * from the record's columns, but only when the key lookup succeeds. The public properties expose
 * these fields and can also be set directly.
 */
using System;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using comum;

namespace Folha.classes
{
    public class TipoAfastam2 : ConsSimples
    {
        /// <summary>
        /// setDesObj never resets this field, so after a failed lookup it keeps its earlier value,
        /// or the enum's default value on a new object.
        /// </summary>
        private SitFunc situacao;
        private int codEvto = 0;
        private bool listRais = true;
        private bool suspPgto = true;

        #region Constructors

        public TipoAfastam2()
        {
        }

        #endregion

        public override void setDesObj()
        {
            // The defaults are restored first so that a failed lookup does not leave values from a
            // previous Chave behind; Nome is not cleared here.
            codEvto = 0;
            listRais = true;
            suspPgto = true;

            // Each call creates a new record object, and the key column receives Chave as text
            // before the lookup.
            global::Folha.TipoAfastam tipAf = new global::Folha.TipoAfastam();
            tipAf.fieldByName("CODIG_TIPAF", false).Value = Chave.ToString();
            // setVlrObjChave reports whether a record matched; when it returns false, nothing
            // below runs and Nome keeps its old text.
            if (tipAf.setVlrObjChave())
            {
                Nome = tipAf.fieldByName("DESCR_TIPAF", false).Value.ToString();
                codEvto = Funcoes.StrToInt(tipAf.fieldByName("CODIG_TIPEV", false).Value.ToString());
                // Each flag is true only when the column text is exactly "1"; text such as "0", a
                // blank or any other value gives false.
                listRais = tipAf.fieldByName("RAIS_TIPAF", false).Value.ToString().Equals("1");
                suspPgto = tipAf.fieldByName("SUSPE_TIPAF", false).Value.ToString().Equals("1");

                // Each code is the SitFunc member of that number; unlisted codes, including 0 and 1, map to stAtivo, and 999 maps to stIntInsti.
                switch (Funcoes.StrToInt(tipAf.fieldByName("SITUA_TIPAF", false).Value.ToString()))
                {
                    // Example: a SITUA_TIPAF value of "13" selects stLicRemun, and "999" selects
                    // stIntInsti.
                    case 2:
                        this.situacao = SitFunc.stLicMat;
                        break;
                    case 3:
                        this.situacao = SitFunc.stBenInss;
                        break;
                    case 4:
                        this.situacao = SitFunc.stLicSemVenc;
                        break;
                    case 5:
                        this.situacao = SitFunc.stSuspPgto;
                        break;
                    case 6:
                        this.situacao = SitFunc.stAtestMed;
                        break;
                    case 7:
                        this.situacao = SitFunc.stLicPrem;
                        break;
                    case 8:
                        this.situacao = SitFunc.stCedSemOnu;
                        break;
                    case 9:
                        this.situacao = SitFunc.stEleicao;
                        break;
                    case 10:
                        this.situacao = SitFunc.stVacancia;
                        break;
                    case 11:
                        this.situacao = SitFunc.stVacancia2;
                        break;
                    case 12:
                        this.situacao = SitFunc.stReclusao;
                        break;
                    case 13:
                        this.situacao = SitFunc.stLicRemun;
                        break;
                    case 14:
                        this.situacao = SitFunc.stLicPat;
                        break;
                    case 15:
                        this.situacao = SitFunc.stAposInval;
                        break;
                    case 999:
                        this.situacao = SitFunc.stIntInsti;
                        break;
                    default:
                        this.situacao = SitFunc.stAtivo;
                        break;
                }
            }
            // This only drops the local reference; no Dispose or close call is made here.
            tipAf = null;

        }

        public int CodEvto
        {
            get { return codEvto; }
            set { codEvto = value; }
        }

        public bool ListRais
        {
            get { return listRais; }
            set { listRais = value; }
        }

        public bool SuspPgto
        {
            get { return suspPgto; }
            set { suspPgto = value; }
        }

        public SitFunc Situacao
        {
            get { return situacao; }
            set { situacao = value; }
        }
    }
}
