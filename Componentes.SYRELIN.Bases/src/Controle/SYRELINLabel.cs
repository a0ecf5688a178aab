/*
 * A label that only stores a data source and a field. It registers no event handlers, so it never
 * changes the source's state.
 */
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases.Controle
{
   public class SYRELINLabel:Label   
    {
        private SYRELINClassBD objSource;
        private SYRELINField dataField;

   public SYRELINLabel()
    {  }        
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
