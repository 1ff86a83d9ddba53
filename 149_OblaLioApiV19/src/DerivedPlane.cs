/*
 * Wraps a derived planar geometry together with the evaluation context it is resolved against.
 * Callers never construct it directly: the two public static factories forward to the
 * DerivedPlaneStatic singleton, which builds the wrapper with the context taken from the source
 * object. Plane resolves the geometry against the stored context each time it is read, and
 * Document wraps that same context's document.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Drawing;
using DatumPlaneGeometry = OblaLio.Drawing.DatumPlaneGeometry;
using SketchPlaneGeometry = OblaLio.Drawing.ViewPlaneGeometry;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    public class DerivedPlane : Base, IHasDocument
    {
        #region Constructor & Destructor
        /// <summary>
        /// The geometry goes to the base as the raw subject; the context is kept here because Plane
        /// and Document both need it later.
        /// </summary>
        internal DerivedPlane(IEvalContext context, IDerivedPlanarGeometry derivedPoint) : base(derivedPoint)
        {
            this.context = context;
        }
        #endregion

        #region Internal Members
        private readonly IEvalContext context;
        private IDerivedPlanarGeometry RawSubject
        {
            get { return (IDerivedPlanarGeometry)base.RawSubject; }
        }

        internal IDerivedPlanarGeometry Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        /// <summary>
        /// A null wrapper gives null; otherwise the result is the raw geometry held by the base,
        /// cast to the planar interface.
        /// </summary>
        internal static IDerivedPlanarGeometry Unwrap(string argName, DerivedPlane wrapper)
        {
            if (wrapper == null)
                return null;

            return wrapper.RawSubject;
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Both factory methods delegate to this shared instance, which DerivedPlaneStatic creates
        /// lazily.
        /// </summary>
        private static DerivedPlaneStatic Static
        {
            get { return DerivedPlaneStatic.Instance; }
        }
        #endregion
        #region Public Static Methods
        public static DerivedPlane CreateDatumPlane(IDatumPlane datum)
        {
            return Static.CreateDatumPlane(datum);
        }

        public static DerivedPlane CreateViewPlane(DrawingView view, DerivedPoint point)
        {
            return Static.CreateViewPlane(view, point);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The geometry is evaluated against the stored context on every read, with false as the
        /// second argument, and the result is not cached.
        /// </summary>
        public global::OblaLio.Api.V19.Geometry.Plane Plane
        {
            get { return global::OblaLio.Api.V19.Geometry.Plane.Wrap(Subject.GetDerivedGeometry(context, false)); }
        }

        /// <summary>
        /// Resolved from the context given at construction, so it is the document the source datum
        /// or view came from.
        /// </summary>
        public Document Document
        {
            get { return global::OblaLio.Api.V19.Document.Wrap(context.Document); }
        }
        #endregion
    }
}
