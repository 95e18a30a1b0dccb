/*
 * Holds one person's record as a plain serializable data object, where every virtual property
 * passes straight through to its private field with no validation. Document numbers are ints that
 * read as 0 when unset, while issue and expiry dates are nullable and read as null, so only the
 * dates can show that a value was never given.
 */
using System;

namespace DAL.Entity.SDI
{
    /// <summary>
    /// [Serializable] lets field-based formatters such as BinaryFormatter copy these private fields
    /// directly, so their names and types are part of the serialized shape.
    /// </summary>
    [Serializable]
    public class Ingressante
    {
        int _id;
        string _nome;
        int _idempresa;
        string _cpf;
        /// <summary>
        /// Stored as int, so leading zeros in a number are lost and an unset value cannot be told
        /// apart from 0; the same holds for ASONumero and NR33Numero.
        /// </summary>
        int _ctpsnumero;
        string _ctpsserie;
        int _asonumero;
        Nullable<DateTime> _asodataemissao;
        Nullable<DateTime> _asodatavalidade;
        int _nr33numero;
        Nullable<DateTime> _nr33dataemissao;
        Nullable<DateTime> _nr33datavalidade;
        /// <summary>
        /// Both char fields default to '\0' until set, and no allowed set of letters is enforced
        /// here.
        /// </summary>
        char _tipo;
        char _estrangeiro;
        string _passaportenumero;
        Nullable<DateTime> _passaportedataemissao;
        Nullable<DateTime> _passaportedatavalidade;
        /// <summary>
        /// Paths are kept only as text, and nothing in this class opens, checks or resolves them.
        /// </summary>
        string _pathcontrato;
        string _pathqualificacaocivil;

        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string Nome
        { 
            get { return _nome; }
            set { _nome = value; }
        }

        public virtual int IdEmpresa
        {
            get { return _idempresa; }
            set { _idempresa = value; }
        }

        public virtual string CPF {
            get { return _cpf; }
            set { _cpf = value; }
        }

        public virtual int CTPSNumero
        {
            get { return _ctpsnumero; }
            set { _ctpsnumero = value; }
        }

        public virtual string CTPSSerie
        {
            get { return _ctpsserie; }
            set { _ctpsserie = value; }
        }

        public virtual int ASONumero
        {
            get { return _asonumero; }
            set { _asonumero = value; }
        }

        public virtual Nullable<DateTime> ASODataEmissao {
            get { return _asodataemissao; }
            set { _asodataemissao = value; }
        }

        /// <summary>
        /// No check ties a validity date to its issue date, so a validity earlier than the emission
        /// date is accepted; the same holds for the NR33 and passport pairs.
        /// </summary>
        public virtual Nullable<DateTime> ASODataValidade
        {
            get { return _asodatavalidade; }
            set { _asodatavalidade = value; }
        }

        public virtual int NR33Numero
        {
            get { return _nr33numero; }
            set { _nr33numero = value; }
        }

        public virtual Nullable<DateTime> NR33DataEmissao
        {
            get { return _nr33dataemissao; }
            set { _nr33dataemissao = value; }
        }

        public virtual Nullable<DateTime> NR33DataValidade
        {
            get { return _nr33datavalidade; }
            set { _nr33datavalidade = value; }
        }

        public virtual char Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        public virtual char Estrangeiro
        {
            get { return _estrangeiro; }
            set { _estrangeiro = value; }
        }

        public virtual string PassaporteNumero
        {
            get { return _passaportenumero; }
            set { _passaportenumero = value; }
        }

        public virtual Nullable<DateTime> PassaporteDataEmissao
        {
            get { return _passaportedataemissao; }
            set { _passaportedataemissao = value; }
        }

        public virtual Nullable<DateTime> PassaporteDataValidade
        {
            get { return _passaportedatavalidade; }
            set { _passaportedatavalidade = value; }
        }

        public virtual string PathContrato
        {
            get { return _pathcontrato; }
            set { _pathcontrato = value; }
        }

        public virtual string PathQualificacaoCivil
        {
            get { return _pathqualificacaocivil; }
            set { _pathqualificacaocivil = value; }
        }

        public Ingressante() { }

    }
}
