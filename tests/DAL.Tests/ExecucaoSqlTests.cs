/*
 * Exercises ExecutarporDataTable, ExecutarQuery and ExecutarProcedure with statements on the
 * Idioma table, counting rows through ListarTodos to see what each batch left behind. xUnit makes
 * a new instance for each test and disposes it afterwards, so the constructor and Dispose clear
 * Idioma rows with either description before and after every test.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using DAL.Entity;
using DAL.Persistence;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// The OLE DB methods of GenericDAL, which read the SqlServer setting of App.config. Their rows go
    /// into the Idioma table and are deleted before and after each test.
    /// </summary>
    public class ExecucaoSqlTests : IDisposable
    {
        private const string Primeira = "ExecucaoSql 1";
        private const string Segunda = "ExecucaoSql 2";
        /// <summary>
        /// Static, so one GenericDAL serves every test instance of the class.
        /// </summary>
        private static readonly GenericDAL dal = new GenericDAL();

        public ExecucaoSqlTests()
        {
            // Clears rows left by an earlier run that stopped before its Dispose.
            Dispose();
        }

        public void Dispose()
        {
            foreach (string descricao in new[] { Primeira, Segunda })
            {
                foreach (object idioma in dal.ListarTodos(typeof(Idioma), "Descricao", descricao))
                {
                    dal.Excluir(idioma);
                }
            }
        }

        /// <summary>
        /// Builds the shape ExecutarporDataTable reads: one column named sql and one statement per
        /// row; with no arguments the table has no rows.
        /// </summary>
        private static DataTable Comandos(params string[] sql)
        {
            DataTable tabela = new DataTable();
            tabela.Columns.Add("sql");
            foreach (string linha in sql)
            {
                tabela.Rows.Add(linha);
            }
            return tabela;
        }

        private static int Contar(string descricao)
        {
            return dal.ListarTodos(typeof(Idioma), "Descricao", descricao).Count;
        }

        [Fact]
        public void ExecutarporDataTable_ExecutaCadaLinhaNumaTransacao()
        {
            Assert.True(dal.ExecutarporDataTable(Comandos(
                "INSERT INTO Idioma (Descricao) VALUES ('" + Primeira + "')",
                "INSERT INTO Idioma (Descricao) VALUES ('" + Segunda + "')")));
            Assert.Equal(1, Contar(Primeira));
            Assert.Equal(1, Contar(Segunda));
        }

        [Fact]
        public void ExecutarporDataTable_ComandoQueNaoAlteraLinhaOuTabelaVaziaFalhaENadaFica()
        {
            // The UPDATE matches no row (Id -1), so the batch throws and the INSERT before it must
            // not stay, which the count of 0 checks.
            Assert.Throws<Exception>(() => dal.ExecutarporDataTable(Comandos(
                "INSERT INTO Idioma (Descricao) VALUES ('" + Primeira + "')",
                "UPDATE Idioma SET Descricao = '" + Segunda + "' WHERE Id = -1")));
            Assert.Equal(0, Contar(Primeira));
            // A table with no rows is refused as well.
            Assert.Throws<Exception>(() => dal.ExecutarporDataTable(Comandos()));
        }

        [Fact]
        public void ExecutarQuery_DevolveAsLinhasNullSemLinhasEFalhaSemConsulta()
        {
            dal.Criar(new Idioma { Descricao = Primeira });
            DataTable tabela = dal.ExecutarQuery("SELECT Id, Descricao FROM Idioma WHERE Descricao = '" + Primeira + "'");
            Assert.Equal(Primeira, Assert.Single(tabela.Rows.Cast<DataRow>())["Descricao"]);
            // A query with no matching row gives null, not an empty table.
            Assert.Null(dal.ExecutarQuery("SELECT Id FROM Idioma WHERE Descricao = '" + Segunda + "'"));
            // Assert.Throws accepts only the exact type, so these checks need GenericDAL to throw
            // a plain Exception.
            Assert.Throws<Exception>(() => dal.ExecutarQuery(""));
        }

        [Fact]
        public void ExecutarProcedure_DevolveOCodigoEAMensagemDaProcedure()
        {
            Hashtable prm = new Hashtable();
            prm["@prmIdEmpresa"] = 42L;
            prm["@prmIdLocalDestino"] = 1;
            prm["@prmIdTipoFaturamento"] = 2;
            prm["@prmIdUsuarioCadastro"] = 3;
            prm["@prmDataVenda"] = new DateTime(2024, 3, 5);
            DataRow linha = Assert.Single(dal.ExecutarProcedure("prcFaturamento", prm).Rows.Cast<DataRow>());
            Assert.Equal("0", linha["codigo"]);
            // The procedure's message joins the company key and the sale date written day first:
            // 42 and 5 March 2024 give the text below.
            Assert.Equal("Faturamento da empresa 42 em 05/03/2024", linha["mensagem"]);
            // Null parameters make the call throw.
            Assert.Throws<Exception>(() => dal.ExecutarProcedure("prcFaturamento", null));
        }
    }
}
