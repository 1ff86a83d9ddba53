/*
 * Identifies a datum target line point by the line's moniker plus data describing the position on
 * the line segment, and can be serialized. Resolving goes from the line moniker to the line, then
 * to its line segment, then to an evaluation rebuilt from the data on that segment, and finally
 * asks the line for its point at that evaluation. Equality and the hash code combine both parts,
 * and typed conversions keep both, so every typed form names the same point.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    internal class DatumTargetLinePointMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Locates the owning datum target line; resolution and the inter-document queries all
        /// start from it.
        /// </summary>
        private readonly IMoniker<IDatumTargetLine> beamMoniker;
        /// <summary>
        /// Position data that is rebuilt into an evaluation on whatever line segment the line has
        /// when resolved.
        /// </summary>
        private readonly ITrimmedCurveEvaluationData evalData;

        public DatumTargetLinePointMoniker(IMoniker<IDatumTargetLine> beamMoniker, ITrimmedCurveEvaluationData evalData)
        {
            this.beamMoniker = beamMoniker;
            this.evalData = evalData;
        }

        protected DatumTargetLinePointMoniker()
        {
        }

        public override string ToString()
        {
            return "DatumTargetLinePointMoniker: beamMoniker {" + beamMoniker + "}, curveEvaluation {" + evalData + "}";
        }

        public override bool Equals(object obj)
        {
            DatumTargetLinePointMoniker<TEvaluation> moniker = obj as DatumTargetLinePointMoniker<TEvaluation>;
            if (moniker == null)
            {
                return false;
            }
            // Both parts are compared by value, matching the XOR of both hashes in GetHashCode.
            return moniker.beamMoniker.Equals(this.beamMoniker) && moniker.evalData.Equals(this.evalData);
        }

        public override int GetHashCode()
        {
            return this.beamMoniker.GetHashCode() ^ this.evalData.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IDatumTargetLine beam = this.beamMoniker.Resolve(context);
            if (beam == null)
            {
                // An unresolved line gives a null result rather than an exception.
                return null;
            }
            return this.GetDatumTargetLinePointForBeam(beam);
        }

        /// <summary>
        /// Shared by Resolve and ResolveSurvivors; yields null when the line has no segment or the
        /// data cannot produce an evaluation on that segment.
        /// </summary>
        private IEvaluation GetDatumTargetLinePointForBeam(IDatumTargetLine beam)
        {
            LineSegment trimmedCurve;
            if (!beam.TryGetLineSegment(out trimmedCurve))
            {
                return null;
            }
            ITrimmedCurveEvaluation evaluation = this.evalData.GetEvaluation(trimmedCurve);
            if (evaluation == null)
            {
                return null;
            }
            // The result is whatever the line hands out for this evaluation.
            return beam.GetCurvePoint(evaluation);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Only the concrete class is accepted; other IDatumTargetLinePoint implementations
            // never match.
            DatumTargetLinePoint datumTargetLinePoint = eval as DatumTargetLinePoint;
            if (datumTargetLinePoint == null)
            {
                return false;
            }
            // The line moniker is compared by value, as in Equals.
            return object.Equals(datumTargetLinePoint.Parent.Moniker, this.beamMoniker) && datumTargetLinePoint.Evaluation.GetEvaluationData().Equals(this.evalData);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving line is mapped through the same lookup as Resolve.
            return CollectionHelper.ConvertAll<IDatumTargetLine, IEvaluation>(this.beamMoniker.ResolveSurvivors(context), GetDatumTargetLinePointForBeam);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability rests entirely on the line moniker; the position data is not checked
            // here.
            return beamMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return (beamMoniker != null) && beamMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return beamMoniker.InterDocRelationship;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps both the line moniker and the position data, so the converted moniker resolves
            // to the same point.
            return new DatumTargetLinePointMoniker<TOtherEvaluation>(beamMoniker, evalData);
        }
    }
}
