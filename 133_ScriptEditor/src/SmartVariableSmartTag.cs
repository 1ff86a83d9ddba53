/*
 * A smart tag that carries the variable name it stands for, taken from the tag name, plus the
 * smart variable resolved for that name.
 */
using System.Collections.Generic;
using System.Drawing;
using ActiproSoftware.SyntaxEditor;
using OblaLio;
using System.Linq;

namespace ScriptEditor
{
    public class SmartVariableSmartTag : SmartTag
    {
        public string SmartVariableName { get; set; }
        public IScriptSmartVariable SmartVariable { get; set; }

        public bool Resolve(ICollection<IScriptObject> smartVariables)
        {
            // Takes the first object whose Name matches. If that object is not a smart variable,
            // SmartVariable becomes null and the method returns false.
            var so = smartVariables.FirstOrDefault(o => o.Name == SmartVariableName);
            if (so == null) return false;
            SmartVariable = so as IScriptSmartVariable;
            return SmartVariable != null;
        }

        public SmartVariableSmartTag(string name, Image image, string toolTipText) : base(name, image, toolTipText)
        {
            SmartVariableName = name;
        }
    }
}
