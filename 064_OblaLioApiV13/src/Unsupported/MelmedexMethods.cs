/*
 * Tells whether one design body contains the other. The public method passes the call to a lazily
 * created MelmedexMethodsStatic. That class takes both bodies' shapes, gets their collision data
 * with transforms, and asks the modeler for the collision type.
 */
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;
using OblaLio.Api.V13.Unsupported;
using SC = OblaLio.Api.V13;
using OblaLio.Api.V13;
using System;

namespace OblaLio.Api.V13.Unsupported
{
    public class MelmedexMethods
    {
        private static MelmedexMethodsStatic factory;

        private static MelmedexMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<MelmedexMethodsStatic>()); }
        }

        public static bool IsBodyContained(DesignBody desBodyA, DesignBody desBodyB)
        {
            return Static.IsBodyContained(desBodyA, desBodyB);
        }

    }

    internal class MelmedexMethodsStatic : RemoteStatic
    {
        public bool IsBodyContained(DesignBody desBodyA, DesignBody desBodyB)
        {
            // The order of the bodies does not matter for the answer, because both Contains and
            // ContainedBy count below.
            OblaLio.Modeler.CollisionType type = GetCollision(desBodyA.Shape, desBodyB.Shape);
            // Any other collision type, including Coincident, gives false.
            return type == OblaLio.Modeler.CollisionType.Contains || type == OblaLio.Modeler.CollisionType.ContainedBy;
        }
        private static OblaLio.Modeler.CollisionType GetCollision(ITrimmedSpace spaceA, ITrimmedSpace spaceB)
        {
            IHasCollisionData hasDataA = spaceA as IHasCollisionData;
            IHasCollisionData hasDataB = spaceB as IHasCollisionData;
            // Shapes that carry no collision data make the call throw NotSupportedException
            // instead of returning false.
            if (hasDataA == null || hasDataB == null)
                throw new NotSupportedException("GetCollision is not supported for this combination of objects.");
            return GetCollision(hasDataA.TransformedData, hasDataB.TransformedData);
        }
        /// <summary>
        /// When the two transformed data compare equal, the result is Coincident without asking the
        /// modeler. IsBodyContained then returns false for that pair.
        /// </summary>
        private static OblaLio.Modeler.CollisionType GetCollision(TransformedData<OblaLio.Modeler.ISolidBody> spaceA, TransformedData<OblaLio.Modeler.ISolidBody> spaceB)
        {
            // shortcut for when they are the same
            if (spaceA == spaceB)
                return OblaLio.Modeler.CollisionType.Coincident;
            // determine the collision between the two bodies
            return spaceA.Data.GetCollisionType(spaceB.Data, spaceA.Transform, spaceB.Transform);
        }
    }
}
