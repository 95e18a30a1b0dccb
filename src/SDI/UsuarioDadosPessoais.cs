using System;
using System.Security.Permissions;

namespace DAL.Entity.SDI
{
	/// <summary>
	/// Description for UsuarioDadosPessoais.
	/// </summary>
	
	[Serializable()]
	public class UsuarioDadosPessoais
	{

		#region Public Instance Properties

		/// <summary>
		/// IdUsuario is this class's only identifier.
		/// </summary>
		public virtual int IdUsuario { get; set; }


		public virtual string Nome { get; set; }


		public virtual string Email { get; set; }


		public virtual int IdTipoDocumento { get; set; }


		public virtual string Documento { get; set; }


		public virtual int IdIdioma { get; set; }


		public virtual char Estrangeiro { get; set; }


		/// <summary>
		/// A string keeps leading zeros and letters, and an unset value stays null.
		/// </summary>
		public virtual string PassaporteNumero { get; set; }


		/// <summary>
		/// Nullable, so a missing date stays null instead of becoming DateTime.MinValue.
		/// </summary>
		public virtual DateTime? PassaporteDataEmissao { get; set; }


		public virtual DateTime? PassaporteDataValidade { get; set; }




		#endregion Public Instance Properties
		#region Public Instance Constructors

		public UsuarioDadosPessoais()
		{
		}

		#endregion Public Instance Constructors
	}
}
