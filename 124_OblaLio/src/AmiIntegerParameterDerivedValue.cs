using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A derived value for specifying the number of divisions of an MELMEDEX Meshing size control.
    /// </summary>
    [Serializable]
    public class AmiIntegerParameterDerivedValue : DerivedValueBase<double>
    {
        /// <summary>
        /// The name of the MELMEDEX Meshing parameter this value is associated with.
        /// </summary>
        private readonly string parameterName;

        /// <summary>
        /// The value of the MELMEDEX Meshing parameter this value is associated with.
        /// </summary>
        private readonly double parameterValue;

        #region Constructors
        #region Private
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        private AmiIntegerParameterDerivedValue() { }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="parameterName">The name of the MELMEDEX Meshing parameter this value is associated with.</param>
        /// <param name="parameterValue">The value of the MELMEDEX Meshing parameter this value is associated with.</param>
        private AmiIntegerParameterDerivedValue(string parameterName, double parameterValue)
        {
            // No validation here; IsValid, GetValue and the copy methods reject an empty name or a
            // non-positive value later.
            this.parameterName = parameterName;
            this.parameterValue = parameterValue;
        }

        /// <summary>
        /// Initializes a copy of an existing instance of this class.
        /// </summary>
        /// <param name="other">The instance to initialize this new instance from.</param>
        /// <param name="newName">The new name to use instead of the instance's name.</param>
        /// <param name="newValue">The new value to use instead of the instance's value.</param>
        private AmiIntegerParameterDerivedValue(
          AmiIntegerParameterDerivedValue other,
          string newName,
          double newValue) : base((DerivedValueBase<double>)other)
        {
            // Calls use the source's own name and value, so this acts as a plain copy that keeps
            // the base state.
            this.parameterName = newName;
            this.parameterValue = newValue;
        }

        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="parameterName">The name of the MELMEDEX Meshing parameter this value is associated with.</param>
        /// <param name="parameterValue">The value of the MELMEDEX Meshing parameter this value is associated with.</param>
        /// <returns>The instance created.</returns>
        public static AmiIntegerParameterDerivedValue Create(string parameterName, double parameterValue)
        {
            return new AmiIntegerParameterDerivedValue(parameterName, parameterValue);
        }
        #endregion

        #region DerivedValueBase Overrides
        /// <summary>
        /// Checks whether the data of this instance equals that of another derived value.
        /// </summary>
        /// <param name="other">The other instance of a derived value to check for equality.</param>
        /// <returns><c>true</c> if the data is equal, <c>false</c> otherwise.</returns>
        protected override bool EqualData(IDerivedValue<double> other)
        {
            // Only instances of this exact class compare equal; an element size held as a length
            // value never matches.
            AmiIntegerParameterDerivedValue param = other as AmiIntegerParameterDerivedValue;
            if (param == null)
                return false;

            // Name comparison is ordinal and case-sensitive; a null name here throws
            // NullReferenceException. Values use a tolerance, not exact ==.
            return
                parameterName.Equals(param.parameterName) &&
                Accuracy.EqualDoubles(parameterValue, param.parameterValue);
        }

        /// <summary>
        /// Checks whether the resolution is valid based on the given context.
        /// </summary>
        /// <param name="doc">The document to check against.</param>
        /// <returns><c>true</c> if this is valid, <c>false</c> otherwise.</returns>
        public override bool IsValid(IDocument doc)
        {
          // Uses a double tolerance for positivity, unlike the length class which uses a length
          // tolerance.
          return 
            !string.IsNullOrEmpty(parameterName) &&
            Accuracy.DoubleIsPositive(parameterValue);
        }

        /// <summary>
        /// Returns all evaluations that this derived value is defined in terms of.
        /// </summary>
        /// <param name="context">The context to evaluate with.</param>
        /// <returns>The set of evaluations that this derived value is dependent on.</returns>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Checks whether a given evaluation is a dependency for this instance.
        /// </summary>
        /// <param name="eval">Thee evaluation to check.</param>
        /// <returns><c>true</c> if the value has a dependency on <paramref name="eval"/>, <c>false</c> otherwise.</returns>
        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Gets the value of this derived value.
        /// </summary>
        /// <param name="context">The context to evaluate with.</param>
        /// <returns>The evaluated value in OblaLio's base units.</returns>
        public override double? GetValue(IEvalContext context)
        {
          // Zero or negative values give no value instead of a number, so invalid counts never
          // reach callers.
          if (!Accuracy.DoubleIsPositive(this.parameterValue))
            return new double?();
          else
            return new double?(this.parameterValue);
        }

        /// <summary>
        /// Gets the <see cref="ValueInfo{T}"/> for the evaluation.
        /// </summary>
        /// <param name="context">The context to evaluate with</param>
        /// <returns>A <see cref="ValueInfo{T}"/> instance if there is value specific information; <c>null</c> otherwise.</returns>
        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
          // The name picks the display: a division count, or an element size formatted as a
          // length; unknown names give null.
          switch (this.parameterName)
          {
            case "SizeControlNumberOfDivisions":
              return (ValueInfo<double>) NumDivisionsValueInfo.Instance;
            case "SizeControlElementSize":
              return (ValueInfo<double>) ElementSizeValueInfo.Instance;
            default:
              return (ValueInfo<double>) null;
          }
        }

        /// <summary>
        /// Gets the delegate to aggregate if 2 derived values are given.
        /// </summary>
        public override Func<double, double, double> Aggregator
        {
            get
            {
                // Combining two values adds them, for example 4 and 6 divisions give 10.
                return (a, b) => a + b;
            }
        }

        /// <summary>
        /// Attempts to create a copy of this object, with internally stored dependencies remapped.
        /// </summary>
        /// <param name="myOldContext">The context to use while resolving monikers in this object.</param>
        /// <param name="myNewContext">The context to use as a starting point for the remapping.</param>
        /// <param name="remapDelegate">The delegate to use for remapping.</param>
        /// <param name="copy">New remapped instance of this object, or <c>null</c> if the remapping failed.</param>
        /// <returns><c>true</c> if the remapping was succesful, <c>false</c> otherwise.</returns>
        public override bool TryCreateRemappedCopy(
          IEvalContext myOldContext,
          IEvalContext myNewContext,
          RemapEvaluation remapDelegate,
          out IDerivedValue<double> copy)
        {
          // With no dependencies remapping is only a copy; it fails in the same cases where
          // IsValid is false.
          if (!string.IsNullOrEmpty(this.parameterName) && Accuracy.DoubleIsPositive(this.parameterValue))
          {
            copy = (IDerivedValue<double>) new AmiIntegerParameterDerivedValue(this, this.parameterName, this.parameterValue);
            return true;
          }
          else
          {
            copy = (IDerivedValue<double>) null;
            return false;
          }
        }

        /// <summary>
        /// Creates a copy of this part contributor with all dependents remapped.
        /// </summary>
        /// <param name="remapDelegate">The delegate to use for remapping.</param>
        /// <param name="copy">The remapped copy of this instance, or <c>null</c> if the remapping failed.</param>
        /// <returns><c>true</c> if the remapping was succesful, <c>false</c> otherwise.</returns>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
          // Same rule as the evaluation overload; the moniker delegate is never called.
          if (!string.IsNullOrEmpty(this.parameterName) && Accuracy.DoubleIsPositive(this.parameterValue))
          {
            copy = (IDerivedValue<double>) new AmiIntegerParameterDerivedValue(this, this.parameterName, this.parameterValue);
            return true;
          }
          else
          {
            copy = (IDerivedValue<double>) null;
            return false;
          }
        }

        /// <summary>
        /// Creates a frozen copy of this instance, with dependencies frozen
        /// based on the given context (evaluation point) and predicate
        /// delegate, if this instance has any dependencies.
        /// </summary>
        /// <param name="context">The evaluation context for the current state.</param>
        /// <param name="freezePredicate">The predicate function for deciding what to freeze.</param>
        /// <returns>The frozen copy of this instance.</returns>
        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
          // Returns null rather than a copy when the data is invalid, so callers must check for
          // null.
          return !string.IsNullOrEmpty(this.parameterName) && Accuracy.DoubleIsPositive(this.parameterValue) ? (IDerivedValue<double>) new AmiIntegerParameterDerivedValue(this, this.parameterName, this.parameterValue) : (IDerivedValue<double>) null;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the localized string for "Length".
        /// </summary>
        public static string LengthString
        {
            get
            {
                return Resources.Length;
            }
        }
        #endregion
    }

    /// <summary>
    /// Descriptor of value information for meshing size control values that are expressed as a number of divisions, instead of element size.
    /// </summary>
    public class NumDivisionsValueInfo : CountValueInfo
    {
      private bool isDimensionValid;
      private static NumDivisionsValueInfo instance;

      public static NumDivisionsValueInfo Instance
      {
        get
        {
          NumDivisionsValueInfo divisionsValueInfo;
          // Lazy singleton without a lock: two threads may each build one, but both are equivalent
          // default instances.
          return (divisionsValueInfo = NumDivisionsValueInfo.instance) != null ? divisionsValueInfo : (NumDivisionsValueInfo.instance = new NumDivisionsValueInfo());
        }
      }

      /// <summary>
      /// Only instances built with false show "__" for every value; the shared Instance passes
      /// true.
      /// </summary>
      public NumDivisionsValueInfo(bool isDimensionValid = true) => this.isDimensionValid = isDimensionValid;

      public override string ShortName
        {
            get
            {
                return Resources.AmiNumberOfDivisions;
            }
        }

      /// <summary>
      /// The count is checked with the length tolerance, not the double one used by GetValue, so a
      /// tiny positive count may still show "__". Valid values use the default {0} format with no
      /// units.
      /// </summary>
      public override string Format(double value, IUnits units) => !this.isDimensionValid || !Accuracy.LengthIsPositive(value) ? "__" : string.Format("{0}", (object) value);
    }

    /// <summary>
    /// A derived value for MELMEDEX meshing size control parameters.
    /// </summary>
    [Serializable]
    public class AmiLengthParameterDerivedValue : DerivedValueBase<double>
    {
        /// <summary>
        /// The name of the MELMEDEX Meshing parameter this value is associated with.
        /// </summary>
        private readonly string parameterName;

        /// <summary>
        /// The value of the MELMEDEX Meshing parameter this value is associated with.
        /// </summary>
        private readonly double parameterValue;

        #region Constructors
        #region Private
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        private AmiLengthParameterDerivedValue() { }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="parameterName">The name of the MELMEDEX Meshing parameter this value is associated with.</param>
        /// <param name="parameterValue">The value of the MELMEDEX Meshing parameter this value is associated with.</param>
        private AmiLengthParameterDerivedValue(string parameterName, double parameterValue)
        {
            // No validation here; invalid data is rejected later by IsValid, GetValue and the copy
            // methods.
            this.parameterName = parameterName;
            this.parameterValue = parameterValue;
        }

        /// <summary>
        /// Initializes a copy of an existing instance of this class.
        /// </summary>
        /// <param name="other">The instance to initialize this new instance from.</param>
        /// <param name="newName">The new name to use instead of the instance's name.</param>
        /// <param name="newValue">The new value to use instead of the instance's value.</param>
        private AmiLengthParameterDerivedValue(
          AmiLengthParameterDerivedValue other,
          string newName,
          double newValue) : base((DerivedValueBase<double>)other)
        {
            this.parameterName = newName;
            this.parameterValue = newValue;
        }

        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="parameterName">The name of the MELMEDEX Meshing parameter this value is associated with.</param>
        /// <param name="parameterValue">The value of the MELMEDEX Meshing parameter this value is associated with.</param>
        /// <returns>The instance created.</returns>
        public static AmiLengthParameterDerivedValue Create(string parameterName, double parameterValue)
        {
            return new AmiLengthParameterDerivedValue(parameterName, parameterValue);
        }
        #endregion

        #region DerivedValueBase Overrides
        /// <summary>
        /// Checks whether the data of this instance equals that of another derived value.
        /// </summary>
        /// <param name="other">The other instance of a derived value to check for equality.</param>
        /// <returns><c>true</c> if the data is equal, <c>false</c> otherwise.</returns>
        protected override bool EqualData(IDerivedValue<double> other)
        {
            AmiLengthParameterDerivedValue param = other as AmiLengthParameterDerivedValue;
            if (param == null)
                return false;

            // Values compare with the length tolerance, so near-equal sizes are equal; a null name
            // throws NullReferenceException.
            return
                parameterName.Equals(param.parameterName) &&
                Accuracy.EqualLengths(parameterValue, param.parameterValue);
        }

        /// <summary>
        /// Checks whether the resolution is valid based on the given context.
        /// </summary>
        /// <param name="doc">The document to check against.</param>
        /// <returns><c>true</c> if this is valid, <c>false</c> otherwise.</returns>
        public override bool IsValid(IDocument doc)
        {
          // Positivity uses the length tolerance, so a value smaller than it counts as invalid.
          return 
            !string.IsNullOrEmpty(parameterName) &&
            Accuracy.LengthIsPositive(parameterValue);
        }

        /// <summary>
        /// Returns all evaluations that this derived value is defined in terms of.
        /// </summary>
        /// <param name="context">The context to evaluate with.</param>
        /// <returns>The set of evaluations that this derived value is dependent on.</returns>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Checks whether a given evaluation is a dependency for this instance.
        /// </summary>
        /// <param name="eval">Thee evaluation to check.</param>
        /// <returns><c>true</c> if the value has a dependency on <paramref name="eval"/>, <c>false</c> otherwise.</returns>
        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Gets the value of this derived value.
        /// </summary>
        /// <param name="context">The context to evaluate with.</param>
        /// <returns>The evaluated value in OblaLio's base units.</returns>
        public override double? GetValue(IEvalContext context)
        {
          // A size at or below the length tolerance gives no value.
          if (!Accuracy.LengthIsPositive(this.parameterValue))
            return new double?();
          else
            return new double?(this.parameterValue);
        }

        /// <summary>
        /// Gets the <see cref="ValueInfo{T}"/> for the evaluation.
        /// </summary>
        /// <param name="context">The context to evaluate with</param>
        /// <returns>A <see cref="ValueInfo{T}"/> instance if there is value specific information; <c>null</c> otherwise.</returns>
        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
          // Only the element-size name has a display descriptor; a division-count name here gives
          // null, unlike the integer class.
          if (this.parameterName == "SizeControlElementSize")
            return (ValueInfo<double>) ElementSizeValueInfo.Instance;
          else
            return (ValueInfo<double>) null;
        }

        /// <summary>
        /// Gets the delegate to aggregate if 2 derived values are given.
        /// </summary>
        public override Func<double, double, double> Aggregator
        {
            get
            {
                // Two sizes are added, for example 0.002 and 0.003 give 0.005 in base units.
                return (a, b) => a + b;
            }
        }

        /// <summary>
        /// Attempts to create a copy of this object, with internally stored dependencies remapped.
        /// </summary>
        /// <param name="myOldContext">The context to use while resolving monikers in this object.</param>
        /// <param name="myNewContext">The context to use as a starting point for the remapping.</param>
        /// <param name="remapDelegate">The delegate to use for remapping.</param>
        /// <param name="copy">New remapped instance of this object, or <c>null</c> if the remapping failed.</param>
        /// <returns><c>true</c> if the remapping was succesful, <c>false</c> otherwise.</returns>
        public override bool TryCreateRemappedCopy(
          IEvalContext myOldContext,
          IEvalContext myNewContext,
          RemapEvaluation remapDelegate,
          out IDerivedValue<double> copy)
        {
          // There are no dependencies, so this is a copy guarded by the same checks as IsValid.
          if (!string.IsNullOrEmpty(this.parameterName) && Accuracy.LengthIsPositive(this.parameterValue))
          {
            copy = (IDerivedValue<double>) new AmiLengthParameterDerivedValue(this, this.parameterName, this.parameterValue);
            return true;
          }
          else
          {
            copy = (IDerivedValue<double>) null;
            return false;
          }
        }

        /// <summary>
        /// Creates a copy of this part contributor with all dependents remapped.
        /// </summary>
        /// <param name="remapDelegate">The delegate to use for remapping.</param>
        /// <param name="copy">The remapped copy of this instance, or <c>null</c> if the remapping failed.</param>
        /// <returns><c>true</c> if the remapping was succesful, <c>false</c> otherwise.</returns>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
          // Same guard as the evaluation overload; the delegate is not used.
          if (!string.IsNullOrEmpty(this.parameterName) && Accuracy.LengthIsPositive(this.parameterValue))
          {
            copy = (IDerivedValue<double>) new AmiLengthParameterDerivedValue(this, this.parameterName, this.parameterValue);
            return true;
          }
          else
          {
            copy = (IDerivedValue<double>) null;
            return false;
          }
        }

        /// <summary>
        /// Creates a frozen copy of this instance, with dependencies frozen
        /// based on the given context (evaluation point) and predicate
        /// delegate, if this instance has any dependencies.
        /// </summary>
        /// <param name="context">The evaluation context for the current state.</param>
        /// <param name="freezePredicate">The predicate function for deciding what to freeze.</param>
        /// <returns>The frozen copy of this instance.</returns>
        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Invalid data gives null instead of a frozen copy.
            return 
            !string.IsNullOrEmpty(this.parameterName) && Accuracy.LengthIsPositive(this.parameterValue) ? 
                new AmiLengthParameterDerivedValue(this, this.parameterName, this.parameterValue) : 
                (IDerivedValue<double>) null;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the localized string for "Length".
        /// </summary>
        public static string LengthString
        {
            get
            {
                return Resources.Length;
            }
        }
        #endregion
    }

    /// <summary>
    /// Descriptor of value information for meshing size control element size values.
    /// </summary>
    public class ElementSizeValueInfo : LengthValueInfo
    {
      /// <summary>
      /// Set only by the constructor; false makes Format always return "__".
      /// </summary>
      private bool isDimensionValid;
      private static ElementSizeValueInfo instance;

      public static ElementSizeValueInfo Instance
      {
        get
        {
          ElementSizeValueInfo elementSizeValueInfo;
          // Lazy singleton with no lock; a race can build a second but equivalent instance.
          return (elementSizeValueInfo = ElementSizeValueInfo.instance) != null ? elementSizeValueInfo : (ElementSizeValueInfo.instance = new ElementSizeValueInfo());
        }
      }

      public ElementSizeValueInfo(bool isDimensionValid = true) => this.isDimensionValid = isDimensionValid;

      public override string ShortName
        {
            get
            {
                return Resources.AmiElementSize;
            }
        }

      /// <summary>
      /// Valid sizes use the base length formatting with the given units; non-positive or invalid
      /// ones show "__".
      /// </summary>
      public override string Format(double value, IUnits units) => !this.isDimensionValid || !Accuracy.LengthIsPositive(value) ? "__" : base.Format(value, units);
    }
}
