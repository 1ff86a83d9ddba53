namespace OblaLio.Scripting
{
	/// <summary>
	/// Numeric value held by a numeric parameter block that the user creates directly.
	/// </summary>
	public interface IReplayPureNumericParameterValue : IReplayNumericParameterValue
	{
	}
}
