/*
 * Entity holding an integer Id and a Descricao text; all its properties are virtual, which
 * NHibernate needs in order to build proxies of the class.
 */
using System;

namespace DAL.Entity
{ 
    [Serializable()]
	public class Idioma 
    {
		// Construtores
		public Idioma() 
		{
		}
				
        #region Instance Variables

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
        #endregion

 	}
}
