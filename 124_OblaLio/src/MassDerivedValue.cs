/*
 * Exposes the scalar Mass.Amount of a MassProperties-valued derived value. Validity, determinants,
 * dependency, remapping and freezing all delegate to the wrapped value, and any result is wrapped
 * again in a new MassDerivedValue. Values combine by addition. The value info is a private
 * MassValueInfo singleton whose long name is the Mass resource.
 */
using System;
using System.Collections.Generic;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public class MassDerivedValue : DerivedValueBase<double>
    {
        private readonly IDerivedValue<MassProperties> massProperties;
        private MassDerivedValue()
        {
        }

        public MassDerivedValue(IDerivedValue<MassProperties> massProperties)
        {
            this.massProperties = massProperties;
        }

        /// <summary>
        /// Does no checks; it is the same as calling the public constructor.
        /// </summary>
        public static MassDerivedValue Create(IDerivedValue<MassProperties> massProperties)
        {
            return new MassDerivedValue(massProperties);
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            var o = other as MassDerivedValue;
            if (o == null)
                return false;

            // Uses Equivalent on the wrapped values rather than reference or Equals comparison.
            return massProperties.Equivalent(o.massProperties);
        }

        public override bool IsValid(IDocument doc)
        {
            return massProperties.IsValid(doc);
        }

        public override double? GetValue(IEvalContext context)
        {
            // Returns null in two cases: the wrapped value has no value in this context, or its
            // MassProperties carries no Mass. Otherwise it returns only Mass.Amount.
            var geometricInformation = massProperties.GetValue(context);
            if (geometricInformation == null)
                return null;

            if (geometricInformation.Value.Mass == null)
                return null;

            return geometricInformation.Value.Mass.Amount;
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return massProperties.Determinants(context);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return massProperties.IsDependentOn(eval);
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return BodyMassValueInfo.Instance;
        }

        public override Func<double, double, double> Aggregator
        {
            // Masses sum. For example, 2 and 3 combine to 5.
            get { return (a, b) => a + b; }
        }

        public override string DefaultParameterName
        {
            get { return ObjectNameFactory.Instance.GetName(ObjectNameType.Mass); }
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedValue<MassProperties> newValue;
            // When the wrapped value cannot be remapped, this copy fails too. Otherwise the
            // remapped inner value gets a fresh wrapper.
            if (!massProperties.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newValue))
                return TryGetHelper.Failed(out copy);
            copy = new MassDerivedValue(newValue);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedValue<MassProperties> newValue;
            if (!massProperties.TryCreateRemappedCopy(remapDelegate, out newValue))
                return TryGetHelper.Failed(out copy);
            copy = new MassDerivedValue(newValue);
            return true;
        }

        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Freezes the wrapped value and wraps whatever it returns. There is no failure path
            // here, unlike remapping.
            return new MassDerivedValue(massProperties.GetFrozenCopy(context, freezePredicate));
        }

        /// <summary>
        /// Shared by every MassDerivedValue through Instance, so GetValueInfo creates no new object
        /// per call.
        /// </summary>
        private class BodyMassValueInfo : MassValueInfo
        {
            public override string LongName
            {
                get { return Resources.Mass; }
            }
            public static readonly BodyMassValueInfo
        Instance = new BodyMassValueInfo();
        }
    }
}
