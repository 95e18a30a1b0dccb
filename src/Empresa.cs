/*
 * Serializable data object of virtual auto-properties with no logic, so a subclass can override
 * any property.
 */
using System;
using System.Security.Permissions;

namespace DAL.Entity
{
	/// <summary>
	/// Description for Empresa.
	/// </summary>
	
	[Serializable()]
	public class Empresa
	{

		#region Public Instance Properties

		public virtual int Id { get; set; }


		public virtual string Nome { get; set; }


		public virtual string RazaoSocial { get; set; }


		public virtual string CNPJ { get; set; }


		public virtual string Responsavel { get; set; }


		public virtual string Telefone { get; set; }


		public virtual string Email { get; set; }


		/// <summary>
		/// Being a char rather than a string, Tipo holds exactly one character and reads as '\0'
		/// until it is set.
		/// </summary>
		public virtual char Tipo { get; set; }


		#endregion Public Instance Properties
		#region Public Instance Constructors

		public Empresa()
		{
		}

		#endregion Public Instance Constructors
	}
}
