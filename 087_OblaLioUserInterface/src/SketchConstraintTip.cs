/*
 * Evaluation object that points at one SketchConstraintItem and the reference it stands for: RefId
 * 0 or 1 picks a single reference, and a negative RefId, reported by Many, stands for several.
 * Deletion state follows the parent evaluation, and occurrences are created for transform
 * instances.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public class SketchConstraintTip : ImplicitEvaluation< ISketchConstraintTip >, ISketchConstraintTip
    {
        /// <summary>
        /// Incremented per construction to give each tip a distinct internalId, shown by ToString.
        /// </summary>
        static internal int nextInternalId = 0;
        internal int internalId;
        internal SketchConstraintItem Item;
        internal int RefId; // 0 or 1, or -1 for "many"

        internal SketchConstraintTip(IEvaluation parent, SketchConstraintItemRef itemRef) : base(parent)
        {
            this.internalId = nextInternalId++;
            this.Item = itemRef.Item;
            RefId = itemRef.Id;
        }

        public bool Many { get { return RefId < 0; } }
        public ISketchConstraintProxy Constraint { get { return Item.Constraint; } }
        public bool IsDeleted { get { return Parent.IsDeleted; } }

        /// <summary>
        /// The instance must be an ITransformInstance; the cast throws otherwise.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchConstraintTipOcc((ITransformInstance)instance, this);
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker takes no data from sourceContext.
            return new SketchConstraintTipMoniker<TEvaluation>();
        }
        
        public IMoniker<ISketchConstraintTip> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketchConstraintTip>(sourceContext);
        }

        public override string ToString()
        {
            // Prints ? when the item has no constraint.
            string constraintType = Item.Constraint == null ? "?" : Item.Constraint.ConstraintType.ToString();
            return string.Format("_id: {0}, Type: {1}, RefId: {2}, Item _id: {3}", this.internalId, constraintType, this.RefId, this.Item.internalId);
        }
    }
}
