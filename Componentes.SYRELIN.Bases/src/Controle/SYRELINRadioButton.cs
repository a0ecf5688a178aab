/*
 * A radio button tied to a data source and field. A click that leaves an enabled button checked
 * moves the source from browse to edit. VlrChecked holds a string that this class only stores.
 */
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases.Controle
{
   public class SYRELINRadioButton:RadioButton   
    {
        private SYRELINClassBD objSource;
        private SYRELINField dataField;
        private string  vlrChecked;

        public SYRELINRadioButton()
        {
            this.Click +=new EventHandler(noClique);
        }

        private void noClique(object sender, EventArgs e)
        {
            // The check on Checked means only a click that leaves this button checked starts an
            // edit.
            if (objSource != null && this.Checked && this.Enabled )
                if (objSource.State == Tipos.State.dsBrowse)
                    objSource.State = Tipos.State.dsEdit;
        }

        public string VlrChecked
        {
            get { return vlrChecked; }
            set { vlrChecked = value; }
        }
    
        public SYRELINClassBD ObjSource
        {
            get { return objSource; }

            set { objSource = value; }
        }
        public SYRELINField DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }
    }
}
