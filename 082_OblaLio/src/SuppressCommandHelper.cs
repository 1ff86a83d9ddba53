using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds what the suppress-for-analysis commands act on: the suppressable objects of a part and
    /// of its components, the object a selection stands for, and the curve that shows a beam.
    /// </summary>
    public static partial class SuppressCommandHelper
    {
        /// <summary>
        /// Every object under the part (in its components too) that can be suppressed: the children
        /// that report CanSuppress and the suppressable sketch curves of each part, each once, leaving
        /// out the children of component parts and the objects of beam profiles.
        /// </summary>
        public static IEnumerable<IEvaluation> WalkAllSuppressableChildrenInPart(IPart part)
        {
            if (part == null)
            {
                yield break;
            }

            var found = new HashSet<IEvaluation>();
            foreach (IEvaluation eval in part.WalkChildren<IEvaluation>())
            {
                if (SuppressAttributeHelper.CanSuppress(eval) && eval.GetParent<IPart>().Type != PartType.Component &&
                    !IsEvalInBeamProfile(eval) && found.Add(eval))
                {
                    yield return eval;
                }
            }

            foreach (IPart childPart in part.WalkParts.Where(p => p.Type != PartType.Component))
            {
                foreach (ISketchCurve curve in SketchHelper.WalkPartSketchCurves(childPart, true).Where(s => s.CanSuppress))
                {
                    IEvaluation eval = curve;
                    if (!IsEvalInBeamProfile(eval) && found.Add(eval))
                    {
                        yield return eval;
                    }
                }
            }
        }

        /// <summary>
        /// The suppressable objects under the part that are suppressed, a beam given by the curve
        /// that shows it.
        /// </summary>
        public static IEnumerable<IEvaluation> WalkAllSuppressedChildrenInPart(IPart part)
        {
            return WalkAllSuppressableChildrenInPart(part).Where(SuppressAttributeHelper.IsSuppressed).Select(TryGetCurveForBeam);
        }

        /// <summary>
        /// The object that suppressing the selected one acts on: the beam of a beam's curve, the
        /// body of a face or an edge, else the object itself.
        /// </summary>
        public static IEvaluation ProcessSelectedEvalForSuppress(IEvaluation eval)
        {
            if (eval == null)
            {
                return null;
            }

            if (eval is IDesignFace || eval is IDesignEdge)
            {
                return eval.GetParent<IDesignBody>() ?? eval;
            }

            IBeam beam = BeamReferenceHelper.GetBeamFromEval(eval);
            return beam ?? eval;
        }

        /// <summary>
        /// True when the object lies in a beam profile part (its profile's curves and faces are not
        /// suppressed on their own).
        /// </summary>
        public static bool IsEvalInBeamProfile(IEvaluation eval)
        {
            IPart part = eval?.GetParent<IPart>();
            return part != null && part.Type == PartType.BeamProfile;
        }

        /// <summary>
        /// The curve a beam is built on (which shows it), else the object itself.
        /// </summary>
        public static IEvaluation TryGetCurveForBeam(IEvaluation eval)
        {
            var beam = eval as IBeam;
            ISegment segment;
            if (beam != null && BeamReferenceHelper.TryGetSegmentFromBeam(beam, out segment) && segment != null)
            {
                return segment;
            }

            return eval;
        }
    }
}
