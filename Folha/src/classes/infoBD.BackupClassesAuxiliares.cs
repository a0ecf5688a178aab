/*
 * Writes partial database backups to disk, restores them, and rebuilds or relocates tables.
 * getBkpPeriod reads whole lookup tables plus the SERVIDOR, SERVI_VINCU and FOLHA-dated tables
 * through the shared connection into three DataSets. salvBkp turns each DataSet into XML and hands
 * it to salvStr_ByteZip, which writes a compressed file and a plain ".original" copy into the
 * getPathBkp folder; restBkpParc later reads those files back row by row. refazTbl rebuilds a
 * table by copying it to NAME_TEMP, dropping and recreating the original, and copying back through
 * auxAddRefaz. The other methods check table existence, localhost servers, the Oracle tablespace,
 * required event codes, batched transactions and program file updates, beside a few small
 * data-holder classes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using comum;
using System.Data.OleDb;
using System.Data;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

using System.Xml.Serialization;
using System.Collections;

namespace Folha.classes {
    public partial class infoBD {

        /// <summary>
        /// Writes the text to disk in two forms and returns true once both writes finish.
        /// Exceptions are not caught here: finally only closes the stream still held in f, so a
        /// failure reaches the caller. When the path contains "bkp2" in any case, compression goes
        /// through Funcoes.CompacArquiv on the .original file instead of Funcoes.getZIP in memory.
        /// </summary>
        public static bool salvStr_ByteZip( string nomArq, string conteudoDec, bool remAcent ) {
            bool resultado = false;
            FileStream f = null;
            try {
                // With remAcent the text goes through Funcoes.getXMLAjus and every percent sign is
                // dropped before anything is written, so both copies carry the adjusted text.
                if( remAcent ) {
                    conteudoDec = Funcoes.getXMLAjus( conteudoDec );
                    conteudoDec = conteudoDec.Replace( "%", "" );
                }
                byte[] vetBin;
                // Chooses the compression route. For example "C:\tmp\BKP2_x.bkp" lowercases to
                // contain "bkp2", so the in-memory zip is skipped and the target is built from the
                // .original copy further down.
                bool boolChecBkp = nomArq.ToLower().Contains( "bkp2" );

                if ( boolChecBkp == false ) {
                    //compacta o conteudo em bytes
                    vetBin = Funcoes.getZIP( conteudoDec );

                    //salva o arquvivo compactado
                    f = new FileStream( nomArq, FileMode.Create, FileAccess.ReadWrite );
                    f.Write( vetBin, 0, vetBin.Length );
                    vetBin = null;
                    // This first stream is disposed here because f is reused for the .original
                    // file, and the finally block only sees the last stream assigned.
                    f.Dispose();
                }

                //salva sem compactar
                vetBin = Encoding.UTF8.GetBytes( conteudoDec );
                // The uncompressed UTF-8 copy is written in both routes, at the target path with
                // ".original" appended.
                f = new FileStream( nomArq + ".original", FileMode.Create, FileAccess.ReadWrite );
                f.Write( vetBin, 0, vetBin.Length );

                if( boolChecBkp ) {
                    // The stream must be closed before CompacArquiv reads the .original file, and
                    // f is nulled so finally does not close it a second time.
                    f.Close();
                    f = null;
                    Funcoes.CompacArquiv( nomArq + ".original", nomArq );
                }

                vetBin = null;

                resultado = true;
            } finally {
                if( f != null ) {
                    f.Close();
                    f = null;
                }
            }
            return resultado;
        }
        /// <summary>
        /// Serialises the DataSet and saves it in the getPathBkp folder through salvStr_ByteZip,
        /// without accent removal. The caller's DataSet is disposed inside, so it must not be used
        /// after this call.
        /// </summary>
        private static bool salvBkp( string nomArq, DataSet dsBkp ) {

            bool resultado = false;
            string nomDir = getPathBkp();
            DirectoryInfo diTemp = new DirectoryInfo( nomDir );
            try {
                // A failure to create the folder only shows a message; the method goes on and
                // still tries the write below.
                try {
                    if( !diTemp.Exists ) {
                        diTemp.Create();
                    }
                } catch {
                    MessageBox.Show( "Erro ao tentar criar o diretorio temp do envio!!!" );
                }
            } finally {
                diTemp = null;
            }
            //salva o arquivo enviado para arquivo zip

            nomDir = nomDir + @"\" + nomArq;
            // GetXml yields the data without a schema, so on restore ReadXml has to infer the
            // tables and columns from the elements.
            string strConteudo = dsBkp.GetXml();
            dsBkp.Dispose();
            dsBkp = null;
            resultado = salvStr_ByteZip( nomDir, strConteudo, false );

            return resultado;
        }
        /// <summary>
        /// Builds the partial backup and returns the backup folder path, or an empty string when
        /// salvBkp reports a failed save. In the full mode, FOLHA rows are filtered by DATA_FOLHA
        /// between dat1 and dat2. With soDiarias, only basicdiaria.bkp is written. It holds the
        /// listTBLBasic tables plus servers and bonds whose SITUA_SERVI is not '2', with no date
        /// filter.
        /// </summary>
        public static String getBkpPeriod( DateTime dat1, DateTime dat2, bool soDiarias ) {

            //backup das tabelas básicas
            utils.inicParada( "AGUARDE, montando o arquivo..." );
            string dir = "";

            // outClass is both one of the backed-up tables and the object whose ExecBco formats
            // dat1 and dat2 for every date filter below.
            EventPadrao outClass = new EventFixo();

            // Each class here is read whole with select *, its table name taken from the NomTable
            // of its first field.
            SYRELINClassBD[] vetClass = new SYRELINClassBD[] {
                new Secao(), new TipoEvento(), new RPMSetor(), new Setor(), new Instituicao(), 
                new Progressao(), new ItemProgress(), new UnidControl(), new UnidGestor(), new UnidOrcam(),
                new RPMCargo(), new Cargo(), new Nivel(), outClass, new Afastamento(), new Rescisao(), 
                new ContasUG(), new Atestado(), new Portaria(), new CargoSalario(), new NivelSalario(),
                new Inss(), new Ipm(), new Irrf(), new SalFamilia(), new SalMinimo(), new Remessa(),
                new Sequencial(), new UODiaria()
            };
            DataSet ds;
            string exe, tabel = "";
            DataSet dsBasic = new DataSet();
            DataSet dsShort = new DataSet();
            DataSet dsOutras = new DataSet();

            // Tables named here go to dsShort, and so to basicdiaria.bkp, in both modes. The
            // surrounding bars make the IndexOf test match whole names only: "|SETOR|" cannot
            // match inside another entry.
            string listTBLBasic = "|INSTITUICAO|USUARIO|UN_GESTORA|UNID_CONTROLE|SECRETARIA|SECAO|SETOR|PROGRESSAO|CARGO|CARGO_SALARIO|UO_DIARIA|";

            bool bExig = true;
            foreach ( SYRELINClassBD cls in vetClass ) {

                tabel = cls.Campos[0].NomTable;
                // bExig is false only for USUARIO and is passed on to Funcoes.addTBL. After the
                // loop it keeps the value set for the last class in vetClass, which the later
                // addTBL calls reuse.
                bExig = ( tabel.Equals( "USUARIO" ) ) == false;

                exe = "select * from " + tabel;
                ds = ObjConexao.getDataSet( exe, ref Conn );
                if ( listTBLBasic.IndexOf( "|" + tabel + "|" ) >= 0 ) {
                    Funcoes.addTBL( ref dsShort, ds.Tables[0], tabel, bExig );
                } else if ( !soDiarias ) {
                    Funcoes.addTBL( ref dsBasic, ds.Tables[0], tabel, bExig );
                }

                ds.Dispose(); ds = null;
            }

            // Selects servers that have a bond with a RESUMO_FOLHA row in a FOLHA dated in the
            // range. Grouping by every selected column collapses the repeats the joins produce
            // when a server appears in several sheets.
            exe = "select S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, " +
                " S.PASEP_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, " +
                " S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI from SERVIDOR S " +
                "join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI " +
                "join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "where F.DATA_FOLHA between '" + outClass.ExecBco.getFormDatSQL( dat1 ) + "' and '" + outClass.ExecBco.getFormDatSQL( dat2 ) + "' " +
                " group by S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, " +
                " S.PASEP_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, " +
                " S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI";
            // The daily-only variant swaps the date link for the SITUA_SERVI filter, so it returns
            // servers with any bond whose situation is not '2'.
            if ( soDiarias )
                exe = "select S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, " +
                  " S.PASEP_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, " +
                  " S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI from SERVIDOR S " +
                  "join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI " +
                  "where SV.SITUA_SERVI <> '2' " +
                  " group by S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, " +
                  " S.PASEP_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, " +
                  " S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI";
            ds = ObjConexao.getDataSet( exe, ref Conn );
            Funcoes.addTBL( ref dsShort, ds.Tables[0], "SERVIDOR", bExig );

            // Without grouping, a bond appears once for each of its RESUMO_FOLHA rows whose sheet
            // falls in the range.
            exe = "select SV.* from SERVI_VINCU SV " +
                "join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "where F.DATA_FOLHA between '" + outClass.ExecBco.getFormDatSQL( dat1 ) + "' and '" + outClass.ExecBco.getFormDatSQL( dat2 ) + "'";
            if ( soDiarias )
                exe = "select SV.* from SERVI_VINCU SV " +
                      "where SV.SITUA_SERVI <> '2'";
            ds = ObjConexao.getDataSet( exe, ref Conn );
            Funcoes.addTBL( ref dsShort, ds.Tables[0], "SERVI_VINCU", bExig );

            // FOLHA, RESUMO_FOLHA and ITENS_RESUMO, each filtered through FOLHA.DATA_FOLHA, go to
            // dsOutras and only in the full mode.
            if( !soDiarias ) {
                exe = "select F.* from FOLHA F " +
                    "where F.DATA_FOLHA between '" + outClass.ExecBco.getFormDatSQL( dat1 ) + "' and '" + outClass.ExecBco.getFormDatSQL( dat2 ) + "'";
                ds = ObjConexao.getDataSet( exe, ref Conn );
                Funcoes.addTBL( ref dsOutras, ds.Tables[0], "FOLHA", bExig );

                exe = "select RF.* from RESUMO_FOLHA RF " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where F.DATA_FOLHA between '" + outClass.ExecBco.getFormDatSQL( dat1 ) + "' and '" + outClass.ExecBco.getFormDatSQL( dat2 ) + "'";
                ds = ObjConexao.getDataSet( exe, ref Conn );
                Funcoes.addTBL( ref dsOutras, ds.Tables[0], "RESUMO_FOLHA", bExig );

                // Summary items reach the date only through RESUMO_FOLHA and then FOLHA, so items
                // of summaries outside the range are left out.
                exe = "select IT.* from ITENS_RESUMO IT " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where F.DATA_FOLHA between '" + outClass.ExecBco.getFormDatSQL( dat1 ) + "' and '" + outClass.ExecBco.getFormDatSQL( dat2 ) + "'";
                ds = ObjConexao.getDataSet( exe, ref Conn );
                Funcoes.addTBL( ref dsOutras, ds.Tables[0], "ITENS_RESUMO", bExig );
                ds.Dispose(); ds = null;
            }

            dir = getPathBkp();
            // The wait indicator is closed and reopened with a new message for the compression
            // phase.
            utils.finalParada();
            utils.inicParada( "Aguarde, compactando os dados..." );

            // Each save is attempted even after an earlier one reports false; any false clears dir
            // so the caller sees an empty string.
            if( !salvBkp( "basicdiaria.bkp", dsShort ) ) dir = "";
            if( !soDiarias ) {
                // The full backup also writes demais.bkp from dsBasic (the non-listed tables) and
                // financeiro.bkp from dsOutras.
                if( !salvBkp( "demais.bkp", dsBasic ) ) dir = "";
                if( !salvBkp( "financeiro.bkp", dsOutras ) ) dir = "";
            }

            utils.finalParada();

            return dir;
        }
        /// <summary>
        /// Loads the partial back-up written by getBkpPeriod (basicdiaria.bkp, demais.bkp and
        /// financeiro.bkp in the temp folder) into the database, table by table through the
        /// table classes. Files that are not there are skipped.
        /// </summary>
        public static void restBkpParc() {
            string dir = getPathBkp();
            // The class instances serve only to match table names and to supply the type
            // instantiated for each restored row.
            SYRELINClassBD[] todObj = getAllClassBD();
            foreach( string nomArq in new string[] { "basicdiaria.bkp", "demais.bkp", "financeiro.bkp" } ) {
                if( !File.Exists( dir + @"\" + nomArq ) ) continue;
                DataSet dsBkp = new DataSet();
                FileStream fStreamZip = new FileStream( dir + @"\" + nomArq, FileMode.Open, FileAccess.Read, FileShare.Read );
                try {
                    // The whole file is unzipped into memory before ReadXml, and the file stream
                    // is released in finally even if unzip or parse throws.
                    MemoryStream transf = new MemoryStream( Funcoes.getUnZIP( fStreamZip ) );
                    dsBkp.ReadXml( transf );
                    transf.Dispose();
                } finally {
                    fStreamZip.Close();
                    fStreamZip.Dispose();
                }
                foreach( DataTable tbl in dsBkp.Tables ) {
                    foreach( SYRELINClassBD obj in todObj ) {
                        // The match on table name is case-sensitive. Only the first class that
                        // matches is used, because the break below ends the search. Tables with no
                        // matching class are skipped without notice.
                        if( !obj.Campos[0].NomTable.Equals( tbl.TableName ) ) continue;
                        List<string> chaves = new List<string>();
                        // The key list holds only primary-key fields that also exist as columns in
                        // the file; utils.gravTBLObj receives it for every row of the table.
                        foreach( SYRELINField cpo in obj.Campos )
                            if( cpo.isChavPrim && tbl.Columns.Contains( cpo.NomField ) ) chaves.Add( cpo.NomField );
                        // each row through a fresh object of the class: a lookup such as Servidor's prefers
                        // the bond that the previous row left loaded in the object
                        foreach( DataRow lin in tbl.Rows ) {
                            // Clone copies only the structure, so umaLin holds exactly the one
                            // imported row.
                            DataTable umaLin = tbl.Clone();
                            umaLin.ImportRow( lin );
                            utils.gravTBLObj( umaLin, (SYRELINClassBD)Activator.CreateInstance( obj.GetType() ), chaves.ToArray(), null );
                        }
                        break;
                    }
                }
                dsBkp.Dispose();
            }
        }
        /// <summary>
        /// Brings files listed in ATUALIZA up to date under the application folder. Each file is
        /// written from its stored binary when it is missing, when forcCopia is set, or when its
        /// size differs from TAMAN_ATUAL. Any exception ends the pass silently, so rows after a
        /// failing one are not processed.
        /// </summary>
        public static void buscOutArqAtt( bool forcCopia ) {
            try {
                // Rows whose file name contains "NEW." are left out of this pass entirely.
                string exe = "select ARQUI_ATUAL, DIRET_ATUAL, TAMAN_ATUAL from ATUALIZA where ARQUI_ATUAL not like '%NEW.%'";
                DataSet ds = ObjConexao.getDataSet( exe, ref Conn );

                Atualiza obj;
                FileStream f = null;
                string nomArq;
                bool diferTaman;
                FileInfo fi;
                long tam;

                bool isAssinaXML;
                foreach( DataRow rw in ds.Tables[0].Rows ) {
                    isAssinaXML = false;
                    diferTaman = false;
                    nomArq = Application.StartupPath + Path.DirectorySeparatorChar;
                    // A blank DIRET_ATUAL puts the file directly in the startup folder. Otherwise
                    // it names a subfolder: DIRET_ATUAL "lib" with ARQUI_ATUAL "a.dll" gives
                    // StartupPath\lib\a.dll.
                    if( rw["DIRET_ATUAL"].ToString().Trim().Equals( "" ) == false ) nomArq = nomArq + rw["DIRET_ATUAL"].ToString().Trim() + Path.DirectorySeparatorChar;
                    nomArq += rw["ARQUI_ATUAL"].ToString();
                    if( File.Exists( nomArq ) ) {
                        fi = new FileInfo( nomArq );
                        tam = fi.Length;
                        // The size is compared as text: a TAMAN_ATUAL of "1024" against a
                        // 1024-byte file gives no difference. A blank TAMAN_ATUAL never counts as
                        // different.
                        if( rw["TAMAN_ATUAL"].ToString().Trim().Equals( "" ) == false )
                            diferTaman = tam.ToString().Equals( rw["TAMAN_ATUAL"].ToString() ) == false;
                        fi = null;
                        // For a name containing ASSINADORXML, the digits of getVersAss are
                        // compared as integers with those of utils.getVersAssin. If the first is
                        // not greater, isAssinaXML is true and the file is left alone whatever
                        // forcCopia or the size say. Otherwise forcCopia is set, and it stays set
                        // for every later row.
                        if( rw["ARQUI_ATUAL"].ToString().ToUpper().Contains( "ASSINADORXML" ) ) {
                            isAssinaXML = Funcoes.StrToInt( Funcao.soNumero( getVersAss() ) )
                               <= Funcoes.StrToInt( Funcao.soNumero( utils.getVersAssin() ) );
                            if( isAssinaXML == false )
                                forcCopia = true;
                        }
                    }
                    if( isAssinaXML == false ) {
                        if( File.Exists( nomArq ) == false || forcCopia || diferTaman ) {
                            // After Nome is set and setVlrObjChave runs, the bytes in
                            // ArqBinar.CodBinario overwrite the file.
                            obj = new Atualiza();
                            obj.Nome.Value = rw["ARQUI_ATUAL"].ToString();
                            obj.setVlrObjChave();
                            // Missing folders on the target path are created first, so a new
                            // DIRET_ATUAL subfolder does not stop the write.
                            if (!Directory.Exists(Funcao.getDirArq(nomArq))) Directory.CreateDirectory(Funcao.getDirArq(nomArq));
                            f = new FileStream( nomArq, FileMode.Create, FileAccess.ReadWrite );
                            f.Write( obj.ArqBinar.CodBinario, 0, obj.ArqBinar.CodBinario.Length );
                            f.Close();
                            f.Dispose();
                            f = null;
                            obj = null;
                        }
                    }
                }
                ds.Dispose();
                ds = null;
            } catch { }
        }
        /// <summary>
        /// Looks nomTBL up in the table list that Metadata.getTBLBanco returns for this connection,
        /// through utils.getLinhaTBL with the name exactly as passed. On Oracle the OWNER column
        /// must also equal objConex.Usuario, so a same-named table of another schema does not
        /// count.
        /// </summary>
        private static bool auxTblExisteBD( string nomTBL, Conexao.Banco bco, Conexao objConex, IDbConnection conexao ) {
            bool resultado = true;

            Metadata meta = new Metadata( bco );
            DataTable tbl = meta.getTBLBanco( objConex, conexao );
            DataRow rw = null;
            if (bco!= Conexao.Banco.Oracle) rw = utils.getLinhaTBL(tbl, "TABLE_NAME", nomTBL);
            else rw = utils.getLinhaTBL(tbl, "TABLE_NAME", "OWNER", nomTBL, objConex.Usuario );
            if (rw == null) resultado = false;
            rw = null;
            if( tbl != null ) tbl.Dispose();
            tbl = null;
            meta = null;
            return resultado;
        }
        /// <summary>
        /// Uses the class's shared Banco, ObjConexao and Conn; the overload below takes an explicit
        /// connection instead.
        /// </summary>
        public static bool tblExisteBD( String nomTBL ) {
            return auxTblExisteBD( nomTBL, Banco, ObjConexao, Conn );
        }

        public static bool tblExisteBD( string nomTBL, Conexao.Banco bco, Conexao objConex, IDbConnection conexao ) {
            return auxTblExisteBD( nomTBL, bco, objConex, conexao );
        }

        public static bool ehOServidor( ref string portaFB ) {

            bool resultado = false;
            portaFB = "3050";

            //checa se o servidor é a máquina local
            string parametro = Conn.ConnectionString;
            string nomBase = parametro;
            // For Firebird only the database's server is checked for localhost (the provider keeps
            // it apart from the file; pathBanco may name another); for other engines the whole
            // connection string is.
            if ( objConexao.BancoDados == Conexao.Banco.Firebird ) { //firebird
                nomBase = ((FirebirdSql.Data.FirebirdClient.FbConnection)Conn).DataSource;
            }

            if( nomBase.ToUpper().Contains("LOCALHOST") || nomBase.Contains("127.0.0.1" ) )
                resultado = true;

            if ( resultado ) {
                int ini = parametro.ToUpper().IndexOf( "DATABASE=LOCALHOST" );
                if( ini < 0 ) ini = parametro.IndexOf( "DATABASE=127.0.0.1" );
                if ( ini > 0 ) {
                    parametro = parametro.Substring( ini );
                    parametro = parametro.Substring( parametro.IndexOf( "/" ) + 1 );
                    portaFB = Funcao.soNumero( parametro.Remove( parametro.IndexOf( ":" ) ) );
                }
            }

            // An empty digit string falls back to 3050, so portaFB is never returned blank.
            if ( portaFB.Equals( "" ) ) portaFB = "3050";
            return resultado;
        }
        /// <summary>
        /// Returns the first existing folder of the two listed, in that order, or an empty string
        /// when neither exists.
        /// </summary>
        private static String getDirOracle() {
            string[] vetDir = new string[] { @"C:\oraclexe\app\oracle\oradata\XE", @"C:\oraclexe\oradata\XE" };
            string resultado = "";
            foreach( string dir in vetDir ) {
                if( Directory.Exists( dir ) ) {
                    resultado = dir;
                    break;
                }
            }
            return resultado;
        }
        /// <summary>
        /// Moves the connected Oracle schema into a tablespace named after the schema user. It
        /// creates that tablespace and its .DBF file when missing, moves tables that live elsewhere
        /// together with their binary columns, and rebuilds indexes outside it or marked UNUSABLE.
        /// Last it runs SQL*Plus commands that flush caches and change spfile parameters, which
        /// Oracle applies only after the instance restarts.
        /// </summary>
        public static void ajusTablesSpace() {

            string dir = getDirOracle();
            if( dir.Equals( "" ) ) {
                MessageBox.Show( "Não foi encontrado o servidor Oracle Instalado. Tente novamente executando a folha como ADMINISTRADOR!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            utils.inicParada( "Aguarde, Verificando o TableSpace..." );
            string exe, nomTble;
            string schema = ObjConexao.Usuario;
            string ts = schema;
            //cria tablespace se não existir
            string dirTS = dir + @"\" + schema + ".DBF";
            SYRELINClassBD cls = null;
            // Whether the .DBF file exists in the data folder decides if CREATE TABLESPACE runs.
            // The SERVIDOR class only provides an ExecBco to run the statements.
            if( !File.Exists( dirTS ) ) {
                cls = classByName( "SERVIDOR" );
                exe = "CREATE TABLESPACE \"" + ts + "\" DATAFILE '" + dirTS + "' SIZE 100M AUTOEXTEND ON NEXT 10M MAXSIZE UNLIMITED" +
                    " EXTENT MANAGEMENT LOCAL AUTOALLOCATE BLOCKSIZE 8K SEGMENT SPACE MANAGEMENT AUTO";
                cls.ExecBco.alterBD( exe );
                exe = "ALTER USER \"" + schema + "\" default tablespace \"" + ts + "\" quota unlimited on \"" + ts + "\"";
                cls.ExecBco.alterBD( exe );
                cls = null;
            }

            //ajusta tabelas
            utils.finalParada();
            utils.inicParada( "Aguarde, ajustando as Tabelas..." );
            // Only tables outside ts are listed, so a second run skips tables already moved.
            exe = "select TABLE_NAME from ALL_TABLES where TABLESPACE_NAME <> '" + ts + "' and OWNER = '" + schema + "'";
            DataSet ds = ObjConexao.getDataSet( exe, ref Conn );
            foreach( DataRow rw in ds.Tables[0].Rows ) {
                utils.cancParada( ds.Tables[0].Rows.Count, false );

                nomTble = rw["TABLE_NAME"].ToString();
                // A table with no class of the same name is listed but not moved, because every
                // statement runs through that class's ExecBco.
                cls = classByName( nomTble );
                exe = "ALTER TABLE \"" + nomTble + "\" MOVE TABLESPACE \"" + ts + "\"";
                if( cls != null ) {
                    cls.ExecBco.alterBD( exe );
                    foreach( SYRELINField cp in cls.Campos ) {
                        // Columns of type BinSYRELINField are stored as LOBs, which MOVE TABLESPACE
                        // does not relocate, so each one is moved separately.
                        if( ( cp.GetType().ToString().Equals( "Componentes.SYRELIN.Bases.BinSYRELINField" ) ) ) {
                            exe = "ALTER TABLE \"" + nomTble + "\" MOVE LOB(\"" + cp.NomField + "\") STORE AS (TABLESPACE \"" + ts + "\")";
                            cls.ExecBco.alterBD( exe );
                        }
                    }
                    cls = null;
                }
            }
            ds.Dispose();

            //ajusta indices
            utils.finalParada();
            utils.inicParada( "Aguarde, ajustando os índices..." );
            // The SERVIDOR class again serves only as the ExecBco for every index statement below.
            cls = classByName( "SERVIDOR" );
            exe = "select INDEX_NAME from DBA_INDEXES where OWNER = '" + schema + "' and TABLESPACE_NAME <> '" + ts + "'";
            ds = ObjConexao.getDataSet( exe, ref Conn );
            foreach( DataRow rw in ds.Tables[0].Rows ) {
                utils.cancParada( ds.Tables[0].Rows.Count, false );
                // Each index found outside ts is rebuilt into ts and then rebuilt once more in
                // place.
                exe = "ALTER INDEX \"" + rw["INDEX_NAME"].ToString() + "\" REBUILD TABLESPACE \"" + ts + "\"";
                cls.ExecBco.alterBD( exe );
                exe = "ALTER INDEX \"" + rw["INDEX_NAME"].ToString() + "\" REBUILD";
                cls.ExecBco.alterBD( exe );
            }
            ds.Dispose();

            //ajustando indices inúteis
            utils.finalParada();
            utils.inicParada( "Recriando índices inativos..." );
            // Moving a table in Oracle leaves its indexes UNUSABLE, so this pass rebuilds those
            // left in that state by the moves above.
            exe = "select INDEX_NAME from DBA_INDEXES where OWNER = '" + schema + "' and STATUS = 'UNUSABLE'";
            ds = ObjConexao.getDataSet( exe, ref Conn );
            foreach( DataRow rw in ds.Tables[0].Rows ) {
                utils.cancParada( ds.Tables[0].Rows.Count, false );
                exe = "ALTER INDEX \"" + rw["INDEX_NAME"].ToString() + "\" REBUILD";
                cls.ExecBco.alterBD( exe );
            }
            ds.Dispose();
            ds = null;
            cls = null;

            //clear buffer and pool oracle
            utils.finalParada();
            utils.inicParada( "Aguarde, limpando cache do Oracle..." );
            // These commands go through Backup.cmdExtSQLPlus rather than the open connection.
            Backup.cmdExtSQLPlus( new string[] { "alter system flush buffer_cache;", "alter system flush shared_pool;" } );

            utils.finalParada();
            utils.inicParada( "Redimensionando a quantidade de processos/sessões abertas..." );
            Backup.cmdExtSQLPlus( new string[] { "alter system set processes=300 scope=spfile;", 
                "alter system set sessions=300 scope=spfile;", "alter system set log_buffer=4194304 scope=spfile;" } );
            utils.finalParada();
        }
        /// <summary>
        /// Opens and returns an OLE DB connection using the Jet 4.0 dBase IV driver over the folder
        /// diretDBF. The caller owns the open connection and must close it. Open throws if the
        /// provider is not available.
        /// </summary>
        public static OleDbConnection getConDBASE( String diretDBF ) {
            OleDbConnection cn = new OleDbConnection( "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + diretDBF + ";Extended Properties=dBase IV;" );
            cn.Open();
            return cn;
        }
        /// <summary>
        /// Lists the codes that valEvVcObrig requires in TIPO_EVENTO.EVVIN_TIPEV. A new array is
        /// built on each call, so callers may change it freely.
        /// </summary>
        public static int[] getEvVcObr() {
            int[] ev = new int[] {
                1, 2, 6, 7, 8, 9, 10, 11, 12, 13,
                15, 16, 18, 20, 21, 22, 23, 26, 27, 30,
                31, 32, 33, 34, 35, 50, 53, 65
            };
            return ev;
        }
        /// <summary>
        /// Every code here also appears in getEvVcObr; valEvVcObrig reports any missing one through
        /// ehMuiCrit.
        /// </summary>
        public static int[] getEvVcCrit() {
            int[] ev = new int[] {
                1, 2, 6, 7, 8, 10, 11, 18, 20, 26
            };
            return ev;
        }
        /// <summary>
        /// Valida se os eventos padrão obrigatórios estão na base dados
        /// </summary>
        /// <returns></returns>
        public static bool valEvVcObrig( ref bool ehMuiCrit ) {
            bool resultado = true;
            ehMuiCrit = false;
            int[] ev = getEvVcObr();
            int[] evCrit = getEvVcCrit();

            string lstEv = "";
            for( int i = 0; i < ev.Length; i++ ) lstEv += ev[i].ToString() + ",";
            lstEv = lstEv.Remove( lstEv.Length - 1 );

            string exe = "select EVVIN_TIPEV from TIPO_EVENTO";
            DataSet ds = ObjConexao.getDataSet( exe, ref Conn );
            if( ds.Tables[0].Rows.Count <= 0 ) resultado = false;
            else {
                DataRow rw;
                for( int i = 0; i < ev.Length; i++ ) {
                    rw = utils.getLinhaTBL( ds.Tables[0], "EVVIN_TIPEV", ev[i].ToString() );
                    // The required check stops at the first missing code; the critical check then
                    // runs over its own list independently.
                    if( rw == null ) { resultado = false; break; }
                }
                for( int i = 0; i < evCrit.Length; i++ ) {
                    rw = utils.getLinhaTBL( ds.Tables[0], "EVVIN_TIPEV", evCrit[i].ToString() );
                    if( rw == null ) { ehMuiCrit = true; break; }
                }
                rw = null;
            }
            ds.Dispose(); ds = null;
            return resultado;
        }
        /// <summary>
        /// Fills ObjConexao.UsuarLog when it is still 0 and a login name is set, looking the user
        /// up by the name passed through Funcao.getEncript. If no user is found, the name "rpm"
        /// gets code 1 and any other name shows an error and leaves 0.
        /// </summary>
        public static void recupCodUsuarLog() {
            //puxando codigo do Usuario logado do usuario
            if( ObjConexao.NomUsLog == null ) return;
            if( ObjConexao.UsuarLog == 0 &&
                ObjConexao.NomUsLog.Trim().Equals( "" ) == false ) {
                Usuario usu = new Usuario();
                usu = usu.getUsuar( Funcao.getEncript( ObjConexao.NomUsLog ) );
                if( Funcao.chavNula( usu ) == false )
                    ObjConexao.UsuarLog = Funcoes.StrToIntDef( usu.Chave.Value.ToString(), 0 );
                else if( ObjConexao.NomUsLog.Equals( "rpm" ) )
                    ObjConexao.UsuarLog = 1;
                else
                    Funcao.msgErroSimpl( "O sistema está conseguindo identificar o Usuário Logado. Verifique com o suporte..." );
                usu = null;
            }
        }

        /// <summary>
        /// Runs every SQL text in the first column of tblInstr inside one transaction on
        /// exBco.Conn. On commit it returns "&lt;count&gt; INSTRUCOES EXECUTADAS COM SUCESSO!!!"; a
        /// failing statement gives "ERRO ENCONTRADO 2: ..." after rollback, and a failure to open
        /// or begin gives "ERRO ENCONTRADO 1: ...". The connection is closed and disposed whatever
        /// the outcome.
        /// </summary>
        static string auxExecTrans( System.Data.DataTable tblInstr, ExecBanco exBco ) {
            string resultado = "";
            try {
                if( exBco.Conn.State != ConnectionState.Open )
                    exBco.Conn.Open();

                IDbTransaction tran = exBco.Conn.BeginTransaction();
                System.Data.IDbCommand iCmd = exBco.ObjConexao.getCommand();
                iCmd.Connection = exBco.Conn;
                iCmd.Transaction = tran;
                int i = 0;
                // The connection stays open for the whole transaction; the loop below reopens the
                // connection before each statement if it is not open.
                try {
                    //Executa uma transaçào com varias instruçòes sql
                    foreach( DataRow rw in tblInstr.Rows ) {
                        if( exBco.Conn.State != ConnectionState.Open )
                            exBco.Conn.Open();

                        iCmd.CommandText = rw[0].ToString();
                        iCmd.ExecuteNonQuery();

                        i++;

                        // After every 100 statements the thread sleeps 20 seconds with the
                        // transaction still open. A batch of 250 statements pauses twice, about 40
                        // seconds in all.
                        if( i >= 100 ) {
                            i = 0;
                            Thread.Sleep( 20000 );
                        }
                    }

                    tran.Commit();
                    resultado = tblInstr.Rows.Count.ToString() + " INSTRUCOES EXECUTADAS COM SUCESSO!!!";
                } catch( Exception e2 ) {
                    resultado = "ERRO ENCONTRADO 2: " + e2.Message;
                    tran.Rollback();
                }
                tran.Dispose();
                tran = null;

                iCmd.Dispose();
                iCmd = null;

            } catch( Exception e1 ) {
                resultado = "ERRO ENCONTRADO 1: " + e1.Message;
            }finally {
                exBco.Conn.Close();
                exBco.Conn.Dispose();
            }

            return resultado;
        }
        /// <summary>
        /// Queues sql in tblInstr and sends the queue to auxExecTrans once it holds 500 statements
        /// or when execDiret is true. An empty sql adds nothing, so a call with "" and execDiret
        /// true just flushes what is queued. The single INSTR column is added on first use.
        /// </summary>
        public static void procExecTrans( ref DataTable tblInstr, ExecBanco exBco, string sql, bool execDiret ) {
            if( tblInstr.Columns.Count == 0 ) tblInstr.Columns.Add( "INSTR" );
            if( !sql.Equals( "" ) ) tblInstr.Rows.Add( new Object[] { sql } );
            // For example, with 499 queued, the next statement makes 500 and triggers the flush
            // even when execDiret is false.
            if( tblInstr.Rows.Count >= 500 || execDiret ) {
                // A failed batch is rolled back whole and is not retried: its error text is shown
                // before the table is cleared.
                string resultado = auxExecTrans( tblInstr, exBco );
                if( resultado.StartsWith( "ERRO ENCONTRADO" ) ) Funcao.msgErroSimpl( resultado );
                tblInstr.Rows.Clear(); tblInstr.AcceptChanges();
            }
        }
        /// <summary>
        /// Copies rows between the table and NAME_TEMP through classeRPM. With ehTemp it reads the
        /// original, applies the defaults and writes to NAME_TEMP; otherwise it reads NAME_TEMP
        /// back into the original. It returns true only when each row was inserted or rejected as a
        /// primary-key violation, so rerunning over rows already copied still succeeds.
        /// </summary>
        static bool auxAddRefaz( SYRELINClassBD classeRPM, string[] novCpoPadr, string[] vlrPadrCpo, bool ehTemp ) {

            bool resultado = false;
            string nomTblLeit = classeRPM.Campos[0].NomTable;
            string nomTblGrav = classeRPM.Campos[0].NomTable;
            if( ehTemp ) {
                nomTblGrav = nomTblGrav + "_TEMP";
                utils.inicParada( "Aguarde, gravando dados ajustados..." );
            } else {
                nomTblLeit = nomTblLeit + "_TEMP";
                utils.inicParada( "Copiando para a tbl temporária..." );
            }
            string exe = "select * from " + nomTblLeit;
            DataSet ds = ObjConexao.getDataSet( exe, ref Conn );
            bool comErro = false;
            int primInserc = 0;
            // Error messages are turned off for the copy and stay off on this object afterwards.
            classeRPM.ExecBco.ComMsgErro = false;
            foreach( DataRow rw in ds.Tables[0].Rows ) {

                utils.cancParada( ds.Tables[0].Rows.Count, false );
                Funcao.setValueClassBD( ref classeRPM, rw );
                if (novCpoPadr != null ) {
                    //da o valor padrão para os campos especificados
                    for (int i = 0; i < novCpoPadr.Length; i++) {
                        // novCpoPadr and vlrPadrCpo are paired by index, so vlrPadrCpo needs at
                        // least as many entries as novCpoPadr.
                        classeRPM.fieldByName(novCpoPadr[i], false).Value = vlrPadrCpo[i];
                    }
                }
                exe = classeRPM.montSQLInsercObj( classeRPM, ref comErro );
                // The INSERT is built for the original table and redirected by text replacement:
                // "insert into CARGO" contains "to CARGO", which becomes "to CARGO_TEMP".
                if( ehTemp ) exe = exe.Replace( "to " + classeRPM.Campos[0].NomTable, "to " + nomTblGrav );
                string erro = "";
                if (classeRPM.ExecBco.alterBD(exe, ref erro)) primInserc += 1;
                else if (erro.ToUpper().Contains("VIOLATION") && erro.ToUpper().Contains("PRIMARY")) primInserc += 1;
            }

            // An empty source gives 0 == 0, so copying no rows counts as success.
            resultado = ( primInserc == ds.Tables[0].Rows.Count );
            ds.Dispose();
            utils.finalParada();
            return resultado;
        }

        /// <summary>
        /// Rebuilds a table so it matches classeRPM while keeping its rows, through NAME_TEMP. A
        /// table that does not exist returns true at once, and declining the prompt returns false.
        /// Each later step runs only if the previous one succeeded. A failure after the DROP of the
        /// original can leave the rows only in NAME_TEMP.
        /// </summary>
        public static bool refazTbl( SYRELINClassBD classeRPM, string[] novCpoPadr, string[] vlrPadrCpo, bool comMsg ) {
            //verifica se a tabela existe
            if( tblExisteBD( classeRPM.Campos[0].NomTable ) == false ) return true;
            
            if( comMsg ) if( MessageBox.Show( "O sistema identificou a necessidade de alteração na Estrutura da base dados." +
                "\nÉ de extrema importância que não tenha outro computador com a folha aberta antes de fazer esse procedimento." +
                "\nConfirma que já verificou e pode continuar?",
                "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) != DialogResult.Yes )
                    return false;

            bool resultado = false;

            string nomTbleOrig = classeRPM.Campos[0].NomTable;
            string nomTblTmp = classeRPM.Campos[0].NomTable + "_TEMP";
            // Pointing every field's NomTable at NAME_TEMP makes criTblAutom and verCposAutom
            // build the temporary table; the names are restored right after.
            foreach( SYRELINField cpo in classeRPM.Campos )cpo.NomTable = nomTblTmp;

            //cria a TABELA TEMPORARIA
            criTblAutom( new SYRELINClassBD[] { classeRPM } );
            verCposAutom( new SYRELINClassBD[] { classeRPM } );

            foreach( SYRELINField cpo in classeRPM.Campos ) cpo.NomTable = nomTbleOrig;

            //passa os registros para a tabela temporaria
            if( auxAddRefaz( classeRPM, novCpoPadr, vlrPadrCpo, true ) ) {
                //drop a tabela antiga
                if (classeRPM.ExecBco.alterBD("DROP TABLE " + nomTbleOrig))
                {
                    //depois de remontar a tabela, passa os dados para dentro dela novamente
                    criTblAutom(new SYRELINClassBD[] { classeRPM });
                    verCposAutom(new SYRELINClassBD[] { classeRPM });
                    // The defaults were applied on the way into NAME_TEMP, so the copy back passes
                    // none.
                    resultado = auxAddRefaz(classeRPM, null, null, false);
                    if (resultado) resultado = classeRPM.ExecBco.alterBD("DROP TABLE " + nomTblTmp);
                }
            }

            return resultado;
        }
    }

    /// <summary>
    /// Orders ListViewItems by the text of subitem col with string.CompareTo, reversed for any
    /// order other than Ascending, None included. Numbers sort as text, so "10" comes before "9".
    /// </summary>
    public class OrdenaListView : System.Collections.IComparer {
        int col;
        SortOrder sortOrder;
        public OrdenaListView( SortOrder sortOrder, int col ) {
            this.sortOrder = sortOrder;
            this.col = col;
        }

        public int Compare( object x, object y ) {
            ListViewItem item1 = ( ListViewItem )x;
            ListViewItem item2 = ( ListViewItem )y;
            if( sortOrder.Equals( SortOrder.Ascending ) )
                return item1.SubItems[col].Text.CompareTo( item2.SubItems[col].Text );
            else return item2.SubItems[col].Text.CompareTo( item1.SubItems[col].Text );
        }
    }

    public class MiniClasse {
        public MiniClasse() { }
    }

    /// <summary>
    /// Holds the settings of one query column. Its defaults are empty strings, Tamanho 60, OpcCons
    /// true, AssumKey and EncriptVlr false, and left alignment.
    /// </summary>
    public class campConsulta {
        string nome = "", display = "", valor = "", formato = "";
        int tamanho = 60;
        bool assumKey = false, opcCons = true, encriptVlr = false;
        Align alinham = Align.left;
        public campConsulta() { }
        public string Formato { get { return formato; } set { formato = value; } }
        public Align Alinham { get { return alinham; } set { alinham = value; } }
        public bool AssumKey { get { return assumKey; } set { assumKey = value; } }
        public bool OpcCons { get { return opcCons; } set { opcCons = value; } }
        public bool EncriptVlr { get { return encriptVlr; } set { encriptVlr = value; } }
        public string Nome { get { return nome; } set { nome = value; } }
        public string Display { get { return display; } set { display = value; } }
        public string Valor { get { return valor; } set { valor = value; } }
        public int Tamanho { get { return tamanho; } set { tamanho = value; } }
    }

    public class ResDepend {
        int depIRRF;

        public int DepIRRF {
            get { return depIRRF; }
            set { depIRRF = value; }
        }
        int depSalFam;

        public int DepSalFam {
            get { return depSalFam; }
            set { depSalFam = value; }
        }
        public ResDepend() { }
    }
    
    /// <summary>
    /// Both situations start as stAtivo and InicAfast as DateTime.MinValue. ChavEvtoAf and
    /// TipoAfast start at -1 and ChavOutAfast at 0.
    /// </summary>
    public class SitFuncional {
        SitFunc noExerc = SitFunc.stAtivo;
        SitFunc noMes = SitFunc.stAtivo;
        DateTime inicAfast = DateTime.MinValue;
        bool jaTeveSusp = false;
        public bool AfastMesTodo = false;
        public int ChavEvtoAf = -1;
        public int ChavOutAfast = 0;
        public int TipoAfast = -1;
        public SitFuncional() { }
        public SitFunc NoExerc { get { return noExerc; } set { noExerc = value; } }
        public SitFunc NoMes { get { return noMes; } set { noMes = value; } }
        public DateTime InicAfast { get { return inicAfast; } set { inicAfast = value; } }
        public bool JaTeveSusp { get { return jaTeveSusp; } set { jaTeveSusp = value; } }
    }

    /// <summary>
    /// Pos and Qde both start at -1 until set.
    /// </summary>
    public class ConfConven {
        int pos = -1, qde = -1;
        public int Qde { get { return qde; } set { qde = value; } }
        public int Pos { get { return pos; } set { pos = value; } }
        public ConfConven() { }
    }
}
