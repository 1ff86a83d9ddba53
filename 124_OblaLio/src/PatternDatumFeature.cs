/*
 * Creates and evaluates datum features whose simulated datum is the axis of a pattern. TryCreate
 * first checks that the master pattern has at least two members and that the axes of their
 * cylindrical, conical and toroidal faces are all parallel. It then finds or creates a pattern
 * feature, wraps it in a labelled definition, evaluates it, and maps the result to the caller's
 * occurrence. The evaluated datum has no face determinants. It reaches its pattern through
 * Feature, derives the axis from that pattern, and caches the pattern, the axis and the datum axis
 * until Update clears them. RecordUpdateState ties the datum's state to the cached pattern and
 * forces an Update once that pattern is no longer alive.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public class PatternDatumFeature : DatumFeature, IPatternDatumFeature
    {
        /// <summary>
        /// Returns false with a null out value whenever a check fails; the checks run on the master
        /// pattern, not on the given occurrence.
        /// </summary>
        public static bool TryCreate(IPattern pattern, out IPatternDatumFeature patternDatumFeature)
        {
            Argument.IsNotNull("pattern", pattern);

            patternDatumFeature = null;

            if (pattern == null)
            {
                return false;
            }

            IPattern masterPattern = pattern.GetMaster<IPattern>();

            IOccurrence patternOcc = pattern as IOccurrence;
            IPart part = masterPattern.GetRootPartMaster();

            // memberCount counts non-null members, while memberAxes holds one entry per qualifying
            // face, so a single member with two cylindrical faces adds two axes.
            int memberCount = 0;
            List<ILine> memberAxes = new List<ILine>();
            foreach (IPatternMember member in masterPattern.Members)
            {
                if (member != null)
                {
                    memberCount++;
                    foreach (INominalFace face in NominalHelper.GetAliveNomFaces(member.Faces))
                    {
                        // Only cylinder, cone and torus faces add an axis; any other live face
                        // adds none.
                        if (face.IsGeometry<OblaLio.Geometry.ICylinder>())
                        {
                            OblaLio.Geometry.ICylinder cyl = face.GetGeometry<OblaLio.Geometry.ICylinder>();
                            memberAxes.Add(cyl.Axis);
                        }
                        else if (face.IsGeometry<OblaLio.Geometry.ICone>())
                        {
                            OblaLio.Geometry.ICone cone = face.GetGeometry<OblaLio.Geometry.ICone>();
                            memberAxes.Add(cone.Axis);
                        }
                        else if (face.IsGeometry<OblaLio.Geometry.ITorus>())
                        {
                            OblaLio.Geometry.ITorus torus = face.GetGeometry<OblaLio.Geometry.ITorus>();
                            memberAxes.Add(torus.Axis);
                        }
                        else if (face.IsGeometry<OblaLio.Geometry.ISphere>())
                        {
                            OblaLio.Geometry.ISphere sphere = face.GetGeometry<OblaLio.Geometry.ISphere>();
                        }
                    }
                }
            }

            // Example: two members with one cylindrical hole each give memberCount 2 and two axes,
            // which passes both checks; one member with two holes fails here.
            if (memberCount < 2)
            {
                return(false);
            }

            if (memberAxes.Count < 2)
            {
                return(false);
            }

            // Every axis is compared against the direction of the first axis collected, not
            // against its neighbour; the first non-parallel one ends the call with false.
            Direction? prevDirection = null;
            foreach (ILine axis in memberAxes)
            {
                if (!prevDirection.HasValue)
                {
                    prevDirection = axis.Direction;
                }
                else if (!prevDirection.Value.IsParallelTo(axis.Direction))
                {
                    return(false);
                }
            }

            IPatternFeature patternFeature = null;
            IFeature feature;

            // If a feature exists but is not a pattern feature, patternFeature stays null and a
            // new pattern feature is created below.
            if (OblaLio.Feature.TryGetFeature(masterPattern, out feature))
            {
                patternFeature = feature as IPatternFeature;
            }

            if (patternFeature == null)
            {
                if (!PatternFeature.TryCreate(masterPattern, out patternFeature))
                {
                    return false;
                }
            }

            // Each successful call makes a new definition, labelled with the next value
            // LabelGenerator gives for the part.
            var datumFeatureDef = new PatternDatumFeatureDef(part.Definition,
                                                             LabelGenerator.GetNextLabel(part),
                                                             patternFeature);
            patternDatumFeature = datumFeatureDef.GetEvaluation(part.Context);

            if (patternOcc != null)
            {
                patternDatumFeature = patternOcc.GetEquivalentOccurrence<IPatternDatumFeature>(patternDatumFeature);
            }

            return(true);
        }

        protected internal PatternDatumFeature(IEvalContext context, IPatternDatumFeatureDef def)
            : base(context, def)
        {
        }

        public IPatternDatumFeatureDef Definition
        {
            get
            {
                return (IPatternDatumFeatureDef)base.Definition;
            }
        }

        /// <summary>
        /// The in-progress flag makes a nested call return at once. This includes any call that
        /// reaches back here from the Update in the finally block, because the flag is cleared only
        /// after that Update.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            if (this.recordUpdateStateInProgress)
            {
                return;
            }

            bool invalidate = false;

            try
            {
                this.recordUpdateStateInProgress = true;
                base.RecordUpdateState(state);

                // While the cached pattern is alive, its update state is added, so changes to the
                // pattern are recorded with this datum's state.
                if (NominalHelper.IsAlive(this.cachedPattern))
                {
                    state.AddState(this.cachedPattern.UpdateState);
                }
                else
                {
                    invalidate = true;
                }
            }
            finally
            {
                // invalidate is set only after the base call and the alive check succeed, so an
                // exception before that skips Update but still clears the flag.
                if (invalidate)
                {
                    this.Update();
                }

                this.recordUpdateStateInProgress = false;
            }
        }

        public override void Update()
        {
            base.Update();
            this.cachedAxis = null;
            this.cachedPattern = null;
            this.cachedDatumAxis = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PatternDatumFeatureOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Always empty; the datum is reached through its pattern rather than through faces.
        /// </summary>
        public override ICollection<INominalFace> Determinants
        {
            get
            {
                return OblaLio.Collections.EmptyCollection<INominalFace>.Default;
            }
        }

        public override bool TryGetSimulatedDatum(out IGeometry geometry)
        {
            OblaLio.Geometry.ILine axis;

            bool result = TryGetSimulatedDatum(out axis);
            geometry = axis;

            return(result);
        }

        /// <summary>
        /// Gets the pattern first and then asks PatternExtensions for the pattern's axis, storing
        /// it straight into the cache. Either step failing returns false with a null axis.
        /// </summary>
        public bool TryGetSimulatedDatum(out OblaLio.Geometry.ILine axis)
        {
            axis = null;

            this.CheckUpdate();

            if (this.cachedAxis == null)
            {
                IPattern pattern;
                if (!this.TryGetPattern(out pattern))
                {
                    return false;
                }

                if (!OblaLio.PatternExtensions.TryGetPatternAxis(pattern, out this.cachedAxis))
                {
                    return false;
                }
            }

            axis = this.cachedAxis;
            return true;
        }

        /// <summary>
        /// The pattern is read lazily from Feature; with no feature, or no pattern from it, the
        /// result is false and null.
        /// </summary>
        public override bool TryGetPattern(out IPattern pattern)
        {
            this.CheckUpdate();

            if ((this.cachedPattern == null)
                && (this.Feature != null))
            {
                this.Feature.TryGetPattern(out this.cachedPattern);
            }

            pattern = this.cachedPattern;

            return pattern != null;
        }

        /// <summary>
        /// A null axis from DatumAxisHelper is not cached, so the next call tries to build it
        /// again.
        /// </summary>
        public override bool TryGetDatumAxis(out IDatumAxis datumAxis)
        {
            bool result = true;
            this.CheckUpdate();

            if (this.cachedDatumAxis == null)
            {
                this.cachedDatumAxis = DatumAxisHelper.CreateAxis(this);

                if (this.cachedDatumAxis == null)
                {
                    result = false;
                }
            }

            datumAxis = this.cachedDatumAxis;

            return result;
        }

        #region Private Member Variables
        /// <summary>
        /// Re-entrancy guard for RecordUpdateState; it is set only while that method runs.
        /// </summary>
        private bool recordUpdateStateInProgress;

        #region Private Cached Variables
        /// <summary>
        /// The three caches are filled on demand and reset together by Update.
        /// </summary>
        private OblaLio.Geometry.ILine cachedAxis;
        private IPattern cachedPattern;
        private IDatumAxis cachedDatumAxis;
        #endregion
        #endregion
    }
}
