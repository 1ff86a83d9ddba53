/*
 * Builds and evaluates a feature from cylindrical faces of one part that share an axis and a
 * radius, treating them as pieces of one cylinder. Two TryCreate overloads, for one face or a
 * collection, map the faces to masters, build a CylindricalSurfaceFeatureDef in the root part,
 * evaluate it, and map the result back to the caller's occurrence. Each adds one sizing dimension
 * for the whole feature. On evaluation, NominalFaces filters the resolved faces with the same axis
 * and radius test and seeds cachedCylinder and cachedAxis, which TryGetGeometry and TryGetAxis
 * reuse; TryGetX, TryGetY and TryGetZ give the axis position in the best datum reference frame.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Unlike CoaxialFeature, one face is enough and radii must match; only the first cylinder is
    /// kept, with no list of cylinders.
    /// </summary>
    public class CylindricalSurfaceFeature : Feature, ICylindricalSurfaceFeature, IEvaluation
    {
        /// <summary>
        /// Returns false with a null output when the face is not a cylinder; otherwise it creates
        /// the feature on the face's master and returns true, whatever the dimension step does.
        /// </summary>
        public static bool TryCreate(INominalFace nominalFace, out ICylindricalSurfaceFeature cylindricalSurfaceFeature)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            cylindricalSurfaceFeature = null;

            if (nominalFace == null || nominalFace.GetGeometry<ICylinder>() == null)
            {
                return false;
            }

            // The occurrence is taken from the face as passed, before it is replaced by its
            // master, so the result can be mapped back into it.
            IOccurrence occurrence = nominalFace as IOccurrence;
            INominalFace master = nominalFace.GetMaster();
            IPart root = master.GetRootPartMaster();

            var def = new CylindricalSurfaceFeatureDef(root.Definition, new[] { master });

            cylindricalSurfaceFeature = def.GetEvaluation(root.Context);

            //case for when an occurrence was passed in 
            if (occurrence != null)
            {
                cylindricalSurfaceFeature = occurrence.GetEquivalentOccurrence(cylindricalSurfaceFeature);
            }

            // Unlike CoaxialFeature, no tolerance or face is passed, so the dimension sizes the
            // feature as a whole.
            IDimensionRepresentation dimRep;

            // Create a sizing dimension for the circle being formed.  This will
            // not be PMI until the user modifies the size of the circle.
            DimensionRepresentation.TryCreate(cylindricalSurfaceFeature, out dimRep);

            return true;
        }

        /// <summary>
        /// Follows the single-face overload, but every face must share the first face's root part
        /// and have a coincident axis and, within Accuracy.EqualLengths, the same radius; a single
        /// face passes. One mismatch rejects the whole call rather than dropping the face.
        /// </summary>
        public static bool TryCreate(ICollection<INominalFace> nominalFacesIn, out ICylindricalSurfaceFeature cylindricalSurfaceFeature)
        {
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn);
            Argument.IsGreaterThan("nominalFacesIn", nominalFacesIn.Count, 0);
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn.First());

            cylindricalSurfaceFeature = null;

            if (nominalFacesIn == null || nominalFacesIn.Count == 0 || nominalFacesIn.First() == null)
            {
                return false;
            }

            IPart root = null;
            IOccurrence occurrence = null;
            List<INominalFace> masters = new List<INominalFace>();

            // Make sure we have a valid geometry on the first face
            foreach (INominalFace nominalFace in nominalFacesIn)
            {
                INominalFace master = nominalFace.GetMaster();
                if (root == null)
                {
                    root = master.GetRootPartMaster();
                    // Only the first face's occurrence is kept for mapping the result back.
                    occurrence = nominalFace as IOccurrence;
                }
                else if (root != master.GetRootPartMaster())
                {
                    // All nominal faces must be from the same part
                    return false;
                }

                masters.Add(master);
            }

            INominalFace referenceFace = masters.First();
            if (referenceFace == null)
            {
                return false;
            }

            ICylinder rootCylinder = referenceFace.GetGeometry<ICylinder>();
            if (rootCylinder == null)
            {
                return false;
            }

            // Make sure that all faces are referencing the same geometry
            var geometricFaces = new List<INominalFace>();
            foreach (INominalFace face in masters)
            {
                ICylinder cylinder = face.GetGeometry<ICylinder>();
                // Example: two half-cylinders of radius 10 on one axis pass, but faces of radius
                // 10 and 12 on that axis fail here, although CoaxialFeature.TryCreate would accept
                // them.
                if (cylinder == null ||
                    !Line.Coincident(rootCylinder.Axis, cylinder.Axis) ||
                    !Accuracy.EqualLengths(rootCylinder.Radius, cylinder.Radius))
                {
                    return false;
                }

                geometricFaces.Add(face);
            }

            if (geometricFaces.Count < 1)
            {
                return false;
            }

            // All checked masters go into one definition in the root part.
            var def = new CylindricalSurfaceFeatureDef(root.Definition, geometricFaces.ToArray());

            cylindricalSurfaceFeature = def.GetEvaluation(root.Context);

            //case for when an occurrence was passed in 
            if (occurrence != null)
            {
                cylindricalSurfaceFeature = occurrence.GetEquivalentOccurrence(cylindricalSurfaceFeature);
            }

            // One dimension for the whole feature, not one per face as in CoaxialFeature.
            IDimensionRepresentation dimRep;

            // Create a sizing dimension for the circle being formed.  This will
            // not be PMI until the user modifies the size of the circle.
            DimensionRepresentation.TryCreate(cylindricalSurfaceFeature, out dimRep);

            return true;
        }

        #region Construction

        /// <summary>
        /// Not public: TryCreate gets instances by evaluating a CylindricalSurfaceFeatureDef.
        /// </summary>
        protected internal CylindricalSurfaceFeature(IEvalContext context, IFeatureDef def)
          : base(context, def)
        {
        }

        //strongly typed definition
        public new ICylindricalSurfaceFeatureDef Definition
        {
            // The cast assumes the base definition is an ICylindricalSurfaceFeatureDef; any other
            // type throws InvalidCastException here.
            get { return (ICylindricalSurfaceFeatureDef)base.Definition; }
        }

        /// <summary>
        /// Records transactable state.
        /// </summary>
        /// <param name="state">The update state to record modifications.</param>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Non-geometric updates. Everything except for setting geometry.
        /// </summary>
        public override void Update()
        {
            // Unlike CoaxialFeature.Update, no cache is cleared here.
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires a transform instance; the occurrence reads geometry from this
            // feature and transforms it.
            return new CylindricalSurfaceFeatureOcc((ITransformInstance)instance, this);
        }

        #endregion Construction

        #region Features

        #region Face Selection

        /// <summary>
        /// Return the list of nominal faces for this feature
        /// </summary>
        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                // CheckUpdate runs first so the caches are current before they are read or filled.
                this.CheckUpdate();

                if (this.nominalFaces == null)
                {
                    this.ResolveNominalFaces();

                    // cachedPlane is cleared each time the faces are resolved again.
                    this.cachedPlane = null;

                    // Iterates a copy because faces are removed from nominalFaces inside the loop.
                    var nominalFaceList = new List<INominalFace>(this.nominalFaces);
                    foreach (INominalFace nominalFace in nominalFaceList)
                    {
                        ICylinder cylindricalSurface = nominalFace.GetGeometry<ICylinder>();

                        //resolved face is not ICylindricalSurface type
                        if (cylindricalSurface == null)
                        {
                            this.nominalFaces.Remove(nominalFace);
                            continue;
                        }

                        // The first cylindrical face seeds the cache; if cachedCylinder already
                        // holds a value, every face, including the first, is compared against it
                        // instead.
                        if (this.cachedCylinder == null)
                        {
                            this.cachedCylinder = cylindricalSurface;
                            this.cachedAxis = this.cachedCylinder.Axis;
                            continue;
                        }

                        // A face is kept only when its axis coincides with the seed's and its
                        // radius matches. A mismatch in either drops the face silently here,
                        // whereas TryCreate rejects the whole call.
                        if (!Line.Coincident(this.cachedAxis, cylindricalSurface.Axis) ||
                            !Accuracy.EqualLengths(this.cachedCylinder.Radius, cylindricalSurface.Radius))
                        {
                            this.nominalFaces.Remove(nominalFace);
                            continue;
                        }
                    }
                }

                // As an iterator, the filtering above runs only when the caller starts
                // enumerating.
                foreach (INominalFace face in this.nominalFaces) yield return face;
            }
        }


        #endregion Face Selection

        /// <summary>
        /// The axis of the cylinder
        /// </summary>
        public override bool TryGetAxis(out ILine axis)
        {
            // Uses the cached axis when present, and otherwise takes it from TryGetGeometry;
            // returns false with a null axis when no cylinder is found.
            this.CheckUpdate();

            if (this.cachedAxis == null)
            {
                ICylinder geometry;
                if (TryGetGeometry(out geometry))
                {
                    this.cachedAxis = geometry.Axis;
                }
            }

            axis = this.cachedAxis;

            return axis != null;
        }

        public override bool IsValid
        {
            get
            {
                // Needs only base validity and a cylinder, so a single face is enough, unlike
                // CoaxialFeature.
                if (!base.IsValid)
                {
                    return false;
                }

                IGeometry geometry;
                return this.TryGetGeometry(out geometry);
            }
        }

        #endregion Features

        #region Geometric ISimple interfaces

        /// <summary>
        /// Return the feature's cached geometry
        /// </summary>
        /// <param name="geometry">The geometry of the cylindrical feature.</param>
        public override bool TryGetGeometry(out IGeometry geometry)
        {
            ICylinder cylinder;
            // Delegates to the typed overload so both read the same cache.
            bool success = this.TryGetGeometry(out cylinder);
            geometry = cylinder;
            return success;
        }

        public bool TryGetGeometry(out ICylinder cylinder)
        {
            this.CheckUpdate();

            if (this.cachedCylinder == null)
            {
                // FirstOrDefault enumerates NominalFaces, which runs its filter; with no face left
                // the cache stays null and the call returns false.
                INominalFace firstFace = this.NominalFaces.FirstOrDefault();
                this.cachedCylinder = firstFace != null ? firstFace.GetGeometry<ICylinder>() : null;
            }

            cylinder = (ICylinder)this.cachedCylinder;
            return cylinder != null;
        }

        #endregion

        #region IGeometricDatum3D

        /// <summary>
        /// Same rules as CoaxialFeature.TryGetX. With DirX set and the axis perpendicular to it,
        /// the plane distance is returned: origin (0,0,0), DirX (1,0,0), axis along Z through
        /// (3,4,0) gives 3. face and datumTarget are not used.
        /// </summary>
        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            ILine axis;
            if (!TryGetAxis(out axis))
            {
                return false;
            }

            IDatumReferenceFrame current = this.BestDatumReferenceFrame;

            // force DRT if origin is not locked
            if (!current.IsOriginFullyConstrained && !current.X.HasValue)
            {
                return false;
            }

            if (!current.DirX.IsZero)
            {
                if (this.IsPerpendicularTo(current.DirX))
                {
                    // constrain to plane
                    var targetPlane = new Plane(current.Origin, current.DirX);
                    value = axis.Origin.GetDistanceToPlane(targetPlane);
                    return true;
                }
            }
            else if (!current.DirZ.IsZero)
            {
                // parallel to target cylinder
                if (current.Primary.First() is ICylindricalSurfaceDatumFeature && this.IsParallelTo(current.DirZ))
                {
                    // Only when DirX is unset and the primary datum is cylindrical: the distance
                    // between the parallel lines, 5 for the axis through (3,4,0).
                    var targetLine = new Line(current.Origin, current.DirZ);
                    value = axis.Origin.GetDistanceToLine(targetLine);
                    return true;
                }
                // constrain to plane where z is known
                else if (current.Primary.First() is IPlanarSurfaceDatumFeature && this.IsParallelTo(current.DirZ))
                {
                    // With a planar primary datum, the line distance is returned only when the
                    // frame has both X and Y values.
                    if (current.X.HasValue && current.Y.HasValue)
                    {
                        var targetLine = new Line(current.Origin, current.DirZ);
                        value = axis.Origin.GetDistanceToLine(targetLine);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as TryGetX with DirY, but with only DirZ set a result comes only from a cylindrical
        /// primary datum.
        /// </summary>
        public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            ILine axis;
            if (!TryGetAxis(out axis))
            {
                return false;
            }

            IDatumReferenceFrame current = this.BestDatumReferenceFrame;

            // force DRT if origin is not locked
            if (!current.IsOriginFullyConstrained && !current.Y.HasValue)
            {
                return false;
            }

            if (!current.DirY.IsZero)
            {
                if (this.IsPerpendicularTo(current.DirY))
                {
                    // constrain to plane
                    var targetPlane = new Plane(current.Origin, current.DirY);
                    // Example: DirY (0,1,0) with the axis along Z through (3,4,0) gives 4.
                    value = axis.Origin.GetDistanceToPlane(targetPlane);
                    return true;
                }
            }
            else if (!current.DirZ.IsZero)
            {
                // parallel to target cylinder
                if (current.Primary.First() is ICylindricalSurfaceDatumFeature && this.IsParallelTo(current.DirZ))
                {
                    var targetLine = new Line(current.Origin, current.DirZ);
                    value = axis.Origin.GetDistanceToLine(targetLine);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a set DirZ with an axis perpendicular to it gives a result: the distance from the
        /// axis origin to the plane through the frame origin with normal DirZ.
        /// </summary>
        public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            ILine axis;
            if (!TryGetAxis(out axis))
            {
                return false;
            }

            IDatumReferenceFrame current = this.BestDatumReferenceFrame;

            // force DRT if origin is not locked
            if (!current.IsOriginFullyConstrained && !current.Z.HasValue)
            {
                return false;
            }

            if (!current.DirZ.IsZero)
            {
                if (this.IsPerpendicularTo(current.DirZ))
                {
                    // constrain to plane
                    var targetPlane = new Plane(current.Origin, current.DirZ);
                    // Example: an axis along X through (0,2,7) with DirZ (0,0,1) gives 7.
                    value = axis.Origin.GetDistanceToPlane(targetPlane);
                    return true;
                }
            }
            // this covers the case where one plane is at a MMTCP
            else if (!current.DirZ.IsZero)
            {
                // parallel to target plane
                if (current.Primary.First() is IPlanarSurfaceDatumFeature && this.IsPerpendicularTo(current.DirZ))

                {
                    // constrain to plane
                    var targetPlane = new Plane(current.Origin, current.DirZ);
                    value = axis.Origin.GetDistanceToPlane(targetPlane);
                    return true;
                }
            }
            return false;
        }

        #endregion IGeometricDatum3D
    }
}
