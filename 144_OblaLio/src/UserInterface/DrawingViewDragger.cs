/*
 * Turns a drag over drawing views into a MoveViewCommand. The constructor keeps every evaluation
 * as a handled entity but collects only unlocked drawing views, and each Drag call projects the
 * start ray and the current ray onto the plane of the first collected view's parent and moves all
 * collected views by the difference of the two points.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class DrawingViewDragger : IDragger
    {
        private readonly List<IEvaluation> handled;
        readonly List<IDrawingView> views;
        /// <summary>
        /// startRay is fixed at construction, so each Drag measures from the drag start rather than
        /// from the previous call: a start point of (0,0,0) and a current point of (5,2,0) give an
        /// offset of (5,2,0), however many calls came between.
        /// </summary>
        ILine startRay;
        bool allLocked;

        /// <summary>
        /// Locked views stay where they are: only the unlocked drawing views among the entities are
        /// moved, and when every view is locked the host is told so and does not drag.
        /// </summary>
        public DrawingViewDragger(IEnumerable<IEvaluation> evals, ILine cursorRay)
        {
            handled = new List<IEvaluation>(evals);
            views = new List<IDrawingView>();
            allLocked = true;
            foreach (IEvaluation eval in handled)
            {
                if (eval is IDrawingView view && !view.Locked)
                {
                    views.Add(view);
                    allLocked = false;
                }
            }
            startRay = cursorRay;
        }

        public bool AllViewsLocked { get { return allLocked; } }

        public ICollection<IEvaluation> HandledEntities
        {
            get { return handled; }
        }

        public ICommand Drag(OblaLio.Geometry.ILine ray)
        {
            IPlane plane = views[0].Parent.Plane;
            Point3D p, p2;
            // If either ray gives no point in the plane, no command is produced for this step.
            if (!plane.TryGetPointInPlane(startRay, out p))
                return null;
            if (!plane.TryGetPointInPlane(ray, out p2))
                return null;
            return new MoveViewCommand(views, p2 - p);
        }

        public bool NoMultiDrag
        {
            get { return false; }
        }

        public bool UsesSnapManager
        {
            get { return false; }
        }
    }
}
