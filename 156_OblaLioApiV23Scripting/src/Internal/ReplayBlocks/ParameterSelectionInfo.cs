/*
 * Describes a selection parameter whose type name is "Selection". It counts as valid only when its
 * pending or current value holds at least one item.
 */
using System.Collections;

using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ParameterSelectionInfo : InputHelper.ParameterInfoBase, IScriptSelectionParameterObject
    {
        /// <summary>
        /// A pending NewValue takes precedence and must be a non-empty ICollection. Only when
        /// NewValue is null is the current Value checked, and it must be a replay selection object
        /// whose Value collection is non-null and non-empty.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (NewValue == null)
                {
                    return Value as IScriptSelectionObject is IReplaySelectionObject scriptSelectionObject && scriptSelectionObject.Value?.Count > 0;
                }
                var newValue = NewValue as ICollection;
                return newValue != null && newValue.Count > 0;
            }
        }

        public override string TypeName => "Selection";

        public SelectionValidationAttribute ValidationAttribute { get; }
    }
}
