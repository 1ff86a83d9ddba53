namespace OblaLio.UserInterface
{
	/// <summary>
	/// A scripter holding script text written or buffered by hand (a script's record buffer, a comment added to the
	/// recording, a custom block). FeatureTrackImage is the resource key of its feature track icon; null keeps the
	/// default icon.
	/// </summary>
	public class ManualScripter : ScripterBase
	{
		public string FeatureTrackImage { get; set; }
	}
}
