/*
 * Maps the SETOR_SECRE link table between sectors (sections) and secretariats, keyed by the pair
 * of both codes. taAcessivel decides whether a section is visible to a secretariat. It reads the
 * section and its links, and when an active section has no links yet, it inserts one link for
 * every secretariat and treats the section as visible.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.Linq;

namespace Folha
{
    /// <summary>
    /// Descrição resumida de Setor Secretaria
    /// </summary>
    public class SetorSecret : SYRELINClassBD
    {
        /// <summary>
        /// Seção da Tabela
        /// </summary>
        private IntSYRELINField setor = new IntSYRELINField("SETOR_SECRE");
        /// <summary>
        /// Secretaria que pode ver o Setor
        /// </summary>
        private IntSYRELINField secret = new IntSYRELINField("SETOR_SECRE");
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public SetorSecret()
        {
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            StrApelid = "SS";
            atualCampos();
        }

        /// <summary>
        /// Atualiza campos com os dados da Setor Secretaria
        /// </summary>
        private void atualCampos()
        {
            setor.NomField = "CODIG_SETOR";
            setor.isChavPrim = true;
            secret.NomField = "CODIG_SECRE";
            secret.isChavPrim = true;
            // Both fields are marked as keys, so a row is identified by the pair (CODIG_SETOR,
            // CODIG_SECRE).
            Campos = new SYRELINField[2];
            Campos[0] = setor;
            Campos[1] = secret;
        }        
        /// <summary>
        /// Seção da Tabela
        /// </summary>
        public IntSYRELINField Setor
        {
            get { return setor; }
            set { setor = value; }
        }
        /// <summary>
        /// Secretaria que pode ver o Setor
        /// </summary>
        public IntSYRELINField Secret
        {
            get { return secret; }
            set { secret = value; }
        }
        /// <summary>
        /// Função que faz a consulta dessa classe
        /// </summary>
        /// <param name="wherAux">Clausula where</param>
        public override void Consultar(string wherAux)
        {
            Consulta con = new Consulta(this);
            // Passes the caller's filter on to the query.
            con.WherAux = wherAux;
            con.getConsulta();
            con = null;
        }

        public static bool taAcessivel(int codSecao, int codSecr)
        {
            // When the AtivCkList flag is off, every section counts as accessible and no query
            // runs.
            if (!frmPrincipal.AtivCkList) return true;
            bool ret = false;
            // The left join yields one row per linked secretariat, or a single row with an empty
            // CODIG_SECRE when the section has no links. When the section does not exist, no rows
            // come back and ret stays false.
            string sql = "select SS.CODIG_SECRE, SC.SITUA_SECAO from SECAO SC left join SETOR_SECRE SS on SC.CODIG_SECAO = SS.CODIG_SETOR where SC.CODIG_SECAO = " + codSecao;

            System.Data.DataSet data = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (data.Tables[0].Rows.Count > 0)
            {
                // Only SITUA_SECAO "1" goes on to the secretariat check. Any other value returns
                // false.
                if (data.Tables[0].Rows[0]["SITUA_SECAO"].ToString().Equals("1"))
                {
                    if (!data.Tables[0].Rows[0]["CODIG_SECRE"].ToString().Equals(""))
                    {//tabela está salva
                        // Filters in memory: if the links are secretariats 2 and 5 and codSecr is
                        // 5, one row matches and ret is true.
                        System.Data.DataRow[] rows = data.Tables[0].Select("CODIG_SECRE=" + codSecr);
                        ret = rows?.Length > 0;
                    }
                    else
                    {//insere como acessível para todas (não foi salvo ainda)
                        // The section is treated as accessible before its links are written.
                        ret = true;
                        data.Dispose();
                        data = null;
                        sql = "select CODIG_SECRE from SECRETARIA";
                        // One instance is reused for every secretariat. setVlrObjChave returning
                        // false leads to an insert, so a pair that already exists is not inserted
                        // again.
                        SetorSecret ss = new SetorSecret();
                        data = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        foreach (System.Data.DataRow linha in data.Tables[0].Rows)
                        {
                            ss.Secret.Value = linha["CODIG_SECRE"].ToString();
                            ss.Setor.Value = codSecao.ToString();
                            if (!ss.setVlrObjChave())
                            {
                                ss.Secret.Value = linha["CODIG_SECRE"].ToString();
                                ss.Setor.Value = codSecao.ToString();
                                ss.inserir();
                            }
                        }
                        ss = null;
                    }
                }
                else
                {
                    ret =  false;
                }
            }
            // Releases whichever DataSet is current: the first one, or the SECRETARIA list loaded
            // in the else branch.
            data.Dispose();
            data = null;
            return ret;
        }
    }
}
