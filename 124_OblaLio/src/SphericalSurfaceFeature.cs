using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A spherical surface on a part.
    /// </summary>
    /// <remarks>
    /// Applications create new instances of this class by calling <see cref="TryCreate(INominalFace, out ISphericalSurfaceFeature)"/>.
    /// </remarks>
    public class SphericalSurfaceFeature : Feature, ISphericalSurfaceFeature
    {
        /// <summary>
        /// Attempts to create a new spherical surface feature from the given spherical reference.
        /// </summary>
        /// <param name="nominalFace">The spherical reference to create the feature from.</param>
        /// <param name="sphericalSurfaceFeature">The new spherical surface feature.</param>
        public static bool TryCreate(INominalFace nominalFace, out ISphericalSurfaceFeature sphericalSurfaceFeature)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            sphericalSurfaceFeature = null;

            // Only faces whose geometry resolves to a sphere are accepted.
            if (nominalFace == null || nominalFace.GetGeometry<ISphere>() == null)
                return false;

            var occ = (nominalFace as IOccurrence);
            var master = nominalFace.GetMaster<INominalFace>();

            IPart rootPart = master.GetRootPartMaster();

            // Unlike the planar feature, a spherical feature is always defined on exactly one
            // master face.
            SphericalSurfaceFeatureDef def = new SphericalSurfaceFeatureDef(rootPart.Definition, master);

            sphericalSurfaceFeature = def.GetEvaluation(rootPart.Context);

            if (occ != null)
                sphericalSurfaceFeature = occ.GetEquivalentOccurrence(sphericalSurfaceFeature) as ISphericalSurfaceFeature;

            // A dimension representation is also created for the new feature. Its outcome does not
            // affect the return value.
            IDimensionRepresentation dimensionRepresentation;
            DimensionRepresentation.TryCreate(sphericalSurfaceFeature, out dimensionRepresentation);

            return true;
        }

        /// <summary>
        /// This constructor allows us to initialize the class directly rather than initializing values after
        /// first calling the default constructor. This helps to make the class immutable.
        /// </summary>
        protected internal SphericalSurfaceFeature(IEvalContext context, IFeatureDef def) : base(context, def) { }

        /// <summary>
        /// The definition of this feature. 
        /// </summary>
        /// <remarks>This property is typed to return an instance of the specific definition type. To get a reference to the base
        /// type use the base class' definition property.</remarks>
        public new ISphericalSurfaceFeatureDef Definition
        {
            get { return (ISphericalSurfaceFeatureDef)base.Definition; }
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
        /// <returns>The occurrence wrapped entities.</returns> 
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SphericalSurfaceFeatureOcc(instance as ITransformInstance, this);
        }

        /// <summary>
        /// Gets the faces on the feature.
        /// </summary>
        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                if (nominalFaces == null)
                {
                    // Exactly one spherical face is kept. Any other count, or a face that is not
                    // spherical, empties the list, so TryGetGeometry fails and IsValid is false.
                    // The assignment inside the condition fills cachedSphere when the single face
                    // is spherical.
                    base.ResolveNominalFaces();

                    // we only want one face, and it must be the matching spherical surface
                    if (nominalFaces.Count != 1
                        || (cachedSphere = nominalFaces[0].GetGeometry<ISphere>()) == null)
                        nominalFaces.Clear();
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
                IGeometry sphere;
                return base.IsValid && TryGetGeometry(out sphere);
            }
        }

        /// <summary>
        /// Gets the geometry for the feature.
        /// </summary>
        /// <param name="geometry">The geometry for the feature.</param>
        /// <returns>True if the operation succeeds, otherwise False.</returns>
        public override bool TryGetGeometry(out IGeometry geometry)
        {
            ISphere sphere;
            bool result = TryGetGeometry(out sphere);
            geometry = sphere;
            return result;
        }

        /// <summary>
        /// Gets the geometry for the feature.
        /// </summary>
        /// <param name="sphere">The geometry for the feature.</param>
        /// <returns>True if the operation succeeds, otherwise False.</returns>
        public bool TryGetGeometry(out ISphere sphere)
        {
            // When the cache is empty, the sphere of the single remaining face is used.
            CheckUpdate();
            if (cachedSphere == null && NominalFaces.Any())
                cachedSphere = NominalFaces.First().GetGeometry<ISphere>();

            sphere = cachedSphere;
            return sphere != null;
        }

        /// <summary>
        /// Gets the distance along the x axis for this feature.
        /// </summary>
        /// <param name="value">The returned distance.</param>
        /// <param name="face">The face being queried against </param>
        /// <param name="datumTarget">The datum target to query against</param>
        /// <returns>True if successfull, otherwise false.</returns>
        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            ISphere sphere;
            if (TryGetGeometry(out sphere))
            {
                IDatumReferenceFrame dRF = BestDatumReferenceFrame;

                if (!dRF.IsOriginFullyConstrained)
                    if (!dRF.X.HasValue)
                        return false;

                // Both Y and Z directions are needed to span the YZ plane. The value is the
                // unsigned distance from the sphere centre to that plane; e.g. centre (2,-6,1)
                // with a frame at the origin gives 2.
                if (!dRF.DirY.IsZero && !dRF.DirZ.IsZero)
                {
                    Plane plane = new Plane(dRF.Origin, dRF.DirY, dRF.DirZ);
                    value = (plane.ProjectPoint(sphere.Origin).Point - sphere.Origin).Magnitude;
                    return true;
                }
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
            value = 0;
            ISphere sphere;
            if (TryGetGeometry(out sphere))
            {
                IDatumReferenceFrame dRF = BestDatumReferenceFrame;

                if (!dRF.IsOriginFullyConstrained)
                    if (!dRF.Y.HasValue)
                        return false;

                // Same as X but using the XZ plane, so centre (2,-6,1) gives 6.
                if (!dRF.DirX.IsZero && !dRF.DirZ.IsZero)
                {
                    Plane plane = new Plane(dRF.Origin, dRF.DirX, dRF.DirZ);
                    value = (plane.ProjectPoint(sphere.Origin).Point - sphere.Origin).Magnitude;
                    return true;
                }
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
            ISphere sphere;
            if (TryGetGeometry(out sphere))
            {
                IDatumReferenceFrame dRF = BestDatumReferenceFrame;

                if (!dRF.IsOriginFullyConstrained)
                    if (!dRF.Z.HasValue)
                        return false;

                // Measured from the XY plane, so centre (2,-6,1) gives 1.
                if (!dRF.DirX.IsZero && !dRF.DirY.IsZero)
                {
                    Plane plane = new Plane(dRF.Origin, dRF.DirX, dRF.DirY);
                    value = (plane.ProjectPoint(sphere.Origin).Point - sphere.Origin).Magnitude;
                    return true;
                }
                else if (!dRF.DirZ.IsZero)
                {
                    // With only a Z direction the distance is taken from the primary datum's axis
                    // line when it has one; e.g. centre (3,4,0) and an axis along Z through the
                    // origin gives 5. Otherwise it is taken from the plane built from the frame
                    // origin and Z direction.
                    IDatumAxis datumaxis;
                    if (dRF.Primary.First().TryGetDatumAxis(out datumaxis))
                    {
                        ILine line = datumaxis.Line;
                        value = (line.ProjectPoint(sphere.Origin).Point - sphere.Origin).Magnitude;
                        return true;
                    }
                    else
                    {
                        Plane plane = new Plane(dRF.Origin, dRF.DirZ);
                        value = (plane.ProjectPoint(sphere.Origin).Point - sphere.Origin).Magnitude;
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
