/*
 * Runs a series of GenericDAL calls against the Empresa table: two rows are made, read by key, by
 * a criterion and by an HQL query, and updated through the entity and through raw SQL. The rows
 * are then read back as a DataTable, passed to a stored procedure and deleted last. Every later
 * step uses the Id values that the two create calls leave on the entities, so the creates must
 * come first and the deletes last.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Entity;
using DAL.Persistence;

namespace Exemplo
{
    /// <summary>
    /// A program that calls the library, with the stand-in database started
    /// (bash stubs/database/start.sh). It deletes the rows it makes, so it runs again as before.
    /// </summary>
    class Program
    {
        static void Main()
        {
            GenericDAL dal = new GenericDAL();

            Empresa primeira = new Empresa { Nome = "Beta Naval", CNPJ = "11.111.111/0001-11", Tipo = 'M' };
            // Criar's result is printed as is, and the generated key is read back from the same
            // object afterwards.
            Console.WriteLine("Criar: " + dal.Criar(primeira) + ", Id " + primeira.Id);
            Empresa segunda = (Empresa)dal.CriarComRetorno(new Empresa { Nome = "Alfa Offshore", CNPJ = "22.222.222/0001-22", Tipo = 'F' });
            Console.WriteLine("CriarComRetorno: Id " + segunda.Id);

            Empresa lida = (Empresa)dal.ObterPorId(typeof(Empresa), primeira.Id);
            Console.WriteLine("ObterPorId: " + lida.Nome);
            lida.Telefone = "21 5555-0000";
            Console.WriteLine("Atualizar: " + dal.Atualizar(lida));

            foreach (Empresa empresa in dal.ListarTodos(typeof(Empresa), "Nome"))
            {
                Console.WriteLine("ListarTodos por Nome: " + empresa.Id + " " + empresa.Nome);
            }
            // With a property name, its type and the value as text, ObterPorCriterio finds the
            // single row whose CNPJ equals that of the second company.
            Empresa porCnpj = (Empresa)dal.ObterPorCriterio(typeof(Empresa), "CNPJ", typeof(string), segunda.CNPJ);
            Console.WriteLine("ObterPorCriterio: " + porCnpj.Nome);
            foreach (Empresa empresa in dal.ListarPorHQL("from Empresa e where e.Telefone is not null"))
            {
                Console.WriteLine("ListarPorHQL: " + empresa.Nome + " " + empresa.Telefone);
            }

            DataTable comandos = new DataTable();
            comandos.Columns.Add("sql");
            // Each row of the one sql column holds one statement for ExecutarporDataTable to run.
            comandos.Rows.Add("UPDATE Empresa SET Responsavel = 'Maria' WHERE Id = " + primeira.Id);
            comandos.Rows.Add("UPDATE Empresa SET Responsavel = 'Joao' WHERE Id = " + segunda.Id);
            Console.WriteLine("ExecutarporDataTable: " + dal.ExecutarporDataTable(comandos));
            // ExecutarQuery gives null when no row matches, as the tests show, so this loop counts
            // on the two rows made above.
            DataTable consulta = dal.ExecutarQuery("SELECT Id, Nome, Responsavel FROM Empresa WHERE Id IN (" + primeira.Id + ", " + segunda.Id + ")");
            foreach (DataRow linha in consulta.Rows)
            {
                Console.WriteLine("ExecutarQuery: " + linha["Id"] + " " + linha["Nome"] + " " + linha["Responsavel"]);
            }

            Hashtable prm = new Hashtable();
            prm["@prmIdEmpresa"] = (long)primeira.Id;
            prm["@prmIdLocalDestino"] = 1;
            prm["@prmIdTipoFaturamento"] = 1;
            prm["@prmIdUsuarioCadastro"] = 1;
            prm["@prmDataVenda"] = DateTime.Today;
            DataRow retorno = dal.ExecutarProcedure("prcFaturamento", prm).Rows[0];
            Console.WriteLine("ExecutarProcedure: " + retorno["codigo"] + " " + retorno["mensagem"]);

            // Deleting lida removes the first row, since it was read by that row's Id; deleting
            // both lets the program run again.
            Console.WriteLine("Excluir: " + dal.Excluir(lida) + " " + dal.Excluir(segunda));
        }
    }
}
