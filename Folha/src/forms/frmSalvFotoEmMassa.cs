/*
 * When shown, the form asks for a folder, walks it and every subfolder for .jpg/.jpeg files, looks
 * up a Servidor using the digits taken from each file name, and lists each match (formatted CPF,
 * name, file path) sorted by name. FTblServ collects the rows across the recursive scan and is
 * shown through a sorted copy. Moving through the grid shows the stored photo beside the new file.
 * Saving requires an authorization check and a confirmation, then writes each listed file as the
 * photo for its CPF, with a cancel check before each row.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmSalvFotoEmMassa : frmDialogo
    {
        public frmSalvFotoEmMassa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by every recursive call of buscServFotos, so matches from all subfolders end up
        /// in one table.
        /// </summary>
        DataTable FTblServ = new DataTable();
        private void buscServFotos(string NomeDir, string dirPrinc)
        {
            // The method calls itself per subfolder, so the columns are created only on the first
            // call.
            if (FTblServ.Columns.Count == 0)
            {
                FTblServ.Columns.Add("CPF");
                FTblServ.Columns.Add("NOME");
                FTblServ.Columns.Add("PATH");
            }

            DirectoryInfo direInf = new DirectoryInfo(NomeDir);
            try
            {               
                FileInfo[] filesInf = direInf.GetFiles();
                
                lblQtdLoc.Text = "Pasta: " + NomeDir;
                bool FEncerrar = false;

                foreach (FileInfo arq in filesInf)
                {                    
                    Application.DoEvents();
                    string strArq = NomeDir.Substring(NomeDir.IndexOf(dirPrinc) + dirPrinc.Length);
                    if (strArq.Length > 0 && (strArq[0].ToString().Equals(@"\") || strArq[0].ToString().Equals("/")))
                        strArq = strArq.Remove(0, 1);

                    // The extension is upper-cased first, so ".Jpeg" or ".jpg" both match.
                    bool isJPG = arq.Extension.ToUpper().Equals(".JPG") || arq.Extension.ToUpper().Equals(".JPEG");
                    if (isJPG)
                    {
                        // The value Funcao.soNumero returns for the file name is the lookup key;
                        // an empty result skips the file without a lookup.
                        string cpf = Funcao.soNumero(arq.Name);
                        if (!cpf.Equals(""))
                        {
                            object chavServ = (object)cpf;
                            Servidor Serv = new Servidor();
                            Serv = Serv.getServidor(chavServ);

                            // A row is added only when Funcao.chavNula does not report the lookup
                            // as empty, so unmatched files are left out silently.
                            if (!Funcao.chavNula(Serv))
                                FTblServ.Rows.Add(
                                     Funcao.FmtCNPJ_CPF(Serv.Cpf.Value.ToString())
                                    , Serv.Nome.Value.ToString()
                                    , arq.FullName);
                            
                            Serv = null;
                        }
                        Application.DoEvents();
                    }
                }

                // Subfolders are scanned after the folder's own files; the display order comes
                // from the later sort by NOME.
                DirectoryInfo[] subDirectorios = direInf.GetDirectories();
                foreach (DirectoryInfo subPastas in subDirectorios)
                    if (!FEncerrar)
                        buscServFotos(subPastas.FullName, dirPrinc);

            }
            catch { }
        }

        private void frmSalvFotoEmMassa_Shown(object sender, EventArgs e)
        {
            // Called first, before the folder is chosen and before any photo lookup or display in
            // this form.
            global::Folha.forms.frmFinanceiro.conecBDFoto();
            lblQtdLoc.Text = "";
            FolderBrowserDialog PasArq = new FolderBrowserDialog();
            PasArq.Description = "Informe a pasta que contém as fotos (as sub-pastas serão analisadas também)";
            PasArq.ShowNewFolderButton = false;
            if (PasArq.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("Aguarde, validando as imagens...");
                // dirPrinc is the parent of the chosen folder; for a drive root GetDirectoryName
                // returns null and the chosen path itself is used.
                buscServFotos(PasArq.SelectedPath, Path.GetDirectoryName(PasArq.SelectedPath) ?? PasArq.SelectedPath);
                utils.finalParada();
                
                FTblServ.DefaultView.Sort = "NOME";
                // ToTable copies the view, so the grid holds its own name-sorted table and its row
                // order is that sort, not the scan order.
                lista.DataSource = FTblServ.DefaultView.ToTable();
                lista.Columns["NOME"].Width = 330;

                // Example: 3 rows gives "3 servidores localizados..."; 0 and 1 get their own
                // wording.
                if (FTblServ.Rows.Count == 0)
                    lblQtdLoc.Text = "Nenhum servidor foi localizado com imagem compatível com CPF";
                else if (FTblServ.Rows.Count == 1)
                    lblQtdLoc.Text = "Um servidor foi localizado com imagem compatível com CPF";
                else
                    lblQtdLoc.Text = FTblServ.Rows.Count.ToString() + " servidores localizados com imagens compatíveis com CPF";
            }

            PasArq.Dispose();
        }
        
        private void attExibFoto()
        {
            // Nothing is shown when no row is current, such as an empty grid.
            if (lista.CurrentRow == null)
                return;
            global::Folha.forms.frmFinanceiro.exibFotoByCPF(fotoAtual, lista.CurrentRow.Cells["CPF"].Value.ToString());
            fotoNova.Load(lista.CurrentRow.Cells["PATH"].Value.ToString());
        }

        private void lista_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            attExibFoto();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Usuario Aut = new Usuario();
            
            // Permission code 6 must pass before the question appears; the default button is No,
            // so Enter does not start the save.
            if (frmLogin.Autoriza(Aut, 6))
            if (MessageBox.Show("Deseja mesmo salvar as fotos atuais pelas novas fotos da relação acima?"
                , "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question
                , MessageBoxDefaultButton.Button2)== System.Windows.Forms.DialogResult.Yes)
            {
                utils.inicParada("Aguarde, salvando as fotos...");
                bool foiCanceladoOProcesso = false;
                // Iterates the grid's sorted copy, not FTblServ, so rows are saved in name order.
                for (int lin = 0; lin < lista.Rows.Count; lin++)
                {
                    // Checked before each row; on cancel the rows already processed stay saved.
                    if (utils.cancParada(lista.Rows.Count, true))
                    {
                        foiCanceladoOProcesso = true;
                        break;
                    }

                    frmFinanceiro.deArqParaFoto(
                        lista.Rows[lin].Cells["PATH"].Value.ToString(),
                        lista.Rows[lin].Cells["CPF"].Value.ToString()
                        );
                }
                utils.finalParada();
                if (foiCanceladoOProcesso)
                    Funcao.msgErroSimpl("O Processo foi cancelado pelo usuário!!!");

                lista.Focus();
                // Reloads the current row's photos so the left box reflects what was just written.
                attExibFoto();
            }

            Aut = null;
        }
    }
}
