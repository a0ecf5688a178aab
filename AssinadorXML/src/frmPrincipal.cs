/*
 * Loads a list of XML batch files into listEnvios, signs every "evento" element in each file with
 * an RSA-SHA256 enveloped signature using a certificate chosen by the user, posts the signed batch
 * to the eSocial lot-sending web service, and then queries the lot by its protocol. The
 * constructor turns dadosOrig, or a file chosen in a dialog, into a DataTable and binds it to the
 * grid with extra ENVIOU, RETORNOU and OBS columns. bntAssinar_Click picks the event type and
 * certificate, runs processEnvio, which goes through AssinarEventosDoArquivo, assinarXML and
 * getRetornProtoc, and starts timer1. exibStatus derives each row's flags from RetornoEnvio.xml
 * and RetornoProtocolo.xml in that file's directory, and timer1_Tick repeats sending and querying
 * until every row shows "S". FCert, FTipEvetEnv, FTaEmProcess and FCtTimer are shared across these
 * handlers.
 */
using comum;
using System;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Security.Cryptography.Xml;
using System.Deployment.Internal.CodeSigning;
using System.Data.SqlTypes;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;

using Folha;
using Folha.esocialCons;
using Folha.esocialEnviar;

namespace AssinadorXML
{
    public partial class FrmPrincipal : Form
    {
        /// <summary>
        /// Signature algorithm URI, set in the constructor and registered with CryptoConfig there;
        /// assinarXML writes it into SignedInfo.SignatureMethod.
        /// </summary>
        private String signatureMethod;
        /// <summary>
        /// Digest algorithm URI that assinarXML puts on the reference it signs.
        /// </summary>
        private String digestMethod;
        /// <summary>
        /// Parsed from the CODIG_ESOCI cell of the row being sent and handed to ESocial.tratRetorn
        /// with the send result.
        /// </summary>
        private int FChavEsocial = 0;
        /// <summary>
        /// Starts as the row's PROTO_ENVIO, then is replaced by the protocoloEnvio tag of the send
        /// result before getRetornProtoc queries with it.
        /// </summary>
        String FProtocolo = "";
        /// <summary>
        /// "2" or "8" select the restricted-production service URLs and any other value selects the
        /// production ones; FrmPrincipal_Shown also picks the window title from it.
        /// </summary>
        String FTpAmbien = "1";
        /// <summary>
        /// Element name found by getTipoEvto, refreshed on each Assinar click; obtemElementoAssinar
        /// tests every event against it and assinarXML signs the first element with this name.
        /// </summary>
        String FTipEvetEnv = "";
        /// <summary>
        /// Chosen once and reused by every later click and timer pass; set back to null when it has
        /// expired and when the form closes.
        /// </summary>
        X509Certificate2 FCert = null;
        /// <summary>
        /// True when the second part of dadosOrig is "S"; then FrmPrincipal_Shown enables only the
        /// button that fetches returns.
        /// </summary>
        bool FEhRetorn = false;
        /// <summary>
        /// Set while processEnvio or retornMassa run. Their loops call Application.DoEvents, which
        /// can deliver timer ticks mid-loop, so timer1_Tick checks this flag to avoid starting a
        /// second pass and to freeze the countdown.
        /// </summary>
        bool FTaEmProcess = false;
        /// <summary>
        /// Countdown in timer ticks; with the 1000 ms interval it is roughly seconds until the next
        /// automatic pass.
        /// </summary>
        int FCtTimer = 10;

        #region Metodos Listagem


        /// <summary>
        /// Resets the progress bar to the range 0..qtdReg with step 1, so one PerformStep per row
        /// fills it at the last row.
        /// </summary>
        private void inicParada(int qtdReg)
        {
            progresso.Visible = true;
            progresso.Minimum = 0;
            progresso.Value = 0;
            progresso.Step = 1;
            progresso.Maximum = qtdReg;
        }//fim inicParada

        /// <summary>
        /// Signs, saves, sends and queries every row whose ENVIOU cell is not "S", writing any
        /// failure into that row's OBS cell instead of stopping the loop.
        /// </summary>
        private void processEnvio()
        {
            // bntAssinar is enabled again at the end, but btnVerRetorn stays disabled here;
            // timer1_Tick enables it only when no row is pending.
            listEnvios.Focus();
            FTaEmProcess = true;
            bntAssinar.Enabled = false;
            btnVerRetorn.Enabled = false;

            XmlDocument arqXML = null;
            String nomeArq = "";
            // The maximum is the row count, so skipped rows also advance the bar.
            this.inicParada(listEnvios.Rows.Count);
            for (int i = 0; i < listEnvios.Rows.Count; i++)
            {
                nomeArq = listEnvios.Rows[i].Cells["NOME_ARQUI"].Value.ToString();
                // utils.posDGV gets the grid and the file name before each row is handled.
                utils.posDGV(listEnvios, 0, nomeArq);
                progresso.PerformStep();
                // Reloads ENVIOU and RETORNOU from the files on disk before the test below, so a
                // row whose RetornoEnvio.xml already holds cdResposta 201 counts as sent and is
                // skipped.
                this.exibStatus(i, false);
                if (!listEnvios.Rows[i].Cells["ENVIOU"].Value.ToString().Equals("S"))
                {
                    FChavEsocial = comum.Funcoes.StrToInt(listEnvios.Rows[i].Cells["CODIG_ESOCI"].Value.ToString());
                    FProtocolo = listEnvios.Rows[i].Cells["PROTO_ENVIO"].Value.ToString();
                    lblArqCurr.Text = "Diretório: " + Funcao.getDirArq(nomeArq);
                    // Lets the window repaint and handle input between rows, which also lets timer
                    // ticks run while FTaEmProcess is set.
                    Application.DoEvents();
                    // Returns null after showing its own message when the file cannot be loaded or
                    // any event cannot be signed.
                    arqXML = AssinarEventosDoArquivo(FCert, nomeArq);
                    if (arqXML != null)
                    {
                        // For example "C:\lote\envio.xml" is saved as "C:\lote\envio-ASSINADO.xml"
                        // next to the original.
                        String nomeGrava = nomeArq.Trim().Replace(".xml", "-ASSINADO.xml");

                        arqXML.Save(nomeGrava);

                        // The service object comes from utils.getServCF; its URL is read from
                        // configuration under a key chosen by FTpAmbien, with the built-in address
                        // as the fallback.
                        ServicoEnviarLoteEventos objRequest = (ServicoEnviarLoteEventos)utils.getServCF(false, "ServicoEnviarLoteEventos");
                        if (FTpAmbien.Equals("2") || FTpAmbien.Equals("8"))
                            objRequest.Url = utils.getVlrConfig(Application.StartupPath, "URL_ESOC_ENVIO_PR", "https://webservices.producaorestrita.esocial.gov.br/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc");
                        else
                            objRequest.Url = utils.getVlrConfig(Application.StartupPath, "URL_ESOC_ENVIO", "https://webservices.envio.esocial.gov.br/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc");
                        // The same certificate used for signing is attached as the client
                        // certificate for the HTTPS call.
                        objRequest.ClientCertificates.Add(FCert);

                        XmlDocument tadocumentoRequest = new XmlDocument();
                        // The request is built from the file just written, so what is sent matches
                        // the signed copy on disk.
                        tadocumentoRequest.Load(nomeGrava);
                        String result = "";
                        try
                        {
                            result = objRequest.EnviarLoteEventos(tadocumentoRequest.DocumentElement).InnerXml;
                        }
                        catch (Exception e)
                        {
                            listEnvios.Rows[i].Cells["OBS"].Value = "Erro na comunicação com o Servidor do Esocial! Mensagem do Erro no ESOCIAL: " + e.Message;
                            // Skips to the next row with ENVIOU unchanged, so the next timer pass
                            // tries this row again.
                            continue;
                        }
                        // An empty answer records nothing, leaving the row pending.
                        if (!result.Equals(""))
                        {
                            // Passes the raw answer, the trimmed file name and the key taken from
                            // CODIG_ESOCI to ESocial.tratRetorn.
                            ESocial.tratRetorn(result, nomeArq.Trim(), FChavEsocial);

                            // Called again so the grid reflects whatever return files are now on
                            // disk.
                            this.exibStatus(i, false);
                            FProtocolo = comum.Funcoes.getVlrTag("protocoloEnvio", result);

                            string msgErro = "";
                            // Writes RetornoProtocolo.xml into the file's directory on success;
                            // any message returned in msgErro is shown in OBS.
                            getRetornProtoc(FCert, FProtocolo, Funcao.getDirArq(nomeArq), ref msgErro);
                            if (!msgErro.Equals(""))
                                listEnvios.Rows[i].Cells["OBS"].Value = msgErro;
                            // Third refresh, this time picking up the processing result for
                            // RETORNOU.
                            this.exibStatus(i, false);
                        }
                        tadocumentoRequest = null;
                        objRequest.Dispose();
                    }
                    else
                        listEnvios.Rows[i].Cells["OBS"].Value = "Erro ao assinar arquivo. arquivoXML = null";
                    arqXML = null;
                }
                else
                    listEnvios.Rows[i].Cells["OBS"].Value = "Ja tinha sido enviado";
                Application.DoEvents();
            }
            bntAssinar.Enabled = true;
            progresso.Visible = false;
            FTaEmProcess = false;
        }
        #endregion


        /// <summary>
        /// dadosOrig is a serialized table followed by "&amp;" and "S" or "N"; when it is empty the
        /// user picks one file and the same string is built for it, so both sources share the
        /// parsing below.
        /// </summary>
        public FrmPrincipal(String dadosOrig)
        {
            InitializeComponent();

            signatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
            digestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";
            // Maps the rsa-sha256 URI to RSAPKCS1SHA256SignatureDescription, so SignedXml can find
            // an implementation for it when signing and checking.
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), signatureMethod);
            
            lblArqCurr.Text = "";
            if (dadosOrig.Equals(""))
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Selecione o arquivo de envio ao eSocial";
                dlg.Filter = "Arquivos XML|*.xml";
                dlg.FileName = "Envio.xml";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Same columns a caller supplies in dadosOrig, so the grid setup below works
                    // for either source.
                    System.Data.DataTable tab = new System.Data.DataTable();
                    tab.Columns.Add("NOME_ARQUI");
                    tab.Columns.Add("CODIG_ESOCI");
                    tab.Columns.Add("PROTO_ENVIO");
                    tab.Columns.Add("TIPO_AMBIE");
                    String dir = Funcao.getDirArq(dlg.FileName);
                    String proto = "";
                    String temRetorn = "N";
                    // When the directory already holds RetornoEnvio.xml the user can choose to
                    // only query; "S" then becomes FEhRetorn.
                    if (File.Exists(dir + "\\RetornoEnvio.xml"))
                        if (MessageBox.Show("Foi encontrado arquivo de retorno de envio nesse diretorio. Deseja apenas consultar o retorno do Recibo no Portal eSocial?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            temRetorn = "S";
                            String nStat = "";
                            bool msg = false;
                            // Only the protocol is used; the status and flag returned through the
                            // ref arguments are discarded.
                            proto = frmESocial.getProtocDiret(dir, ref nStat, ref msg);
                        }

                    // CODIG_ESOCI is the directory text after its last "_": "C:\envios\lote_123"
                    // gives "123". Without "_", LastIndexOf returns -1 and Substring(0) keeps the
                    // whole path.
                    int Pos = dir.LastIndexOf("_");
                    dir = dir.Substring(Pos + 1);
                    // "#" is written as "_sh_" before serialization and turned back into "#" in
                    // every column below; TIPO_AMBIE is always "1" for a file picked here.
                    tab.Rows.Add(dlg.FileName.Replace("#", "_sh_"), dir, proto, "1");
                    dadosOrig = comum.Funcoes.getXMLTblSemAjust(tab) + "&" + temRetorn;
                    tab.Dispose();
                }
                dlg.Dispose();
            }

            if (!dadosOrig.Equals(""))
            {
                // divide[1] must exist, so a non-empty dadosOrig needs at least one "&".
                String[] divide = dadosOrig.Split('&');
                String dados = divide[0].Replace("|", " ");
                FEhRetorn = divide[1].Equals("S");
                // Only the first table of the parsed DataSet is used.
                DataSet ds = comum.Funcoes.getDsXML(dados);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    for (int u = 0; u < ds.Tables[0].Columns.Count; u++)
                        dr[u] = dr[u].ToString().Replace("_sh_", "#");
                }
                // The new columns start as DBNull, whose ToString is "", so every check against
                // "S" treats them as not done until exibStatus fills them.
                ds.Tables[0].Columns.Add("ENVIOU");
                ds.Tables[0].Columns.Add("RETORNOU");
                ds.Tables[0].Columns.Add("OBS");
                listEnvios.DataSource = ds.Tables[0];
                // Hides every column, then shows only the file name, the two flags and the note.
                for (int u = 0; u < listEnvios.ColumnCount; u++)
                    listEnvios.Columns[u].Visible = false;
                listEnvios.Columns["NOME_ARQUI"].Visible = true;
                listEnvios.Columns["NOME_ARQUI"].HeaderText = "Arquivos para enviar";
                listEnvios.Columns["NOME_ARQUI"].Width = 400;
                listEnvios.Columns["ENVIOU"].Visible = true;
                listEnvios.Columns["ENVIOU"].HeaderText = "Env";
                listEnvios.Columns["ENVIOU"].Width = 30;
                listEnvios.Columns["RETORNOU"].Visible = true;
                listEnvios.Columns["RETORNOU"].HeaderText = "Ret";
                listEnvios.Columns["RETORNOU"].Width = 30;
                listEnvios.Columns["OBS"].Visible = true;
                listEnvios.Columns["OBS"].HeaderText = "Observacao";
                listEnvios.Columns["OBS"].Width = 500;
                btnVerDiret.Enabled = ds.Tables[0].Rows.Count > 0;
                ds.Dispose();
            }

        }

        /// <summary>
        /// Checks in order that data is bound, that an event type is found and that a usable
        /// certificate exists, and only then sends everything and starts the automatic timer.
        /// </summary>
        private void bntAssinar_Click(object sender, EventArgs e)
        {
            // No columns means dadosOrig was empty and no file was chosen, so nothing was bound.
            if (listEnvios.ColumnCount == 0)
            {
                Funcao.msgErroSimpl("Dados para envio não encontrado!");
                return;
            }
            // Only the first row's file is inspected; the same element name is then required in
            // every event of every row.
            FTipEvetEnv = this.getTipoEvto();
            if (FTipEvetEnv.Equals(""))
            {
                Funcao.msgErroSimpl("Não foi identificado evento válido para envio!");
                return;
            }
            if (FCert == null) FCert = SelecionarCertificadoAssinaturaArquivo();


            if (FCert != null)
            {
                DateTime dtaAtual = DateTime.Now;
                // The expiration string is parsed with DateTime.MinValue as the fallback; if
                // parsing fails the expiry test is skipped and the certificate is used.
                DateTime certificadoValidadeData = comum.Funcoes.StrToDateDef(FCert.GetExpirationDateString(), DateTime.MinValue);  //Obtém a data de expiração do certificado
                if (certificadoValidadeData != DateTime.MinValue)
                    if (certificadoValidadeData < dtaAtual) //Verifica se o certificado selecionado é válido
                    {
                        Funcao.msgErroSimpl("O Certificado está com vencimento do dia " + certificadoValidadeData.ToString("dd/MM/yyyy") + ", portanto não poderá ser utilizado!");
                        // Clearing the certificate makes the next click open the selection dialog
                        // again.
                        FCert = null;
                        return;
                    }
            }
            if (FCert == null)
            {
                MessageBox.Show("Certificado não selecionado.");
                return;
            }

            lblStatus.Text = "Solicitação do envio da listagem iniciada às " + DateTime.Now.ToString("HH:mm:ss");
            this.processEnvio();
            // The first pass runs synchronously above; from here the timer repeats sending and
            // querying every few seconds until nothing is pending.
            timer1.Enabled = true;

        }//fim Assinar

        /// <summary>
        /// Returns FTipEvetEnv when its text appears anywhere in the event's markup, else null.
        /// This is a substring test, so the name also matches inside a longer name, an attribute
        /// value or text.
        /// </summary>
        private String obtemElementoAssinar(XmlDocument arquivo)
        {
            // Verifica se é um evento que deve ser assinado
            String elemento = null;
            if (arquivo.OuterXml.Contains(FTipEvetEnv))
                elemento = FTipEvetEnv;
            
            return elemento;
        }//fim obtemElementoAssinar


        /// <summary>
        /// Signs each "evento" element in place and returns the whole document. It returns null
        /// when the file cannot be loaded, contains no "evento" elements, or an event cannot be signed.
        /// </summary>
        private XmlDocument AssinarEventosDoArquivo(X509Certificate2 certificadoAssinatura, String nomArqXML)
        {
            XmlDocument arquivo = new XmlDocument();
            XmlNamespaceManager nsm;
            XmlNodeList nodes;

            // Carrega o arquivo
            try
            {
                // A load failure is reported to the user and ends the whole file with null.
                arquivo.Load(nomArqXML);
            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show("Não foi possivel carregar XML indicado : " + erro.Message);
                return null;
            }
            // Inclui o namespace
            nsm = new XmlNamespaceManager(arquivo.NameTable);
            // Pega a quantidade de eventos que o arquivo possui
            nodes = arquivo.GetElementsByTagName("evento");
            if (nodes.Count > 0)
            {
                // Percorre todos os eventos encontrados
                foreach (XmlNode nodo in nodes)
                {
                    // Carrega o evento como XML
                    XmlDocument evento = new XmlDocument();
                    // Each event's inner markup is loaded as its own document and signed alone, so
                    // it must have a single root element; the signed markup then replaces the
                    // event's content in the original document.
                    evento.LoadXml(nodo.InnerXml);
                    // Identifica tipo de evento que será assinado e aloca o evento em um node
                    String elemento = obtemElementoAssinar(evento);
                    // Se for um evento a ser assinado
                    if (elemento != null)
                    {
                        XmlDocument xmlAssinado = new XmlDocument();
                        //Assina o evento, devolvendo o node com a assinatura
                        xmlAssinado = assinarXML(evento, certificadoAssinatura, elemento, "Id");
                        if (xmlAssinado != null)
                        {
                            // Troca o node com o evento antigo pelo assinado
                            nodo.InnerXml = xmlAssinado.InnerXml;
                        }
                        else // Aborta o processo caso algum evento não seja possível assinar
                            return null;
                    }
                    else
                    {
                        MessageBox.Show("Processo de assinatura abortado. Existe eventos invalido para o eSocial");
                        return null;
                    }
                }
                // The same document that was loaded, with every event's content replaced by its
                // signed version.
                return arquivo;
            }
            else
            {
                MessageBox.Show("Não encontrou eventos no arquivo de lotes selecionado");
                return null;
            }
        }//Fim AssinarEventosDoArquivo

        /// <summary>
        /// Opens the current user's personal ("MY") store, keeps only certificates valid right now
        /// that allow digital signatures, and lets the user pick one; returns null after a warning
        /// when nothing is picked.
        /// </summary>
        public X509Certificate2 SelecionarCertificadoAssinaturaArquivo()
        {
            X509Certificate2 retorno;
            X509Certificate2 certificadoX509 = new X509Certificate2();
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection X509colSelecao;
            X509Certificate2Collection X509col;
            X509Certificate2Collection X509colTodos = store.Certificates;

            // With validOnly false, Find filters by date only, without chain validation.
            X509col = X509colTodos.Find(X509FindType.FindByTimeValid, DateTime.Now, false); //Pega apenas os certificados válidos

            X509colSelecao = X509col.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);    //Pega apenas certificados com Tipo de Asssinatura Digital

            X509Certificate2Collection certificadoSelecionado = X509Certificate2UI.SelectFromCollection(X509colSelecao, "Certificado(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", X509SelectionFlag.SingleSelection);

            if (certificadoSelecionado.Count == 0)  //Verifica se o certificado foi selecionado
            {
                string mensagem = "Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.";
                MessageBox.Show(mensagem, "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                retorno = null;
            }
            else
            {
                certificadoX509 = certificadoSelecionado[0];    //Obtém o certificado selecionado
                retorno = certificadoX509;
            }
            return retorno;
        }//fim SelecionarCertificadoAssinaturaArquivo

        /// <summary>
        /// Signs the first element named tagAAssinar with an enveloped RSA-SHA256 signature,
        /// appends the Signature element to that element's parent and returns a fresh copy of the
        /// document. Returns null after showing a message when the certificate has no private key,
        /// an argument is empty, or any signing step throws.
        /// </summary>
        public XmlDocument assinarXML(XmlDocument documentoXML, X509Certificate2 certificadoX509, String tagAAssinar, String idAtributoTag)
        {
            // Lista de nodes que representam a tag a ser assinada
            XmlNodeList nodeLista = null;
            // Objeto gerado pela API em que foi concluída todas as operações
            SignedXml signedXml = null;
            // Referencia do objeto assinado
            Reference reference = null;
            // Representação do parâmetros da assinatura
            KeyInfo keyInfo = null;
            // Retorno da assinatura
            XmlElement xmlDigitalSignature = null;
            // Documento XML retornado depois de assinado
            XmlDocument docXML = null;
            // VERIFICAR SE O CÓDIGO CONSEGUE PEGAR A CHAVE PRIVADA
            bool CheckHasPrivateKey = false;
            bool algoFonteDesconhecida = true;
            // VERIFICAR SE O CÓDIGO CONSEGUE PEGAR A CHAVE PRIVADA
            if (algoFonteDesconhecida)
            {
                try
                {
                    // An exception leaves CheckHasPrivateKey false, so the flow ends at the "no
                    // private key" message.
                    CheckHasPrivateKey = certificadoX509.HasPrivateKey;
                }
                catch (Exception a)
                {
                    MessageBox.Show("Objeto X509Certificate2 passado por parâmetro não foi carregado." + a.Message);
                }
                // SE POSSUIR A CHAVE QUE CARREGUE O CERTIFICADO
                if (CheckHasPrivateKey)
                {
                    if (!tagAAssinar.Equals(string.Empty))
                    {
                        if (!idAtributoTag.Equals(string.Empty))
                        {
                            try
                            {
                                // Pegando a lista de nodes da tag a ser assinada
                                nodeLista = documentoXML.GetElementsByTagName(tagAAssinar);
                                // Informando qual node será assinado
                                signedXml = new SignedXml((XmlElement)nodeLista[0]);
                                // Informando o método e o certificado a ser utilizado
                                signedXml.SignedInfo.SignatureMethod = this.signatureMethod;
                                // The cast throws when the private key is not an
                                // RSACryptoServiceProvider, which also ends in the catch below.
                                RSACryptoServiceProvider providerRsaHardware = (RSACryptoServiceProvider)certificadoX509.PrivateKey;

                                // Cartão e Token não necessitam, A1 é necessário (a key held in no named
                                // container, as Mono gives it, is used as it is: reopening by an empty name makes a new key)
                                if (!providerRsaHardware.CspKeyContainerInfo.HardwareDevice && !String.IsNullOrEmpty(providerRsaHardware.CspKeyContainerInfo.KeyContainerName))
                                {
                                    // Provider type and name come from a fresh default
                                    // RSACryptoServiceProvider, while the container name comes
                                    // from the certificate's key, so the same key is reopened
                                    // through the default provider.
                                    CspKeyContainerInfo keyInfoHardware = new RSACryptoServiceProvider().CspKeyContainerInfo;
                                    CspParameters cspParameters = new CspParameters(keyInfoHardware.ProviderType, keyInfoHardware.ProviderName, providerRsaHardware.CspKeyContainerInfo.KeyContainerName);
                                    if (providerRsaHardware.CspKeyContainerInfo.MachineKeyStore)
                                    {
                                        // Keeps the machine-store flag so the container is looked
                                        // up in the store that actually holds it.
                                        cspParameters.Flags |= CspProviderFlags.UseMachineKeyStore;
                                    }
                                    providerRsaHardware = new RSACryptoServiceProvider(cspParameters);
                                }
                                signedXml.SigningKey = providerRsaHardware;
                                // Criando a referencia do node que será assinado
                                reference = new Reference("#" + nodeLista[0].Attributes[idAtributoTag].Value);
                                // Algoritmos de criptografia utilizados
                                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
                                reference.AddTransform(new XmlDsigC14NTransform(false));
                                reference.DigestMethod = this.digestMethod;
                                // Especificando que é uma assinatura enveloped
                                reference.Uri = "";
                                // Adicionando a referencia a ser assinada
                                signedXml.AddReference(reference);
                                // Criando o conjunto de propriedades a ser utilizado para a assinatura
                                keyInfo = new KeyInfo();
                                // Adicionando a inforamção de qual certificado deverá ser utilizado
                                keyInfo.AddClause(new KeyInfoX509Data(certificadoX509));
                                signedXml.KeyInfo = keyInfo;
                                // Realiza operação de assinatura
                                signedXml.ComputeSignature();
                                //Pega o retorno da assinatura
                                xmlDigitalSignature = signedXml.GetXml();
                                // Inserindo a tag de assinatura dentro da tag raiz do XML
                                documentoXML.GetElementsByTagName(tagAAssinar)[0].ParentNode.AppendChild(xmlDigitalSignature);
                                // Carregando como documento
                                docXML = new XmlDocument();
                                // The copy keeps whitespace from the signed markup.
                                docXML.PreserveWhitespace = true;
                                // Carregando o XML
                                docXML.LoadXml(documentoXML.OuterXml);
                            }
                            catch (Exception erro)
                            {
                                MessageBox.Show("Falha ao assinar documento XML. " + erro.Message);
                            }
                        }
                        else
                        {
                            MessageBox.Show("String que informa o id da tag XML a ser assinada está vazia");
                        }
                    }
                    else
                    {
                        MessageBox.Show("String que informa a tag XML a ser assinada está vazia");
                    }
                }
                else
                {
                    MessageBox.Show("Certificado Digital informado não possui chave privada");
                }
            }
            return docXML;
        }//fim assinarXML

        /// <summary>
        /// Checks only the file in the first grid row: it must be named, exist and load, and
        /// contain a Signature element before ValidarAssinatura runs.
        /// </summary>
        private void btnValidarAssinatura_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(listEnvios.Rows[0].Cells["NOME_ARQUI"].Value.ToString().Trim()))
            {
                MessageBox.Show("Selecione um arquivo XML assinado.");
            }
            else if (!File.Exists(listEnvios.Rows[0].Cells["NOME_ARQUI"].Value.ToString()))
            {
                MessageBox.Show("Arquivo não existe no disco.");
            }
            else
            {
                XmlDocument xmlAssinado = new XmlDocument();
                try
                {
                    xmlAssinado.Load(listEnvios.Rows[0].Cells["NOME_ARQUI"].Value.ToString());
                }
                catch (Exception erro)
                {
                    MessageBox.Show("Não foi possivel carregar XML indicado : " + erro.Message);
                    return;
                }
                if (!VerificarExistenciaAssinatura(xmlAssinado))
                {
                    MessageBox.Show("O documento XML não está assinado ");
                }
                else
                    ValidarAssinatura(xmlAssinado);
            }
        }

        /// <summary>
        /// Finds a Signature element in any namespace; the indexer returns null when the list is
        /// empty, which gives false.
        /// </summary>
        private bool VerificarExistenciaAssinatura(XmlDocument xml)
        {
            SignedXml signedXml = new SignedXml(xml);
            XmlNodeList nodeList = xml.GetElementsByTagName("Signature", "*");
            return (nodeList[0] != null);
        }

        /// <summary>
        /// Checks every Signature element in the document, each against the certificate embedded in
        /// its own KeyInfo, and reports each failure; the success message appears only if none
        /// failed.
        /// </summary>
        private void ValidarAssinatura(XmlDocument xmlAssinado)
        {
            try
            {
                XmlNodeList nodeList = xmlAssinado.GetElementsByTagName("Signature", "*");
                if (nodeList.Count <= 0)
                {
                    MessageBox.Show("O evento não esta assinado.");
                    return;
                }
                bool assinaturaValida = true;
                foreach (XmlNode node in nodeList)
                {
                    XmlDocument docTemp = new XmlDocument() { PreserveWhitespace = true };
                    // Each signature is checked inside a copy of its parent, matching where
                    // assinarXML appended it, so the empty reference URI resolves to that parent's
                    // markup.
                    docTemp.LoadXml(node.ParentNode.OuterXml);
                    SignedXml signedXml = new SignedXml(docTemp);
                    signedXml.LoadXml((XmlElement)node);
                    // Takes the whole KeyInfo text as one base64 certificate, which holds when
                    // KeyInfo carries only the single X509Certificate written by assinarXML; other
                    // content makes the decoding throw into the catch.
                    string chaveDoCert = signedXml.KeyInfo.GetXml().InnerText;
                    byte[] chaveBase64 = Convert.FromBase64String(chaveDoCert);
                    X509Certificate2 certificadoX509 = new X509Certificate2(chaveBase64);
                    // Only the rsa-sha256 method is accepted; other methods are reported and not
                    // counted as failures.
                    if (!signedXml.SignatureMethod.Equals("http://www.w3.org/2001/04/xmldsig-more#rsa-sha256"))
                    {
                        MessageBox.Show("O documento  " + ((Reference)signedXml.SignedInfo.References[0]).Uri + " não possui uma assinatura digital rsa-sha256.");
                    }
                    else
                    {
                        // With false, CheckSignature also validates the certificate. If that fails
                        // but the signature-only check passes, the certificate is at fault;
                        // otherwise the signature itself is.
                        if (!signedXml.CheckSignature(certificadoX509, false))
                        {
                            if (signedXml.CheckSignature(certificadoX509, true))
                            {
                                MessageBox.Show("Certificado Digital X509 extraído do documento XML é inválido " + ((Reference)signedXml.SignedInfo.References[0]).Uri);
                            }
                            else
                            {
                                MessageBox.Show("Assinatura Digital do documento XML é inválida " + ((Reference)signedXml.SignedInfo.References[0]).Uri);

                            }
                            assinaturaValida = false;
                        }
                    }
                }
                if (assinaturaValida)
                {
                    MessageBox.Show("A assinatura e certificado do(s) evento(s) é/estão válido(s).");
                }

            }
            catch (Exception erro)
            {
                // The two-argument MessageBox.Show overload uses the exception message as the
                // window caption.
                MessageBox.Show("Falha ao verificar a assinatura do documento XML", erro.Message);
            }
        }

        /// <summary>
        /// Returns the name of the first named node read after the first node called "eSocial" in
        /// the first row's file. For example
        /// "&lt;eventos&gt;&lt;evento&gt;&lt;eSocial&gt;&lt;evtAbc Id=...&gt;" yields "evtAbc".
        /// Returns "" for an empty grid or when nothing follows "eSocial".
        /// </summary>
        private String getTipoEvto()
        {
            String tabTabl = "";
            if (listEnvios.Rows.Count == 0)
                return "";
            StreamReader sr = new StreamReader(listEnvios.Rows[0].Cells["NOME_ARQUI"].Value.ToString(), Encoding.Default);
            String xml = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            sr = null;
            // Only the part of the file returned by frmESocial.getXmlParcial for "eventos" is
            // scanned.
            xml = frmESocial.getXmlParcial(xml, "eventos");
            StringReader stringReader = new StringReader(xml);
            XmlTextReader textRead = new XmlTextReader(stringReader);
            // With no resolver, the reader does not fetch external resources referenced by the
            // markup.
            textRead.XmlResolver = null;
            stringReader.Dispose();
            stringReader = null;
            Boolean pAchEven = false;
            while (textRead.Read())
                if (textRead.NodeType == textRead.NodeType)
                    if (!textRead.Name.Trim().Equals(""))
                    {
                        if (pAchEven)
                        {
                            tabTabl = textRead.Name;
                            break;
                        }
                        if (textRead.Name.Trim().Equals("eSocial"))
                            pAchEven = true;
                    }
            textRead.Dispose();
            textRead = null;
            return tabTabl;
        }

        /// <summary>
        /// Sets the row's ENVIOU and RETORNOU to "S" only when RetornoEnvio.xml and
        /// RetornoProtocolo.xml in the row's directory hold cdResposta "201"; a missing file or any
        /// other code gives "N". With exibOcorr it also lists every occurrence code and description
        /// from the processing return.
        /// </summary>
        private void exibStatus(int idxLista, Boolean exibOcorr)
        {
            // Clearing the columns also empties the occurrence grid when exibOcorr is false or no
            // return file exists.
            listOcorrenc.Columns.Clear();
            lblRetEnv.Text = "";
            lblRetProcess.Text = "";
            StreamReader sr;
            String xml = "";
            String dirArq = Funcao.getDirArq(listEnvios.Rows[idxLista].Cells["NOME_ARQUI"].Value.ToString());
            String nomeArq = dirArq + "\\RetornoEnvio.xml";
            lblArqCurr.Text = "Diretório: " + dirArq;
            Application.DoEvents();
            String tagEnv = "N";
            if (File.Exists(nomeArq))
            {
                sr = new StreamReader(nomeArq, Encoding.Default);
                xml = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();
                sr = null;

                lblRetEnv.Text = comum.Funcoes.getVlrTag("cdResposta", xml) + " - " + comum.Funcoes.getVlrTag("descResposta", xml);
                if (comum.Funcoes.getVlrTag("cdResposta", xml).Equals("201"))
                    tagEnv = "S";
                // PROTO_ENVIO is overwritten from the return file, so a later processing query
                // uses the protocol stored on disk.
                listEnvios.Rows[idxLista].Cells["PROTO_ENVIO"].Value = comum.Funcoes.getVlrTag("protocoloEnvio", xml);
            }
            else
                lblRetEnv.Text = "O arquivo de retorno do envio não foi encontrado!";

            listEnvios.Rows[idxLista].Cells["ENVIOU"].Value = tagEnv;
            tagEnv = "N";
            nomeArq = dirArq + "\\RetornoProtocolo.xml";

            if (File.Exists(nomeArq))
            {
                sr = new StreamReader(nomeArq, Encoding.Default);
                xml = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();
                sr = null;
                String cdResp = comum.Funcoes.getVlrTag("cdResposta", xml);
                lblRetProcess.Text = cdResp + " - " + comum.Funcoes.getVlrTag("descResposta", xml);
                if (cdResp.Equals("201"))
                    tagEnv = "S";

                //Monta a listagem de ocorrencia
                xml = frmESocial.getXmlParcial(xml, "retornoEventos");
                if (exibOcorr)
                    if (!xml.Equals(""))
                    {
                        XmlDocument doc = new XmlDocument();
                        StringReader stringReader = new StringReader(xml);
                        doc.Load(stringReader);
                        stringReader.Dispose();
                        stringReader = null;
                        // Each returned event is scanned separately; the first table read from its
                        // "ocorrencias" part must have "codigo" and "descricao" columns.
                        XmlNodeList nos = doc.GetElementsByTagName("evento");

                        System.Data.DataTable tab = new System.Data.DataTable();
                        tab.Columns.Add("CODIGO");
                        tab.Columns.Add("DESCRICAO");
                        DataSet dss;
                        for (int u = 0; u < nos.Count; u++)
                        {
                            xml = frmESocial.getXmlParcial(nos[u].InnerXml, "ocorrencias");
                            if (!xml.Equals(""))
                            {
                                stringReader = new StringReader(xml);
                                dss = new DataSet();
                                dss.ReadXml(stringReader);
                                foreach (DataRow dr in dss.Tables[0].Rows)
                                    tab.Rows.Add(dr["codigo"].ToString(), dr["descricao"].ToString());

                            }
                        }
                        listOcorrenc.DataSource = tab;
                        listOcorrenc.Columns["CODIGO"].Width = 60;
                        listOcorrenc.Columns["DESCRICAO"].Width = 1000;
                        // Only the first row's height is set.
                        if (listOcorrenc.Rows.Count > 0)
                            listOcorrenc.Rows[0].Height = 20;
                        tab.Dispose();
                    }
            }
            else
                lblRetProcess.Text = "O arquivo de retorno final não foi encontrado!";

            listEnvios.Rows[idxLista].Cells["RETORNOU"].Value = tagEnv;
            Application.DoEvents();
        }

        /// <summary>
        /// In query-only mode (FEhRetorn) only the return button is enabled; otherwise signing
        /// needs at least one row. The title gets a suffix for the environment and the version from
        /// utils.getVersAssin.
        /// </summary>
        private void FrmPrincipal_Shown(object sender, EventArgs e)
        {
            lblRetEnv.Text = "";
            lblRetProcess.Text = "";
            bntAssinar.Enabled = (!FEhRetorn) && listEnvios.Rows.Count > 0;
            btnVerRetorn.Enabled = FEhRetorn;
            if (FTpAmbien.Equals("8"))
                this.Text = "SYRELIN Soluções - Assinador XML (AMBIENTE DE TESTES)";
            else if (FTpAmbien.Equals("1"))
                this.Text = "SYRELIN Soluções - Assinador XML (AMBIENTE DE PRODUÇÃO)";
            else if (FTpAmbien.Equals("2"))
                this.Text = "SYRELIN Soluções - Assinador XML (Produção Restrita)";
            this.Text = this.Text + " Versão: " + utils.getVersAssin();
            if (listEnvios.Rows.Count > 0)
                listEnvios.Focus();

        }

        /// <summary>
        /// Queries the lot by protocol and writes the answer to RetornoProtocolo.xml in
        /// diretorRetorn, returning true once the web call has answered. Failures return false with
        /// the reason in msgErro: no certificate picked, empty protocol, or an exception during the
        /// call.
        /// </summary>
        private bool getRetornProtoc(X509Certificate2 cert, String protocolo, String diretorRetorn, ref String msgErro)
        {
            bool msg = false;
            msgErro = "";
            // A null certificate makes the user choose one here, so background passes can open the
            // selection dialog.
            if (cert == null) cert = SelecionarCertificadoAssinaturaArquivo();
            if (cert == null)
            {
                msgErro = "Certificado não selecionado.";
                return false;
            }
            ServicoConsultarLoteEventos objRequest = (ServicoConsultarLoteEventos)utils.getServCF(false, "ServicoConsultarLoteEventos");
            // Same environment rule as sending, with separate configuration keys for the query
            // service.
            if (FTpAmbien.Equals("2") || FTpAmbien.Equals("8"))
                objRequest.Url = utils.getVlrConfig(Application.StartupPath, "URL_ESOC_CONSULTA_PR", "https://webservices.producaorestrita.esocial.gov.br/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc");
            else
                objRequest.Url = utils.getVlrConfig(Application.StartupPath, "URL_ESOC_CONSULTA", "https://webservices.consulta.esocial.gov.br/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc");
            objRequest.ClientCertificates.Add(cert);
            if (protocolo.Equals(""))
                msgErro = "Protocolo vazio";
            else
            {
                try
                {
                    // ESocial.getXMLEnvRetor builds the request body from the protocol.
                    String getvelo = ESocial.getXMLEnvRetor(protocolo);
                    XmlDocument tadocumentoRequest = new XmlDocument();
                    tadocumentoRequest.LoadXml(getvelo);
                    String result = utils.getXMLIdent(objRequest.ConsultarLoteEventos(tadocumentoRequest.DocumentElement).InnerXml, "");
                    msg = true;

                    // Overwrites any earlier RetornoProtocolo.xml, which is the file exibStatus
                    // reads for RETORNOU.
                    StreamWriter sw = new StreamWriter(diretorRetorn + "\\RetornoProtocolo.xml", false, Encoding.Default);
                    sw.Write(result);
                    sw.Close();
                    sw.Dispose();
                    tadocumentoRequest = null;
                }
                catch (Exception erro)
                {
                    msgErro = "Erro na comunicação com o Servidor do Esocial! Mensagem do Erro no ESOCIAL: " + erro.Message;
                }
                objRequest.Dispose();
            }
            return msg;
        }

        /// <summary>
        /// Queries every row that is sent but not yet returned, writing failures into OBS. It
        /// refreshes each row again with its occurrences, so the occurrence grid ends up showing
        /// the last row.
        /// </summary>
        private void retornMassa(bool comMsg)
        {
            FTaEmProcess = true;
            this.inicParada(listEnvios.Rows.Count);
            int cont = 0;
            String msgErro = "";
            for (int i = 0; i < listEnvios.Rows.Count; i++)
            {
                utils.posDGV(listEnvios, 0, listEnvios.Rows[i].Cells["NOME_ARQUI"].Value.ToString());
                progresso.PerformStep();
                this.exibStatus(i, false);
                // A row is queried only when ENVIOU is "S" and RETORNOU is not, both freshly read
                // from disk by the exibStatus call above.
                if (!listEnvios.Rows[i].Cells["RETORNOU"].Value.ToString().Equals("S") && listEnvios.Rows[i].Cells["ENVIOU"].Value.ToString().Equals("S"))
                {
                    cont++;
                    msgErro = "";
                    getRetornProtoc(FCert, listEnvios.Rows[i].Cells["PROTO_ENVIO"].Value.ToString()
                        , Funcao.getDirArq(listEnvios.Rows[i].Cells["NOME_ARQUI"].Value.ToString())
                        , ref msgErro);
                    if (!msgErro.Equals(""))
                        listEnvios.Rows[i].Cells["OBS"].Value = msgErro;
                }
                this.exibStatus(i, true);
            }
            progresso.Visible = false;
            FTaEmProcess = false;
            // The message appears only when called from the button (comMsg true) and no row needed
            // a query.
            if (cont == 0 & comMsg)
                Funcao.msgErroSimpl("Nenhum retorno pendente de consulta!");
        }



        private void btnVerRetorn_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "Solicitação do retorno da listagem iniciada às " + DateTime.Now.ToString("HH:mm:ss");
            retornMassa(true);
            listEnvios.Focus();
            lblStatus.Text = "Finalizado procedimento de solicitação de retorno";
        }

        /// <summary>
        /// While the timer runs, closing asks first with "No" as the default button; answering no
        /// cancels the close.
        /// </summary>
        private void FrmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (timer1.Enabled)
            {
                if (MessageBox.Show("O aplicativo ainda possui consultas automáticas pendentes, deseja forçar e sair assim mesmo?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    timer1.Enabled = false;
                else
                    e.Cancel = true;
            }
            // Runs whether or not the close was cancelled.
            FCert = null;
        }

        private void btnVerDiret_Click(object sender, EventArgs e)
        {
            listEnvios.Focus();
            // Opens Explorer at the directory of the grid's current row.
            System.Diagnostics.Process.Start("Explorer", Funcao.getDirArq(listEnvios.CurrentRow.Cells["NOME_ARQUI"].Value.ToString()));
        }

        private void listEnvios_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Moving to another cell shows the return status and occurrences of that cell's row.
            this.exibStatus(listEnvios.CurrentRow.Index, true);
        }

        /// <summary>
        /// Runs every 1000 ms. While idle it counts FCtTimer down; at zero it reruns sending for
        /// unsent rows and querying for unreturned rows, then restarts the count at 10. Starting
        /// from 10, ticks take it down to 0 (showing "1 segundo" at both 1 and 0), and the
        /// following tick runs the pass, about 11 seconds in all.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int contE = 0;
            int contR = 0;
            if (FCtTimer == 0)
            {
                for (int i = 0; i < listEnvios.Rows.Count; i++)
                {
                    if (!listEnvios.Rows[i].Cells["ENVIOU"].Value.ToString().Equals("S")) contE++;
                    if (!listEnvios.Rows[i].Cells["RETORNOU"].Value.ToString().Equals("S")) contR++;
                }
                // A pass already running skips this one, but the count still restarts below.
                if (!FTaEmProcess)
                {
                    // Disabling the grid during the pass blocks CellEnter refreshes and clicks
                    // between rows.
                    listEnvios.Enabled = false;
                    if (contE > 0)
                    {
                        lblStatus.Text = "Processando a verificação automática do envio (" + contE.ToString() + " registro(s))";
                        Application.DoEvents();
                        processEnvio();
                    }
                    if (contR > 0)
                    {
                        lblStatus.Text = "Processando a verificação automática do retorno (" + contR.ToString() + " registro(s))";
                        Application.DoEvents();
                        retornMassa(false);
                    }
                    listEnvios.Enabled = true;
                }
                FCtTimer = 10;
            }
            else
            {
                // The countdown pauses while a pass is running.
                if (!FTaEmProcess)
                {
                    FCtTimer--;
                    if (FCtTimer > 1)
                        lblStatus.Text = "Próxima intervenção automática em " + FCtTimer.ToString() + " segundos";
                    else
                        lblStatus.Text = "Próxima intervenção automática em 1 segundo";
                    contE = 0;
                    contR = 0;
                    for (int i = 0; i < listEnvios.Rows.Count; i++)
                    {
                        if (!listEnvios.Rows[i].Cells["ENVIOU"].Value.ToString().Equals("S")) contE++;
                        if (!listEnvios.Rows[i].Cells["RETORNOU"].Value.ToString().Equals("S")) contR++;
                    }
                    // Both flags "S" on every row ends automatic processing, turns the timer off
                    // and re-enables the return button.
                    if (contE == 0 && contR == 0)
                    {
                        btnVerRetorn.Enabled = true;
                        lblStatus.Text = "Procedimento automático finalizado em: " + DateTime.Now.ToString() + " por não ter mais pendência.";
                        Application.DoEvents();
                        timer1.Enabled = false;
                    }
                }

            }
            Application.DoEvents();
        }

    }
}
