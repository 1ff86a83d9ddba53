/*
 * Holds a primitive replay value that is parsed from script text, or defers to an attached
 * parameter block. Initialize runs base parsing, evaluates the text with
 * ReplayBlockHelper.ComputeValue into _value and raises ParameterChanged. The constructor calls
 * Initialize and then records the runtime type of the result. Reads return the block's preview or
 * committed value when a block is attached, and _value otherwise. Writes are allowed only without
 * a block: they turn the object back into code, re-run base parsing and evaluation, and report an
 * error if no value results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.ReplayBlocks;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContract]
    public class ReplayPrimitiveVariableValue : ReplayVariableValue, IReplayPrimitiveParameterValue
    {
        /// <summary>
        /// Internal value.
        /// </summary>
        private object _value;

        public ReplayPrimitiveVariableValue(string valueString)
        {
            Initialize(valueString);
            // Type is left null when parsing produced no value.
            Type = _value?.GetType();
        }

        #region overrides of ReplayParameterValueBase

        public object Value
        {
            get
            {
                if (ParameterBlock == null)
                    return _value;
                // A pending preview takes precedence over the block's committed value.
                return ParameterBlock.PreviewValue ?? ParameterBlock.Value;
            }
            set
            {
                if (ParameterBlock != null)
                    return;
                // An equal value skips recomputation and the change event, while a null _value
                // always goes on to recompute.
                if (_value != null && _value.Equals(value))
                    return;
                try
                {
                    var script = GenerateCode(value);
                    // This calls base.Initialize rather than the override, so ParameterChanged is
                    // raised only once, at the end of the setter.
                    _value = base.Initialize(script) ? new ReplayBlockHelper().ComputeValue(null, script) : null;
                }
                catch
                {
                    _value = null;
                }
                if (_value == null)
                {
                    Helpers.ApplicationHelper.ReportError("Parameter update failed");
                    return;
                }
                OnParameterChanged(this, null);
            }
        }

        public override void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
        }

        /// <summary>
        /// Overload to automatically return the value from the block if the block override is non-null,
        /// otherwise default to base behavior.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool TryGetValue(out object value)
        {
            value = Value;
            // LastRun records the value even when it is null.
            LastRun = value;
            return value != null;
        }

        protected sealed override bool Initialize(string value)
        {
            // Replay value parsing should generally not throw an exception -- it is not code the developer is writing and should
            // not throw errors.
            if (!base.Initialize(value))
                return false;
            if (ParameterBlock != null)
                return true;
            try
            {

                // If evaluation throws, _value keeps whatever it held before, which is null when
                // called from the constructor.
                _value = new ReplayBlockHelper().ComputeValue(null, value);
            }
            catch (Exception)
            {
            }

            if (_value != null)
            {
                Type = _value?.GetType();
            }
            // The event is raised even when evaluation produced no value.
            OnParameterChanged(this, null);
            return _value != null;
        }
        #endregion
    }
}
