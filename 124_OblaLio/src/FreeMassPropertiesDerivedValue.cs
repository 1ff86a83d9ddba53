/*
 * Holds one fixed MassProperties value that depends on nothing in the document. It is always
 * valid, has no determinants, depends on no evaluation and returns the stored value in any
 * context. Freezing and both forms of remapping return the same instance, because there is nothing
 * to remap. MassPropertiesDerivedValue.GetFrozenCopy creates one of these when the predicate
 * accepts the frozen source body or mesh.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    public class FreeMassPropertiesDerivedValue : DerivedValueBase<MassProperties>
    {
        private MassProperties massProperties;

        public FreeMassPropertiesDerivedValue(MassProperties massProperties)
        {
            this.massProperties = massProperties;
        }

        /// <summary>
        /// Returns false for every argument, so no other derived value, not even another instance
        /// holding the same value, counts as having equal data.
        /// </summary>
        protected override bool EqualData(IDerivedValue<MassProperties> other)
        {
            return false;
        }

        public override bool IsValid(IDocument doc)
        {
            return true;
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return Collections.EmptyCollection<IEvaluation>.Default;
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        public override MassProperties? GetValue(IEvalContext context)
        {
            return massProperties;
        }

        public override IDerivedValue<MassProperties> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Returning the instance itself is enough here: the stored value cannot differ between
            // contexts or predicates.
            return this;
        }

        public override ValueInfo<MassProperties> GetValueInfo(IEvalContext context)
        {
            return null;
        }

        public override Func<MassProperties, MassProperties, MassProperties> Aggregator
        {
            // Combines two values with the MassProperties + operator, as
            // MassPropertiesDerivedValue does.
            get { return (a, b) => a + b; }
        }

        public override string DefaultParameterName
        {
            get { return ObjectNameFactory.Instance.GetName(ObjectNameType.Mass); }
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
                                                   out IDerivedValue<MassProperties> copy)
        {
            copy = this;
            // Remapping always succeeds, and the copy is this same instance.
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<MassProperties> copy)
        {
            copy = this;
            return true;
        }
    }
}
