/*
 * Builds and evaluates a feature made of cylindrical faces from one part that share a common axis,
 * whatever their radii. TryCreate checks the selected faces and maps them to their masters. It
 * then builds a CoaxialFeatureDef in the root part, evaluates it, maps the result back to the
 * caller's occurrence when there is one, and adds one sizing dimension per face. On the evaluated
 * feature, NominalFaces filters the resolved faces lazily and fills the shared caches (first
 * cylinder, axis and cylinder list) that TryGetGeometry, TryGetAxis and Geometries read. Update
 * clears the cylinder list so the next read rebuilds it, and TryGetX, TryGetY and TryGetZ report
 * the axis position in the best datum reference frame.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Evaluated form of a coaxial feature definition; CreateOccurrence wraps it in
    /// CoaxialFeatureOcc for use inside instances.
    /// </summary>
    public class CoaxialFeature : Feature, ICoaxialFeature, IEvaluation
    {
        /// <summary>
        /// Every cylinder kept by the filter in NominalFaces, in face order; null means not yet
        /// built, and Update sets it back to null.
        /// </summary>
        private List<ICylinder> cachedCylinders;

        /// <summary>
        /// Returns false with a null output when fewer than two faces are given, any face is null,
        /// the faces come from different root parts, or any face is not a cylinder on the axis of
        /// the first; radii are never compared. On success the output is the evaluated feature or,
        /// when the first input face is an occurrence, its equivalent occurrence.
        /// </summary>
        public static bool TryCreate(ICollection<INominalFace> nominalFacesIn, out ICoaxialFeature coaxialFeature)
        {
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn);
            Argument.IsGreaterThan("nominalFacesIn", nominalFacesIn.Count, 0);
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn.First());

            coaxialFeature = null;

            // A single face gets past the argument checks above but is rejected here, because a
            // coaxial feature needs at least two faces.
            if (nominalFacesIn == null || nominalFacesIn.Count < 2 || nominalFacesIn.Any(f => f == null))
            {
                return false;
            }

            IPart root = null;
            IOccurrence occurrence = null;
            List<INominalFace> masters = new List<INominalFace>();

            // Make sure we have a valid geometry on the first face
            foreach (INominalFace nominalFace in nominalFacesIn)
            {
                // Working on masters lets faces picked through occurrences be compared by the root
                // part that owns them.
                INominalFace master = nominalFace.GetMaster();
                // The first face fixes the root part and, if it is an occurrence, the occurrence
                // used to map the result back; occurrences of later faces are not kept.
                if (root == null)
                {
                    root = master.GetRootPartMaster();
                    occurrence = nominalFace as IOccurrence;
                }
                else if (root != master.GetRootPartMaster())
                {
                    // All nominal faces must be from the same part
                    return false;
                }

                masters.Add(master);
            }

            // The first master is the reference, and every face's axis is tested against its
            // cylinder.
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
                // Coincident means the same line, not merely parallel, so one face on a parallel
                // but offset axis makes the whole call fail rather than being dropped.
                if (cylinder == null ||
                    !Line.Coincident(rootCylinder.Axis, cylinder.Axis))
                {
                    return false;
                }

                geometricFaces.Add(face);
            }

            if (geometricFaces.Count < 1)
            {
                return false;
            }

            // The definition is built on the root part's definition with master faces; evaluating
            // it in the root part's context gives the master feature.
            var def = new CoaxialFeatureDef(root.Definition, geometricFaces.ToArray());

            coaxialFeature = def.GetEvaluation(root.Context);

            //case for when an occurrence was passed in 
            if (occurrence != null)
            {
                // Maps the master feature into the occurrence of the first input face, so the
                // caller gets the feature in the space it picked from.
                coaxialFeature = occurrence.GetEquivalentOccurrence(coaxialFeature);
            }

            // Create the initial sizing dimensions
            foreach (var face in geometricFaces)
            {
                var cylinder = face.GetGeometry<ICylinder>();
                // The estimate comes from the diameter: a face of radius 5 passes 10. The same
                // estimate is used as both the plus and the minus limit of a symmetric tolerance.
                var estimate = GDTExtensions.GetInitialToleranceEstimate(cylinder.Radius * 2);
                var tolerance = new DimensionTolerance(DimensionToleranceType.PlusMinusSymmetric, estimate, estimate, false);

                // One dimension is created per face and attached to the returned feature; its
                // success flag and dimRep are not used, so the return value does not depend on
                // them.
                IDimensionRepresentation dimRep;
                // nominalFace ties each dimension to its own face rather than to the whole
                // feature.
                DimensionRepresentation.TryCreate(coaxialFeature, out dimRep, tolerance, nominalFace: face);
            }

            return true;
        }

        #region Construction

        /// <summary>
        /// Not public: TryCreate gets instances by evaluating a CoaxialFeatureDef.
        /// </summary>
        protected internal CoaxialFeature(IEvalContext context, IFeatureDef def)
          : base(context, def)
        {
        }

        //strongly typed definition
        public new ICoaxialFeatureDef Definition
        {
            // The cast assumes the base definition is an ICoaxialFeatureDef; any other definition
            // type throws InvalidCastException here.
            get { return (ICoaxialFeatureDef)base.Definition; }
        }

        /// <summary>
        /// Records transactable state.
        /// </summary>
        /// <param name="state">The update state to record modifications.</param>
        public new void RecordUpdateState(IUpdateState state)
        {
            // Records only base state; the cylinder list is derived data that Update discards and
            // NominalFaces rebuilds.
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Non-geometric updates. Everything except for setting geometry.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // Clearing the list after base.Update makes Geometries rebuild it from the current
            // faces; without this it would keep cylinders from before the update.
            this.cachedCylinders = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires a transform instance; the occurrence reads geometry from this
            // feature and transforms it.
            return new CoaxialFeatureOcc((ITransformInstance)instance, this);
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
                    // The list starts empty for each resolution so it holds exactly the cylinders
                    // kept in this pass.
                    this.cachedCylinders = new List<ICylinder>();
                    
                    this.ResolveNominalFaces();

                    // Iterates a copy because faces are removed from nominalFaces inside the loop;
                    // removing from the list being enumerated would throw.
                    var nominalFaceList = new List<INominalFace>(this.nominalFaces);
                    foreach (INominalFace nominalFace in nominalFaceList)
                    {
                        ICylinder cylindricalSurface = nominalFace.GetGeometry<ICylinder>();

                        //resolved face is not ICylindricalSurface type
                        if (cylindricalSurface == null)
                        {
                            // Non-cylindrical faces are dropped silently rather than making the
                            // feature fail.
                            this.nominalFaces.Remove(nominalFace);
                            continue;
                        }

                        // The first cylindrical face seeds cachedCylinder and cachedAxis, and
                        // later faces are kept only if their axis coincides with it. For example,
                        // faces on axes A, A and B keep the first two and drop the third.
                        if (this.cachedCylinder == null)
                        {
                            this.cachedCylinder = cylindricalSurface;
                            this.cachedCylinders.Add(cylindricalSurface); //add to cache
                            this.cachedAxis = this.cachedCylinder.Axis;
                            continue;
                        }

                        if (!Line.Coincident(this.cachedAxis, cylindricalSurface.Axis))
                        {
                            this.nominalFaces.Remove(nominalFace);
                            continue;
                        }

                        //save to cache
                        this.cachedCylinders.Add(cylindricalSurface);
                    }
                }

                // As an iterator, none of the filtering above runs until the caller starts
                // enumerating the result.
                foreach (INominalFace face in this.nominalFaces) yield return face;
            }
        }


        #endregion Face Selection

        /// <summary>
        /// The axis of the cylinder
        /// </summary>
        public override bool TryGetAxis(out ILine axis)
        {
            // Uses the axis cached by NominalFaces when present, and otherwise takes it from
            // TryGetGeometry, which may resolve the faces itself; returns false with a null axis
            // when no cylinder is found.
            this.CheckUpdate();

            if (this.cachedAxis == null)
            {
                ICylinder geometry;
                if (this.TryGetGeometry(out geometry))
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
                // Validity needs base validity, a cylinder, and more than one face left after
                // filtering; a feature filtered down to one face is reported invalid.
                if (!base.IsValid)
                {
                    return false;
                }

                IGeometry geometry;

                //check if valid geometry has been created
                bool hasGeometry = this.TryGetGeometry(out geometry);

                //check if more than one face is selected
                bool hasMultipleFaces = hasGeometry && this.NominalFaces.Count() > 1;

                return hasGeometry && hasMultipleFaces;
            }
        }

        #endregion Features

        #region Geometric ISimple interfaces

        /// <summary>
        /// Return the feature's cached geometry
        /// </summary>
        public override bool TryGetGeometry(out IGeometry geometry)
        {
            // Delegates to the typed overload so both read the same cache.
            ICylinder cylinder;
            bool success = this.TryGetGeometry(out cylinder);
            geometry = cylinder;
            return success;
        }

        public bool TryGetGeometry(out ICylinder cylinder)
        {
            this.CheckUpdate();

            if (this.cachedCylinder == null)
            {
                // Enumerating NominalFaces runs its filter, which normally sets cachedCylinder
                // already; this then stores the first kept face's cylinder, or null when no face
                // is left.
                this.cachedCylinder = this.NominalFaces.Select(f => f.GetGeometry<ICylinder>()).FirstOrDefault();
            }

            cylinder = (ICylinder)this.cachedCylinder;
            return cylinder != null;
        }

        public IEnumerable<ICylinder> Geometries
        {
            get
            {
                this.CheckUpdate();

                if (this.cachedCylinders == null)
                {
                    // Iterating NominalFaces will cache all of the cylinders (and resolve NominalFaces if needed)...
                    foreach (var face in this.NominalFaces)
                    { }
                }

                // Yields the cached cylinders as they are, in the part's own space;
                // CoaxialFeatureOcc transforms them per instance.
                foreach (var geometry in this.cachedCylinders)
                {
                    yield return geometry;
                }
            }
        } 
        #endregion

        #region IGeometricDatum3D

        /// <summary>
        /// Reports the axis offset along the frame's X; face and datumTarget are not used. Fails
        /// when there is no axis, or when the frame origin is not fully constrained and X has no
        /// value. With DirX set, an axis perpendicular to DirX is parallel to the plane through the
        /// origin with normal DirX, so any axis point gives the distance. Example: origin (0,0,0),
        /// DirX (1,0,0), axis along Z through (3,4,0) gives 3.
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
                    // Reached only when DirX is unset: with a cylindrical primary datum and an
                    // axis parallel to DirZ, the value is the distance between two parallel lines.
                    // For the axis through (3,4,0) that gives 5, not 3.
                    var targetLine = new Line(current.Origin, current.DirZ);
                    value = axis.Origin.GetDistanceToLine(targetLine);
                    return true;
                }
                // constrain to plane where z is known
                else if (current.Primary.First() is IPlanarSurfaceDatumFeature && this.IsParallelTo(current.DirZ))
                {
                    // With a planar primary datum, the same line distance is returned only once
                    // the frame has both X and Y values.
                    if (current.X.HasValue && current.Y.HasValue)
                    {
                        var targetLine = new Line(current.Origin, current.DirZ);
                        value = axis.Origin.GetDistanceToLine(targetLine);
                        return true;
                    }
                }
            }

            // Any other arrangement, such as an axis neither perpendicular to DirX nor parallel to
            // DirZ, gives false with value 0.
            return false;
        }

        /// <summary>
        /// Follows the same rules as TryGetX with DirY in place of DirX, but there is no
        /// planar-primary branch: with only DirZ set, a result comes only from a cylindrical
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
        /// Only a set DirZ gives a result. The axis must be perpendicular to it, and the distance
        /// from the axis origin to the plane through the frame origin with normal DirZ is returned;
        /// an axis along X through (0,2,7) with DirZ (0,0,1) gives 7.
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
            // An axis not perpendicular to DirZ has no single Z offset, so false is returned with
            // value 0.
            return false;
        }

        #endregion IGeometricDatum3D
    }
}
