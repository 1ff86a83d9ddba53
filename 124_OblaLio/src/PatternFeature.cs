/*
 * Models a GD&T feature for a pattern of repeated members, located by the pattern's axis, plus its
 * per-instance occurrence. TryCreate walks the master pattern's members, counting the non-null
 * ones and collecting an axis from each alive cylindrical, conical or toroidal face, and creates
 * the feature only with at least two members and two axes; it then tries to add a dimension
 * representation. The feature exposes no nominal faces: the pattern is resolved from the
 * definition and cached, the axis comes from the pattern, and Update clears the cached pattern.
 * RecordUpdateState registers the update states of the pattern and its faces, guarded against
 * re-entry.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    // This class is used for GD&T simulations.
    public class PatternFeature : Feature, IPatternFeature
    {

        /// <summary>
        /// Attempts to create an IPatternFeature.
        /// </summary>
        /// <param name="pattern">A pattern.</param>
        /// <param name="patternFeature">An IPatternFeature.</param>
        /// <returns>True if the feature was created, false otherwise.</returns>
        public static bool TryCreate(IPattern pattern, out IPatternFeature patternFeature)
        {
            Argument.IsNotNull("pattern", pattern);
            patternFeature = null;

            if (pattern == null)
                return false;

            // Members are read from the master pattern; the occurrence input is only used at the
            // end to map the result.
            IPattern patternMaster = pattern.GetMaster();
            IOccurrence patternOccurrence = pattern as IOccurrence;
            IPart partMaster = patternMaster.GetRootPartMaster();

            int patternMemberCount = 0;
            List<ILine> patternAxisList = new List<ILine>();

            foreach (IPatternMember member in patternMaster.Members)
            {
                if (member != null)
                {
                    patternMemberCount++;

                    // Only faces returned by GetAliveNomFaces are examined, and each cylinder,
                    // cone or torus adds its own axis, so one member with two such faces adds two
                    // axes.
                    foreach (INominalFace face in member.Faces.GetAliveNomFaces())
                    {
                        if (face.IsGeometry<ICylinder>())
                        {
                            ICylinder cylinderGeometry = face.GetGeometry<ICylinder>();
                            patternAxisList.Add(cylinderGeometry.Axis);
                        }
                        else if (face.IsGeometry<ICone>())
                        {
                            ICone coneGeometry = face.GetGeometry<ICone>();
                            patternAxisList.Add(coneGeometry.Axis);
                        }
                        else if (face.IsGeometry<ITorus>())
                        {
                            ITorus torusGeometry = face.GetGeometry<ITorus>();
                            patternAxisList.Add(torusGeometry.Axis);
                        }
                        else if (face.IsGeometry<ISphere>())
                        {
                            ISphere sphereGeometry = face.GetGeometry<ISphere>();
                        }
                    }
                }
            }

            // Three members with one cylindrical hole each give a count of 3 and three axes, so
            // creation goes ahead; a single member with two cylinders gives two axes but a count
            // of 1 and is refused.
            if (patternMemberCount < 2)
                return false;

            // Faces of any other type, spheres included, add no axis, so members without
            // cylinders, cones or tori fail here.
            if (patternAxisList.Count < 2)
                return false;

            PatternFeatureDef def = new PatternFeatureDef(partMaster.Definition, patternMaster);
            patternFeature = def.GetEvaluation(partMaster.Context);

            if (patternOccurrence != null)
                patternFeature = patternOccurrence.GetEquivalentOccurrence(patternFeature);

            IDimensionRepresentation dimension;

            // A dimension representation is attempted for the new feature; its outcome does not
            // affect the returned value.
            DimensionRepresentation.TryCreate(patternFeature, out dimension,null);

            return true;
        }

        protected internal PatternFeature(IEvalContext context, IPatternFeatureDef def) : base(context, def)
        {
        }

        /// <inheritdoc/>
        public new IPatternFeatureDef Definition => (IPatternFeatureDef)base.Definition;


        /// <summary>
        /// Set while RecordUpdateState runs, so a nested call on the same object, for instance one
        /// reached through Update below, returns at once instead of recursing.
        /// </summary>
        private bool recordUpdateStateInProgress;
        /// <summary>
        /// Pattern resolved from the definition in this context; cleared by Update and resolved
        /// again on next use.
        /// </summary>
        private IPattern cachedPattern;

        public void RecordUpdateState(IUpdateState state)
        {
            if (recordUpdateStateInProgress)
                return;

            try
            {
                recordUpdateStateInProgress = true;

                base.RecordUpdateState(state);

                if (cachedPattern is null)
                    cachedPattern = Definition.Pattern.Resolve(Context);

                IPattern pattern = cachedPattern;

                // A pattern that is no longer alive triggers an update instead of recording
                // states; otherwise the pattern's state and that of every alive face of every
                // non-null member are added.
                if (pattern.IsAlive() == false)
                    Update();

                else
                {
                    state.AddState(pattern.UpdateState);

                    foreach (IPatternMember member in pattern.Members)
                    {
                        if (member == null)
                            continue;

                        foreach (INominalFace face in member.Faces.GetAliveNomFaces())
                            state.AddState(face.UpdateState);
                    }
                }
            }
            finally
            {
                // Reset in finally so an exception does not leave the guard set and silently block
                // later calls.
                recordUpdateStateInProgress = false;
            }
        }

        public override void Update()
        {
            base.Update();
            // Cleared after the base update so the next TryGetPattern or RecordUpdateState
            // resolves the pattern again.
            cachedPattern = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PatternFeatureOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The count override returns 0 to agree with the empty face sequence.
        /// </summary>
        public override IEnumerable<INominalFace> NominalFaces
        { get { yield break; } }

        public override int NominalFacesCount
        { get { return 0; } }

        public override bool TryGetPattern(out IPattern pattern)
        {
            bool result = true;
            CheckUpdate();

            // A cached pattern is returned with true without resolving again; a null resolution
            // returns false and leaves the cache empty for a retry.
            if (cachedPattern is null)
            {
                cachedPattern = Definition.Pattern.Resolve(Context);
                if (cachedPattern is null)
                    result = false;
            }

            pattern = cachedPattern;
            return result;
        }

        public override bool TryGetAxis(out OblaLio.Geometry.ILine axis)
        {
            return this.TryGetGeometry(out axis);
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
            OblaLio.Geometry.ILine axis;

            bool result = this.TryGetGeometry(out axis);
            geometry = axis;
            return result;
        }
        public bool TryGetGeometry(out OblaLio.Geometry.ILine axis)
        {
            CheckUpdate();
            IPattern pattern;
            // The axis is taken from the pattern once; if TryGetPatternAxis fails, cachedAxis
            // stays null, false is returned and the next call tries again.
            if (cachedAxis is null && TryGetPattern(out pattern))
                pattern.TryGetPatternAxis(out cachedAxis);

            axis = cachedAxis;
            return axis != null;
        }

        public override bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            // Distances to the best datum reference frame are delegated to TryGetDistanceFromDRF
            // with the matching axis id.
            return this.TryGetDistanceFromDRF(BestDatumReferenceFrame, AxisId.X, out value);
        }

        public override bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            return this.TryGetDistanceFromDRF(BestDatumReferenceFrame, AxisId.Y, out value);
        }

        public override bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
        {
            return this.TryGetDistanceFromDRF(BestDatumReferenceFrame, AxisId.Z, out value);
        }
    }

    /// <summary>
    /// An occurrence for feature <see cref="PatternFeature"/>.
    /// </summary>
    public class PatternFeatureOcc : FeatureOcc, IPatternFeature
    {
        public PatternFeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original)
        {
        }

        public bool TryGetGeometry(out OblaLio.Geometry.ILine axis)
        {
            // The occurrence asks the master for the axis and returns a copy moved by
            // TransformFromMaster, or false when there is none.
            if (Master.TryGetGeometry(out axis) == true)
                axis = axis.CreateTransformedCopy(TransformFromMaster);

            return axis != null;
        }

        public new IPatternFeatureDef Definition => Master.Definition;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PatternFeatureOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc/>
        public new IPatternFeature Original => (IPatternFeature)base.Original;
        /// <inheritdoc/>
        public new IPatternFeature Master => (IPatternFeature)base.Master;
    }
}
