/*
 * Gives the data layer two ways to reach the database. The first is NHibernate, through a session
 * factory built from configuration when the object is constructed. The second is raw OLE DB
 * commands against a SQL Server connection string read from the SqlServer app setting. Every
 * NHibernate method opens its own session from that factory, keeps it and any transaction, query
 * or criteria in instance fields, does one unit of work and closes the session in a finally block,
 * so no session outlives a call and returned entities come back detached. The OLE DB methods open
 * and close their own connection per call and never touch the NHibernate fields; failures are
 * either rethrown unchanged or wrapped in a plain Exception carrying the original text.
 */
using System;
using System.Data;
using System.Configuration; 

using System.Data.OleDb;

using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using System.Collections;
using Configuration = NHibernate.Cfg.Configuration;

namespace DAL.Persistence
{
    public class GenericDAL
    {
        /// <summary>
        /// Built once per instance by Init and read by every NHibernate method; a second GenericDAL
        /// builds its own factory rather than sharing this one.
        /// </summary>
        private ISessionFactory Factory;
        /// <summary>
        /// Session, Transaction, Query and Criteria are overwritten on each call and only hold the
        /// objects of the most recent call; no method reads a value left by an earlier call.
        /// </summary>
        private ISession Session;
        private ITransaction Transaction;
        private IQuery Query;
        private ICriteria Criteria;

        /// <summary>
        /// All configuration work happens during construction, so a missing or invalid NHibernate
        /// configuration or mapping surfaces as an exception from new GenericDAL().
        /// </summary>
        public GenericDAL()
        {                
            Init();                       
        }    
            
        private void Init()
        {
            try
            {
                //Realiza a leitura do arquivo de configuração.
                Configuration CFG = new Configuration();
                //Configurações do nhibernate.cfg.xml
                CFG.Configure();
                
                //Mapeamentos do Hibernate.
                CFG.AddAssembly("DAL");                
                // The factory is built after Configure and AddAssembly, since mappings added to
                // the Configuration after BuildSessionFactory would not reach this factory.
                Factory = CFG.BuildSessionFactory();
                
            }
            catch 
            {                    
                // The bare throw rethrows the original exception with its stack trace intact; the
                // catch adds no handling of its own.
                throw;
            }
        }

        #region Methods Comun
        /// <summary>
        /// Saves a new entity in its own session and transaction; it returns true on success and
        /// never returns false, since every failure ends in an exception.
        /// </summary>
        public bool Criar(object Object)
        {
            // Cleared first so that a transaction left from an earlier call isn't rolled back if
            // BeginTransaction fails below.
            Transaction = null;
            // OpenSession sits outside the try, so a failure here propagates directly and the
            // finally block with Session.Close doesn't run.
            Session = Factory.OpenSession();
            try
            {
                Transaction = Session.BeginTransaction();
                Session.Save(Object);
                Transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (Transaction != null)
                {
                    try
                    {
                        // If the rollback itself fails, its exception is thrown in place of the
                        // original error, whose text is then lost.
                        Transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }
                }
                // Wraps the failure in a plain Exception whose message is the full ToString() of
                // the original, type name and stack trace included; callers can no longer catch it
                // by its original type, and InnerException is not set.
                throw new Exception(e.ToString());
            }
            finally
            {
                // Runs on success and failure alike once the session has opened, so it is closed
                // before the method returns or throws.
                Session.Close();
            }          
        }

        /// <summary>
        /// Same flow as Criar, but returns the object it was given; when the mapping generates the
        /// identifier, Save assigns it to this same instance, so callers can read the new id from
        /// the return value.
        /// </summary>
        public object CriarComRetorno(object Dados)
        {            
            Transaction = null;
            Session = Factory.OpenSession();
            try
            {
                Transaction = Session.BeginTransaction();
                Session.Save(Dados);
                Transaction.Commit();
                return Dados;
            }
            catch (Exception e)
            {
                // Here the null check sits inside the try, so only a failing Rollback reaches the
                // inner catch.
                try
                {
                    if (Transaction != null)
                    {
                        Transaction.Rollback();

                    }

                }
                catch (Exception ex)
                {
                    // Unlike Criar, the wrapping keeps only Message, so the original stack trace
                    // and exception type name are dropped.
                    throw new Exception("Erro: " + ex.Message);
                }
                throw new Exception("Erro: " + e.Message);
            }
            finally
            {
                Session.Close();
            }
        }
        
        /// <summary>
        /// Updates the row of the given object; because the session is brand new, the object is
        /// always handled as detached and Update reattaches it. Returns true or throws, as Criar
        /// does.
        /// </summary>
        public bool Atualizar(object Object)
        {
            Transaction = null;
            Session = Factory.OpenSession();
            try
            {
                Transaction = Session.BeginTransaction();
                Session.Update(Object);
                Transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (Transaction != null)
                {
                    try
                    {
                        Transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }
                }
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Update counterpart of CriarComRetorno: returns the same instance it received, with the
        /// same Message-only error wrapping.
        /// </summary>
        public object AtualizarComRetorno(object Dados)
        {
            Transaction = null;
            Session = Factory.OpenSession();
            try
            {
                Transaction = Session.BeginTransaction();
                Session.Update(Dados);
                Transaction.Commit();
                return Dados;
            }
            catch (Exception e)
            {
                try
                {
                    if (Transaction != null)
                    {
                        Transaction.Rollback();

                    }

                }
                catch (Exception ex)
                {
                    throw new Exception("Erro: " + ex.Message);
                }
                throw new Exception("Erro: " + e.Message);
            }
            finally
            {
                Session.Close();
            }
        }
        
        /// <summary>
        /// Deletes the row of the given entity inside its own transaction; the object needs an
        /// identifier NHibernate can match to a row, and the result is true or an exception as in
        /// Criar.
        /// </summary>
        public bool Excluir(object Object)
        {
            Transaction = null;
            Session = Factory.OpenSession();
            try
            {
                Transaction = Session.BeginTransaction();
                Session.Delete(Object);
                Transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (Transaction != null)
                {
                    try
                    {
                        Transaction.Rollback();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }
                }
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        #endregion

        #region Methods Obter

        /// <summary>
        /// Loads one entity by primary key with ISession.Get, which returns null when no row
        /// matches rather than throwing.
        /// </summary>
        public object ObterPorId(Type Objeto, int Id)
        {
            Session = Factory.OpenSession();
            try
            {
                return Session.Get(Objeto, Id);
            }
            catch
            {                
                throw;
            }
            finally
            {
                // The session closes before the entity reaches the caller, so any lazy association
                // on it that wasn't loaded yet can't be loaded afterwards.
                Session.Close();
            }            
        }

        /// <summary>
        /// Same as the int overload; the overloads differ only in the runtime type of the id, which
        /// NHibernate checks against the mapped identifier type.
        /// </summary>
        public object ObterPorId(Type Objeto, long Id)
        {
            Session = Factory.OpenSession();
            try
            {
                return Session.Get(Objeto, Id);
            }
            catch
            {                
                throw;
            }
            finally
            {
                Session.Close();
            }            
        }

        public object ObterPorId(Type Objeto, string Id)
        {
            Session = Factory.OpenSession();
            try
            {
                return Session.Get(Objeto, Id);
            }
            catch
            {                
                throw;
            }
            finally
            {
                Session.Close();
            }            
        }

        /// <summary>
        /// Finds one entity whose mapped property Coluna equals Criterio converted to TipoCriterio.
        /// For example "42" with typeof(int) becomes the int 42, while "abc" with typeof(int)
        /// throws a FormatException that is wrapped like any other error.
        /// </summary>
        public object ObterPorCriterio(Type Objeto, string Coluna, Type TipoCriterio, string Criterio)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto);
                Criteria.Add(Restrictions.Eq(Coluna, Convert.ChangeType(Criterio, TipoCriterio)));
                // UniqueResult returns null when nothing matches and throws when more than one row
                // matches.
                return Criteria.UniqueResult();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Two-condition form of the converting lookup; each value is converted with its own type,
        /// and more than one match still throws from UniqueResult.
        /// </summary>
        public object ObterPorCriterio(Type Objeto, string Coluna1, Type TipoCriterio1, string Criterio1, string Coluna2, Type TipoCriterio2, string Criterio2)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto);
                Criteria.Add(Restrictions.Eq(Coluna1, Convert.ChangeType(Criterio1, TipoCriterio1)));
                Criteria.Add(Restrictions.Eq(Coluna2, Convert.ChangeType(Criterio2, TipoCriterio2)));
                // The two restrictions are combined with AND.
                return Criteria.UniqueResult();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Three-condition form; all three equalities must hold for a row to match.
        /// </summary>
        public object ObterPorCriterio(Type Objeto, string Coluna1, Type TipoCriterio1, string Criterio1, string Coluna2, Type TipoCriterio2, string Criterio2, string Coluna3, Type TipoCriterio3, string Criterio3)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto);
                Criteria.Add(Restrictions.Eq(Coluna1, Convert.ChangeType(Criterio1, TipoCriterio1)));
                Criteria.Add(Restrictions.Eq(Coluna2, Convert.ChangeType(Criterio2, TipoCriterio2)));
                Criteria.Add(Restrictions.Eq(Coluna3, Convert.ChangeType(Criterio3, TipoCriterio3)));
                return Criteria.UniqueResult();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Takes the criterion as an int, so no conversion step runs; the mapped property must be
        /// of a type that compares with an int.
        /// </summary>
        public object ObterPorCriterio(Type Objeto, string Coluna, int Criterio)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto);
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.UniqueResult();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }
        #endregion

        #region Methods Listar

        /// <summary>
        /// Returns every row of the mapped type in whatever order the database yields, since no
        /// ordering is added; an empty table gives an empty list.
        /// </summary>
        public IList ListarTodos(Type Objeto)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto);
                // List loads all results before the finally block closes the session, so the
                // returned list stays usable after the call.
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());            
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Adds ascending order on the mapped property named by ColunaOrdem; a name that isn't a
        /// mapped property makes List throw, and that error comes back wrapped.
        /// </summary>
        public IList ListarTodos(Type Objeto, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Adding the order before the restriction changes nothing, because criteria keeps
        /// restrictions and orders apart and places each in its own clause of the generated SQL.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna, string Criterio, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Both integer equalities must hold; results come sorted ascending by ColunaOrdem.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna1, int Criterio1, string Coluna2, int Criterio2, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna1, Criterio1));
                Criteria.Add(Restrictions.Eq(Coluna2, Criterio2));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Combines a string equality with an exact DateTime equality, so any time part on
        /// Criterio2 must match the stored value as well.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna1, string Criterio1, string Coluna2, DateTime Criterio2, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna1, Criterio1));
                Criteria.Add(Restrictions.Eq(Coluna2, Criterio2));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// The char criterion is passed through unconverted, so the mapped property has to be of a
        /// type that compares with a char.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna, char Criterio, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// The only three-argument overload, so every such call lands here; the value goes through
        /// unconverted and its runtime type must fit the mapped property, and no ordering is added.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna, object Criterio)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto);
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Among the four-argument overloads, C# picks the string, char, int or long version when
        /// the argument's static type matches one; this object version takes the rest, such as a
        /// boxed value or a decimal.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna, object Criterio, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// The value keeps its int type when handed to the restriction, as the long overload below
        /// keeps its long.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna, int Criterio, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        public IList ListarTodos(Type Objeto, string Coluna, long Criterio, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna, Criterio));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Sorted list counterpart of the converting ObterPorCriterio: the text is converted with
        /// Convert.ChangeType before comparison, and any number of matches is allowed.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna1, Type TipoCriterio1, string Criterio1, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna1, Convert.ChangeType(Criterio1, TipoCriterio1)));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Two converted equalities joined with AND, sorted ascending by ColunaOrdem.
        /// </summary>
        public IList ListarTodos(Type Objeto, string Coluna1, Type TipoCriterio1, string Criterio1, string Coluna2, Type TipoCriterio2, string Criterio2, string ColunaOrdem)
        {
            Session = Factory.OpenSession();
            try
            {
                Criteria = Session.CreateCriteria(Objeto).AddOrder(Order.Asc(ColunaOrdem));
                Criteria.Add(Restrictions.Eq(Coluna1, Convert.ChangeType(Criterio1, TipoCriterio1)));
                Criteria.Add(Restrictions.Eq(Coluna2, Convert.ChangeType(Criterio2, TipoCriterio2)));
                return Criteria.List();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                Session.Close();
            }
        }

        /// <summary>
        /// Runs an HQL string exactly as given, written with entity and property names rather than
        /// table and column names; List loads the results before the session closes.
        /// </summary>
        public IList ListarPorHQL(string Hql)
        {
            Session = Factory.OpenSession();
            try
            {
                Query = Session.CreateQuery(Hql);
                return Query.List();
            }
            catch (Exception ex)
            {
                // Only the message is kept when wrapping, so HQL syntax errors surface as their
                // text alone.
                throw new Exception(ex.Message);                   
            }
            finally
            {
                Session.Close();
            }
        }      
        #endregion
        #region Transaçao
        /// <summary>
        /// Runs the first column of each row as a SQL statement on one OLE DB connection inside a
        /// single transaction, and commits only if no statement reports zero affected rows. Any
        /// failure rolls back every statement and rethrows; the method returns true on success and
        /// never false.
        /// </summary>
        public bool ExecutarporDataTable(DataTable tabela)
        {
            OleDbConnection conn = null;
            OleDbCommand comando = null;
            OleDbTransaction trans = null;
            int iresult = 0;
            string conection;
            try
            {
                // An empty table is rejected before any connection opens, so trans is still null
                // and the catch skips the rollback.
                if (tabela.Rows.Count == 0)
                {
                    throw new Exception("A tabela está vazia!");
                }

                conection = ConfigurationManager.AppSettings["SqlServer"];
                // The SqlServer app setting supplies everything after the provider, which is
                // prepended here as SQLOLEDB.
                conn = new OleDbConnection("Provider=SQLOLEDB;" + conection);

                conn.Open();

                comando = new OleDbCommand();

                comando.CommandType = CommandType.Text;
                comando.Connection = conn;

                //Inicia a Transação no BD selecionado.
                trans = conn.BeginTransaction();
                // The command has to be enlisted in the transaction explicitly; OLE DB refuses to
                // execute a command on a connection with a pending local transaction unless the
                // command's Transaction property is set.
                comando.Transaction = trans;


                foreach (DataRow linha in tabela.Rows)
                {
                    // Only the first column is read as statement text; any other columns in the
                    // row are ignored.
                    comando.CommandText = linha.ItemArray[0].ToString();
                    iresult = comando.ExecuteNonQuery();
                    // Only exactly 0 aborts; ExecuteNonQuery reports -1 for statements that don't
                    // count rows, such as DDL, and those pass. With three rows where the second
                    // updates nothing, the first change is rolled back and the third never runs.
                    if (iresult == 0)
                    {
                        throw new Exception("A linha " + linha[0].ToString() + " não pode ser incluída!");
                    }

                }
                trans.Commit();

                return true;
            }
            catch
            {
                // trans is null when the failure came before BeginTransaction, as with the
                // empty-table check or a failed Open.
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw;
            }
            finally
            {
                // Closes only a connection that actually reached the Open state.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                    comando = null;
                    conn = null;

                }
            }

        }

        /// <summary>
        /// Runs one SQL text and returns its rows as a DataTable, or null when the result has no
        /// rows, so callers must test for null rather than for an empty table.
        /// </summary>
        public DataTable ExecutarQuery(string strqry)
        {
            OleDbConnection conn = null;
            OleDbCommand comando = null;
            DataTable table = null;
            string conection;            
            OleDbDataReader reader;
            try
            {
                // A null or empty query throws before any connection is opened.
                if (String.IsNullOrEmpty(strqry))
                {
                    throw new Exception("A query não foi passada para a função!");
                }

                conection = ConfigurationManager.AppSettings["SqlServer"];
                conn = new OleDbConnection("Provider=SQLOLEDB;" + conection);

                conn.Open();

                comando = new OleDbCommand();

                comando.CommandType = CommandType.Text;
                comando.Connection = conn;
                comando.CommandText = strqry;

                // The reader runs on this connection; Load below reads it to the end before the
                // finally block closes the connection.
                reader = comando.ExecuteReader();
                if (reader == null)
                {
                    throw new Exception("Data Reader vazio!");
                }
                // A query that returns columns but no rows yields null here, not a DataTable with
                // those columns and zero rows.
                if (!reader.HasRows)
                {
                    return null;
                }
                table = new DataTable();
                table.Load(reader);
                return table;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                    comando = null;
                    conn = null;
                }
            }

        }

        /// <summary>
        /// passa os parametros do Hashtable para OleComand
        /// </summary>
        private void setParametros(Hashtable prm, ref OleDbCommand comando)
        {
            // Clears existing parameters first, so each call replaces the whole set rather than
            // appending to it.
            comando.Parameters.Clear();
            try
            {
                // Parameters are added in the Hashtable's enumeration order, not the order the
                // caller inserted them, and OLE DB binds parameters by position.
                foreach (string parametro in prm.Keys)
                {
                    // A null value makes the GetType() calls below throw NullReferenceException; a
                    // value whose type has no branch, such as a bool, is skipped and gets no
                    // parameter.
                    object valor = prm[parametro];

                    //Verifica quais o tipos dos parametros
                    if (valor.GetType() == typeof(int))
                    {
                        //Adiciona o parametro e o tipo no OleDBComand
                        comando.Parameters.Add(parametro, OleDbType.Integer);
                        //Atribui o valor do parametro passado no Hashtable
                        comando.Parameters[parametro].Value = Convert.ToInt32(valor);
                        //Direção do Paramentro
                        comando.Parameters[parametro].Direction = ParameterDirection.Input;
                        //Faz a verificação se existe o parametro de saida como 'codmsg'
                        if (parametro == "@codmsg")
                        {
                            //atribui ao direção do parametro
                            comando.Parameters[parametro].Direction = ParameterDirection.Output;
                            //Dimensiona o retorno obtido do parametro
                            comando.Parameters[parametro].Size = 2;
                        }


                        //Diagnostico
                        Console.WriteLine(parametro + "= (Integer)" + prm[parametro] + " Direção: " + comando.Parameters[parametro].Direction.ToString());
                        // An int under the key @codmsg becomes an output parameter of size 2,
                        // every other int stays input only; the continue stops the value from
                        // reaching the later type checks.
                        continue;
                    }
                    //Verifica se o tipo é uma string
                    if (valor.GetType() == typeof(string))
                    {
                        //Adiciona o parametro e o tipo no OleDBComand
                        comando.Parameters.Add(parametro, OleDbType.VarChar);
                        comando.Parameters[parametro].Value = Convert.ToString(valor);
                        comando.Parameters[parametro].Direction = ParameterDirection.Input;

                        //Se for msg que vem do procedure.
                        if (parametro == "@msg")
                        {
                            // A string under @msg becomes an output parameter capped at 256
                            // characters; the input value assigned above is still set on it.
                            comando.Parameters[parametro].Direction = ParameterDirection.Output;
                            comando.Parameters[parametro].Size = 256;
                        }
                        //Diagnostico
                        Console.WriteLine(parametro + "= (String)" + prm[parametro]);
                        continue;
                    }
                    //Verifica se é do tipo long
                    if (valor.GetType() == typeof(long))
                    {
                        comando.Parameters.Add(parametro, OleDbType.BigInt);
                        comando.Parameters[parametro].Value = Convert.ToInt64(valor);
                        Console.WriteLine(parametro + "= (Int64)" + prm[parametro]);
                        comando.Parameters[parametro].Direction = ParameterDirection.Input;
                        continue;
                    }
                    //Verifica se é do tipo Int32
                    if (valor.GetType() == typeof(Int32))
                    {
                        comando.Parameters.Add(parametro, OleDbType.Integer);
                        comando.Parameters[parametro].Value = Convert.ToInt32(valor);
                        Console.WriteLine(parametro + "= (Int32)" + prm[parametro]);
                        comando.Parameters[parametro].Direction = ParameterDirection.Input;
                        continue;
                    }
                    //Verifica se é do tipo decimal
                    if (valor.GetType() == typeof(decimal))
                    {
                        comando.Parameters.Add(parametro, OleDbType.Decimal);
                        comando.Parameters[parametro].Value = Convert.ToDecimal(valor);
                        Console.WriteLine(parametro + "= (Decimal)" + prm[parametro]);
                        comando.Parameters[parametro].Direction = ParameterDirection.Input;
                        continue;
                    }
                    //Verifica se é do tipo DateTime
                    if (valor.GetType() == typeof(DateTime))
                    {
                        // DateTime values use DBTimeStamp and are assigned as the original object
                        // without conversion.
                        comando.Parameters.Add(parametro, OleDbType.DBTimeStamp);
                        comando.Parameters[parametro].Value = valor;
                        Console.WriteLine(parametro + "= (Date)" + prm[parametro]);
                        comando.Parameters[parametro].Direction = ParameterDirection.Input;
                        continue;
                    }

                }
            }
            catch
            {
                throw;
            }
        }

        public DataTable ExecutarProcedure(String NomedaProcedure, Hashtable prm)
        {
            OleDbConnection conn = null;
            OleDbCommand comando = null;
            int iresult = 0;
            string conection;
            DataTable tabela;
            DataRow linha;
            try
            {
                // Only null is rejected; an empty Hashtable passes, and each missing key then
                // reads as null from the indexer, leaving that parameter with a null Value.
                if (prm == null)
                {
                    throw new Exception("Não existem parâmetros!");
                }
                comando = new OleDbCommand();
                comando.CommandType = CommandType.StoredProcedure;
                comando.CommandText = NomedaProcedure;

                conection = ConfigurationManager.AppSettings["SqlServer"];
                conn = new OleDbConnection("Provider=SQLOLEDB;" + conection);

                conn.Open();

                comando.Connection = conn;

                //Popula o OleDBComand referente ao Apontamento

                comando.Parameters.Add("@prmIdEmpresa", OleDbType.BigInt);
                // OLE DB passes these by position, so the order of the Add calls, not the names,
                // decides which procedure parameter receives each value.
                comando.Parameters["@prmIdEmpresa"].Value = prm["@prmIdEmpresa"];
                comando.Parameters["@prmIdEmpresa"].Direction = ParameterDirection.Input;

                comando.Parameters.Add("@prmIdLocalDestino", OleDbType.Integer);
                comando.Parameters["@prmIdLocalDestino"].Value = prm["@prmIdLocalDestino"];
                comando.Parameters["@prmIdLocalDestino"].Direction = ParameterDirection.Input;

                comando.Parameters.Add("@prmIdTipoFaturamento", OleDbType.Integer);
                comando.Parameters["@prmIdTipoFaturamento"].Value = prm["@prmIdTipoFaturamento"];
                comando.Parameters["@prmIdTipoFaturamento"].Direction = ParameterDirection.Input;

                comando.Parameters.Add("@prmIdUsuarioCadastro", OleDbType.Integer);
                comando.Parameters["@prmIdUsuarioCadastro"].Value = prm["@prmIdUsuarioCadastro"];
                comando.Parameters["@prmIdUsuarioCadastro"].Direction = ParameterDirection.Input;

                comando.Parameters.Add("@prmDataVenda", OleDbType.Date);
                comando.Parameters["@prmDataVenda"].Value = prm["@prmDataVenda"];
                comando.Parameters["@prmDataVenda"].Direction = ParameterDirection.Input;

                          //Se for codmsg que vem do procedure.
                        comando.Parameters.Add("@codmsg", OleDbType.Integer);
                        // Because @codmsg is output-only, the value copied from prm here is not
                        // sent to the procedure.
                        comando.Parameters["@codmsg"].Value = prm["@codmsg"];
                        comando.Parameters["@codmsg"].Direction = ParameterDirection.Output;
                        comando.Parameters["@codmsg"].Size = 2;

                        // @msg gets no input value; Size 256 bounds the text read back.
                        comando.Parameters.Add("@msg", OleDbType.VarChar);

                        comando.Parameters["@msg"].Direction = ParameterDirection.Output;
                        comando.Parameters["@msg"].Size = 256;
                        
                //Execulta o procedure
                iresult = comando.ExecuteNonQuery();
                // iresult is only written to the console; the returned table is built from the
                // output parameters.
                Console.WriteLine(iresult.ToString());


                tabela = new DataTable();
                tabela.Columns.Add("codigo");
                tabela.Columns.Add("mensagem");
                linha = tabela.NewRow();
                // Output parameter values can be read here because ExecuteNonQuery has completed.
                linha["codigo"] = comando.Parameters["@codmsg"].Value;
                linha["mensagem"] = comando.Parameters["@msg"].Value;
                tabela.Rows.Add(linha);
                return tabela;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                    comando = null;
                    conn = null;
                }
            }
        }

        /// <summary>
        /// Turns a date string into day/month/year text with day and month padded to two digits, so
        /// a date on day 5 of month 3 gives "05/03/" followed by the year. Parsing uses
        /// Convert.ToDateTime under the current culture, and an unparsable string throws
        /// FormatException.
        /// </summary>
        private string formataDataSQL(string sData)
        {
            DateTime dtData = Convert.ToDateTime(sData);
            //Convertendo a data para o formato 'DD/MM/YYYY'
            string sdia = dtData.Day.ToString().PadLeft(2, '0');
            string smes = dtData.Month.ToString().PadLeft(2, '0');
            string sano = dtData.Year.ToString();
            if (sano.Length > 2)
            {
                sano = dtData.Year.ToString();
            }
            else
            {
                sano = dtData.Year.ToString("yyyy");
            }

            return sdia + "/" + smes + "/" + sano;
        }

     
       
        #endregion
    }
}
