using System;
using System.Collections.Generic;
using OblaLio.Scripting_Legacy;
using System.Linq;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Interface for a class that can convert between a string and object value
    /// </summary>
    public interface IReplayParameterValue : IDisposable
    {
        /// <summary>
        /// Constructs and returns the value from the current state of the underlying parameter
        /// </summary>
        object PreviewValue { get; }

        /// <summary>
        /// Raised by ForceUpdate only when re-evaluation yields a changed value.
        /// </summary>
        event EventHandler ParameterChanged;

        /// <summary>
        /// An Interpreter-compatible string representation of the value
        /// </summary>
        string ValueString { get; }

        /// <summary>
        /// The <see cref="Type"/> of <see cref="System.Object"/> that is produced 
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Script objects this value refers to, used when collecting objects across blocks.
        /// </summary>
        System.Collections.Generic.ICollection<IScriptObject> AllScriptObjects { get; }

        IReplayParameterBlockInterface ParameterBlock { get; set; }

        /// <summary>
        /// Validation rule applied to this value; may be replaced after construction.
        /// </summary>
        IParameterValidationAttribute ValidationAttribute { get; set; }

        /// <summary>
        /// Will re-evaluate the value checking to see if the value has changed and fire the ParameterChanged event if it has changed.
        /// </summary>
        void ForceUpdate();

        /// <summary>
        /// Drops the cached value so the next evaluation rebuilds it.
        /// </summary>
        void ClearCache();

        /// <summary>
        /// Returns a separate value object so block copies do not share state.
        /// </summary>
        IReplayParameterValue Copy();

        /// <summary>
        /// Should set the value to internal cached value. Do not try and re-evaluate the value here.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool TryGetValue(out object value);

        /// <summary>
        /// Returns false when the string cannot be parsed, leaving the value as it was.
        /// </summary>
        bool TrySetValueString(string valueString);

        ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks();

        /// <summary>
        /// Stores a value produced by a run so it can be read back without re-evaluating.
        /// </summary>
        void SetValueFromRun(object value);

        /// <summary>
        /// Called with the owning block name and the set of parameter names in that block.
        /// </summary>
        void FinalizeScript(string blockName, ISet<string> parameterNames);
    }

}
