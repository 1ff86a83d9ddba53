/*
 * Builds resize commands while a drawing view's expander handle is dragged. Both the press ray and
 * the current ray are projected onto the plane three parents above the handle. Their difference is
 * weighted per axis by the handle's position and added to the size captured when the drag began.
 */
namespace OblaLio.UserInterface;

using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;

internal class DrawingViewExpanderHandle : IDragger
{
    private readonly IDrawingViewExpanderHandle handle;
    private readonly Vector initialSize;
    private ILine startRay;

    public DrawingViewExpanderHandle(IDrawingViewExpanderHandle handle, ILine startRay)
    {
        this.handle = handle;
        this.startRay = startRay;
        // The size is captured once, so each Drag result is measured from the start of the drag
        // rather than added to the previous step.
        this.initialSize = handle.Parent.MinimumSize;
    }

    #region IDragger Members
    public ICollection<IEvaluation> HandledEntities => CollectionHelper.Create<IEvaluation>(handle);

    public bool NoMultiDrag => true;

    public bool UsesSnapManager => false;

    public ICommand Drag(ILine ray)
    {
        var plane = handle.Parent.Parent.Parent.Plane;

        if (!plane.TryGetPointInPlane(startRay, out var start) ||
            !plane.TryGetPointInPlane(ray, out var end))
        {
            // If either ray cannot be brought into the plane, no command is produced for this
            // move.
            return null;
        }

        var delta = end - start;

        // Each axis is scaled by the handle's position factor, with Z dropped. For example, First
        // = -1 and delta.X = 5 give -5 in X. Second = 0 ignores vertical motion.
        var deltaAdjusted = new Vector(
            handle.HandlePosition.First * delta.X,
            handle.HandlePosition.Second * delta.Y,
            0);

        return new ResizeDrawingViewExpanderCommand(handle.Parent, initialSize + deltaAdjusted);
    }
    #endregion
}
