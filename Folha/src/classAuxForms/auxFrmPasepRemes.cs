/*
 * Lists servants who have no PASEP number into a checkable ListView, then writes the checked ones
 * to a fixed-width text file made of one header record, one detail record per servant and one
 * trailer record. carrLista fills the list, putting the link code in the item text and the name in
 * a subitem; gerAquivo reads that item text back to load each servant. The header uses the general
 * configuration, the company data and the ConvenBB record of type 1. After a file is written, that
 * record's remittance number goes up by one. carrLista must run first, and the user's check marks
 * pick which rows are exported.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Folha.classAuxForms
{
    public class auxFrmPasepRemes
    {
        public auxFrmPasepRemes()
        {
        }

        /// <summary>
        /// Builds and runs the servant query, then adds one ListView item per servant. A non-empty
        /// sqlWhere is added to the SQL as written, so it must be a valid condition over the SV, S,
        /// ST, FC, SEC and SC aliases.
        /// </summary>
        public void carrLista(ListView lista, string sqlWhere)
        {
            utils.inicParada("AGUARDE, listando os Servidores...");
            ListViewItem item;
            // When extra setting EXBDMTPSP is "1", the default listing also keeps links with
            // situation '2'.
            Boolean exibEventoOco = utils.getCfgExtra("EXBDMTPSP", -1, "2").Equals("1");

            // The inner joins keep only links whose setor, cargo, secretaria and secao rows exist.
            // Setores with CODIG_RPMST '5' or '6' are excluded.
            string SQL = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CODIG_SERVI "+
"from SERVI_VINCU SV "+
"join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "+
"join SETOR ST on (SV.CODIG_SETOR = ST.CODIG_SETOR) "+
"join CARGO FC on (SV.FUNCA_SERVI = FC.CODIG_CARGO) "+
"join SECRETARIA SEC on (SV.CODIG_EMPRE = SEC.CODIG_SECRE) "+
"join SECAO SC on (SV.SECAO_SERVI = SC.CODIG_SECAO) "+
"where S.PASEP_SERVI is null"+ 
" and ST.CODIG_RPMST not in ('5', '6')";
            // The situation filter applies only to the default listing. A caller-supplied
            // condition replaces it.
            if (sqlWhere.Equals(""))
            {
                if (!exibEventoOco)
                    SQL += " and SV.SITUA_SERVI <> '2'";
            }
            else SQL += " and " + sqlWhere;
            // Links with cargo 999999 are always excluded. Ordering by name fixes the order in
            // which duplicates are met below.
            SQL += " and SV.CODIG_CARGO <> 999999 order by S.NOMES_SERVI";
            DataSet dsDados = infoBD.ObjConexao.getDataSet(SQL, ref infoBD.Conn);
            // Criar o DataTable
            DataTable tblDados = new DataTable();

            lista.Items.Clear();

            utils.addLoadRowTbl(dsDados.Tables[0], ref tblDados);
            dsDados.Dispose();
            dsDados = null;
            // Holds the servant codes already listed, each wrapped in pipes, for example
            // "|12|40|". Wrapping stops code 4 from matching inside 40.
            string vldPlhDup = "|";
            foreach (DataRow linha in tblDados.Rows)
            {
                // Lets the user cancel the wait dialog. The items added so far stay in the list.
                if (utils.cancParada(tblDados.Rows.Count, true)) break;
                
                // A servant with several links appears only once, under the first link the query
                // returned. Later rows with the same CODIG_SERVI are skipped.
                if(vldPlhDup.IndexOf("|" + linha["CODIG_SERVI"].ToString() + "|") < 0)
                {
                    item = new ListViewItem(linha["CODIG_VINCU"].ToString());
                    lista.Items.Add(item);
                    item.SubItems.Add(linha["NOMES_SERVI"].ToString());
                    vldPlhDup += linha["CODIG_SERVI"].ToString() + "|";
                }
            }

            GC.Collect();
            utils.finalParada();

            // Selecting the first item gives the form a current row straight away. An empty list
            // stays unselected.
            if (lista.Items.Count > 0)
                lista.Items[0].Selected = true;
        }

        /// <summary>
        /// Writes the checked servants to a file the user chooses. Nothing is written or shown if
        /// CONFIGURACAO has no row or its first column is empty.
        /// </summary>
        public void gerAquivo(ListView lista)
        {
            int i, i1, Num = 0;
            Servidor serv = null;
            ConvenBB conv;
            Instituicao inst;
            Configuracao cfg = new Configuracao();
            string Conv, Agencia, Remessa, DtNoMemo = "", Cnpj, Empresa, Mae, Pai;
            SaveFileDialog saveDiag = new SaveFileDialog();
            DirectoryInfo dirArq = new DirectoryInfo(Application.StartupPath + @"\Arquivos");
            // ler a configuração geral
            DataSet dsCFG = infoBD.ObjConexao.getDataSet("select * from CONFIGURACAO", ref infoBD.Conn);
            if (dsCFG.Tables[0].Rows.Count > 0)
                if (!dsCFG.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    inst = new Instituicao();
                    inst.Chave.Value = "1";
                    inst.setVlrObjChave();
                    SYRELINClassBD cfgBD = cfg;
                    Funcao.setValueClassBD(ref cfgBD, dsCFG.Tables[0].Rows[0]);
                    cfg = (Configuracao)cfgBD;
                    cfgBD = null;
                    conv = new ConvenBB();
                    conv.Tipo.Value = "1";
                    conv.setVlrObjChave();

                    // These values are read once for the header. Empresa is reused later for each
                    // servant's sex letter.
                    Empresa = classes.Empresa.Nome;
                    Cnpj = classes.Empresa.Cnpj;
                    Conv = conv.Convenio.Value.ToString();
                    Agencia = conv.Agencia.Value.ToString();
                    Remessa = conv.Remessa.Value.ToString();

                    if (!dirArq.Exists)
                        dirArq.Create();

                    // An empty convention only raises a warning, and generation still goes on with
                    // a blank field.
                    if (Conv.Equals(""))
                        MessageBox.Show("O Convênio está em Branco. Verifique...");
                    dirArq = null;
                    saveDiag.InitialDirectory = Application.StartupPath + @"\Arquivos";
                    saveDiag.FileName = "cadPasep.txt";
                    if (saveDiag.ShowDialog() == DialogResult.OK)
                    {
                        // The file is overwritten, not appended, and written as ASCII.
                        StreamWriter arq = new StreamWriter(saveDiag.FileName, false, System.Text.Encoding.ASCII);
                        int NumSeq = 1;
                        for (i = 0; i < lista.Items.Count; i++)
                            if (lista.Items[i].Checked) Num = Num + 1;
                        if (Num > 0)
                        {
                            // The header carries sequence 1. If each helper returns exactly its
                            // given width, the header, detail and trailer records all come to 608
                            // characters.
                            DtNoMemo = "1" + //registro
"FPSFP056" + //Codigo serv. bco. brasil
utils.fmtTextArq('N', Cnpj, 14) + // CPF/CNPJ da empresa
DateTime.Now.Date.ToString("ddMMyyyy")+ //dataGeracao
utils.fmtTextArq('A', Empresa, 55) + //Nome empresa
utils.fmtTextArq('N', Conv, 5) + //Nr. Conv
utils.fmtTextArq('N', Agencia, 4) + //Cod. Agencia bco.
utils.fmtTextArq('N', Remessa, 5) +//Remessa
"01" +
utils.fmtTextArq('A', " ", 499) +
utils.fmtTextArq('N', NumSeq.ToString(), 7); //numero seqüencial

                            string OnlyYear = DateTime.Now.Date.Year.ToString();
                            arq.WriteLine(DtNoMemo);
                            for (i1 = 0; i1 < lista.Items.Count; i1++)
                            {
                                if (lista.Items[i1].Checked)
                                {
                                    NumSeq = NumSeq + 1;
                                    serv = new Servidor();
                                    // Each servant is loaded by the link code that carrLista put
                                    // in the item text.
                                    serv = serv.getServidor(lista.Items[i1].Text);

                                    // Sex code "1" becomes "M". Any other value, including empty,
                                    // becomes "F".
                                    if (serv.Sexo.ToString() == "1") Empresa = "M";
                                    else Empresa = "F";

                                    // Mae holds the issuing body of the RG and Pai holds its state
                                    // code. With no issuer they default to "SEGUP" and "PA".
                                    if (serv.Rg_orgao.Value.ToString().Trim().Equals(""))
                                    {
                                        Mae = "SEGUP";
                                        Pai = "PA";
                                    }
                                    else
                                    {
                                        // The body is the issuer minus its last two letters, plus
                                        // the hyphen if there is one. For example, "SSP-PA" gives
                                        // "SSP" and "PA", and "SSPPA" gives "SSP" and "PA".
                                        Mae = serv.Rg_orgao.Value.ToString().Trim();
                                        if (Mae.Contains("-"))
                                            Mae = Mae.Remove(Mae.Length - 3);
                                        else
                                            Mae = Mae.Remove(Mae.Length - 2);

                                        Pai = serv.Rg_orgao.Value.ToString().Trim();
                                        Pai = Pai.Substring(Pai.Length - 2, 2);
                                    }
                                    // Empty fields are filled on the loaded object before
                                    // formatting. The father defaults to "IGNORADO", CEP and state
                                    // default to the institution's values, and the DRT defaults to
                                    // "PA".
                                    if (serv.Pai.Value.ToString().Equals("")) 
                                        serv.Pai.Value = "IGNORADO";

                                    if (serv.End_cep.Value.ToString().Equals(""))
                                        serv.End_cep.Value = inst.End_cep.Value;

                                    if (serv.Ctps_drt.Value.ToString().Equals(""))
                                        serv.Ctps_drt.Value = "PA";

                                    if (serv.End_estado.Value.ToString().Equals(""))
                                        serv.End_estado.Value = inst.End_estado.Value;
                                    
                                    // The sequence number goes up once per checked servant, so
                                    // details are numbered 2, 3, and so on. The current year is
                                    // written into each record.
                                    DtNoMemo = "2" + 
utils.fmtTextArq('A', serv.Matricula.Value.ToString(), 15) + 
utils.fmtTextArq('A', serv.Nome.Value.ToString(), 50) + 
utils.fmtTextArq('N', serv.Cpf.Value.ToString(), 11) + 
utils.fmtTextDataArq(serv.Nasc_data.Value.ToString(), "ddMMyyyy") + 
Empresa + 
utils.fmtTextArq('N', Funcao.soNumero(serv.Rg_nr.Value.ToString()), 20) +
utils.fmtTextArq('A', Mae, 10) +
utils.fmtTextArq('A', Pai, 2) +
utils.fmtTextDataArq(serv.Rg_data.Value.ToString(), "ddMMyyyy") +
utils.fmtTextArq('A', serv.End_rua.Value.ToString(), 50) +
utils.fmtTextArq('A', serv.End_cidade.Value.ToString(), 30) +
utils.fmtTextArq('A', serv.End_bairro.Value.ToString(), 30) + 
utils.fmtTextArq('A', serv.End_estado.Value.ToString(), 2) +
utils.fmtTextArq('N', serv.End_cep.Value.ToString(), 8) +
utils.fmtTextArq('A', serv.Mae.Value.ToString(), 40) +
utils.fmtTextArq('A', serv.Pai.Value.ToString(), 40) +
utils.fmtTextArq('N', serv.CodNacion.Value.ToString(), 2) +
utils.fmtTextArq('A', serv.Nasc_uf.Value.ToString(), 2) +
utils.fmtTextArq('N', serv.Tit_numer.Value.ToString(), 13) +
utils.fmtTextArq('N', serv.End_numer.Value.ToString(), 5) +
utils.fmtTextArq('A', "CASA", 15) + //End_tipo
utils.fmtTextArq('N', serv.Ctps_numer.Value.ToString(), 7) +
utils.fmtTextArq('N', serv.Ctps_serie.Value.ToString(), 5) +
utils.fmtTextDataArq(serv.Ctps_data.Value.ToString(), "ddMMyyyy") +
utils.fmtTextArq('N', serv.Ctps_drt.Value.ToString(), 2) +
utils.fmtTextArq('A', serv.Nasc_cidade.Value.ToString(), 20) +
OnlyYear +
utils.fmtTextArq('A', "", 192) +
utils.fmtTextArq('N', NumSeq.ToString(), 7);
                                    arq.WriteLine(DtNoMemo);
                                }
                            }
                            // NumSeq - 1 gives the detail count and NumSeq + 1 the trailer's
                            // sequence number. For example, with 3 checked servants the details
                            // are 2 to 4, so the count is 3 and the trailer is 5.
                            DtNoMemo = "9" +
utils.fmtTextArq('N', (NumSeq - 1).ToString(), 5) +
utils.fmtTextArq('A', "", 595) +
utils.fmtTextArq('N', (NumSeq + 1).ToString(), 7);
                            arq.WriteLine(DtNoMemo);

                            arq.Close();

                            serv = null;
                            // The remittance number goes up only after a file holding at least one
                            // servant has been closed.
                            conv.Remessa.Value = comum.Funcoes.StrToInt(Remessa) + 1;
                            // The loop variable i holds UsuarLog so it can be set to 0 for this
                            // update and restored afterwards. The object's value is the same once
                            // alterar returns.
                            i = conv.ExecBco.UsuarLog;
                            conv.ExecBco.UsuarLog = 0;
                            conv.alterar();
                            conv.ExecBco.UsuarLog = i;
                        }
                        else
                            MessageBox.Show("Não Existe Funcionário Selecionado!!!", "Contoso Software", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        saveDiag.Dispose();
                    }
                    else
                        MessageBox.Show("Arquivo com Configurações Gerais não Encontrado!!!", "Contoso Software");

                    conv = null;
                    inst = null;
                    
                    GC.Collect();
                }
            dsCFG.Dispose();
            dsCFG = null;
        }
    }
}
