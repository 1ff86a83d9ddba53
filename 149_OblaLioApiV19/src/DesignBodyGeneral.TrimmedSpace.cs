/*
 * Presents a design body occurrence as a trimmed-space shape whose answers come from the body's
 * master, converted through the occurrence's transform to the master. Volume and area take the
 * master's values and divide out the transform's scale. Point projection and containment move the
 * point into master space first. Bounding box, extreme point, collision and separation queries are
 * passed to helpers or the nominal occurrence inside read-access calls. The collision and
 * separation data both pair the master's solid body with the transform from the master.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using Box = OblaLio.Api.V19.Geometry.Box;
using Direction = OblaLio.Api.V19.Geometry.Direction;
using IBounded = OblaLio.Api.V19.Geometry.IBounded;
using IShape = OblaLio.Api.V19.Geometry.IShape;
using ISolidBody = OblaLio.Modeler.ISolidBody;
using ISpatial = OblaLio.Api.V19.Geometry.ISpatial;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using Point = OblaLio.Api.V19.Geometry.Point;
using Space = OblaLio.Api.V19.Geometry.Space;

namespace OblaLio.Api.V19
{
    internal partial class DesignBodyGeneral
    {
        private class TrimmedSpace : RemoteObject, ITrimmedSpace, ITrimmedGeometry, IShape, IBounded, ISpatial, ISpaceShape, IHasCollisionData, IHasSeparationData
        {
            /// <summary>
            /// Read from the outer wrapper on every use instead of being stored, so it always
            /// reflects what the wrapper currently resolves.
            /// </summary>
            private INominalBodyOcc Subject => wrapper.Subject;
            private readonly DesignBodyGeneral wrapper;

            public TrimmedSpace(DesignBodyGeneral wrapper)
            {
                this.wrapper = wrapper;
            }
            public double Volume
            {
                get
                {
                    // Volume grows with the cube of the scale, so the master's volume is divided
                    // by scale cubed; with scale 2 and a master volume of 80, the result is 10.
                    var scale = wrapper.TransformToMaster.Scale;
                    return wrapper.Master.Shape.Volume / (scale * scale * scale);
                }
            }
            public double SurfaceArea
            {
                get
                {
                    // Area grows with the square of the scale; with scale 2 and a master area of
                    // 40, the result is 10.
                    var scale = wrapper.TransformToMaster.Scale;
                    return wrapper.Master.Shape.SurfaceArea / (scale * scale);
                }
            }
            public Collision GetCollision(ITrimmedSpace other)
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TrimmedSpaceHelper.GetCollision(this, other));
            }
            public Separation GetClosestSeparation(ITrimmedGeometry other)
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TrimmedGeometryHelper.GetClosestSeparation(this, other));
            }
            #region IShape
            Space ISpaceShape.Geometry => Geometry;
            Geometry.Geometry IShape.Geometry => Geometry;
            /// <summary>
            /// The as cast gives null when the geometry is not a TFilter, so callers get null and
            /// no exception.
            /// </summary>
            TFilter IShape.GetGeometry<TFilter>()
            {
                return Geometry as TFilter;
            }
            bool IShape.IsReversed => false;
            /// <summary>
            /// A new unbounded space wrapper is built on each access, inside a read-access call; it
            /// does not depend on the body, which is why the property can be static.
            /// </summary>
            private static Space Geometry => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new Space(new OblaLio.Geometry.Space()));
            #endregion
            #region IBounded
            public Box GetBoundingBox(Matrix trans)
            {
                return GetBoundingBox(trans, false);
            }
            /// <summary>
            /// The tight flag is passed to the helper unchanged; the one-argument overload always
            /// asks for the loose box.
            /// </summary>
            public Box GetBoundingBox(Matrix trans, bool tight)
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BoundedHelper.GetBoundingBox(Subject, trans, tight));
            }
            #endregion
            #region IHasExtremePoints
            public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
            {
                // The arguments are checked before entering the read-access call, so a zero or
                // non-perpendicular direction is rejected on the calling thread before any model
                // access.
                Argument.DirectionIsNotZero("dirA", dirA);
                Argument.DirectionIsNotZero("dirB", dirB);
                Argument.DirectionIsNotZero("dirC", dirC);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
                Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    Point3D point;
                    // The directions are unwrapped in the order A, B, C; a failed lookup becomes
                    // an OperationFailed error and never a default point.
                    if (!((IHasExtremePoints)Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out point))
                        throw Error.OperationFailed;
                    return Point.Wrap(point);
                });
            }
            #endregion
            #region IHasClosestPoint
            public Point ProjectPoint(Point point)
            {
                Matrix trans = wrapper.TransformToMaster;
                // The point is mapped into master space, projected onto the master's shape, then
                // mapped back with the inverse transform, so the result is in this occurrence's
                // space.
                return trans.Inverse * wrapper.Master.Shape.ProjectPoint(trans * point);
            }
            public bool ContainsPoint(Point point)
            {
                // Only the query point needs mapping, because the answer is a boolean and does not
                // depend on the space.
                return wrapper.Master.Shape.ContainsPoint(wrapper.TransformToMaster * point);
            }
            #endregion
            TransformedData<ISolidBody> IHasCollisionData.TransformedData
            {
                get
                {
                    var nominalBodyOcc = Subject;
                    // The body is the master's, not a copy in occurrence space, so consumers must
                    // apply the transform from the master; the cast throws if the master's form is
                    // not a body form.
                    return new TransformedData<ISolidBody>
                    {
                        Transform = TransformOcc.GetTransformFromMaster(nominalBodyOcc),
                        Data = ((IBodyForm)nominalBodyOcc.Master.Form).Body
                    };
                }
            }
            TransformedData<IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
            {
                get
                {
                    // Same data as the collision property; wrapper.Subject and the private Subject
                    // property resolve to the same occurrence.
                    var nominalBodyOcc = wrapper.Subject;
                    return new TransformedData<IBoundedSpatialWithExtremePointsAndSpan>
                    {
                        Transform = TransformOcc.GetTransformFromMaster(nominalBodyOcc),
                        Data = ((IBodyForm)nominalBodyOcc.Master.Form).Body
                    };
                }
            }
        }
    }
}
