/*
 * Edits one setor record through the frmCadastro base. The constructor binds each control to a
 * field of the shared setor object. frmSetorShown, run when the form is shown, attaches the
 * insert, load, new, save and set-text hooks and configures the two lookup buttons. Those hooks
 * fill the read-only description boxes, set defaults, assign the next key and check the union
 * CNPJ. The static helpers build the fixed SEFIP category list and fill in missing categories on
 * SETOR rows; frmSetorShown calls that fill-in each time the form is shown.
 */
using comum;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmSetor : frmCadastro
    {
        /// <summary>
        /// The single record object that the base form, the bound controls and every hook below
        /// read and write.
        /// </summary>
        private Setor setor = new Setor();
        private CatSefip[] catSefip;
        public frmSetor()
        {
            InitializeComponent();
            Objeto = setor;
            ultCpo = edtDescricao;
            cpoDescr = edtDescricao;
            global::Folha.classes.utils.setObjSrcRPMControl(setor, this);
            lblCodigo.DataField = setor.Chave;
            edtCodSetVc.DataField = setor.SetVinc;
            edtCodCatSefip.DataField = setor.CatSfp;
            edtDescricao.DataField = setor.Nome;
            chBxUtMargCons.DataField = setor.AddMarCons;
            // The three radio buttons share ClassEsoc, and the checked one supplies its VlrChecked
            // value: "1", "2" or "3".
            rbTipEsoc_2200.DataField = setor.ClassEsoc;
            rbTipEsoc_2300.DataField = setor.ClassEsoc;
            rbTipEsoc_2400.DataField = setor.ClassEsoc;
            edtCNPJSind.DataField = setor.CnpjSind;
        }
        public static int getSequenc(Setor setor)
        {
            // The key field and the fixed int array go to infoBD.getSequencial unchanged.
            // antInserir stores its result as the new key.
            return infoBD.getSequencial(setor.Chave, new int[] { 999, 888888, 999997, 999998, 999999 });
        }

        private void antInserir()
        {
            setor.Chave.Value = getSequenc(setor);
        }
        public static CatSefip[] getArrCatSefip()
        {
            // Holds 23 entries. The first loop gives keys 1 to 7, and the second gives keys 11 to
            // 26 to the remaining 16 slots, so keys 8 to 10 never appear. setDesObj is called
            // after each key is set.
            CatSefip[] Lista = new CatSefip[23];
            int i = 1;
            for (int x = 0; x < 7; x++)
            {
                Lista[x] = new CatSefip();
                Lista[x].Chave = i;
                Lista[x].setDesObj();
                i++;
            }
            i = 11;
            for (int x = 7; x < Lista.Length; x++)
            {
                Lista[x] = new CatSefip();
                Lista[x].Chave = i;
                Lista[x].setDesObj();
                i++;
            }
            return Lista;
        }
        private void aoCarrObjeto()
        {
            // An empty SetVinc clears the description box; otherwise an RPMSetor is loaded by that
            // key to show its name.
            if (!setor.SetVinc.Value.ToString().Equals(""))
            {
                RPMSetor locRPMSetor = new RPMSetor();
                locRPMSetor.Chave.Value = setor.SetVinc.Value;
                locRPMSetor.setVlrObjChave();
                edtDescSetVc.Text = locRPMSetor.Nome.Value.ToString();
                locRPMSetor = null;
            }
            else
            {
                edtDescSetVc.Text = "";
            }
            if (!setor.CatSfp.Value.ToString().Equals(""))
            {
                CatSefip objCatSefip = new CatSefip();
                // Non-numeric text falls back to key 0 before the description lookup.
                objCatSefip.Chave = comum.Funcoes.StrToIntDef(setor.CatSfp.Value.ToString(), 0);
                objCatSefip.setDesObj();
                edtDescCatSefip.Text = objCatSefip.Nome;
                objCatSefip = null;
            }
            else
            {
                edtDescCatSefip.Text = "";
            }
        }
        private void antClicNov()
        {
            // Defaults for a new record: code "999", margin box unchecked (stored as "2") and the
            // S-2200 option selected.
            edtCodSetVc.Text = "999";
            chBxUtMargCons.Checked = false;
            rbTipEsoc_2200.Checked = true;
            edtCodSetVc.Focus();
        }
        public static void ajustCatSfp()
        {
            utils.inicParada("Aguarde, ajustando a categoria SEFIP...");
            // Each row with a null CATEG_SEFIP is updated. The default is "20"; SetVinc "1" or "7"
            // gives "19", and "2" gives "21". Key 999999 gives "13" only when no SetVinc case
            // matched, so SetVinc "2" with key 999999 gets "21".
            DataSet dsT = infoBD.ObjConexao.getDataSet("select * from SETOR where CATEG_SEFIP is null", ref infoBD.Conn);
            foreach (DataRow dr in dsT.Tables[0].Rows)
            {
                utils.cancParada(dsT.Tables[0].Rows.Count, false);
                SYRELINClassBD objActFunci = new Setor();
                Funcao.setValueClassBD(ref objActFunci, dr);
                ((Setor)objActFunci).CatSfp.Value = "20";
                if (((Setor)objActFunci).SetVinc.Value.ToString().Equals("1"))
                    ((Setor)objActFunci).CatSfp.Value = "19";
                else if (((Setor)objActFunci).SetVinc.Value.ToString().Equals("2"))
                    ((Setor)objActFunci).CatSfp.Value = "21";
                else if (((Setor)objActFunci).SetVinc.Value.ToString().Equals("7"))
                    ((Setor)objActFunci).CatSfp.Value = "19";
                else if (((Setor)objActFunci).Chave.Value.ToString().Equals("999999"))
                    ((Setor)objActFunci).CatSfp.Value = "13";
                // Writes the adjusted row back through the record object.
                objActFunci.alterar();
                objActFunci = null;
            }
            dsT.Dispose();
            dsT = null;
            utils.finalParada();
        }
        private void frmSetorShown(object sender, EventArgs e)
        {
            setor.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            setor.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
            setor.OnSetText += new SYRELINClassBD.OnSetTextEventHandler(limpMascaras);

            btnSetVinc.ObjConsulta = new RPMSetor();
            btnSetVinc.IndxCpoCodRet = 0;
            btnSetVinc.IndxCpoDescRet = 1;
            btnSetVinc.CpoCodigo = edtCodSetVc;
            btnSetVinc.CpoDescricao = edtDescSetVc;

            btnCategSfp.ObjConsSimples = new CatSefip();
            catSefip = getArrCatSefip();
            btnCategSfp.Objetos = catSefip;
            btnCategSfp.IndxCpoCodRet = 0;
            btnCategSfp.IndxCpoDescRet = 1;
            btnCategSfp.CpoCodigo = edtCodCatSefip;
            btnCategSfp.CpoDescricao = edtDescCatSefip;
            // Runs after the lookups are set up, before the user edits anything.
            ajustCatSfp();
        }
        private void antClicSalv(ref bool cancel)
        {
            // Clearing focus makes the control being edited leave focus before its text is read.
            this.ActiveControl = null;
            // Text with no digits skips the check, so a blank CNPJ is allowed. An invalid one sets
            // cancel, which blocks the save.
            if (!Funcao.soNumero(edtCNPJSind.Text).Equals(""))
            {
                if (!Funcao.cpf_cnpjOK(edtCNPJSind.Text))
                {
                    cancel = true;
                    MessageBox.Show("CNPJ do Sindicato inválido!!!", "Contoso Sistemas",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    edtCNPJSind.Focus();
                    return;
                }
            }
        }
        private void limpMascaras()
        {
            // Keeps only digits, so masked input "12.345.678/0001-90" is stored as
            // "12345678000190".
            setor.CnpjSind.Value = Funcao.soNumero(setor.CnpjSind.Value.ToString());
        }
    }
}
