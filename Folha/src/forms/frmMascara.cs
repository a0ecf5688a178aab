/*
 * Drives a form for registering matrícula masks by binding the before-text, sequence length,
 * after-text, default sector and note fields to one Mascara object. A read-only preview shows the
 * prefix, a "1" zero-padded to the sequence length, and the suffix. Handlers wired when the form
 * is shown fill the key before insert, look up the sector name after loading, default the length
 * to 6 on Novo, and block saving when the preview exceeds 15 characters.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmMascara : frmCadastro
    {
        /// <summary>
        /// This one instance is the form's Objeto, every field's data source and the target of
        /// every handler.
        /// </summary>
        Mascara mask = new Mascara();

        public frmMascara()
        {
            InitializeComponent();
            Objeto = mask;
            ultCpo = edtObserv;
            cpoDescr = edtQtdeSeque;

            utils.setObjSrcRPMControl(mask, this);
            edtTxtAntes.DataField = mask.MascAntes;
            edtQtdeSeque.DataField = mask.QtdSequenc;
            edtTxtApos.DataField = mask.MascApos;
            edtCodSetor.DataField = mask.SetorPadr;
            edtObserv.DataField = mask.Observ;
        }

        private void antInserir()
        {
            mask.Chave.Value = global::Folha.classes.infoBD.getSequencial(mask.Chave);
        }

        private void aoCarrObjeto()
        {
            // An empty sector code clears the description; otherwise the Setor is loaded by that
            // key to show its name.
            if (!mask.SetorPadr.Value.ToString().Equals(""))
            {
                Setor setor = new Setor();
                setor.Chave.Value = mask.SetorPadr.Value;
                setor.setVlrObjChave();
                edtDescSetor.Text = setor.Nome.Value.ToString();
                setor = null;
            }
            else edtDescSetor.Text = "";
        }

        private void ajustMatrExib()
        {
            int qtd = 0;
            // Non-numeric text leaves qtd at 0, so "1" stays unpadded; e.g. "AB", 4, "X" gives
            // "AB0001X".
            int.TryParse(edtQtdeSeque.Text, out qtd);

            edtResultMatr.Text = edtTxtAntes.Text.Trim()
                + "1".PadLeft(qtd, '0')
                + edtTxtApos.Text.Trim();
        }

        private void clicNovo(object sender, EventArgs e)
        {
            edtTxtAntes.Focus();
            edtQtdeSeque.Text = "6";
            ajustMatrExib();
        }

        private void antClicSalv(ref bool cancel)
        {
            // The preview length is the resulting matrícula length, so it is checked before
            // saving.
            if (edtResultMatr.Text.Length > 15)
            {
                cancel = true;
                MessageBox.Show("A matrícula não poderá ultrapassar 15 caracteres!!!",
                "Exemplo Sistemas", MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
                edtQtdeSeque.Focus();
            }
            else if (!cancel) ActiveControl = null;
        }

        private void frmMascara_Shown(object sender, EventArgs e)
        {
            mask.OnBeforeInsert += antInserir;
            mask.OnAfterLoadControl += aoCarrObjeto;
            btnNovo.Click += clicNovo;
            BefCcSalv += antClicSalv;
            btnSetor.ObjConsulta = new Setor();
            btnSetor.IndxCpoCodRet = 0;
            // The lookup returns column 0 as the code into edtCodSetor and column 1 as the name
            // into edtDescSetor.
            btnSetor.IndxCpoDescRet = 1;
            btnSetor.CpoCodigo = edtCodSetor;
            btnSetor.CpoDescricao = edtDescSetor;
        }

        private void edtTxtAntes_Leave(object sender, EventArgs e)
        {
            ajustMatrExib();
        }
    }
}
