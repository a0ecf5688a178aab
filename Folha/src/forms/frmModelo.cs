/*
 * Edits stored document models, one per radio button in the group box. getNomArq turns the checked
 * button into a model name, and modExiste uses that name to look the model up through Modelo.
 * BtnBuscArqClick shows the stored text if the model exists; otherwise it lets the user pick a
 * file from the modelosHtml folder and loads it. BtnOkClick asks for confirmation, encodes the
 * text and passes it to infoBD.gravModel under the current name. Any text change enables saving.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmModelo : frmDialogo
    {
        public frmModelo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first checked button in this chain decides the name, starting from rbMod_Resc, which
        /// the designer checks by default. The result is empty when none of the listed buttons is
        /// checked.
        /// </summary>
        private string getNomArq()
        {
            string vRetorno = "";

            if (rbMod_Resc.Checked)
                vRetorno = "RESCISAO";
            else
                if (rbMod_Ficha.Checked)
                    vRetorno = "FICHAFUNC";
                else
                    if (rbMod_TermSalFa.Checked)
                        vRetorno = "SALFAMIL";
                    else
                        if (rbMod_TermVale.Checked)
                            vRetorno = "VALETRANSP";
                        else
                            if (rbMod_CedC.Checked)
                                vRetorno = "COMPREND";
                            else
                                if (rbMod_RecGer.Checked)
                                    vRetorno = "RECIBGER";
                                else
                                    if (rbMod_PortViag.Checked)
                                        vRetorno = "PORTVIAG";
                                    else
                                        if (rbMod_DecViag.Checked)
                                            vRetorno = "DECVIAG";
                                        else
                                            if (rbMod_RelViag.Checked)
                                                vRetorno = "RELVIAG";
                                            else
                                                if (rbMod_ReqDiv.Checked)
                                                    vRetorno = "REQDIVERS";
                                                else
                                                    if (rbMod_DepCta.Checked) vRetorno = "DEPCTA";
            return vRetorno;
        }

        /// <summary>
        /// Returns true and fills vModel with the stored text when setVlrObjChave finds the name;
        /// otherwise it returns false and clears vModel.
        /// </summary>
        private bool modExiste(ref string vModel)
        {
            bool rResult = false;
            Modelo vModelo = new Modelo();

            vModelo.Nome.Value = getNomArq();

            if (vModelo.setVlrObjChave())
            {
                // Encoding.Default matches the encoding BtnOkClick uses, so saved text decodes
                // back to the same characters.
                vModel = Encoding.Default.GetString(vModelo.ModelDc.CodBinario);
                rResult = true;
            }
            else vModel = "";

            vModelo = null;
            return rResult;
        }

        private void BtnBuscArqClick(object sender, EventArgs e)
        {
            string vModel = "";

            if (modExiste(ref vModel))
            {
                edtTexto.Text = vModel;
                // Setting Text fires EdtTextoTextChanged, which enables btnOk, so it is disabled
                // only afterwards: an unedited stored model cannot be saved again.
                btnOk.Enabled = false;
            }
            else
            {
                edtTexto.Text = "";
                OpenFileDialog vArq = new OpenFileDialog();


                // The dialog opens in the modelosHtml folder beside the executable.
                vArq.InitialDirectory = Application.StartupPath + "\\modelosHtml";
                if (vArq.ShowDialog() == DialogResult.OK)
                {
                    System.IO.StreamReader vSourceFile = new System.IO.StreamReader(vArq.FileName, Encoding.Default);
                    String vConteudo = vSourceFile.ReadLine();

                    // ReadLine removes line breaks, so each line is appended with one.
                    while (vConteudo != null)
                    {
                        edtTexto.Text += vConteudo + "\r\n";
                        vConteudo = vSourceFile.ReadLine();
                    }
                    vSourceFile.Close();
                    // A model loaded from a file is not stored yet, so saving is allowed even
                    // before any edit.
                    btnOk.Enabled = true;
                    vSourceFile = null;
                }
                vArq = null;
            }
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja mesmo salvar", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                byte[] vDados = Encoding.Default.GetBytes(edtTexto.Text);
                // The name is read again at save time, so a radio selection changed after loading
                // saves the text under the new name.
                global::Folha.classes.infoBD.gravModel(vDados, getNomArq(), true);

                btnOk.Enabled = false;
            }
        }

        private void EdtTextoTextChanged(object sender, EventArgs e)
        {
            // This also fires on programmatic Text assignments, such as the line-by-line loading.
            if (!btnOk.Enabled) btnOk.Enabled = true;
        }
    }
}
