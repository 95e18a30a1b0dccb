/*
 * Serializable holder of an integer Id with Login and Senha strings, exposed through virtual
 * properties so NHibernate can proxy the class.
 */
using System;

namespace DAL.Entity
{ 
    [Serializable()]
    public class Usuario
    {
        private int _Id;
		private String _Login; 
		private String _Senha; 
		
		public virtual int Id 
		{
			get { return _Id; }
			set { this._Id = value; }
		}

		public virtual String Login 
		{
			get { return _Login; }
			set { this._Login = value; }
		}

		public virtual String Senha 
		{
			get { return _Senha; }
			set { this._Senha = value; }
		}	
    }
}
