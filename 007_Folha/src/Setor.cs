using System;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Folha
{
	public class Setor : RPMClassBD
	{
		IntRPMField chave = new IntRPMField("SETOR");
		StrRPMField nome = new StrRPMField("SETOR","(40)");
		IntRPMField setVinc = new IntRPMField("SETOR");
		IntRPMField catSfp = new IntRPMField("SETOR");
		CharRPMField addMarCons = new CharRPMField("SETOR");
		StrRPMField chavAnter = new StrRPMField("SETOR","(20)");
		CharRPMField classEsoc = new CharRPMField("SETOR");
		StrRPMField cnpjSind = new StrRPMField("SETOR","(14)");

		public Setor()
		{
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			this.StrApelid = "ST";
			this.atualCampos();
		}

		private void atualCampos ()
		{
			chave.NomField = "CODIG_SETOR";
			chave.isChavPrim = true;
			chave.ApelidField = "Código da Sit. Funcional";
			nome.NomField = "DESCR_SETOR";
			this.nome.Requerido = true;
			nome.ApelidField = "Descrição da Sit. Funcional";
			setVinc.NomField = "CODIG_RPMST";
			setVinc.Requerido = true;
			setVinc.ApelidField = "Código interno Nortec";
			catSfp.NomField = "CATEG_SEFIP";
			addMarCons.NomField = "MARGE_SETOR";
			chavAnter.NomField = "CHAVE_ANTER";
			classEsoc.NomField = "CLASS_ESOCI";
			cnpjSind.NomField = "CNPJ_SINDI";

			base.Campos = new RPMField[]
			{
				this.chave, 
				this.nome,
				this.setVinc,
				this.catSfp,
				this.addMarCons,
				this.chavAnter,
				this.classEsoc,
				this.cnpjSind
			};
		}

		public override void Consultar(string wherAux)
		{
			Consulta cons = new Consulta(this);
			cons.WherAux = wherAux;
			cons.getConsulta();
		}
	
		public Setor getSetor(string where)
		{
			Setor Retorno = null;
		
			RPMClassBD Aux = this;
			string sql = "select ST.* from SETOR ST where " + where;
			DataSet ds = base.ExecBco.ObjConexao.getDataSet(sql, ref base.ExecBco.Conn);
		
			if (ds.Tables[0].Rows.Count > 0)
			{
				if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref Aux, ds.Tables[0].Rows[0]);
					Retorno = (Setor) Aux;
				}

			}
			ds.Dispose();
			ds = null;
		
			return Retorno;
		}

		public  IntRPMField SetVinc
		{
			get
			{
				return this.setVinc;
			}

			set
			{
				this.setVinc = value;
			}
		}

		public IntRPMField Chave
		{
			get
			{
				return this.chave;
			}
			set
			{
				this.chave = value;
			}
		}

		public StrRPMField Nome
		{
			get
			{
				return this.nome;
			}
			set
			{
				this.nome = value;
			}
		}

		public IntRPMField CatSfp
		{
			get
			{
				return catSfp;
			}

			set
			{
				catSfp = value;
			}
		}

		public CharRPMField AddMarCons
		{
			get
			{
				return addMarCons;
			}
			set
			{
				addMarCons = value;
			}
		}

		public StrRPMField ChavAnter
		{
			get
			{
				return chavAnter;
			}
			set
			{
				chavAnter = value;
			}
		}

		public CharRPMField ClassEsoc
		{
			get
			{
				return classEsoc;
			}
			set
			{
				classEsoc = value;
			}
		}

		public StrRPMField CnpjSind
		{
			get
			{
				return cnpjSind;
			}
			set
			{
				cnpjSind = value;
			}
		}
	}
}
