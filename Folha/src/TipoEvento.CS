using System;

using Componentes.SYRELIN.Bases;
using System.Data;

using Folha.classes;

namespace Folha
{
	#region UCTipoEvento
	public class TipoEvento: SYRELINClassBD
    {
		private IntSYRELINField chave = new IntSYRELINField("TIPO_EVENTO");
        private StrSYRELINField nome = new StrSYRELINField("TIPO_EVENTO", "(100)");
        private StrSYRELINField apelido = new StrSYRELINField("TIPO_EVENTO", "(20)");
        private CharSYRELINField tipo = new CharSYRELINField("TIPO_EVENTO");
        private StrSYRELINField formEvt = new StrSYRELINField("TIPO_EVENTO", "(250)");
        private StrSYRELINField formRPM = new StrSYRELINField("RPM_EVENTO", "(250)");
        private IntSYRELINField evtVinc = new IntSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicINSS = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicIPM = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicIRRF = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicDecim = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicFeria = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicRais = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField aplicLicPrem = new CharSYRELINField("TIPO_EVENTO");
        private StrSYRELINField refer = new StrSYRELINField("TIPO_EVENTO", "(10)");
        private CharSYRELINField exbRefer = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField ehDeducao = new CharSYRELINField("TIPO_EVENTO");
        private CharSYRELINField ehMarCons = new CharSYRELINField("TIPO_EVENTO");
        private StrSYRELINField elemEfet = new StrSYRELINField("TIPO_EVENTO", "(10)");
        private StrSYRELINField elemContr = new StrSYRELINField("TIPO_EVENTO", "(10)");
        private StrSYRELINField chaveAnter = new StrSYRELINField("TIPO_EVENTO", "(20)");
        private IntSYRELINField codExtra = new IntSYRELINField("TIPO_EVENTO");
        private IntSYRELINField natEsocial = new IntSYRELINField("TIPO_EVENTO");
        private CharSYRELINField ativo = new CharSYRELINField("TIPO_EVENTO");
        private StrSYRELINField idEnvio = new StrSYRELINField("TIPO_EVENTO", "(15)");
        private StrSYRELINField recESocial = new StrSYRELINField("TIPO_EVENTO", "(30)");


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

            SYRELINField[] campos = { chave, nome, apelido, tipo, formEvt, formRPM, evtVinc, aplicINSS, aplicIPM,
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
            SYRELINClassBD objEvt = this;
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

		public StrSYRELINField Refer
		{
			get { return refer; }
			set { refer = value; }
		}

		public IntSYRELINField Chave
		{
			get{ return chave;}
			set {chave = value;}
		}

        public StrSYRELINField Nome
		{
            get { return nome; }
            set { nome = value; }
		}

        public StrSYRELINField Apelido
        {
            get { return apelido; }
            set { apelido = value; }
        }

		public CharSYRELINField Tipo
		{
			get{ return tipo;}
			set{ tipo = value; }
		}

		public StrSYRELINField FormEvt
		{
			get{ return formEvt;}
			set {formEvt = value;}
		}

		public StrSYRELINField FormRPM
		{
			get{ return formRPM;}
			set {formRPM = value;}
		}

		public IntSYRELINField EvtVinc
		{
			get{ return evtVinc;}
			set {evtVinc = value;}
		}

		public CharSYRELINField AplicINSS
		{
			get{ return aplicINSS;}
			set {aplicINSS = value;}
		}

		public CharSYRELINField AplicIPM
		{
			get{ return aplicIPM;}
			set {aplicIPM = value;}
		}

		public CharSYRELINField AplicIRRF
		{
			get{ return aplicIRRF;}
			set {aplicIRRF = value;}
		}

		public CharSYRELINField AplicDecim
		{
			get{ return aplicDecim;}
			set {aplicDecim = value;}
		}

		public CharSYRELINField AplicFeria
		{
			get{ return aplicFeria;}
			set {aplicFeria = value;}
		}

		public CharSYRELINField AplicRais
		{
			get{ return aplicRais;}
			set {aplicRais = value;}
		}

		public CharSYRELINField AplicLicPrem
		{
			get{ return aplicLicPrem;}
			set {aplicLicPrem = value;}
		}

        public CharSYRELINField ExbRefer
		{
			get{ return exbRefer;}
			set {exbRefer = value;}
		}

		public CharSYRELINField EhDeducao
		{
			get{ return ehDeducao;}
			set {ehDeducao = value;}
		}

		public CharSYRELINField EhMarCons
		{
			get{ return ehMarCons;}
			set {ehMarCons = value;}
		}

		public StrSYRELINField ElemEfet
		{
			get{ return elemEfet;}
			set { elemEfet = value;}
		}

		public StrSYRELINField ElemContr
		{
			get{ return elemContr;}
			set {elemContr = value;}
		}

		public StrSYRELINField ChaveAnter
		{
			get {return chaveAnter;}
			set {chaveAnter = value;}
		}

		public IntSYRELINField CodExtra
		{
			get {return codExtra;}
			set {codExtra = value;}
		}

        public IntSYRELINField NatEsocial
        {
            get { return natEsocial; }
            set { natEsocial = value; }
        }

        public CharSYRELINField Ativo
        {
            get { return ativo; }
            set { ativo = value; }
        }

        public StrSYRELINField IdEnvio
        {
            get { return idEnvio; }
            set { idEnvio = value; }
        }

        public StrSYRELINField RecESocial
        {
            get { return recESocial; }
            set { recESocial = value; }
        }
        #endregion
    }
	#endregion
}
