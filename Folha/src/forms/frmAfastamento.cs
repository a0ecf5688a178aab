using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of one bond's leaves (AFAST_MATERNIDADE), opened from the employee screen with the
    /// Afastamento set in Objeto. AttEfFixo tells the caller that a leave was saved or deleted, so
    /// it adjusts the month's payroll. The static helpers give the leave types (TIPOAFASTAM) to
    /// the lookups and the payroll routines.
    /// </summary>
    public partial class frmAfastamento : frmCadastro
    {
        private ServiVincul FServV;

        public frmAfastamento(ServiVincul servV)
        {
            InitializeComponent();
            FServV = servV;
            Objeto = new Afastamento();
            cpoDescr = edtDescTipo;
            ultCpo = edtObs;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        /// <summary>
        /// True after a leave was saved or deleted in this form.
        /// </summary>
        public bool AttEfFixo
        {
            get { return HouvAlter; }
        }

        /// <summary>
        /// All leave types with their linked event, RAIS and suspension flags and situation. While
        /// a payroll runs the rows come from the memory tables (utils.getDsBdOuMemor).
        /// </summary>
        public static TipoAfastam2[] getArrTipAfast()
        {
            DataSet ds = utils.getDsBdOuMemor("", "1", "TIPOAFASTAM", "select CODIG_TIPAF from TIPOAFASTAM order by CODIG_TIPAF",
                new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
            List<TipoAfastam2> lista = new List<TipoAfastam2>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                TipoAfastam2 tp = new TipoAfastam2();
                tp.Chave = Funcoes.StrToInt(dr["CODIG_TIPAF"].ToString());
                tp.setDesObj();
                lista.Add(tp);
            }
            ds.Dispose();
            return lista.ToArray();
        }

        /// <summary>
        /// True when the event is the event of a leave type, or has the same linkage (EVVIN_TIPEV)
        /// as a leave type's event.
        /// </summary>
        public static bool ehEvtAfast(int codEvento, int evtVinc)
        {
            DataSet ds = utils.getDsBdOuMemor("", "1", "TPAFEVTVINC",
                "select TPAF.CODIG_TIPEV, TP.EVVIN_TIPEV from TIPOAFASTAM TPAF join TIPO_EVENTO TP on TPAF.CODIG_TIPEV = TP.CODIG_TIPEV",
                new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
            bool eh = false;
            foreach (DataRow dr in ds.Tables[0].Rows)
                if (Funcoes.StrToIntDef(dr["CODIG_TIPEV"].ToString(), 0) == codEvento ||
                    (evtVinc > 0 && Funcoes.StrToIntDef(dr["EVVIN_TIPEV"].ToString(), 0) == evtVinc))
                {
                    eh = true;
                    break;
                }
            ds.Dispose();
            return eh;
        }

        private void showCadast()
        {
            Afastamento afast = (Afastamento)Objeto;
            utils.setObjSrcRPMControl(afast, this);
            edtInicio.DataField = afast.Inicio;
            edtFim.DataField = afast.Fim;
            edtCodTipo.DataField = afast.Tipo;
            edtInicAtest.DataField = afast.InicAtest;
            edtRemBase.DataField = afast.RemBase;
            chBxMesmAfast60.DataField = afast.MesmAfast60;
            edtTipAcid.DataField = afast.TipAcidTrans;
            edtCnpjCessao.DataField = afast.CnpjSessao;
            edtOnusCessao.DataField = afast.OnusSessao;
            edtObs.DataField = afast.Observacao;
            afast.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);

            btnTipo.ObjConsSimples = new TipoAfastam2();
            btnTipo.Objetos = getArrTipAfast();
            btnTipo.IndxCpoCodRet = 0;
            btnTipo.IndxCpoDescRet = 1;
            btnTipo.CpoCodigo = edtCodTipo;
            btnTipo.CpoDescricao = edtDescTipo;

            lblServ.Text = "";
            if (FServV != null)
            {
                Servidor serv = new Servidor();
                serv = serv.getServidor(FServV.CodVincul.Value.ToString());
                lblServ.Text = FServV.CodVincul.Value.ToString() + " - " + (serv == null ? "" : serv.Nome.Value.ToString());
            }
        }

        private void aoCarrObjeto()
        {
            edtDescTipo.Text = "";
            Afastamento afast = (Afastamento)Objeto;
            if (!afast.Tipo.Value.ToString().Equals(""))
            {
                TipoAfastam2 tp = new TipoAfastam2();
                tp.Chave = Funcoes.StrToInt(afast.Tipo.Value.ToString());
                tp.setDesObj();
                edtDescTipo.Text = tp.Nome;
            }
        }

        private void clicNovo(object sender, EventArgs e)
        {
            Afastamento afast = (Afastamento)Objeto;
            if (FServV != null)
                afast.CodVincul.Value = FServV.CodVincul.Value.ToString();
            afast.Data.Value = DateTime.Now.ToString("dd/MM/yyyy");
            chBxMesmAfast60.Checked = false;
            edtDescTipo.Text = "";
            edtInicio.Focus();
        }

        private void antClicSalv(ref bool cancel)
        {
            ActiveControl = null;
            Afastamento afast = (Afastamento)Objeto;
            if (!Funcao.valData(edtInicio.Text))
            {
                Funcao.msgErroSimpl("Data inicial inválida!");
                edtInicio.Focus();
                cancel = true;
            }
            else if (!Funcao.soNumero(edtFim.Text).Equals("") && !Funcao.valData(edtFim.Text))
            {
                Funcao.msgErroSimpl("Data final inválida!");
                edtFim.Focus();
                cancel = true;
            }
            else if (!Funcao.soNumero(edtFim.Text).Equals("") && Funcoes.StrToDate(edtFim.Text) < Funcoes.StrToDate(edtInicio.Text))
            {
                Funcao.msgErroSimpl("A data final não pode ser menor que a data inicial!");
                edtFim.Focus();
                cancel = true;
            }
            else if (Funcoes.StrToIntDef(edtCodTipo.Text, 0) <= 0)
            {
                Funcao.msgErroSimpl("Informe o tipo do afastamento!");
                edtCodTipo.Focus();
                cancel = true;
            }
            else if (FServV != null && afast.CodVincul.Value.ToString().Equals(""))
                afast.CodVincul.Value = FServV.CodVincul.Value.ToString();
        }
    }
}
