using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drags nominal bodies within a plane by the offset between the start ray and the current ray.
    /// Holding Control copies the bodies instead of moving them.
    /// </summary>
    public class NominalBodyDragger : IDragger
    {
        IInteractionWindow window;
        ICollection<INominalBody> nomBodies;
        bool copy;
        ILine startRay;
        IPlane plane;
        readonly IInteractionContext nativeContext;

        /// <summary>
        /// As the datum dragger: the bodies move in the plane from where the start ray meets it;
        /// the copy flag is kept for the caller (each step copies while Control is held).
        /// </summary>
        public NominalBodyDragger(IInteractionWindow window, ICollection<INominalBody> nomBodies,
            ILine cursorRay, IPlane plane, bool copy)
        {
            this.window = window;
            this.nomBodies = nomBodies;
            this.startRay = cursorRay;
            this.plane = plane;
            this.copy = copy;
            nativeContext = GetNativeContext(nomBodies, window);
        }

        public IInteractionWindow Window { get { return window; } }
        public bool Copy { get { return copy; } }
        public ILine StartRay { get { return startRay; } }

        /// <summary>
        /// Both rays are moved into the native context, then intersected with the plane.
        /// A miss on either one yields no command.
        /// </summary>
        public ICommand Drag(ILine ray)
        {
            ray = ray.CreateTransformedCopy(nativeContext.TransformToContext);
            ILine nativeStartRay = startRay.CreateTransformedCopy(nativeContext.TransformToContext);
            Point3D startPoint;
            Point3D currentPoint;
            if (!plane.TryGetPointInPlane(nativeStartRay, out startPoint) ||
                !plane.TryGetPointInPlane(ray, out currentPoint))
                return null;

            Matrix delta = Matrix.CreateTranslation(currentPoint - startPoint);
            return new DragNominalBodiesCommand(nomBodies, delta, CopyMode);
        }

        protected static bool CopyMode
        {
            get { return ModifierKeyHelper.IsPressed(Keys.Control); }
        }

        public bool NoMultiDrag { get { return false; } }
        public bool UsesSnapManager { get { return true; } }
        public ICollection<IEvaluation> HandledEntities { get { return new List<IEvaluation>(nomBodies); } }

        /// <summary>
        /// Returns null when there are no bodies, and a null context would cause Drag to fail when
        /// it reads TransformToContext.
        /// </summary>
        private static IInteractionContext GetNativeContext(ICollection<INominalBody> nomBodies, IInteractionWindow window)
        {
            IInteractionContext context = null;
            if (nomBodies.Count > 0)
            {
                context = NativeContextHelper.GetContext<INativeSpaceInteractionContext, INominalBody>(window.RootContext, nomBodies);
            }
            return context;
        }
    }
}
