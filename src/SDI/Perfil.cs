/*
 * Serializable holder of an integer Id and a Descricao text, with virtual properties for
 * NHibernate proxies.
 */
using System;

namespace DAL.Entity.SDI
{ 
    [Serializable()]
    public class Perfil 
    {
        private int _Id;
		private String _Descricao;

		public virtual int Id 
		{
			get { return _Id; }
			set { this._Id = value; }
		}

		public virtual String Descricao 
		{
			get { return _Descricao; }
			set { this._Descricao = value; }
		}
		
    }
}
