/*
 * Exposes the Amount of the VolumeOrAreaProperties of a wrapped derived MassProperties value as a
 * double. Validity, dependency, determinant, remapping and freezing queries are all forwarded to
 * that wrapped value. Remapped and frozen copies wrap the matching copy of it. Several results
 * combine by summing, and each instance reports a shared volume descriptor and a default parameter
 * name from the object name factory.
 */
namespace OblaLio
{
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class VolumeDerivedValue : DerivedValueBase<double>
    {
        /// <summary>
        /// Every result comes from this value; it is readonly, so copies wrap a new mass-properties
        /// value instead of changing this one.
        /// </summary>
        private readonly IDerivedValue<MassProperties> massProperties;

        private VolumeDerivedValue()
        {
        }

        public VolumeDerivedValue(IDerivedValue<MassProperties> massProperties)
        {
            this.massProperties = massProperties;
        }

        /// <summary>
        /// No checks are added: a null argument is stored as given and fails only when a member
        /// later uses it.
        /// </summary>
        public static VolumeDerivedValue Create(IDerivedValue<MassProperties> massProperties)
        {
            return new VolumeDerivedValue(massProperties);
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            // Only another VolumeDerivedValue can match, and equality then depends on the two
            // wrapped values being equivalent, not on reference identity.
            VolumeDerivedValue value = other as VolumeDerivedValue;
            if (value == null)
            {
                return false;
            }
            return this.massProperties.Equivalent(value.massProperties);
        }

        public override bool IsValid(IDocument doc)
        {
            return this.massProperties.IsValid(doc);
        }

        public override double? GetValue(IEvalContext context)
        {
            // When no mass properties exist in this context there is no volume either, so null is
            // passed on.
            MassProperties? result = this.massProperties.GetValue(context);
            if (!result.HasValue)
            {
                return null;
            }
            // Only the Amount is read; the other parts of the mass properties play no role here.
            return new double?(result.Value.VolumeOrAreaProperties.Amount);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return this.massProperties.Determinants(context);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return this.massProperties.IsDependentOn(eval);
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return BodyVolumeValueInfo.Instance;
        }

        /// <summary>
        /// Results combine by plain addition: for example, volumes 2.5 and 4.0 give 6.5, so a total
        /// over several bodies is their sum.
        /// </summary>
        public override System.Func<double, double, double> Aggregator
        {
            get
            {
                return (a, b) => (a + b);
            }
        }

        public override string DefaultParameterName
        {
            get
            {
                return ObjectNameFactory.Instance.GetName(ObjectNameType.Volume);
            }
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedValue<MassProperties> property;
            // If the wrapped value cannot be remapped, the failure helper sets copy and false is
            // returned; otherwise the new wrapper holds the remapped mass properties.
            if (!this.massProperties.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out property))
            {
                return TryGetHelper.Failed<IDerivedValue<double>>(out copy);
            }
            copy = new VolumeDerivedValue(property);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedValue<MassProperties> property;
            // This is the same pattern as the context-based overload, but the remapping goes by
            // moniker.
            if (!this.massProperties.TryCreateRemappedCopy(remapDelegate, out property))
            {
                return TryGetHelper.Failed<IDerivedValue<double>>(out copy);
            }
            copy = new VolumeDerivedValue(property);
            return true;
        }

        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Freezing is left to the wrapped value, which applies freezePredicate, and the result
            // is wrapped in a new instance.
            return new VolumeDerivedValue(this.massProperties.GetFrozenCopy(context, freezePredicate));
        }

        public class BodyVolumeValueInfo : VolumeValueInfo
        {
            /// <summary>
            /// All instances share this one descriptor, labelled with the resource volume name.
            /// </summary>
            public static readonly VolumeDerivedValue.BodyVolumeValueInfo Instance = new VolumeDerivedValue.BodyVolumeValueInfo();

            public override string LongName
            {
                get
                {
                    return Resources.Volume;
                }
            }
        }
    }
}
