/*
 * A serializable moniker that names a point on a beam by pairing the beam's moniker with saved
 * curve-evaluation data. Resolve first resolves the beam in the given context, then takes the
 * beam's path curve, rebuilds the curve evaluation from the saved data and asks the beam for the
 * matching point. Any step that fails gives null. Equality and hashing use both parts, and
 * conversion to another evaluation type carries both over unchanged.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    class BeamPointMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private readonly IMoniker<IBeam> beamMoniker;
        private readonly OblaLio.Geometry.ITrimmedCurveEvaluationData evalData;

        public BeamPointMoniker(IMoniker<IBeam> beamMoniker, OblaLio.Geometry.ITrimmedCurveEvaluationData evalData)
        {
            this.beamMoniker = beamMoniker;
            this.evalData = evalData;
        }

        /// <summary>
        /// Leaves both fields null; only HasInterDocRelationshipCore guards beamMoniker against
        /// null.
        /// </summary>
        protected BeamPointMoniker()
        {
        }
        public override string ToString()
        {
            return "BeamPointMoniker: " +
                "beamMoniker {"+this.beamMoniker+"}, "+
                "curveEvaluation {"+this.evalData+"}";
        }

        public override bool Equals(object obj)
        {
            BeamPointMoniker<TEvaluation> compare = obj as BeamPointMoniker<TEvaluation>;
            if (compare == null)
            {
                return false;
            }

            return compare.beamMoniker.Equals(this.beamMoniker) &&
                   compare.evalData.Equals(this.evalData);
        }
        public override int GetHashCode()
        {
            // XOR of the two field hashes, so monikers that are equal under Equals, which compares
            // the same two fields, hash alike.
            return this.beamMoniker.GetHashCode() ^ this.evalData.GetHashCode();
        }
        public override IEvaluation Resolve(IEvalContext context)
        {
            IBeam beam = this.beamMoniker.Resolve(context);
            if (beam == null)
            {
                return null;
            }

            return this.GetBeamPointForBeam(beam);
        }

        private IEvaluation GetBeamPointForBeam( IBeam beam)
        {
            OblaLio.Geometry.ITrimmedCurve curve;
            if (!beam.TryGetPath(out curve))
            {
                return null;
            }

            // The saved data is replayed against the beam's current path, so a beam whose path
            // changed gets an evaluation on the new curve.
            var curveEval = this.evalData.GetEvaluation(curve);
            if (curveEval == null)
            {
                return null;
            }

            // The beam supplies the point for this evaluation; a null result passes straight
            // through.
            return beam.GetCurvePoint(curveEval);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Only concrete BeamPoint instances can match; any other IBeamPoint implementation
            // gives false.
            var beamPoint = eval as BeamPoint;
            if (beamPoint == null)
            {
                return false;
            }

            // The beam moniker is compared by value, as in Equals.
            return object.Equals(beamPoint.Parent.Moniker, this.beamMoniker) &&
                   beamPoint.Evaluation.GetEvaluationData().Equals(this.evalData);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving beam goes through the same path-and-evaluation steps as Resolve.
            return OblaLio.Collections.CollectionHelper.ConvertAll<IBeam, IEvaluation>(this.beamMoniker.ResolveSurvivors(context), new Converter<IBeam, IEvaluation>(this.GetBeamPointForBeam));
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the beam moniker is checked here; the evaluation data is not tested.
            return this.beamMoniker.IsResolvable(doc, def);
        }
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return this.beamMoniker != null && this.beamMoniker.HasInterDocRelationship;
            }
        }
        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return this.beamMoniker.InterDocRelationship;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The new moniker gets the same beam moniker and evaluation data, so it names the same
            // point under a different evaluation type.
            return new BeamPointMoniker<TOtherEvaluation>(this.beamMoniker, this.evalData);
        }
    }
}
