/*
 * Attributes that describe script parameters: each holds a parameter name, an optional resource
 * key for the shown name, a hint, and a Comment string that records its settings behind a kind
 * tag. IsValid checks a raw string value; the base accepts everything, while the int and value
 * attributes check numeric ranges. The selection attributes carry a selection type, count and
 * comparer for code outside them to apply, and SelectionValidationAttribute2 resolves its texts
 * through a chosen resource manager. Shown names come from this assembly's Resources and fall back
 * to the parameter name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Properties;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Common base. ParameterName and DisplayName have protected setters so derived constructors
    /// can replace the values passed to the base constructor.
    /// </summary>
    public abstract class BaseParameterValidationAttribute : Attribute, IParameterValidationAttribute, ILocalizedParameterAttribute
    {
        protected BaseParameterValidationAttribute(string name, string displayName, string hint)
        {
            ParameterName = name;
            Hint = hint;
            DisplayName = displayName;
        }
        public string ParameterName { get; protected set; }

        protected string Hint { get; }

        protected string DisplayName { get; set; }

        /// <summary>
        /// Derived attributes that do not override this accept every string, including null and
        /// empty.
        /// </summary>
        public virtual bool IsValid(string value)
        {
            return true;
        }

        /// <summary>
        /// DisplayName is a resource key: a null key, or a key with no entry in Resources, gives
        /// ParameterName, e.g. parameter "depth" with an unknown key shows "depth".
        /// </summary>
        public string GetLocalParameterName()
        {
            var s = DisplayName == null ? ParameterName : Properties.Resources.ResourceManager.GetString(DisplayName) ?? ParameterName;
            return s;
        }

        /// <summary>
        /// Same lookup and fallback as GetLocalParameterName, so both return the same text.
        /// </summary>
        public string GetLocalParameterTip()
        { 
            var s = DisplayName == null ? ParameterName : Properties.Resources.ResourceManager.GetString(DisplayName) ?? ParameterName;
            return s;
        }

        /// <summary>
        /// Text form of the settings; interpolated nulls print as empty fields.
        /// </summary>
        public abstract string Comment { get; }
    }

    /// <summary>
    /// Adds no check; the FileOpen and FileSave attributes differ only in their Comment tag.
    /// </summary>
    public class FileOpenValidationAttribute : BaseParameterValidationAttribute
    {
        public FileOpenValidationAttribute(string name, string displayName, string hint) : base(name, displayName, hint)
        {
        }

        public override string Comment => $"Validation_FileOpen, {DisplayName}, {Hint}";
    }

    public class FileSaveValidationAttribute : BaseParameterValidationAttribute
    {
        public FileSaveValidationAttribute(string name, string displayName, string hint) : base(name, displayName, hint)
        {
        }

        public override string Comment => $"Validation_FileSave, {DisplayName}, {Hint}";
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class IntValidationAttribute : BaseParameterValidationAttribute
    {
        /// <summary>
        /// Nullable, but every constructor sets both, so IsValid never compares with null.
        /// </summary>
        public int? Min { get; }
        public int? Max { get; }
        public bool Inclusive { get; }

        public IntValidationAttribute(string name, int min, int max, bool inclusive, string displayName, string hint = null) : base(name, displayName, hint)
        {
            this.Min = min;
            this.Max = max;
            this.Inclusive = inclusive;
        }

        public IntValidationAttribute(string name, int min, int max) : this(name, min, max, true, null, null)
        {
        }

        /// <summary>
        /// No bounds: every integer passes.
        /// </summary>
        public IntValidationAttribute(string name, bool inclusive, string displayName) : this(name, int.MinValue, int.MaxValue, inclusive, displayName, null)
        {
        }

        /// <summary>
        /// A reversed range (Max below Min) accepts everything. An int is range-checked: with Min 0
        /// and Max 10, 5 passes, 0 and 10 pass only when Inclusive, and 11 fails. Text that is no
        /// int but parses as a double, such as "2.5", fails; any other text, including empty,
        /// passes. Parsing follows the current culture.
        /// </summary>
        public override bool IsValid(string value)
        {
            if (Max < Min)
                return true;
            if (int.TryParse(value, out int result))
            {
                if (result > Min && result < Max)
                    return true;
                if ((result == Min || result == Max) && Inclusive)
                    return true;
                return false;
            }
            if (double.TryParse(value, out double dresult))
                return false;

            return true;
        }

        /// <summary>
        /// With Min 0, Max 10, Inclusive true and no names this gives "Validation_Int, 0, 10, True,
        /// , ".
        /// </summary>
        public override string Comment => $"Validation_Int, {Min}, {Max}, {Inclusive}, {DisplayName}, {Hint}";
    }

    /// <summary>
    /// Has no display key, so its shown name is the parameter name, and every value passes.
    /// </summary>
    public class IgnoreValidationAttribute : BaseParameterValidationAttribute
    {
        public IgnoreValidationAttribute(string name) : base(name, null, null)
        {
        }

        public override string Comment => "Ignore";
    }

    /// <summary>
    /// Does not override IsValid; its type, count and comparer are data for another check to apply.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SelectionValidationAttribute : BaseParameterValidationAttribute, ISelectionValidationAttribute
    {
        [DataMember]
        public string FeatureName { get; }

        [DataMember]
        public string Description { get; }

        [DataMember]
        public SelectionType Type { get; }

        [DataMember]
        public int Count { get; }

        [DataMember]
        public ValidationComparer Comparer { get; }

        /// <summary>
        /// The setter is private, but attribute usage can still write it through Name.
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// The error message, set by name.
        /// </summary>
        public string Name { get { return ErrorMessage; } set { ErrorMessage = value; } }

        public override string Comment => "Select";

        /// <summary>
        /// parameterPosition is stored as Count. The base gets no display key, so DisplayName
        /// starts null, while description feeds only Description.
        /// </summary>
        public SelectionValidationAttribute(string featureName, string parameterName, string description, SelectionType selectionType, int parameterPosition, ValidationComparer type, string error) : base(parameterName, null, null)
        {
            FeatureName = featureName;
            ParameterName = parameterName;
            Description = description;
            Type = selectionType;
            Count = parameterPosition;
            Comparer = type;
            ErrorMessage = error;
        }

        /// <summary>
        /// Count 0, default comparer and no error message.
        /// </summary>
        public SelectionValidationAttribute(string featureName, string parameterName, SelectionType type) : this(featureName, parameterName, null, type, 0, default(ValidationComparer), null)
        {
        }

        public SelectionValidationAttribute(string featureName, string parameterName, string description, SelectionType type) : this(featureName, parameterName, description, type, 0, default(ValidationComparer), null)
        {
        }

        /// <summary>
        /// Any kind of object; displayName and errorMessage are resource keys.
        /// </summary>
        public SelectionValidationAttribute(string featureName, string parameterName, string displayName, string errorMessage) : this(featureName, parameterName, displayName, SelectionType.All, 0, default(ValidationComparer), errorMessage)
        {
            // The base received null, so the display key is set here for GetLocalParameterName to
            // look up.
            DisplayName = displayName;
        }

        /// <summary>
        /// The secondary type is accepted as well as type (None adds nothing); displayName is a
        /// resource key.
        /// </summary>
        public SelectionValidationAttribute(string featureName, string parameterName, SelectionType type, SelectionType secondaryType, ValidationComparer comparer, string displayName, string hint, string errorMessage) : this(featureName, parameterName, displayName, type | secondaryType, 0, comparer, errorMessage)
        {
            DisplayName = displayName;
        }
    }

    /// <summary>
    /// Selection rule whose description and error text are resolved from a resource manager on each
    /// read, and whose Comment records every setting. Named arguments in attribute usage
    /// (validSelectionType, validationDescription, errorKey, resources) write the same state that
    /// the constructors fill.
    /// </summary>
    [DataContract]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
    public class SelectionValidationAttribute2 : BaseParameterValidationAttribute, ISelectionValidationAttribute
    {
        public string FeatureName { get; }

        /// <summary>
        /// A null key, or a key missing from the resource manager, gives ParameterName.
        /// </summary>
        public string Description => DisplayName == null ? ParameterName : GetResourceManager().GetString(DisplayName) ?? ParameterName;

        public SelectionType Type { get; private set; }

        public int Count { get; }

        public ValidationComparer Comparer { get; }

        /// <summary>
        /// An errorKey missing from the resources is returned as is; when the key is null,
        /// ResourceManager.GetString throws ArgumentNullException.
        /// </summary>
        public string ErrorMessage => GetResourceManager().GetString(_errorMessage) ?? _errorMessage;
        private string _errorMessage { get; set; }

        /// <summary>
        /// Set by name: the resources class whose ResourceManager holds validationDescription and errorKey;
        /// without it they are looked up in this assembly's Resources.
        /// </summary>
        public Type resources { get; set; }

        public SelectionType validSelectionType { get { return Type; } set { Type = value; } }

        public string validationDescription { get { return DisplayName; } set { DisplayName = value; } }

        public string errorKey { get { return _errorMessage; } set { _errorMessage = value; } }

        /// <summary>
        /// Reads the static ResourceManager property of resources by reflection, whether it is
        /// public or not. A null resources, a missing property or a value of another type all fall
        /// back to this assembly's Resources.
        /// </summary>
        private System.Resources.ResourceManager GetResourceManager()
        {
            return resources?.GetProperty("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.GetValue(null) as System.Resources.ResourceManager
                ?? Properties.Resources.ResourceManager;
        }

        /// <summary>
        /// errorMessage is a resource key that defaults to "ScriptSelectionError"; in this class
        /// hint is used only by Comment.
        /// </summary>
        public SelectionValidationAttribute2(string featureName, string parameterName, SelectionType type, int count, ValidationComparer comparer, string displayName, string hint = null, string errorMessage = "ScriptSelectionError") : base(parameterName, displayName, hint)
        {
            FeatureName = featureName;
            Type = type;
            Count = count;
            Comparer = comparer;
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// At least one object (Count 0, GreaterThan) of the type, with the usual selection resource keys.
        /// </summary>
        public SelectionValidationAttribute2(string featureName, string parameterName, SelectionType type) : this(featureName, parameterName, type, 0)
        {
        }

        /// <summary>
        /// Fills in the default comparer and the "ScriptSelection" display key.
        /// </summary>
        public SelectionValidationAttribute2(string featureName, string parameterName, SelectionType type, int count) : this(featureName, parameterName, type, count, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")
        {
        }

        /// <summary>
        /// The selection type, resources, description and error key are set by name.
        /// </summary>
        public SelectionValidationAttribute2(string featureName, string parameterName) : base(parameterName, null, null)
        {
            // Type, Count and Comparer keep their defaults, and the error key stays null until
            // errorKey is set.
            FeatureName = featureName;
        }

        /// <summary>
        /// Enums print as ints. Commas in the hint and error key become "~~~" so they cannot add
        /// fields, e.g. hint "a, b" prints as "a~~~ b". FeatureName and DisplayName are printed
        /// unchanged.
        /// </summary>
        public override string Comment => $"Validation_Select, {FeatureName}, {(int) Type}, {Count}, {(int) Comparer}, {DisplayName}, {Hint?.Replace(",", "~~~")}, {_errorMessage?.Replace(",", "~~~")}";
    }

    /// <summary>
    /// Carries only a display key and a tip key; it adds no check.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class LocalizedParameterAttribute : BaseParameterValidationAttribute
    {
        public LocalizedParameterAttribute(string parameterName, string localParameterName, string localParameterTip) : base(parameterName, localParameterName, localParameterTip)
        {
        }

        public LocalizedParameterAttribute(string parameterName, string localParameterName) : this(parameterName, localParameterName, null)
        {
        }

        /// <summary>
        /// No local name: the parameter's own name is shown.
        /// </summary>
        public LocalizedParameterAttribute(string parameterName) : this(parameterName, null, null)
        {
        }

        public override string Comment => $"Validation_Local, {DisplayName}, {Hint}";
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ValueParameterAttribute : BaseParameterValidationAttribute
    {
        public ScriptValueType Type { get; }

        /// <summary>
        /// Unbounded defaults, which every constructor replaces.
        /// </summary>
        public double Min { get; } = double.MinValue;
        public double Max { get; } = double.MaxValue;
        public bool Inclusive { get; } = true;
 

        public ValueParameterAttribute(string parameterName, ScriptValueType type, double min, double max, bool inclusive, string localParameterName, string localParameterTip = null) : base(parameterName, localParameterName, localParameterTip)
        {
            Type = type;

            this.Min = min;
            this.Max = max;
            this.Inclusive = inclusive;
        }

        public ValueParameterAttribute(string parameterName, ScriptValueType type) : this(parameterName, type, double.MinValue, double.MaxValue, true, null)
        {
        }

        public ValueParameterAttribute(string parameterName, ScriptValueType type, double min, double max) : this(parameterName, type, min, max, true, null)
        {
        }

        /// <summary>
        /// No bounds: every number passes.
        /// </summary>
        public ValueParameterAttribute(string parameterName, ScriptValueType type, bool inclusive, string localParameterName) : this(parameterName, type, double.MinValue, double.MaxValue, inclusive, localParameterName)
        {
        }

        /// <summary>
        /// As with ints, a reversed range accepts everything. A number parsed in the current
        /// culture is range-checked, and values within 1e-12 of a bound count as on it: for Min 0,
        /// Max 1 and Inclusive false, 0.5 passes while 1 and 1.5 fail. Text that does not parse
        /// passes.
        /// </summary>
        public override bool IsValid(string value)
        {
            if (Max < Min)
                return true;
            if (double.TryParse(value, out double result))
            {
                if (result > Min && result < Max)
                    return true;
                if ((Math.Abs(result - Min) < 1.0e-12 || Math.Abs(result - Max) < 1.0e-12) && Inclusive)
                    return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Bounds use round-trip "R" formatting with en-US number rules rather than the current
        /// culture's; an unbounded Max prints as 1.7976931348623157E+308.
        /// </summary>
        public override string Comment => $"Validation_Value, {(int)Type}, {Min.ToString("R", new CultureInfo("en-US", true))}, {Max.ToString("R", new CultureInfo("en-US", true))}, {Inclusive}, {DisplayName}, {Hint}";
    }

}
