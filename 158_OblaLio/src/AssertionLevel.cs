namespace OblaLio.Api.V16.Extensibility
{
	/// <summary>
	/// What assertions do when they fire (RuntimeHelper.AssertionLevel): by default they fire;
	/// a test harness may have them ignored.
	/// </summary>
	public enum AssertionLevel
	{
		Fire = 0,
		Ignore = 1,
	}
}
