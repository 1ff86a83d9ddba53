/*
 * Models a GD&T feature built on a single conical face, plus its per-instance occurrence.
 * TryCreate accepts only a face whose geometry is a cone, attaches the definition to the master
 * face's root part master, evaluates it there and maps the result back to the caller's occurrence.
 * The face list is resolved lazily and emptied unless it holds exactly one cone face; the cone and
 * its axis are cached in the inherited fields cachedCone and cachedAxis. The X, Y and Z queries
 * give the distance from the datum reference frame origin to the cone axis.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    // This class is used for GD&T simulations.
    public class ConicalSurfaceFeature : Feature, IConicalSurfaceFeature
    {
        public static bool TryCreate(INominalFace nominalFace, out IConicalSurfaceFeature conicalSurfaceFeature)
        {
            Argument.IsNotNull("nominalFace", nominalFace);
            conicalSurfaceFeature = null;

            // A face whose geometry is not a cone is rejected before any definition is made.
            if (nominalFace is null || nominalFace.GetGeometry<ICone>() is null)
                return false;

            IOccurrence nominalFaceOccurrence = nominalFace as IOccurrence;
            INominalFace nominalFaceMaster = nominalFace.GetMaster();
            // Evaluation uses this root part master's definition and context, whatever placement
            // the input face came from.
            IPart partMaster = nominalFaceMaster.GetRootPartMaster();

            ConicalSurfaceFeatureDef def = new ConicalSurfaceFeatureDef(partMaster.Definition, nominalFaceMaster);
            conicalSurfaceFeature = def.GetEvaluation(partMaster.Context);

            if (nominalFaceOccurrence != null)
                conicalSurfaceFeature = nominalFaceOccurrence.GetEquivalentOccurrence(conicalSurfaceFeature);

            return true;
        }

        protected internal ConicalSurfaceFeature(IEvalContext context, IFeatureDef def) : base(context, def)
        {
        }

        /// <inheritdoc/>
        public new IConicalSurfaceFeatureDef Definition => (IConicalSurfaceFeatureDef)base.Definition;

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
            return new ConicalSurfaceFeatureOcc((ITransformInstance)instance, this);
        }

        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                if (nominalFaces is null)
                {
                    // Any other result, such as two faces or a face that is no longer a cone,
                    // empties the list, which later makes TryGetGeometry and IsValid fail; the
                    // assignment inside the test caches the cone as it is checked.
                    ResolveNominalFaces();
                    // this feature only supports a cone
                    if (!(nominalFaces.Count == 1 && (cachedCone = nominalFaces[0].GetGeometry<ICone>()) != null))
                        nominalFaces.Clear();
                }

                foreach (INominalFace face in nominalFaces)
                    yield return face;
            }
        }

        public override bool TryGetAxis(out ILine axis)
        {
            CheckUpdate();

            ICone cone;

            // The axis is read from the cone once and then reused; with no cone, cachedAxis stays
            // null and false is returned.
            if (cachedAxis is null && TryGetGeometry(out cone) == true)
                cachedAxis = cone.Axis;

            axis = cachedAxis;
            return axis != null;
        }

        public override bool IsValid
        {
            get
            {
                // Valid only if the base checks pass and a cone can still be obtained.
                return base.IsValid && TryGetGeometry(out IGeometry _);
            }
        }

        public override bool TryGetGeometry(out IGeometry geometry)
        {
            ICone cone;

            // Delegates to the cone overload so both entry points share the same cache.
            bool result = TryGetGeometry(out cone);
            geometry = cone;
            return result;
        }
        public bool TryGetGeometry(out ICone cone)
        {
            CheckUpdate();

            // On a cache miss the first listed face is read, which also runs the lazy resolution
            // in NominalFaces; an empty list gives null.
            if (cachedCone is null)
                cachedCone = NominalFaces.FirstOrDefault()?.GetGeometry<ICone>();

            cone = cachedCone;
            return cone != null;
        }

        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            ILine axis;

            if (TryGetAxis(out axis) == true)
            {
                IDatumReferenceFrame drf = BestDatumReferenceFrame;
                // Gives up when the frame origin is not fully constrained and no X value is set.
                if (drf.IsOriginFullyConstrained == false && drf.X.HasValue == false)
                    return false;

                // A value is produced only with a fully constrained origin and a nonzero X
                // direction perpendicular to the feature: the distance from the origin to its
                // projection on the axis. An axis along Z through (3, 4, 0) with origin (0, 0, 0)
                // projects to (3, 4, 0), giving 5.
                if (drf.IsOriginFullyConstrained == true && !drf.DirX.IsZero && this.IsPerpendicularTo(drf.DirX))
                {
                    value = (axis.ProjectPoint(drf.Origin).Point - drf.Origin).Magnitude;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same steps as TryGetX, using the frame's Y value and Y direction.
        /// </summary>
        public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            ILine axis;

            if (TryGetAxis(out axis) == true)
            {
                IDatumReferenceFrame drf = BestDatumReferenceFrame;
                if (drf.IsOriginFullyConstrained == false && drf.Y.HasValue == false)
                    return false;

                if (drf.IsOriginFullyConstrained == true && !drf.DirY.IsZero && this.IsPerpendicularTo(drf.DirY))
                {
                    value = (axis.ProjectPoint(drf.Origin).Point - drf.Origin).Magnitude;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same steps as TryGetX, using the frame's Z value and Z direction.
        /// </summary>
        public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;

            ILine axis;

            if (TryGetAxis(out axis) == true)
            {
                IDatumReferenceFrame drf = BestDatumReferenceFrame;
                if (drf.IsOriginFullyConstrained == false && drf.Z.HasValue == false)
                    return false;

                if (drf.IsOriginFullyConstrained == true && !drf.DirZ.IsZero && this.IsPerpendicularTo(drf.DirZ))
                {
                    value = (axis.ProjectPoint(drf.Origin).Point - drf.Origin).Magnitude;
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// An occurrence for feature <see cref="ConicalSurfaceFeature"/>.
    /// </summary>
    public class ConicalSurfaceFeatureOcc : FeatureOcc, IConicalSurfaceFeature
    {
        public ConicalSurfaceFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original)
        {
        }

        public bool TryGetGeometry(out ICone cone)
        {
            // The occurrence holds no cone of its own: it asks the master and returns a copy moved
            // by TransformFromMaster, or false when the master has none.
            if (Master.TryGetGeometry(out cone) == true)
                cone = cone.CreateTransformedCopy(TransformFromMaster);

            return cone != null;
        }

        public new IConicalSurfaceFeatureDef Definition => Master.Definition;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new ConicalSurfaceFeatureOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc/>
        public new IConicalSurfaceFeature Original => (IConicalSurfaceFeature)base.Original;
        /// <inheritdoc/>
        public new IConicalSurfaceFeature Master => (IConicalSurfaceFeature)base.Master;
    }
}
