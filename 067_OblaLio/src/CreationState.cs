using System.Xml.Serialization;
using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// Indicates object state is reversible by deletion.
	/// </summary>
	class CreationState : ChangeState
	{
		// ================================================================================================
		// Data members
		// ================================================================================================
		#region data members
		#region public data members
		#region public static data members

		/// <summary>
		/// Reference to the unique instance of the CreationState class.
		/// </summary>
		public static readonly CreationState Default = new CreationState();
		#endregion
		#endregion
		#endregion

		// ================================================================================================
		// Methods
		// ================================================================================================
		#region methods
		#region protected methods

		/// <summary>
		/// <para>Returns the reverse change state of the instance object.</para>
		/// <para>Although CreationState can be inverted, the UpdateState of the definition is not affected because reversing a creation is a deletion.</para>
		/// </summary>
		/// <returns>value of type <b>ChangeState</b></returns>
		public override ChangeState GetReverse()
		{
			// This returns itself, so reversing a creation leaves the update state as it is; the
			// deletion performs the actual undo.
			return this;
		}
		#endregion protected methods
		#endregion methods
	}
}
