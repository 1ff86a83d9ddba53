using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// The wrapper SmartVariableWrapperFactory gives a smart variable whose script type has no
    /// wrapper of its own: a selection of the variable's item, made for the script environment it
    /// is created in.
    /// </summary>
    public class SmartVariableWrapper : SelectionSmartVariableWrapper
    {
        internal SmartVariableWrapper(OblaLio.IScriptSmartVariable smartVariable, OblaLio.UserInterface.IScriptEnvironment environment)
            : base(smartVariable)
        {
        }
    }
}
