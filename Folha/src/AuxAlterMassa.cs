/*
 * Builds the field list for bulk editing of employee data by joining fields declared here, each
 * with a screen caption, to the remaining columns of the Servidor and ServiVincul classes. The
 * constructor runs atualCampos, which names and captions every own field and puts them in a fixed
 * order. It then calls addDemaisCpos once per class to append the columns not yet covered, leaving
 * out a given set of fields, and stores the merged result in Campos. Consultar then hands the
 * instance, with its merged list, to the Consulta helper.
 */
using System;
using System.Collections.Generic;
using Componentes.SYRELIN.Bases;
using System.Collections;

namespace Folha
{
    /// <summary>
    /// Field catalogue for bulk editing of employee data, spanning the SERVIDOR, SERVI_VINCU and
    /// SERVI_VINCU_EX tables; it has no ExecBanco of its own.
    /// </summary>
    public class AuxAlterMassa:SYRELINClassBD
    {

        #region "Campos"

        #region "Servidor"

        /// <summary>
        /// Declared in the Servidor region but bound to SERVI_VINCU, as fimContr below is; the
        /// table name given here, not the region, decides the table.
        /// </summary>
        StrSYRELINField codVincul = new StrSYRELINField("SERVI_VINCU", "(15)");
        StrSYRELINField apelido = new StrSYRELINField("SERVIDOR", "(40)");
        StrSYRELINField pasep = new StrSYRELINField("SERVIDOR", "(11)");
        DateTimeSYRELINField fimContr = new DateTimeSYRELINField("SERVI_VINCU");
        StrSYRELINField banco = new StrSYRELINField("SERVIDOR", "(3)");
        StrSYRELINField agencia = new StrSYRELINField("SERVIDOR", "(6)");
        StrSYRELINField conta = new StrSYRELINField("SERVIDOR", "(13)");
        CharSYRELINField tipConta = new CharSYRELINField("SERVIDOR");
        CharSYRELINField instrucao = new CharSYRELINField("SERVIDOR");
        IntSYRELINField vincRais = new IntSYRELINField("SERVIDOR");
        IntSYRELINField chavMunNasc = new IntSYRELINField("SERVIDOR");
        IntSYRELINField chavMunEnder = new IntSYRELINField("SERVIDOR");
        #endregion

        #region"ServiVincul"

        /// <summary>
        /// These SERVI_VINCU fields take part in the name matching in addDemaisCpos, so any
        /// ServiVincul column with the same NomField is not appended a second time.
        /// </summary>
        CharSYRELINField situacao = new CharSYRELINField("SERVI_VINCU");
        CharSYRELINField horista = new CharSYRELINField("SERVI_VINCU");
        DoubSYRELINField horaMes = new DoubSYRELINField("SERVI_VINCU");
        DateTimeSYRELINField admissao = new DateTimeSYRELINField("SERVI_VINCU");
        DateTimeSYRELINField demissao = new DateTimeSYRELINField("SERVI_VINCU");

        DateTimeSYRELINField posse = new DateTimeSYRELINField("SERVI_VINCU");
        DateTimeSYRELINField perAquis = new DateTimeSYRELINField("SERVI_VINCU");
        DateTimeSYRELINField dtTrien = new DateTimeSYRELINField("SERVI_VINCU");

        IntSYRELINField cargo = new IntSYRELINField("SERVI_VINCU");
        IntSYRELINField funcao = new IntSYRELINField("SERVI_VINCU");
        IntSYRELINField secretaria = new IntSYRELINField("SERVI_VINCU");
        IntSYRELINField secao = new IntSYRELINField("SERVI_VINCU");
        IntSYRELINField setor = new IntSYRELINField("SERVI_VINCU");
        IntSYRELINField nivel = new IntSYRELINField("SERVI_VINCU");
        
        CharSYRELINField tipPrevid = new CharSYRELINField("SERVI_VINCU");
        CharSYRELINField salFamAut = new CharSYRELINField("SERVI_VINCU");
        CharSYRELINField trienAut = new CharSYRELINField("SERVI_VINCU");
        CharSYRELINField quinqAut = new CharSYRELINField("SERVI_VINCU");
        DoubSYRELINField salBasPadr = new DoubSYRELINField("SERVI_VINCU");
        StrSYRELINField setLivre = new StrSYRELINField("SERVI_VINCU", "(50)");
        #endregion

        #region "ServiVinculEx"
        /// <summary>
        /// No class is merged for SERVI_VINCU_EX, so the fields listed below are the only columns
        /// of that table in the final list.
        /// </summary>
        DoubSYRELINField horaConcur = new DoubSYRELINField("SERVI_VINCU_EX");
        DoubSYRELINField margLiq = new DoubSYRELINField("SERVI_VINCU_EX");
        IntSYRELINField segSiope = new IntSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope1 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope2 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope3 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope4 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope5 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope6 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField qualSiope7 = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField tipoCatSiope = new CharSYRELINField("SERVI_VINCU_EX");
        IntSYRELINField catProfSiope = new IntSYRELINField("SERVI_VINCU_EX");
        StrSYRELINField tipBenef = new StrSYRELINField("SERVI_VINCU_EX", "(4)");
        StrSYRELINField cnpjAposent = new StrSYRELINField("SERVI_VINCU_EX", "(15)");
        DateTimeSYRELINField dtInativ = new DateTimeSYRELINField("SERVI_VINCU_EX");
        StrSYRELINField cnpjCedente = new StrSYRELINField("SERVI_VINCU_EX", "(15)");
        CharSYRELINField estagObrig = new CharSYRELINField("SERVI_VINCU_EX");
        CharSYRELINField estagNivel = new CharSYRELINField("SERVI_VINCU_EX");
        StrSYRELINField estagAtuac = new StrSYRELINField("SERVI_VINCU_EX", "(60)");
        StrSYRELINField estagSegur = new StrSYRELINField("SERVI_VINCU_EX", "(30)");
        StrSYRELINField estagSuperv = new StrSYRELINField("SERVI_VINCU_EX", "(11)");
        StrSYRELINField estagLocTrab = new StrSYRELINField("SERVI_VINCU_EX", "(50)");
        #endregion
        #endregion



        /// <summary>
        /// Nothing else is set up here, so the field list is complete as soon as construction
        /// returns, before Consultar can be called.
        /// </summary>
        public AuxAlterMassa()
        {
            atualCampos();
        }

        /// <summary>
        /// Appends each field of the given class whose column name is not already in cpos or in
        /// cposDeFora. Matching is by NomField only, so a field from another class with the same
        /// column name is treated as already present. Fields are appended in the order of
        /// classe.Campos.
        /// </summary>
        private void addDemaisCpos(ref ArrayList lisCampos, SYRELINField[] cpos,SYRELINClassBD classe,SYRELINField[] cposDeFora)
        {
            bool jaExiste=false;

            // jaExiste is reset for every candidate field, so a match found for one field does not
            // carry over to the next.
            foreach (SYRELINField j in classe.Campos)
            {
                jaExiste = false;
                // The check runs against cpos, the fixed array of own fields, not against
                // lisCampos, so fields appended by an earlier call are not seen when a later class
                // is merged.
                foreach (SYRELINField cp in cpos)
                    if (cp.NomField.Equals(j.NomField))
                    {
                        jaExiste=true;
                        break;
                    }
                // Exclusions are also matched by column name, so a field in cposDeFora only needs
                // the same NomField as a field in classe.Campos, not the same object.
                foreach (SYRELINField cp in cposDeFora)
                    if (cp.NomField.Equals(j.NomField))
                    {
                        jaExiste=true;
                        break;
                    }

                // Example: a Servidor column that matches the NomField of tServidor.Cpf is
                // skipped, while a column found in neither array is added at the end of lisCampos.
                if (!jaExiste)
                    lisCampos.Add(j);
            }
        }

        /// <summary>
        /// Every NomField must be set before the addDemaisCpos calls at the end, because the merge
        /// compares these names; an own field left unnamed at that point would not match its
        /// counterpart, and both would end up in the list.
        /// </summary>
        private void atualCampos()
        {
            #region "Servidor"
            apelido.NomField = "APELI_SERVI";
            // NomField holds the database column, and ApelidField holds the caption shown for it
            // in the bulk-edit list.
            apelido.ApelidField = "Nome Cracha";
            pasep.NomField = "PASEP_SERVI";
            pasep.ApelidField = "Pasep";
            
            banco.NomField = "BANCO_SERVI";
            banco.ApelidField = "Banco";
            agencia.NomField = "AGENC_SERVI";
            agencia.ApelidField = "Agência";
            conta.NomField = "CONTA_SERVI";
            conta.ApelidField = "Conta";
            tipConta.NomField = "TPCTA_SERVI";
            tipConta.ApelidField = "Tipo de Conta";
            instrucao.NomField = "GRINS_SERVI";
            instrucao.ApelidField = "Grau de Instrução";
            vincRais.NomField = "VINCU_SERVI";
            vincRais.ApelidField = "Vínculo RAIS";
            chavMunNasc.NomField = "MUNIC_NATUR";
            chavMunNasc.ApelidField = "Cod.Cidade do Nascimento";
            chavMunEnder.NomField = "MUNIC_ENDER";
            chavMunEnder.ApelidField = "Cod.Cidade do Endereço";
            #endregion

            #region "ServiVincul"
            codVincul.NomField = "CODIG_VINCU";
            codVincul.ApelidField = "Matrícula";

            situacao.NomField = "SITUA_SERVI";
            situacao.ApelidField = "Situação";
            horista.NomField = "HORIS_SERVI";
            horista.ApelidField = "Horista?";
            horaMes.NomField = "QTHOR_MES";
            horaMes.ApelidField = "Hora/Mês";
            admissao.NomField = "DTADM_SERVI";
            admissao.ApelidField = "Dt.Admissão";
            posse.NomField = "POSSE_SERVI";
            posse.ApelidField = "Dt.Posse";
            perAquis.NomField = "AQUIS_SERVI";
            perAquis.ApelidField = "Dt.Per.Aquisitivo";
            dtTrien.NomField = "DTBAS_TRIEN";
            dtTrien.ApelidField = "Dt.Base Triênio";
            demissao.NomField = "DTDEM_SERVI";
            demissao.ApelidField = "Dt.Demissão";
            fimContr.NomField = "FINAL_CONTR";
            fimContr.ApelidField = "Final do Contrato/Estagio";
            cargo.NomField = "CODIG_CARGO";
            cargo.ApelidField = "Cargo";
            funcao.NomField = "FUNCA_SERVI";
            funcao.ApelidField = "Função";
            // The column is CODIG_EMPRE but the caption reads Un.Orçamentária; the caption, not
            // the column name, is what the user sees.
            secretaria.NomField = "CODIG_EMPRE";
            // Un.Orçamentária, Sit.Funcional and Setor/Depto are the only fields here marked as
            // required.
            secretaria.Requerido = true;
            secretaria.ApelidField = "Un.Orçamentária";
            setor.NomField = "CODIG_SETOR";
            setor.Requerido = true;
            setor.ApelidField = "Sit.Funcional";
            secao.NomField = "SECAO_SERVI";
            secao.Requerido = true;
            secao.ApelidField = "Setor/Depto";
            nivel.NomField = "NIVEL_SERVI";
            nivel.ApelidField = "Nível";
            tipPrevid.NomField = "TPPRE_VINCU";
            tipPrevid.ApelidField = "Tp.Previdência";
            salFamAut.NomField = "APLIC_SAFAM";
            salFamAut.ApelidField = "Sal.Fam.Automático?";
            trienAut.NomField = "APLIC_TRIEN";
            trienAut.ApelidField = "Triênio Automático?";
            quinqAut.NomField = "APLIC_QUINQ";
            quinqAut.ApelidField = "Quinq.Automático?";
            salBasPadr.NomField = "SALBA_PADRA";
            salBasPadr.ApelidField = "Fixar Salario em:";
            setLivre.NomField = "SETOR_LIVRE";
            setLivre.ApelidField = "Setor Livre";
            #endregion

            #region "ServiVinculEx"
            horaConcur.NomField = "HORA_CONCUR";
            horaConcur.ApelidField = "Hora de concurso";
            margLiq.NomField = "MARGE_SERVI";
            margLiq.ApelidField = "Margem fixa";
            segSiope.NomField = "SEGME_SIOPE";
            segSiope.ApelidField = "Segmento de Atuação SIOPE";
            qualSiope1.NomField = "QUAL1_SIOPE";
            qualSiope1.ApelidField = "Qualificação 1 SIOPE";
            qualSiope2.NomField = "QUAL2_SIOPE";
            qualSiope2.ApelidField = "Qualificação 2 SIOPE";
            qualSiope3.NomField = "QUAL3_SIOPE";
            qualSiope3.ApelidField = "Qualificação 3 SIOPE";
            qualSiope4.NomField = "QUAL4_SIOPE";
            qualSiope4.ApelidField = "Qualificação 4 SIOPE";
            qualSiope5.NomField = "QUAL5_SIOPE";
            qualSiope5.ApelidField = "Qualificação 5 SIOPE";
            qualSiope6.NomField = "QUAL6_SIOPE";
            qualSiope6.ApelidField = "Qualificação 6 SIOPE";
            qualSiope7.NomField = "QUAL7_SIOPE";
            qualSiope7.ApelidField = "Qualificação 7 SIOPE";
            tipoCatSiope.NomField = "TPCAT_SIOPE";
            // The caption names the values 1 or 2, but this class does not check the value range.
            tipoCatSiope.ApelidField = "Tipo de Categoria SIOPE (1 ou 2)";
            catProfSiope.NomField = "CATPRO_SIOPE";
            catProfSiope.ApelidField = "Categoria profissional SIOPE";
            tipBenef.NomField = "TPBEN_INATI";
            tipBenef.ApelidField = "Tipo de Beneficio S-2400";
            cnpjAposent.NomField = "CNPJ_APOSE";
            cnpjAposent.ApelidField = "CNPJ Orgao origem S-2400";
            dtInativ.NomField = "DATA_INATI";
            dtInativ.ApelidField = "Data Inatividade S-2400";
            cnpjCedente.NomField = "CNPJ_SESSA";
            cnpjCedente.ApelidField = "CNPJ cedente/estagio";
            estagObrig.NomField = "ESTAG_OBRIG";
            estagObrig.ApelidField = "Estagio obrigatorio?";
            estagNivel.NomField = "ESTAG_NIVEL";
            estagNivel.ApelidField = "Nivel do estagio";
            estagAtuac.NomField = "ESTAG_AREA";
            estagAtuac.ApelidField = "Area de atuacao estagio";
            estagSegur.NomField = "ESTAG_SEGUR";
            estagSegur.ApelidField = "Apolice seguro estagio";
            estagSuperv.NomField = "ESTAG_SUPER";
            estagSuperv.ApelidField = "CPF supervisor estagio";
            estagLocTrab.NomField = "ESTAG_LOCAL";
            estagLocTrab.ApelidField = "Local trab. estagio";
            #endregion

            // The fields declared here come first in the final list, followed by any columns of
            // Servidor and ServiVincul that are not already covered.
            SYRELINField[] Cpos = { pasep,apelido,banco,agencia,conta,tipConta,instrucao,vincRais,chavMunNasc,chavMunEnder,codVincul,
                                situacao, horista,horaMes,admissao,posse,perAquis,dtTrien,demissao,cargo,funcao,
                                secretaria,setor,secao,nivel,tipPrevid, fimContr,
                                salFamAut,trienAut,quinqAut,salBasPadr,setLivre,horaConcur,
                                margLiq,segSiope,qualSiope1,qualSiope2,qualSiope3,qualSiope4,qualSiope5,qualSiope6,qualSiope7,
                                tipoCatSiope,catProfSiope,tipBenef,cnpjAposent,dtInativ,cnpjCedente,
                                estagObrig,estagNivel,estagAtuac,estagSegur,estagSuperv,estagLocTrab};
            // lisTemp starts as a copy of Cpos in the same order, which puts the own fields ahead
            // of anything that addDemaisCpos appends.
            ArrayList lisTemp = new ArrayList();
            
            foreach (SYRELINField r in Cpos)
                lisTemp.Add(r);

            // This Servidor instance is used only to read its Campos and the field objects in the
            // exclusion list, and it is released right after the merge.
            Servidor tServidor=new Servidor();
            // Key, registration, CPF, indication, nickname and general-block fields of Servidor
            // are deliberately kept out of the bulk-edit list.
            addDemaisCpos(ref lisTemp, Cpos, tServidor, new SYRELINField[] { tServidor.Chave,tServidor.Matricula, tServidor.Cpf,
                                                                         tServidor.Indicacao,tServidor.Apelido,tServidor.BloqGeral});
            tServidor = null;
            // ServiVincul is merged after Servidor, so its remaining columns follow those appended
            // from Servidor.
            ServiVincul tServiVincul = new ServiVincul();
            // The ServiVincul link code is excluded the same way; codVincul above stays in the
            // list only as a display column.
            addDemaisCpos(ref lisTemp, Cpos, tServiVincul, new SYRELINField[] { tServiVincul.CodVincul});
            tServiVincul = null;

            // Campos is replaced with a fixed-size array sized to the merged list, and CopyTo
            // keeps the list order.
            base.Campos = new SYRELINField[lisTemp.Count];
            // this.Campos is the array that was just assigned to base.Campos, and it is filled in
            // list order.
            lisTemp.CopyTo(this.Campos);
            
            // Clearing the list does not empty Campos, because the array keeps its own references
            // to the field objects.
            lisTemp.Clear();
            lisTemp = null;
        }

        /// <summary>
        /// wherAux is not read; Consulta is built around this instance and works with the merged
        /// Campos list set up in the constructor.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            classes.Consulta consu = new classes.Consulta(this);
            consu.getConsulta();
            consu = null;
        }
    }
}
