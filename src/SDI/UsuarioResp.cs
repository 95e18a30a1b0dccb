/*
 * Serializable pair of user ids plus a date, whose identity rests on the two ids alone: Equals and
 * GetHashCode both ignore Data, so two objects with equal ids compare equal whatever their dates.
 */
using System;

namespace DAL.Entity.SDI
{
    [Serializable()]
    public class UsuarioResp
    {
        private int _IdUsuarioResponsavel;
        private int _IdUsuario;        
        private DateTime _Data;

        public virtual int IdUsuarioResponsavel
        {
            get { return _IdUsuarioResponsavel; }
            set { this._IdUsuarioResponsavel = value; }
        }

        public virtual int IdUsuario
        {
            get { return _IdUsuario; }
            set { this._IdUsuario = value; }
        }       

        public virtual DateTime Data
        {
            get { return _Data; }
            set { this._Data = value; }
        }

        public override int GetHashCode()
        {
            int hashCode = 0;
            // XOR of the two ids: ids 3 and 5 give 6, and so do 5 and 3; such swapped pairs share
            // a hash, but Equals still tells them apart.
            hashCode = hashCode ^ IdUsuarioResponsavel.GetHashCode() ^ IdUsuario.GetHashCode();
            return hashCode;
        }
        public override bool Equals(object obj)
        {
            UsuarioResp compareItem = obj as UsuarioResp;
            if (compareItem == null)
                return false;
            // Equality compares the two ids of the key; Data is ignored.
            return this.IdUsuarioResponsavel == compareItem.IdUsuarioResponsavel && this.IdUsuario == compareItem.IdUsuario;
        }

     
    }

  
}
