using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Defines a template for a derived value you can use to display spreadsheet data on your drawing.
    /// </summary>
    internal class StringDerivedValue : IDerivedValue
    {
        /// <summary>
        /// The name of the derived value.
        /// </summary>
        private string name;

        /// <summary>
        /// The derived value.
        /// </summary>
        internal readonly string value;

        /// <summary>
        /// The type of derived value.
        /// </summary>
        public Commands.DerivedValueType type;

        /// <summary>
        /// Initializes a new instance of the StringDerivedValue class.
        /// </summary>
        public StringDerivedValue(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Returns whether or not the drawing instancing annotation is valid.
        /// </summary>
        /// <param name="doc">the document</param>
        /// <returns>returns true if it is valid, otherwise false</returns>
        public bool IsValid(IDocument doc)
        {
            // No references to check, so every document is accepted.
            return true;
        }

        /// <summary>
        /// Obtains the determinants for this object.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // No determinants, so no evaluation change ever marks this value for re-evaluation.
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Gets a value indicating whether this object is exactly dependent on the evaluation.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Creates a copy of this derived object where determinants are passed through the given <see cref="RemapEvaluation"/>.
        /// </summary>
        /// <param name="myOldContext">The old context.</param>
        /// <param name="myNewContext">The new context.</param>
        /// <param name="remapDelegate">The remapping delegate.</param>
        /// <param name="copy">Output.  The remapped copy.</param>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            // Nothing to remap, so this never fails and ignores both contexts and the delegate.
            copy = new StringDerivedValue(this.name, this.value);
            return true;
        }

        /// <summary>
        /// Creates a copy of this derived object where determinants are passed through the given <see cref="RemapMoniker"/>.
        /// </summary>
        /// <param name="remapDelegate">Call this for each top-level Moniker.</param>
        /// <param name="copy">Output.  The remapped copy.</param>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            copy = new StringDerivedValue(this.name, this.value);
            return true;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(IDerivedObject other)
        {
            StringDerivedValue that = other as StringDerivedValue;
            if (that == null)
                return false;
            // Compared by name and value with ordinal string equality; the type field takes no
            // part in equality.
            return this.name == that.name && this.value == that.value;
        }

        /// <summary>
        /// Creates a frozen copy of this derived object where determinants valid in the specified context and satisfying the <paramref name="freezePredicate"/> are baked.
        /// </summary>
        /// <param name="context">The context with which to evaluate determinants.</param>
        /// <param name="freezePredicate">A predicate that returns true if a determinant should be frozen.</param>
        /// <returns></returns>
        public IDerivedObject GetFrozenCopy(IEvalContext context, System.Predicate<IEvaluation> freezePredicate)
        {
            return new StringDerivedValue(this.name, this.value);
        }

        /// <summary>
        /// Creates a reversed copy of this object.
        /// </summary>
        /// <returns></returns>
        public IDerivedObject GetReversedCopy()
        {
            return new StringDerivedValue(this.name, this.value);
        }

        /// <summary>
        /// Contract that objects are considered equivalent if they are, in essence, the same. 
        /// </summary>
        /// <param name="other">This instance is to be compared to the parameter object.</param>
        /// <returns>Returns true if this instance is equivalent to the parameter object.</returns>
        public bool Equivalent(IDerivedObject other)
        {
            return this.Equals(other);
        }

        /// <summary>
        /// Returns the stored string whatever the context or forcePaperSpace.
        /// </summary>
        public object DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.value;
        }

        public ValueInfo GetValueInfo(IEvalContext context)
        {
            // Describes the value under its name with string formatting.
            return new DummyValueInfo<string>(this.name, new StringValueInfo());
        }
    }

    /// <summary>
    /// OblaLio dimension measurement unit system - length format, suffixed with "Coincident" when value is zero.
    /// </summary>
    internal class LengthValueInfoWithSuffix : LengthValueInfo
    {
        /// <summary>
        /// Created on first use and then reused. The new modifier only hides the base Instance, so
        /// code typed as LengthValueInfo still gets the base instance.
        /// </summary>
        private static LengthValueInfoWithSuffix instance;
        public new static LengthValueInfoWithSuffix Instance
        {
            get
            {
                return instance ?? (instance = new LengthValueInfoWithSuffix());
            }
        }

        public override string Format(double value, IUnits units)
        {
            // A value equal to zero within length tolerance gets a space and the Coincident text
            // appended; any other value is formatted as in the base class.
            return base.Format(value, units) + (Geometry.Accuracy.EqualLengths(value, 0) ? " " + Properties.Resources.Coincident : string.Empty);
        }
    }

    /// <summary>
    /// OblaLio angle measurement unit system - AngleValueInfo
    /// </summary>
    internal class AngleValueInfoWithSuffix : AngleValueInfo
    {
        /// <summary>
        /// Created on first use; like the length variant, it hides the base Instance rather than
        /// overriding it.
        /// </summary>
        private static AngleValueInfoWithSuffix instance;
        public new static AngleValueInfoWithSuffix Instance
        {
            get
            {
                return instance ?? (instance = new AngleValueInfoWithSuffix());
            }
        }

        public override string Format(double value, IUnits units)
        {
            // Formatting and parsing both use the base class's suffixed forms.
            return FormatWithSuffix(value, units);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return TryParseSuffixed(valueString, units, out value);
        }
    }
}
