/*
 * Wraps a derived point geometry together with the evaluation context it is resolved against.
 * Instances come from the two static factories, which forward to the DerivedPointStatic singleton;
 * that singleton supplies the context of the face's or part's document. Point evaluates the
 * geometry on every read inside a RemoteObject read call and returns null when nothing is
 * produced; Document wraps the stored context's document.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Drawing;
using Point = OblaLio.Api.V19.Geometry.Point;
using IDrawingView = OblaLio.Drawing.IDrawingView;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    public class DerivedPoint : Base, IHasDocument
    {
        #region Constructor & Destructor
        /// <summary>
        /// The context is stored because the geometry is evaluated against it on every read of
        /// Point.
        /// </summary>
        internal DerivedPoint(IEvalContext context, IDerivedPointGeometry derivedPoint) : base(derivedPoint)
        {
            this.context = context;
        }
        #endregion

        #region Internal Members
        private readonly IEvalContext context; 
        private IDerivedPointGeometry RawSubject
        {
            get { return (IDerivedPointGeometry)base.RawSubject; }
        }

        internal IDerivedPointGeometry Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        /// <summary>
        /// Null wrapper gives null; otherwise the raw geometry held by the base, cast to the point
        /// interface.
        /// </summary>
        internal static IDerivedPointGeometry Unwrap(string argName, DerivedPoint wrapper)
        {
            return ((wrapper != null) ? wrapper.RawSubject : null);
        }
        #endregion

        #region Private Properties

        private static DerivedPointStatic Static
        {
            get { return DerivedPointStatic.Instance; }
        }
        #endregion
        #region Public Static Methods
        /// <summary>
        /// The UV value is passed through as a proportion of the face, as its name says; the point
        /// is built by DerivedPointStatic.CreatePointInFace.
        /// </summary>
        public static DerivedPoint CreatePointInFace(IDesignFace desFace, PointUV proportionUV)
        {
            return Static.CreatePointInFace(desFace, proportionUV);
        }

        /// <summary>
        /// Builds a free point at the given position, using the part's context for later
        /// evaluation.
        /// </summary>
        public static DerivedPoint CreateFreePoint(Part part, Point point)
        {
            return Static.CreateFreePoint(part, point);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Null means evaluation produced no geometry. Otherwise the result must be an IPointCurve,
        /// or the cast throws InvalidCastException, and its Origin is wrapped as the point.
        /// </summary>
        public Geometry.Point? Point
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        var pointCurve = (OblaLio.Geometry.IPointCurve)Subject.GetDerivedGeometry(context, false);
                        if (pointCurve == null)
                            return default(global::OblaLio.Api.V19.Geometry.Point?);

                        return Geometry.Point.Wrap(pointCurve.Origin);
                    });
            }
        }

        /// <summary>
        /// Comes from the context supplied at creation: the face's or part's document.
        /// </summary>
        public global::OblaLio.Api.V19.Document Document
        {
            get { return global::OblaLio.Api.V19.Document.Wrap(context.Document); }
        }
        #endregion
    }
}
