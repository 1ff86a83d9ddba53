/*
 * Holds a numeric parameter value of type double with an optional ScriptValueType. The value type
 * is serialized, raises ValueTypeChanged when it changes, and is passed to code generation.
 * DoubleValue reads the value as a double with fallbacks, and Copy turns an unbound value into a
 * plain numeric value.
 */
using OblaLio.Scripting;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContractAttribute]
    public sealed class ReplayNumericVariableValue : ReplayPrimitiveVariableValue, IReplayNumericParameterValue
    {
        [DataMember]
        private ScriptValueType? _valueType;

        public ReplayNumericVariableValue(string valueString) : this(valueString, null)
        {
        }

        public ReplayNumericVariableValue(string valueString, ScriptValueType? valueType) : base(valueString)
        {
            this.ValueType = valueType;
            this.Type = typeof(double);
        }

        public double DoubleValue
        {
            get
            {
                // A value bound to a parameter block has no number of its own, so NaN is returned.
                if (this.ParameterBlock != null) return double.NaN;
                try
                {
                    return Convert.ToDouble(this.Value);
                }
                catch
                {
                }
                return 0;
            }
            set { this.Value = value; }
        }

        public event EventHandler<ScriptValueType?> ValueTypeChanged;
        public ScriptValueType? ValueType
        {
            get { return _valueType; }
            set
            {
                // Setting the same type again raises no event.
                if (_valueType == value) return;
                _valueType = value;
                if (this.ValueTypeChanged != null)
                    this.ValueTypeChanged(this, value);
            }
        }

        /// <summary>
        /// The value type is passed along so that code generation can format the number for that
        /// type.
        /// </summary>
        protected override string GenerateCode(object value)
        {
            return ScriptingHelper.GenerateCodeForParameter(value, this.ValueType);
        }

        public override IReplayParameterValue Copy()
        {
            // An unbound value copies as a pure numeric value holding the current double and value
            // type; a bound value uses the base copy.
            if (this.ParameterBlock == null)
                return new ReplayPureNumericParameterValue(this.DoubleValue, this.ValueType);
            return base.Copy();
        }
    }
}
