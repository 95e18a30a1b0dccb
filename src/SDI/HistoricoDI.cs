/*
 * Serializable data holder with an Id, a description, a date and two integer ids,
 * IdDeclaracaoIngresso and IdUsuario, kept as numbers rather than object references; every
 * property is virtual so NHibernate can proxy the class.
 */
using System;

namespace DAL.Entity.SDI
{
    [Serializable()]
    public class HistoricoDI
    {
        private int _Id;
		private int _IdDeclaracaoIngresso;
		private String _Descricao;
		private DateTime _Data;
		private int _IdUsuario;
		

		public virtual int Id 
		{
			get { return _Id; }
			set { this._Id = value; }
		}
						
		public virtual int IdDeclaracaoIngresso 
		{
			get { return _IdDeclaracaoIngresso; }
			set { this._IdDeclaracaoIngresso = value; }
		}

		public virtual String Descricao 
		{
			get { return _Descricao; }
			set { this._Descricao = value; }
		}

		public virtual DateTime Data 
		{
			get { return _Data; }
			set { this._Data = value; }
		}

		public virtual int IdUsuario 
		{
			get { return _IdUsuario; }
			set { this._IdUsuario = value; }
		}
		
    }
}
