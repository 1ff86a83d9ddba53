/*
 * MatchWith compares this value with an old result and returns left-overs.
 */
namespace OblaLio.Commands.Script
{
    public interface IProgenitorMapValue
    {
        IMatchLeftOvers MatchWith(IProgenitorMapValue oldResult, IEvalBindingInfo bindingInfo, bool isCurrent);
    }
}
