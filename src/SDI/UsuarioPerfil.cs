/*
 * Serializable data object of three virtual int properties with no logic.
 */
using System;
using System.Security.Permissions;

namespace DAL.Entity.SDI
{
	/// <summary>
	/// Description for UsuarioPerfil.
	/// </summary>
	
	[Serializable()]
	public class UsuarioPerfil
	{

		#region Public Instance Properties

		/// <summary>
		/// All three are non-nullable ints, so any value never set reads as 0.
		/// </summary>
		public virtual int Id { get; set; }


		public virtual int IdUsuario { get; set; }


		public virtual int IdPerfil { get; set; }




		#endregion Public Instance Properties
		#region Public Instance Constructors

		public UsuarioPerfil()
		{
		}

		#endregion Public Instance Constructors
	}
}
