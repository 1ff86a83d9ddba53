/*
 * Creates DerivedPoint wrappers, either a point placed on a design face at a UV proportion or a
 * free point at a fixed position in a part. Only the face or part is null-checked before the
 * remote call; unwrapping and construction run inside a RemoteObject read on any thread, and the
 * context comes from the unwrapped face or part.
 */
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using Point = OblaLio.Api.V19.Geometry.Point;
using IDrawingView = OblaLio.Drawing.IDrawingView;

namespace OblaLio.Api.V19
{
    internal class DerivedPointStatic : RemoteStatic
    {
        #region Private Fields

        private static DerivedPointStatic instance;
        #endregion

        #region Public Properties
        public static DerivedPointStatic Instance
        {
            // Created through SingleCall.Create on first use and then reused for all later calls.
            get { return instance ?? (instance = SingleCall.Create<DerivedPointStatic>()); }
        }
        #endregion

        #region Public Methods
        public DerivedPoint CreatePointInFace(IDesignFace desFace, Geometry.PointUV proportionUV)
        {

            // Only the face is checked here; the UV value is unwrapped inside the remote call.
            Argument.ObjectIsNotNull("desFace", desFace);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () =>
                {
                    var nominalFace = DesignFaceGeneral.Unwrap("desFace", desFace);
                    var nominalUV = Geometry.PointUV.Unwrap("proportionUV", proportionUV);
                    // The unwrapped face is cast to the core IDesignFace type that
                    // PointOnFace.TryCreate takes, and the face's context becomes the point's
                    // context.
                    return new DerivedPoint(nominalFace.Context, PointOnFace.TryCreate((global::OblaLio.IDesignFace)nominalFace, nominalUV));
                });
        }

        public DerivedPoint CreateFreePoint(Part part, Point point)
        {
            Argument.ObjectIsNotNull("part", part);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () =>
                {
                    // The part is used only for its context; the geometry is a FreePoint at the
                    // unwrapped position.
                    return new DerivedPoint(Part.Unwrap("part", part).Context, new FreePoint(Geometry.Point.Unwrap("point", point)));
                });
        }

        #endregion
    }
}
