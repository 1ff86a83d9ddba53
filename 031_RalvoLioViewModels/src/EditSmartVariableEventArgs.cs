using System;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Event args indicating the user wishes to edit a variable definition
    /// </summary>
    public class EditSmartVariableEventArgs : EventArgs
    {
        ///<summary>Creates the <see cref="EditSmartVariableEventArgs"/></summary>
        /// <param name="variable">The variable to edit</param>
        public EditSmartVariableEventArgs(IScriptEditorSmartVariableViewModel variable)
        {
            // The setter is private, so the variable is fixed once the args are built. The
            // constructor does not check for null, so handlers should expect a null variable.
            SmartVariable = variable;
        }
        /// <summary>
        /// Get the variable
        /// </summary>
        public IScriptEditorSmartVariableViewModel SmartVariable { get; private set; }
    }
}
