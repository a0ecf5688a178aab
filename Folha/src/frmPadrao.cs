/*
 * Base window for the application's forms: keyboard navigation, idle tracking and a partial-lock
 * mode. With KeyPreview on, FrmPadraoKeyDown sees keys before the focused control, while
 * ProcessCmdKey handles F3 and Enter earlier still. Every key, mouse move or close resets the
 * shared idle counter frmPrincipal.FOcioso. When frmPrincipal.FBloqDir is set, Shown warns the
 * user and hides every button except close buttons, through setInvisBtns.
 */
#region

using System;
using System.Windows.Forms;

using Folha.classes;

#endregion

namespace Folha {
    /// <summary>
    /// Formulário padrão do sistema
    /// </summary>
    public class frmPadrao : Form {
        public delegate void BefCliEntEventHandler();

        private System.ComponentModel.IContainer components = null;

        public frmPadrao() {
            InitializeComponent();
            // A no-op subscriber keeps BefCliEnt non-null, so ProcessCmdKey can raise it without a
            // check.
            BefCliEnt += auxBefCliEnt;
        }

        /// <summary>
        /// Raised on every Enter before it is handled, so derived forms can act first.
        /// </summary>
        public event BefCliEntEventHandler BefCliEnt;

        private void auxBefCliEnt() { }

        /// <summary>
        /// Returning true marks the key as consumed. F3 becomes an F7 keystroke. Enter is swallowed
        /// when a DataGridView has focus and is otherwise passed to base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            bool auxRet = true;
            switch (keyData) {
            case Keys.F3:
                keyData = Keys.None;
                SendKeys.Send("{F7}");
                break;
            case Keys.Enter:
                BefCliEnt();
                if (ActiveControl != null)
                    if (ActiveControl.GetType().ToString().Equals("System.Windows.Forms.DataGridView")) keyData = Keys.None;
                    else auxRet = base.ProcessCmdKey(ref msg, keyData);
                else auxRet = base.ProcessCmdKey(ref msg, keyData);
                break;
            default:
                return base.ProcessCmdKey(ref msg, keyData);
            }
            return auxRet;
        }

        /// <summary>
        /// Enter and Down move focus forward with TAB and Up moves back with Shift+TAB, except in
        /// grids, list views, list boxes and multiline text boxes. A single-line TextBox overrides
        /// the earlier test back to false.
        /// </summary>
        private void FrmPadraoKeyDown(object sender, KeyEventArgs e) {
            bool isMemoEdit = false;
            if (ActiveControl != null) {
                isMemoEdit = ActiveControl.GetType().ToString().Equals("System.Windows.Forms.DataGridView") ||
                             ActiveControl.ToString().IndexOf("ListView") >= 0 ||
                             ActiveControl.ToString().IndexOf("ListBox") >= 0;
                if (ActiveControl.GetType().ToString().Equals("System.Windows.Forms.TextBox"))
                    isMemoEdit = ((TextBox) ActiveControl).Multiline;
            }
            frmPrincipal.FOcioso = 0;
            if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Down) && !isMemoEdit) {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyData == Keys.F5) infoBD.frmPrin.bloqueia();
            else if (e.KeyData == Keys.Up && !isMemoEdit) SendKeys.Send("+{TAB}");
        }

        /// <summary>
        /// Resets idle time and forces a garbage collection with finalizers when any derived form
        /// closes.
        /// </summary>
        private void FrmPadraoFormClosed(object sender, FormClosedEventArgs e) {
            frmPrincipal.FOcioso = 0;
            try { } catch { }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void frmPadrao_MouseLeave(object sender, EventArgs e) {
            frmPrincipal.FOcioso = 0;
        }

        private void frmPadrao_MouseMove(object sender, MouseEventArgs e) {
            frmPrincipal.FOcioso = 0;
        }

        /// <summary>
        /// Walks group boxes, panels, tab controls and tab pages recursively and hides each button
        /// whose caption, without &amp; and uppercased, lacks FECHAR. Exempt form names sit between
        /// pipes so only whole names match.
        /// </summary>
        public static void setInvisBtns(Control Frm, Form frm) {
            string auxForm = "|frmLogoCtChqPort|";
            if (auxForm.IndexOf("|" + frm.Name + "|") >= 0) return;
            foreach (Control ctrl in Frm.Controls)
                if (ctrl.GetType().ToString().Equals("System.Windows.Forms.GroupBox") ||
                    ctrl.GetType().ToString().Equals("System.Windows.Forms.Panel") ||
                    ctrl.GetType().ToString().Equals("System.Windows.Forms.TabControl") ||
                    ctrl.GetType().ToString().Equals("System.Windows.Forms.TabPage")) setInvisBtns(ctrl, frm);
                else if (ctrl.GetType().ToString().Equals("System.Windows.Forms.Button")) {
                    string auxBtn = ((Button) ctrl).Text.Replace("&", "").ToUpper();
                    if (auxBtn.IndexOf("FECHAR") < 0) ctrl.Visible = false;
                }
        }

        /// <summary>
        /// Forms in the exempt list keep their buttons even while the system is partly locked.
        /// </summary>
        private void frmPadrao_Shown(object sender, EventArgs e) {
            string auxForm = "|frmInputBox|frmExibMsgBolVc|frmNFeFolha|frmOpcoes1|frmOpcoes2|frmOpcoes3|frmOpcoes4|" +
                             "frmFiltCons|";
            if (frmPrincipal.FBloqDir)
                if (!auxForm.Contains("|" + Name + "|")) {
                    MessageBox.Show("O sistema está parcialmente bloqueado!!!", "Exemplo Sistemas", MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop);
                    setInvisBtns(this, this);
                }
        }

        protected override void Dispose(bool disposing) {
            if (disposing)
                if (components != null) {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (frmPadrao));
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(341, 327);
            Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPadrao";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "frmPadrao";
            Shown += frmPadrao_Shown;
            FormClosed += FrmPadraoFormClosed;
            MouseLeave += frmPadrao_MouseLeave;
            MouseMove += frmPadrao_MouseMove;
            KeyDown += FrmPadraoKeyDown;
            ResumeLayout(false);
        }
    }
}
