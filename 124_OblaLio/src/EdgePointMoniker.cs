/*
 * Identifies a point on a design edge by pairing a moniker for the edge with trimmed-curve
 * evaluation data and a flag saying which edge direction that data was recorded against. Resolve
 * first resolves the edge moniker in the given context, then GetEdgePointForEdge checks the design
 * and modeler edges, evaluates the data against the modeler edge, flips the evaluation when the
 * orientations differ, and asks the edge for the curve point. Survivor resolution, resolvability
 * and inter-document relationship all come from the edge moniker. Equality and hashing combine all
 * three stored values.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    [Serializable]
    class EdgePointMoniker<TEvaluation> : HasParentCurveProxyMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        #region members
        private readonly IMoniker<IDesignEdge> edgeMoniker;
        private readonly ITrimmedCurveEvaluationData evalData;
        /// <summary>
        /// True when evalData was taken relative to a reversed modeler edge; compared against the
        /// edge's current IsReversed at evaluation time.
        /// </summary>
        private readonly bool isDataForReversedEdge;
        #endregion members

        #region constructors
        /// <summary>
        /// Creates a new EdgePointMoniker
        /// </summary>
        /// <param name="edgeMoniker">Identifies the Edge to which the point belongs.</param>
        /// <param name="evalData">Data that can be evaluated against an edge to get a point.</param>
        public EdgePointMoniker(IMoniker<IDesignEdge> edgeMoniker, ITrimmedCurveEvaluationData evalData, bool isDataForReversedEdge)
        {
            this.edgeMoniker = edgeMoniker;
            this.evalData = evalData;
            this.isDataForReversedEdge = isDataForReversedEdge;
        }

        protected EdgePointMoniker() { }
        #endregion constructors

        #region IMoniker<IHasCurveProxy> members
        /// <inheritdoc/>
        public override IMoniker<IHasCurveProxy> HasCurveProxyMoniker => edgeMoniker.ConvertToTypedMoniker<IHasCurveProxy>();
        #endregion IMoniker<IHasCurveProxy> members

        #region object members
        /// <inheritdoc/>
        public override string ToString() => "EdgePointMoniker: edgeMoniker {" + edgeMoniker + "}, curveEvaluation {" + evalData + "}";

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is EdgePointMoniker<TEvaluation> moniker &&
                                                   moniker.edgeMoniker.Equals(edgeMoniker) &&
                                                   moniker.evalData.Equals(evalData) &&
                                                   moniker.isDataForReversedEdge == isDataForReversedEdge;

        /// <inheritdoc/>
        public override int GetHashCode() => edgeMoniker.GetHashCode() ^ evalData.GetHashCode() ^ isDataForReversedEdge.GetHashCode();
        #endregion object members

        #region IMoniker<TEvaluation> members
        /// <inheritdoc/>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // A null edge from the moniker short-circuits to null, so callers must handle a null
            // result.
            IDesignEdge edge = edgeMoniker.Resolve(context);
            return edge == null ? null : GetEdgePointForEdge(edge);
        }

        ///<summary>
        /// Gets the edge point on the specified edge. It may return null if it can't be evaluated.
        ///</summary>
        ///<param name="edge">the edge</param>
        public IEvaluation GetEdgePointForEdge(IDesignEdge edge)
        {
            // A deleted design edge, or one whose modeler edge is missing or deleted, gives null
            // instead of a point.
            if (edge == null || edge.IsDeleted)
            {
                return null;
            }

            IEdge modelerEdge = edge.ModelerEdge;

            if (modelerEdge == null || modelerEdge.IsDeleted)
            {
                return null;
            }

            // The data is evaluated against the modeler edge, not the design edge; null means it
            // cannot be placed on this edge.
            ITrimmedCurveEvaluation curveEvaluation = evalData.GetEvaluation(modelerEdge);
            if (curveEvaluation == null)
            {
                return null;
            }
            // Reversal is needed only when orientations disagree: data recorded reversed (true) on
            // an edge now not reversed (false) gives true, so it is flipped; true with true or
            // false with false leaves it as is.
            if (modelerEdge.IsReversed ^ isDataForReversedEdge)
            {
                curveEvaluation = curveEvaluation.Reverse;
            }
            return edge.GetCurvePoint(curveEvaluation);
        }

        /// <inheritdoc/>
        public override bool ResolvesTo(IEvaluation eval) => eval is EdgePoint point &&
                                                             object.Equals(point.Parent.Moniker, edgeMoniker) &&
                                                             point.Evaluation.GetEvaluationData().Equals(evalData);

        /// <inheritdoc/>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving edge goes through GetEdgePointForEdge, so a deleted or unevaluable
            // survivor maps to null.
            return CollectionHelper.ConvertAll<IDesignEdge, IEvaluation>(edgeMoniker.ResolveSurvivors(context), GetEdgePointForEdge);
        }

        /// <inheritdoc/>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the edge moniker decides resolvability; the evaluation data is not checked
            // here.
            return edgeMoniker.IsResolvable(doc, def);
        }

        /// <summary>
        /// Guards against a null edgeMoniker, which the parameterless constructor leaves unset;
        /// InterDocRelationship below has no such guard.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore => edgeMoniker != null && edgeMoniker.HasInterDocRelationship;

        /// <inheritdoc/>
        public sealed override InterDocRelationship InterDocRelationship => edgeMoniker.InterDocRelationship;
        #endregion IMoniker<TEvaluation> members

        #region internal members

        /// <inheritdoc/>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The copy carries the same three values, but Equals tests for the exact generic type,
            // so it is not equal to this instance when the type argument differs.
            return new EdgePointMoniker<TOtherEvaluation>(edgeMoniker, evalData, isDataForReversedEdge);
        }
        #endregion internal members
    }
}
