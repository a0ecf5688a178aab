using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases.Controle
{
    /// <summary>
    /// Masked box that puts its source in edit mode when typed into, checks dates on leave and
    /// turns yellow while focused.
    /// </summary>
    public class SYRELINMaskEdit : MaskedTextBox
    {
        //propriedades
        private SYRELINClassBD objSource;
        private SYRELINField dataField;

        //indica se a máscara é removida no leave
        private bool remMask = false;
        //---------------
        // construtor da classe
        //---------------
        public SYRELINMaskEdit()
        {
            //adiciona os eventos do controle ao executado pelo edit
            this.TextChanged += new EventHandler(this.mudTexto);
            this.Leave += new EventHandler(this.leaveCpo);
            this.Enter += new EventHandler(this.enterCpo);
        }
        //---------------
        // funções para tratar os eventos do componente SYRELINMaskEdit
        //---------------
        //função para alterar a source quando o texto for alterado
        private void mudTexto(object sender, EventArgs e)
        {
            // Only dsBrowse moves to dsEdit; a record being inserted stays in dsInsert.
            if (this.objSource != null)
                if (this.objSource.State == SYRELIN.Bases.Tipos.State.dsBrowse)
                    this.objSource.State = SYRELIN.Bases.Tipos.State.dsEdit;

        }//fim mudTexto

        //função que retira a cor amarela quando não está o cotrole não está com enfoque
        private void leaveCpo(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.White;

            //verifica se tem o objeto origem
            if (this.objSource != null)
            {
                // Dates are checked only while the source inserts or edits, and only for the two
                // date masks.
                if (this.objSource.State == SYRELIN.Bases.Tipos.State.dsInsert || this.objSource.State == SYRELIN.Bases.Tipos.State.dsEdit)
                {
                    //se for rms as máscaras de data
                    if (this.Mask.Equals("99/99/9999") || this.Mask.Equals("00/00/0000"))
                    {
                        //verifica se a data é válida
                        if (!Funcao.soNumero(this.Text).Equals(""))
                        {
                            // A field with no digits counts as blank and passes. A valid date is
                            // rewritten as dd/MM/yyyy; DateTime.Parse reads it in the current
                            // culture.
                            if (Funcao.valData(this.Text))
                                this.Text = DateTime.Parse(this.Text).ToString("dd/MM/yyyy");
                            else
                            {
                                MessageBox.Show("Data Inválida!!!", "SYRELIN Soluções");
                                // Focus goes back to the field, so an invalid date keeps the user
                                // there.
                                this.BeginInvoke(new Action(() => this.Focus()));
                            }
                        }
                    }//fim Mask
                }//fim státe
            }//fim objSource
        }//fim LeaveCpo


        private void enterCpo(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.Yellow;

            //verifica só numero
            if (!Funcao.soNumero(this.Text).Equals(""))
            {
                // HOME then shift+END select the whole text so typing replaces it. This is skipped
                // when the field has no digits.
                System.Windows.Forms.SendKeys.Send("{HOME}");
                System.Windows.Forms.SendKeys.Send("+{END}");
            }
        }
//---------------
//   getters e setter
//---------------
        public SYRELINClassBD ObjSource
        {
            get { return this.objSource; }
            set { this.objSource = value; }
        }
        public SYRELINField DataField
        {
            get { return this.dataField; }
            set { this.dataField = value; }
        }
        public bool RemMask
        {
            get { return this.remMask; }
            set { this.remMask = value; }
        }


    }//fim classe SYRELINMaskEdit
//---------------
}//fim namespace
