/*
 * A puller whose extra Pull overload also takes a surface to snap to.
 */
using OblaLio.Geometry;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface ISnapPuller : IPuller
    {
        ICommand Pull(IInteractionHandler handle, double distance, ISurface snapSurface, PullResults pullResults);
    }
}
