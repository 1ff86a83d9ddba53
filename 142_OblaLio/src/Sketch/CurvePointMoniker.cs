/*
 * Identifies a curve point by the moniker of its sketch curve together with the evaluation data
 * that places the point on that curve. Resolve and ResolveSurvivors first resolve the curve, then
 * check that the data still applies to its trimmed curve, then ask the curve for its point.
 * Equality and hashing use both fields, and converting to another evaluation type keeps both
 * unchanged.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    [Serializable]
    internal class CurvePointMoniker<TEvaluation> : HasParentCurveProxyMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Together these two readonly fields are the whole identity used by Equals and
        /// GetHashCode.
        /// </summary>
        readonly IMoniker<ISketchCurve> curveMoniker;
        readonly ITrimmedCurveEvaluationData evalData;
        public CurvePointMoniker(IMoniker<ISketchCurve> curveMoniker, ITrimmedCurveEvaluationData evalData)
        {
            this.curveMoniker = curveMoniker;
            this.evalData = evalData;
        }

        /// <summary>
        /// This constructor leaves both fields null, which is why HasInterDocRelationshipCore
        /// checks curveMoniker for null.
        /// </summary>
        protected CurvePointMoniker()
        {
        }

        public override IMoniker<IHasCurveProxy> HasCurveProxyMoniker
        {
            get { return curveMoniker.ConvertToTypedMoniker<IHasCurveProxy>(); }
        }

        public override string ToString()
        {
            return "CurvePointMoniker: curveMoniker {" + curveMoniker + "}, curveEvaluation {" + evalData + "}";
        }

        public override bool Equals(Object obj)
        {
            // The cast fails for another TEvaluation instantiation, so monikers that differ only
            // in their type argument are unequal.
            CurvePointMoniker<TEvaluation> outer = obj as CurvePointMoniker<TEvaluation>;
            if (outer == null) return false;

            return outer.curveMoniker.Equals(curveMoniker) && outer.evalData.Equals(evalData);
        }

        public override int GetHashCode()
        {
            // XOR of the two field hashes, which stays consistent with Equals using the same two
            // fields.
            return curveMoniker.GetHashCode() ^ evalData.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            // Returns null when the curve no longer resolves or the data does not fit its trimmed
            // curve; otherwise the curve supplies the point, which may still be null.
            ISketchCurve sketchCurve = curveMoniker.Resolve(context);
            if (sketchCurve == null)
                return null;
            if (!evalData.IsValidFor(sketchCurve.TrimmedCurve))
                return null;
            return sketchCurve.GetCurvePoint(evalData.GetEvaluation(sketchCurve.TrimmedCurve));
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Only CurvePoint instances can match, so other ICurvePoint implementations return
            // false.
            CurvePoint point = eval as CurvePoint;
            if (point == null)
                return false;
            // The curve check uses Equals on monikers, so equal but separately created monikers match.
            return curveMoniker.Equals(point.Parent.Moniker) && point.Evaluation.GetEvaluationData().Equals(evalData);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // A null result from the curve moniker gives an empty collection rather than null.
            ICollection<ISketchCurve> sketchCurves = curveMoniker.ResolveSurvivors(context);
            if ((sketchCurves == null))
                return EmptyCollection<IEvaluation>.Default;
            // Capacity is set to one slot per surviving curve, but curves with unusable data or a
            // null point are skipped.
            LazyList<IEvaluation> points = new LazyList<IEvaluation>(sketchCurves.Count);
            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                if (evalData.IsValidFor(sketchCurve.TrimmedCurve))
                {
                    ITrimmedCurveEvaluation eval = evalData.GetEvaluation(sketchCurve.TrimmedCurve);
                    if(eval != null)
                    {
                        ICurvePoint point = sketchCurve.GetCurvePoint(eval);
                        if (point != null)
                            points.Add(point);
                    }
                }
            }
            return points.List;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return curveMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return (curveMoniker != null) && curveMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return curveMoniker.InterDocRelationship; }
        }

        /// <summary>
        /// The new moniker shares the same curve moniker and evaluation data and changes only its
        /// type argument.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new CurvePointMoniker<TOtherEvaluation>(curveMoniker, evalData);
        }
    }
}
