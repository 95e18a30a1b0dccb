/*
 * Exercises GenericDAL's NHibernate methods, each test making rows marked with its own Guid,
 * checking them through other calls and deleting them again. The static dal is shared by every
 * test, and the assembly-level attribute stops xUnit from running test classes side by side, so
 * these tests and ExecucaoSqlTests never use the database at once. The argument lists of
 * ObterPorCriterio and ListarTodos are checked in their several forms: property with value,
 * property with type and value as text, several filters in a row, and an optional ordering
 * property at the end.
 */
using System;
using System.Collections;
using System.Linq;
using DAL.Entity;
using DAL.Entity.SDI;
using DAL.Persistence;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DAL.Tests
{
    /// <summary>
    /// The NHibernate methods of GenericDAL against the started stand-in database. Each test makes
    /// its own rows, marked with a new Guid, and deletes them again.
    /// </summary>
    public class GenericDALTests
    {
        private static readonly GenericDAL dal = new GenericDAL();

        private static string Marca()
        {
            // Format N gives 32 hex digits with no dashes, new on each call, so a test finds only
            // its own rows.
            return Guid.NewGuid().ToString("N");
        }

        private static Empresa NovaEmpresa(string nome, string cnpj, char tipo)
        {
            Empresa empresa = new Empresa { Nome = nome, CNPJ = cnpj, Tipo = tipo };
            // Criar fills the generated Id into the same object, which later lookups use.
            dal.Criar(empresa);
            return empresa;
        }

        private static int[] Ids(IList empresas)
        {
            // Casts each item, so only lists of Empresa may be passed.
            return empresas.Cast<Empresa>().Select(e => e.Id).ToArray();
        }

        [Fact]
        public void Construtor_LeAConfiguracaoEOsMapeamentosDoDAL()
        {
            GenericDAL novo = new GenericDAL();
            // Only a list is required, empty or not, showing that the configuration and mappings
            // load.
            Assert.NotNull(novo.ListarTodos(typeof(Perfil)));
        }

        [Fact]
        public void Criar_InsereALinha()
        {
            string marca = Marca();
            Assert.True(dal.Criar(new Idioma { Descricao = marca }));
            // ListarTodos with a property and a value filters by equality.
            IList lidos = dal.ListarTodos(typeof(Idioma), "Descricao", marca);
            Assert.Single(lidos);
            dal.Excluir(lidos[0]);
        }

        [Fact]
        public void CriarComRetorno_DevolveAMesmaInstanciaComAChaveGerada()
        {
            Perfil perfil = new Perfil { Descricao = Marca() };
            Perfil retorno = (Perfil)dal.CriarComRetorno(perfil);
            // Same reference: CriarComRetorno sets the key on the given object and returns it.
            Assert.Same(perfil, retorno);
            Assert.Equal(perfil.Descricao, ((Perfil)dal.ObterPorId(typeof(Perfil), retorno.Id)).Descricao);
            dal.Excluir(retorno);
        }

        [Fact]
        public void Atualizar_GravaAEntidadeDesligada()
        {
            TipoDocumento tipo = (TipoDocumento)dal.CriarComRetorno(new TipoDocumento { Descricao = "antes" });
            tipo.Descricao = "depois";
            // The entity was saved by an earlier call and changed outside it, so Atualizar must
            // write a detached object.
            Assert.True(dal.Atualizar(tipo));
            Assert.Equal("depois", ((TipoDocumento)dal.ObterPorId(typeof(TipoDocumento), tipo.Id)).Descricao);
            dal.Excluir(tipo);
        }

        [Fact]
        public void AtualizarComRetorno_GravaEDevolveAEntidade()
        {
            Usuario usuario = (Usuario)dal.CriarComRetorno(new Usuario { Login = Marca(), Senha = "a" });
            usuario.Senha = "b";
            // AtualizarComRetorno gives back the same reference it was passed.
            Assert.Same(usuario, dal.AtualizarComRetorno(usuario));
            Assert.Equal("b", ((Usuario)dal.ObterPorId(typeof(Usuario), usuario.Id)).Senha);
            dal.Excluir(usuario);
        }

        [Fact]
        public void Excluir_RemoveALinha()
        {
            Idioma idioma = (Idioma)dal.CriarComRetorno(new Idioma { Descricao = Marca() });
            Assert.True(dal.Excluir(idioma));
            // After deletion, lookup by key gives null rather than throwing.
            Assert.Null(dal.ObterPorId(typeof(Idioma), idioma.Id));
        }

        [Fact]
        public void ObterPorId_DevolveALinhaOuNull()
        {
            Empresa empresa = NovaEmpresa(Marca(), Marca(), 'M');
            Assert.Equal(empresa.Nome, ((Empresa)dal.ObterPorId(typeof(Empresa), empresa.Id)).Nome);
            Assert.Null(dal.ObterPorId(typeof(Empresa), -1));
            // Opi has a string key; a fresh marker matches no row, so the result is null.
            Assert.Null(dal.ObterPorId(typeof(Opi), Marca()));
            dal.Excluir(empresa);
        }

        [Fact]
        public void ObterPorCriterio_UmaLinhaNullParaNenhumaEErroParaVarias()
        {
            string cnpj = Marca();
            Empresa a = NovaEmpresa("A", cnpj, 'M');
            // Both companies share one CNPJ, so filtering on CNPJ alone matches two rows.
            Empresa b = NovaEmpresa("B", cnpj, 'F');
            try
            {
                // Value given as text with its type: the Id is converted back from
                // a.Id.ToString().
                Assert.Equal(a.Id, ((Empresa)dal.ObterPorCriterio(typeof(Empresa), "Id", typeof(int), a.Id.ToString())).Id);
                Assert.Equal(b.Id, ((Empresa)dal.ObterPorCriterio(typeof(Empresa), "CNPJ", typeof(string), cnpj, "Nome", typeof(string), "B")).Id);
                Assert.Equal(a.Id, ((Empresa)dal.ObterPorCriterio(typeof(Empresa), "CNPJ", typeof(string), cnpj, "Nome", typeof(string), "A", "Tipo", typeof(char), "M")).Id);
                // Pair form: a property and a value already of the right type, here an int.
                Assert.Equal(b.Id, ((Empresa)dal.ObterPorCriterio(typeof(Empresa), "Id", b.Id)).Id);
                // No row named C has this CNPJ, so the result is null.
                Assert.Null(dal.ObterPorCriterio(typeof(Empresa), "CNPJ", typeof(string), cnpj, "Nome", typeof(string), "C"));
                // Two matching rows make ObterPorCriterio throw instead of picking one.
                Assert.Throws<Exception>(() => dal.ObterPorCriterio(typeof(Empresa), "CNPJ", typeof(string), cnpj));
            }
            finally
            {
                dal.Excluir(a);
                dal.Excluir(b);
            }
        }

        [Fact]
        public void ListarTodos_OrdenaPelaPropriedadeEFiltraPorIgualdades()
        {
            string cnpj = Marca();
            // b is made before a, so an order that followed creation would put b first; sorting by
            // Nome (A before B) must put a first.
            Empresa b = NovaEmpresa("B" + cnpj, cnpj, 'F');
            Empresa a = NovaEmpresa("A" + cnpj, cnpj, 'M');
            try
            {
                int[] todas = Ids(dal.ListarTodos(typeof(Empresa), "Nome"));
                Assert.True(Array.IndexOf(todas, a.Id) < Array.IndexOf(todas, b.Id));
                Assert.Contains(a.Id, Ids(dal.ListarTodos(typeof(Empresa))));
                Assert.Equal(new[] { a.Id, b.Id }, Ids(dal.ListarTodos(typeof(Empresa), "CNPJ", cnpj, "Nome")));
                // The same filter with the value passed as object; the result must match the
                // string form above.
                Assert.Equal(new[] { a.Id, b.Id }, Ids(dal.ListarTodos(typeof(Empresa), "CNPJ", (object)cnpj, "Nome")));
                Assert.Equal(new[] { a.Id, b.Id }, Ids(dal.ListarTodos(typeof(Empresa), "CNPJ", typeof(string), cnpj, "Nome")));
                // Two filters as triples, Tipo given as char with text F; only b is F.
                Assert.Equal(new[] { b.Id }, Ids(dal.ListarTodos(typeof(Empresa), "CNPJ", typeof(string), cnpj, "Tipo", typeof(char), "F", "Nome")));
                Assert.Equal(new[] { b.Id }, Ids(dal.ListarTodos(typeof(Empresa), "Id", b.Id, "Nome")));
                // A repeated filter still yields a single row.
                Assert.Equal(new[] { a.Id }, Ids(dal.ListarTodos(typeof(Empresa), "Id", a.Id, "Id", a.Id, "Nome")));
                // A char value in the pair form filters Tipo.
                Assert.Contains(a.Id, Ids(dal.ListarTodos(typeof(Empresa), "Tipo", 'M', "Nome")));
                Assert.DoesNotContain(b.Id, Ids(dal.ListarTodos(typeof(Empresa), "Tipo", 'M', "Nome")));
            }
            finally
            {
                dal.Excluir(a);
                dal.Excluir(b);
            }

            string descricao = Marca();
            DateTime data = new DateTime(2024, 3, 5, 10, 20, 30, 123);
            HistoricoDI historico = (HistoricoDI)dal.CriarComRetorno(new HistoricoDI { Descricao = descricao, Data = data });
            // Same description with Data one day later, so the Data filter below must exclude it.
            dal.Criar(new HistoricoDI { Descricao = descricao, Data = data.AddDays(1) });
            // Descricao and Data filters in pairs, ordered by Id.
            IList porData = dal.ListarTodos(typeof(HistoricoDI), "Descricao", descricao, "Data", data, "Id");
            Assert.Equal(historico.Id, ((HistoricoDI)Assert.Single(porData)).Id);
            // Both HistoricoDI rows share the description, so this loop deletes them.
            foreach (object linha in dal.ListarTodos(typeof(HistoricoDI), "Descricao", descricao))
            {
                dal.Excluir(linha);
            }
        }

        [Fact]
        public void ListarPorHQL_ExecutaAConsulta()
        {
            Idioma idioma = (Idioma)dal.CriarComRetorno(new Idioma { Descricao = Marca() });
            IList lidos = dal.ListarPorHQL("from Idioma i where i.Descricao = '" + idioma.Descricao + "'");
            Assert.Equal(idioma.Id, ((Idioma)Assert.Single(lidos)).Id);
            dal.Excluir(idioma);
        }

        [Fact]
        public void Criar_DeUmaOpiComChaveExistenteFalhaEMantemAPrimeira()
        {
            // Opi's key is the string Id set here, not a generated one.
            Opi opi = new Opi { Id = Marca(), Proposta = "primeira", DataAbertura = new DateTime(2024, 1, 2) };
            dal.Criar(opi);
            Opi repetida = new Opi { Id = opi.Id, Proposta = "segunda", DataAbertura = new DateTime(2024, 1, 3) };
            // A second insert with the same key throws a plain Exception, and the stored row keeps
            // the first Proposta.
            Assert.Throws<Exception>(() => dal.Criar(repetida));
            Assert.Equal("primeira", ((Opi)dal.ObterPorId(typeof(Opi), opi.Id)).Proposta);
            dal.Excluir(opi);
        }

        [Fact]
        public void CadaEntidade_GravaELeDeVoltaPeloMapeamento()
        {
            string marca = Marca();
            // Next's upper bound is exclusive, so numero runs from 1 to int.MaxValue - 1; it is
            // the user id for the four user-linked entities, so a random value makes clashes with
            // rows of other runs unlikely.
            int numero = new Random().Next(1, int.MaxValue);
            // Read-back dates are compared for equality with this value, so the mapping must keep
            // its 123 milliseconds.
            DateTime data = new DateTime(2024, 3, 5, 10, 20, 30, 123);

            // Tipo is left unset, so '\0' is expected when the row is read.
            Empresa empresa = new Empresa { Nome = marca, RazaoSocial = "Razao", CNPJ = "12", Responsavel = "Resp", Telefone = "55", Email = "e@x" };
            Idioma idioma = new Idioma { Descricao = marca };
            Opi opi = new Opi { Id = marca, CodEmpresa = 3, Proposta = "P", Ncc = "N", Embarcacao = "E", DataAbertura = data, DataFechamento = data.AddDays(2) };
            TipoDocumento tipo = new TipoDocumento { Descricao = marca };
            Usuario usuario = new Usuario { Login = marca, Senha = "s" };
            DeclaracaoIngresso declaracao = new DeclaracaoIngresso { IdIngressante = 4, Empresa = 'C', OPI = marca, DataInicial = data, DataFinal = data.AddDays(1), Estado = 2 };
            HistoricoDI historico = new HistoricoDI { IdDeclaracaoIngresso = 5, Descricao = marca, Data = data, IdUsuario = 6 };
            // Dates and paths left unset here are expected back as null.
            Ingressante ingressante = new Ingressante { Nome = marca, IdEmpresa = 7, CPF = "123", CTPSNumero = 8, CTPSSerie = "S", ASONumero = 9, ASODataEmissao = data, NR33Numero = 10, NR33DataValidade = data, Tipo = 'T', Estrangeiro = 'N', PassaporteNumero = "011B", PathContrato = "/c" };
            OpiUsuario opiUsuario = new OpiUsuario { IdOpi = marca, IdUsuario = numero };
            Perfil perfil = new Perfil { Descricao = marca };
            UsuarioDadosPessoais dados = new UsuarioDadosPessoais { IdUsuario = numero, Nome = marca, Email = "d@x", IdTipoDocumento = 1, Documento = "D", IdIdioma = 2, Estrangeiro = 'S', PassaporteNumero = "012A", PassaporteDataEmissao = data };
            UsuarioPerfil usuarioPerfil = new UsuarioPerfil { IdUsuario = numero, IdPerfil = 13 };
            UsuarioResp resp = new UsuarioResp { IdUsuarioResponsavel = numero, IdUsuario = 14, Data = data };
            // Created in this order and deleted in the same order at the end.
            object[] entidades = { empresa, idioma, opi, tipo, usuario, declaracao, historico, ingressante, opiUsuario, perfil, dados, usuarioPerfil, resp };
            foreach (object entidade in entidades)
            {
                Assert.True(dal.Criar(entidade));
            }

            Empresa e = (Empresa)dal.ObterPorId(typeof(Empresa), empresa.Id);
            Assert.Equal(new object[] { marca, "Razao", "12", "Resp", "55", "e@x", '\0' }, new object[] { e.Nome, e.RazaoSocial, e.CNPJ, e.Responsavel, e.Telefone, e.Email, e.Tipo });
            Assert.Equal(marca, ((Idioma)dal.ObterPorId(typeof(Idioma), idioma.Id)).Descricao);
            Opi o = (Opi)dal.ObterPorId(typeof(Opi), marca);
            Assert.Equal(new object[] { 3, "P", "N", "E", data, data.AddDays(2) }, new object[] { o.CodEmpresa, o.Proposta, o.Ncc, o.Embarcacao, o.DataAbertura, o.DataFechamento });
            Assert.Equal(marca, ((TipoDocumento)dal.ObterPorId(typeof(TipoDocumento), tipo.Id)).Descricao);
            Usuario u = (Usuario)dal.ObterPorId(typeof(Usuario), usuario.Id);
            Assert.Equal(new[] { marca, "s" }, new[] { u.Login, u.Senha });
            DeclaracaoIngresso di = (DeclaracaoIngresso)dal.ObterPorId(typeof(DeclaracaoIngresso), declaracao.Id);
            Assert.Equal(new object[] { 4, 'C', marca, data, data.AddDays(1), 2 }, new object[] { di.IdIngressante, di.Empresa, di.OPI, di.DataInicial, di.DataFinal, di.Estado });
            HistoricoDI h = (HistoricoDI)dal.ObterPorId(typeof(HistoricoDI), historico.Id);
            Assert.Equal(new object[] { 5, marca, data, 6 }, new object[] { h.IdDeclaracaoIngresso, h.Descricao, h.Data, h.IdUsuario });
            Ingressante i = (Ingressante)dal.ObterPorId(typeof(Ingressante), ingressante.Id);
            Assert.Equal(new object[] { marca, 7, "123", 8, "S", 9, data, null, 10, null, data, 'T', 'N', "011B", null, null, "/c", null },
                new object[] { i.Nome, i.IdEmpresa, i.CPF, i.CTPSNumero, i.CTPSSerie, i.ASONumero, i.ASODataEmissao, i.ASODataValidade, i.NR33Numero, i.NR33DataEmissao, i.NR33DataValidade, i.Tipo, i.Estrangeiro, i.PassaporteNumero, i.PassaporteDataEmissao, i.PassaporteDataValidade, i.PathContrato, i.PathQualificacaoCivil });
            OpiUsuario ou = (OpiUsuario)dal.ObterPorId(typeof(OpiUsuario), opiUsuario.Id);
            Assert.Equal(new object[] { marca, numero }, new object[] { ou.IdOpi, ou.IdUsuario });
            Assert.Equal(marca, ((Perfil)dal.ObterPorId(typeof(Perfil), perfil.Id)).Descricao);
            // UsuarioDadosPessoais is read by numero, the IdUsuario it was given, which serves as
            // its key here.
            UsuarioDadosPessoais d = (UsuarioDadosPessoais)dal.ObterPorId(typeof(UsuarioDadosPessoais), numero);
            Assert.Equal(new object[] { marca, "d@x", 1, "D", 2, 'S', "012A", data, null },
                new object[] { d.Nome, d.Email, d.IdTipoDocumento, d.Documento, d.IdIdioma, d.Estrangeiro, d.PassaporteNumero, d.PassaporteDataEmissao, d.PassaporteDataValidade });
            UsuarioPerfil up = (UsuarioPerfil)dal.ObterPorId(typeof(UsuarioPerfil), usuarioPerfil.Id);
            Assert.Equal(new[] { numero, 13 }, new[] { up.IdUsuario, up.IdPerfil });
            // UsuarioResp is found by its two user ids rather than by key.
            UsuarioResp r = (UsuarioResp)dal.ObterPorCriterio(typeof(UsuarioResp), "IdUsuarioResponsavel", typeof(int), numero.ToString(), "IdUsuario", typeof(int), "14");
            Assert.Equal(data, r.Data);

            foreach (object entidade in entidades)
            {
                Assert.True(dal.Excluir(entidade));
            }
        }
    }
}
