/*
 * Models a GD&T feature that covers all faces of a part, plus the occurrence that places it in an
 * instance. TryGetFeature looks for an existing one among the master part's children, while
 * TryCreate evaluates a new definition on the master, but only when the part's detail settings use
 * the ASME Y14.5 standard. When the part passed in is an occurrence, both methods map the
 * master-level result back to it with GetEquivalentOccurrence. Faces are gathered lazily from the
 * master's bodies on first access. The pattern, axis, geometry and coordinate queries all report
 * false.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    // This class is used for GD&T simulations.
    public class AllOverFeature : Feature, IAllOverFeature
    {
        /// <summary>
        /// Tries to get the IAllOverFeature from the parent IPart.
        /// </summary>
        /// <param name="parent">A Part.</param>
        /// <param name="allOverFeature">A IAllOverFeature if finds an AllOverFeature .</param>
        /// <returns>True if the parent has an IAllOverFeature, false otherwise.</returns>
        public static bool TryGetFeature(IPart parent, out IAllOverFeature allOverFeature)
        {
            Argument.IsNotNull("parent", parent);
            allOverFeature = null;

            // Kept so the result can be mapped back into the caller's placement; it is null when
            // the caller passed a master part.
            IOccurrence parentOccurrence = parent as IOccurrence;
            IPart parentMaster = Occurrence.GetMaster(parent);

            // The loop returns on its first pass, so the first child found wins and a part with
            // none falls through to false.
            foreach (IAllOverFeature feature in parentMaster.GetChildren<IAllOverFeature>())
            {
                allOverFeature = feature;

                if (parentOccurrence != null)
                    // ReSharper disable once PossibleNullReferenceException
                    allOverFeature = parentOccurrence.GetEquivalentOccurrence(allOverFeature);

                return true;
            }

            return false;
        }


        /// <summary>
        /// Attempts to create an IAllOverFeature.
        /// </summary>
        /// <param name="parent">An IPart.</param>
        /// <param name="allOverFeature">The created IAllOverFeature.</param>
        /// <returns>True if the feture was created, false otherwise.</returns>
        public static bool TryCreate(IPart parent, out IAllOverFeature allOverFeature)
        {
            Argument.IsNotNull("parent", parent);
            allOverFeature = null;

            if (parent == null)
                return false;
            // Any other standard refuses creation and leaves the out value null.
            if (DetailSettingsHelper.GetSettings(parent).GDTStandard.Value != GDTStandard.ASMEY145)
                return false;
            IOccurrence parentOccurrence = parent as IOccurrence;
            IPart parentMaster = parent.GetMaster();
            // The definition hangs off the master part's definition and is evaluated in the
            // master's context, so the new feature belongs to the master; an occurrence caller
            // then gets the matching occurrence.
            AllOverFeatureDef def = new AllOverFeatureDef(parentMaster.Definition);
            allOverFeature = def.GetEvaluation(parentMaster.Context);
            if (parentOccurrence != null)
                allOverFeature = parentOccurrence.GetEquivalentOccurrence(allOverFeature);

            return true;
        }

        protected internal AllOverFeature(IEvalContext context, IAllOverFeatureDef def) : base(context, def)
        {
        }

        /// <inheritdoc/>
        public new IAllOverFeatureDef Definition => (IAllOverFeatureDef)base.Definition;

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Each placement gets an AllOverFeatureOcc wrapping this master; the cast requires the
        /// instance to be an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AllOverFeatureOcc((ITransformInstance)instance, this);
        }

        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            {
                // CheckUpdate runs before the cache test, so any pending update is handled before
                // nominalFaces is read.
                CheckUpdate();
                if (nominalFaces is null)
                {
                    // ResolveNominalFaces must leave nominalFaces non-null, because the code below
                    // calls Contains and Add on it.
                    ResolveNominalFaces();
                    if (IsDeleted == false)
                    {
                        // Every face of every master body is appended unless already listed, so
                        // duplicates are skipped; a deleted feature keeps only the resolved faces.
                        foreach (INominalFace face in GetAllOverMasterFaces(Parent))
                        {
                            if (!nominalFaces.Contains(face))
                                nominalFaces.Add(face);
                        }
                    }
                }

                foreach (INominalFace face in nominalFaces)
                    yield return face;
            }
        }
        public override bool TryGetPattern(out IPattern pattern)
        {
            pattern = null;
            return false;
        }

        public override bool TryGetAxis(out ILine axis)
        {
            axis = null;
            return false;
        }

        public override bool IsValid
        {
            get
            {
                // Validity depends only on deletion, because this feature reports no geometry that
                // could be checked.
                return IsDeleted == false;
            }
        }

        public override bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;
            return false;
        }

        /// <summary>
        /// The U, V and W variants return 0, AxisId.X and false, so callers must test the return
        /// value before using the outputs.
        /// </summary>
        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            return false;
        }

        public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            return false;
        }

        public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            return false;
        }

        public override bool TryGetU(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            axisId = AxisId.X;
            return false;
        }

        public override bool TryGetV(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            axisId = AxisId.X;
            return false;
        }

        public override bool TryGetW(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            value = 0;
            axisId = AxisId.X;
            return false;
        }

        /// <summary>
        /// A part that is not alive yields an empty sequence. Faces come body by body, then face by
        /// face, with no duplicate removal.
        /// </summary>
        public static IEnumerable<INominalFace> GetAllOverMasterFaces(IPart part)
        {
            if (part.IsAlive() == true)
            {
                foreach (INominalBody nominalBody in part.GetMaster().Bodies)
                {
                    foreach (INominalFace face in nominalBody.Faces)
                        yield return face;
                }
            }
        }
    }

    /// <summary>
    /// An occurrence for feature <see cref="AllOverFeature"/>.
    /// </summary>
    public class AllOverFeatureOcc : FeatureOcc, IAllOverFeature
    {
        public AllOverFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original)
        {
        }

        /// <summary>
        /// The definition is read from the master rather than held by the occurrence.
        /// </summary>
        public new IAllOverFeatureDef Definition => Master.Definition;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AllOverFeatureOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc/>
        public new IAllOverFeature Original => (IAllOverFeature)base.Original;
        /// <inheritdoc/>
        public new IAllOverFeature Master => (IAllOverFeature)base.Master;
    }
}
