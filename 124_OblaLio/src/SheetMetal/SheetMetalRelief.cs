/*
 * An evaluated relief that pairs a relief definition with an evaluation context. Its scaling,
 * bends and faces are all read through that definition. Bends and faces are found by evaluating
 * each moniker the definition holds in this object's own Context. Scaling reads and writes go
 * straight to the definition. An occurrence wraps this evaluation in a SheetMetalReliefOcc under a
 * transform instance.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.SheetMetal
{
    public abstract class SheetMetalRelief<TEnum> : SheetMetalObjectWithParameters<TEnum>, ISheetMetalRelief<TEnum>
        where TEnum : struct
    {
        #region Overrides for ISheetMetalRelief<TEnum>
        /// <summary>
        /// Gets the moniker for the relief object that the provided context points to.
        /// </summary>
        public IMoniker<ISheetMetalRelief<TEnum>> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Uses the context passed in, whereas Moniker uses this object's own Context.
            return GetMoniker<ISheetMetalRelief<TEnum>>(sourceContext);
        }

        public IMoniker<ISheetMetalRelief<TEnum>> Moniker
        {
            get { return GetMoniker<ISheetMetalRelief<TEnum>>(Context); }
        }

        public new ISheetMetalReliefDef<TEnum> Definition
        {
            get { return (ISheetMetalReliefDef<TEnum>)base.Definition; }
        }

        public new IPart Parent
        {
            // The cast throws InvalidCastException if the stored parent is not an IPart.
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        public SheetMetalScalingOptions Scaling
        {
            get { return Definition.Scaling; }
            // Writes to the definition; in SheetMetalReliefDef an unchanged value is ignored, and
            // a change is backed up first.
            set { Definition.Scaling = value; }
        }

        public ICollection<ISheetMetalBend> Bends
        {
            // Each bend moniker in the definition is evaluated in this object's Context.
            get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, Definition.Bends)); }
        }

        public ICollection<INominalFace> Faces
        {
            get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, Definition.Faces)); }
        }
        #endregion Overrides for ISheetMetalRelief<TEnum>

        #region Ctors
        protected internal SheetMetalRelief(IEvalContext context, ISheetMetalReliefDef<TEnum> def)
            : base(context, def)
        {

        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other type throws
            // InvalidCastException at the cast.
            return new SheetMetalReliefOcc<TEnum>((ITransformInstance)instance, this);
        }
        #endregion Ctors
    }
}
