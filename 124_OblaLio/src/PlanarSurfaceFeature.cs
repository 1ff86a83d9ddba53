using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A planar surface on a part.
    /// </summary>
    /// <remarks>
    /// Applications create new instances of this class by calling <see cref="TryCreate(INominalFace, out IPlanarSurfaceFeature)"/> or <see cref="TryCreate(ICollection{INominalFace}, out IPlanarSurfaceFeature)"/>.
    /// </remarks>
    public class PlanarSurfaceFeature : Feature, IPlanarSurfaceFeature
    {
        /// <summary>
        /// Attempts to create a new planar surface feature from the given planar reference.
        /// </summary>
        /// <param name="nominalFace">The planar reference to create the feature from.</param>
        /// <param name="planarSurfaceFeature">The new planar surface feature.</param>
        public static bool TryCreate(INominalFace nominalFace, out IPlanarSurfaceFeature planarSurfaceFeature)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            planarSurfaceFeature = null;

            // Only faces whose geometry resolves to a plane are accepted; anything else returns
            // false with the out value left null.
            if (nominalFace == null || nominalFace.GetGeometry<IPlane>() == null)
                return false;

            var occ = (nominalFace as IOccurrence);
            // The feature is always defined on the master face in its root part master, so every
            // placement of that part shares one definition.
            var master = nominalFace.GetMaster<INominalFace>();

            IPart rootPart = master.GetRootPartMaster();

            PlanarSurfaceFeatureDef def = new PlanarSurfaceFeatureDef(rootPart.Definition, new INominalFace[] { master });

            planarSurfaceFeature = def.GetEvaluation(rootPart.Context);

            // When the caller passed an occurrence, the master evaluation is mapped back into that
            // occurrence so the result is in the caller's instance space, not master space.
            if (occ != null)
                planarSurfaceFeature = occ.GetEquivalentOccurrence(planarSurfaceFeature) as IPlanarSurfaceFeature;

            return true;
        }

        /// <summary>
        /// Attempts to create a new planar surface feature from the given planar reference.
        /// </summary>
        /// <param name="nominalFacesIn">The planar reference to create the feature from. All nominal faces must be coplanar.</param>
        /// <param name="planarSurfaceFeature">The new planar surface feature.</param>
        /// <remarks>
        /// If the nominalFacesIn are occurrences, then an optimized planar surface will be created which references faces in nested occurrences.
        /// </remarks>
        public static bool TryCreate(ICollection<INominalFace> nominalFacesIn, out IPlanarSurfaceFeature planarSurfaceFeature)
        {
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn);
            Argument.IsGreaterThan("nominalFacesIn", nominalFacesIn.Count, 0);
            Argument.IsNotNull("nominalFacesIn", nominalFacesIn.First());

            planarSurfaceFeature = null;
            if (nominalFacesIn == null || nominalFacesIn.Count == 0 || nominalFacesIn.First() == null)
                return false;

            IPart firstPart = null;
            IOccurrence firstOcc = null;

            // create a list of master nominal faces
            List<INominalFace> masterNominalFaces = new List<INominalFace>();
            // All faces must resolve to the same root part master. The first face fixes the part
            // and the occurrence used to map the result back, and a face from any other part
            // rejects the whole set.
            foreach (INominalFace refNVF in nominalFacesIn)
            {
                INominalFace masterNominalFace = refNVF.GetMaster<INominalFace>();

                if (firstPart == null)
                {
                    firstPart = masterNominalFace.GetRootPartMaster();
                    firstOcc = refNVF as IOccurrence;
                }
                else if (firstPart != masterNominalFace.GetRootPartMaster())
                {
                    return false;
                }

                masterNominalFaces.Add(masterNominalFace);
            }

            INominalFace firstFace = masterNominalFaces.First();
            if (firstFace == null)
                return false;

            // The first face's plane is the reference that every face, including the first itself,
            // is compared against below.
            IPlane firstPlane = firstFace.GetGeometry<IPlane>();
            if (firstPlane == null)
                return false;

            List<INominalFace> nominalFaces = new List<INominalFace>();
            foreach (INominalFace refNVF in masterNominalFaces)
            {
                // One failing face rejects the whole set rather than being skipped. Normals must
                // match, so two coplanar faces facing opposite ways are rejected, and each origin
                // must lie on the first plane within Accuracy's tolerance.
                IPlane plane = refNVF.GetGeometry<IPlane>();

                // if any are not planar or are not coplanar, we cannot create the surface
                if (plane == null
                    || refNVF.ModelerFace.Normal() != firstFace.ModelerFace.Normal()
                    || !Accuracy.EqualDoubles(plane.Origin.GetDistanceToPlane(firstPlane), 0))
                    return false;

                nominalFaces.Add(refNVF);
            }

            if (nominalFaces.Count < 1)
                return false;

            // Faces are stored as masters in the first part's definition. The result is mapped
            // only into the first face's occurrence, so the other inputs' occurrences play no part
            // in placing it.
            PlanarSurfaceFeatureDef def = new PlanarSurfaceFeatureDef(firstPart.Definition, nominalFaces.ToArray());
            planarSurfaceFeature = def.GetEvaluation(firstPart.Context);

            if (firstOcc != null)
                planarSurfaceFeature = firstOcc.GetEquivalentOccurrence(planarSurfaceFeature) as IPlanarSurfaceFeature;

            return true;
        }

        /// <summary>
        /// This constructor allows us to initialize the class directly rather than initializing values after
        /// first calling the default constructor. This helps to make the class immutable.
        /// </summary>
        protected internal PlanarSurfaceFeature(IEvalContext context, IFeatureDef def) : base(context, def) { }

        /// <summary>
        /// The definition of this feature. 
        /// </summary>
        /// <remarks>This property is typed to return an instance of the specific definition type. To get a reference to the base
        /// type use the base class' definition property.</remarks>
        public new IPlanarSurfaceFeatureDef Definition
        {
            get { return (IPlanarSurfaceFeatureDef)base.Definition; }
        }

        /// <summary>
        /// Allows the body to save its state in the update object, in case an undo is required.
        /// </summary>
        /// <remarks>
        /// <para>This method is typically should not be called.Instead, call the UpdateState method on the update object</para>
        /// <para>This class used during updates.You can't call methods on it unless you are overriding RecordUpdateState
        ///       in a custom feature.</para>
        /// </remarks>
        /// <param name="state">The state to save to.</param>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <summary>
        /// Performs an update on this instance. 
        /// </summary>
        public override void Update()
        {
            base.Update();
        }

        /// <summary> 
        /// Gets the entities on a feature, wrapped in an Occurrence. 
        /// </summary> 
        /// <param name="instance">The transform and optional context for these entities.</param> 
        /// <returns>The occurrence wrapped entities</returns> 
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PlanarSurfaceFeatureOcc(instance as ITransformInstance, this);
        }

        /// <summary>
        /// Gets the faces on the feature.
        /// </summary>
        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                // Filtering runs only while nominalFaces is null; later reads enumerate the list
                // already filtered here.
                if (nominalFaces == null)
                {
                    base.ResolveNominalFaces();
                    // The reference plane is cleared so that it is taken again from the first
                    // planar face found below.
                    this.cachedPlane = null;

                    // The loop walks a copy because faces are removed from nominalFaces inside it,
                    // which would otherwise break the enumeration.
                    List<INominalFace> validFaces = new List<INominalFace>(nominalFaces);

                    OblaLio.Geometry.Direction dir = OblaLio.Geometry.Direction.Zero;
                    foreach (INominalFace nominalFace in validFaces)
                    {
                        IPlane plane = nominalFace.GetGeometry<IPlane>();

                        // The first planar face sets the reference plane and normal. Later faces
                        // that are not planar, face another way or lie off that plane are dropped,
                        // not treated as an error.
                        if (plane == null)
                            nominalFaces.Remove(nominalFace);
                        else if (this.cachedPlane == null)
                        {
                            this.cachedPlane = plane;
                            dir = nominalFace.ModelerFace.Normal();
                        }
                        else if (nominalFace.ModelerFace.Normal() != dir
                            || !Accuracy.EqualDoubles(plane.Origin.GetDistanceToPlane(this.cachedPlane), 0))
                            nominalFaces.Remove(nominalFace);
                    }
                }

                foreach (INominalFace nominalFace in nominalFaces)
                {
                    yield return nominalFace;
                }
            }
        }

        /// <summary>
        /// Whether the feature is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                IGeometry plane;
                // If filtering left no faces there is no plane, so the feature reports invalid
                // even when the base check passes.
                return base.IsValid && TryGetGeometry(out plane);
            }
        }

        /// <summary>
        /// Gets the geometry for the feature.
        /// </summary>
        /// <param name="geometry">The geometry for the feature.</param>
        /// <returns>True if the operation succeeds, otherwise False.</returns>
        public override bool TryGetGeometry(out IGeometry geometry)
        {
            IPlane plane;
            bool result = TryGetGeometry(out plane);
            geometry = plane;
            return result;
        }

        /// <summary>
        /// Gets the geometry for the feature.
        /// </summary>
        /// <param name="plane">The geometry for the feature.</param>
        /// <returns>True if the operation succeeds, otherwise False.</returns>
        public bool TryGetGeometry(out IPlane plane)
        {
            // When the cache is empty, the plane of the first remaining face is used; with no
            // faces left the result is false.
            CheckUpdate();
            if (this.cachedPlane == null && this.NominalFaces.Count() > 0)
                this.cachedPlane = this.NominalFaces.First().GetGeometry<IPlane>();

            plane = this.cachedPlane;
            return plane != null;
        }

        /// <summary>
        /// Gets the distance along the x axis for this feature.
        /// </summary>
        /// <param name="value">The returned distance.</param>
        /// <param name="face">The face being queried against </param>
        /// <returns>True if successful, otherwise false.</returns>
        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            IEvaluation reference;
            // Fails when no reference entity is found for the X axis, leaving value at 0.
            if (!this.TryGetLinearBasicDimensionReference(AxisId.X, out reference, face))
                return false;

            IDatumReferenceFrame dRF = BestDatumReferenceFrame;

            // Unless the frame's origin is fully constrained, a distance is reported only when the
            // frame itself fixes an X value.
            if (!dRF.IsOriginFullyConstrained)
                if (!dRF.X.HasValue)
                    return false;


            //This surface can be constrained to either a face or a plane. We can only get the distance to a face if 
            //it has been specified by the input variable, otherwise we assume this feature is meant to be perpendicular
            //to the datum
            INominalFace nFace = reference as INominalFace;

            if (nFace != null)
            {
                // For a face reference the value is the unsigned distance from the frame origin to
                // that face's plane, e.g. origin (0,0,0) and a plane at z = 5 gives 5 whichever
                // side the plane is on.
                IPlane plane = nFace.GetGeometry<IPlane>();
                value = (plane.ProjectPoint(dRF.Origin).Point - dRF.Origin).Magnitude;
                return true;
            }

            INominalEdge nEdge = reference as INominalEdge;
            if (nEdge != null)
            {
                // For an edge reference only the line's origin point is used. It is projected into
                // the frame's XZ plane and measured from the frame's Z axis, giving its offset
                // along X; e.g. (3,4,7) with a frame at the world origin projects to (3,0,7),
                // which is 3 from the Z axis.
                ILine line = nEdge.GetGeometry<ILine>();
                Plane plane = new Plane(dRF.Origin, dRF.DirX, dRF.DirZ);
                Line projectionLine = new Line(dRF.Origin, dRF.DirZ);
                var pp = plane.ProjectPoint(line.Origin).Point;
                value = (projectionLine.ProjectPoint(pp).Point - pp).Magnitude;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the distance along the Y axis for this feature.
        /// </summary>
        /// <param name="value">The returned distance.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            //This surface can be constrained to either a face or a plane. We can only get the distance to a face if 
            //it has been specified by the input variable, otherwise we assume this feature is meant to be perpendicular
            //to the datum
            value = 0;
            IEvaluation reference;
            if (!this.TryGetLinearBasicDimensionReference(AxisId.Y, out reference, face))
                return false;

            IDatumReferenceFrame dRF = BestDatumReferenceFrame;

            if (!dRF.IsOriginFullyConstrained)
                if (!dRF.Y.HasValue)
                    return false;

            INominalFace nFace = reference as INominalFace;

            if (nFace != null)
            {
                // Same unsigned face distance as in TryGetX; the axis only selects which reference
                // is used.
                IPlane plane = nFace.GetGeometry<IPlane>();
                value = (plane.ProjectPoint(dRF.Origin).Point - dRF.Origin).Magnitude;
                return true;
            }

            INominalEdge nEdge = reference as INominalEdge;
            if (nEdge != null)
            {
                // As for X, but projected into the YZ plane and measured from the Z axis, giving
                // the offset along Y; (3,4,7) gives 4.
                ILine line = nEdge.GetGeometry<ILine>();
                Plane plane = new Plane(dRF.Origin, dRF.DirY, dRF.DirZ);
                Line projectionLine = new Line(dRF.Origin, dRF.DirZ);
                var pp = plane.ProjectPoint(line.Origin).Point;
                value = (projectionLine.ProjectPoint(pp).Point - pp).Magnitude;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the distance along the Z axis for this feature.
        /// </summary>
        /// <param name="value">The distance along the Z axis for this feature.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            IEvaluation reference;
            if (!this.TryGetLinearBasicDimensionReference(AxisId.Z, out reference, face))
                return false;

            IDatumReferenceFrame dRF = BestDatumReferenceFrame;

            if (!dRF.IsOriginFullyConstrained)
                if (!dRF.Z.HasValue)
                    return false;

            INominalFace nFace = reference as INominalFace;

            if (nFace != null)
            {
                IPlane plane = nFace.GetGeometry<IPlane>();
                value = (plane.ProjectPoint(dRF.Origin).Point - dRF.Origin).Magnitude;
                return true;
            }
            INominalEdge nEdge = reference as INominalEdge;
            if (nEdge != null)
            {
                // Here the line origin goes into the ZX plane and is measured from the X axis,
                // giving the offset along Z; (3,4,7) projects to (3,0,7), which is 7 from the X
                // axis.
                ILine line = nEdge.GetGeometry<ILine>();
                Plane plane = new Plane(dRF.Origin, dRF.DirZ, dRF.DirX);
                Line projectionLine = new Line(dRF.Origin, dRF.DirX);
                var pp = plane.ProjectPoint(line.Origin).Point;
                value = (projectionLine.ProjectPoint(pp).Point - pp).Magnitude;
                return true;
            }

            return false;
        }
    }
}
