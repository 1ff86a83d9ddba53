using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Geometry
{
    internal static partial class TrimmedSpaceHelper
    {
        /// <summary>
        /// Both spaces must expose collision data; any other combination throws
        /// NotSupportedException.
        /// </summary>
        public static Collision GetCollision(ITrimmedSpace spaceA, ITrimmedSpace spaceB)
        {
            var dataA = spaceA as IHasCollisionData;
            var dataB = spaceB as IHasCollisionData;
            if (dataA == null || dataB == null)
                throw CollisionNotSupported;
            return GetCollision(dataA.TransformedData, dataB.TransformedData);
        }

        /// <summary>
        /// A property, so every throw gets a fresh exception with its own stack trace.
        /// </summary>
        private static Exception CollisionNotSupported
        {
            get { return new NotSupportedException("GetCollision is not supported for this combination of objects."); }
        }

        private static Collision GetCollision(TransformedData<ISolidBody> spaceA, TransformedData<ISolidBody> spaceB)
        {
            // The same body under the same transform is reported as intersecting without asking
            // the engine.
            if (spaceA == spaceB)
                return Collision.Intersect;

            switch (((IBodyWithFacesInternal)spaceA.Data).GetCollisionType(spaceB.Data, spaceA.Transform, spaceB.Transform))
            {
                case CollisionType.None:
                    return Collision.None;

                // Bodies whose only contact is coincident edges or faces count as touching. Every
                // overlap kind maps to Intersect, and unrecognised engine types are reported as
                // None.
                case CollisionType.OnlyEdgesAndFacesAreCoincident:
                    return Collision.Touch;

                case CollisionType.GeneralCollision:
                case CollisionType.ManyFaces:
                case CollisionType.Cylinder:
                    return Collision.Intersect;

                default:
                    return Collision.None;
            }
        }
    }
}
