using System;
using System.Data;
using System.Collections.Generic;

using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha
{
	#region UCObjNivel
	public class Nivel: SYRELINClassBD
	{
        private IList<NivelSalario> nivSalar;

        private IntSYRELINField chave = new IntSYRELINField("NIVEL");
        private StrSYRELINField nome = new StrSYRELINField("NIVEL", "(20)");
        private DoubSYRELINField valor = new DoubSYRELINField("NIVEL");
        private IntSYRELINField tabProgr = new IntSYRELINField("NIVEL");

        public Nivel()
		{
			ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

			atualCampos();

            nivSalar = new List<NivelSalario>();
		}

		private void atualCampos()
		{
            chave.NomField = "CODIG_NIVEL";
            chave.isChavPrim = true;

            nome.NomField = "DESCR_NIVEL";

            valor.NomField = "VALOR_NIVEL";

            tabProgr.NomField = "TABEL_PROGR";

            SYRELINField[] campos = { chave, nome, valor, tabProgr};
            this.Campos = campos;
		}

        #region sobreposições
        public override bool setVlrObjChave()
        {
            SYRELINClassBD objNivel = this;

            int codNiv;
            int.TryParse(chave.Value.ToString(), out codNiv);
            objNivel = getNivel(codNiv);

            return objNivel != null;
        }

        #endregion

        public Nivel getNivel(int ChavNivel)
        {
            bool achou = false;
            SYRELINClassBD Objnivel = this;

            string wherAux = "CODIG_NIVEL = '" + ChavNivel.ToString() + "'";
            string sql = "select " +
                    "N.*, NS.INICI_SALAR, NS.VALOR_SALAR " +
                    "from " +
                    "NIVEL N " +
                    "join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL " +
                    "where " +
                    "N." + wherAux +
                    " order by NS.INICI_SALAR";

            DataSet auxData = infoBD.frmPrin.getDSMemor2("NIVEL", wherAux);
            if (auxData == null)
                auxData = ExecBco.ObjConexao.getDataSet(sql, ref ExecBco.Conn);

            nivSalar.Clear();
            NivelSalario objNivSala;
            //setando os campos da classe NivelSal
            foreach (DataRow lcDataRow in auxData.Tables[0].Rows)
            {
                Funcao.setValueClassBD(ref Objnivel, lcDataRow);

                objNivSala = new NivelSalario();
                objNivSala.ChavNivel.Value = lcDataRow["CODIG_NIVEL"].ToString();
                objNivSala.Inicio.Value = lcDataRow["INICI_SALAR"].ToString();
                objNivSala.Valor.Value = lcDataRow["VALOR_SALAR"].ToString();
                nivSalar.Add(objNivSala);
                objNivSala = null;

                if (!achou) achou = true;
            }

            auxData.Dispose();
            auxData = null;

            if (achou)
                return (Nivel)Objnivel;
            else
                return null;
        }

        //retorna a Base do Nivel de um cargo dependendo da data base desta folha
        public double getVlrNivel(int codNivel, DateTime DtBase, bool media)
        {
            double vlrBase = 0;

            //gerando datas para comparacao
            DateTime dtIni = DtBase;
            DateTime dtFim = dtIni.AddMonths(1).AddDays(-1);
            int nrDias = 31;
            DateTime dtVig;

            double valor = 0;

            this.chave.Value = codNivel.ToString();

            if (!(nivSalar.Count > 0)) setVlrObjChave();

            foreach (NivelSalario nivSal in nivSalar)
            {
                dtVig = Funcoes.StrToDate(nivSal.Inicio.Value.ToString());

                if (valor == 0 && dtVig > dtIni)
                    double.TryParse(nivSal.Valor.Value.ToString(), out valor);

                if (dtVig > dtIni && dtVig <= dtFim)
                {
                    nrDias -= dtVig.Day;
                    vlrBase += (dtVig.Day - 1) * (valor / 30);
                }

                if (dtVig <= dtFim)
                    double.TryParse(nivSal.Valor.Value.ToString(), out valor);
                else
                    break;
            }

            if (nrDias < 31)
                vlrBase += nrDias * (valor / 30);
            else
                vlrBase = valor;

            return vlrBase;
        }

        #region para Cargo -> Quadro Funcional
        //retorna o codigo do primeiro nivel encontrado de um determinado valor
        private int getCodByVlr(double valor)
        {
            int retorno = 0;

            string comand = "select N.CODIG_NIVEL from NIVEL N join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL where NS.VALOR_SALAR = '" + base.ExecBco.getFormNumSQL(valor.ToString()) + "' order by N.CODIG_NIVEL";
            DataSet auxData = infoBD.ObjConexao.getDataSet(comand, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!(auxData.Tables[0].Rows[0]["CODIG_NIVEL"].ToString()).Equals(""))
                    retorno = Funcoes.StrToInt(auxData.Tables[0].Rows[0]["CODIG_NIVEL"].ToString());
            auxData.Dispose();
            auxData = null;
            return retorno;
        }

        public void setVlrNivel(int codCargo, double vlrNivel, DateTime dtBase, ref int codNivelRet, bool forcAddNovReg)
        {
            codNivelRet = 0;
            string comand = "select N.CODIG_NIVEL, NS.VALOR_SALAR from NIVEL N join CARGO_NIVEL CN on N.CODIG_NIVEL = CN.CODIG_NIVEL join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL where CN.CODIG_CARGO = " + codCargo.ToString() + " and NS.VALOR_SALAR = '" + base.ExecBco.getFormNumSQL(vlrNivel.ToString()) + "'";
            double vlrMinimo = 0;

            DataSet auxData = infoBD.ObjConexao.getDataSet(comand, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!(auxData.Tables[0].Rows[0]["VALOR_SALAR"].ToString()).Equals(""))
                {
                    vlrMinimo = Funcoes.StrToCurr(auxData.Tables[0].Rows[0]["VALOR_SALAR"].ToString());
                    codNivelRet = Funcoes.StrToInt( auxData.Tables[0].Rows[0]["CODIG_NIVEL"].ToString());
                }
            auxData.Dispose();
            auxData = null;

            if (vlrMinimo == 0 & forcAddNovReg)
            {
                codNivelRet = getCodByVlr(vlrNivel);
                if(!(codNivelRet>0))
                {
                    Nivel objNivel = new Nivel();
                    codNivelRet = infoBD.getSequencial(objNivel.Chave, null);
                    objNivel.Chave.Value = codNivelRet.ToString();
                    objNivel.Nome.Value = "NIV : " + codNivelRet.ToString();

                    if (objNivel.inserir())
                    {
                        NivelSalario objNivSalar = new NivelSalario();
                        objNivSalar.ChavNivel.Value = codNivelRet.ToString();
                        objNivSalar.Valor.Value = vlrNivel.ToString();
                        objNivSalar.Inicio.Value = dtBase.ToString("dd/MM/yyyy");
                        objNivSalar.inserir();
                        objNivSalar = null;
                    }
                    objNivel = null;
                }

                CargoNivel objCargoNiv = new CargoNivel();
                objCargoNiv.ChavCargo.Value = codCargo.ToString();
                objCargoNiv.ChavNivel.Value = codNivelRet.ToString();
                if(!objCargoNiv.setVlrObjChave())
                {
                    objCargoNiv = new CargoNivel();
                    objCargoNiv.ChavCargo.Value = codCargo.ToString();
                    objCargoNiv.ChavNivel.Value = codNivelRet.ToString();
                    objCargoNiv.inserir();
                }
                objCargoNiv = null;
            }
        }

        public static int getQtNivel(int codCargo)
        {
            int retorno = 0;

            string comand = "select count(N.CODIG_NIVEL) as QTDE from NIVEL N join CARGO_NIVEL CN on N.CODIG_NIVEL = CN.CODIG_NIVEL where CN.CODIG_CARGO = " + codCargo.ToString();
            DataSet auxData = infoBD.ObjConexao.getDataSet(comand, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!(auxData.Tables[0].Rows[0]["QTDE"].ToString()).Equals(""))
                        retorno = Funcoes.StrToInt( auxData.Tables[0].Rows[0]["QTDE"].ToString());
            auxData.Dispose();
            auxData = null;
            return retorno;
        }

        public static int getCodMenNiv(int codCargo)
        {
            int codMen = 0;
            string comand = "select N.CODIG_NIVEL, NS.VALOR_SALAR from NIVEL N join CARGO_NIVEL CN on N.CODIG_NIVEL = CN.CODIG_NIVEL join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL where CN.CODIG_CARGO = " + codCargo.ToString() + " order by NS.VALOR_SALAR";

            DataSet auxData = infoBD.ObjConexao.getDataSet(comand, ref infoBD.Conn);
            if (auxData.Tables[0].Rows.Count > 0)
                if (!(auxData.Tables[0].Rows[0]["CODIG_NIVEL"].ToString()).Equals(""))
                    codMen = Funcoes.StrToInt(auxData.Tables[0].Rows[0]["CODIG_NIVEL"].ToString());
            auxData.Dispose();
            auxData = null;

            return codMen;
        }
        #endregion

        public override void Consultar(string wherAux)
        {
            Consulta consulta = new Consulta(this);
            consulta.getConsulta();

            consulta = null;
        }

        #region Propriedades
        public DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public IntSYRELINField TabProgr
        {
            get { return tabProgr; }
            set { tabProgr = value; }
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public IList<NivelSalario> NivSalar
        {
            get { return nivSalar; }
            set { nivSalar = value; }
        }
        #endregion
        
    }
	#endregion
}
