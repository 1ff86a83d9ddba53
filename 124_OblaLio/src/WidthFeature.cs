/*
 * Models a width feature defined by two faces that share a median plane, plus its per-instance
 * occurrence. TryCreate requires both faces to have the same root part master and a median plane,
 * creates the definition on that part, maps the result to the first face's occurrence and tries to
 * add a dimension representation. The face list is resolved lazily and emptied unless it holds
 * exactly two faces with a median plane, which is cached in the inherited field cachedPlane. The
 * X, Y and Z queries measure from a datum reference frame origin to that plane, using the first
 * frame whose matching direction is perpendicular to the feature.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    // This class is used for GD&T simulations.
    public class WidthFeature : Feature, IWidthFeature
    {
        /// <summary>
        /// Attempts to create an IWidthFeature.
        /// </summary>
        /// <param name="nominalFace1">First INominalFace.</param>
        /// <param name="nominalFace2">Second INominalFace.</param>
        /// <param name="widthFeature">A IWidthFeature.</param>
        /// <returns>True if the feature was created, false otherwise.</returns>
        public static bool TryCreate(INominalFace nominalFace1, INominalFace nominalFace2, out IWidthFeature widthFeature)
        {
            Argument.IsNotNull("nominalFace1", nominalFace1);
            Argument.IsNotNull("nominalFace2", nominalFace2);
            widthFeature = null;

            if (nominalFace1 is null || nominalFace2 is null)
                return false;

            // Only the first face's occurrence is used to map the result; the second face's
            // placement is not consulted.
            IOccurrence nominalFace1Occurrence = nominalFace1 as IOccurrence;
            INominalFace nominalFaceMaster1 = nominalFace1.GetMaster();
            INominalFace nominalFaceMaster2 = nominalFace2.GetMaster();
            IPart partMasterFace1 = nominalFaceMaster1.GetRootPartMaster();

            // Faces from different root part masters are refused, because the definition is
            // attached to a single part.
            if (partMasterFace1 != nominalFaceMaster2.GetRootPartMaster())
                return false;

            // The pair must yield a median plane, the geometry this feature later reports.
            if (nominalFaceMaster1.HasMedianPlaneWith(nominalFaceMaster2) == false)
                return false;

            // Master faces are stored in argument order, so the first argument stays the first
            // face.
            WidthFeatureDef def = new WidthFeatureDef(partMasterFace1.Definition, new[] { nominalFaceMaster1, nominalFaceMaster2 });
            widthFeature = def.GetEvaluation(partMasterFace1.Context);

            if (nominalFace1Occurrence != null)
                widthFeature = nominalFace1Occurrence.GetEquivalentOccurrence(widthFeature);

            IDimensionRepresentation dimension;

            DimensionRepresentation.TryCreate(widthFeature, out dimension, null);

            return true;
        }

        protected internal WidthFeature(IEvalContext context, IFeatureDef def) : base(context, def)
        {
        }

        /// <inheritdoc/>
        public new IWidthFeatureDef Definition => (IWidthFeatureDef)base.Definition;

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public override void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WidthFeatureOcc((ITransformInstance)instance, this);
        }

        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                if (nominalFaces is null)
                {
                    // Only exactly two faces with a median plane are kept, and the plane is cached
                    // while the pair is tested; any other result empties the list, so
                    // TryGetGeometry and IsValid then fail.
                    ResolveNominalFaces();

                    // this feature supports only 2 faces
                    if (nominalFaces.Count != 2 || !nominalFaces[0].TryGetMedianPlane(nominalFaces[1], out cachedPlane))
                        nominalFaces.Clear();
                }

                foreach (INominalFace face in nominalFaces)
                    yield return face;
            }
        }

        public override bool IsValid
        {
            get
            {
                return base.IsValid && TryGetGeometry(out IGeometry _);
            }
        }

        public override bool TryGetGeometry(out IGeometry geometry)
        {
            IPlane plane;

            bool result = TryGetGeometry(out plane);
            geometry = plane;
            return result;
        }

        public bool TryGetGeometry(out IPlane plane)
        {
            CheckUpdate();

            // On a cache miss the plane is rebuilt from the first and last faces, which are the
            // two kept faces; an empty list leaves it null.
            if (cachedPlane is null && NominalFaces.Any())
                NominalFaces.First().TryGetMedianPlane(NominalFaces.Last(), out cachedPlane);

            plane = cachedPlane;
            return plane != null;
        }

        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            IPlane plane;

            if (TryGetGeometry(out plane) == true)
            {
                // Frames are tried in order and the first with a nonzero X direction perpendicular
                // to the feature gives the result; an origin (0, 0, 0) and a median plane z = 2
                // project to (0, 0, 2), giving 2. With no matching frame, 0 and false are
                // returned.
                foreach (IDatumReferenceFrame drf in DatumReferenceFrames)
                {
                    if (!drf.DirX.IsZero && this.IsPerpendicularTo(drf.DirX))
                    {
                        value = (plane.ProjectPoint(drf.Origin).Point - drf.Origin).Magnitude;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same search as TryGetX, using each frame's Y direction.
        /// </summary>
        public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            IPlane plane;

            if (TryGetGeometry(out plane) == true)
            {
                foreach (IDatumReferenceFrame drf in DatumReferenceFrames)
                {
                    if (!drf.DirY.IsZero && this.IsPerpendicularTo(drf.DirY))
                    {
                        value = (plane.ProjectPoint(drf.Origin).Point - drf.Origin).Magnitude;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same search as TryGetX, using each frame's Z direction.
        /// </summary>
        public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            IPlane plane;

            if (TryGetGeometry(out plane) == true)
            {
                foreach (IDatumReferenceFrame drf in DatumReferenceFrames)
                {
                    if (!drf.DirZ.IsZero && this.IsPerpendicularTo(drf.DirZ))
                    {
                        value = (plane.ProjectPoint(drf.Origin).Point - drf.Origin).Magnitude;
                        return true;
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// An occurrence for feature <see cref="WidthFeature"/>.
    /// </summary>
    public class WidthFeatureOcc : FeatureOcc, IWidthFeature
    {
        public WidthFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original)
        {
        }

        public bool TryGetGeometry(out IPlane plane)
        {
            // The occurrence asks the master for the plane and returns a copy moved by
            // TransformFromMaster, or false when the master has none.
            if (Master.TryGetGeometry(out plane) == true)
                plane = plane.CreateTransformedCopy(TransformFromMaster);

            return plane != null;
        }

        public new IWidthFeatureDef Definition => Master.Definition;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new WidthFeatureOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc/>
        public new IWidthFeature Original => (IWidthFeature)base.Original;
        /// <inheritdoc/>
        public new IWidthFeature Master => (IWidthFeature)base.Master;
    }
}
