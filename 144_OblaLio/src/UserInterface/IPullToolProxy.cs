/*
 * A tool proxy that adds the pull settings: select mode, extrude type, pull mode, handle side and
 * thickening.
 */
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface IPullToolProxy : IToolProxy
    {
        PullSelectMode PullSelectMode { get; }
        ExtrudeType ExtrudeType { get; }
        PullMode PullMode { get; }
        bool? IsHandleInEdgeLeftSide { get; }
        bool ThickenSurfaces { get; }
    }
}
