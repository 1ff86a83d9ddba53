using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drags a block point of a blocking: the drag's start and end cursor rays go to a
    /// DragBlockVertexCommand, run through its initializer when the drag ends so the journal
    /// records it.
    /// </summary>
    public class DragBlockVertexHandler : AbstractInteractionHandler, IInteractionHandler, IDrag
    {
        /// <summary>
        /// Returns null when the license is view-only or the press is not on a block point, so
        /// callers must treat null as "no drag here".
        /// </summary>
        public static DragBlockVertexHandler TryCreate(ICollection<IEvaluation> selection, IEvaluation preselection, ILine cursorRay, IInteractionWindow window)
        {
            if (License.Instance.IsViewOnly || window == null || cursorRay == null)
                return null;
            IBlockPoint point = preselection as IBlockPoint;
            if (point == null || point.IsDeleted)
                return null;
            return new DragBlockVertexHandler(window, point, cursorRay);
        }

        /// <summary>The move cursor shows over a block point.</summary>
        public static bool ShowMoveCursor(IInteractionWindow window)
        {
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)window).RootContext).Preselection;
            return preselection is IBlockPoint && !preselection.IsDeleted;
        }

        private readonly IBlockPoint point;
        private readonly ILine startRay;

        private DragBlockVertexHandler(IInteractionWindow window, IBlockPoint point, ILine startRay)
            : base(window)
        {
            this.point = point;
            this.startRay = startRay;
        }

        public override void EndDrag(ILine cursorRay)
        {
            if (IsDragging && cursorRay != null && !point.IsDeleted)
                new DragBlockVertexCommandInitializer(Window, point, startRay, cursorRay).Execute();
            base.EndDrag(cursorRay);
        }
    }
}
