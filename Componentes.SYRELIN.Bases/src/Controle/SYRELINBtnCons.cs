using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases.Controle
{
    /// <summary>
    /// Lookup button driven by objConsulta or, when that is null, by objConsSimples. Results go to
    /// the code field and the description field.
    /// </summary>
    public class SYRELINBtnCons : Button
    {
        //propriedades
        private SYRELINClassBD objConsulta;
        private SYRELINConsSimples objConsSimples;
        private SYRELINConsSimples[] objetos;
        private JalvoTix cpoCodigo;
        private TextBox cpoDescricao;
        private int indxCpoCodRet;
        private int indxCpoDescRet;
        private Form formulario;//guarda o formulario para pega o tab order
        private string wherCons = "";//guarda um where para auxiliar na consulta

        //---------------
        // Construtor
        //---------------
        public SYRELINBtnCons()
        {
            this.Click += new EventHandler(this.consultar);
        }
        //---------------
        // Evento executado no click
        //---------------
        private void consultar(object sender, EventArgs e)
        {
            
            if (objConsulta != null)
            {
                //faz a consulta
                objConsulta.PermCadCons = true;
                // Focus goes to the code field first so the TAB sent below leaves from it and
                // fires leaveCpoCod, which fills the description. cpoCodigo must be set when
                // objConsulta is used.
                cpoCodigo.Focus();
                objConsulta.Consultar(this.wherCons);

                //pega os valores retornados
                if (!objConsulta.Campos[indxCpoCodRet].Value.ToString().Trim().Equals(""))
                {
                    // An empty returned code leaves the field as it was.
                    cpoCodigo.Text = objConsulta.Campos[indxCpoCodRet].Value.ToString();
                    SendKeys.Send("{TAB}");
                }
            }
            else if (objConsSimples != null)
            {
                //manda pra consulta a chave que você quer q retorne
                if (cpoCodigo != null)
                    cpoCodigo.Focus();

                // These are cleared so a lookup closed without a choice is not mistaken for the
                // previous result.
                objConsSimples.Chave = 0;
                objConsSimples.Nome = "";

                //faz a consulta
                objConsSimples.Consultar(this.objetos, "");

                //pega os valores retornados
                if (!objConsSimples.Nome.Trim().Equals(""))
                {
                    if (cpoCodigo != null)
                    {
                        cpoCodigo.Text = objConsSimples.Chave.ToString();
                        if (cpoDescricao != null)
                        {
                            // A read-only description is filled by leaveCpoCod once TAB leaves the
                            // code field; an editable one is filled here.
                            if (this.cpoDescricao.ReadOnly)
                                SendKeys.Send("{TAB}");
                            else
                                cpoDescricao.Text = objConsSimples.Nome.ToString();
                        }
                        else
                            SendKeys.Send("{TAB}");
                    }
                    else if (cpoDescricao != null)
                        cpoDescricao.Text = objConsSimples.Nome.ToString();
                }
            }
        }

        //--------------
        // evento utilizado quando o campo cod perde o foco
        // utilizado para procurar pela chave digitada
        //--------------
        private void leaveCpoCod(object sender, EventArgs e)
        {
            //verifica se está em inserção
            if (this.cpoCodigo.ObjSource.State == SYRELIN.Bases.Tipos.State.dsBrowse)
                return;
            
            // cpoCodigo.ObjSource must be set, as it is read above without a check. A blank or "0"
            // code counts as no code: there is no search, only the required-field refocus below.
            if ((this.cpoCodigo.ObjSource.State == SYRELIN.Bases.Tipos.State.dsEdit ||
                this.cpoCodigo.ObjSource.State == SYRELIN.Bases.Tipos.State.dsInsert) &&
                !this.cpoCodigo.Text.Trim().Equals("") &&
                !this.cpoCodigo.Text.Trim().Equals("0"))
            {
                
                if (objConsulta != null)
                {
                    //atribui a string do campo chave a classes de consulta e executa a busca
                    objConsulta.Campos[this.indxCpoCodRet].Value = this.cpoCodigo.Text;

                    //zerra o campo descrição para se nao achar nada na consulta ele ficar limpo
                    objConsulta.Campos[this.indxCpoDescRet].Value = "";

                    //atribui o where do cliente se ele setou alguma coisa
                    if (!this.wherCons.Equals(""))
                        objConsulta.SqlAuxCons = this.wherCons;

                    // Loads the record for the key set above into Campos; an empty description
                    // afterwards means nothing matched.
                    objConsulta.setVlrObjChave();

                    //zera no botão o sql para evitar de o botão consultar retornar sempre o mesmo
                    //retorno
                    objConsulta.SqlAuxCons = "";
                    
                    //atribui os valores a interface
                    if (!objConsulta.Campos[this.indxCpoDescRet].Value.ToString().Trim().Equals(""))
                    {
                        if (this.cpoDescricao != null)
                            this.cpoDescricao.Text = objConsulta.Campos[this.indxCpoDescRet].Value.ToString();
                    }
                    else
                    {
                        //limpa o nome e avisa a pessoa que não achou nada
                        if (this.cpoDescricao != null)
                            this.cpoDescricao.Text = "";

                        // The code and its bound DataField are cleared. Focus returns only when
                        // the field is required.
                        MessageBox.Show("Registro não Encontrado. Verifique...", "SYRELINSoluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.cpoCodigo.Text = "";

                        if (this.cpoCodigo.DataField != null)
                        {
                            this.cpoCodigo.DataField.Value = "";
                            //se for campo requerido colocar na tela
                            if (this.cpoCodigo.DataField.Requerido)
                                this.cpoCodigo.Focus();

                        }

                    }//fim if campo descrição
                }
                else if (objConsSimples != null)
                {
                    //atribui o valor da chave
                    int chave;
                    if (!this.cpoCodigo.Text.Equals(""))
                        objConsSimples.Chave = int.TryParse(this.cpoCodigo.Text, out chave) ? chave : 0;

                    //retorna o nome
                    objConsSimples.Nome = objConsSimples.getNome(this.objetos);

                    //atribui os valores a interface
                    if (!objConsSimples.Nome.Trim().Equals(""))
                    {
                        // An editable description that the user already filled keeps its text.
                        if (this.cpoDescricao != null)
                            if (this.cpoDescricao.ReadOnly || this.cpoDescricao.Text.Trim().Equals(""))
                                this.cpoDescricao.Text = objConsSimples.Nome;
                    }
                    else
                    {
                        //limpa o nome e avisa a pessoa que não achou nada
                        if (this.cpoDescricao != null)
                            this.cpoDescricao.Text = "";

                        MessageBox.Show("Registro não Encontrado! Verifique...", "SYRELINSoluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Unlike the objConsulta path, the code is kept and focus always returns.
                        this.cpoCodigo.Focus();
                    }
                }

            }//fim state
            else if (this.cpoCodigo.DataField != null)
                //se for campo requerido colocar na tela
                if (this.cpoCodigo.DataField.Requerido)
                    this.cpoCodigo.Focus();


        }//fim leaveCpoCod

        //--------------
        // executa a consulta quando o campo cod estiver vazio e precionar {enter}
        // ou +
        //--------------
        private void keyDownForm(object sender, KeyEventArgs e)
        {
            //verifica se o o campo cod está com enfoque
            if (this.formulario.ActiveControl == this.cpoCodigo)
            {
                // Enter or the '+' key (Oemplus) on a blank or "0" code opens the lookup. The form
                // sees these keys first only when its KeyPreview is on.
                if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Oemplus) &&
                        (this.cpoCodigo.Text.Trim().Equals("") || this.cpoCodigo.Text.Trim().Equals("0")))
                    this.consultar(null, null);
            }
 
        }//fim keyDownForm

        //--------------
        // evento utilizado para iniciar a consulta pela primeira letra do que foi clicado
        //--------------
        private void keyPressCod(object sender, KeyPressEventArgs e)
        {

            //verifica se a letra precionada é letra, se for executa a consulta com a letra
            // inicial
            if (char.IsLetter(e.KeyChar) && this.objConsulta != null)
            {
                // The typed letter seeds the lookup and is kept out of the field. It is cleared
                // afterwards so the next lookup starts without it.
                this.objConsulta.ArgInicCons = e.KeyChar.ToString();
                e.Handled = true;
                this.objConsulta.Consultar(this.wherCons);
                //apos a consulta apaga a propriedade
                this.objConsulta.ArgInicCons = "";


                //pega os valores retornados
                if (!objConsulta.Campos[indxCpoCodRet].Value.ToString().Trim().Equals(""))
                {
                    this.cpoCodigo.Text = objConsulta.Campos[indxCpoCodRet].Value.ToString();
                    SendKeys.Send("{TAB}");
                }
            }
            
        }
        //--------------
        // setters e getters
        //--------------
        public string WherCons
        {
            set { this.wherCons = value; }
            get { return this.wherCons; }
        }

        public SYRELINConsSimples ObjConsSimples
        {
            set { this.objConsSimples = value; }
            get { return this.objConsSimples; }
        }
        public SYRELINConsSimples[] Objetos
        {
            set { this.objetos = value; }
            get { return this.objetos; }
        }
        public TextBox CpoDescricao
        {
            set { this.cpoDescricao = value; }
            get { return this.cpoDescricao; }
        }
        public int IndxCpoDescRet
        {
            set { this.indxCpoDescRet = value; }
            get { return this.indxCpoDescRet; }
        }
        public int IndxCpoCodRet
        {
            set { this.indxCpoCodRet = value; }
            get { return this.indxCpoCodRet; }
        }
        public JalvoTix CpoCodigo
        {
            set 
            { 
                this.cpoCodigo = value;

                //se cpoCodigo estiver preenchido adiciona os eventos
                if (this.cpoCodigo != null)
                {
                    // Each assignment adds these handlers again and never removes earlier ones, so
                    // assign the code field once. It must already sit on its form, which is cast
                    // to Form and receives the KeyDown handler.
                    this.cpoCodigo.Leave += new EventHandler(leaveCpoCod);
                    this.cpoCodigo.KeyPress += new KeyPressEventHandler(this.keyPressCod);
                    this.formulario = (Form)Funcao.getFormParent(this.cpoCodigo);
                    this.formulario.KeyDown += new KeyEventHandler(this.keyDownForm);

                    
                    
                }
            }

            get { return this.cpoCodigo; }
        }
        public SYRELINClassBD ObjConsulta
        {
            set { this.objConsulta = value; }
            get { return this.objConsulta; }
        }


        //---------------
    }//fim class
}//fim namespace
