/*
 * Defines three distinct survivor-tracking values; DoNotCapture, LiveReferencesOnly, Survivor and
 * Winner are aliases sharing those values.
 */
namespace OblaLio
{
	public enum TrackedReferenceSurvivorRule
	{
		TrackNoSurvivors,
		TrackAllSurvivors,
		TrackPrimarySurvivor,
		DoNotCapture = TrackNoSurvivors,
		LiveReferencesOnly = TrackNoSurvivors,
		Survivor = TrackPrimarySurvivor,
		Winner = TrackPrimarySurvivor
	}
}
