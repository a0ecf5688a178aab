/*
 * A text box bound to a data source and one of its fields. Typing moves the source from browse to
 * edit, keys are filtered by the field's type, and leaving the box rewrites its text as a double
 * or an integer while the source is editing or inserting. Entering turns the box yellow and
 * selects its text; leaving turns it white again.
 */
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases.Controle
{
   public class JalvoTix : TextBox
    {
        private SYRELINClassBD objSource;
        private SYRELINField dataField;

        public JalvoTix()
        {
            this.TextChanged += new EventHandler(mudTexto);
            this.Leave += new EventHandler(leaveCpo);
            this.Enter += new EventHandler(enterCpo);
            this.KeyPress+=new KeyPressEventHandler( myKeyPress);
        }

        private void mudTexto(object sender, EventArgs e)
        {
            // Only browse is promoted to edit; a source already in insert stays in insert.
            if (objSource != null)
                if (objSource.State == Tipos.State.dsBrowse)
                    objSource.State = Tipos.State.dsEdit; 
                     
        }

        private void leaveCpo(object sender, EventArgs e)
        {

            if (objSource != null)
            {
                if (dataField != null && (objSource.State == Tipos.State.dsEdit || objSource.State == Tipos.State.dsInsert))
                    if (dataField.GetType().ToString() == "Componentes.SYRELIN.Bases.DoubSYRELINField")
                    {
                        string frm = ((DoubSYRELINField)dataField).getFormato();

                        Double vlr;
                        // If the text does not parse, TryParse leaves vlr at 0, so "abc" is shown
                        // as 0 in the field's format.
                        Double.TryParse(this.Text, out vlr);

                        this.Text = String.Format(frm, vlr);
                    }
                    else if (dataField.GetType().ToString() == "Componentes.SYRELIN.Bases.IntSYRELINField")
                    {
                        int vlr;
                        Int32.TryParse(this.Text, out vlr);
                        // The same holds for integers: "12a" becomes "0" and "007" becomes "7".
                        this.Text = vlr.ToString();
                    }                
              
            }
            this.BackColor = System.Drawing.Color.White;

        }

        private void myKeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters 3 and 22 are Ctrl+C and Ctrl+V; they pass so copy and paste reach the
            // box.
            if (e.KeyChar == 3 || e.KeyChar == 22) return;

            // Filtering is keyed on the field's full type name, so nothing is filtered until
            // DataField is set, and renaming those classes silently disables it.
            if (dataField == null) return;

            if (dataField.GetType().ToString() == "Componentes.SYRELIN.Bases.DoubSYRELINField")
            {
                // Doubles accept only digits, backspace (8) and a comma; a dot or minus key is
                // swallowed.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != ',')
                  e.Handled = true;

            }
            else if (dataField.GetType().ToString() == "Componentes.SYRELIN.Bases.IntSYRELINField")
            {
                // Integers accept only digits and backspace, so a minus sign cannot be typed.
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8 )
                    e.Handled = true;
            }    
        }
        private void myKeyDown(object sender, KeyEventArgs e)
        { 
            e.Handled = true;
        }

        private void enterCpo(object sender, EventArgs e)
        {
            // The box stays yellow until leaveCpo sets it back to white.
            this.BackColor = System.Drawing.Color.Yellow;

            this.SelectAll();

        }

        public SYRELINClassBD ObjSource
        {
            get { return objSource; }

            set { objSource = value; }
        }


        public SYRELINField DataField
        {
            get { return dataField; }
            set
            {
                dataField = value;
            }
        }
    }
}
