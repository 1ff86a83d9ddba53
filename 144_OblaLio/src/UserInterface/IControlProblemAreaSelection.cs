/*
 * Answers, per problem area, whether it can be selected, and exposes a separate render flag.
 */
namespace OblaLio.UserInterface
{
    public interface IControlProblemAreaSelection
    {
        bool CanSelect(IProblemArea problemArea);
        bool CanRender { get; }
    }
}
