/*
 * Two input controls, a plain text box and a masked one, each hold a data object and a field that
 * the caller assigns through properties. Each text change goes to a handler that moves a bound
 * object from view state into edit state.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace JalvoTix
{
    public partial class JalvoTix : System.Windows.Forms.TextBox
    {
        public JalvoTix()
        {
            // Subscribing here sends every change of Text to mudTexto, whether it is typed or
            // assigned in code.
            TextChanged += new EventHandler(mudTexto);
        }
            
        private void mudTexto(object sender, EventArgs e)
        {
            // With no bound object nothing happens; an object in any state other than view keeps
            // it, so only the first change after viewing switches it.
            if (objSource != null && objSource.State == Componentes.SYRELIN.Bases.Tipos.State.STVIEW)
                objSource.State = Componentes.SYRELIN.Bases.Tipos.State.STEDIT;
        }

        public Componentes.SYRELIN.Bases.SYRELINClassBD ObjSource
        {
            get
            {
                return objSource;
            }
            set
            {
                objSource = value;
            }
        }

        public Componentes.SYRELIN.Bases.SYRELINField DataField
        {
            get
            {
                return dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }

    public partial class SYRELINMaskEdit : System.Windows.Forms.MaskedTextBox
    {
        public SYRELINMaskEdit()
        {
            this.TextChanged += new EventHandler(mudTexto);
        }

        /// <summary>
        /// Same rule as JalvoTix: a change to the masked text moves a record in view state into
        /// edit state.
        /// </summary>
        private void mudTexto(object sender, EventArgs e)
        {
            if (objSource != null && objSource.State == Componentes.SYRELIN.Bases.Tipos.State.STVIEW)
                objSource.State = Componentes.SYRELIN.Bases.Tipos.State.STEDIT;
        }

        /// <summary>
        /// A null value turns the state switch off, just as it does in JalvoTix.
        /// </summary>
        public Componentes.SYRELIN.Bases.SYRELINClassBD ObjSource
        {
            get
            {
                return objSource;
            }
            set
            {
                objSource = value;
            }
        }

        public Componentes.SYRELIN.Bases.SYRELINField DataField
        {
            get
            {
                return dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }
}
