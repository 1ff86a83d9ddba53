/*
 * An occurrence of override units bound to an instance. Every IOverrideUnits member reads from or
 * writes to the master, and base members are re-exposed under the override-units types. Its parent
 * cannot be assigned, and CreateOccurrence wraps this occurrence as the original of a new one.
 */
using OblaLio.Numeric;

namespace OblaLio{
    public class OverrideUnitsOcc : ObjectUnitsOcc, IOverrideUnitsOcc {
 
        public OverrideUnitsOcc(IInstance instance, IOverrideUnits original)
            : base(instance, original) {
        }
       
        public new IOverrideUnits Original {
            get { return (IOverrideUnits)base.Original; }
        }
        public new IOverrideUnits Master {
            get { return (IOverrideUnits)base.Master; }
        }


        public IMoniker<IOverrideUnits> GetTargetMoniker(IEvalContext sourceContext) {
            return GetMoniker<IOverrideUnits>(sourceContext);
        }
        public new IMoniker<IOverrideUnits> Moniker {
            get { return GetMoniker<IOverrideUnits>(Context); }
        }
        public new IOverrideUnitsDef Definition {
            get { return (IOverrideUnitsDef)base.Definition; }
        }


        public new IHasEvaluationWithUnits<IOverrideUnits> Parent {
            get { return (IHasEvaluationWithUnits<IOverrideUnits>)base.Parent; }
            // Parent is read-only on an occurrence; assigning throws.
            set { throw Occurrence.ErrorNotSupported; }
        }

        /// <summary>
        /// Sealed, and passes this so the new occurrence wraps the current one.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return new OverrideUnitsOcc(instance, this);
        }

        #region IOverrideUnits Members

        /// <summary>
        /// Setting the flag here runs the master's setter, so whatever copying or clearing it does
        /// happens on the master, not on the occurrence.
        /// </summary>
        public bool HasOverrideUnits {
            get { return Master.HasOverrideUnits; }
            set { Master.HasOverrideUnits = value; }
        }

        public IUnits OverrideMainUnits {
            get { return Master.OverrideMainUnits; }
            set { Master.OverrideMainUnits = value; }
        }

        public IUnits OverrideMainUnitsSecondary {
            get { return Master.OverrideMainUnitsSecondary; }
            set { Master.OverrideMainUnitsSecondary = value; }
        }

        /// <summary>
        /// Effective values are the master's resolved values; the occurrence adds no fallback of
        /// its own.
        /// </summary>
        public IUnits EffectiveMainUnits {
            get { return Master.EffectiveMainUnits; }
        }

        public IUnits EffectiveMainUnitsSecondary {
            get { return Master.EffectiveMainUnitsSecondary; }
        }

        public IUnits OverrideAlternateUnits {
            get { return Master.OverrideAlternateUnits; }
            set { Master.OverrideAlternateUnits = value; }
        }

        public IUnits OverrideAlternateUnitsSecondary {
            get { return Master.OverrideAlternateUnitsSecondary; }
            set { Master.OverrideAlternateUnitsSecondary = value; }
        }

        public IUnits EffectiveAlternateUnits {
            get { return Master.EffectiveAlternateUnits; }
        }

        public IUnits EffectiveAlternateUnitsSecondary {
            get { return Master.EffectiveAlternateUnitsSecondary; }
        }

        #endregion
    }
}
