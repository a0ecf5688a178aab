namespace Folha.forms
{
    public partial class frmMigraDelphi
    {
        private void InitializeComponent()
        {
            this.btnSecoes = new System.Windows.Forms.Button();
            this.btnSetores = new System.Windows.Forms.Button();
            this.btnCargo = new System.Windows.Forms.Button();
            this.btnProgressao = new System.Windows.Forms.Button();
            this.btnItemProgres = new System.Windows.Forms.Button();
            this.btnTipoEvent = new System.Windows.Forms.Button();
            this.btnEvFixo = new System.Windows.Forms.Button();
            this.btnInsti = new System.Windows.Forms.Button();
            this.btnUC = new System.Windows.Forms.Button();
            this.btnUG = new System.Windows.Forms.Button();
            this.btnSecret = new System.Windows.Forms.Button();
            this.btnGerXML = new System.Windows.Forms.Button();
            this.btnInsScript = new System.Windows.Forms.Button();
            this.btnGravRegXML = new System.Windows.Forms.Button();
            this.btnNivel = new System.Windows.Forms.Button();
            this.btnServidor = new System.Windows.Forms.Button();
            this.btnVinculo = new System.Windows.Forms.Button();
            this.btnXMLIndiv = new System.Windows.Forms.Button();
            this.btnDepent = new System.Windows.Forms.Button();
            this.btnAfast = new System.Windows.Forms.Button();
            this.btnFerias = new System.Windows.Forms.Button();
            this.btnFolha = new System.Windows.Forms.Button();
            this.btnItemFol = new System.Windows.Forms.Button();
            this.btnResumFol = new System.Windows.Forms.Button();
            this.edtData1 = new System.Windows.Forms.MaskedTextBox();
            this.edtData2 = new System.Windows.Forms.MaskedTextBox();
            this.edtCamBDAntigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAltConex = new System.Windows.Forms.Button();
            this.btnVincul2 = new System.Windows.Forms.Button();
            this.btnRescisao = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnContUG = new System.Windows.Forms.Button();
            this.btnConven = new System.Windows.Forms.Button();
            this.btnConf = new System.Windows.Forms.Button();
            this.btnUsuar = new System.Windows.Forms.Button();
            this.btnUsuarSecret = new System.Windows.Forms.Button();
            this.btnVinc3 = new System.Windows.Forms.Button();
            this.btnEvPeriod = new System.Windows.Forms.Button();
            this.btnAtestado = new System.Windows.Forms.Button();
            this.btnResFolFer = new System.Windows.Forms.Button();
            this.btnADDDifRem = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button9 = new System.Windows.Forms.Button();
            this.btnGravTdXML = new System.Windows.Forms.Button();
            this.btnGerTdXML = new System.Windows.Forms.Button();
            this.btnAux = new System.Windows.Forms.Button();
            this.listVoid = new System.Windows.Forms.ListBox();
            this.btnMonVoid = new System.Windows.Forms.Button();
            this.edtVoid = new System.Windows.Forms.TextBox();
            this.btnPortaria = new System.Windows.Forms.Button();
            this.btnAjuSeqPort = new System.Windows.Forms.Button();
            this.btnAtEvFixo = new System.Windows.Forms.Button();
            this.btnAppReaj = new System.Windows.Forms.Button();
            this.btnDifRemun2 = new System.Windows.Forms.Button();
            this.btnGravPerd = new System.Windows.Forms.Button();
            this.btnEvFixRem = new System.Windows.Forms.Button();
            this.btnServOutBase = new System.Windows.Forms.Button();
            this.btnMigraJulio = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.btnSinteppAngelica = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.btnDifHorMassa = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.btnDirf2012 = new System.Windows.Forms.Button();
            this.btnAjustProgr = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSecoes
            // 
            this.btnSecoes.Location = new System.Drawing.Point(12, 91);
            this.btnSecoes.Name = "btnSecoes";
            this.btnSecoes.Size = new System.Drawing.Size(88, 23);
            this.btnSecoes.TabIndex = 0;
            this.btnSecoes.Text = "Seções";
            this.btnSecoes.UseVisualStyleBackColor = true;
            this.btnSecoes.Click += new System.EventHandler(this.Button1Click);
            // 
            // btnSetores
            // 
            this.btnSetores.Location = new System.Drawing.Point(106, 91);
            this.btnSetores.Name = "btnSetores";
            this.btnSetores.Size = new System.Drawing.Size(88, 23);
            this.btnSetores.TabIndex = 1;
            this.btnSetores.Text = "Setores";
            this.btnSetores.UseVisualStyleBackColor = true;
            this.btnSetores.Click += new System.EventHandler(this.Button2Click);
            // 
            // btnCargo
            // 
            this.btnCargo.Location = new System.Drawing.Point(201, 133);
            this.btnCargo.Name = "btnCargo";
            this.btnCargo.Size = new System.Drawing.Size(88, 23);
            this.btnCargo.TabIndex = 2;
            this.btnCargo.Text = "Cargos";
            this.btnCargo.UseVisualStyleBackColor = true;
            this.btnCargo.Click += new System.EventHandler(this.Button3Click);
            // 
            // btnProgressao
            // 
            this.btnProgressao.Location = new System.Drawing.Point(201, 91);
            this.btnProgressao.Name = "btnProgressao";
            this.btnProgressao.Size = new System.Drawing.Size(88, 23);
            this.btnProgressao.TabIndex = 3;
            this.btnProgressao.Text = "Progressao";
            this.btnProgressao.UseVisualStyleBackColor = true;
            this.btnProgressao.Click += new System.EventHandler(this.Button4Click);
            // 
            // btnItemProgres
            // 
            this.btnItemProgres.Location = new System.Drawing.Point(12, 133);
            this.btnItemProgres.Name = "btnItemProgres";
            this.btnItemProgres.Size = new System.Drawing.Size(182, 23);
            this.btnItemProgres.TabIndex = 4;
            this.btnItemProgres.Text = "Item Progressao";
            this.btnItemProgres.UseVisualStyleBackColor = true;
            this.btnItemProgres.Click += new System.EventHandler(this.Button5Click);
            // 
            // btnTipoEvent
            // 
            this.btnTipoEvent.Location = new System.Drawing.Point(96, 177);
            this.btnTipoEvent.Name = "btnTipoEvent";
            this.btnTipoEvent.Size = new System.Drawing.Size(98, 23);
            this.btnTipoEvent.TabIndex = 5;
            this.btnTipoEvent.Text = "Tipos Eventos";
            this.btnTipoEvent.UseVisualStyleBackColor = true;
            this.btnTipoEvent.Click += new System.EventHandler(this.Button6Click);
            // 
            // btnEvFixo
            // 
            this.btnEvFixo.Location = new System.Drawing.Point(3, 321);
            this.btnEvFixo.Name = "btnEvFixo";
            this.btnEvFixo.Size = new System.Drawing.Size(99, 23);
            this.btnEvFixo.TabIndex = 6;
            this.btnEvFixo.Text = "Eventos Fixos";
            this.btnEvFixo.UseVisualStyleBackColor = true;
            this.btnEvFixo.Click += new System.EventHandler(this.BtnEvFixoClick);
            // 
            // btnInsti
            // 
            this.btnInsti.Location = new System.Drawing.Point(201, 177);
            this.btnInsti.Name = "btnInsti";
            this.btnInsti.Size = new System.Drawing.Size(88, 23);
            this.btnInsti.TabIndex = 7;
            this.btnInsti.Text = "Instituição";
            this.btnInsti.UseVisualStyleBackColor = true;
            this.btnInsti.Click += new System.EventHandler(this.Button8Click);
            // 
            // btnUC
            // 
            this.btnUC.Location = new System.Drawing.Point(12, 206);
            this.btnUC.Name = "btnUC";
            this.btnUC.Size = new System.Drawing.Size(88, 23);
            this.btnUC.TabIndex = 8;
            this.btnUC.Text = "U. Controle";
            this.btnUC.UseVisualStyleBackColor = true;
            this.btnUC.Click += new System.EventHandler(this.Button9Click);
            // 
            // btnUG
            // 
            this.btnUG.Location = new System.Drawing.Point(108, 206);
            this.btnUG.Name = "btnUG";
            this.btnUG.Size = new System.Drawing.Size(88, 23);
            this.btnUG.TabIndex = 9;
            this.btnUG.Text = "U. Gestora";
            this.btnUG.UseVisualStyleBackColor = true;
            this.btnUG.Click += new System.EventHandler(this.Button10Click);
            // 
            // btnSecret
            // 
            this.btnSecret.Location = new System.Drawing.Point(201, 206);
            this.btnSecret.Name = "btnSecret";
            this.btnSecret.Size = new System.Drawing.Size(88, 23);
            this.btnSecret.TabIndex = 10;
            this.btnSecret.Text = "Secretaria";
            this.btnSecret.UseVisualStyleBackColor = true;
            this.btnSecret.Click += new System.EventHandler(this.Button11Click);
            // 
            // btnGerXML
            // 
            this.btnGerXML.Location = new System.Drawing.Point(12, 30);
            this.btnGerXML.Name = "btnGerXML";
            this.btnGerXML.Size = new System.Drawing.Size(139, 23);
            this.btnGerXML.TabIndex = 11;
            this.btnGerXML.Text = "Gerar XML Vazio";
            this.btnGerXML.UseVisualStyleBackColor = true;
            this.btnGerXML.Click += new System.EventHandler(this.BtnGerXMLClick);
            // 
            // btnInsScript
            // 
            this.btnInsScript.Location = new System.Drawing.Point(160, 30);
            this.btnInsScript.Name = "btnInsScript";
            this.btnInsScript.Size = new System.Drawing.Size(132, 23);
            this.btnInsScript.TabIndex = 12;
            this.btnInsScript.Text = "Inserir Script";
            this.btnInsScript.UseVisualStyleBackColor = true;
            this.btnInsScript.Click += new System.EventHandler(this.BtnInsScriptClick);
            // 
            // btnGravRegXML
            // 
            this.btnGravRegXML.Location = new System.Drawing.Point(12, 51);
            this.btnGravRegXML.Name = "btnGravRegXML";
            this.btnGravRegXML.Size = new System.Drawing.Size(193, 23);
            this.btnGravRegXML.TabIndex = 13;
            this.btnGravRegXML.Text = "Inserir registro dos Arq. XMLs";
            this.btnGravRegXML.UseVisualStyleBackColor = true;
            this.btnGravRegXML.Click += new System.EventHandler(this.BtnGravRegXMLClick);
            // 
            // btnNivel
            // 
            this.btnNivel.Location = new System.Drawing.Point(12, 177);
            this.btnNivel.Name = "btnNivel";
            this.btnNivel.Size = new System.Drawing.Size(70, 23);
            this.btnNivel.TabIndex = 14;
            this.btnNivel.Text = "Níveis";
            this.btnNivel.UseVisualStyleBackColor = true;
            this.btnNivel.Click += new System.EventHandler(this.BtnNivelClick);
            // 
            // btnServidor
            // 
            this.btnServidor.Location = new System.Drawing.Point(12, 245);
            this.btnServidor.Name = "btnServidor";
            this.btnServidor.Size = new System.Drawing.Size(88, 23);
            this.btnServidor.TabIndex = 15;
            this.btnServidor.Text = "Servidor";
            this.btnServidor.UseVisualStyleBackColor = true;
            this.btnServidor.Click += new System.EventHandler(this.BtnServidorClick);
            // 
            // btnVinculo
            // 
            this.btnVinculo.Location = new System.Drawing.Point(11, 285);
            this.btnVinculo.Name = "btnVinculo";
            this.btnVinculo.Size = new System.Drawing.Size(70, 25);
            this.btnVinculo.TabIndex = 16;
            this.btnVinculo.Text = "Vínculos";
            this.btnVinculo.UseVisualStyleBackColor = true;
            this.btnVinculo.Click += new System.EventHandler(this.BtnVinculoClick);
            // 
            // btnXMLIndiv
            // 
            this.btnXMLIndiv.Location = new System.Drawing.Point(203, 51);
            this.btnXMLIndiv.Name = "btnXMLIndiv";
            this.btnXMLIndiv.Size = new System.Drawing.Size(89, 23);
            this.btnXMLIndiv.TabIndex = 17;
            this.btnXMLIndiv.Text = "Ins XML Ind.";
            this.btnXMLIndiv.UseVisualStyleBackColor = true;
            this.btnXMLIndiv.Click += new System.EventHandler(this.BtnXMLIndivClick);
            // 
            // btnDepent
            // 
            this.btnDepent.Location = new System.Drawing.Point(108, 245);
            this.btnDepent.Name = "btnDepent";
            this.btnDepent.Size = new System.Drawing.Size(89, 23);
            this.btnDepent.TabIndex = 18;
            this.btnDepent.Text = "Dependentes";
            this.btnDepent.UseVisualStyleBackColor = true;
            this.btnDepent.Click += new System.EventHandler(this.BtnDepentClick);
            // 
            // btnAfast
            // 
            this.btnAfast.Location = new System.Drawing.Point(333, 66);
            this.btnAfast.Name = "btnAfast";
            this.btnAfast.Size = new System.Drawing.Size(88, 23);
            this.btnAfast.TabIndex = 19;
            this.btnAfast.Text = "Afastamentos";
            this.btnAfast.UseVisualStyleBackColor = true;
            this.btnAfast.Click += new System.EventHandler(this.BtnAfastClick);
            // 
            // btnFerias
            // 
            this.btnFerias.Location = new System.Drawing.Point(427, 66);
            this.btnFerias.Name = "btnFerias";
            this.btnFerias.Size = new System.Drawing.Size(88, 23);
            this.btnFerias.TabIndex = 20;
            this.btnFerias.Text = "Férias";
            this.btnFerias.UseVisualStyleBackColor = true;
            this.btnFerias.Click += new System.EventHandler(this.BtnFeriasClick);
            // 
            // btnFolha
            // 
            this.btnFolha.Location = new System.Drawing.Point(333, 100);
            this.btnFolha.Name = "btnFolha";
            this.btnFolha.Size = new System.Drawing.Size(75, 23);
            this.btnFolha.TabIndex = 21;
            this.btnFolha.Text = "Folha";
            this.btnFolha.UseVisualStyleBackColor = true;
            this.btnFolha.Click += new System.EventHandler(this.BtnFolhaClick);
            // 
            // btnItemFol
            // 
            this.btnItemFol.Location = new System.Drawing.Point(333, 127);
            this.btnItemFol.Name = "btnItemFol";
            this.btnItemFol.Size = new System.Drawing.Size(101, 23);
            this.btnItemFol.TabIndex = 22;
            this.btnItemFol.Text = "Ítens de Folha";
            this.btnItemFol.UseVisualStyleBackColor = true;
            this.btnItemFol.Click += new System.EventHandler(this.BtnItemFolClick);
            // 
            // btnResumFol
            // 
            this.btnResumFol.Location = new System.Drawing.Point(414, 100);
            this.btnResumFol.Name = "btnResumFol";
            this.btnResumFol.Size = new System.Drawing.Size(101, 23);
            this.btnResumFol.TabIndex = 23;
            this.btnResumFol.Text = "Resumo Folha";
            this.btnResumFol.UseVisualStyleBackColor = true;
            this.btnResumFol.Click += new System.EventHandler(this.BtnResumFolClick);
            // 
            // edtData1
            // 
            this.edtData1.Location = new System.Drawing.Point(363, 37);
            this.edtData1.Mask = "00/00/0000";
            this.edtData1.Name = "edtData1";
            this.edtData1.Size = new System.Drawing.Size(76, 23);
            this.edtData1.TabIndex = 24;
            this.edtData1.Text = "01012000";
            this.edtData1.ValidatingType = typeof(System.DateTime);
            // 
            // edtData2
            // 
            this.edtData2.Location = new System.Drawing.Point(439, 37);
            this.edtData2.Mask = "00/00/0000";
            this.edtData2.Name = "edtData2";
            this.edtData2.Size = new System.Drawing.Size(76, 23);
            this.edtData2.TabIndex = 25;
            this.edtData2.Text = "31122010";
            this.edtData2.ValidatingType = typeof(System.DateTime);
            // 
            // edtCamBDAntigo
            // 
            this.edtCamBDAntigo.Location = new System.Drawing.Point(80, 1);
            this.edtCamBDAntigo.Name = "edtCamBDAntigo";
            this.edtCamBDAntigo.Size = new System.Drawing.Size(407, 23);
            this.edtCamBDAntigo.TabIndex = 26;
            this.edtCamBDAntigo.Text = "localhost:C:\\FOLHA30\\DadosGeral\\Folha.gdb";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 16);
            this.label1.TabIndex = 27;
            this.label1.Text = "BD Antigo:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAltConex
            // 
            this.btnAltConex.Location = new System.Drawing.Point(493, 2);
            this.btnAltConex.Name = "btnAltConex";
            this.btnAltConex.Size = new System.Drawing.Size(73, 23);
            this.btnAltConex.TabIndex = 28;
            this.btnAltConex.Text = "Alterar";
            this.btnAltConex.UseVisualStyleBackColor = true;
            this.btnAltConex.Click += new System.EventHandler(this.BtnAltConexClick);
            // 
            // btnVincul2
            // 
            this.btnVincul2.Location = new System.Drawing.Point(80, 285);
            this.btnVincul2.Name = "btnVincul2";
            this.btnVincul2.Size = new System.Drawing.Size(114, 25);
            this.btnVincul2.TabIndex = 29;
            this.btnVincul2.Text = "Vc.2(FolPebas)";
            this.btnVincul2.UseVisualStyleBackColor = true;
            this.btnVincul2.Click += new System.EventHandler(this.BtnVincul2Click);
            // 
            // btnRescisao
            // 
            this.btnRescisao.Location = new System.Drawing.Point(333, 156);
            this.btnRescisao.Name = "btnRescisao";
            this.btnRescisao.Size = new System.Drawing.Size(182, 23);
            this.btnRescisao.TabIndex = 30;
            this.btnRescisao.Text = "Ítens de Folha/Rescisão";
            this.btnRescisao.UseVisualStyleBackColor = true;
            this.btnRescisao.Click += new System.EventHandler(this.BtnRescisaoClick);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(334, 287);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(181, 23);
            this.textBox1.TabIndex = 31;
            // 
            // btnContUG
            // 
            this.btnContUG.Location = new System.Drawing.Point(209, 320);
            this.btnContUG.Name = "btnContUG";
            this.btnContUG.Size = new System.Drawing.Size(83, 25);
            this.btnContUG.TabIndex = 32;
            this.btnContUG.Text = "Contas UG";
            this.btnContUG.UseVisualStyleBackColor = true;
            this.btnContUG.Click += new System.EventHandler(this.BtnContUGClick);
            // 
            // btnConven
            // 
            this.btnConven.Location = new System.Drawing.Point(281, 321);
            this.btnConven.Name = "btnConven";
            this.btnConven.Size = new System.Drawing.Size(88, 23);
            this.btnConven.TabIndex = 33;
            this.btnConven.Text = "Conveniado";
            this.btnConven.UseVisualStyleBackColor = true;
            this.btnConven.Click += new System.EventHandler(this.BtnConvenClick);
            // 
            // btnConf
            // 
            this.btnConf.Location = new System.Drawing.Point(201, 246);
            this.btnConf.Name = "btnConf";
            this.btnConf.Size = new System.Drawing.Size(98, 23);
            this.btnConf.TabIndex = 34;
            this.btnConf.Text = "Configurações";
            this.btnConf.UseVisualStyleBackColor = true;
            this.btnConf.Click += new System.EventHandler(this.BtnConfClick);
            // 
            // btnUsuar
            // 
            this.btnUsuar.Location = new System.Drawing.Point(333, 205);
            this.btnUsuar.Name = "btnUsuar";
            this.btnUsuar.Size = new System.Drawing.Size(75, 23);
            this.btnUsuar.TabIndex = 35;
            this.btnUsuar.Text = "Usuários";
            this.btnUsuar.UseVisualStyleBackColor = true;
            this.btnUsuar.Click += new System.EventHandler(this.BtnUsuarClick);
            // 
            // btnUsuarSecret
            // 
            this.btnUsuarSecret.Location = new System.Drawing.Point(412, 205);
            this.btnUsuarSecret.Name = "btnUsuarSecret";
            this.btnUsuarSecret.Size = new System.Drawing.Size(103, 23);
            this.btnUsuarSecret.TabIndex = 36;
            this.btnUsuarSecret.Text = "Usuar_Secret.";
            this.btnUsuarSecret.UseVisualStyleBackColor = true;
            this.btnUsuarSecret.Click += new System.EventHandler(this.BtnUsuarSecretClick);
            // 
            // btnVinc3
            // 
            this.btnVinc3.Location = new System.Drawing.Point(193, 285);
            this.btnVinc3.Name = "btnVinc3";
            this.btnVinc3.Size = new System.Drawing.Size(114, 25);
            this.btnVinc3.TabIndex = 37;
            this.btnVinc3.Text = "Vc.3(ServVinc)";
            this.btnVinc3.UseVisualStyleBackColor = true;
            this.btnVinc3.Click += new System.EventHandler(this.BtnVinc3Click);
            // 
            // btnEvPeriod
            // 
            this.btnEvPeriod.Location = new System.Drawing.Point(108, 320);
            this.btnEvPeriod.Name = "btnEvPeriod";
            this.btnEvPeriod.Size = new System.Drawing.Size(99, 23);
            this.btnEvPeriod.TabIndex = 38;
            this.btnEvPeriod.Text = "E.Programados";
            this.btnEvPeriod.UseVisualStyleBackColor = true;
            this.btnEvPeriod.Click += new System.EventHandler(this.BtnEvPeriodClick);
            // 
            // btnAtestado
            // 
            this.btnAtestado.Location = new System.Drawing.Point(11, 350);
            this.btnAtestado.Name = "btnAtestado";
            this.btnAtestado.Size = new System.Drawing.Size(88, 23);
            this.btnAtestado.TabIndex = 39;
            this.btnAtestado.Text = "Atestado";
            this.btnAtestado.UseVisualStyleBackColor = true;
            this.btnAtestado.Click += new System.EventHandler(this.BtnAtestadoClick);
            // 
            // btnResFolFer
            // 
            this.btnResFolFer.Location = new System.Drawing.Point(333, 245);
            this.btnResFolFer.Name = "btnResFolFer";
            this.btnResFolFer.Size = new System.Drawing.Size(182, 23);
            this.btnResFolFer.TabIndex = 40;
            this.btnResFolFer.Text = "At. Cod.Resumo Ferias";
            this.btnResFolFer.UseVisualStyleBackColor = true;
            this.btnResFolFer.Click += new System.EventHandler(this.BtnResFolFerClick);
            // 
            // btnADDDifRem
            // 
            this.btnADDDifRem.Location = new System.Drawing.Point(526, 66);
            this.btnADDDifRem.Name = "btnADDDifRem";
            this.btnADDDifRem.Size = new System.Drawing.Size(115, 23);
            this.btnADDDifRem.TabIndex = 41;
            this.btnADDDifRem.Text = "Dif.Remuneração";
            this.btnADDDifRem.UseVisualStyleBackColor = true;
            this.btnADDDifRem.Click += new System.EventHandler(this.BtnADDDifRemClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button9);
            this.groupBox1.Controls.Add(this.btnGravTdXML);
            this.groupBox1.Controls.Add(this.btnGerTdXML);
            this.groupBox1.Location = new System.Drawing.Point(526, 133);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(115, 172);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Teste";
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(4, 79);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(111, 23);
            this.button9.TabIndex = 2;
            this.button9.Text = "Ajusta CSV Bruno";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // btnGravTdXML
            // 
            this.btnGravTdXML.Location = new System.Drawing.Point(4, 50);
            this.btnGravTdXML.Name = "btnGravTdXML";
            this.btnGravTdXML.Size = new System.Drawing.Size(107, 23);
            this.btnGravTdXML.TabIndex = 1;
            this.btnGravTdXML.Text = "Carrega Todos";
            this.btnGravTdXML.UseVisualStyleBackColor = true;
            this.btnGravTdXML.Click += new System.EventHandler(this.BtnGravTdXMLClick);
            // 
            // btnGerTdXML
            // 
            this.btnGerTdXML.Location = new System.Drawing.Point(8, 21);
            this.btnGerTdXML.Name = "btnGerTdXML";
            this.btnGerTdXML.Size = new System.Drawing.Size(99, 23);
            this.btnGerTdXML.TabIndex = 0;
            this.btnGerTdXML.Text = "XMLs Vazio";
            this.btnGerTdXML.UseVisualStyleBackColor = true;
            this.btnGerTdXML.Click += new System.EventHandler(this.BtnGerTdXMLClick);
            // 
            // btnAux
            // 
            this.btnAux.Location = new System.Drawing.Point(530, 91);
            this.btnAux.Name = "btnAux";
            this.btnAux.Size = new System.Drawing.Size(75, 23);
            this.btnAux.TabIndex = 43;
            this.btnAux.Text = "button1";
            this.btnAux.UseVisualStyleBackColor = true;
            this.btnAux.Click += new System.EventHandler(this.BtnAuxClick);
            // 
            // listVoid
            // 
            this.listVoid.FormattingEnabled = true;
            this.listVoid.ItemHeight = 16;
            this.listVoid.Items.AddRange(new object[] {
            "ALTER TABLE AFAST_MATERNIDADE ADD CONSTRAINT FK_AFAST_VINCU FOREIGN KEY (CODIG_VINC" +
            "U) REFERENCES SERVI_VINCU (CODIG_VINCU) ON UPDATE CASCADE;",
            "ALTER TABLE AVALIACAO ADD CONSTRAINT FK_AVALI_SERV FOREIGN KEY (CODIG_VINCU) REFERE" +
            "NCES SERVI_VINCU (CODIG_VINCU) ON DELETE CASCADE;",
            "ALTER TABLE AVALIACAO ADD CONSTRAINT FK_AVALI_TPAVA FOREIGN KEY (TIPO_AVALI) REFERE" +
            "NCES TIPO_AVALIACAO (CODIG_TPAVA);",
            "ALTER TABLE AVERB_FOLHA ADD CONSTRAINT FK_AVERB_FOLHA FOREIGN KEY (CODIG_FOLHA) REFE" +
            "RENCES FOLHA (CODIG_FOLHA);",
            "ALTER TABLE CARGO ADD CONSTRAINT FK_CARGO_PROGR FOREIGN KEY (TABEL_PROGR) REFERENCES" +
            " PROGRESSAO (CHAVE_PROGR);",
            "ALTER TABLE CARGO ADD CONSTRAINT FK_CARGO_SYRELIN FOREIGN KEY (CODIG_RPMCG) REFERENCES RP" +
            "MCARGO (CODIG_CARGO) ON UPDATE CASCADE;",
            "ALTER TABLE CONTA_UG ADD CONSTRAINT FK_CONTA_UG FOREIGN KEY (CODIG_UNGES) REFERENCES" +
            " UN_GESTORA (CODIG_UNGES) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE CONVENIADO ADD CONSTRAINT FK_CONV_EVEN FOREIGN KEY (CODIG_EVENT) REFEREN" +
            "CES TIPO_EVENTO (CODIG_TIPEV);",
            "ALTER TABLE FERIAS ADD CONSTRAINT FK_FERIA_RESUM FOREIGN KEY (CODIG_RESUM) REFERENCE" +
            "S RESUMO_FOLHA (CODIG_RESUM) ON DELETE SET NULL ON UPDATE CASCADE;",
            "ALTER TABLE FERIAS ADD CONSTRAINT FK_FERIA_VINCU FOREIGN KEY (CODIG_VINCU) REFERENCE" +
            "S SERVI_VINCU (CODIG_VINCU);",
            "ALTER TABLE ITENS_PROGR ADD CONSTRAINT FK_ITENS_PROGR FOREIGN KEY (CODIG_PROGR) REFE" +
            "RENCES PROGRESSAO (CHAVE_PROGR) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE ITENS_RESUMO ADD CONSTRAINT FK_ITENS_RESUM FOREIGN KEY (CODIG_RESUM) REF" +
            "ERENCES RESUMO_FOLHA (CODIG_RESUM) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE ITENS_RESUMO ADD CONSTRAINT FK_ITENS_TPEVT FOREIGN KEY (CODIG_EVENT) REFE" +
            "RENCES TIPO_EVENTO (CODIG_TIPEV);",
            "ALTER TABLE NIVEL ADD CONSTRAINT FK_NIV_CARGO FOREIGN KEY (CARGO_NIVEL) REFERENCES CA" +
            "RGO (CODIG_CARGO) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE NIVEL ADD CONSTRAINT FK_NIV_TABPROG FOREIGN KEY (TABEL_PROGR) REFERENCES " +
            "PROGRESSAO (CHAVE_PROGR);",
            "ALTER TABLE PORTARIA ADD CONSTRAINT FK_PORTA_VINC FOREIGN KEY (CODIG_VINCU) REFERENCE" +
            "S SERVI_VINCU (CODIG_VINCU) ON UPDATE CASCADE;",
            "ALTER TABLE RECIBO ADD CONSTRAINT FK_RECIB_RESUM FOREIGN KEY (CODIG_RESUM) REFERENCES" +
            " RESUMO_FOLHA (CODIG_RESUM) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE RECIBO ADD CONSTRAINT FK_RECIB_SERVVIN FOREIGN KEY (CODIG_VINCU) REFERENC" +
            "ES SERVI_VINCU (CODIG_VINCU) ON UPDATE CASCADE;",
            "ALTER TABLE REFER_RESUMO ADD CONSTRAINT FK_REFER_RESUM FOREIGN KEY (CODIG_RESUM) REFE" +
            "RENCES RESUMO_FOLHA (CODIG_RESUM);",
            "ALTER TABLE REFER_RESUMO ADD CONSTRAINT FK_REFER_TIPOEV FOREIGN KEY (CODIG_EVENT) REF" +
            "ERENCES TIPO_EVENTO (CODIG_TIPEV);",
            "ALTER TABLE RESCISAO ADD CONSTRAINT FK_RESCI_DESLI FOREIGN KEY (DESLI_RESCI) REFERENC" +
            "ES DESLIGAMENTO (CODIG_DESLIG) ON UPDATE CASCADE;",
            "ALTER TABLE RESCISAO ADD CONSTRAINT FK_RESCI_RESUM FOREIGN KEY (CODIG_RESUM) REFERENCE" +
            "S RESUMO_FOLHA (CODIG_RESUM) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE RESCISAO ADD CONSTRAINT FK_RESCI_SERVI FOREIGN KEY (CODIG_VINCU) REFERENC" +
            "ES SERVI_VINCU (CODIG_VINCU) ON UPDATE CASCADE;",
            "ALTER TABLE RESUMO_FOLHA ADD CONSTRAINT FK_RESUMO_FOLHA FOREIGN KEY (CODIG_FOLHA) REF" +
            "ERENCES FOLHA (CODIG_FOLHA) ON DELETE CASCADE ON UPDATE CASCADE;",
            "ALTER TABLE RESUMO_FOLHA ADD CONSTRAINT FK_RESUMO_FUNCAO FOREIGN KEY (FUNCA_SERVI) RE" +
            "FERENCES CARGO (CODIG_CARGO);",
            "ALTER TABLE RESUMO_FOLHA ADD CONSTRAINT FK_RESUMO_SECAO FOREIGN KEY (SECAO_SERVI) REF" +
            "ERENCES SECAO (CODIG_SECAO);",
            "ALTER TABLE RESUMO_FOLHA ADD CONSTRAINT FK_RESUMO_SECRE FOREIGN KEY (EMPRE_SERVI) REFE" +
            "RENCES SECRETARIA (CODIG_SECRE);",
            "ALTER TABLE RESUMO_FOLHA ADD CONSTRAINT FK_RESUMO_SETOR FOREIGN KEY (SETOR_SERVI) REFE" +
            "RENCES SETOR (CODIG_SETOR);",
            "ALTER TABLE RESUMO_FOLHA ADD CONSTRAINT FK_RESUMO_VINCU FOREIGN KEY (CODIG_VINCU) REFE" +
            "RENCES SERVI_VINCU (CODIG_VINCU);",
            "ALTER TABLE SECRETARIA ADD CONSTRAINT FK_SECRE_UNCONT FOREIGN KEY (UNCON_SECRE) REFERE" +
            "NCES UNID_CONTROLE (CODIG_CONTR) ON UPDATE CASCADE;",
            "ALTER TABLE SECRETARIA ADD CONSTRAINT FK_SECRE_UNGES FOREIGN KEY (GESTO_SECRE) REFEREN" +
            "CES UN_GESTORA (CODIG_UNGES) ON UPDATE CASCADE;",
            "ALTER TABLE SERVI_VINCU ADD CONSTRAINT FK_SERVI_VINCU_CARGO FOREIGN KEY (CODIG_CARGO) " +
            "REFERENCES CARGO (CODIG_CARGO);",
            "ALTER TABLE SERVI_VINCU ADD CONSTRAINT FK_SERVI_VINCU_EMPRE FOREIGN KEY (CODIG_EMPRE) " +
            "REFERENCES SECRETARIA (CODIG_SECRE);",
            "ALTER TABLE SERVI_VINCU ADD CONSTRAINT FK_SERVI_VINCU_FUNCA FOREIGN KEY (FUNCA_SERVI) " +
            "REFERENCES CARGO (CODIG_CARGO);",
            "ALTER TABLE SERVI_VINCU ADD CONSTRAINT FK_SERVI_VINCU_SECAO FOREIGN KEY (SECAO_SERVI) " +
            "REFERENCES SECAO (CODIG_SECAO);",
            "ALTER TABLE SERVI_VINCU ADD CONSTRAINT FK_SERVI_VINCU_SERVI FOREIGN KEY (CODIG_SERVI) " +
            "REFERENCES SERVIDOR (CODIG_SERVI);",
            "ALTER TABLE SERVI_VINCU ADD CONSTRAINT FK_SERVI_VINCU_SETOR FOREIGN KEY (CODIG_SETOR) " +
            "REFERENCES SETOR (CODIG_SETOR);",
            "ALTER TABLE SETOR ADD CONSTRAINT FK_SETOR_SYRELIN FOREIGN KEY (CODIG_RPMST) REFERENCES RP" +
            "M_SETOR (CODIG_SETOR) ON UPDATE CASCADE;",
            "ALTER TABLE TIPO_EVENTO ADD CONSTRAINT FK_TPEV_RPMEVT FOREIGN KEY (EVVIN_TIPEV) REFERE" +
            "NCES SYRELIN_EVENTO (CODIG_RPMEV) ON UPDATE CASCADE;",
            "ALTER TABLE VENDA ADD CONSTRAINT FK_VENDA_FORNE FOREIGN KEY (FORNE_VENDA) REFERENCES F" +
            "ORNECEDOR (CNPJ_FORNE);",
            "ALTER TABLE VENDA ADD CONSTRAINT FK_VENDA_RESUM FOREIGN KEY (CODIG_RESUM) REFERENCES R" +
            "ESUMO_FOLHA (CODIG_RESUM) ON DELETE SET NULL;"});
            this.listVoid.Location = new System.Drawing.Point(108, 381);
            this.listVoid.Name = "listVoid";
            this.listVoid.Size = new System.Drawing.Size(598, 36);
            this.listVoid.TabIndex = 44;
            // 
            // btnMonVoid
            // 
            this.btnMonVoid.Location = new System.Drawing.Point(108, 423);
            this.btnMonVoid.Name = "btnMonVoid";
            this.btnMonVoid.Size = new System.Drawing.Size(86, 23);
            this.btnMonVoid.TabIndex = 45;
            this.btnMonVoid.Text = "Monta Void";
            this.btnMonVoid.UseVisualStyleBackColor = true;
            this.btnMonVoid.Click += new System.EventHandler(this.BtnMonVoidClick);
            // 
            // edtVoid
            // 
            this.edtVoid.Location = new System.Drawing.Point(200, 426);
            this.edtVoid.Multiline = true;
            this.edtVoid.Name = "edtVoid";
            this.edtVoid.Size = new System.Drawing.Size(544, 38);
            this.edtVoid.TabIndex = 46;
            this.edtVoid.WordWrap = false;
            // 
            // btnPortaria
            // 
            this.btnPortaria.Location = new System.Drawing.Point(108, 349);
            this.btnPortaria.Name = "btnPortaria";
            this.btnPortaria.Size = new System.Drawing.Size(97, 23);
            this.btnPortaria.TabIndex = 47;
            this.btnPortaria.Text = "Portaria";
            this.btnPortaria.UseVisualStyleBackColor = true;
            this.btnPortaria.Click += new System.EventHandler(this.BtnPortariaClick);
            // 
            // btnAjuSeqPort
            // 
            this.btnAjuSeqPort.Location = new System.Drawing.Point(209, 349);
            this.btnAjuSeqPort.Name = "btnAjuSeqPort";
            this.btnAjuSeqPort.Size = new System.Drawing.Size(160, 23);
            this.btnAjuSeqPort.TabIndex = 48;
            this.btnAjuSeqPort.Text = "Ajusta Seq. Portaria";
            this.btnAjuSeqPort.UseVisualStyleBackColor = true;
            this.btnAjuSeqPort.Click += new System.EventHandler(this.BtnAjuSeqPortClick);
            // 
            // btnAtEvFixo
            // 
            this.btnAtEvFixo.Location = new System.Drawing.Point(388, 322);
            this.btnAtEvFixo.Name = "btnAtEvFixo";
            this.btnAtEvFixo.Size = new System.Drawing.Size(127, 23);
            this.btnAtEvFixo.TabIndex = 49;
            this.btnAtEvFixo.Text = "Atualiza Ev Fixos";
            this.btnAtEvFixo.UseVisualStyleBackColor = true;
            this.btnAtEvFixo.Click += new System.EventHandler(this.BtnAtEvFixoClick);
            // 
            // btnAppReaj
            // 
            this.btnAppReaj.Location = new System.Drawing.Point(561, 107);
            this.btnAppReaj.Name = "btnAppReaj";
            this.btnAppReaj.Size = new System.Drawing.Size(183, 23);
            this.btnAppReaj.TabIndex = 50;
            this.btnAppReaj.Text = "Ap. Reajuste CargoSalario";
            this.btnAppReaj.UseVisualStyleBackColor = true;
            this.btnAppReaj.Click += new System.EventHandler(this.btnAppReaj_Click);
            // 
            // btnDifRemun2
            // 
            this.btnDifRemun2.Location = new System.Drawing.Point(526, 37);
            this.btnDifRemun2.Name = "btnDifRemun2";
            this.btnDifRemun2.Size = new System.Drawing.Size(218, 23);
            this.btnDifRemun2.TabIndex = 51;
            this.btnDifRemun2.Text = "Dif.Remuneração - Classe Própria";
            this.btnDifRemun2.UseVisualStyleBackColor = true;
            this.btnDifRemun2.Click += new System.EventHandler(this.btnDifRemun2_Click);
            // 
            // btnGravPerd
            // 
            this.btnGravPerd.Location = new System.Drawing.Point(647, 66);
            this.btnGravPerd.Name = "btnGravPerd";
            this.btnGravPerd.Size = new System.Drawing.Size(97, 23);
            this.btnGravPerd.TabIndex = 52;
            this.btnGravPerd.Text = "Gravar Perda";
            this.btnGravPerd.UseVisualStyleBackColor = true;
            this.btnGravPerd.Click += new System.EventHandler(this.btnGravPerd_Click);
            // 
            // btnEvFixRem
            // 
            this.btnEvFixRem.Location = new System.Drawing.Point(526, 311);
            this.btnEvFixRem.Name = "btnEvFixRem";
            this.btnEvFixRem.Size = new System.Drawing.Size(218, 23);
            this.btnEvFixRem.TabIndex = 53;
            this.btnEvFixRem.Text = "Gerar ev.Fixo Dif.Remeração";
            this.btnEvFixRem.UseVisualStyleBackColor = true;
            this.btnEvFixRem.Click += new System.EventHandler(this.btnEvFixRem_Click);
            // 
            // btnServOutBase
            // 
            this.btnServOutBase.Location = new System.Drawing.Point(3, 452);
            this.btnServOutBase.Name = "btnServOutBase";
            this.btnServOutBase.Size = new System.Drawing.Size(146, 23);
            this.btnServOutBase.TabIndex = 54;
            this.btnServOutBase.Text = "Servidor de Outra Bs";
            this.btnServOutBase.UseVisualStyleBackColor = true;
            this.btnServOutBase.Click += new System.EventHandler(this.btnServOutBase_Click);
            // 
            // btnMigraJulio
            // 
            this.btnMigraJulio.Location = new System.Drawing.Point(526, 472);
            this.btnMigraJulio.Name = "btnMigraJulio";
            this.btnMigraJulio.Size = new System.Drawing.Size(218, 23);
            this.btnMigraJulio.TabIndex = 55;
            this.btnMigraJulio.Text = "Migração CSV - Planilha do Marcos";
            this.btnMigraJulio.UseVisualStyleBackColor = true;
            this.btnMigraJulio.Click += new System.EventHandler(this.btnMigraJulio_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(526, 494);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(218, 23);
            this.button2.TabIndex = 57;
            this.button2.Text = "Ajuste das Datas Nascimentos";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(526, 517);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(218, 23);
            this.button3.TabIndex = 58;
            this.button3.Text = "Ajuste dos PASEPs ";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(526, 540);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(218, 23);
            this.button1.TabIndex = 59;
            this.button1.Text = "Ajuste dos IRRFs 2010";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(526, 564);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(218, 23);
            this.button4.TabIndex = 60;
            this.button4.Text = "0,01 de INSS nos setores 999999";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(526, 586);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(218, 23);
            this.button5.TabIndex = 61;
            this.button5.Text = "Ajusta Matrículas com contratos";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // btnSinteppAngelica
            // 
            this.btnSinteppAngelica.Location = new System.Drawing.Point(3, 482);
            this.btnSinteppAngelica.Name = "btnSinteppAngelica";
            this.btnSinteppAngelica.Size = new System.Drawing.Size(266, 23);
            this.btnSinteppAngelica.TabIndex = 62;
            this.btnSinteppAngelica.Text = "Gerar Relatório do Sintepp (Carla)";
            this.btnSinteppAngelica.UseVisualStyleBackColor = true;
            this.btnSinteppAngelica.Click += new System.EventHandler(this.btnFentazaAngelica_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(3, 505);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(266, 23);
            this.button6.TabIndex = 63;
            this.button6.Text = "Gerar professores e DFs Diego";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(3, 529);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(266, 23);
            this.button7.TabIndex = 64;
            this.button7.Text = "Gerar Proc. Judiciais (Elisa)";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(3, 554);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(266, 23);
            this.button8.TabIndex = 65;
            this.button8.Text = "Exportar arquivo do ponto eletrônico (Fabio)";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(528, 609);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(216, 23);
            this.button10.TabIndex = 66;
            this.button10.Text = "Ajusta Matr Resumo_folha";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // btnDifHorMassa
            // 
            this.btnDifHorMassa.Location = new System.Drawing.Point(3, 583);
            this.btnDifHorMassa.Name = "btnDifHorMassa";
            this.btnDifHorMassa.Size = new System.Drawing.Size(266, 23);
            this.btnDifHorMassa.TabIndex = 67;
            this.btnDifHorMassa.Text = "Diferenca Hora-Aula Diego";
            this.btnDifHorMassa.UseVisualStyleBackColor = true;
            this.btnDifHorMassa.Click += new System.EventHandler(this.btnDifHorMassa_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(2, 609);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(266, 23);
            this.button11.TabIndex = 68;
            this.button11.Text = "Alt Final Contrato - Gilda";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // btnDirf2012
            // 
            this.btnDirf2012.Location = new System.Drawing.Point(310, 489);
            this.btnDirf2012.Name = "btnDirf2012";
            this.btnDirf2012.Size = new System.Drawing.Size(165, 23);
            this.btnDirf2012.TabIndex = 69;
            this.btnDirf2012.Text = "Ajuste Dirf 2012";
            this.btnDirf2012.UseVisualStyleBackColor = true;
            this.btnDirf2012.Click += new System.EventHandler(this.btnDirf2012_Click);
            // 
            // btnAjustProgr
            // 
            this.btnAjustProgr.Location = new System.Drawing.Point(310, 540);
            this.btnAjustProgr.Name = "btnAjustProgr";
            this.btnAjustProgr.Size = new System.Drawing.Size(165, 23);
            this.btnAjustProgr.TabIndex = 70;
            this.btnAjustProgr.Text = "Ajuste Qtd Progressao";
            this.btnAjustProgr.UseVisualStyleBackColor = true;
            this.btnAjustProgr.Click += new System.EventHandler(this.btnAjustProgr_Click);
            // 
            // frmMigraDelphi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 636);
            this.Controls.Add(this.btnAjustProgr);
            this.Controls.Add(this.btnDirf2012);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.btnDifHorMassa);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.btnSinteppAngelica);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnMigraJulio);
            this.Controls.Add(this.btnServOutBase);
            this.Controls.Add(this.btnEvFixRem);
            this.Controls.Add(this.btnGravPerd);
            this.Controls.Add(this.btnDifRemun2);
            this.Controls.Add(this.btnAppReaj);
            this.Controls.Add(this.btnAtEvFixo);
            this.Controls.Add(this.btnAjuSeqPort);
            this.Controls.Add(this.btnPortaria);
            this.Controls.Add(this.edtVoid);
            this.Controls.Add(this.btnMonVoid);
            this.Controls.Add(this.listVoid);
            this.Controls.Add(this.btnAux);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnADDDifRem);
            this.Controls.Add(this.btnResFolFer);
            this.Controls.Add(this.btnAtestado);
            this.Controls.Add(this.btnEvPeriod);
            this.Controls.Add(this.btnVinc3);
            this.Controls.Add(this.btnUsuarSecret);
            this.Controls.Add(this.btnUsuar);
            this.Controls.Add(this.btnConf);
            this.Controls.Add(this.btnConven);
            this.Controls.Add(this.btnContUG);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnRescisao);
            this.Controls.Add(this.btnVincul2);
            this.Controls.Add(this.btnAltConex);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edtCamBDAntigo);
            this.Controls.Add(this.edtData2);
            this.Controls.Add(this.edtData1);
            this.Controls.Add(this.btnResumFol);
            this.Controls.Add(this.btnItemFol);
            this.Controls.Add(this.btnFolha);
            this.Controls.Add(this.btnFerias);
            this.Controls.Add(this.btnAfast);
            this.Controls.Add(this.btnDepent);
            this.Controls.Add(this.btnXMLIndiv);
            this.Controls.Add(this.btnVinculo);
            this.Controls.Add(this.btnServidor);
            this.Controls.Add(this.btnNivel);
            this.Controls.Add(this.btnGravRegXML);
            this.Controls.Add(this.btnInsScript);
            this.Controls.Add(this.btnGerXML);
            this.Controls.Add(this.btnSecret);
            this.Controls.Add(this.btnUG);
            this.Controls.Add(this.btnUC);
            this.Controls.Add(this.btnInsti);
            this.Controls.Add(this.btnEvFixo);
            this.Controls.Add(this.btnTipoEvent);
            this.Controls.Add(this.btnItemProgres);
            this.Controls.Add(this.btnProgressao);
            this.Controls.Add(this.btnCargo);
            this.Controls.Add(this.btnSetores);
            this.Controls.Add(this.btnSecoes);
            this.Name = "frmMigraDelphi";
            this.Text = "frmMigraDelphi";
            this.Shown += new System.EventHandler(this.FrmMigraDelphiShown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMigraDelphiFormClosed);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.Button btnSecoes;
        private System.Windows.Forms.Button btnSetores;
        private System.Windows.Forms.Button btnCargo;
        private System.Windows.Forms.Button btnProgressao;
        private System.Windows.Forms.Button btnItemProgres;
        private System.Windows.Forms.Button btnTipoEvent;
        private System.Windows.Forms.Button btnEvFixo;
        private System.Windows.Forms.Button btnInsti;
        private System.Windows.Forms.Button btnUC;
        private System.Windows.Forms.Button btnUG;
        private System.Windows.Forms.Button btnSecret;
        private System.Windows.Forms.Button btnGerXML;
        private System.Windows.Forms.Button btnInsScript;
        private System.Windows.Forms.Button btnGravRegXML;
        private System.Windows.Forms.Button btnNivel;
        private System.Windows.Forms.Button btnServidor;
        private System.Windows.Forms.Button btnVinculo;
        private System.Windows.Forms.Button btnXMLIndiv;
        private System.Windows.Forms.Button btnDepent;
        private System.Windows.Forms.Button btnAfast;
        private System.Windows.Forms.Button btnFerias;
        private System.Windows.Forms.Button btnFolha;
        private System.Windows.Forms.Button btnItemFol;
        private System.Windows.Forms.Button btnResumFol;
        private System.Windows.Forms.MaskedTextBox edtData1;
        private System.Windows.Forms.MaskedTextBox edtData2;
        private System.Windows.Forms.TextBox edtCamBDAntigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAltConex;
        private System.Windows.Forms.Button btnVincul2;
        private System.Windows.Forms.Button btnRescisao;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnContUG;
        private System.Windows.Forms.Button btnConven;
        private System.Windows.Forms.Button btnConf;
        private System.Windows.Forms.Button btnUsuar;
        private System.Windows.Forms.Button btnUsuarSecret;
        private System.Windows.Forms.Button btnVinc3;
        private System.Windows.Forms.Button btnEvPeriod;
        private System.Windows.Forms.Button btnAtestado;
        private System.Windows.Forms.Button btnResFolFer;
        private System.Windows.Forms.Button btnADDDifRem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button btnGravTdXML;
        private System.Windows.Forms.Button btnGerTdXML;
        private System.Windows.Forms.Button btnAux;
        private System.Windows.Forms.ListBox listVoid;
        private System.Windows.Forms.Button btnMonVoid;
        private System.Windows.Forms.TextBox edtVoid;
        private System.Windows.Forms.Button btnPortaria;
        private System.Windows.Forms.Button btnAjuSeqPort;
        private System.Windows.Forms.Button btnAtEvFixo;
        private System.Windows.Forms.Button btnAppReaj;
        private System.Windows.Forms.Button btnDifRemun2;
        private System.Windows.Forms.Button btnGravPerd;
        private System.Windows.Forms.Button btnEvFixRem;
        private System.Windows.Forms.Button btnServOutBase;
        private System.Windows.Forms.Button btnMigraJulio;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button btnSinteppAngelica;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button btnDifHorMassa;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button btnDirf2012;
        private System.Windows.Forms.Button btnAjustProgr;
    }
}
