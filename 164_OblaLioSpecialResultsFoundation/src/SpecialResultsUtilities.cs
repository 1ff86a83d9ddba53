/*
 * Decides whether special results are available: the process must be 64-bit, the tab option must
 * be on, and the license must report a special-results installation, checked in that order.
 */
namespace OblaLio.SpecialResultsFoundation
{
	public class SpecialResultsUtilities
	{
		public static bool SolutionTypeOrBehaviorChanged
		{
			get;set;
		}

		public static bool SpecialResultsPresent()
		{
			if (!ApplicationHelper.Is64Bit)
			{
				return false;
			}

			if (!IncubatorOptions.SpecialResultsTab)
			{
				return false;
			}

			return License.Instance.IsSpecialResultsInstallation;
		}

		public static bool SpecialResultsPresentAndConnected()
		{
			// Returns the same result as SpecialResultsPresent; no connection is checked here.
			return SpecialResultsPresent();
		}
	}
}
