/*
 * Describes the PORTARIA data, titled "Diárias", as field objects and adds three operations on it.
 * getCodForm joins two numbers as text. getByInic_CPF fetches one row by CPF and start date
 * through a SQL join. buscXMLSGDR imports rows from an XML file: it rewrites the file on disk,
 * loads it into a DataSet and checks the unit named in the first row. It then deletes that year's
 * rows and inserts one row per entry whose CPF resolves to a Servidor with a Matricula, reusing
 * this instance as the buffer for every insert.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;

using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class Portaria : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("PORTARIA");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("PORTARIA");
        private DoubSYRELINField valor = new DoubSYRELINField("PORTARIA");
        private DoubSYRELINField quant = new DoubSYRELINField("PORTARIA");
        private StrSYRELINField destino = new StrSYRELINField("PORTARIA", "(25)");
        private StrSYRELINField exercicio = new StrSYRELINField("PORTARIA", "(4)");
        private StrSYRELINField hist1 = new StrSYRELINField("PORTARIA", "(80)");
        private StrSYRELINField hist2 = new StrSYRELINField("PORTARIA", "(80)");
        private DateTimeSYRELINField inicio = new DateTimeSYRELINField("PORTARIA");
        private DateTimeSYRELINField final = new DateTimeSYRELINField("PORTARIA");
        private StrSYRELINField codVincul = new StrSYRELINField("PORTARIA", "(15)");
        private CharSYRELINField deFunc = new CharSYRELINField("PORTARIA");
        private IntSYRELINField unidGest = new IntSYRELINField("PORTARIA");
        private IntSYRELINField unidOrcam = new IntSYRELINField("PORTARIA");
        private StrSYRELINField nrEmpenho = new StrSYRELINField("PORTARIA", "(30)");
        private CharSYRELINField situac = new CharSYRELINField("PORTARIA");
        private CharSYRELINField envWeb = new CharSYRELINField("PORTARIA");
        private DateTimeSYRELINField dataPgto = new DateTimeSYRELINField("PORTARIA");


        /// <summary>
        /// totReceb is the only field built with a different constructor string from the rest. It
        /// is still listed in Campos.
        /// </summary>
        private DoubSYRELINField totReceb = new DoubSYRELINField("GB_HONESTA");


        private IntSYRELINField chavResum = new IntSYRELINField("PORTARIA");



        public Portaria()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();

            this.StrApelid = "P";
            this.StrTitul = "Diárias";
        }

        private void atualCampos()
        {
            this.chave.NomField = "CODIG_PORTA";
            // chave and exercicio are both flagged isChavPrim. buscXMLSGDR fills this pair from
            // NRPOR_PORTA and EXERC_PORTA.
            this.chave.isChavPrim = true;

            this.exercicio.NomField = "EXERC_PORTA";
            this.exercicio.isChavPrim = true;
            
            this.data.NomField = "DATAS_PORTA";
            this.data.ApelidField = "Emissão";
            // Requerido is set on data, valor, quant, inicio, final and codVincul. buscXMLSGDR
            // assigns all six before each insert.
            this.data.Requerido = true;
            
            this.valor.NomField = "VALOR_PORTA";
            this.valor.ApelidField = "Vlr Unitário";
            this.valor.Requerido = true;
            
            this.quant.NomField = "QUANT_PORTA";
            this.quant.TamField = "(6, 2)";
            this.quant.ApelidField = "Quantidade";
            this.quant.Requerido = true;
            
            this.destino.NomField = "DESTI_PORTA";
            this.destino.ApelidField = "Destino";
            
            this.hist1.NomField = "HIST1_PORTA";
            this.hist1.ApelidField = "Historico 1";
            
            this.hist2.NomField = "HIST2_PORTA";
            this.hist2.ApelidField = "Historico 2";
            
            this.inicio.NomField = "INICI_PORTA";
            this.inicio.ApelidField = "Dt Inicial";
            this.inicio.Requerido = true;
            
            this.final.NomField = "FINAL_PORTA";
            this.final.ApelidField = "Dt Final";
            this.final.Requerido = true;

            this.codVincul.NomField = "CODIG_VINCU";
            this.codVincul.ApelidField = "Matrícula";
            this.codVincul.Requerido = true;

            this.deFunc.NomField = "FUNCI_PORTA";
            
            this.unidGest.NomField = "GESTO_PORTA";

            this.unidOrcam.NomField = "SECRE_PORTA";
            
            this.nrEmpenho.NomField = "EMPEN_PORTA";
            
            this.situac.NomField = "SITUA_PORTA";
            
            this.envWeb.NomField = "ENVIA_PORTA";
            
            this.dataPgto.NomField = "DTPGT_PORTA";

            this.totReceb.NomField = "TOTAL_RECEB";

            SYRELINField[] aux = { this.chave, this.exercicio, this.data, this.valor, this.quant, this.destino, this.hist1, this.hist2, this.inicio,
              this.final, this.codVincul, this.deFunc, this.unidGest, this.unidOrcam, this.nrEmpenho, this.situac, this.envWeb, this.totReceb, 
              this.dataPgto};
            this.Campos = aux;
        }

        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            // The caller's filter is copied into Consulta.WherAux before getConsulta is called.
            c.WherAux = wherAux;
            c.getConsulta();
        }
        
        /// <summary>
        /// Joins the numbers as text, not by addition. For example, codUG 12 and codPort 345 give
        /// "12345", while codUG 0 or any negative value gives just "345".
        /// </summary>
        public static string getCodForm(int codUG, int codPort)
        {
            if (codUG > 0)
                return codUG.ToString() + codPort.ToString();
            else
                return codPort.ToString();
        }
        
        /// <summary>
        /// The temporary Portaria only supplies an ExecBco to format dtInicial for SQL. The
        /// returned object comes from Funcao.getDataModelo; a null result stays null, and any other
        /// non-Portaria result makes the cast throw.
        /// </summary>
        public Portaria getByInic_CPF(string cpf, DateTime dtInicial)
        {
            
            Portaria objAux = new Portaria();
            // Joins PORTARIA to SERVI_VINCU on CODIG_VINCU, then to SERVIDOR on CODIG_SERVI,
            // filtering on CPF_SERVI and an exact INICI_PORTA match.
            string strSQL = "select P.* from PORTARIA P " +
                            "join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU " +
                            "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                            "where S.CPF_SERVI = '" + Funcao.soNumero(cpf) + "' and P.INICI_PORTA = '" + objAux.ExecBco.getFormDatSQL(dtInicial) + "'";
            objAux = (Portaria)Funcao.getDataModelo(this, strSQL);
            return objAux;
        }

        /// <summary>
        /// When the file does not exist, nothing is read, no message is shown and only the DataSet
        /// reference is cleared.
        /// </summary>
        public void buscXMLSGDR(string arquivXML)
        {
            DataSet dsArquiv = new DataSet();
            if (File.Exists(arquivXML) == true)
            {
                // The file is read whole and rewritten in place before it is parsed, so the file
                // on disk already holds the rewritten text if parsing fails later.
                StreamReader r = new StreamReader(arquivXML);
                string copia = r.ReadToEnd();
                copia = Funcao.RemoveAcento(copia);
                r.Close();
                r.Dispose();
                r = null;

                // Encoding.ASCII writes any character outside ASCII as '?', which is why
                // RemoveAcento has already run on the text. WriteLine also appends a trailing line
                // break.
                StreamWriter w = new StreamWriter(arquivXML, false, System.Text.Encoding.ASCII);
                // An XML declaration with unquoted attribute values is not well-formed, so ReadXml
                // would reject it. Quoting version and standalone lets the file load.
                copia = copia.Replace("<?xml version=1.0 standalone=yes?>", "<?xml version='1.0' standalone='yes'?>");
                w.WriteLine(copia);
                w.Close();
                w.Dispose();
                w = null;


                dsArquiv.ReadXml(arquivXML);

                int chavFolha = 0, nrPortaria = 0, execPortaria = 0, ndiarias = 0;

                // Only the first row supplies IDENT_FOLHA and EXERC_PORTA, and a value that fails
                // to parse leaves 0. With no rows, both stay 0 and the unit lookup runs with key
                // "0". Nothing is then deleted or inserted, and the closing message says no diária
                // was included.
                if (dsArquiv.Tables[0].Rows.Count > 0)
                {
                    int.TryParse(dsArquiv.Tables[0].Rows[0]["IDENT_FOLHA"].ToString(), out chavFolha);
                    int.TryParse(dsArquiv.Tables[0].Rows[0]["EXERC_PORTA"].ToString(), out execPortaria);
                }
                else
                    MessageBox.Show("Nenhum registro foi localizado no arquivo: " + arquivXML + "!!!");
                
                UnidControl objU = new UnidControl();
                objU.Chave.Value = chavFolha.ToString();
                // When setVlrObjChave returns false, no row is deleted or inserted.
                if (objU.setVlrObjChave() == true)
                {
                    // Existing orders of that year are removed only once the management unit is
                    // confirmed.
                    if (dsArquiv.Tables[0].Rows.Count > 0)
                    {
                        // Clears every PORTARIA row whose EXERC_PORTA matches the first row's
                        // year, before any insert. The inserts below use each row's own
                        // EXERC_PORTA.
                        string strSQL = "delete from PORTARIA where EXERC_PORTA = '" + execPortaria.ToString() + "'";
                        this.ExecBco.alterBD(strSQL);
                    }

                    foreach (DataRow row in dsArquiv.Tables[0].Rows)
                    {
                        nrPortaria = 0;
                        int.TryParse(row["NRPOR_PORTA"].ToString(), out nrPortaria);
                        string strNrPortaria = nrPortaria.ToString();
                        object strCPF = Funcao.soNumero(row["DOCUM_FAVOR"].ToString());
                        Servidor objS = new Servidor();
                        objS = objS.getServidor(strCPF);

                        // exec ends false only when a Servidor was found and its Matricula is
                        // non-empty, and false is the case that inserts. A null Servidor and an
                        // empty Matricula both lead to the not-found message.
                        bool exec = true;

                        if (objS != null)
                            exec = objS.Matricula.Value.ToString().Equals("");

                        if (exec == false)
                        {
                            try
                            {
                                // The same instance serves every row, so fields not assigned here
                                // (unidGest, unidOrcam, nrEmpenho, situac, envWeb, dataPgto,
                                // totReceb) keep whatever values this instance held before the
                                // call.
                                this.Chave.Value = strNrPortaria;
                                this.exercicio.Value = row["EXERC_PORTA"].ToString();
                                this.data.Value = row["DATAS_PORTA"].ToString();
                                this.valor.Value = row["VALOR_PORTA"].ToString();
                                this.quant.Value = row["QUANT_PORTA"].ToString();
                                this.destino.Value = row["DESTI_PORTA"].ToString();
                                this.hist1.Value = row["HIST1_PORTA"].ToString();
                                this.hist2.Value = row["HIST2_PORTA"].ToString();
                                this.inicio.Value = row["INICI_PORTA"].ToString();
                                this.final.Value = row["FINAL_PORTA"].ToString();
                                this.codVincul.Value = objS.Matricula.Value.ToString();
                                this.deFunc.Value = "1";

                                // Only inserts for which inserir returns true are counted. A false
                                // result is neither counted nor reported.
                                if (this.inserir() == true)
                                    ndiarias++;
                            }
                            catch
                            {
                                // Any exception from the assignments or the insert shows this
                                // message and moves on to the next row without counting it.
                                MessageBox.Show("Erro ao tentar incluir o CPF: " + strCPF.ToString() + "!!!");
                                continue;
                            }
                        }
                        else
                            MessageBox.Show("O CPF: " + strCPF.ToString() + " não foi encontrado!!!");

                        objS = null;
                    }
                }
                else
                    MessageBox.Show("A Unidade Gestora que identifica as diárias é inválida!!!");

                // The count picks the wording: 1 gives "Foi incluída 1 diária!!!", 3 gives "Foram
                // incluídas 3 diárias!!!", and 0 gives the none-included message. This summary
                // appears whenever the file exists, after any per-row or unit messages.
                if (ndiarias > 0)
                {
                    if (ndiarias > 1)
                        MessageBox.Show("Foram incluídas " + ndiarias.ToString() + " diárias!!!");
                    else
                        MessageBox.Show("Foi incluída " + ndiarias.ToString() + " diária!!!");
                }
                else
                    MessageBox.Show("Nenhuma diária foi incluída!!!");
            }
            dsArquiv = null;
        }

        /// <summary>
        /// Each setter swaps the field object but leaves Campos holding the object listed by
        /// atualCampos.
        /// </summary>
        public StrSYRELINField CodVincul
        {
            get { return codVincul; }
            set { codVincul = value; }
        }
        public IntSYRELINField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }
        public DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }
        public DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }
        public DoubSYRELINField Quant
        {
            get { return quant; }
            set { quant = value; }
        }
        public StrSYRELINField Destino
        {
            get { return destino; }
            set { destino = value; }
        }

        public StrSYRELINField Exercicio
        {
            get { return exercicio; }
            set { exercicio = value; }
        }
        public StrSYRELINField Hist1
        {
            get { return hist1; }
            set { hist1 = value; }
        }
        public StrSYRELINField Hist2
        {
            get { return hist2; }
            set { hist2 = value; }
        }
        public DateTimeSYRELINField Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }
        public DateTimeSYRELINField Final
        {
            get { return final; }
            set { final = value; }
        }
        public CharSYRELINField DeFunc
        {
            get { return deFunc; }
            set { deFunc = value; }
        }

        public IntSYRELINField UnidGest
        {
            get { return unidGest; }
            set { unidGest = value; }
        }

        public IntSYRELINField UnidOrcam
        {
            get { return unidOrcam; }
            set { unidOrcam = value; }
        }

        public StrSYRELINField NrEmpenho
        {
            get { return nrEmpenho; }
            set { nrEmpenho = value; }
        }

        public CharSYRELINField Situac
        {
            get { return situac; }
            set { situac = value; }
        }
        public CharSYRELINField EnvWeb
        {
            get { return envWeb; }
            set { envWeb = value; }
        }
        public DateTimeSYRELINField DataPgto
        {
            get { return dataPgto; }
            set { dataPgto = value; }
        }

        public DoubSYRELINField TotReceb
        {
            get { return totReceb; }
            set { totReceb = value; }
        }
    }
}
