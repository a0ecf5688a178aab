using System;

using Componentes.SYRELIN.Bases;
using System.Data;

using Folha.classes;

namespace Folha
{
	#region UCTipoEvento
	public class TipoEvento: RPMClassBD
    {
		private IntRPMField chave = new IntRPMField("TIPO_EVENTO");
        private StrRPMField nome = new StrRPMField("TIPO_EVENTO", "(100)");
        private StrRPMField apelido = new StrRPMField("TIPO_EVENTO", "(20)");
        private CharRPMField tipo = new CharRPMField("TIPO_EVENTO");
        private StrRPMField formEvt = new StrRPMField("TIPO_EVENTO", "(250)");
        private StrRPMField formRPM = new StrRPMField("RPM_EVENTO", "(250)");
        private IntRPMField evtVinc = new IntRPMField("TIPO_EVENTO");
        private CharRPMField aplicINSS = new CharRPMField("TIPO_EVENTO");
        private CharRPMField aplicIPM = new CharRPMField("TIPO_EVENTO");
        private CharRPMField aplicIRRF = new CharRPMField("TIPO_EVENTO");
        private CharRPMField aplicDecim = new CharRPMField("TIPO_EVENTO");
        private CharRPMField aplicFeria = new CharRPMField("TIPO_EVENTO");
        private CharRPMField aplicRais = new CharRPMField("TIPO_EVENTO");
        private CharRPMField aplicLicPrem = new CharRPMField("TIPO_EVENTO");
        private StrRPMField refer = new StrRPMField("TIPO_EVENTO", "(10)");
        private CharRPMField exbRefer = new CharRPMField("TIPO_EVENTO");
        private CharRPMField ehDeducao = new CharRPMField("TIPO_EVENTO");
        private CharRPMField ehMarCons = new CharRPMField("TIPO_EVENTO");
        private StrRPMField elemEfet = new StrRPMField("TIPO_EVENTO", "(10)");
        private StrRPMField elemContr = new StrRPMField("TIPO_EVENTO", "(10)");
        private StrRPMField chaveAnter = new StrRPMField("TIPO_EVENTO", "(20)");
        private IntRPMField codExtra = new IntRPMField("TIPO_EVENTO");
        private IntRPMField natEsocial = new IntRPMField("TIPO_EVENTO");
        private CharRPMField ativo = new CharRPMField("TIPO_EVENTO");
        private StrRPMField idEnvio = new StrRPMField("TIPO_EVENTO", "(15)");
        private StrRPMField recESocial = new StrRPMField("TIPO_EVENTO", "(30)");


        public TipoEvento()
		{
			if (infoBD.ObjConexao != null)
			{
				ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

                SqlPadrao = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV";
                this.StrApelid = "TP";
                this.StrTitul = "Tipos de eventos";
			}
			atualCampos();
		}

		private void atualCampos()
		{
            chave.NomField = "CODIG_TIPEV";
            chave.isChavPrim = true;
            chave.ApelidField = "Código do Evento";

            nome.NomField = "DESCR_TIPEV";
            nome.ApelidField = "Descrição do Evento";

            apelido.NomField = "APELI_TIPEV";
            apelido.ApelidField = "Descrição resumida";

            tipo.NomField = "TIPO_TIPEV";
            tipo.ApelidField = "Tipo de Evento";

            formEvt.NomField = "FORMU_TIPEV";
            formEvt.ApelidField = "Fórmula Principal";

            formRPM.NomField = "FORMU_RPMEV";
            formRPM.ApelidField = "Form Evto Vinculado";

            evtVinc.NomField = "EVVIN_TIPEV";
            evtVinc.ApelidField = "Evento vinculado";

            aplicINSS.NomField = "APLIC_PREVI";
            aplicINSS.ApelidField = "Aplicar INSS?";

            aplicIPM.NomField = "APLIC_IPMA";
            aplicIPM.ApelidField = "Aplicar Prev.Municipal?";

            aplicIRRF.NomField = "APLIC_IRRF";
            aplicIRRF.ApelidField = "Aplicar IRRF?";

            aplicDecim.NomField = "CALCU_DECIM";
            aplicDecim.ApelidField = "Base do décimo?";

            aplicFeria.NomField = "CALCU_FERIA";
            aplicFeria.ApelidField = "Base de férias?";

            aplicRais.NomField = "CALCU_RAIS";
            aplicRais.ApelidField = "Base p/ Rais?";

            aplicLicPrem.NomField = "CALCU_LICPR";
            aplicLicPrem.ApelidField = "Base p/ Lic Premio?";

            refer.NomField = "REFER_TIPEV";
            refer.ApelidField = "ref complementar";

            exbRefer.NomField = "EXIBE_REFER";
            exbRefer.ApelidField = "Exibir referência?";

            ehDeducao.NomField = "DEDUC_CONTA";

            ehMarCons.NomField = "MARGE_EVENT";
            ehMarCons.ApelidField = "Margem p/ consignado?";

            elemEfet.NomField = "ELEME_EFETI";

            elemContr.NomField = "ELEME_CONTR";

            chaveAnter.NomField = "CHAVE_ANTER";

            codExtra.NomField = "EXTRA_TIPEV";

            natEsocial.NomField = "NATUR_ESOCI";

            ativo.NomField = "ATIVO_TIPEV";

            idEnvio.NomField = "IDENT_ENVIO";

            recESocial.NomField = "RECIB_ESOCI";

            RPMField[] campos = { chave, nome, apelido, tipo, formEvt, formRPM, evtVinc, aplicINSS, aplicIPM,
                                    aplicIRRF, aplicDecim, aplicFeria, aplicRais, aplicLicPrem, refer, exbRefer,
                                    ehDeducao, ehMarCons, elemEfet, elemContr, chaveAnter, codExtra, natEsocial, ativo, idEnvio, recESocial };
            this.Campos = campos;
		}

        public override void Consultar(string wherAux)
        {
            Consulta consulta = new Consulta(this);
            consulta.WherAux = wherAux;
            consulta.getConsulta();

            consulta = null;
        }

        private static string escSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// retorna codigo do evento que está vinculado ao codigo do evento informado
        /// </summary>
        public static int getEvByEvVinc(int codEvtVinc)
        {
            int ret = 0;
            string sql = "select CODIG_TIPEV from TIPO_EVENTO where EVVIN_TIPEV = '" + codEvtVinc.ToString() + "' order by CODIG_TIPEV";
            DataSet auxData = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!auxData.Tables[0].Rows[0][0].ToString().Equals(""))
                    int.TryParse(auxData.Tables[0].Rows[0][0].ToString(), out ret);
            auxData.Dispose();
            auxData = null;
            return ret;
        }

        /// <summary>
        /// retorna codigo do evento que tem a descrrição informada
        /// </summary>
        public static int getEvByDescr(string descEvto)
        {
            int ret = 0;
            string sql = "select CODIG_TIPEV from TIPO_EVENTO where DESCR_TIPEV = '" + escSql(descEvto) + "'";
            DataSet auxData = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!auxData.Tables[0].Rows[0][0].ToString().Equals(""))
                    int.TryParse(auxData.Tables[0].Rows[0][0].ToString(), out ret);
            auxData.Dispose();
            auxData = null;

            return ret;
        }

        /// <summary>
        /// retorna codigo do evento que tem a descrrição informada
        /// </summary>
        public static int getEvByDescr_Tp(string descEvto, string tipo)
        {
            int ret = 0;
            string sql = "select CODIG_TIPEV from TIPO_EVENTO where DESCR_TIPEV = '" + escSql(descEvto) + "' and TIPO_TIPEV = '" + escSql(tipo) + "'";
            DataSet auxData = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!auxData.Tables[0].Rows[0][0].ToString().Equals(""))
                    int.TryParse(auxData.Tables[0].Rows[0][0].ToString(), out ret);
            auxData.Dispose();
            auxData = null;

            return ret;
        }

        /// <summary>
        /// retorna codigo do evento que tem a chave anterior informada
        /// </summary>
        public static int getEvByChavAnt(string chavAnt)
        {
            int ret = 0;
            string sql = "select CODIG_TIPEV from TIPO_EVENTO where CHAVE_ANTER = '" + escSql(chavAnt) + "' order by CODIG_TIPEV";
            DataSet auxData = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!auxData.Tables[0].Rows[0][0].ToString().Equals(""))
                    int.TryParse(auxData.Tables[0].Rows[0][0].ToString(), out ret);
            auxData.Dispose();
            auxData = null;
            return ret;
        }

		#region sobreposições
		public override bool setVlrObjChave()
		{
            RPMClassBD objEvt = this;
            string wherAux = "CODIG_TIPEV = '" + this.Chave.Value + "'";
            DataSet auxData = infoBD.frmPrin.getDSMemor2("TIPO_EVENTO", wherAux);
            if (auxData == null)
            {
                string sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where " + wherAux;
                auxData = ExecBco.ObjConexao.getDataSet(sql, ref ExecBco.Conn);
            }

            if (auxData.Tables[0].Rows.Count > 0)
            {
                Funcao.setValueClassBD(ref objEvt, auxData.Tables[0].Rows[0]);
            }
            else
            {
                objEvt = null;
            }
            auxData.Dispose();

            return objEvt != null;
		}

        #endregion

		#region Propriedades

		public StrRPMField Refer
		{
			get { return refer; }
			set { refer = value; }
		}

		public IntRPMField Chave
		{
			get{ return chave;}
			set {chave = value;}
		}

        public StrRPMField Nome
		{
            get { return nome; }
            set { nome = value; }
		}

        public StrRPMField Apelido
        {
            get { return apelido; }
            set { apelido = value; }
        }

		public CharRPMField Tipo
		{
			get{ return tipo;}
			set{ tipo = value; }
		}

		public StrRPMField FormEvt
		{
			get{ return formEvt;}
			set {formEvt = value;}
		}

		public StrRPMField FormRPM
		{
			get{ return formRPM;}
			set {formRPM = value;}
		}

		public IntRPMField EvtVinc
		{
			get{ return evtVinc;}
			set {evtVinc = value;}
		}

		public CharRPMField AplicINSS
		{
			get{ return aplicINSS;}
			set {aplicINSS = value;}
		}

		public CharRPMField AplicIPM
		{
			get{ return aplicIPM;}
			set {aplicIPM = value;}
		}

		public CharRPMField AplicIRRF
		{
			get{ return aplicIRRF;}
			set {aplicIRRF = value;}
		}

		public CharRPMField AplicDecim
		{
			get{ return aplicDecim;}
			set {aplicDecim = value;}
		}

		public CharRPMField AplicFeria
		{
			get{ return aplicFeria;}
			set {aplicFeria = value;}
		}

		public CharRPMField AplicRais
		{
			get{ return aplicRais;}
			set {aplicRais = value;}
		}

		public CharRPMField AplicLicPrem
		{
			get{ return aplicLicPrem;}
			set {aplicLicPrem = value;}
		}

        public CharRPMField ExbRefer
		{
			get{ return exbRefer;}
			set {exbRefer = value;}
		}

		public CharRPMField EhDeducao
		{
			get{ return ehDeducao;}
			set {ehDeducao = value;}
		}

		public CharRPMField EhMarCons
		{
			get{ return ehMarCons;}
			set {ehMarCons = value;}
		}

		public StrRPMField ElemEfet
		{
			get{ return elemEfet;}
			set { elemEfet = value;}
		}

		public StrRPMField ElemContr
		{
			get{ return elemContr;}
			set {elemContr = value;}
		}

		public StrRPMField ChaveAnter
		{
			get {return chaveAnter;}
			set {chaveAnter = value;}
		}

		public IntRPMField CodExtra
		{
			get {return codExtra;}
			set {codExtra = value;}
		}

        public IntRPMField NatEsocial
        {
            get { return natEsocial; }
            set { natEsocial = value; }
        }

        public CharRPMField Ativo
        {
            get { return ativo; }
            set { ativo = value; }
        }

        public StrRPMField IdEnvio
        {
            get { return idEnvio; }
            set { idEnvio = value; }
        }

        public StrRPMField RecESocial
        {
            get { return recESocial; }
            set { recESocial = value; }
        }
        #endregion
    }
	#endregion
}
