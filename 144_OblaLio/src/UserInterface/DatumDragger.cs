/*
 * Turns a cursor drag into commands that move or copy a set of datums within a fixed plane. The
 * constructor stores the starting cursor ray and plane and resolves one native interaction context
 * for all the datums. Each call to Drag maps the start ray and the current ray into that context,
 * meets both with the plane, and wraps the offset between the two hits in a new DragDatumCommand.
 * The start ray never changes, so each command holds the whole offset since the drag began, not
 * the step since the last call.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public class DatumDragger : IDragger
    {
        IInteractionWindow window;
        ICollection<IDatum> datumList;
        ILine startRay;
        IPlane plane;
        /// <summary>
        /// Resolved once at construction and used by every Drag call to map rays and to build the
        /// command.
        /// </summary>
        readonly IInteractionContext nativeContext;

        public DatumDragger(IInteractionWindow window, ICollection<IDatum> datumList,
            ILine cursorRay, IPlane plane)
        {
            this.window = window;
            this.datumList = datumList;
            this.startRay = cursorRay;
            this.plane = plane;
            nativeContext = GetNativeContext(datumList, window);
        }

        /// <summary>
        /// Returns null when either ray misses the plane (for example, when it runs parallel to
        /// it), so that step produces no command.
        /// </summary>
        public ICommand Drag(ILine ray)
        {
            // Both the current ray and the start ray are moved into the native context.
            ray = ray.CreateTransformedCopy(nativeContext.TransformToContext);
            ILine nativeStartRay = startRay.CreateTransformedCopy(nativeContext.TransformToContext);
            Point3D startPoint;
            Point3D currentPoint;
            if (!plane.TryGetPointInPlane(nativeStartRay, out startPoint) ||
                !plane.TryGetPointInPlane(ray, out currentPoint))
                return null;

            // For example, a start hit at (0,0,0) and a current hit at (5,2,0) give a translation
            // of (5,2,0).
            Matrix delta = Matrix.CreateTranslation(currentPoint - startPoint);
            return new DragDatumCommand(datumList, delta, CopyMode, nativeContext);
        }

        /// <summary>
        /// Read on each Drag call, so pressing or releasing Control during the drag changes the
        /// mode of the next command.
        /// </summary>
        protected static bool CopyMode
        {
            get { return ModifierKeyHelper.IsPressed(Keys.Control); }
        }

        public bool NoMultiDrag { get { return false; } }
        public bool UsesSnapManager { get { return true; } }
        public ICollection<IEvaluation> HandledEntities { get { return new List<IEvaluation>(datumList); } }

        /// <summary>
        /// Returns null for an empty list; otherwise it asks NativeContextHelper for the
        /// native-space context that holds the given datums.
        /// </summary>
        private static IInteractionContext GetNativeContext(ICollection<IDatum> datumList, IInteractionWindow window)
        {
            IInteractionContext context = null;
            if (datumList.Count > 0)
            {
                context = NativeContextHelper.GetContext<INativeSpaceInteractionContext, IDatum>(window.RootContext, datumList);
            }
            return context;
        }
    }
}
