using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the lotações (table LOTACAO) with the name, act and position of the person in charge.
    /// </summary>
    public partial class frmLotacao : frmCadastro
    {
        private Lotacao lotacao = new Lotacao();

        public frmLotacao(Lotacao objLotac)
        {
            InitializeComponent();
            if (objLotac != null) lotacao = objLotac;
            Objeto = lotacao;
            ultCpo = edtNomeCargo;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(lotacao, this);
            lblCodigo.DataField = lotacao.Chave;
            edtDescricao.DataField = lotacao.Nome;
            edtSigla.DataField = lotacao.Sigla;
            edtNomeSecret.DataField = lotacao.NomeSecret;
            edtPortaria.DataField = lotacao.Portaria;
            edtNomeCargo.DataField = lotacao.NomeCargo;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            lotacao.Chave.Value = infoBD.getSequencial(lotacao.Chave, null);
        }

        private void frmLotacao_Shown(object sender, EventArgs e)
        {
            lotacao.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
        }
    }
}
