/*
 * Collects coincident-constraint creation data for sketch curves. The constructor records the
 * active interaction context and keeps the candidate curves only if every one passes IsDCubed.
 * GetCoincidentConstraintCreationData then checks each candidate's end points against the other
 * curves and asks ConstraintPropagationHelper for a constraint wherever an end point lies on one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public class ConstraintIdentificationHandler
    {
        /// <summary>
        /// The same list is cleared at the start of each call and returned as is, so a list
        /// returned by an earlier call is emptied and refilled by the next call.
        /// </summary>
        private readonly IList<DCMConstraintCreationData> constraintsCreationData;

        private IInteractionContext CurrentContext { get; }

        private ICollection<ISketchCurve> CandidateCurves { get; }

        public ConstraintIdentificationHandler(IRootContext rootContext, ICollection<ISketchCurve> candidateCurves)
        {
            CurrentContext = rootContext.ActiveContext;

            // If any candidate fails IsDCubed, CandidateCurves is left unassigned and stays null.
            if (candidateCurves.All(SketchHelper.IsDCubed))
            {
                CandidateCurves = candidateCurves;
            }

            constraintsCreationData = new List<DCMConstraintCreationData>();
        }

        public IList<DCMConstraintCreationData> GetCoincidentConstraintCreationData(IDatum datum, bool includeAllCurves = false)
        {
            constraintsCreationData.Clear();

            if (CandidateCurves.IsEmpty() || CurrentContext == null)
            {
                return constraintsCreationData;
            }

            // This working copy absorbs the removals below, so neither CandidateCurves nor the
            // sketch's curve collection is changed.
            ICollection<ISketchCurve> curves = new Collection<ISketchCurve>();
            ICollection<ISketchCurve> theCurves = !includeAllCurves ? CandidateCurves : CurrentContext?.CurvesInActiveSketches;
            curves.AddRange(theCurves);

            // If there is any free curve, return.
            if (curves.Any(sketchCurve => !sketchCurve.IsDCubed()))
            {
                return constraintsCreationData;
            }

            foreach (ISketchCurve candidateCurve in CandidateCurves)
            {
                // Removing the candidate stops it from being matched against itself. The removal
                // also persists, so with candidates A and B, A is tested against B, and then B is
                // tested against the remaining curves without A.
                curves.Remove(candidateCurve);
                foreach (ISketchCurve curve in curves)
                {
                    foreach (ICurvePoint candidateCurveEndPoint in candidateCurve.GetEndPoints())
                    {
                        // Only end points lying on the other curve's trimmed extent reach the
                        // helper, and a null result adds nothing.
                        if (curve.TrimmedCurve.ContainsPoint(candidateCurveEndPoint.Point))
                        {
                            DCMConstraintCreationData coincidentConstraintCreationData = ConstraintPropagationHelper.IdentifyCoincidentConstraint(datum, curve, candidateCurveEndPoint);
                            if (coincidentConstraintCreationData != null)
                            {
                                constraintsCreationData.Add(coincidentConstraintCreationData);
                            }
                        }
                    }
                }
            }

            return constraintsCreationData;
        }
    }
}
