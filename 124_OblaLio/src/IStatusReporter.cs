/*
 * Receives error text to report and declares no other status levels.
 */
namespace OblaLio
{
	public interface IStatusReporter
	{
		void ReportError(string text);
	}
}
