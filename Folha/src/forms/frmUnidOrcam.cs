/*
 * Edits one budget unit record by binding each control to a field of a UnidOrcam. Lookup buttons
 * fill a code box and a read-only name box for the management unit, control unit, lotação, linked
 * budget unit and SIOPE category. After each load, aoCarrObjeto refills those names from the
 * stored codes. A new unit takes its key from getSeqUO, which other code can call too, and
 * getCatSiop builds the fixed SIOPE choices.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the budget units (table SECRETARIA).
    /// </summary>
    public partial class frmUnidOrcam : frmCadastro
    {
        private UnidOrcam unidorcam = new UnidOrcam();

        /// <summary>
        /// A null objUO starts from a new UnidOrcam; otherwise edits go straight into the caller's
        /// object.
        /// </summary>
        public frmUnidOrcam(UnidOrcam objUO)
        {
            InitializeComponent();
            if (objUO != null) unidorcam = objUO;
            Objeto = unidorcam;
            ultCpo = edtUOVinc;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(unidorcam, this);
            lblCodigo.DataField = unidorcam.Chave;
            edtDescricao.DataField = unidorcam.Nome;
            edtCodUO.DataField = unidorcam.CodUO;
            edtUnidGest.DataField = unidorcam.UnidGest;
            edtUnidContr.DataField = unidorcam.UnidContr;
            edtFuncao.DataField = unidorcam.Funcao;
            edtSubFuncao.DataField = unidorcam.SubFuncao;
            edtPrograma.DataField = unidorcam.Programa;
            edtProjAtiv.DataField = unidorcam.ProjAtiv;
            edtCatSiop.DataField = unidorcam.CatSiop;
            chBxAtivo.DataField = unidorcam.Situac;
            edtSigla.DataField = unidorcam.Sigla;
            chBxFundeb.DataField = unidorcam.Fundeb;
            edtLotacao.DataField = unidorcam.Lotacao;
            edtUOVinc.DataField = unidorcam.UoVinc;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            unidorcam.Chave.Value = getSeqUO();
        }

        private void frmUnidOrcam_Shown(object sender, EventArgs e)
        {
            // The insert hook is what gives a new unit its key, and the load hook keeps the name
            // boxes in step with the codes.
            unidorcam.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            unidorcam.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            btnUnidGest.ObjConsulta = new UnidGestor();
            btnUnidGest.IndxCpoCodRet = 0;
            btnUnidGest.IndxCpoDescRet = 1;
            btnUnidGest.CpoCodigo = edtUnidGest;
            btnUnidGest.CpoDescricao = edtDescUnidGest;
            btnUnidContr.ObjConsulta = new UnidControl();
            btnUnidContr.IndxCpoCodRet = 0;
            btnUnidContr.IndxCpoDescRet = 1;
            btnUnidContr.CpoCodigo = edtUnidContr;
            btnUnidContr.CpoDescricao = edtDescUnidContr;
            btnLotacao.ObjConsulta = new Lotacao();
            btnLotacao.IndxCpoCodRet = 0;
            btnLotacao.IndxCpoDescRet = 1;
            btnLotacao.CpoCodigo = edtLotacao;
            btnLotacao.CpoDescricao = edtDescLotacao;
            // This lookup searches UnidOrcam itself, so a unit can point to another budget unit as
            // its linked one.
            btnUOVinc.ObjConsulta = new UnidOrcam();
            btnUOVinc.IndxCpoCodRet = 0;
            btnUOVinc.IndxCpoDescRet = 1;
            btnUOVinc.CpoCodigo = edtUOVinc;
            btnUOVinc.CpoDescricao = edtDescUOVinc;
            // Unlike the other buttons, the SIOPE search uses ObjConsSimples with the fixed
            // Objetos array from getCatSiop rather than an ObjConsulta object.
            btnCatSiop.ObjConsSimples = new CatSIOP();
            btnCatSiop.Objetos = getCatSiop();
            btnCatSiop.IndxCpoCodRet = 0;
            btnCatSiop.IndxCpoDescRet = 1;
            btnCatSiop.CpoCodigo = edtCatSiop;
            btnCatSiop.CpoDescricao = edtDescCatSiop;
        }

        private void aoCarrObjeto()
        {
            UnidGestor objUnidGest = new UnidGestor();
            // When setVlrObjChave returns false the box is set to an empty string, so no earlier
            // name survives a load.
            objUnidGest.Chave.Value = unidorcam.UnidGest.Value.ToString();
            edtDescUnidGest.Text = objUnidGest.setVlrObjChave() ? objUnidGest.Nome.Value.ToString() : "";
            UnidControl objUnidContr = new UnidControl();
            objUnidContr.Chave.Value = unidorcam.UnidContr.Value.ToString();
            edtDescUnidContr.Text = objUnidContr.setVlrObjChave() ? objUnidContr.Nome.Value.ToString() : "";
            CatSIOP objCatSiop = new CatSIOP();
            // CatSiop is held as text while CatSIOP.Chave is an int; 0 is the fallback passed for
            // a value that cannot be read as a number, and "99" gives key 99.
            objCatSiop.Chave = comum.Funcoes.StrToIntDef(unidorcam.CatSiop.Value.ToString(), 0);
            objCatSiop.setDesObj();
            edtDescCatSiop.Text = objCatSiop.Nome;
            Lotacao objLotacao = new Lotacao();
            objLotacao.Chave.Value = unidorcam.Lotacao.Value.ToString();
            edtDescLotacao.Text = objLotacao.setVlrObjChave() ? objLotacao.Nome.Value.ToString() : "";
            UnidOrcam objUOVinc = new UnidOrcam();
            objUOVinc.Chave.Value = unidorcam.UoVinc.Value.ToString();
            edtDescUOVinc.Text = objUOVinc.setVlrObjChave() ? objUOVinc.Nome.Value.ToString() : "";
        }

        /// <summary>
        /// Next key of SECRETARIA (table SEQUENCIAL); used by the register and by the migrations.
        /// </summary>
        public static int getSeqUO()
        {
            // A throwaway UnidOrcam supplies only its Chave field for getSequencial; being static,
            // this needs no open form.
            return infoBD.getSequencial(new UnidOrcam().Chave, null);
        }

        /// <summary>
        /// SIOPE categories of a budget unit (CatSIOP: 1, 2 and 99).
        /// </summary>
        public static SYRELINConsSimples[] getCatSiop()
        {
            // The keys are fixed here, and their order is the order of the list; another category
            // appears only if its key is added.
            int[] chaves = { 1, 2, 99 };
            SYRELINConsSimples[] lista = new SYRELINConsSimples[chaves.Length];
            for (int i = 0; i < chaves.Length; i++)
            {
                CatSIOP cat = new CatSIOP();
                cat.Chave = chaves[i];
                // setDesObj fills each entry's description from its Chave, so the array is
                // returned ready to display.
                cat.setDesObj();
                lista[i] = cat;
            }
            return lista;
        }

        /// <summary>
        /// Lists the budget units selected by sql (columns of SECRETARIA) in frmListRegObj, where
        /// each one can be opened for adjustment and the list printed.
        /// </summary>
        public static void getRelUO_Ajust(string sql, string titulo)
        {
            frmListRegObj frm = new frmListRegObj(new UnidOrcam(), sql, "DESCR_SECRE", titulo);
            // ShowDialog blocks until the list is closed; a form shown modally is not disposed on
            // close, hence the explicit Dispose.
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
