/*
 * Holds one record as a plain serializable data object. Each virtual property only reads or writes
 * its own private field, with no checks or derived values. Whatever a caller sets is stored as
 * given, and the empty constructor leaves every field at its type's default.
 */
using System;

namespace DAL.Entity.SDI
{
    [Serializable]
    public class DeclaracaoIngresso
    {
        int _id;
        int _idingressante;
        char _empresa;
        string _opi;
        /// <summary>
        /// These dates are not nullable, so an unset date reads as DateTime.MinValue rather than
        /// null, and nothing here requires DataFinal to fall after DataInicial.
        /// </summary>
        DateTime _datainicial;
        DateTime _datafinal;
        int _Estado;

        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual int IdIngressante
        {
            get { return _idingressante; }
            set { _idingressante = value; }
        }

        public virtual char Empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        public virtual string OPI
        {
            get { return _opi; }
            set { _opi = value; }
        }

        public virtual DateTime DataInicial
        {
            get { return _datainicial; }
            set { _datainicial = value; }
        }

        public virtual DateTime DataFinal
        {
            get { return _datafinal; }
            set { _datafinal = value; }
        }

        public virtual int Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }

        public DeclaracaoIngresso() { }

    }
}
