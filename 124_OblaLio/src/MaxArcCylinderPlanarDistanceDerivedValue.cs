/*
 * Measures the largest distance between two parallel circles or cylinders across their radii,
 * along the line joining their axes. Each argument becomes a derived circle geometry, or a
 * cylinder geometry if the circle attempt fails. Validity, determinants, dependency checks,
 * freezing and remapping go to both geometries and need both to succeed. GetValueWithPoints does
 * the geometry, and GetValue keeps only its distance. Equality ignores the order of the two
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public class MaxArcCylinderPlanarDistanceDerivedValue : DerivedValueBase<double>, IDerivedObjectWithExplicitArguments
    {
        private readonly IDerivedGeometry geometry1;

        private readonly IDerivedGeometry geometry2;

        /// <summary>
        /// Leaves both geometries null; only the private constructors set them.
        /// </summary>
        protected MaxArcCylinderPlanarDistanceDerivedValue()
        {
        }

        protected MaxArcCylinderPlanarDistanceDerivedValue(DerivedValueBase<double> other) : base(other)
        {
        }

        private static bool IsAllowedType(IDerivedGeometry derivedObject)
        {
            return derivedObject is IDerivedGeometry<ICylinder> || derivedObject is IDerivedGeometry<ICircle>;
        }

        private MaxArcCylinderPlanarDistanceDerivedValue(IDerivedGeometry geometry1, IDerivedGeometry geometry2)
        {
            this.geometry1 = geometry1;
            this.geometry2 = geometry2;
        }

        /// <summary>
        /// Carries base state from other and takes the replacement geometries produced by freezing
        /// or remapping.
        /// </summary>
        private MaxArcCylinderPlanarDistanceDerivedValue(MaxArcCylinderPlanarDistanceDerivedValue other, IDerivedGeometry newFirst, IDerivedGeometry newSecond) : base(other)
        {
            geometry1 = newFirst;
            geometry2 = newSecond;
        }

        /// <param name="geometry1">The first cylinder or circle.</param>
        /// <param name="geometry2">
        ///     The second cylinder or circle.
        ///     Intersecting the geometries produces undefined behavior
        ///     Geometries that are parallel but not planarly parallel may produce undefined behavior
        ///     Geometries that are not parallel produce undefined behavior.
        /// </param>
        public static MaxArcCylinderPlanarDistanceDerivedValue Create(IEvaluation geometry1, IEvaluation geometry2)
        {
            var derivedObject1 = GetDerivedObjectForArgument(geometry1);
            var derivedObject2 = GetDerivedObjectForArgument(geometry2);
            // Returns null when either argument is not geometric or is neither a circle nor a
            // cylinder.
            if (derivedObject1 == null || derivedObject2 == null) return null;

            return new MaxArcCylinderPlanarDistanceDerivedValue(derivedObject1, derivedObject2);
        }

        private static IDerivedGeometry GetDerivedObjectForArgument(IEvaluation evaluation)
        {
            var geometric = evaluation as IGeometric;
            if (geometric == null)
            {
                return null;
            }
            // The circle is tried first, so an evaluation that would yield both kinds becomes a
            // circle.
            var derivedObject = GeometryOfGeometric<ICircle>.Create(geometric) as IDerivedGeometry;
            if (derivedObject != null)
            {
                return derivedObject;
            }

            derivedObject = GeometryOfGeometric<ICylinder>.Create(geometric) as IDerivedGeometry;
            if (derivedObject != null) return derivedObject;
            return null;
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            var o = other as MaxArcCylinderPlanarDistanceDerivedValue;
            if (o == null)
                return false;

            // Order-insensitive: the pair (A, B) equals (B, A).
            return (geometry1.Equivalent(o.geometry1) &&
                    geometry2.Equivalent(o.geometry2)) ||
                   (geometry1.Equivalent(o.geometry2) &&
                    geometry2.Equivalent(o.geometry1));
        }

        public override bool IsValid(IDocument doc)
        {
            return geometry1.IsValid(doc) && geometry2.IsValid(doc);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Joins both lists into an array. A determinant shared by both geometries appears
            // twice.
            return geometry1.Determinants(context).Concat(geometry2.Determinants(context)).ToArray();
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return geometry1.IsDependentOn(eval) || geometry2.IsDependentOn(eval);
        }

        /// <summary>
        ///     An explicit implementation that returns the value as well as the corresponding points on each
        ///     cylinder or circle.
        /// </summary>
        public Tuple<double, Point3D, Point3D> GetValueWithPoints(IEvalContext context)
        {
            var geometryFirst = geometry1.GetDerivedGeometry(context, false);
            var geometrySecond = geometry2.GetDerivedGeometry(context, false);
            if (geometryFirst == null || geometrySecond == null)
                return null;
            // Both casts assume the resolved circles and cylinders implement IHasAxis and
            // IHasRadius. Any other geometry throws InvalidCastException.
            var axis1 = (IHasAxis)geometryFirst;
            var axis2 = (IHasAxis)geometrySecond;
            var radius1 = (IHasRadius)geometryFirst;
            var radius2 = (IHasRadius)geometrySecond;

            // Non-parallel axes give null.
            if (!axis1.Direction.IsParallelTo(axis2.Direction)) return null;
            // Gives the perpendicular from axis1's origin to its foot on axis2, which for parallel
            // axes is the gap between them. Coincident axes make it zero, and the result is null.
            var line1OrthogonalToLine2 = (axis2.Axis.ProjectPoint(axis1.Origin).Point) - axis1.Origin;
            if (line1OrthogonalToLine2 == Vector.Zero) return null;
            // pointOne steps radius1 from axis1's origin away from axis2, and pointTwo steps
            // radius2 from the foot on axis2 further away. Both points lie in the plane through
            // axis1's origin normal to the axes. For example, with axes 10 apart and radii 2 and
            // 3, the points sit at -2 and 13 along the joining direction, so the distance is 15.
            var pointOne = axis1.Origin - line1OrthogonalToLine2.Direction * radius1.Radius;
            var pointTwo = axis2.Axis.ProjectPoint(axis1.Origin).Point + line1OrthogonalToLine2.Direction * radius2.Radius;
            return Tuple.Create((pointTwo - pointOne).Magnitude, pointOne, pointTwo);
        }

        public override double? GetValue(IEvalContext context)
        {
            var valueWithPoints = GetValueWithPoints(context);
            // Null whenever GetValueWithPoints is null: unresolved geometry, non-parallel axes or
            // coincident axes.
            return valueWithPoints?.Item1;
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            // Creates a new info object on every call. Its long name is the
            // MaxDistanceBetweenObjects resource.
            return new MaxDistanceValueInfo();
        }

        public override Func<double, double, double> Aggregator
        {
            // Returns null instead of a combining function.
            get { return null; }
        }

        public class MaxDistanceValueInfo : LengthValueInfo
        {
            public override string LongName
            {
                get { return Resources.MaxDistanceBetweenObjects; }
            }
        }

        public IList<IDerivedObject> InputArguments
        {
            // Builds a new array on each call, in argument order: first geometry, then second.
            get { return new IDerivedObject[] {geometry1, geometry2}; }
        }

        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var newFirst = geometry1.GetFrozenCopy(context, freezePredicate);
            var newSecond = geometry2.GetFrozenCopy(context, freezePredicate);
            // If either geometry freezes to null, the whole frozen value is null.
            if (newFirst == null || newSecond == null)
                return null;
            return new MaxArcCylinderPlanarDistanceDerivedValue(this, (IDerivedGeometry) newFirst, (IDerivedGeometry) newSecond);
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
                                                   out IDerivedValue<double> copy)
        {
            IDerivedObject newFirst;
            IDerivedObject newSecond;
            // The || short-circuits, so the second geometry is not remapped when the first fails,
            // and the copy fails.
            if (!geometry1.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newFirst) ||
                !geometry2.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newSecond))
            {
                return TryGetHelper.Failed(out copy);
            }
            copy = new MaxArcCylinderPlanarDistanceDerivedValue(this, (IDerivedGeometry) newFirst,
                                                                (IDerivedGeometry) newSecond);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedObject newFirst;
            IDerivedObject newSecond;
            if (!geometry1.TryCreateRemappedCopy(remapDelegate, out newFirst) ||
                !geometry2.TryCreateRemappedCopy(remapDelegate, out newSecond))
            {
                return TryGetHelper.Failed(out copy);
            }
            copy = new MaxArcCylinderPlanarDistanceDerivedValue(this, (IDerivedGeometry) newFirst,
                                                                (IDerivedGeometry) newSecond);
            return true;
        }
    }
}
