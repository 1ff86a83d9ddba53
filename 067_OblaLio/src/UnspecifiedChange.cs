using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// Indicates unknown nature of change. May contain negative impact.
	/// </summary>
	sealed class UnspecifiedChange : ChangeState
	{
		// ================================================================================================
		// Methods
		// ================================================================================================
		#region methods
		#region protected methods

		/// <summary>
		/// <para>Returns the reverse change state of the instance object.</para>
		/// </summary>
		/// <returns>value of type <b>ChangeState</b></returns>
		public override ChangeState GetReverse()
		{
			// An unspecified change counts as its own reverse, so undoing it keeps the same
			// unknown-change state.
			return this;
		}
		#endregion protected methods
		#endregion methods
	}
}
