/*
 * Carries the same pull settings as IPullToolProxy; its GetEvaluation hides the base one and
 * returns an IPullToolProxy for a context.
 */
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface IPullToolProxyDef : IToolProxyDef 
    {
        new IPullToolProxy GetEvaluation(IEvalContext context);
        PullSelectMode PullSelectMode { get; }
        ExtrudeType ExtrudeType { get; }
        PullMode PullMode { get; }
        bool? IsHandleInEdgeLeftSide { get; }
        bool ThickenSurfaces { get; }
    }
}
