/*
 * A check box tied to a data source and field: a click on an enabled box moves the source from
 * browse to edit, whether the click checks or unchecks it. VlrChecked and VlrUnChecked hold two
 * strings that this class only stores and never reads.
 */
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases.Controle
{
   public class SYRELINCheckBox : CheckBox   
    {
        private SYRELINClassBD objSource;
        private SYRELINField dataField;
        private string vlrChecked;
        private string vlrUnChecked;

        
        public SYRELINCheckBox()
        { this.Click += new EventHandler(noClique); } 

       private void noClique(object sender, EventArgs e)
        {
            // A source in insert or edit is left unchanged.
            if (objSource != null && this.Enabled )
                if (objSource.State == Tipos.State.dsBrowse)
                    objSource.State = Tipos.State.dsEdit;
        }

        public string VlrUnChecked
        {
            get { return vlrUnChecked; }
            set { vlrUnChecked = value; }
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
