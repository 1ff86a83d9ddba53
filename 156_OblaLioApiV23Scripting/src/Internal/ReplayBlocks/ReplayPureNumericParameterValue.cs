using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    /// <summary>
    /// Defines the valid ways to interact with an actual value object that is updated by a parameter block.
    /// In addition stores any output value from the block.
    /// </summary>
    [DataContract]
    public class ReplayPureNumericParameterValue : Disposable
        , IReplayPureNumericParameterValue
    {
        #region Constructors

        /// <summary>
        /// The value type only controls how the number is written as script text; the stored value
        /// is always a double.
        /// </summary>
        public ReplayPureNumericParameterValue(double value)
            : this(value, null)
        {
        }

        public ReplayPureNumericParameterValue(double value, ScriptValueType? type)
        {
            _value = value;
            _valueType = type;
        }
        #endregion

        public object PreviewValue
        {
            get { return _value; }
        }

        #region Implementation of IReplayParameterValue

        /// <summary>
        /// Raised whenever the value of the parameter changes.
        /// </summary>
        public event EventHandler ParameterChanged;

        /// <summary>
        /// Return the string representation of the value. Does not include variable assignment.
        /// </summary>
        public string ValueString
        {
            // The text is generated from the current number on each read, so changing ValueType
            // changes the output with no other update.
            get { return ScriptingHelper.GenerateCodeForParameter(_value, ValueType); }
        }

        /// <summary>
        /// Gets the type of the parameter
        /// </summary>
        public Type Type
        {
            get { return typeof(double); }
        }

        /// <summary>
        /// Returns all IScriptObjects from the value.
        /// </summary>
        public System.Collections.Generic.ICollection<IScriptObject> AllScriptObjects
        {
            get { return new List<IScriptObject>(); }
        }

        /// <summary>
        /// Gets the <see cref="IReplayParameterBlockInterface"/> that is associated with this value.
        /// </summary>
        public IReplayParameterBlockInterface ParameterBlock
        {
            get { return _parameterBlock; }
            set { _parameterBlock = value; }
        }

        /// <summary>
        /// This can be used to get an instance of validation logic.
        /// </summary>
        public IParameterValidationAttribute ValidationAttribute
        {
            get;
            set;
        }

        /// <summary>
        /// This forces an update of the dependent replay blocks, regardless of whether the Value property
        /// changed or not.
        /// </summary>
        public void ForceUpdate()
        {
            // Unlike setting DoubleValue, this raises ParameterChanged even if the number is
            // unchanged.
            if (ParameterChanged != null)
                ParameterChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Marks the cache as invalid, so the values will be recomputed.
        /// </summary>
        public void ClearCache()
        {
        }

        #endregion

        #region Implementation of IEditableParameterValue

        /// <summary>
        /// Copies the parameter value so the underlying value may be changed without affecting a replay.
        /// </summary>
        /// <returns></returns>
        public IReplayParameterValue Copy()
        {
            // The copy is a different class built from generated script text, so it keeps no
            // parameter block and no event subscribers.
            return new ReplayNumericVariableValue(ScriptingHelper.GenerateCodeForParameter(Value, ValueType), ValueType);
        }

        #endregion

        #region Implementaton of ISetPrimitiveParameterViewData

        /// <summary>
        /// Always succeeds, because a double always holds a value.
        /// </summary>
        public bool TryGetValue(out object value)
        {
            value = _value;
            return true;
        }

        public bool TrySetValueString(string valueString)
        {
            return false;
        }

        #endregion

        public ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks()
        {
            if (ParameterBlock == null)
                return new List<IReplayBlockBase_Legacy>();
            return new List<IReplayBlockBase_Legacy>() { ParameterBlock };
        }

        public void SetValueFromRun(object value)
        {
            // The cast throws if the run gives anything but a boxed double, such as an int or
            // null. Setting it this way raises no change event.
            _value = (Double)value;
        }

        public void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
        }

        #region overrides of IReplayParameterViewData

        public event EventHandler<ScriptValueType?> ValueTypeChanged;

        #endregion
        #region Implementation of ISetNumericParameterViewData

        public double DoubleValue
        {
            get { return _value; }
            set
            {
                // Exact equality is used, so any difference in the double counts as a change and
                // notifies dependents.
                if (value == _value)
                    return;
                _value = value;
                if (ParameterChanged != null)
                    ParameterChanged(this, EventArgs.Empty);
            }
        }

        public ScriptValueType? ValueType
        {
            get { return _valueType; }
            set
            {
                if (_valueType == value)
                    return;
                _valueType = value;
                if (ValueTypeChanged != null)
                    ValueTypeChanged(this, value);
            }
        }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Only a boxed double is accepted; other values, including a boxed int, are
                // ignored without error.
                var val = value as double?;
                if (val == null)
                    return;

                DoubleValue = (double)val;
            }
        }

        #endregion

        #region Internal Fields

        [DataMember]
        private double _value;
        /// <summary>
        /// This field has no DataMember, so the block link is lost on serialization and must be set
        /// again afterwards.
        /// </summary>
        private IReplayParameterBlockInterface _parameterBlock;
        [DataMember]
        private ScriptValueType? _valueType;

        #endregion
    }
}
