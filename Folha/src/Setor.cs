/*
 * Maps the SETOR table onto a SYRELINClassBD entity. The constructor creates the ExecBanco
 * connection wrapper and sets the alias ST. It then runs atualCampos, which binds each field
 * object to its column name, label and required or key flags and registers all of them in
 * base.Campos. Consultar hands this entity and an extra filter to Consulta. getSetor runs a select
 * with a caller-supplied condition and loads the first matching row into the entity.
 */
using System;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Folha
{
	public class Setor : SYRELINClassBD
	{
		IntSYRELINField chave = new IntSYRELINField("SETOR");
		StrSYRELINField nome = new StrSYRELINField("SETOR","(40)");
		IntSYRELINField setVinc = new IntSYRELINField("SETOR");
		IntSYRELINField catSfp = new IntSYRELINField("SETOR");
		CharSYRELINField addMarCons = new CharSYRELINField("SETOR");
		StrSYRELINField chavAnter = new StrSYRELINField("SETOR","(20)");
		CharSYRELINField classEsoc = new CharSYRELINField("SETOR");
		StrSYRELINField cnpjSind = new StrSYRELINField("SETOR","(14)");

		public Setor()
		{
			this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			// The alias ST must match the ST alias that getSetor uses in its select statement.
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

			// A field bound above becomes part of the entity only once it is listed in this array,
			// so a new column needs both steps.
			base.Campos = new SYRELINField[]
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
	
		/// <summary>
		/// Returns null when the query yields no rows or the first column of the first row is an
		/// empty string. Otherwise Aux, which starts as this instance, is passed by ref with that
		/// row to Funcao.setValueClassBD and then cast back to Setor.
		/// </summary>
		public Setor getSetor(string where)
		{
			Setor Retorno = null;
		
			SYRELINClassBD Aux = this;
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

		public  IntSYRELINField SetVinc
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

		public IntSYRELINField Chave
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

		public StrSYRELINField Nome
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

		public IntSYRELINField CatSfp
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

		public CharSYRELINField AddMarCons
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

		public StrSYRELINField ChavAnter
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

		public CharSYRELINField ClassEsoc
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

		public StrSYRELINField CnpjSind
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
