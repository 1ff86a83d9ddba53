/*
 * Updates its position from a cursor ray and reports a bool, then completes given a window and a
 * context.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    interface ISplinePointAdder : ICustomRender
    {
        IEvaluation Subject { get; }

        bool UpdatePosition(ICursorRay ray);

        void Complete(IInteractionWindow window, IInteractionContext context);
    }
}
