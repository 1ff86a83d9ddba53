/*
 * Gives a dimension's break zig-zag a persistent reference and a lightweight evaluation object.
 * DimensionBreakZigZagHandle wraps the dimension graphics and exposes the break-line points. Its
 * GetMoniker builds a moniker from the target moniker of the graphics' parent presentation. The
 * moniker stores only that presentation moniker and resolves it back through the presentation's
 * DimensionGraphics to the graphics' ZigZagHandle. Equality, hashing and inter-document queries
 * all defer to that inner moniker.
 */
using System;
using System.Collections.Generic;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Identity is the wrapped presentation moniker alone. Equals casts to this exact generic type,
    /// so monikers with different TEvaluation never compare equal.
    /// </summary>
    [Serializable]
    public class DimensionBreakZigZagHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        public DimensionBreakZigZagHandleMoniker(IMoniker<IDimensionPresentation> dimensionPresentationMoniker)
        {
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
        }

        protected DimensionBreakZigZagHandleMoniker() { }


        public override bool Equals(object obj)
        {
            DimensionBreakZigZagHandleMoniker<TEvaluation> m = obj as DimensionBreakZigZagHandleMoniker<TEvaluation>;
            if (m == null)
                return false;
            return dimensionPresentationMoniker.Equals(m.dimensionPresentationMoniker);
        }

        public override int GetHashCode()
        {
            return dimensionPresentationMoniker.GetHashCode();
        }

        /// <summary>
        /// Returns null if the presentation or its graphics can't be found; otherwise it returns
        /// the graphics' current ZigZagHandle rather than a new object.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IDimensionPresentation dimensionPresentation = dimensionPresentationMoniker.Resolve(context);
            if (dimensionPresentation == null)
                return null;
            IDimensionGraphics dimensionGraphics = dimensionPresentation.DimensionGraphics;
            if (dimensionGraphics == null)
                return null;
            return dimensionGraphics.ZigZagHandle;
        }

        /// <summary>
        /// Follows the same chain for each survivor; a missing presentation or graphics becomes a
        /// null entry instead of being dropped.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return dimensionPresentationMoniker.ResolveSurvivors(context).ConvertAll<IDimensionPresentation, IEvaluation>(delegate (IDimensionPresentation dimensionPresentation)
            {
                if (dimensionPresentation == null)
                    return null;
                IDimensionGraphics dimensionGraphics = dimensionPresentation.DimensionGraphics;
                if (dimensionGraphics == null)
                    return null;
                return dimensionGraphics.ZigZagHandle;
            });
        }

        /// <summary>
        /// Walks from the handle to its graphics and from there to that object's parent, then
        /// compares the parent's moniker with the stored presentation moniker.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            IDimensionBreakZigZagHandle dimensionBreakZigZagHandle = eval as IDimensionBreakZigZagHandle;
            if (dimensionBreakZigZagHandle == null)
                return false;
            return object.Equals(dimensionBreakZigZagHandle.Parent.Parent.Moniker, dimensionPresentationMoniker);
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ((IMoniker)dimensionPresentationMoniker).IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return dimensionPresentationMoniker != null && ((IMoniker)dimensionPresentationMoniker).HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return ((IMoniker)dimensionPresentationMoniker).InterDocRelationship; }
        }

        /// <summary>
        /// Rewraps the same inner presentation moniker under another evaluation type.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return (IMoniker<TOtherEvaluation>)new DimensionBreakZigZagHandleMoniker<TOtherEvaluation>(this.dimensionPresentationMoniker);
        }
    }

    public class DimensionBreakZigZagHandle : ImplicitEvaluation<IDimensionBreakZigZagHandle>, IDimensionBreakZigZagHandle
    {
        public DimensionBreakZigZagHandle(IDimensionGraphics parent)
            : base(parent)
        { }

        public IDimensionGraphics Parent
        {
            get
            {
                return (IDimensionGraphics)base.Parent;
            }
            // The parent is fixed at construction; assigning it throws.
            set
            {
                throw ErrorNotSupported;
            }
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Two handles are equal when they wrap the same graphics object; == on the interface type
        /// compares references.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is DimensionBreakZigZagHandle))
                return false;
            return ((DimensionBreakZigZagHandle)obj).Parent == this.Parent;
        }

        public override int GetHashCode()
        {
            return this.Parent.GetHashCode();
        }

        /// <summary>
        /// Parent.Parent supplies the target moniker for the source context, and that moniker is
        /// what the resolving moniker later turns back into a presentation.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DimensionBreakZigZagHandleMoniker<TEvaluation>(Parent.Parent.GetTargetMoniker(sourceContext));
        }

        public bool IsValid
        {
            get
            {
                return this.Parent.Parent.IsValid;
            }
        }
        /// <summary>
        /// No location is reported: pt is set to the origin and the result is always false.
        /// </summary>
        public bool TryGetLocation(out Point3D pt)
        {
            pt = Point3D.Origin;
            return false;
        }

        /// <summary>
        /// The break-line points come from the parent graphics; the result is null when the
        /// graphics has no break-line data.
        /// </summary>
        public Point3D[] ZigZag
        {
            get
            {
                DimensionBreakLine? dimensionBreakLineData = Parent.DimensionBreakLineData;
                if (!dimensionBreakLineData.HasValue)
                    return null;
                return dimensionBreakLineData.Value.Lines;
            }
        }
    }
}
