/*
 * Holds the unit choices of an evaluation, which either carries its own override units or defers
 * to a determinant. The determinant is found from its parent's parent, or else from the document
 * units. Four kinds of units (main, main secondary, alternate, alternate secondary) are stored on
 * the definition, and only the main slot decides whether overrides are on. Getters return the
 * override when set, else the determinant's value, else a library default. Setters write the
 * override when overrides are on and otherwise write through to the determinant. Turning overrides
 * on copies the effective units into all four slots; turning them off clears all four.
 */
using OblaLio.Numeric;
using OblaLio;

namespace OblaLio {
    public class OverrideUnits : ObjectUnits, IOverrideUnits {
        /// <summary>
        /// A null parent is rejected first; parent must also be an IEvaluation or the casts throw.
        /// A new definition is built from the parent's definition and its evaluation is fetched in
        /// the parent's context.
        /// </summary>
        public static IOverrideUnits Create(IHasEvaluationWithUnits<IOverrideUnits> parent) {
            Argument.IsNotNull("parent", parent);
            OverrideUnitsDef def = new OverrideUnitsDef(((IEvaluation)parent).Definition);
            return def.GetEvaluation(((IEvaluation)parent).Context);
        }

        protected internal OverrideUnits(IEvalContext context, IOverrideUnitsDef def) 
            : base(context, def) {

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
            get { return (IHasEvaluationWithUnits<IOverrideUnits> )base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        /// <summary>
        /// The determinant's state is added only while overrides are on, and never when the
        /// determinant is this object, which would add its own state twice.
        /// </summary>
        public void RecordUpdateState(IUpdateState state) {
            base.RecordUpdateState(state);
            if (HasOverrideUnits) {
                IObjectUnits determinant = EffectiveUnitsDeterminant;
                if (determinant != null && determinant != this) {
                    state.AddState(determinant.UpdateState);
                }
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return new OverrideUnitsOcc(instance, this);
        }

        /// <summary>
        /// Looks two levels up: Parent holds these units and its parent is the owner asked for
        /// effective units. With no owner, or an owner that yields none, the context's document
        /// units are used; the result can still be null.
        /// </summary>
        private IObjectUnits EffectiveUnitsDeterminant {
            get {
                IObjectUnits determinant = null;
                IEvaluation parent = (IEvaluation)this.Parent;
                IEvaluation owner = parent == null ? null : parent.Parent;
                if (owner != null) {
                    determinant = DocumentUnitHelper.GetEffectiveUnitsEval(owner);
                }
                if (determinant == null) {
                    determinant = DocumentUnitHelper.GetDocumentUnits(Context);
                }
                return determinant;
            }
        }

        #region IObjectUnits Members

        /// <summary>
        /// Resolves in three steps: override main units, then the determinant's units, then
        /// Units.Default. Example: with no override and a determinant returning null, the result is
        /// Units.Default.
        /// </summary>
        public override OblaLio.Numeric.IUnits Units {
            get {
                IUnits units = OverrideMainUnits;
                if (units != null) { return units; }
                // Even if there's no determiant set its document units first
                IObjectUnits determinant = EffectiveUnitsDeterminant;
                units = determinant != null ? determinant.Units : null;
                if (units == null) { units = OblaLio.Numeric.Units.Default; }
                return units;
            }
            // With overrides on, only the override slot changes; otherwise the determinant itself
            // is changed, and a missing determinant throws.
            set {
                Argument.IsNotNull("value", value);
                if (HasOverrideUnits) {
                    OverrideMainUnits = value;
                } else {
                    IObjectUnits determinant = EffectiveUnitsDeterminant;
                    if (determinant == null) {
                        throw Error.UnexpectedCaseException("cannot find determinant units");
                    }
                    determinant.Units = value;
                }
            }
        }

        /// <summary>
        /// Same fallback as Units over the secondary slot, ending at Units.Default.
        /// </summary>
        public override OblaLio.Numeric.IUnits UnitsSecondary {
            get {
                IUnits units = OverrideMainUnitsSecondary;
                if (units != null) { return units; }
                IObjectUnits determinant = EffectiveUnitsDeterminant;
                units = determinant != null ? determinant.UnitsSecondary : null;
                if (units == null) { units = OblaLio.Numeric.Units.Default; }
                return units;
            }
            set {
                Argument.IsNotNull("value", value);
                if (HasOverrideUnits) {
                    OverrideMainUnitsSecondary = value;
                } else {
                    IObjectUnits determinant = EffectiveUnitsDeterminant;
                    if (determinant == null) {
                        throw Error.UnexpectedCaseException("cannot find determinant units");
                    }
                    determinant.UnitsSecondary = value;
                }
            }
        }

        /// <summary>
        /// Same fallback as Units, but the last default is Units.Alternate instead of
        /// Units.Default.
        /// </summary>
        public override OblaLio.Numeric.IUnits AlternateUnits {
            get {
                IUnits units = OverrideAlternateUnits;
                if (units != null) { return units; }
                IObjectUnits determinant = EffectiveUnitsDeterminant;
                units = determinant != null ? determinant.AlternateUnits : null;
                if (units == null) { units = OblaLio.Numeric.Units.Alternate; }
                return units;
            }
            set {
                Argument.IsNotNull("value", value);
                if (HasOverrideUnits) {
                    OverrideAlternateUnits = value;
                } else {
                    IObjectUnits determinant = EffectiveUnitsDeterminant;
                    if (determinant == null) {
                        throw Error.UnexpectedCaseException("cannot find determinant units");
                    }
                    determinant.AlternateUnits = value;
                }
            }
        }

        /// <summary>
        /// Like AlternateUnits over the secondary slot, also ending at Units.Alternate.
        /// </summary>
        public override OblaLio.Numeric.IUnits AlternateUnitsSecondary {
            get {
                IUnits units = OverrideAlternateUnitsSecondary;
                if (units != null) { return units; }
                IObjectUnits determinant = EffectiveUnitsDeterminant;
                units = determinant != null ? determinant.AlternateUnitsSecondary : null;
                if (units == null) { units = OblaLio.Numeric.Units.Alternate; }
                return units;
            }
            set {
                Argument.IsNotNull("value", value);
                if (HasOverrideUnits) {
                    OverrideAlternateUnitsSecondary = value;
                } else {
                    IObjectUnits determinant = EffectiveUnitsDeterminant;
                    if (determinant == null) {
                        throw Error.UnexpectedCaseException("cannot find determinant units");
                    }
                    determinant.AlternateUnitsSecondary = value;
                }
            }
        }

        #endregion

        #region IOverrideUnits Members

        /// <summary>
        /// Only the main override slot decides the flag; alternate or secondary overrides alone do
        /// not make it true.
        /// </summary>
        public bool HasOverrideUnits {
            get { return Definition.OverrideMainUnits != null; }
            set {
                // Does nothing when the value is unchanged, so switching on twice does not copy
                // the units again.
                if (value != HasOverrideUnits) {
                    if (value == false) {
                        Definition.OverrideMainUnits = null;
                        Definition.OverrideAlternateUnits = null;
                        Definition.OverrideMainUnitsSecondary = null;
                        Definition.OverrideAlternateUnitsSecondary = null;
                    } else {
                        // Overrides are still off here, so these getters resolve from the
                        // determinant or defaults; copying them keeps the visible units the same
                        // once overrides switch on.
                        IUnits mainUnits = EffectiveMainUnits;
                        IUnits alternateUnits = EffectiveAlternateUnits;
                        IUnits mainUnits2 = EffectiveMainUnitsSecondary;
                        IUnits alternateUnits2 = EffectiveAlternateUnitsSecondary;
                        Definition.OverrideMainUnits = mainUnits;
                        Definition.OverrideAlternateUnits= alternateUnits;
                        Definition.OverrideMainUnitsSecondary = mainUnits2;
                        Definition.OverrideAlternateUnitsSecondary = alternateUnits2;
                    }
                }
            }
        }

        /// <summary>
        /// Null switches all overrides off and clears all four slots, not just this one. A non-null
        /// value first turns overrides on, copying all four effective units, then replaces this
        /// slot.
        /// </summary>
        public IUnits OverrideMainUnits {
            get { return Definition.OverrideMainUnits; }
            set {
                if (value == null) {
                    HasOverrideUnits = false;
                } else {
                    if (HasOverrideUnits == false) {
                        HasOverrideUnits = true;
                    }
                    Definition.OverrideMainUnits = value;
                }
            }
        }

        /// <summary>
        /// Null here also clears every slot, because all four share the one flag.
        /// </summary>
        public IUnits OverrideMainUnitsSecondary {
            get { return Definition.OverrideMainUnitsSecondary; }
            set {
                if (value == null) {
                    HasOverrideUnits = false;
                } else {
                    if (HasOverrideUnits == false) {
                        HasOverrideUnits = true;
                    }
                    Definition.OverrideMainUnitsSecondary = value;
                }
            }
        }

        /// <summary>
        /// Effective values are the resolved getters: override, then determinant, then default.
        /// </summary>
        public IUnits EffectiveMainUnits {
            get { return Units; }
        }

        public IUnits EffectiveMainUnitsSecondary {
            get { return UnitsSecondary; }
        }

        public IUnits OverrideAlternateUnits {
            get { return Definition.OverrideAlternateUnits; }
            set {
                if (value == null) {
                    HasOverrideUnits = false;
                } else {
                    if (HasOverrideUnits == false) {
                        HasOverrideUnits = true;
                    }
                    Definition.OverrideAlternateUnits = value;
                }
            }
        }

        /// <summary>
        /// Example: with overrides off, assigning a value first copies main, alternate and both
        /// secondary units from the determinant or defaults, then overwrites only the alternate
        /// secondary slot.
        /// </summary>
        public IUnits OverrideAlternateUnitsSecondary {
            get { return Definition.OverrideAlternateUnitsSecondary; }
            set {
                if (value == null) {
                    HasOverrideUnits = false;
                } else {
                    if (HasOverrideUnits == false) {
                        HasOverrideUnits = true;
                    }
                    Definition.OverrideAlternateUnitsSecondary = value;
                }
            }
        }

        public IUnits EffectiveAlternateUnits {
            get { return AlternateUnits; }
        }

        public IUnits EffectiveAlternateUnitsSecondary {
            get { return AlternateUnitsSecondary; }
        }

        #endregion
    }
}
