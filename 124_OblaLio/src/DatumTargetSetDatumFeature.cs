/*
 * Builds a datum feature from a set of datum targets that must all lie under one root part master,
 * taking its simulated datum from the underlying target-set feature. TryCreate reduces the targets
 * to their masters and finds or creates the matching feature. It then labels and evaluates a new
 * definition in that root part master, and maps the result to the first target's occurrence when
 * there is one. RecordUpdateState adds the feature's own update state and uses a flag to block
 * re-entry. No datum axis is ever offered.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class DatumTargetSetDatumFeature : DatumFeature, IDatumTargetSetDatumFeature, IDatumFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeature>, IHasLayer, IHasVisibility
    {
        private bool recordUpdateStateInProgress;

        public static bool TryCreate(ICollection<IDatumTarget> datumTargetsIn, out IDatumTargetSetDatumFeature datumTargetSetDatumFeature)
        {
            Argument.IsNotNull("datumTargetsIn", (object)datumTargetsIn);
            Argument.IsGreaterThan("datumTargetsIn", datumTargetsIn.Count, 0);
            Argument.IsNotNull("datumTargetsIn", (object)datumTargetsIn.First());
            datumTargetSetDatumFeature = (IDatumTargetSetDatumFeature)null;
            // With empty input or a null first target the method returns false.
            if (datumTargetsIn == null || datumTargetsIn.Count == 0 || datumTargetsIn.First() == null)
            {
                return false;
            }
            IPart master1 = null;
            IOccurrence occurrence1 = null;
            List<IDatumTarget> datumTargetList = new List<IDatumTarget>();
            // Every target is reduced to its master. The first one fixes the root part master and
            // the occurrence used at the end, and any target under a different root part master
            // fails the whole call. Example: targets A and B in part P and C in part Q give false
            // when C is reached.
            foreach (IDatumTarget datumTargetIn in (IEnumerable<IDatumTarget>)datumTargetsIn)
            {
                IDatumTarget master2 = Occurrence.GetMaster<IDatumTarget>(datumTargetIn);
                if (master1 == (IPart)null)
                {
                    master1 = Part.GetRootPartMaster(master2);
                    occurrence1 = datumTargetIn as IOccurrence;
                }
                else if (master1 != Part.GetRootPartMaster(master2))
                {
                    return false;
                }
                datumTargetList.Add(master2);
            }
            if (datumTargetList.First<IDatumTarget>() == null)
            {
                return false;
            }
            if (datumTargetList.Count < 1)
            {
                return false;
            }
            IDatumTargetSetFeature feature = null;
            IFeature feature2;
            // When TryGetFeature succeeds, feature stays null and the found feature2 is cast
            // below; otherwise TryCreate fills feature directly. If both fail, false is returned.
            if (!OblaLio.Feature.TryGetFeature((ICollection<IDatumTarget>)datumTargetList, out feature2) && !DatumTargetSetFeature.TryCreate(datumTargetList, out feature))
            {
                return false;
            }
            if (feature == null)
            {
                feature = feature2 as IDatumTargetSetFeature;
            }
            if (feature == null)
            {
                return false;
            }
            DatumTargetSetDatumFeatureDef def = new DatumTargetSetDatumFeatureDef(master1.Definition, LabelGenerator.GetNextLabel(master1), feature);
            datumTargetSetDatumFeature = def.GetEvaluation(master1.Context);
            // Only the first target's occurrence context is used; the other targets were reduced
            // to masters and their occurrences play no part.
            if (occurrence1 != null)
                datumTargetSetDatumFeature = occurrence1.GetEquivalentOccurrence<IDatumTargetSetDatumFeature>(datumTargetSetDatumFeature);
            return true;
        }

        protected internal DatumTargetSetDatumFeature(IEvalContext context, IDatumFeatureDef def)
          : base(context, def)
        {
        }

        public IDatumTargetSetDatumFeatureDef Definition
        {
            get
            {
                return (IDatumTargetSetDatumFeatureDef)base.Definition;
            }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            // Re-entrant calls return at once, including any made while the Update in the finally
            // block runs, since the flag is cleared only after it.
            if (this.recordUpdateStateInProgress)
                return;
            bool featureDead = false;
            try
            {
                this.recordUpdateStateInProgress = true;
                base.RecordUpdateState(state);
                // A live feature adds its update state to this one. A dead feature instead causes
                // Update to run once the base state has been recorded.
                if (NominalHelper.IsAlive(this.feature))
                    state.AddState(((IEvaluation)this.feature).UpdateState);
                else
                    featureDead = true;
            }
            finally
            {
                if (featureDead)
                    this.Update();
                // Cleared in finally so that an exception does not leave the guard set and block
                // later calls.
                this.recordUpdateStateInProgress = false;
            }
        }

        public override void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new DatumTargetSetDatumFeatureOcc((ITransformInstance)instance, (IDatumFeature)this);
        }

        public override bool TryGetSimulatedDatum(out IGeometry geometry)
        {
            // Geometry comes straight from the feature; a feature that is not alive gives null and
            // false.
            if (NominalHelper.IsAlive(this.Feature))
                return this.Feature.TryGetGeometry(out geometry);
            geometry = (IGeometry)null;
            return false;
        }

        public override bool TryGetDatumAxis(out IDatumAxis datumAxis)
        {
            // Target sets never provide an axis, so this always returns false with a null axis.
            datumAxis = (IDatumAxis)null;
            return false;
        }

        public bool IsValid
        {
            // True exactly when a simulated datum geometry can be obtained.
            get
            {
                IGeometry geometry;
                return this.TryGetSimulatedDatum(out geometry);
            }
        }
    }
}
