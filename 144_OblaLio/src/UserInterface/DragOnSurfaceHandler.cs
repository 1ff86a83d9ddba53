using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drags datum points over the surfaces under the cursor: while the drag runs the window keeps
    /// preselecting, and the points move by the translation from the point grabbed to the point
    /// where the cursor meets what is now preselected. One transform command serves the whole drag
    /// (each move gives it the translation from the drag's start); Control copies.
    /// </summary>
    public class DragOnSurfaceHandler : AbstractInteractionHandler, IInteractionHandler, IDrag
    {
        /// <summary>
        /// Returns null when the license is view-only or the press is not on a datum point, so
        /// callers must treat null as "no drag here". A selected point drags every selected datum
        /// point with it; an unselected one is dragged alone.
        /// </summary>
        public static DragOnSurfaceHandler TryCreate(ICollection<IEvaluation> selection, IEvaluation preselection, ILine cursorRay, IInteractionWindow window)
        {
            if (License.Instance.IsViewOnly || window == null)
                return null;
            IDatumPoint start = preselection as IDatumPoint;
            if (start == null || start.IsDeleted)
                return null;
            List<IEvaluation> points = new List<IEvaluation>();
            if (selection != null && selection.Contains(preselection))
                points.AddRange(selection.OfType<IDatumPoint>().Where(point => !point.IsDeleted));
            if (!points.Contains(start))
                points.Add(start);
            return new DragOnSurfaceHandler(window, points, start.Point);
        }

        /// <summary>The move cursor shows over a datum point.</summary>
        public static bool ShowMoveCursor(IInteractionWindow window)
        {
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)window).RootContext).Preselection;
            return preselection is IDatumPoint && !preselection.IsDeleted;
        }

        private readonly ICollection<IEvaluation> points;
        private readonly Point3D startPoint;
        private TransformCommand command;

        private DragOnSurfaceHandler(IInteractionWindow window, ICollection<IEvaluation> points, Point3D startPoint)
            : base(window)
        {
            this.points = points;
            this.startPoint = startPoint;
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            base.MouseMoved(cursorRay);
            Point3D? target = GetSurfacePoint();
            if (!target.HasValue)
                return true;
            Matrix transform = Matrix.CreateTranslation(target.Value - startPoint);
            TransformCommandOptions options = new TransformCommandOptions(ModifierKeyHelper.IsPressed(Keys.Control), false, true, CurrentContext.ModificationOptions);
            if (command == null)
                command = new TransformCommand(Window, ((IHasRootContext)Window).RootContext, points, transform, new List<IEvaluation>(), options);
            else
                command.Update(transform, options, true);
            ((IHostWindow)Window).Session.ApplyCommand(command);
            return true;
        }

        public override void EndDrag(ILine cursorRay)
        {
            if (command != null)
                ((IHostWindow)Window).Session.CompleteCommand(false, false);
            command = null;
            base.EndDrag(cursorRay);
        }

        public override bool AbortMouseOperation()
        {
            if (command != null)
                ((ISessionCore)((IHostWindow)Window).Session).AbortCommand(false, false);
            command = null;
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// The point where the cursor meets the object now preselected, unless that is one of the
        /// dragged points or the preselection gives no point.
        /// </summary>
        private Point3D? GetSurfacePoint()
        {
            Window.UpdatePreselection();
            IHasRootContext hasRootContext = (IHasRootContext)Window;
            if (hasRootContext.RootContext == null)
                return null;
            SelectionPoint preselectionPoint = ((IHasSelection)hasRootContext.RootContext).PreselectionPoint;
            if (preselectionPoint.IsEmpty || points.Contains(preselectionPoint.Target))
                return null;
            return preselectionPoint.ApproximatePoint;
        }
    }
}
