/*
 * Serializable data object of virtual auto-properties with no logic; Id is a string here, while
 * CodEmpresa is an int, the same type as Empresa.Id.
 */
using System;
using System.Security.Permissions;

namespace DAL.Entity
{
	/// <summary>
	/// Description for Opi.
	/// </summary>
	
	[Serializable()]
	public class Opi
	{

		#region Public Instance Properties

		public virtual string Id { get; set; }


		public virtual int CodEmpresa { get; set; }


		public virtual string Proposta { get; set; }


		public virtual string Ncc { get; set; }


		public virtual string Embarcacao { get; set; }


		/// <summary>
		/// Both dates are non-nullable, so an unset date reads as DateTime.MinValue rather than
		/// null.
		/// </summary>
		public virtual DateTime DataAbertura { get; set; }


		public virtual DateTime DataFechamento { get; set; }




		#endregion Public Instance Properties
		#region Public Instance Constructors

		public Opi()
		{
		}

		#endregion Public Instance Constructors
	}
}
