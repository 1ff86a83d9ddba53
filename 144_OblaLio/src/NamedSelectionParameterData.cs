/*
 * Exposes a named selection as an editable design parameter whose value carries a dimension type.
 * Built from a named selection, it reads the current value and type once through the active window
 * and caches them. Built from an edit parameter, the type comes from that parameter and the cached
 * value stays 0. The start value is the cached value, converted with the current units unless the
 * type is a signed ratio, and each step writes its value back through NamedGroupHelper.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class NamedSelectionParameterData : StoredSelectionParameterData, INamedSelectionParameterData
    {
        /// <summary>
        /// Value read at construction; only the named-selection constructor sets it, otherwise it
        /// stays 0.
        /// </summary>
        private double cachedInitialValue;

        internal NamedSelectionParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
            _ = editParameter.Reference;
            // Reading Value throws InvalidOperationException when the edit parameter carries no
            // value type.
            this.DimensionValueType = editParameter.ValueType.Value;
        }

        internal NamedSelectionParameterData(INamedSelection namedSelection)
            : base(namedSelection)
        {
            // If no value can be read, both the type and the cached value keep their defaults.
            if (this.TryGetValue(out double initialValue, out DimensionValueType valueType))
            {
                DimensionValueType = valueType;
                cachedInitialValue = initialValue;
            }
        }

        public DimensionValueType DimensionValueType { get; set; }

        public bool DisallowNegativeValue => false;

        public bool IgnoreDimensionValueType => false;

        private INamedSelection NamedSelection => this.Evaluation as INamedSelection;

        protected override double GetInitialStartValue()
        {
            // A signed ratio is returned as stored, skipping the unit conversion applied to every
            // other type.
            if (this.DimensionValueType == DimensionValueType.SignedDoubleRatio)
            {
                return this.cachedInitialValue;
            }
            return SrDesignParameterHelper.ValueConverter(this.cachedInitialValue, this.DimensionValueType, this.Units, false, null);
        }

        private bool TryGetValue(out double value, out DimensionValueType valueType)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                // The native context for this selection is resolved from the window's root context
                // before the value is queried.
                IInteractionContext context = NativeContextHelper.GetNativeContext((IInteractionContext)((IHasRootContext)activeWindow).RootContext, this.NamedSelection);
                if (NamedGroupHelper.TryGetNamedSelectionValue(activeWindow, context, this.NamedSelection, out value, out _, out valueType, true, false))
                    return true;
                return false;
            }
            else
            {
                // With no active window both outputs are set through TryGetHelper.Failed and the
                // read fails.
                TryGetHelper.Failed(out value, out valueType);
                return false;
            }
        }

        public override string GetUnitStr() => SrDesignParameterHelper.GetUnitStr(this.DimensionValueType);

        public override ValueInfo GetValueInfo() => SrDesignParameterHelper.GetValueInfo(this.DimensionValueType);

        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            // A null context skips the write and reports failure for this step.
            if (context == null)
                return false;
            NamedGroupHelper.SetNamedSelectionValue(window, context, this.NamedSelection, this.SrDesignParameterToEdit.Values[step], false, false);
            return true;
        }
    }
}
