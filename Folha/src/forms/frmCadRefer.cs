/*
 * Edits a Referencia record, binding the competence, custom reference and event description
 * controls to the object's Compet, Refer and CplDesEvt fields when BefShowCad fires.
 */
using System.Windows.Forms;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms {
    public partial class frmCadRefer: frmCadastro {
		private SYRELINMaskEdit edtComp;
		private Label label4;
		private Label label1;
		private JalvoTix edtDescr;
		private Label lblFormResc;
		private JalvoTix edtRefer;
		private Label label3;
		private Label label2;
	
		public frmCadRefer() {
            InitializeComponent();
            ultCpo		= edtDescr;
            // cpoDescr is left null here, while frmCadQualif points it at edtCurso.
            cpoDescr	= null;
            BefShowCad	+= showCadast;
        }

        private void showCadast() {
            utils.setObjSrcRPMControl(this.Objeto, this);

            edtComp.DataField	= ((Referencia)Objeto).Compet;
            edtRefer.DataField	= ((Referencia)Objeto).Refer;
            edtDescr.DataField	= ((Referencia)Objeto).CplDesEvt;
        }
	}
}
