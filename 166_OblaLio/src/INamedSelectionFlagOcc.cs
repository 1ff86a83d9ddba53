/*
 * Declares a flag occurrence that exposes both an Original flag and a Master flag.
 */
namespace OblaLio
{
    public interface INamedSelectionFlagOcc : INamedSelectionFlag, IOccurrence<INamedSelectionFlag>
    {
        new INamedSelectionFlag Original { get; }

        INamedSelectionFlag Master { get; }
    }
}
