/*
 * Gathers the static helpers the payroll forms share: a single wait window with progress bars and
 * a cancel flag, copying and lookup between grids, DataTables and DataRows, binding and enabling
 * of the custom field controls, XML and database-backed settings, input dialogs, SOAP proxy
 * set-up, decryption of datasets, Access file caching and parameterised queries. The wait window
 * is one static form, so inicParada or inicParadaBkp must run before cancParada, attPgThr or
 * limpProgThr, and finalParada closes it. frmPrincipal.FTemAguarAber mirrors whether that window
 * is open, so routines such as checkListView and setTblAcess open and close their own window only
 * when none is showing. Settings flow through getVlrConfig/setVlrConfig for the local
 * configura.xml and through getCfgExtra/setCfgExtra for the CONF_EXTRAS table keyed by user.
 * Remote SQL runs through execInstrBase, and callers recognise a successful reply by its ID000
 * prefix.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.OleDb;
using System.Xml;
using Folha.forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using System.Diagnostics;
using System.Collections.Generic;
using comum;

namespace Folha.classes
{
    /// <summary>
    /// Holds only static members. The public constructor creates an instance with no state of its
    /// own, since everything shared lives in the static aguarde field and in frmPrincipal flags.
    /// </summary>
    public class utils
    {
        /// <summary>
        /// The one wait window that every progress method acts on. It is null until the first
        /// inicParada, and finalParada disposes it but leaves the reference in place, so
        /// inicParadaAux disposes any previous instance before creating a new one.
        /// </summary>
        private static frmAguarde aguarde = null;

        public utils()
        {
        }

        /// <summary>
        /// Builds and shows the wait window. A left and top of -1 keep the form's own start
        /// position; any other value makes the form borderless and places it by hand, and reduzido
        /// also swaps to the small labels and shrinks the layout.
        /// </summary>
        private static void inicParadaAux(string texto, int left, int top, bool reduzido)
        {
            // a wait window opened inside another takes its place (the other stayed on the screen, out of reach)
            if (aguarde != null)
                aguarde.Dispose();
            // The flag is raised before the form exists, so checks elsewhere (checkListView,
            // setTblAcess, attTitParada) already see a window as open; finalParada lowers it.
            if (!frmPrincipal.FTemAguarAber)
                frmPrincipal.FTemAguarAber = true;
            aguarde = new frmAguarde(texto);
            // Pumps pending window messages so the screen keeps repainting while the caller's long
            // operation holds the UI thread.
            Application.DoEvents();
            aguarde.Height = 118;
            aguarde.lblRest.Text = "";
            // FAuxAguard is an extra caption shared through frmPrincipal. When it is set, it is
            // appended to the title after a space, and auxcancParada appends it again on each
            // progress step.
            if (!frmPrincipal.FAuxAguard.Equals(""))
            {
                aguarde.Text += " " + frmPrincipal.FAuxAguard;
                Application.DoEvents();
            }
            // The animation timer runs only until the first progress step, because auxcancParada
            // switches it off when it first shows the progress bar.
            aguarde.timer1.Enabled = true;
            if (left != -1 || top != -1)
            {
                if (reduzido)
                {
                    aguarde.btnCancelar.Visible = false;
                    aguarde.lblAguarde.Visible = false;
                    aguarde.lblRest.Visible = false;
                    aguarde.lblAguardePeq.Visible = true;
                    aguarde.lblAguardePeq.Text = texto;
                    aguarde.lblEtapPeq.Visible = true;
                    aguarde.lblEtapPeq.Text = frmPrincipal.FAuxAguard;
                    // The bar's top is computed from the height before it is halved, so with a
                    // height of 118 the bar sits at 29.
                    aguarde.progresso.Top = aguarde.Height / 4;
                    aguarde.progresso.Left = aguarde.progresso.Left / 2;
                    aguarde.progresso.Width = aguarde.progresso.Width / 3 * 2;
                    aguarde.Width = aguarde.Width / 3 * 2;
                    aguarde.Height = aguarde.Height / 2;
                } // End If 

                // An explicit position removes the border and needs FormStartPosition.Manual;
                // without it, Top and Left set before Show would be replaced by the default
                // placement.
                aguarde.FormBorderStyle = FormBorderStyle.None;
                aguarde.StartPosition = FormStartPosition.Manual;
                aguarde.Top = top;
                aguarde.Left = left;
            } // End If 

            Application.DoEvents();
            aguarde.Show();
            Application.DoEvents();
            aguarde.Refresh();
        }

        /// <summary>
        /// Opens the full-size wait window at its default position, with texto as the message.
        /// </summary>
        public static void inicParada(string texto)
        {
            inicParadaAux(texto, -1, -1, false);
        }
        /// <summary>
        /// Opens the reduced wait window near the lower right of the primary screen's working area.
        /// An empty texto is replaced by a default message.
        /// </summary>
        public static void inicParadaBkp(string texto)
        {
            if (texto.Equals(""))
                texto = "Enviando back-up ao servidor...";
            // The position is the working area minus a sixth of its width and an eleventh of its
            // height. On a 1920 x 1040 area, left = 1920 - 320 = 1600 and top = 1040 - 94 = 946.
            int l = Screen.PrimaryScreen.WorkingArea.Width;
            int t = Screen.PrimaryScreen.WorkingArea.Height;

            int i = 0;
            // The quotient is already an int, so the TryParse round trip always succeeds and just
            // copies the value into i.
            int.TryParse((l / 6).ToString(), out i);
            l -= i;

            i = 0;
            int.TryParse((t / 11).ToString(), out i);
            t -= i;

            inicParadaAux(texto, l, t, true);
        }

        /// <summary>
        /// Maps the thread number to one of three extra progress bars and its label. The bar is
        /// returned and the label is written through lblThr. Any seqThread other than "1", "2" or
        /// "3" returns null and leaves lblThr unchanged, so callers must pass one of those three
        /// values.
        /// </summary>
        private static ProgressBar getpbThr(string seqThread, ref Label lblThr)
        {
            ProgressBar pbThr = null;
            if (seqThread.Equals("1"))
            {
                pbThr = aguarde.progThr1;
                lblThr = aguarde.lblThr1;
            }
            else if (seqThread.Equals("2"))
            {
                pbThr = aguarde.progThr2;
                lblThr = aguarde.lblThr2;
            }
            else if (seqThread.Equals("3"))
            {
                pbThr = aguarde.progThr3;
                lblThr = aguarde.lblThr3;
            } // End If 
            return pbThr;
        }

        /// <summary>
        /// Advances one thread's progress bar by one step. The first call for a thread is detected
        /// by its bar still being hidden; that call grows the window to 202 pixels to reveal the
        /// extra bars and sets Maximum to qtdeReg. Because Maximum is set only then, qtdeReg must
        /// stay the same for the whole run of a thread.
        /// </summary>
        public static void attPgThr(string seqThread, int qtdeReg)
        {
            Label lblThr = null;
            ProgressBar pbThr = getpbThr(seqThread, ref lblThr);
            if (!pbThr.Visible)
            {
                aguarde.Height = 202;
                pbThr.Visible = true;
                lblThr.Visible = true;
                pbThr.Maximum = qtdeReg;
                pbThr.Value = 0;
            } // End If 
            // Setting Value past Maximum throws, so attPgThr may be called at most qtdeReg times
            // per thread. After the third call of ten, the label reads "3 de 10".
            pbThr.Value++;
            lblThr.Text = pbThr.Value.ToString() + " de " + qtdeReg.ToString();
            lblThr = null;
            pbThr = null;
            Application.DoEvents();
        }

        /// <summary>
        /// Resets one thread's bar to zero and shows a cancelling message in its label. The bar
        /// stays visible, so a later attPgThr counts up from zero against the old Maximum.
        /// </summary>
        public static void limpProgThr(string seqThread)
        {
            Label lblThr = null;
            ProgressBar pbThr = getpbThr(seqThread, ref lblThr);
            pbThr.Value = 0;
            lblThr.Text = "Cancelando...";
            lblThr = null;
            pbThr = null;
            Application.DoEvents();
        }

        /// <summary>
        /// Advances the main progress bar by one step and returns whether the user pressed cancel.
        /// The first call shows the bar, stops the animation timer and fixes Maximum at qtdeReg. A
        /// permCanc of false hides the cancel button on every call, while true reveals it only on
        /// that first call.
        /// </summary>
        private static bool auxcancParada(int qtdeReg, bool permCanc)
        {
            if (!permCanc)
                if (aguarde.btnCancelar.Visible) aguarde.btnCancelar.Visible = false;
            if (!aguarde.progresso.Visible)
            {
                aguarde.timer1.Enabled = false;
                if (permCanc) aguarde.btnCancelar.Visible = true;
                aguarde.progresso.Visible = true;
                aguarde.progresso.Maximum = qtdeReg;
                aguarde.progresso.Value = 0;
            } // End If 
            frmPrincipal.FOcioso = 0;
            // The guard stops Value at Maximum, so calls beyond qtdeReg keep the bar full instead
            // of throwing.
            if (aguarde.progresso.Value < aguarde.progresso.Maximum) aguarde.progresso.Value++;
            aguarde.lblRest.Text = "Processando: " + aguarde.progresso.Value.ToString() + " de " + qtdeReg.ToString();
            if (qtdeReg > 0)
            {
                // The percentage is integer arithmetic on the steps done: 37 steps of 150 gives
                // 3700 / 150 = 24%. It goes to the title in the full layout or to the small label
                // in the reduced one. A qtdeReg of zero skips this block and so avoids a division
                // by zero.
                string S = (aguarde.progresso.Value * 100 / qtdeReg).ToString() + "%";
                if (aguarde.lblAguarde.Visible)
                    aguarde.Text = "Exemplo Sistemas - " + S;
                else
                    aguarde.lblAguardePeq.Text = "Progresso...(" + S + ")";
            }
            if (!frmPrincipal.FAuxAguard.Equals(""))
                aguarde.Text += " " + frmPrincipal.FAuxAguard;
            // Once cancel is pressed, the button is disabled so it cannot be pressed again, and
            // the message switches to cancelling. The caller still has to stop its own loop when
            // this method returns true.
            if (aguarde.Cancelou && aguarde.btnCancelar.Visible)
            {
                aguarde.btnCancelar.Enabled = false;
                aguarde.lblRest.Text = "Cancelando...";
            } // End If 
            Application.DoEvents();
            return aguarde.Cancelou;
        }

        /// <summary>
        /// Progress step with cancelling allowed by default.
        /// </summary>
        public static bool cancParada(int qtdeReg, bool permCanc = true)
        {
            return auxcancParada(qtdeReg, permCanc);
        }


        /// <summary>
        /// Takes the same progress step, then replaces the large message label with txtExtra when
        /// txtExtra is not empty. The cancel flag is read before the label changes.
        /// </summary>
        public static bool cancParada(int qtdeReg, bool permCanc, string txtExtra)
        {
            bool auxRetor = auxcancParada(qtdeReg, permCanc);
            if (!txtExtra.Equals(""))
            {
                aguarde.lblAguarde.Text = txtExtra;
                Application.DoEvents();
            } // End If 
            return auxRetor;
        }

        /// <summary>
        /// Changes the title only while the flag says a wait window is open.
        /// </summary>
        public static void attTitParada(string titExibir)
        {
            if (frmPrincipal.FTemAguarAber)
            {
                aguarde.Text = titExibir;
                Application.DoEvents();
            } // End If 
        }

        /// <summary>
        /// Closes the wait window and keeps its last position in frmPrincipal.FTopAguar and
        /// FLeftAguar for later use. Any exception thrown here is swallowed.
        /// </summary>
        public static void finalParada()
        {
            try
            {
                frmPrincipal.FTopAguar = aguarde.Top;
                frmPrincipal.FLeftAguar = aguarde.Left;
                frmPrincipal.FTemAguarAber = false;
                if (aguarde != null)
                    aguarde.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Checks or unchecks every item of a ListView. The list is hidden during the loop so it is
        /// not repainted for each item. The wait window is opened and closed here only when none
        /// was already open; otherwise the caller's window is left untouched and its progress is
        /// not advanced.
        /// </summary>
        public static void checkListView(ListView lista, bool marca)
        {
            lista.Visible = false;
            bool aux = frmPrincipal.FTemAguarAber;
            string txtAguar = "Aguarde, selecionando todos...";
            if (!marca)
                txtAguar = "Aguarde, desmarcando todos...";
            if (!aux)
                inicParada(txtAguar);
            for (int cont = 0; cont < lista.Items.Count; cont++)
            {
                if (!aux)
                    cancParada(lista.Items.Count, false);
                lista.Items[cont].Checked = marca;
            } // End For 

            lista.Visible = true;
            if (!aux)
                finalParada();
        }

        /// <summary>
        /// Formats a value for a fixed-width text file. Accents, question marks, commas and the
        /// literal "(P)" are removed, and forAjusStr strips dots, hyphens and extra spaces. The
        /// result is cut to tamCamp characters, then filled to exactly tamCamp with '0' for numeric
        /// ('N') fields or with spaces for any other tipo, aligned as Funcao.inserCarac does for
        /// the Align value given.
        /// </summary>
        public static string fmtTextArq(char tipo, string texto, int tamCamp)
        {
            texto = Funcao.RemoveAcento(texto);
            texto = texto.Replace("?", "");
            texto = texto.Replace(",", "");
            texto = texto.Replace("(P)", "");
            texto = forAjusStr(texto);
            // Truncation comes before padding, so a 12-character name in a 10-character field
            // keeps only its first 10 characters.
            if (texto.Length > tamCamp)
                texto = texto.Substring(0, tamCamp);
            if (tipo == 'N')
                return Funcao.inserCarac(Tipos.Align.left, texto, tamCamp, '0');
            else
                return Funcao.inserCarac(Tipos.Align.rigth, texto, tamCamp, ' ');
        }

        /// <summary>
        /// Returns eight zeros for a blank date. Otherwise texto is parsed with Convert.ToDateTime
        /// under the current culture, its time is dropped, and the date is formatted with formato;
        /// text that cannot be parsed throws.
        /// </summary>
        public static string fmtTextDataArq(string texto, string formato)
        {
            if (texto.Trim().Equals(""))
                return "00000000";
            else
            {
                DateTime data = Convert.ToDateTime(texto);
                data = data.Date;
                return data.ToString(formato);
            } // End If 
        }

        /// <summary>
        /// Walks a control tree and sets ObjSource to obj on every custom field control it finds.
        /// GroupBox, Panel, TabControl and TabPage are descended recursively. Matching is by exact
        /// full type name, so subclasses of these types are neither descended nor bound.
        /// </summary>
        public static void setObjSrcRPMControl(SYRELINClassBD obj, Control contaner)
        {
            foreach (Control item in contaner.Controls)
            {
                if (item.GetType().ToString() == "System.Windows.Forms.GroupBox" || item.GetType().ToString() == "System.Windows.Forms.Panel" || item.GetType().ToString() == "System.Windows.Forms.TabControl" || item.GetType().ToString() == "System.Windows.Forms.TabPage") // Se for do tipo GroupBox, Panel ou tabcontrol, chama a função recursiva.
                    setObjSrcRPMControl(obj, item);
                else if (item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINLabel" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox")
                {
                    switch (item.GetType().ToString())
                    {
                        case "Componentes.SYRELIN.Bases.Controle.JalvoTix":
                            JalvoTix cpoAux = (JalvoTix)item;
                            cpoAux.ObjSource = obj;
                            break;
                        case "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit":
                            SYRELINMaskEdit cpoAux2 = (SYRELINMaskEdit)item;
                            cpoAux2.ObjSource = obj;
                            break;
                        case "Componentes.SYRELIN.Bases.Controle.SYRELINLabel":
                            SYRELINLabel cpoAux3 = (SYRELINLabel)item;
                            cpoAux3.ObjSource = obj;
                            break;
                        case "Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton":
                            SYRELINRadioButton cpoAux4 = (SYRELINRadioButton)item;
                            cpoAux4.ObjSource = obj;
                            break;
                        case "Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox":
                            SYRELINCheckBox cpoAux5 = (SYRELINCheckBox)item;
                            cpoAux5.ObjSource = obj;
                            break;
                    } // End Select
                } // End If 
            } // End Foreach 
        }

        /// <summary>
        /// Copies the grid's current row into obj's fields by matching each column's Name, in upper
        /// case, against NomField. Both Value and OldValue are set, so the object starts with no
        /// pending change. obj is put in dsLoad state first, even when the grid has no rows.
        /// </summary>
        public static void setVlrObj_DataGridView(DataGridView lista, ref SYRELINClassBD obj)
        {
            obj.State = Tipos.State.dsLoad;
            if (lista.Rows.Count > 0)
            {
                string vlrCpo;
                for (int i = 0; i < lista.Columns.Count; i++)
                {
                    // Every cell of the current row is read, so CurrentRow must be set whenever
                    // rows exist, and a null cell value would throw here.
                    vlrCpo = lista.CurrentRow.Cells[i].Value.ToString();
                    for (int cont = 0; cont < obj.Campos.Length; cont++)
                    {
                        if (obj.Campos[cont].NomField == lista.Columns[i].Name.ToUpper())
                        {
                            obj.Campos[cont].Value = vlrCpo;
                            obj.Campos[cont].OldValue = vlrCpo;
                            #region "Atualiza a variável de código binário se for binField"
                            // Only for a binary field on a ModelPers object, the text is also kept
                            // as bytes in ModelDc.CodBinario, using the system default encoding.
                            if (obj.Campos[cont].GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField") && obj.ToString().Equals("Folha.ModelPers"))
                                ((ModelPers)obj).ModelDc.CodBinario = Encoding.Default.GetBytes(vlrCpo); // Usado no action da classe ModelPers para gravar lenth(cod_binario) e não o campo em si (agilizar)
                            #endregion
                            // Stops at the first field with the same name, so any later field with
                            // a duplicate NomField is never filled.
                            break;
                        } // End If 
                    } // End For
                } // End For
            } // End If 
        }

        /// <summary>
        /// Enables or disables the editable custom controls in a control tree, recursing into the
        /// same container types as setObjSrcRPMControl. Labels are not touched here, but
        /// SYRELINBtnCons buttons are.
        /// </summary>
        public static void setEnabCampos(Control contaner, bool habilita)
        {
            foreach (Control item in contaner.Controls)
            {
                if (item.GetType().ToString() == "System.Windows.Forms.GroupBox" || item.GetType().ToString() == "System.Windows.Forms.Panel" || item.GetType().ToString() == "System.Windows.Forms.TabControl" || item.GetType().ToString() == "System.Windows.Forms.TabPage") // Se for do tipo GroupBox, Panel ou TabPage, chama a função recursiva.
                    setEnabCampos(item, habilita);
                else if (item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox" || item.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton")
                {
                    // Essa proteção try/catch está sendo usada para se caso esteja alterando habilitar - Ex.: em um agilizaca FINANC, tem campos que eu não quero habilitar, mas preciso que ele inclua na lista de 
                    // controles pois estou usando o classname para ajustar alguma coisa (Só usado no caso de MaskEdit, para atribuir Mask na devida troca de status.
                    try
                    {
                        item.Enabled = habilita;
                    }
                    catch
                    {
                        // A control whose Enabled setter throws is skipped, and the walk continues
                        // with the next one.
                        continue;
                    }
                }
            } // End Foreach 
        }
        /// <summary>
        /// Runs obj's lookup dialog. When the field at indxCpoRet comes back non-blank, it writes
        /// that value to cpoCod and sends a TAB; focusing cpoCod first makes the TAB keystroke move
        /// focus on from that field.
        /// </summary>
        public static void clicBtnConsOBJ(SYRELINClassBD obj, int indxCpoRet, JalvoTix cpoCod)
        {
            cpoCod.Focus();
            obj.Consultar("");
            if (!obj.Campos[indxCpoRet].Value.ToString().Trim().Equals(""))
            {
                cpoCod.Text = obj.Campos[indxCpoRet].Value.ToString();
                SendKeys.Send("{TAB}");
            } // End If 
        }

        /// <summary>
        /// Copies a DataGridView into a new DataTable of string columns, named by column Name
        /// (colDoNome) or by HeaderText. soVisivel keeps only visible columns and cells, and qtdMax
        /// caps the number of rows copied. Null cells are left as DBNull.
        /// </summary>
        private static DataTable auxGetTblDGV(DataGridView lista, int qtdMax, bool soVisivel, bool colDoNome)
        {
            DataTable tblAux = new DataTable();
            double numDouB = 0;

            // Colocando as colunas e cabeçalhos no DataTable.
            for (int i = 0; i < lista.Columns.Count; i++)
                if (lista.Columns[i].Visible || !soVisivel)
                    if (colDoNome)
                        tblAux.Columns.Add(lista.Columns[i].Name);
                    else
                        tblAux.Columns.Add(lista.Columns[i].HeaderText);

            // Inserir as linhas ao DataTable.
            for (int i = 0; i < lista.Rows.Count; i++)
            {
                DataRow linTbl = tblAux.NewRow();
                for (int j = 0; j < lista.Columns.Count; j++)
                {
                    if (lista.Rows[i].Cells[j].Value != null)
                        if (lista.Rows[i].Cells[j].Visible || !soVisivel)
                        {
                            // Columns formatted "n" are parsed as double under the current culture
                            // and rewritten with two decimals. Text that does not parse becomes
                            // zero with two decimals, because TryParse sets numDouB to 0 on
                            // failure.
                            if (lista.Columns[j].DefaultCellStyle.Format.Equals("n"))
                            {
                                double.TryParse(lista.Rows[i].Cells[j].Value.ToString().Trim(), out numDouB);
                                linTbl[colDoNome ? lista.Columns[j].Name : lista.Columns[j].HeaderText] = string.Format("{0:N2}", numDouB);
                            }
                            else if (colDoNome)
                                linTbl[lista.Columns[j].Name] = lista.Rows[i].Cells[j].Value.ToString().Trim();
                            else
                                linTbl[lista.Columns[j].HeaderText] = lista.Rows[i].Cells[j].Value.ToString().Trim();
                        } // End If 
                } // End For
                tblAux.Rows.Add(linTbl);
                // The check comes after the row is added, so exactly qtdMax rows are copied when
                // the grid has more. With qtdMax 3, rows 0, 1 and 2 are added and the loop stops
                // because 2 + 2 > 3. A qtdMax of 0 or 1 still copies one row, and the overloads
                // pass Rows.Count + 1 so that nothing is cut.
                if (i + 2 > qtdMax)
                    break;
            } // End For
            return tblAux;
        }

        /// <summary>
        /// Copies all rows and columns, with columns named by column Name.
        /// </summary>
        public static DataTable getTblDGV(DataGridView lista)
        {
            return auxGetTblDGV(lista, lista.Rows.Count + 1, false, true);
        }

        /// <summary>
        /// Copies at most qtdMax rows and all columns, with columns named by column Name.
        /// </summary>
        public static DataTable getTblDGV(DataGridView lista, int qtdMax)
        {
            return auxGetTblDGV(lista, qtdMax, false, true);
        }

        public static DataTable getTblDGV(DataGridView lista, bool soVisivel)
        {
            return auxGetTblDGV(lista, lista.Rows.Count + 1, soVisivel, true);
        }

        /// <summary>
        /// A colDoTitulo of true means HeaderText is used, so the flag is passed inverted as
        /// colDoNome.
        /// </summary>
        public static DataTable getTblDGV(DataGridView lista, bool soVisivel, bool colDoTitulo)
        {
            return auxGetTblDGV(lista, lista.Rows.Count + 1, soVisivel, !colDoTitulo);
        }

        /// <summary>
        /// Returns an empty table with one string column per grid column Name, visible or not.
        /// </summary>
        public static DataTable getColTblDGV(DataGridView lista)
        {
               DataTable tblAux = new DataTable();

            // Colocando as colunas e cabeçalhos no DataTable.
            for (int i = 0; i < lista.Columns.Count; i++)
                tblAux.Columns.Add(lista.Columns[i].Name);
            return tblAux;
        }

        /// <summary>
        /// Retorna um DataTable a partir de um DataReader.
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public static DataTable getTblDR(IDataReader dataReader)
        {
            // The reader's schema table has one row per result column. Its ColumnName and DataType
            // entries define the returned table, and each type is resolved from its full name with
            // Type.GetType.
            DataTable dataTable = dataReader.GetSchemaTable();
            DataTable dtRetor = new DataTable();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                DataColumn dataColumn = new DataColumn();
                dataColumn.ColumnName = dataRow["ColumnName"].ToString();
                dataColumn.DataType = Type.GetType(dataRow["DataType"].ToString());
                dtRetor.Columns.Add(dataColumn);
            }

            // Reads to the end, so the reader is consumed when this returns. Values, including
            // DBNull, are copied by position.
            while (dataReader.Read())
            {
                DataRow dataRow = dtRetor.NewRow();
                for (int i = 0; i < dtRetor.Columns.Count; i++) // Copia todas as colunas do registro
                {
                    dataRow[i] = dataReader[i];
                } // End For 

                dtRetor.Rows.Add(dataRow);
            }
            return dtRetor;
        }

        /// <summary>
        /// Moves the grid's binding position to the first row whose cell in column campo equals
        /// valor, using an exact string comparison, and returns whether such a row was found. Any
        /// exception, such as an unknown column or a null cell, ends the search and returns false.
        /// </summary>
        public static bool posDGV(DataGridView lista, string campo, string valor)
        {
            bool pos = false;
            for (int i = 0; i < lista.Rows.Count; i++)
            {
                try
                {
                    if (lista.Rows[i].Cells[campo].Value.ToString() == valor)
                    {
                        // When the match is row 0 and another row exists, the position is moved to
                        // 1 and back, so the currency manager registers a move even if row 0 was
                        // already current.
                        if (i == 0 && lista.Rows.Count > 1)
                            lista.BindingContext[lista.DataSource].Position = 1;
                        lista.BindingContext[lista.DataSource].Position = i;
                        pos = true;
                        break;
                    }
                }
                catch 
                {
                    break; 
                }
            }
            return pos;
        }

        /// <summary>
        /// Runs the same search by column index, without exception handling. A match on a grid with
        /// no DataSource stops the search and returns false without moving anything.
        /// </summary>
        public static bool posDGV(DataGridView lista, int idxCpo, string valor)
        {
            bool pos = false;
            for (int i = 0; i < lista.Rows.Count; i++)
            {
                if (lista.Rows[i].Cells[idxCpo].Value.ToString() == valor)
                {
                    if (lista.DataSource != null)
                    {
                        lista.BindingContext[lista.DataSource].Position = i;
                        pos = true;
                    } // End If 
                    break;
                }
            }
            return pos;
        }

        /// <summary>
        /// Finds the first row where every named column equals the value at the same index. campo
        /// and valor are parallel arrays, and valor must be at least as long as campo.
        /// </summary>
        public static bool posDGVMulCpo(DataGridView lista, string[] campo, string[] valor)
        {
            bool pos = false;
            int beven;
            for (int i = 0; i < lista.Rows.Count; i++)
            {
                beven = 0;
                for (int j = 0; j < campo.Length; j++)
                    if (lista.Rows[i].Cells[campo[j]].Value.ToString().Equals(valor[j]))
                        beven++;
                // beven counts the columns that matched, so a row is taken only when the count
                // equals campo.Length. With an empty campo, the first row matches.
                if (beven == campo.Length)
                {
                    lista.BindingContext[lista.DataSource].Position = i;
                    pos = true;
                    break;
                } // End If 
            } // End For 
            return pos;
        }

        /// <summary>
        /// Finds the next row after the current one whose column campo contains valor, ignoring
        /// accents. The cell text is upper-cased but valor is not, so valor must already be in
        /// upper case for letters to match.
        /// </summary>
        public static bool posDGVLike(DataGridView lista, string campo, string valor)
        {
            valor = Funcao.RemoveAcento(valor);
            bool pos = false;
            lista.Focus();
            // The search starts below the current row, so repeated calls step through successive
            // matches. It does not wrap to the top, and a missing column or a null cell ends it.
            int indx = lista.CurrentRow.Index + 1;
            for (int i = indx; i < lista.Rows.Count; i++)
            {
                try
                {
                    if (Funcao.RemoveAcento(lista.Rows[i].Cells[campo].Value.ToString().ToUpper()).Contains(valor))
                    {
                        lista.BindingContext[lista.DataSource].Position = i;
                        pos = true;
                        break;
                    }
                }
                catch { break; }
            }
            return pos;
        }

        /// <summary>
        /// Returns the first row where campo equals vlrLocaliz, found through DataTable.Select. A
        /// null table, a null or blank value, or a table without columns all give null.
        /// </summary>
        public static DataRow getLinhaTBL(DataTable tbl, string campo, string vlrLocaliz)
        {
            if (tbl == null) return null;
            else if (vlrLocaliz == null) return null;
            else if (tbl.Columns.Count == 0) return null;
            else if (!vlrLocaliz.Trim().Equals(""))
            {
                // The value is placed between single quotes in the filter expression, so campo
                // must be a column name Select accepts, and the comparison follows that column's
                // type.
                DataRow[] drRetor = tbl.Select(campo + " = '" + vlrLocaliz + "'");
                if (drRetor.Length != 0)
                    return drRetor[0];
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Searches on two columns by string comparison. Blank or null values, a null table, or a
        /// table without columns give null, and when several rows match, the loop keeps the last
        /// one.
        /// </summary>
        public static DataRow getLinhaTBL(DataTable tbl, string campo1, string campo2, string vlrLocaliz1, string vlrLocaliz2)
        {
            if (vlrLocaliz1 == null || vlrLocaliz2 == null || tbl == null) return null;
            else if (tbl.Columns.Count == 0) return null;
            else
            {
                DataRow reg = null;
                if (!vlrLocaliz1.Trim().Equals("") && !vlrLocaliz2.Trim().Equals(""))
                {
                    foreach (DataRow linha in tbl.Rows)
                        if (linha[campo1].ToString().Equals(vlrLocaliz1) && linha[campo2].ToString().Equals(vlrLocaliz2))
                            reg = linha;
                }
                return reg;
            }
        }

        /// <summary>
        /// Finds the first row whose columns in campos equal the values at the same positions; the
        /// two arrays must be parallel. An empty string in vlrLocaliz makes every row fail, so a
        /// search with any empty value returns null.
        /// </summary>
        public static DataRow getLinhaTBL(DataTable tbl, string[] campos, string[] vlrLocaliz)
        {
            if (campos == null || vlrLocaliz == null || tbl == null) return null;
            else
            {
                DataRow reg = null;
                bool ehIgual = true;
                foreach (DataRow linha in tbl.Rows)
                {
                    ehIgual = true;
                    for (int i = 0; i < campos.Length; i++)
                        if (vlrLocaliz[i].Equals(""))
                            ehIgual = false;
                        else if (!linha[campos[i]].ToString().Equals(vlrLocaliz[i]))
                        {
                            ehIgual = false;
                            break;
                        } // End If 

                    if (ehIgual)
                    {
                        reg = linha;
                        break;
                    } // End If 
                } // End Foreach
                return reg;
            }
        }

        /// <summary>
        /// Runs the same search over an array of rows, such as the one DataTable.Select returns.
        /// </summary>
        public static DataRow getLinhaTBL(DataRow[] DrDados, string[] campos, string[] vlrLocaliz)
        {
            if (campos == null || vlrLocaliz == null || DrDados == null) return null;
            else
            {
                DataRow reg = null;
                bool ehIgual = true;
                foreach (DataRow linha in DrDados)
                {
                    ehIgual = true;
                    for (int i = 0; i < campos.Length; i++)
                        if (vlrLocaliz[i].Equals(""))
                            ehIgual = false;
                        else if (!linha[campos[i]].ToString().Equals(vlrLocaliz[i]))
                        {
                            ehIgual = false;
                            break;
                        } // End If 

                    if (ehIgual)
                    {
                        reg = linha;
                        break;
                    } // End If 
                } // End Foreach
                return reg;
            }
        }

        /// <summary>
        /// Builds an AND filter from the grid's current row values for each key column: colChaves
        /// {A, B} gives "A = '1' and B = '2'". It returns the first matching row of tbl, or null;
        /// an empty colChaves also gives null.
        /// </summary>
        public static DataRow getLinhaTBL(DataTable tbl, DataGridView lista, string[] colChaves)
        {
            string query = "";

            foreach (string item in colChaves)
                query += item + " = '" + lista.CurrentRow.Cells[item].Value.ToString() + "' and ";

            if (query.Length > 0)
            {
                // Drops the final " and " (five characters) that the loop leaves behind.
                query = query.Substring(0, query.Length - 5);
                DataRow[] retDataRow = tbl.Select(query);
                if (retDataRow.Length != 0)
                    return retDataRow[0];
                else return null;
            } // End If 
            else return null;
        }

        /// <summary>
        /// Builds the same filter from the values of reg, so that the row of tbl with the same keys
        /// as a row of another table can be found.
        /// </summary>
        public static DataRow getLinhaTBL(DataTable tbl, DataRow reg, string[] colChaves)
        {
            string query = "";

            foreach (string item in colChaves)
                query += item + " = '" + reg[item].ToString() + "' and ";

            if (query.Length > 0)
            {
                query = query.Substring(0, query.Length - 5);
                DataRow[] retDataRow = tbl.Select(query);
                if (retDataRow.Length != 0)
                    return retDataRow[0];
                else return null;
            } // End If 
            else return null;
        }

        /// <summary>
        /// Writes obj's field values as text into the last row of tbl, adding a column for any
        /// field tbl lacks. tbl must have at least one row.
        /// </summary>
        public static void updUltRowObj(ref DataTable tbl, SYRELINClassBD obj)
        {
            // Pesquisar o último de tbl e alterar o que tiver igual no obj. Caso algum campo de tbl não possua no obj, criar o campo na tbl.
            foreach (SYRELINField campo in obj.Campos)
            {
                if (tbl.Columns.IndexOf(campo.NomField) < 0)
                    tbl.Columns.Add(campo.NomField);
                tbl.Rows[tbl.Rows.Count - 1][campo.NomField] = campo.Value.ToString();
            } // End for 
        }

        /// <summary>
        /// Appends a row holding obj's values, but only for fields whose column already exists in
        /// tbl. AcceptChanges then marks every row of tbl unchanged, which also clears the pending
        /// state of any row edited before the call.
        /// </summary>
        public static void addRowTblVlrObj(DataTable tbl, SYRELINClassBD obj)
        {
            DataRow linhaTbl = tbl.NewRow();
            foreach (SYRELINField campo in obj.Campos)
                if (Funcoes.columExist(linhaTbl, campo.NomField))
                    linhaTbl[campo.NomField] = campo.Value.ToString();
            tbl.Rows.Add(linhaTbl);
            linhaTbl = null;
            tbl.AcceptChanges();
        }

        /// <summary>
        /// Adds a column for every field of obj that tbl lacks, then appends a row filled first
        /// with the mandatory pairs cpoObrigt/vlrObrig and then with obj's values. A mandatory
        /// column with the same name as a field ends up with the field's value. The mandatory
        /// columns must already exist, and the row stays Added because AcceptChanges is not called.
        /// </summary>
        public static void addRowTblVlrObj(ref DataTable tbl, string[] cpoObrigt, string[] vlrObrig, SYRELINClassBD obj)
        {
            // Compara as colunas e add as inexistentes.
            foreach (SYRELINField campo in obj.Campos)
                if (tbl.Columns.IndexOf(campo.NomField) < 0)
                    tbl.Columns.Add(campo.NomField);

            DataRow linhaTbl = tbl.NewRow();
            for (int i = 0; i < cpoObrigt.Length; i++)
                linhaTbl[cpoObrigt[i]] = vlrObrig[i];

            foreach (SYRELINField campo in obj.Campos)
                linhaTbl[campo.NomField] = campo.Value.ToString();

            tbl.Rows.Add(linhaTbl);
            linhaTbl = null;
        }

        /// <summary>
        /// Returns true when nomColun occurs anywhere inside a column name, not only on an exact
        /// match: "COD" is found in a table that has a column "CODIG_SERVI".
        /// </summary>
        public static bool columnExist(DataTable tbl, string nomColun)
        {
            bool trouCol = false;
            for (int i = 0; i < tbl.Columns.Count; i++)
            {
                if (tbl.Columns[i].ColumnName.IndexOf(nomColun) >= 0)
                {
                    trouCol = true;
                    break;
                }
            }
            return trouCol;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: D'AVILA becomes
        /// D''AVILA. A null value passes through unchanged.
        /// </summary>
        private static string ajusAspas(string valor)
        {
            if (valor == null)
                return valor;
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Loads the events linked to evVinc, together with the formula from RPM_EVENTO, and
        /// appends the first of them to tbl as text, adding any column tbl lacks. Returns false and
        /// leaves tbl unchanged when nothing is linked.
        /// </summary>
        public static bool addEvVincTbl(ref DataTable tbl, string evVinc)
        {
            bool ok = false;
            string sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.EVVIN_TIPEV = '" + ajusAspas(evVinc) + "' order by TP.CODIG_TIPEV";
            DataSet DS1 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (DS1.Tables[0].Rows.Count > 0)
            {
                DataRow linha;
                // Para não aperecer no campo de valor
                foreach (DataRow DR1 in DS1.Tables[0].Rows)
                    if (DR1["EXTRA_TIPEV"].ToString().Equals(""))
                        DR1["EXTRA_TIPEV"] = "0";
                for (int i = 0; i < DS1.Tables[0].Columns.Count; i++)
                    if (tbl.Columns.IndexOf(DS1.Tables[0].Columns[i].ColumnName) < 0)
                        tbl.Columns.Add(DS1.Tables[0].Columns[i].ColumnName);
                linha = tbl.NewRow();
                for (int i = 0; i < DS1.Tables[0].Columns.Count; i++)
                    linha[DS1.Tables[0].Columns[i].ColumnName] = DS1.Tables[0].Rows[0][i].ToString();
                tbl.Rows.Add(linha);
                ok = true;
            } // End If 
            DS1.Dispose();
            DS1 = null;
            return ok;
        }

        /// <summary>
        /// Appends a copy of linCEvto holding only the columns tbl already has, as text. Columns
        /// that tbl has but linCEvto lacks stay DBNull, and the result is always true.
        /// </summary>
        public static bool addEvVincTbl(ref DataTable tbl, DataRow linCEvto)
        {
            DataRow linha = tbl.NewRow();
            for (int i = 0; i < tbl.Columns.Count; i++)
                if (linCEvto.Table.Columns.IndexOf(tbl.Columns[i].ColumnName) >= 0)
                    linha[tbl.Columns[i].ColumnName] = linCEvto[tbl.Columns[i].ColumnName].ToString();
            tbl.Rows.Add(linha);
            linha = null;
            return true;
        }

        /// <summary>
        /// Loads one event by its code, taking the formula from RPM_EVENTO through the event's
        /// linked code, and appends it to tbl as text, adding any missing columns. Returns false
        /// when the code is not found.
        /// </summary>
        public static bool addEvtoTbl(ref DataTable tbl, string chavEvto)
        {
            bool ok = false;
            string sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.CODIG_TIPEV = '" + ajusAspas(chavEvto) + "'"; //Utilizado a tabela RPM_EVENTO pois existe eventos Vinculados que nao possuem formula propria, por isso mantenho a pesquisa da formula pela tabela RPM_EVENTO
            DataSet DS1 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (DS1.Tables[0].Rows.Count > 0)
            {
                DataRow linha;
                for (int i = 0; i < DS1.Tables[0].Columns.Count; i++)
                    if (tbl.Columns.IndexOf(DS1.Tables[0].Columns[i].ColumnName) < 0)
                        tbl.Columns.Add(DS1.Tables[0].Columns[i].ColumnName);
                linha = tbl.NewRow();
                for (int i = 0; i < DS1.Tables[0].Columns.Count; i++)
                    linha[DS1.Tables[0].Columns[i].ColumnName] = DS1.Tables[0].Rows[0][i].ToString();
                tbl.Rows.Add(linha);
                ok = true;
            } // End If 
            DS1 = null;
            return ok;
        }

        /// <summary>
        /// Normalises text for fixed-width files. It trims, removes dots unless an @ is present,
        /// removes hyphens, collapses runs of spaces to one, and then joins every one-character
        /// word to the word after it. For example, "JOAO E MARIA" becomes "JOAO EMARIA", and "A B
        /// CD" becomes "ABCD".
        /// </summary>
        public static string forAjusStr(string texto)
        {
            string retorAux = texto.Trim(); // Retira espaços à direita e à esquerda
            if (texto.IndexOf("@") < 0) // Se for e-mail o replace das linhas abaixo trata indevidamente
                retorAux = retorAux.Replace(".", ""); // Retira os pontos da str
            retorAux = retorAux.Replace("-", ""); // Retira os traços
            #region Troca os espaços duplos por simples
            // Each pass removes one space of a double space until none remain, so a run of three
            // spaces becomes one after two passes.
            while (retorAux.IndexOf("  ") >= 0)
                retorAux = retorAux.Remove(retorAux.IndexOf("  "), 1);
            #endregion
            #region Retira letras no meio do texto
            string tmp = "";
            for (int i = 0; i < retorAux.Length; i++)
            {
                if (retorAux[i].ToString() != " ")
                    tmp += retorAux[i].ToString();
                else
                {
                    // When the word before this space is a single character, the space is removed
                    // and i steps back, so the same index, now holding the next word's first
                    // letter, is read again. tmp is cleared, so that letter starts a new word and
                    // may itself be joined if it stands alone.
                    if (tmp.Length == 1) // Esse if, retorna ao loop nativo (i--), pra recomeçar o último espaço e analisar novamente
                    {
                        if (i != retorAux.Length)
                            retorAux = retorAux.Remove(i, 1);
                        else
                            retorAux = retorAux.Remove(i - 2, 1);
                        i--;
                    } // End If 
                    tmp = "";
                } // End If 
            } // End For 
            #endregion
            return retorAux;
        }

        /// <summary>
        /// Opens the financial form modally for vinc and returns its ChavResum once the form is
        /// closed. ehConsRF shows the selection button. When the main form exists and its financial
        /// menu is disabled, the main page is hidden and the notice label is shown instead.
        /// </summary>
        public static int exibFinanc(ServiVincul vinc, string nome, byte idxPadrao, string CptPadr, bool ehConsRF, int chavFol = 0)
        {
            frmFinanceiro finan = new frmFinanceiro(vinc, nome, idxPadrao, CptPadr, chavFol);
            if (ehConsRF)
                finan.btnSelecRF.Visible = true;

            if (infoBD.frmPrin != null)
            {
                finan.lblAviso.Visible = !infoBD.frmPrin.menFinanc.Enabled;
                finan.PagPrincipal.Visible = infoBD.frmPrin.menFinanc.Enabled;
            } // End If 

            finan.ShowDialog();
            int retChav = finan.ChavResum;
            finan.Dispose();
            return retChav;
        }

        /// <summary>
        /// Writes campo = valor into the first row of configura.xml in DiretEXE and returns true
        /// only when the file was written. A missing column is always added with valor. An existing
        /// column is overwritten only when its trimmed stored text differs and soVazio is false, so
        /// with soVazio true only new keys are ever added.
        /// </summary>
        public static bool setVlrConfig(string DiretEXE, string campo, string valor, bool soVazio = false)
        {
            bool alt = false;
            string nomArqXML = DiretEXE + "\\configura.xml";

            DataSet ds = new DataSet();
            // The file must exist and hold a table with at least one row; otherwise ReadXml or
            // Rows[0] throws.
            ds.ReadXml(nomArqXML);
            bool temCampo = false;
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                if (ds.Tables[0].Columns[i].ColumnName.Equals(campo))
                {
                    temCampo = true;
                    break;
                } // End If 
            } // End For 
            if (!temCampo)
            {
                ds.Tables[0].Columns.Add(campo);
                ds.Tables[0].Rows[0][campo] = valor;
                ds.WriteXml(nomArqXML);
                alt = true;
            }
            else
            {
                if (!ds.Tables[0].Rows[0][campo].ToString().Trim().Equals(valor) && !soVazio)
                {
                    ds.Tables[0].Rows[0][campo] = valor;
                    ds.WriteXml(nomArqXML);
                    alt = true;
                }
            } // End If 
            ds.Dispose();
            ds = null;
            return alt;
        }

        /// <summary>
        /// Reads campo from configura.xml by first asking setVlrConfig to add the key with
        /// vlrPadrao only if it is absent. A true reply means the key was just created, so
        /// vlrPadrao is returned; false means the key exists, so the stored text is returned. A
        /// missing file shows a warning, after which the read fails and the catch returns "" with
        /// the damaged-file message.
        /// </summary>
        public static string getVlrConfig(string DiretEXE, string campo, string vlrPadrao = "")
        {
            string retorAux = "";
            // Verificar se o arquivo .xml existe.
            if (!File.Exists(DiretEXE + "\\configura.xml"))
                MessageBox.Show("O arquivo de configuração não foi encontrado.\nO sistema não funcionará!!!");
            try
            {
                retorAux = vlrPadrao;
                DataSet ds = new DataSet();
                string strXML = DiretEXE + "\\configura.xml";
                ds.ReadXml(strXML);
                if (!setVlrConfig(DiretEXE, campo, vlrPadrao, true))
                    retorAux = ds.Tables[0].Rows[0][campo].ToString();
                ds.Dispose();
                ds = null;
            }
            catch // Provavelmente o arquivo está vazio, pelo menos foi o caso de uma vez
            {
                retorAux = "";
                Funcao.msgErroSimpl("O arquivo: " + DiretEXE + "\\configura.xml está danificado. Caso ele esteja vazio, deverá ser substituido por outro com as devidas configurações!");
            }
            return retorAux;
        }

        /// <summary>
        /// Stores a personal setting in CONF_EXTRAS under the logged user.
        /// </summary>
        public static void setCfgPess(string chave, string valor)
        {
            setCfgExtra(chave, infoBD.ObjConexao.UsuarLog, valor);
        }
        /// <summary>
        /// Reads a personal setting. When pessoal.xml exists and has the key in CHAVE, its value
        /// replaces vlrPadrao, and the CONF_EXTRAS value for the logged user still takes precedence
        /// over it. On any exception, the original default is written to CONF_EXTRAS and returned.
        /// </summary>
        public static string getCfgPess(string chave, string vlrPadrao)
        {
            string retorAux = vlrPadrao;
            try
            {
                string caminArq = Application.StartupPath + "\\pessoal.xml";
                if (!File.Exists(caminArq))
                    retorAux = getCfgExtra(chave, infoBD.ObjConexao.UsuarLog, vlrPadrao);
                else
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(caminArq);

                    // pessoal.xml is read as a table with CHAVE and VALOR columns; a key that is
                    // not present keeps the caller's default.
                    DataRow linCFG = getLinhaTBL(ds.Tables[0], "CHAVE", chave);
                    if (linCFG != null)
                        vlrPadrao = linCFG["VALOR"].ToString();
                    ds = null;
                    linCFG = null;
                    retorAux = getCfgExtra(chave, infoBD.ObjConexao.UsuarLog, vlrPadrao);
                }

            }
            catch (Exception)
            {
                setCfgExtra(chave, infoBD.ObjConexao.UsuarLog, vlrPadrao);
            }
            return retorAux;
        }

        /// <summary>
        /// Inserts or updates the CONF_EXTRAS row for chave and usuar. On a new database without
        /// that table, nothing happens. A usuar of 0 means the logged user, and if that is also 0
        /// nothing is saved. A negative usuar such as -1 is stored as given, which getRBPadr and
        /// getCfgExtra use for settings not tied to a user.
        /// </summary>
        public static void setCfgExtra(string chave, int usuar, string valor)
        {
            if (frmPrincipal.EhBDNew)
                if (!infoBD.tblExisteBD("CONF_EXTRAS"))
                    return;

            infoBD.recupCodUsuarLog();
            if (usuar == 0)
            {
                usuar = infoBD.ObjConexao.UsuarLog;
                if (usuar == 0)
                    return;
            }
            ConfExtras ceAux = new ConfExtras();
            ceAux.Chave.Value = chave;
            ceAux.Usuario.Value = usuar;
            ceAux.RemActEspSalv = false;
            // The original ExecBco.UsuarLog is kept in bkpUsuar and restored after the write, so
            // the zero value applies only to this insert or update.
            int bkpUsuar = ceAux.ExecBco.UsuarLog;
            ceAux.ExecBco.UsuarLog = 0;

            // setVlrObjChave loads the row for this key pair and returns false when there is none,
            // which leads to an insert.
            if (!ceAux.setVlrObjChave())
            {
                ceAux.Chave.Value = chave;
                ceAux.Usuario.Value = usuar;
                ceAux.Descricao.Value = valor;
                ceAux.inserir();
            }
            else
            {
                // An existing row is rewritten only when its stored text differs, so saving an
                // unchanged value issues no update.
                if (!ceAux.Descricao.Value.ToString().Equals(valor))
                {
                    ceAux.Descricao.Value = valor;
                    ceAux.alterar();
                }
            }
            ceAux.ExecBco.UsuarLog = bkpUsuar;
            ceAux = null;
        }

        /// <summary>
        /// Reads a CONF_EXTRAS value. A usuario of 0 means the logged user, while the default -1 is
        /// looked up as given. A missing row returns vlrPadrao, but a new database without the
        /// table returns "" whatever the default.
        /// </summary>
        public static string getCfgExtra(string chave, int usuario = -1, string vlrPadrao = "")
        {
            if (frmPrincipal.EhBDNew)
                if (!infoBD.tblExisteBD("CONF_EXTRAS"))
                    return "";
            if (usuario == 0)
                usuario = infoBD.ObjConexao.UsuarLog;
            string retorAux = vlrPadrao;
            bool temSyncEde = false; // So utilizado no Componentes.SYRELIN.Bases.Funcao.getCfgExtra para evitar look entre aparelhos/servicos
            // temSyncEde is always false here, so the lookup always runs.
            if (!temSyncEde)
            {
                infoBD.recupCodUsuarLog();
                ConfExtras ceAux = new ConfExtras();
                ceAux.Chave.Value = chave;
                ceAux.Usuario.Value = usuario.ToString();
                if (ceAux.setVlrObjChave())
                    retorAux = ceAux.Descricao.Value.ToString();
                ceAux = null;
            }
            return retorAux;
        }

        /// <summary>
        /// Asks for a date range in frmPeriodo, pre-filled with the defaults as dd/MM/yyyy; omitted
        /// defaults show 01/01/0001. Cancelling returns both dates as DateTime.MinValue, and OK
        /// returns whatever Funcoes.StrToDate makes of the two edit fields.
        /// </summary>
        public static Periodo getPeriod(string textInf, DateTime datPadr1 = default(DateTime), DateTime datPadr2 = default(DateTime))
        {
            // Exibir form.
            Periodo prodBenef = new Periodo();
            prodBenef.Data1 = DateTime.MinValue;
            prodBenef.Data2 = DateTime.MinValue;

            frmPeriodo form = new frmPeriodo();
            
            form.edtData1.Text = datPadr1.ToString("dd/MM/yyyy");
            form.edtData2.Text = datPadr2.ToString("dd/MM/yyyy");

            if (!textInf.Trim().Equals(""))
                form.lblInform.Text = textInf;

            if (form.ShowDialog() == DialogResult.OK)
            {
                prodBenef.Data1 = Funcoes.StrToDate(form.edtData1.Text);
                prodBenef.Data2 = Funcoes.StrToDate(form.edtData2.Text);
            }
            form.Dispose();
            return prodBenef;
        }

        /// <summary>
        /// Asks for a competence in frmCompet. Cancel returns "", and with remBarra the typed text
        /// is passed through Funcao.soNumero.
        /// </summary>
        public static string getCompet(string textInf, bool remBarra)
        {
            // Exibir form.
            string valorRetor = "";
            frmCompet formCompet = new frmCompet();
            if (!textInf.Trim().Equals(""))
                formCompet.lblInform.Text = textInf;
            if (formCompet.ShowDialog() == DialogResult.OK)
            {
                valorRetor = formCompet.edtCompet.Text;
                if (remBarra)
                    valorRetor = Funcao.soNumero(valorRetor);
            }
            formCompet.Dispose();
            return valorRetor;
        }

        /// <summary>
        /// Shows frmCompets for the year in Exerc and returns the checked competences of its three
        /// lists, in list order, each wrapped in single quotes so they can be joined into an SQL IN
        /// list. With remBarra, each text goes through Funcao.soNumero before quoting. Exerc is
        /// updated to the year shown in the form only on OK, and becomes 0 if that value is not a
        /// number.
        /// </summary>
        public static ArrayList getCompets(ref int Exerc, bool addCpt13, bool remBarra, string wherFolh)
        {
            ArrayList arrRetorn = new ArrayList();
            string compet;

            // Exibir form.
            int exe_Aux = Exerc;
            frmCompets frm = new frmCompets(exe_Aux, addCpt13, wherFolh);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                for (int j = 0; j < frm.lista1.Items.Count; j++)
                {
                    compet = frm.lista1.Items[j].Text;
                    if (remBarra)
                        compet = Funcao.soNumero(compet);

                    if(frm.lista1.Items[j].Checked)
                        arrRetorn.Add("'" + compet + "'");
                } // End For

                for (int j = 0; j < frm.lista2.Items.Count; j++)
                {
                    compet = frm.lista2.Items[j].Text;
                    if (remBarra)
                        compet = Funcao.soNumero(compet);

                    if (frm.lista2.Items[j].Checked)
                        arrRetorn.Add("'" + compet + "'");
                } // End For
                for (int j = 0; j < frm.lista3.Items.Count; j++)
                {
                    compet = frm.lista3.Items[j].Text;
                    if (remBarra)
                        compet = Funcao.soNumero(compet);

                    if (frm.lista3.Items[j].Checked)
                        arrRetorn.Add("'" + compet + "'");
                } // End For

                Exerc = Funcoes.StrToIntDef(frm.edtExercicio.Value.ToString(), 0);
            } // End If 
            frm.Dispose();
            return arrRetorn;
        }

        /// <summary>
        /// Adds a ListView row with vlrs[0] as the item text and the remaining values as subitems,
        /// checked or not. A positive qtdReg also advances the wait window by one step, so a wait
        /// window must be open in that case. An empty array adds nothing.
        /// </summary>
        public static void insItemListV(ListView lista, string[] vlrs, int qtdReg, bool Checado)
        {
            if(vlrs.Length != 0)
            {
                // Read the next items in the array.
                ListViewItem itemBco = new ListViewItem(vlrs[0]);
                lista.Items.Add(itemBco);

                // Place a check mark next to the item.
                for (int i = 1; i < vlrs.Length; i++)
                    itemBco.SubItems.Add(vlrs[i]);
                itemBco.Checked = Checado;
                if (qtdReg > 0)
                    cancParada(qtdReg, false);
                itemBco = null;
            } // End If 
        }

        /// <summary>
        /// Delegates to Funcoes.getHTMLTbl and returns nomArq on success. A reply beginning with
        /// ID001 is reported as an already-open query file and returned as is. The reply must be at
        /// least five characters long for the prefix test.
        /// </summary>
        public static string getHTMLTbl(DataTable tbl, string nomArq)
        {
            string valorRetor = Funcoes.getHTMLTbl(tbl, nomArq);
            if (valorRetor.Substring(0, 5).Equals("ID001"))
                Funcao.msgErroSimpl("Já existe um arquivo de consulta aberto.");
            else
                valorRetor = nomArq;
            return valorRetor;
        }

        /// <summary>
        /// Fills an HTML template for one server bond. Company name and CNPJ are always replaced.
        /// The server placeholders are replaced only when the registration is found by the join of
        /// bond, person, department, two cargo lookups, section and sector, so a bond missing any
        /// of those joined rows leaves them untouched.
        /// </summary>
        public static string getHtmlSubs(string matric, string textOrig, bool ehDeFunc)
        {
            string valorRetor = textOrig;

            // Troca NOME_INSTITUICAO.
            valorRetor = valorRetor.Replace("NOME_INSTITUICAO", Empresa.Nome);
            valorRetor = valorRetor.Replace("CNPJ_INSTITUICAO", Funcao.FmtCNPJ_CPF(Empresa.Cnpj.ToString()));

            string sql = "select SV.*, S.*, " +
                         "       CG.DESCR_CARGO as CARGO, FC.DESCR_CARGO as FUNCAO, " +
                         "       SEC.DESCR_SECRE, ST.DESCR_SETOR, SC.DESCR_SECAO " +
                         "from servi_vincu SV " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                         "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                         "join CARGO CG on SV.codig_cargo = CG.codig_cargo " +
                         "join CARGO FC on SV.funca_servi = FC.codig_cargo " +
                         "join SECAO SC on SV.secao_servi = SC.codig_secao " +
                         "join SETOR ST on SV.codig_setor = ST.codig_setor " +
                         "where SV.CODIG_VINCU = '" + ajusAspas(matric) + "'";
            DataSet dsServ = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (dsServ.Tables[0].Rows.Count > 0)
            {
                // Nivel do servidor
                Cargo cargAux = new Cargo();
                ServiVincul vincAux = new ServiVincul();
                vincAux.CodVincul.Value = matric;
                vincAux.setVlrObjChave();
                double qtdHoras;
                // getQtdProg runs with the admission month formatted as MM/yyyy before getNivServ
                // is called, and cargAux.ProgExib is appended to the level text.
                cargAux.getQtdProg(vincAux, Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["DTADM_SERVI"].ToString()).ToString("MM/yyyy"), out qtdHoras);
                
                string nivelServ = cargAux.getNivServ(matric, true, "") + " " + cargAux.ProgExib;

                double vlrCarg = 0;
                int nvl = 0;
                int.TryParse(vincAux.Nivel.Value.ToString(), out nvl);
                // SALAR_BASE is computed only when ehDeFunc is true; otherwise it is replaced with
                // 0 formatted as "n".
                if (ehDeFunc)
                {
                    #region Calcular o valor do cargo/nivel do servidor
                    // A bond with no positive level takes the value of its function's cargo at the
                    // admission date; otherwise it takes the level table's value at that date.
                    if (nvl <= 0)
                    {
                        int caron = Funcoes.StrToInt(vincAux.Funcao.Value.ToString());

                        vlrCarg = cargAux.getVlrCarg(caron, Funcoes.StrToDate(vincAux.Admissao.Value.ToString()), false, true);
                    }
                    else
                    {
                        Nivel nivAux = new Nivel();
                        vlrCarg = nivAux.getVlrNivel(nvl, Funcoes.StrToDate(vincAux.Admissao.Value.ToString()), false);
                        nivAux = null;
                    }

                    #region SalMinimo
                    SalMinimo salAux = new SalMinimo();
                    double valMin = salAux.getSalMinino(Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["DTADM_SERVI"].ToString()));
                    // The value from SalMinimo for the admission date acts as a floor: a cargo
                    // value of 900 against 1,000 there becomes 1,000.
                    if (vlrCarg < valMin)
                        vlrCarg = valMin;
                    salAux = null;
                    #endregion
                    #endregion
                } // End If 
                cargAux = null;


                Banco bcoAux = new Banco();
                bcoAux.Chave.Value = dsServ.Tables[0].Rows[0]["BANCO_SERVI"].ToString();
                bcoAux.setVlrObjChave();
                // Usado na pesquisar de VPA também
                valorRetor = valorRetor.Replace("MATRIC_FUNCI", dsServ.Tables[0].Rows[0]["CODIG_VINCU"].ToString()); // Trocado de matric_folha para codig_vincu, pois usa-se no webServico tbm, e não tem matric_folha.
                                                                                                                    // Fim. Usado na pesquisar de VPA também
                valorRetor = valorRetor.Replace("SALAR_BASE", vlrCarg.ToString("n"));
                valorRetor = valorRetor.Replace("CARGO_FUNCI", dsServ.Tables[0].Rows[0]["CARGO"].ToString());
                valorRetor = valorRetor.Replace("NIVEL_FUNCI", nivelServ);
                valorRetor = valorRetor.Replace("ADM_FUNCI", Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy"));
                valorRetor = valorRetor.Replace("POSSE_FUNCI", Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy"));

                // Weekly hours are the monthly hours divided by 5, so 200 monthly hours gives 40.
                valorRetor = valorRetor.Replace("HORA_SEMAN", (Funcoes.StrToCurr(dsServ.Tables[0].Rows[0]["QTHOR_MES"].ToString()) / 5).ToString());
                valorRetor = valorRetor.Replace("HORA_MES", Funcoes.StrToCurr(dsServ.Tables[0].Rows[0]["QTHOR_MES"].ToString()).ToString());

                valorRetor = valorRetor.Replace("SECRET_FUNCI", dsServ.Tables[0].Rows[0]["DESCR_SECRE"].ToString());
                valorRetor = valorRetor.Replace("SETOR_FUNCI", dsServ.Tables[0].Rows[0]["DESCR_SECAO"].ToString());
                valorRetor = valorRetor.Replace("CONTA_FUNCI", dsServ.Tables[0].Rows[0]["CONTA_SERVI"].ToString());
                valorRetor = valorRetor.Replace("NOME_FUNCI", dsServ.Tables[0].Rows[0]["NOMES_SERVI"].ToString());
                valorRetor = valorRetor.Replace("BANCO_FUNCI", bcoAux.Nome.Value.ToString());
                valorRetor = valorRetor.Replace("RUA_FUNCI", dsServ.Tables[0].Rows[0]["LOGRA_SERVI"].ToString());
                valorRetor = valorRetor.Replace("NUMER_CASA_FUNCI", dsServ.Tables[0].Rows[0]["NRRES_SERVI"].ToString());
                valorRetor = valorRetor.Replace("BAIRR_FUNCI", dsServ.Tables[0].Rows[0]["BAIRR_SERVI"].ToString());
                valorRetor = valorRetor.Replace("CIDAD_FUNCI", dsServ.Tables[0].Rows[0]["CIDAD_SERVI"].ToString());
                valorRetor = valorRetor.Replace("UF_FUNCI", dsServ.Tables[0].Rows[0]["ESTAD_SERVI"].ToString());
                // Personal documents, birth data and parents' names are replaced only when
                // ehDeFunc is true; otherwise these placeholders stay in the text.
                if (ehDeFunc)
                {
                    if (!dsServ.Tables[0].Rows[0]["DTNAS_SERVI"].ToString().Equals(""))
                        valorRetor = valorRetor.Replace("NASCI_FUNCI", Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["DTNAS_SERVI"].ToString()).ToString("dd/MM/yyyy"));
                    else
                        valorRetor = valorRetor.Replace("NASCI_FUNCI", "");
                    valorRetor = valorRetor.Replace("CIDAD_NASCI", dsServ.Tables[0].Rows[0]["CIDAD_NASCI"].ToString());
                    valorRetor = valorRetor.Replace("UF_NASCI", dsServ.Tables[0].Rows[0]["ESTAD_NASCI"].ToString());
                    valorRetor = valorRetor.Replace("MAE_FUNCI", dsServ.Tables[0].Rows[0]["MAE_SERVI"].ToString());
                    valorRetor = valorRetor.Replace("PAI_FUNCI", dsServ.Tables[0].Rows[0]["PAI_SERVI"].ToString());
                    valorRetor = valorRetor.Replace("NUMER_CTPS", dsServ.Tables[0].Rows[0]["NUMER_CTPS"].ToString());
                    valorRetor = valorRetor.Replace("SERIE_CTPS", dsServ.Tables[0].Rows[0]["SERIE_CTPS"].ToString());
                    valorRetor = valorRetor.Replace("UF_CTPS", dsServ.Tables[0].Rows[0]["DRT_CTPS"].ToString());
                    // An empty CTPS issue date leaves EXPED_CTPS in the text, unlike NASCI_FUNCI,
                    // which is blanked.
                    if (!dsServ.Tables[0].Rows[0]["EMISS_CTPS"].ToString().Equals(""))
                        valorRetor = valorRetor.Replace("EXPED_CTPS", Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["EMISS_CTPS"].ToString()).ToString("dd/MM/yyyy"));
                    valorRetor = valorRetor.Replace("NUMER_CERTI", dsServ.Tables[0].Rows[0]["NUMER_REGIS"].ToString());
                    valorRetor = valorRetor.Replace("LIVRO_CERTI", dsServ.Tables[0].Rows[0]["LIVRO_REGIS"].ToString());
                    valorRetor = valorRetor.Replace("FOLHA_CERTI", dsServ.Tables[0].Rows[0]["FOLHA_REGIS"].ToString());
                    valorRetor = valorRetor.Replace("NUMER_CNH", dsServ.Tables[0].Rows[0]["NUMER_CNH"].ToString());
                    valorRetor = valorRetor.Replace("CATEG_CNH", dsServ.Tables[0].Rows[0]["CATEG_CNH"].ToString());
                    valorRetor = valorRetor.Replace("NUMER_TITUL", dsServ.Tables[0].Rows[0]["NUMER_TITUL"].ToString());
                    valorRetor = valorRetor.Replace("ZONA_TITUL", dsServ.Tables[0].Rows[0]["ZONA_TITUL"].ToString());
                    valorRetor = valorRetor.Replace("SECAO_TITUL", dsServ.Tables[0].Rows[0]["SECAO_TITUL"].ToString());
                    valorRetor = valorRetor.Replace("RESERV_FUNCI", dsServ.Tables[0].Rows[0]["RESER_SERVI"].ToString());
                } // End If 
                valorRetor = valorRetor.Replace("NUMER_RG", dsServ.Tables[0].Rows[0]["IDENT_SERVI"].ToString());
                if (!dsServ.Tables[0].Rows[0]["EXPED_IDENT"].ToString().Equals(""))
                    valorRetor = valorRetor.Replace("EXPED_RG", Funcoes.StrToDate(dsServ.Tables[0].Rows[0]["EXPED_IDENT"].ToString()).ToString("dd/MM/yyyy"));
                valorRetor = valorRetor.Replace("ORGAO_RG", dsServ.Tables[0].Rows[0]["ORGAO_IDENT"].ToString());
                valorRetor = valorRetor.Replace("CPF_FUNCI", Funcao.FmtCNPJ_CPF(dsServ.Tables[0].Rows[0]["CPF_SERVI"].ToString()));
                valorRetor = valorRetor.Replace("PASEP_FUNCI", Funcao.FmtPasep(dsServ.Tables[0].Rows[0]["PASEP_SERVI"].ToString()));
                valorRetor = valorRetor.Replace("FONE_FUNCI", dsServ.Tables[0].Rows[0]["FONE_SERVI"].ToString());
            } // End If 

            dsServ = null;
            return valorRetor;
        }

        /// <summary>
        /// Shows frmInputBox and returns what was typed. A tpTxtCadastro of "" keeps the default
        /// text box, "2" swaps in the date box and validates it, and any other non-empty value
        /// narrows the text box to the date box's width. Cancel returns "" for plain queries but
        /// the literal CANCELOU for registration ones, so those callers can tell a cancel from an
        /// empty answer.
        /// </summary>
        private static string auxInputQuery(string mens, string vlrPadrao, bool senha, CharacterCasing tpCaixa, string tpTxtCadastro)
        {
            string valorRetor = "";
            frmInputBox f1 = new frmInputBox();
            f1.lblMensag.Text = mens;
            if (!tpTxtCadastro.Equals(""))
            {
                if (!tpTxtCadastro.Equals("1"))
                    f1.edtText.Width = f1.edtData.Width;
            } // End If 
            if (tpTxtCadastro.Equals("2"))
            {
                f1.edtData.Visible = true;
                f1.edtText.Visible = false;
                f1.edtData.Text = vlrPadrao;
            }
            else
                f1.edtText.Text = vlrPadrao;
            // Password input is masked with '@' and always uses normal case, overriding tpCaixa.
            if (senha)
            {
                f1.edtText.PasswordChar = '@';
                f1.edtText.CharacterCasing = CharacterCasing.Normal;
            }
            else
                f1.edtText.CharacterCasing = tpCaixa;
            if (f1.ShowDialog() == DialogResult.OK)
            {
                if (tpTxtCadastro.Equals("2"))
                {
                    valorRetor = f1.edtData.Text;
                    // An invalid date shows an error and returns "", the same result as an empty
                    // answer.
                    if (!Funcao.valData(valorRetor))
                    {
                        Funcao.msgErroSimpl("Data inválida!!!");
                        valorRetor = "";
                    } // End If 
                }
                else
                    valorRetor = f1.edtText.Text;
            }
            else if (!tpTxtCadastro.Equals(""))
                valorRetor = "CANCELOU";
            return valorRetor;
        }

        public static string inputQuery(string mens, string vlrPadrao)
        {
            return auxInputQuery(mens, vlrPadrao, false, CharacterCasing.Normal, "");
        }

        /// <summary>
        /// Used for passwords or upper-case text: with senha false, the box forces upper case.
        /// </summary>
        public static string inputQuery(string mens, string vlrPadrao, bool senha)
        {
            return auxInputQuery(mens, vlrPadrao, senha, CharacterCasing.Upper, "");
        }

        public static string inputQueryCadast(string mens, string vlrPadrao, string tpTxtCadastro)
        {
            return auxInputQuery(mens, vlrPadrao, false, CharacterCasing.Normal, tpTxtCadastro);
        }

        /// <summary>
        /// Keeps everything up to and including the last slash: "a/wc/servico.asmx" gives "a/wc/".
        /// With no slash, the result is empty.
        /// </summary>
        private static string getSoCamin(string urlComp)
        {
            string retorAux = urlComp;
            int i = retorAux.LastIndexOf("/") + 1;
            retorAux = retorAux.Remove(i);
            return retorAux;
        }

        /// <summary>
        /// Creates the SOAP proxy named by nomServic and sets its Url. The older services take the
        /// folder of url_webFolha (when ehDaFolha) or of url_web from configura.xml, cfFolWeb takes
        /// url_cfFolWeb, and the two event-batch services keep their fixed addresses. An unknown
        /// nomServic leaves cf null.
        /// </summary>
        public static SoapHttpClientProtocol getServCF(bool ehDaFolha, string nomServic)
        {
            SoapHttpClientProtocol cf = null;
            switch (nomServic)
            {
                case "servico":
                    cf = new global::Folha.cf.servico(); break;
                case "cf2": // Classe utilizada para as chamadas dos serviçoes AD e EEVE
                    cf = new global::Folha.cf2.cf2(); break;
                case "cf3": // Classe utilizada para as chamadas dos serviçoes AD e EEVE - NOVO CA, ago/2015
                    cf = new global::Folha.cf3.cf3(); break;
                case "cfFolWeb": // Usado para enviar arquivos para a base central (Email, sincronizações, ...)
                    cf = new global::Folha.cfFolWeb.cfFolWeb();
                    cf.Url = getVlrConfig(System.Windows.Forms.Application.StartupPath, "url_cfFolWeb", "http://www.brarebex.example/wc/cfFolWeb.asmx");
                    break;
                case "ServicoEnviarLoteEventos": //classe do eSocial para envio de lote de envento
                    cf = new global::Folha.esocialEnviar.ServicoEnviarLoteEventos();
                    cf.Url = "https://webservices.producaorestrita.esocial.gov.br/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc?singleWsdl"; //Produção Restrita (ambiente de testes do Governo)
                    break;
                case "ServicoConsultarLoteEventos": //classe do eSocial para consulta de lote de envento
                    cf = new global::Folha.esocialCons.ServicoConsultarLoteEventos();
                    cf.Url = "https://webservices.producaorestrita.esocial.gov.br/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc?singleWsdl"; //Produção Restrita
                    break;
            } // End switch

            // Há opção de trocar o http para endereços inválidos!!!!!!!!!!!!
            if (!nomServic.Equals("cfFolWeb") && !nomServic.Equals("ServicoEnviarLoteEventos") && !nomServic.Equals("ServicoConsultarLoteEventos"))
            {
                if (ehDaFolha)
                    cf.Url = getVlrConfig(System.Windows.Forms.Application.StartupPath, "url_webFolha", "http://www.brarebex.example/wc/servico.asmx");
                else
                    cf.Url = getVlrConfig(System.Windows.Forms.Application.StartupPath, "url_web", "http://localhost:1889/wc/servico.asmx");
            }

            // Except for the two event-batch services, the address is rebuilt from the configured
            // folder: a configured ".../wc/servico.asmx" with nomServic "cf2" becomes
            // ".../wc/cf2.asmx", so each service must live in the same folder as the configured
            // one. Afterwards Expect100Continue is switched off for the whole process, so every
            // later HTTP POST sends its body without waiting for a 100 Continue reply.
            if (!nomServic.Equals("ServicoEnviarLoteEventos") && !nomServic.Equals("ServicoConsultarLoteEventos"))
                cf.Url = getSoCamin(cf.Url) + nomServic + ".asmx";

            // Criado em 21/03/2017.
            System.Net.ServicePointManager.Expect100Continue = false;

            return cf;
        }

        /// <summary>
        /// Encrypts text after removing its accents. Blank text is returned as is, so empty fields
        /// stay empty in encrypted tables.
        /// </summary>
        public static string auxEncrit(string texto)
        {
            if (!texto.Trim().Equals(""))
                return Funcao.getEncript(Funcao.RemoveAcento(texto));
            else return texto;
        }
        /// <summary>
        /// Decrypts non-blank text; blank text comes back unchanged.
        /// </summary>
        public static string auxDecrit(string texto)
        {
            if (!texto.Trim().Equals(""))
                return Funcao.getDecript(texto);
            return texto;
        }
        /// <summary>
        /// Lists every day from dat1 to dat2 inclusive as an encrypted dd/MM/yyyy literal,
        /// separated by commas, for an SQL IN clause on encrypted date columns: the 1st to the 3rd
        /// gives three quoted items. A dat2 earlier than dat1 gives "".
        /// </summary>
        public static string getBetwCript(DateTime dat1, DateTime dat2)
        {
            string retor = "";
            while (dat2.Subtract(dat1).Days >= 0)
            {
                retor = retor + "'" + auxEncrit(dat1.ToString("dd/MM/yyyy")) + "', ";
                dat1 = dat1.AddDays(1);
            }
            // Removes the final ", " added after the last item.
            if (retor.Length > 1)
                retor = retor.Substring(0, retor.Length - 2);
            return retor;
        }
        /// <summary>
        /// Turns "date time" text into a DateTime. The part after the first space is the time, and
        /// text with no space takes the current time of day. Both parts go through
        /// Funcoes.StrToDate and are recombined as dd/MM/yyyy HH:mm:ss. Blank text gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime getDat1HorMais(string datAtual)
        {
            DateTime datRetor = DateTime.MinValue;
            if (!datAtual.Trim().Equals(""))
            {
                string data;
                string hora = DateTime.Now.ToString("HH:mm:ss");
                data = datAtual;
                
                // Pegando a hora exata
                int p = data.IndexOf(" ");
                if (p > 0)
                {
                    hora = data.Substring(p + 1).Trim();
                    data = data.Remove(p).Trim();
                } // End If 
                datRetor = DateTime.ParseExact(Funcoes.StrToDate(data).ToString("dd/MM/yyyy") + " " + Funcoes.StrToDate(hora).ToString("HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", null);
            } // End If 
            return datRetor;
        }

        /// <summary>
        /// Decrypts every cell of the first table, either in place or, with addColCript, into a
        /// parallel DECRI_ column for each original column. A wait window is advanced when
        /// msgAguarde is given. A null dataset is returned as null.
        /// </summary>
        private static DataSet auxGetDsDecr(DataSet ds, bool addColCript, string msgAguarde)
        {
            if (ds != null)
            {
                if (!msgAguarde.Equals(""))
                    inicParada(msgAguarde);
                string valor;
                string nomCol;
                if (addColCript)
                {
                    // Column names are collected first and added afterwards, so the columns being
                    // added are not part of the loop that lists them.
                    ArrayList arrA = new ArrayList();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        arrA.Add("DECRI_" + ds.Tables[0].Columns[i].ColumnName);

                    for (int i = 0; i < arrA.Count; i++)
                        ds.Tables[0].Columns.Add(arrA[i].ToString());
                    arrA.Clear();
                    arrA = null;
                } // End If 
                foreach (DataRow linha in ds.Tables[0].Rows)
                {
                    if (!msgAguarde.Equals(""))
                        cancParada(ds.Tables[0].Rows.Count, false);
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                    {
                        // Columns already prefixed DECRI_ are skipped, including the ones just
                        // added, so they are never decrypted a second time.
                        if (!ds.Tables[0].Columns[i].ColumnName.StartsWith("DECRI_"))
                        {
                            valor = auxDecrit(linha[i].ToString());
                            if (addColCript)
                                nomCol = "DECRI_" + ds.Tables[0].Columns[i].ColumnName;
                            else
                                nomCol = ds.Tables[0].Columns[i].ColumnName;
                            // A DateTime cell gets the decrypted text parsed by getDat1HorMais.
                            // Other cells are written only when decryption yields non-blank text,
                            // so a blank result leaves the DECRI_ cell DBNull or the original cell
                            // unchanged.
                            if (linha[i].GetType().ToString().Equals("System.DateTime"))
                                linha[nomCol] = getDat1HorMais(valor);
                            else if (!valor.Trim().Equals("")) // Signifia que é encriptografado
                                linha[nomCol] = auxDecrit(linha[i].ToString());
                        } // End If 
                    } // End For 
                } // End Foreach 
                if (!msgAguarde.Equals(""))
                    finalParada();
            } // End if 
            return ds;
        }

        public static DataSet getDsDecr(DataSet ds, bool addColCript)
        {
            return auxGetDsDecr(ds, addColCript, "");
        }
        public static DataSet getDsDecr(DataSet ds, bool addColCript, string msgAguarde)
        {
            return auxGetDsDecr(ds, addColCript, msgAguarde);                
        }

        /// <summary>
        /// Asks the web service for a debit file for the encrypted CNPJ and registration; a
        /// non-empty compet is encrypted first. With no save path, the bytes are returned as text
        /// in the default encoding; otherwise they are written to camSalvArqTxt, which is then
        /// returned. Any failure or a null reply gives "", and the proxy is always disposed.
        /// </summary>
        public static string getDebWebCard(string camSalvArqTxt, string cnpjEncr, string matricEncr, int maxSeq, string compet)
        {
            string retorAux = "";
            cf.servico corServico = (cf.servico)utils.getServCF(true, "servico");
            try
            {
                if (!compet.Equals(""))
                    compet = Funcao.getEncript(compet);

                byte[] retorArqAux = corServico.getArqDeb("SERVICE_KEY_PLACEHOLDER", cnpjEncr, matricEncr, maxSeq, compet);
                if (retorArqAux != null)
                {
                    if (camSalvArqTxt.Trim().Equals(""))
                        retorAux = Encoding.Default.GetString(retorArqAux);
                    else
                    {
                        System.IO.FileStream newFile = new System.IO.FileStream(camSalvArqTxt, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                        newFile.Write(retorArqAux, 0, retorArqAux.Length);
                        newFile.Close();
                        newFile = null;
                        retorAux = camSalvArqTxt;
                    } // End if
                } // End if 
            }
            catch { retorAux = ""; }
            finally
            {
                corServico.Dispose();
                corServico = null;
            }

            return retorAux;
        }

        /// <summary>
        /// Gets the WebCard debit for a registration and mirrors it in the local WebCard table.
        /// With no line given, it downloads one. The value is read from the 92nd character to the
        /// end of the line, so the line must have at least 91 characters. An existing record is
        /// deleted when the value is zero and updated otherwise; a missing record is inserted only
        /// for a positive value.
        /// </summary>
        public static double getDebWC(string linArqTxt, string matric, string compet)
        {
            double vlrRetor = 0;

            // WebCard.
            WebCard wcAux = new WebCard();

            #region FazerDownload dos arquivo do web
            if (linArqTxt.Trim().Equals(""))
            {
                try
                {
                    linArqTxt = getDebWebCard("", utils.auxEncrit(Empresa.Cnpj), utils.auxEncrit(matric), 0, compet); // Local
                }
                catch { linArqTxt = ""; }
            } // End If 
            #endregion

            #region AttWC
            if (!linArqTxt.Trim().Equals(""))
            {
                double.TryParse(Funcao.fmtNum(linArqTxt.Substring(91, linArqTxt.Length - 91)), out vlrRetor);
                wcAux.CodVincul.Value = matric;
                wcAux.ExecBco.UsuarLog = 0;
                if (wcAux.setVlrObjChave())
                {
                    if (vlrRetor == 0)
                        wcAux.excluir();
                    else
                    {
                        wcAux.Debito.Value = vlrRetor.ToString();
                        wcAux.alterar();
                    } // End if 
                }
                else if (vlrRetor > 0)
                {
                    wcAux.CodVincul.Value = matric;
                    wcAux.Debito.Value = vlrRetor.ToString();
                    wcAux.inserir();
                }
            } // End If 
            #endregion

            // When the value is still zero, the debit stored for the registration, if any, is read
            // back and returned instead.
            if (vlrRetor == 0)
            {
                wcAux.CodVincul.Value = matric;
                if (wcAux.setVlrObjChave())
                    double.TryParse(Funcao.fmtNum(wcAux.Debito.Value.ToString()), out vlrRetor);
            } // End If 
            wcAux = null;
            return vlrRetor;
        }

        public static string getIDWeb(DateTime dtBase, Decimal CodAdd)
        {
            return Funcoes.getIDWeb(dtBase, CodAdd);
        }

        /// <summary>
        /// Cuts comma-decimal text to two decimals without rounding: "12,3456" becomes "12,34".
        /// "12,3" and text without a comma stay as they are.
        /// </summary>
        public static string getVlrTruncad(string valor)
        {
            string retorAux = valor;
            int pos = retorAux.IndexOf(",");
            if (pos >= 0)
                if (pos + 3 < retorAux.Length)
                    retorAux = retorAux.Remove(pos + 3);
            return retorAux;
        }

        /// <summary>
        /// Brings obj's table in line with tbl. For each row, it loads obj by the primary-key
        /// columns, inserts the whole row when no record exists, and otherwise updates the record
        /// when any column differs; rows with a blank key are skipped. Counts of inserts and
        /// updates go to listLog when either is non-zero. The wait window is used only when the
        /// running executable's path does not contain SERVICO.
        /// </summary>
        public static void gravTBLObj(DataTable tbl, SYRELINClassBD obj, string[] chavPrim, ListBox listLog)
        {
            bool isService = Application.ExecutablePath.ToUpper().IndexOf("SERVICO") >= 0;
            if (!isService)
                inicParada("Configuração interna (" + obj.Campos[0].NomTable + ")...");
            bool achouUpd;
            int tc1 = 0, tc2 = 0;
            bool vTeveAltera = false;
            foreach (DataRow linha in tbl.Rows)
            {
                if (!isService)
                    cancParada(tbl.Rows.Count, false);
                achouUpd = false;
                // Obtendo o valor do objeto com as chaves primárias.
                foreach (string chav in chavPrim)
                {
                    // DateTime key values go through getDat1HorMais so the time part is kept for
                    // keys that include an hour.
                    if (linha[chav].GetType().ToString().Equals("System.DateTime")) // É utilizado pois tem campos que são DateTime e destinam-se a localização da Hora, senão a compareção seria feita total
                        obj.fieldByName(chav, true).Value = getDat1HorMais(linha[chav].ToString());
                    else
                        obj.fieldByName(chav, true).Value = linha[chav].ToString();
                    if (obj.fieldByName(chav, true).Value.ToString().Equals(""))
                        achouUpd = true;
                }
                // Fim. Obtendo o valor do objeto com as chaves primárias.

                #region "Verifica se tem que ser retirado mesmo de OBJ2"
                vTeveAltera = obj.Campos[0].NomTable.Equals("TIPOAFASTAM");
                #endregion

                // For TIPOAFASTAM, vTeveAltera is true, so existing records of that table are
                // never updated; only missing ones are inserted.
                if(!achouUpd)
                    if (!obj.setVlrObjChave())
                    {
                        #region Não achou: fazer inclusão de registro.
                        for (int coluna = 0; coluna < tbl.Columns.Count; coluna++)
                        {
                            if (linha[coluna].GetType().ToString().Equals("System.DateTime")) // É utilizado pois tem campos que são DateTime e destinam-se a localização da Hora, senão a compareção seria feita total
                                obj.fieldByName(tbl.Columns[coluna].ColumnName, true).Value = getDat1HorMais(linha[tbl.Columns[coluna].ColumnName].ToString());
                            else
                                obj.fieldByName(tbl.Columns[coluna].ColumnName, true).Value = linha[tbl.Columns[coluna].ColumnName].ToString();
                        } // End for 
                        if (obj.inserir())
                            tc2++;
                        #endregion
                    }
                    else if (!vTeveAltera)
                    {
                        #region Achou: fazer alteração no registro.
                        bool teveAlt = false;
                        for (int coluna = 0; coluna < tbl.Columns.Count; coluna++)
                        {
                            // Both sides are normalised before a change is declared. Dates are cut
                            // at the first space, "01/01/0001" counts as empty, double values have
                            // '.' turned into ',', an integer field's "0" counts as empty, a
                            // stored value with a midnight time loses its time, and the row value
                            // is compared without accents.
                            string cpoRPMObg = obj.fieldByName(tbl.Columns[coluna].ColumnName, true).Value.ToString();
                            string valorCampo;
                            if (obj.fieldByName(tbl.Columns[coluna].ColumnName, true).GetType().ToString().Equals("System.DateTime")) // É utilizado pois tem campos que são DateTime e destinam-se a localização da Hora, senão a compareção seria feita total
                            {
                                valorCampo = linha[tbl.Columns[coluna].ColumnName].ToString();
                                if (valorCampo.IndexOf(" ") > 0)
                                    valorCampo = valorCampo.Remove(valorCampo.IndexOf(" ")).Trim();
                                if (cpoRPMObg.IndexOf(" ") > 0)
                                    cpoRPMObg = cpoRPMObg.Remove(cpoRPMObg.IndexOf(" ")).Trim();
                            }
                            else
                                valorCampo = linha[tbl.Columns[coluna].ColumnName].ToString();
                            if (valorCampo.Equals("01/01/0001")) // Para acertar o valor de 01/01/1 - Usado na tela de adicional de tempo de serviço - Evoluçao ok
                                valorCampo = "";

                            #region Pontos (ponto = vírgula - db): converte o . em , para comparar com o valor do banco
                            if (obj.fieldByName(tbl.Columns[coluna].ColumnName, true).GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField") || linha[coluna].GetType().ToString().Equals("System.Double"))
                                cpoRPMObg = cpoRPMObg.Replace(".", ",");
                            #endregion
                            if (obj.fieldByName(tbl.Columns[coluna].ColumnName, true).GetType().ToString().Equals("Componentes.SYRELIN.Bases.IntSYRELINField")) // Para acertar o valor de 0 - já que SERVICO retorna isso quando deveria ser ""
                                if (valorCampo.Equals("0"))
                                    valorCampo = "";
                            if (cpoRPMObg.IndexOf("00:00:00") > 0) // Para acertar o valor de horas - sem data repassada
                                cpoRPMObg = cpoRPMObg.Remove(cpoRPMObg.IndexOf(" ")).Trim();

                            // When a difference is found, the raw row text, accents included, is
                            // written to the field.
                            if (!cpoRPMObg.Equals(Funcao.RemoveAcento(valorCampo)))
                            {
                                obj.fieldByName(tbl.Columns[coluna].ColumnName, true).Value = linha[tbl.Columns[coluna].ColumnName].ToString();
                                teveAlt = true;
                            } // End If 
                        } // End For 
                        // alterar runs once per row, after all columns have been compared, and
                        // only if something differed.
                        if (teveAlt)
                            if (obj.alterar())
                                tc1++;
                        #endregion
                    }
            } // End For each 
            if (listLog != null)
                if (tc2 + tc1 > 0)
                {
                    listLog.Items.Add("TABELA: " + obj.Campos[0].NomTable + " EM: " + DateTime.Now.ToString());
                    listLog.Items.Add("INCLUSÃO: " + tc2.ToString() + "      ALTERAÇÃO: " + tc1.ToString());
                } // End If
            if (!isService)
                finalParada();
            Application.DoEvents();
        }


        /// <summary>
        /// Função que calcula o percentual patronal do plano somente patronal
        /// </summary>
        /// <param name="dataBase"></param>
        /// <returns></returns>
        public static double getPercSoPatron(DateTime dataBase)
        {
            // Starts at 20 and changes only when Municipio.EnquadDesFol accepts the month of
            // dataBase: 12 in 2025, 16 in 2026, and 8 for any earlier year. From 2027 on, it stays
            // 20.
            double pctPatr = 20;
            if (Municipio.EnquadDesFol(dataBase.ToString("MM/yyyy")))
            {
                if (dataBase.Year == 2025)
                    pctPatr = 12;
                else if (dataBase.Year == 2026)
                    pctPatr = 16;
                else if (dataBase.Year < 2025) // Até 2024
                    pctPatr = 8;
            } // End If 
            return pctPatr;
        }

        /// <summary>
        /// For INSS, the rate is RAT times FAP for the institution plus getPercSoPatron: RAT 2 and
        /// FAP 1.5 in 2025 under that rule give 3 + 12 = 15. Otherwise, the IPM_PATRON setting with
        /// no user is read, 20 by default, and a value that cannot be parsed gives 0.
        /// </summary>
        private static double auxGetPercPatr(bool ehINSS, DateTime dataBase, int chavInsti)
        {
            double retorAux = 0;
            if (ehINSS)
            {
                double rat = frmInss.getRAT(chavInsti);
                double fap = frmInss.getFAP(chavInsti, dataBase);

                retorAux = rat * fap;
                retorAux += getPercSoPatron(dataBase);
            }
            else
                double.TryParse(getCfgExtra("IPM_PATRON", -1, "20"), out retorAux);
            return retorAux;
        }

        /// <summary>
        /// Retorna o patronal do RPP ou INSS. Se o chav_insti for zero, pego o principal da empresa
        /// </summary>
        /// <param name="ehINSS"></param>
        /// <param name="dataBase"></param>
        /// <returns></returns>
        public static double getPercPatr(bool ehINSS, DateTime dataBase)
        {
            return auxGetPercPatr(ehINSS, dataBase, 0);
        }

        public static double getPercPatr(bool ehINSS, DateTime dataBase, int chavInsti)
        {
            return auxGetPercPatr(ehINSS, dataBase, chavInsti);
        }

        /// <summary>
        /// Returns 2.3 only when the main company CNPJ equals the one fixed here; every other
        /// company gets 0.
        /// </summary>
        public static double getPatrCompl()
        {
            double vlrPatrCompl = 0;
            if (Empresa.CnpjPrinc.Equals("05105127000199"))
                vlrPatrCompl = 2.3; // Custeio ambulatorial
            return vlrPatrCompl;
        }

        /// <summary>
        /// Opens the file or command through the shell with its associated program. Any failure
        /// shows an error message instead of throwing.
        /// </summary>
        public static void abreArquiv(string nomArquiv)
        {
            try
            {
                System.Diagnostics.Process.Start(nomArquiv);
            }
            catch
            {
                MessageBox.Show("Erro ao tentar abrir o arquivo: " + nomArquiv + "\nCaso já exista uma cópia do mesmo aberta, fecha-a!!!", "Exemplo Sistemas",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void abreArquiv(string nomArquiv, string paramet)
        {
            try
            {
                System.Diagnostics.Process.Start(nomArquiv, paramet);
            }
            catch
            {
                MessageBox.Show("Erro ao tentar abrir o arquivo: " + nomArquiv + "\nCaso já exista uma cópia do mesmo aberta, fecha-a!!!", "Exemplo Sistemas",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Starts the file and blocks until that process exits, so the caller resumes only after
        /// the user closes it. Errors are reported in a message box.
        /// </summary>
        public static void abreArqEAgu(string nomArquiv, string paramet)
        {
            try
            {
                ProcessStartInfo PSI;
                if (paramet.Equals(""))
                {
                    PSI = new ProcessStartInfo();
                    PSI.FileName = nomArquiv;
                }
                else
                    PSI = new ProcessStartInfo(nomArquiv, paramet);
                System.Diagnostics.Process saidaTXT = System.Diagnostics.Process.Start(PSI);
                // WaitForInputIdle throws for a process with no message loop, so it is skipped for
                // .BAT and .GDB names and for RPM_AUXBKP parameters. WaitForExit still blocks for
                // all of them.
                if (nomArquiv.ToUpper().IndexOf(".BAT") < 0 && nomArquiv.ToUpper().IndexOf(".GDB") < 0 && !paramet.StartsWith("RPM_AUXBKP")) // Por causa do BAT e GDB retorna guia indevida, porém o GBD do WC fica sem possibilidade de atualização!!!
                    saidaTXT.WaitForInputIdle(); // Faz com que continue o while (!file.Eof) após ele ser totalmente exibido pelo usuário - notepad. Utilizado pra não bagunçar o WriteLine - 24/08/7 ok!!!
                saidaTXT.WaitForExit();
                saidaTXT.Dispose();
            }
            catch
            {
                MessageBox.Show("Erro ao tentar abrir o arquivo: " + nomArquiv + "\nCaso já exista uma cópia do mesmo aberta, fecha-a!!!", "Exemplo Sistemas",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Tells whether another process holds the file by trying to open it for writing.
        /// File.OpenWrite creates a missing file, so checking a path that does not exist creates an
        /// empty file and returns false. Exceptions other than IOException, such as a missing
        /// permission, reach the caller.
        /// </summary>
        public static bool arquivTaAbert(string nomArq)
        {
            try
            {
                //Checking if the file is opened or not. Can return null if file is not found.
                System.IO.FileStream stream = System.IO.File.OpenWrite(nomArq);

                stream.Close();
                //The file has read/write access
                return false;
            }
            catch (System.IO.IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Saves the name of the checked RadioButton placed directly inside groupBox as a
        /// CONF_EXTRAS setting under nomDoContr. Nothing is saved when no button is checked.
        /// </summary>
        public static void setRBPadr(GroupBox groupBox, string nomDoContr)
        {
            string nomColunSelecionado = "";
            foreach (Control cpo in groupBox.Controls)
                if (cpo.GetType().ToString().Equals("System.Windows.Forms.RadioButton"))
                    if (((RadioButton)cpo).Checked)
                    {
                        nomColunSelecionado = ((RadioButton)cpo).Name;
                        break;
                    } // End If 
                            // Gravar relatório padrão para lote - REL_LOTE_DEV
            int usuar = infoBD.ObjConexao.UsuarLog;
            // With no logged user, the setting is kept under -1, because 0 would make setCfgExtra
            // fall back to the logged user and then save nothing.
            if (usuar == 0)
                usuar = -1;
            if(!nomColunSelecionado.Trim().Equals(""))
                setCfgExtra(nomDoContr, usuar, nomColunSelecionado);
        }

        /// <summary>
        /// Checks the RadioButton whose name was stored by setRBPadr, applying the same user rule.
        /// An empty or unknown stored name changes nothing.
        /// </summary>
        public static void getRBPadr(GroupBox groupBox, string nomDoContr)
        {
            int usuar = infoBD.ObjConexao.UsuarLog;
            if (usuar == 0)
                usuar = -1;
            string corRadioButton = getCfgExtra(nomDoContr, usuar, "");

            if (corRadioButton.Equals("")) return;

            //REL1, Decidi pegar dos radioButton os nomes dos campos do select e ajustar ele na consulta antes dela, ok!!
            foreach (Control cpo in groupBox.Controls)
                if (cpo.GetType().ToString().Equals("System.Windows.Forms.RadioButton"))
                    if (((RadioButton)cpo).Name.Equals(corRadioButton))
                    {
                        ((RadioButton)cpo).Checked = true;
                        break;
                    } // End If 
        }

        /// <summary>
        /// Appends the rows of tblOrig to tblDestin as text, first adding any columns tblDestin
        /// lacks. With cpoChaveDest set, a source row is skipped when tblDestin already has a row
        /// whose cpoChaveDest equals the row's cpoChavLocaliz value. Empty source values are left
        /// unset, so they stay DBNull.
        /// </summary>
        private static void auxAddLoadRowTbl(DataTable tblOrig, ref DataTable tblDestin, string cpoChaveDest, string cpoChavLocaliz, int qtdMxReg)
        {
            // Proteção do campo obrigatório
            DataRow linhaDest;
            bool achou;
            for (int cont = 0; cont < tblOrig.Columns.Count; cont++)
                if (!Funcoes.columExist(tblDestin, tblOrig.Columns[cont].ColumnName))
                    tblDestin.Columns.Add(tblOrig.Columns[cont].ColumnName);

            achou = false;

            // Ajustar objeto de cada campo de tblOrig, para verificar se o campo é de data/inteiro e o conteudo está vazio. Caso seja, insere-se o campo
            SYRELINField[] cposOrig = new SYRELINField[tblOrig.Columns.Count];
            // Field descriptors from infoBD.campoByName identify date, integer and double columns;
            // entries may be null, and those columns are treated as plain text.
            for (int cont = 0; cont < tblOrig.Columns.Count; cont++)
                cposOrig[cont] = infoBD.campoByName(tblOrig.Columns[cont].ColumnName);

            foreach (DataRow linhaOrig in tblOrig.Rows)
            {
                // qtdMxReg counts down once per source row, whether copied or skipped, and 999
                // means no limit: 2 copies at most the first two rows, and 0 copies none.
                if (qtdMxReg == 0)
                    break;
                if (!cpoChaveDest.Equals(""))
                {
                    linhaDest = getLinhaTBL(tblDestin, cpoChaveDest, linhaOrig[cpoChavLocaliz].ToString());
                    achou = linhaDest != null;
                }
                else
                    achou = false;
                if (!achou)
                {
                    linhaDest = tblDestin.NewRow();
                    for (int cont = 0; cont < tblOrig.Columns.Count; cont++)
                    {
                        achou = false;
                        if (cposOrig[cont] != null)
                            if (cposOrig[cont].ToString().Contains("DateTimeSYRELINField")
                                || cposOrig[cont].ToString().Contains("IntSYRELINField")
                                || cposOrig[cont].ToString().Contains("DoubSYRELINField"))
                                achou = linhaOrig[tblOrig.Columns[cont].ColumnName].ToString().Equals("");
                        if(!achou)
                            if (!linhaOrig[tblOrig.Columns[cont].ColumnName].ToString().Equals(""))
                                linhaDest[tblOrig.Columns[cont].ColumnName] = linhaOrig[tblOrig.Columns[cont].ColumnName].ToString();
                    } // Fim. For 
                    tblDestin.Rows.Add(linhaDest);
                    Application.DoEvents();
                }
                if(qtdMxReg != 999)
                    qtdMxReg--;
            } // FIm. Foreach
            linhaDest = null;
        }

        /// <summary>
        /// Copies all rows, without key check or limit.
        /// </summary>
        public static void addLoadRowTbl(DataTable tblOrig, ref DataTable tblDestin)
        {
            auxAddLoadRowTbl(tblOrig, ref tblDestin, "", "", 999);
        }
        public static void addLoadRowTbl(DataTable tblOrig, ref DataTable tblDestin, int qtdMxReg)
        {
            auxAddLoadRowTbl(tblOrig, ref tblDestin, "", "", qtdMxReg);
        }

        /// <summary>
        /// Copies all rows that are not already present by key.
        /// </summary>
        public static void addLoadRowTbl(DataTable tblOrig, ref DataTable tblDestin, string cpoChaveDest, string cpoChavLocaliz)
        {
            auxAddLoadRowTbl(tblOrig, ref tblDestin, cpoChaveDest, cpoChavLocaliz, 999);
        }

        /// <summary>
        /// Writes obj's field values as text into the columns of reg whose names match field names;
        /// other columns stay as they are.
        /// </summary>
        public static void setVlrDR_obj(DataRow reg, SYRELINClassBD obj)
        {
            foreach (SYRELINField campo in obj.Campos)
            {
                if (Funcoes.columExist(reg, campo.NomField))
                    reg[campo.NomField] = campo.Value.ToString();
            }
        }

        /// <summary>
        /// Sends sql to the remote cfFolWeb service and returns its unzipped reply text, in which
        /// callers look for an ID000 prefix. The request carries a zipped MD5 of a time-based id
        /// and a zipped XML table with NOME_BANCO and SQL columns. A non-empty url_instrBase in
        /// configura.xml overrides the proxy address. On an exception, the wait window is closed,
        /// tevExcess is set and "" is returned.
        /// </summary>
        private static string execInstrBase(string sql, string msgAguar, ref bool tevExcess, string nomBco)
        {
            string valRetor = "";
            cfFolWeb.cfFolWeb corServico = (cfFolWeb.cfFolWeb)utils.getServCF(true, "cfFolWeb");
            string auxEnder = getVlrConfig(System.Windows.Forms.Application.StartupPath, "url_instrBase", "http://brarebex.example/wc/cfFolWeb.asmx");
            if (!auxEnder.Equals(""))
                corServico.Url = auxEnder;
            // Multiplies the proxy's current timeout by 1000, allowing long-running statements
            // before the call times out.
            corServico.Timeout = corServico.Timeout * 1000;
            string retorAux = "";
            sql = sql.Replace("&", "e"); // String de conexão é corrigida no webservice
            if (nomBco.Contains("brarebex"))
                sql = Funcoes.ajusSQL(sql);
            try
            {
                // The wait window is opened only when msgAguar is given, and it is closed on both
                // success and failure.
                if (!msgAguar.Equals(""))
                    utils.inicParada(msgAguar); // Usado no FrmSyncWC

                DataTable tbl = new DataTable();
                tbl.Columns.Add("NOME_BANCO");
                tbl.Columns.Add("SQL");
                tbl.Rows.Add(nomBco, sql);
                string xmlDataTable = Funcoes.getXMLTblSemAjust(tbl);
                tbl.Dispose();
                tbl = null;

                byte[] retorByte = corServico.execInstrBase(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)))), Funcoes.StrToByteArr(Funcoes.getZIP2(xmlDataTable)));
                valRetor = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(retorByte));  
                retorByte = null;

                if (!msgAguar.Equals(""))
                    utils.finalParada();
            }
            catch (Exception ex)
            {
                if (!msgAguar.Equals(""))
                    utils.finalParada();
                tevExcess = true;
                retorAux = "Houve excessão: " + ex.Message.ToString();
            }
            finally
            {
                corServico.Dispose();
                corServico = null;
            }
            return valRetor;
        }

        /// <summary>
        /// Runs a query remotely and returns its result. A reply starting with ID000 has those five
        /// characters cut and the rest parsed as dataset XML; any other reply, including an error,
        /// yields an empty DataSet with no tables.
        /// </summary>
        private static DataSet auxGetDSWEB(string sql, string msgAguar, ref bool tevExcess, string nomBco)
        {
            DataSet ds = new DataSet();
            string retorAux = execInstrBase(sql, msgAguar, ref tevExcess, nomBco);
            if (retorAux.StartsWith("ID000"))
                ds = Funcoes.getDsXMLNew(Encoding.UTF8.GetBytes(retorAux.Substring(5)));
            return ds;
        }

        /// <summary>
        /// Uses the default remote base and ignores whether an exception happened.
        /// </summary>
        public static DataSet getDSWEB(string sql, string msgAguar)
        {
            bool exess = false;
            return auxGetDSWEB(sql, msgAguar, ref exess, "brarebex3");
        }
        public static DataSet getDSWEB(string sql, string msgAguar, ref bool tevExcess)
        {
            return auxGetDSWEB(sql, msgAguar, ref tevExcess, "brarebex3");
        }
        public static DataSet getDSWEB(string sql, string msgAguar, ref bool tevExcess, string nomBco)
        {
            return auxGetDSWEB(sql, msgAguar, ref tevExcess, nomBco);
        }


        /// <summary>
        /// Runs a statement remotely and returns true only for an ID000 reply; exceptions end up as
        /// false.
        /// </summary>
        public static bool execSQLWEB(string sql, string msgAguar, string nomBco)
        {
            bool ok = false;
            bool exc = false;
            string retorAux = execInstrBase(sql, msgAguar, ref exc, nomBco);
            if (retorAux.StartsWith("ID000"))
                ok = true;
            return ok;
        }
        public static bool execSQLWEB(string sql, string msgAguar, ref bool tevExcess, string nomBco)
        {
            bool ok = false;
            string retorAux = execInstrBase(sql, msgAguar, ref tevExcess, nomBco);
            if (retorAux.StartsWith("ID000"))
                ok = true;
            return ok;
        }

        /// <summary>
        /// Removes quotes, hyphens, dots and # from a column name so it can be used in Access DDL
        /// and inserts: "COD.SERV-1" becomes "CODSERV1".
        /// </summary>
        private static string getNomCpoAjust(string campo)
        {
            campo = campo.Replace("'", "");
            campo = campo.Replace("\"", "");
            campo = campo.Replace("-", "");
            campo = campo.Replace(".", "");
            campo = campo.Replace("#", "");
            return campo;
        }

        /// <summary>
        /// Copies tbl into table nomTabela of the Access file, creating the table when it cannot be
        /// read. Every value is stored as quoted text with accents removed. For DADOS_ENVIAR and
        /// ITENS_ENVIAR, rows whose CODIG_FOLHA and CODIG_VINCU already existed before the call are
        /// skipped. A wait window is opened and advanced only when none was already open.
        /// </summary>
        public static void setTblAcess(string pathBDAcess, DataTable tbl, string nomTabela, string[] cposChaves = null, string[] cpoInteger = null)
        {
            bool marcarAg = true; // Para se não teve aguar
            if (!frmPrincipal.FTemAguarAber)
                inicParada("Aguarde o ajuste final da base para envio");
            else
                marcarAg = false;

            OleDbConnection conexAux = null;
            conexAux = Funcoes.getConAcess(pathBDAcess);
            conexAux.Open();

            #region Ajustando resultAcess
            string nomBco = "";
            string sql = "";
            DataSet resultAcess = null;

            #region Tentar puxar dados do Acess
            // A select that succeeds means the table exists. Any failure is taken to mean it does
            // not, which leads to the CREATE TABLE below.
            if (File.Exists(pathBDAcess))
            {
                sql = "select * from " + nomTabela;
                try
                {
                    OleDbDataAdapter dc = new OleDbDataAdapter(sql, conexAux);
                    resultAcess = new DataSet();
                    dc.Fill(resultAcess);
                    dc = null;
                }
                catch
                {
                    resultAcess = null;
                }
            } // End If 
            #endregion
            #endregion

            #region Criar campos na tabela do acess
            nomBco = "";
            OleDbCommand cmd2 = null;
            string auxCpo, auxTipoCpo;
            string cposCriados = "|";
            if (resultAcess == null)
            {
                #region Criar tabela caso ela não exista
                // Columns are TEXT (255), except FOTO as OLEOBJECT and the cpoInteger names as
                // LONG, and each key column gets a PRIMARY KEY constraint. Names that clean up to
                // the same text are created only once, tracked in a "|A|B|" string.
                sql = "CREATE TABLE " + nomTabela + " (";
                for (int i = 0; i < tbl.Columns.Count; i++)
                {
                    nomBco = getNomCpoAjust(tbl.Columns[i].ColumnName);
                    if (cposCriados.IndexOf("|" + nomBco + "|") < 0)
                    {
                        auxTipoCpo = "TEXT (255)";
                        if (nomBco.Equals("FOTO"))
                            auxTipoCpo = "OLEOBJECT";
                        if (cpoInteger != null)
                        {
                            foreach (string cpoInt in cpoInteger)
                                if (cpoInt.Equals(nomBco))
                                {
                                    auxTipoCpo = "LONG";
                                    break;
                                } // End If 
                        } // End If 
                        sql += nomBco + " " + auxTipoCpo;
                        if (cposChaves != null)
                        {
                            foreach (string chav in cposChaves)
                                if (chav.Equals(nomBco))
                                {
                                    sql += " CONSTRAINT primarykey PRIMARY KEY";
                                    break;
                                } // End If 
                        } // End If 
                        sql += ", ";
                        cposCriados += nomBco + "|";
                    } // End If 
                } // End For 
                // Replaces the trailing ", " with the closing parenthesis: "CREATE TABLE T (A TEXT
                // (255), " becomes "CREATE TABLE T (A TEXT (255));".
                sql = sql.Remove(sql.Length - 2, 2) + ");";
                cmd2 = new OleDbCommand(sql, conexAux);
                cmd2.ExecuteNonQuery();
                cmd2.Dispose();
                cmd2 = null;
                #endregion
            }
            #endregion

            bool achouLin = false;
            foreach (DataRow dr2 in tbl.Rows)
            {
                #region Atualiza barra
                if (marcarAg)
                    cancParada(tbl.Rows.Count, false);
                #endregion
                #region Limpar variaveis
                cmd2 = null;
                achouLin = false;
                #endregion

                #region Local nova para teste
                if (resultAcess != null)
                    if (nomTabela.Equals("DADOS_ENVIAR") || nomTabela.Equals("ITENS_ENVIAR"))
                    {
                        // The duplicate check uses the rows read at the start, so rows inserted
                        // earlier in this same call are not seen by it.
                        DataRow dr1 = getLinhaTBL(resultAcess.Tables[0], "CODIG_FOLHA", "CODIG_VINCU", dr2["CODIG_FOLHA"].ToString(), dr2["CODIG_VINCU"].ToString());
                        achouLin = dr1 != null;
                    }
                #endregion

                if (!achouLin)
                {
                    // Builds the column list and value list together so they stay in the same
                    // order, skipping columns whose cleaned names repeat: a row with A and B gives
                    // "insert into T (A, B) values ('1', '2')".
                    sql = "insert into " + nomTabela + " (";
                    auxCpo = " values (";
                    cposCriados = "|";
                    for (int indxCol = 0; indxCol < tbl.Columns.Count; indxCol++)
                    {
                        nomBco = getNomCpoAjust(tbl.Columns[indxCol].ColumnName);
                        if (cposCriados.IndexOf("|" + nomBco + "|") < 0)
                        {
                            string nomTipo = Funcao.RemoveAcento(dr2[tbl.Columns[indxCol].ColumnName].ToString());
                            sql += nomBco + ", ";
                            auxCpo += "'" + ajusAspas(nomTipo) + "', ";
                            cposCriados += nomBco + "|";
                        } // End If 
                    } // End For 
                    sql = sql.Substring(0, sql.Length - 2) + ")" + auxCpo.Substring(0, auxCpo.Length - 2) + ")";
                    cmd2 = new OleDbCommand(sql, conexAux);
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                    cmd2 = null;
                } // End If 
            } // End Foreach 
            #region Fechando banco
            conexAux.Close();
            conexAux.Dispose();
            conexAux = null;
            #endregion
            if (resultAcess != null)
            {
                resultAcess.Dispose();
                resultAcess = null;
            } // End If 
            if(marcarAg)
                finalParada();
        }

        /// <summary>
        /// Lets the user tick keys in frmListFolhas, loaded by sql, with chavChPadr pre-ticked. On
        /// OK it returns the ticked keys and sets descricoes; on cancel it returns chavChPadr
        /// unchanged.
        /// </summary>
        public static string[] getChavesByCh(string titulo, string[] chavChPadr, string sql, ref string descricoes)
        {
            frmListFolhas form = new frmListFolhas(chavChPadr, sql);
            form.Text = titulo;
            if (form.ShowDialog() == DialogResult.OK)
            {
                chavChPadr = form.CodsCheck;
                descricoes = form.Descricoes;
            } // End If 
            form.Dispose();
            return chavChPadr;
        }
        /// <summary>
        /// Does the same with the data already in tblComDados and the key at column posCpoChave,
        /// but cancel returns null here instead of the defaults. UtilTitTBL titles the list columns
        /// with the table's column names, in order.
        /// </summary>
        public static string[] getChavesByCh(string titulo, string[] chavChPadr, DataTable tblComDados, int posCpoChave, ref string descricoes, bool UtilTitTBL = false)
        {
            frmListFolhas form = new frmListFolhas(chavChPadr, tblComDados, posCpoChave);
            form.Text = titulo;
            if (UtilTitTBL)
            {
                for (int i = 0; i < tblComDados.Columns.Count; i++)
                    form.lista.Columns[i].Text = tblComDados.Columns[i].ColumnName;
            } // End If 
            if (form.ShowDialog() == DialogResult.OK)
            {
                chavChPadr = form.CodsCheck;
                descricoes = form.Descricoes;
            }
            else
                chavChPadr = null;
            form.Dispose();
            return chavChPadr;
        }

        /// <summary>
        /// Shows tblComDados in a simple lookup and returns the key of the chosen row, with its
        /// description passed back through descr_E_Padrao. The incoming descr_E_Padrao is handed to
        /// the form and then cleared, so cancel returns "" in both. Descriptions of 120 characters
        /// or more widen the grid and the form.
        /// </summary>
        public static string getChaveConsSimples(string titulo, string cpoChave, string cpoDescricao, DataTable tblComDados, ref string descr_E_Padrao)
        {
            string chavRetor = "";
            frmConsSimples form = new frmConsSimples(null, "ConsSimplesDireto", descr_E_Padrao);
            descr_E_Padrao = "";
            
            form.Text = titulo;
            form.listaCons.DataSource = tblComDados;
            int maxCarac = 0;
            foreach (DataRow linha in tblComDados.Rows)
                if (linha[cpoDescricao].ToString().Length > maxCarac)
                    maxCarac = linha[cpoDescricao].ToString().Length;

            if (maxCarac >= 120)
            {
                form.listaCons.Columns[cpoChave].Width = 50;
                form.listaCons.Columns[cpoDescricao].Width = 800;
                form.Height = 600;
                form.Width = 800;
            }
            else
            {
                form.listaCons.Columns[cpoChave].Width = 100;
                form.listaCons.Columns[cpoDescricao].Width = 300;
            }

            if (form.ShowDialog() == DialogResult.OK)
            {
                chavRetor = form.listaCons.CurrentRow.Cells[cpoChave].Value.ToString();
                descr_E_Padrao = form.listaCons.CurrentRow.Cells[cpoDescricao].Value.ToString();
            } // End If 
            form.Dispose();
            return chavRetor;
        }

        /// <summary>
        /// Shows a modal frmAguarde built with the url and destination path, which performs the
        /// download, and returns when that form closes.
        /// </summary>
        public static void efetDownload(string url, string pathDest, string msgAguarde)
        {
            // Efetuar o download
            frmAguarde frmDown = new frmAguarde(url, pathDest);
            frmDown.lblAguarde.Text = msgAguarde;
            frmDown.ShowDialog();
            frmDown.Dispose();
        }

        /// <summary>
        /// Returns txtXml re-serialised with indentation and, when a path is given, also saves the
        /// document there. XmlResolver is set to null, so no external resources referenced by the
        /// text are fetched. Parse errors show a message and return "".
        /// </summary>
        public static string getXMLIdent(string txtXml, string pathTxtOpcional)
        {
            string retorAux = "";
            try
            {

                StringBuilder sb = new StringBuilder(); // Output stream
                XmlTextWriter xtw = new XmlTextWriter(new StringWriter(sb));
                xtw.Formatting = Formatting.Indented; // Define identação como padrão
                // Coloca o 'xml'no padrao de identação.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(txtXml);
                doc.WriteContentTo(xtw); // Load XML
                xtw.Flush(); //Flush
                xtw.Close(); // Close
                //Imprime o conteudo da variavel 'xml'
                retorAux = sb.ToString();
                if (!pathTxtOpcional.Equals(""))
                    doc.Save(pathTxtOpcional);
                sb = null;
                doc = null;
            }
            catch (Exception ex)
            {
                Funcao.msgErroSimpl("Erro ao tentar identar o arquivo XML. Msg de erro interna: " + ex.Message);
            }
            return retorAux;
        }

        /// <summary>
        /// Runs sql against an Access file and returns the filled DataSet. A missing file or any
        /// error gives an empty DataSet with no tables, and the connection is always disposed.
        /// </summary>
        public static DataSet getDataSetAccess(string pathBDAcess, string sql)
        {
            DataSet DSAXX = new DataSet();

            if (File.Exists(pathBDAcess))
            {
                OleDbConnection conexAux = Funcoes.getConAcess(pathBDAcess);
                try
                {
                    conexAux.Open();
                    OleDbDataAdapter dc = new OleDbDataAdapter(sql, conexAux);
                    dc.Fill(DSAXX);
                    dc = null;
                }
                catch (Exception)
                {
                    DSAXX = new DataSet();
                }
                finally
                {
                    conexAux.Dispose();
                    conexAux = null;
                } // End Finally 
            } // End If 

            return DSAXX;
        }

        /// <summary>
        /// Caches query results in DadosMemor.mdb under the temp folder, where the ENVIADO table
        /// records which (CHAVE, TABELA) pairs are stored. A cached pair is read back from its
        /// table with the CHAVE column removed. Otherwise sql runs on the main database, the rows
        /// are stored with an added CHAVE column, and the pair is recorded. Errors in the storing
        /// step are swallowed, and the result is returned as loaded.
        /// </summary>
        public static DataSet getDsBdOuMemorOld(string chave, string nomTblMemor, string sql)
        {
            DataSet RetorDS = new DataSet();
            bool jaTaMemo = false;
            string pathBDAcess = frmFolha.getPathTemp("") + "\\\\DadosMemor.mdb";
            RetorDS = getDataSetAccess(pathBDAcess, "select E.CHAVE from ENVIADO E where E.CHAVE = '" + ajusAspas(chave) + "' and E.TABELA = '" + ajusAspas(nomTblMemor) + "'");

            // Verificar se já foi incluido em DadosMemor.mdb|ENVIADO|Server
            if (RetorDS.Tables.Count > 0)
                if (RetorDS.Tables[0].Rows.Count > 0)
                    if (!RetorDS.Tables[0].Rows[0][0].ToString().Equals(""))
                        jaTaMemo = true;

            RetorDS.Dispose();
            if (jaTaMemo)
            {
                // Se sim, Pego os dados do local (Access)
                RetorDS = getDataSetAccess(pathBDAcess, "select * from " + nomTblMemor + " where CHAVE = '" + ajusAspas(chave) + "'");
                RetorDS.Tables[0].Columns.Remove("CHAVE"); // para utilizar na ProcessFil
            }
            else
            {
                try
                {
                    // Se não, Pego os dados por ExecBco e incluo no pathBDAcess.
                    RetorDS = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                    // Criar coluna chave para o pathBDAcess
                    RetorDS.Tables[0].Columns.Add("CHAVE");
                    foreach (DataRow linha in RetorDS.Tables[0].Rows)
                        linha["CHAVE"] = chave;

                    setTblAcess(pathBDAcess, RetorDS.Tables[0], nomTblMemor, null, null);
                    sql = "insert into ENVIADO (CHAVE, TABELA) values ('" + ajusAspas(chave) + "', '" + ajusAspas(nomTblMemor) + "')";
                    OleDbConnection conexAux = Funcoes.getConAcess(pathBDAcess);
                    conexAux.Open();
                    OleDbCommand cmd = new OleDbCommand(sql, conexAux);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = null;

                    conexAux.Close();
                    conexAux.Dispose();
                }
                catch (Exception)
                {

                }
            } // End If 

            return RetorDS;
        }

        /// <summary>
        /// Returns the result of sql from the first cache layer available. The first is the main
        /// form's DSMemor2 dataset, where each nomTblMemor is queried once through exBco and then
        /// served as a copy. The second is a direct query, used when RPMSimpDS is null. The last is
        /// the RpmSimpDataset named chavArmaz, or GERAL when chavArmaz is empty, created on first
        /// use, with chaveAuxTbl appended to the table name.
        /// </summary>
        public static DataSet getDsBdOuMemor(string chavArmaz, string chaveAuxTbl, string nomTblMemor, string sql, ExecBanco exBco)
        {
            if (infoBD.frmPrin.DSMemor2 != null)
            {
                DataSet retDS = null;
                if (infoBD.frmPrin.DSMemor2.Tables[nomTblMemor] == null)
                {
                    retDS = exBco.ObjConexao.getDataSet(sql, ref exBco.Conn);
                    // The cache is handed a copy made by DefaultView.ToTable, and later readers
                    // also receive copies, so the table a caller gets back is separate from the
                    // stored one.
                    ProcessFol.addTblDsMemor(retDS.Tables[0].DefaultView.ToTable(), nomTblMemor);
                }
                else
                {
                    retDS = new DataSet();
                    retDS.Tables.Add(infoBD.frmPrin.DSMemor2.Tables[nomTblMemor].DefaultView.ToTable());
                } 
                return retDS;
            }
            else
                if (infoBD.frmPrin.RPMSimpDS == null)
                    return infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                else
                {
                    nomTblMemor += chaveAuxTbl;
                    string vNomDS = "GERAL";
                    if (!chavArmaz.Equals(""))
                        vNomDS = chavArmaz;

                    RpmSimpDataset temDS = infoBD.frmPrin.RPMSimpDS.Find(RpmSimpDataset => RpmSimpDataset.Nome.Equals(vNomDS));
                    if (temDS == null)
                    {
                        temDS = new RpmSimpDataset(vNomDS);
                        infoBD.frmPrin.RPMSimpDS.Add(temDS);
                    } // End If
                    return temDS.getDsBdOuMemor(nomTblMemor, sql);
                } // End If 
        }

        /// <summary>
        /// Returns the file version of AssinadorXML.exe in the application folder; FileVersionInfo
        /// throws when the file is missing.
        /// </summary>
        public static string getVersAssin()
        {
            string valorRetor = "";
            System.Diagnostics.FileVersionInfo o = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\AssinadorXML.exe");
            valorRetor = o.FileVersion;
            o = null;
            return valorRetor;
        }

        /// <summary>
        /// Computes age in completed years: someone born 15/08/1990 is, on 10/03/2024, 34 by year
        /// difference, reduced to 33 because 0310 is less than 0815. Someone born on 29 February
        /// turns a year older on 1 March in non-leap years.
        /// </summary>
        public static int getIdade(DateTime dtNasc, DateTime dtAtual)
        {
            int idade = dtAtual.Year - dtNasc.Year;
            if (Funcoes.StrToInt(dtAtual.ToString("MMdd")) < Funcoes.StrToInt(dtNasc.ToString("MMdd")))
                idade--;
            return idade;
        }

        /// <summary>
        /// Runs a query on the main database with the values as parameters @p0, @p1... (":p0" on
        /// Oracle) and returns its first table; column names come upper-case on PostgreSQL.
        /// </summary>
        public static DataTable getTblParam(string sql, params object[] valores)
        {
            return getTblParam(infoBD.ObjConexao, sql, valores);
        }

        /// <summary>The same on another database (its Conexao).</summary>
        public static DataTable getTblParam(Conexao cnx, string sql, params object[] valores)
        {
            // Oracle needs the colon marker, so each @pN in the text is rewritten to :pN and the
            // parameters are named to match; other databases keep @pN.
            string marca = cnx.BancoDados == Conexao.Banco.Oracle ? ":" : "@";
            for (int i = valores.Length - 1; i >= 0; i--)
                sql = sql.Replace("@p" + i.ToString(), marca + "p" + i.ToString());
            IDbConnection conex = cnx.getConexao();
            DataTable ret = new DataTable();
            try
            {
                IDbDataAdapter adap = cnx.getDataAdapter(sql, ref conex);
                // A null adapter from getDataAdapter returns the empty table without running
                // anything.
                if (adap == null) return ret;
                for (int i = 0; i < valores.Length; i++)
                {
                    IDbDataParameter par = adap.SelectCommand.CreateParameter();
                    par.ParameterName = marca + "p" + i.ToString();
                    // Null values are sent as DBNull.
                    par.Value = valores[i] ?? DBNull.Value;
                    adap.SelectCommand.Parameters.Add(par);
                }
                DataSet ds = new DataSet();
                adap.Fill(ds);
                if (ds.Tables.Count > 0) ret = ds.Tables[0];
                if (cnx.BancoDados == Conexao.Banco.PostgreSql)
                    foreach (DataColumn col in ret.Columns)
                        col.ColumnName = col.ColumnName.ToUpper();
            }
            finally
            {
                if (conex.State == ConnectionState.Open) conex.Close();
                conex.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Runs an insert, update or delete on the main database with the values as parameters
        /// @p0, @p1... (":p0" on Oracle) and returns the rows it touched.
        /// </summary>
        public static int execParam(string sql, params object[] valores)
        {
            // Opens its own connection from the main Conexao, runs the statement once, and closes
            // and disposes the connection even when the statement throws.
            Conexao cnx = infoBD.ObjConexao;
            string marca = cnx.BancoDados == Conexao.Banco.Oracle ? ":" : "@";
            IDbConnection conn = cnx.getConexao();
            try
            {
                conn.Open();
                IDbCommand cmd = conn.CreateCommand();
                for (int i = valores.Length - 1; i >= 0; i--)
                    sql = sql.Replace("@p" + i.ToString(), marca + "p" + i.ToString());
                cmd.CommandText = sql;
                for (int i = 0; i < valores.Length; i++)
                {
                    IDbDataParameter par = cmd.CreateParameter();
                    par.ParameterName = marca + "p" + i.ToString();
                    par.Value = valores[i] ?? DBNull.Value;
                    cmd.Parameters.Add(par);
                }
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Lists the payroll folhas of a competence that have resumo items, all pre-ticked, and
        /// lets the user choose among them. It returns an OR filter such as "F.CODIG_FOLHA = '1' or
        /// F.CODIG_FOLHA = '2'"; cancel or an empty selection returns "".
        /// </summary>
        public static string getWhereCodFolha(string compet)
        {
            string whereCodFol = "";

            string sql = "select F.CODIG_FOLHA, F.TITUL_FOLHA " +
                         "from RESUMO_FOLHA RF " +
                         "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                         "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "where  F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' " +
                         "group by F.CODIG_FOLHA, F.TITUL_FOLHA";
            DataSet dsTipo = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            string[] idTiposSel = new string[dsTipo.Tables[0].Rows.Count];
            for (int cont = 0; cont < dsTipo.Tables[0].Rows.Count; cont++)
                idTiposSel[cont] = dsTipo.Tables[0].Rows[cont]["CODIG_FOLHA"].ToString();

            // Closes any open wait window before the selection dialog is shown.
            utils.finalParada();
            string desc = "";
            idTiposSel = utils.getChavesByCh("Selecione a(s) folha(s):", idTiposSel, dsTipo.Tables[0], 0, ref desc, false);
            if (idTiposSel != null)
            {
                foreach (string tps in idTiposSel)
                    whereCodFol += "F.CODIG_FOLHA = '" + tps + "' or ";
            }
            if (!whereCodFol.Equals(""))
                whereCodFol = whereCodFol.Remove(whereCodFol.Length - 4);
            dsTipo.Dispose();

            return whereCodFol;
        }
    }
}
