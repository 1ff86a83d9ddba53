/*
 * Handler type for solution domain change events.
 */
namespace OblaLio
{
    public delegate void SolutionDomainChangedEventHandler(object sender, SolutionDomainChangedEventArgs args);
}
