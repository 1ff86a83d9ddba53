/*
 * Identifies one indexed leader point of a dimension presentation and provides the evaluation that
 * such an identifier resolves to. The moniker stores a presentation moniker and an index. Resolve
 * and ResolveSurvivors resolve the presentation first, then wrap its DimensionGraphics and the
 * same index in a new DimensionLeaderPoint. DimensionLeaderPoint goes the other way: GetMoniker
 * rebuilds a moniker from its presentation's target moniker and its index. On both types, equality
 * and hashing use the parent and the index together.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    #region Monikers
    [Serializable]
    public class DimensionLeaderPointMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Equals, GetHashCode, Resolve, ResolveSurvivors and InterDocRelationship use this without
        /// a null check, so it must be set before they are called.
        /// </summary>
        private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        private int index;

        public DimensionLeaderPointMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker, int index)
        {
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
            this.index = index;
        }

        /// <summary>
        /// Leaves the presentation moniker null and the index 0.
        /// </summary>
        protected DimensionLeaderPointMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            // Because of the 'as' cast, a moniker with a different TEvaluation argument gives null
            // here, so Equals returns false for it; the cast to object on the next line keeps any
            // overloaded == out of the null test.
            DimensionLeaderPointMoniker<TEvaluation> moniker = obj as DimensionLeaderPointMoniker<TEvaluation>;
            if ((object)moniker == null)
            {
                return false;
            }
            return (dimensionPresentationMoniker.Equals(moniker.dimensionPresentationMoniker)
                && this.index == (moniker.index));
        }
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so monikers that are equal also get equal hash
            // codes.
            return dimensionPresentationMoniker.GetHashCode() ^ index.GetHashCode();
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            IDimensionPresentation resolvedDimPres = dimensionPresentationMoniker.Resolve(context);
            // An unresolved presentation yields null. The index is not checked against the
            // available arrow heads here.
            if (resolvedDimPres == null)
            {
                return null;
            }
            return new DimensionLeaderPoint(resolvedDimPres.DimensionGraphics, index);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            ICollection<IDimensionPresentation> dimensionPresentations = this.dimensionPresentationMoniker.ResolveSurvivors(context);
            // Produces one leader point per surviving presentation, so no survivors gives an empty
            // collection.
            ICollection<IEvaluation> survivors = OblaLio.Collections.CollectionHelper.ConvertAll<IDimensionPresentation, IEvaluation>(
                dimensionPresentations,
                delegate(IDimensionPresentation dimensionPresentation)
                {
                    return new DimensionLeaderPoint(dimensionPresentation.DimensionGraphics, index);
                });
            return survivors;
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            IDimensionLeaderPoint dimLeaderPoint = eval as IDimensionLeaderPoint;
            if (dimLeaderPoint == null)
            {
                return false;
            }

            // The presentation monikers are compared with Equals, so an equal but distinct
            // moniker instance also resolves to this point.
            return object.Equals(dimLeaderPoint.Parent.Parent.Moniker, this.dimensionPresentationMoniker) &&
                (dimLeaderPoint.Index == this.index);
        }

        /// <summary>
        /// Resolvability depends only on the presentation moniker, not on the index.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return dimensionPresentationMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return dimensionPresentationMoniker != null && dimensionPresentationMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return this.dimensionPresentationMoniker.InterDocRelationship; }
        }

        /// <summary>
        /// Only the type argument changes, so the converted moniker compares on the same
        /// presentation moniker and index.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new DimensionLeaderPointMoniker<TOtherEvaluation>(this.dimensionPresentationMoniker, this.index);
        }
    }
    #endregion

    #region Evaluations
    public class DimensionLeaderPoint : ImplicitEvaluation<IDimensionLeaderPoint>, IDimensionLeaderPoint
    {
        private int index;

        public DimensionLeaderPoint(IDimensionGraphics parent, int index)
            : base(parent)
        {
            this.index = index;
        }

        public LeaderTerminatorFillStyle ArrowFillStyle
        {
            get
            {
                // Index 0 selects the first arrow; any other index, such as 1 or 5, selects the
                // second.
                return this.index == 0 ? Parent.Parent.Arrow1FillStyle : Parent.Parent.Arrow2FillStyle;
            }
        }

        public LeaderTerminatorShape ArrowShape
        {
            get
            {
                return this.index == 0 ? Parent.Parent.Arrow1Shape : Parent.Parent.Arrow2Shape;
            }
        }

        public bool TryGetArrowHeadDisplay(out ArrowHeadDisplay display)
        {
            display = default(ArrowHeadDisplay);
            // Example: with 2 arrow heads, index 2 returns false and leaves display at its default
            // value.
            if (this.Parent.ArrowHeads.Count <= this.index)
            {
                return false;
            }

            display = this.Parent.ArrowHeads[this.index];
            return true;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences exist only under an ISSDimensionPresentation; any other presentation
            // gives null.
            if (Parent.Parent is ISSDimensionPresentation)
            {
                return new DimensionLeaderPointOcc((ITransformInstance)instance, this);
            }
            return null;
        }

        public new IDimensionGraphics Parent
        {
            get
            {
                return (IDimensionGraphics)base.Parent;
            }
            set
            {
                // The parent is fixed by the constructor and cannot be replaced afterwards.
                throw ErrorNotSupported;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DimensionLeaderPoint))
            {
                return false;
            }

            DimensionLeaderPoint leaderPoint = (DimensionLeaderPoint)obj;
            // For these interface-typed values, == compares Parent by reference, so two points
            // match only when they share the same graphics object and the same index.
            return leaderPoint.Parent == Parent && leaderPoint.index == this.index;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ this.index.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is built from the presentation's target moniker for the source context,
            // so resolving it in that context leads back to a point with this index.
            return new DimensionLeaderPointMoniker<TEvaluation>(Parent.Parent.GetTargetMoniker(sourceContext), index);
        }

        public bool IsValid
        {
            get { return Parent.Parent.IsValid; }
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The parent graphics' update state is added only while the parent exists and is not
            // deleted.
            if (Parent != null && !Parent.IsDeleted)
            {
                state.AddState(Parent.UpdateState);
            }
        }
    }
    #endregion
}
