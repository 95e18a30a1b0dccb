/*
 * Serializable data object holding a string IdOpi, the same type as Opi.Id, and an int IdUsuario
 * beside its own int Id, with no logic.
 */
using System;
using System.Security.Permissions;

namespace DAL.Entity.SDI
{
	/// <summary>
	/// Description for OpiUsuario.
	/// </summary>
	
	[Serializable()]
	public class OpiUsuario
	{

		#region Public Instance Properties

		public virtual int Id { get; set; }


		public virtual string IdOpi { get; set; }


		public virtual int IdUsuario { get; set; }


		#endregion Public Instance Properties
		#region Public Instance Constructors

		public OpiUsuario()
		{
		}

		#endregion Public Instance Constructors
	}
}
