/*
 * Serializable data object pairing an int Id with a string Descricao; the parameterless
 * constructor sets nothing, so Id starts at 0 and Descricao at null.
 */
using System;
using System.Security.Permissions;

namespace DAL.Entity
{
	/// <summary>
	/// Description for TipoDocumento.
	/// </summary>
	
	[Serializable()]
	public class TipoDocumento
	{

		#region Public Instance Properties

		public virtual int Id { get; set; }


		public virtual string Descricao { get; set; }


		#endregion Public Instance Properties
		#region Public Instance Constructors

		public TipoDocumento()
		{
		}

		#endregion Public Instance Constructors
	}
}
