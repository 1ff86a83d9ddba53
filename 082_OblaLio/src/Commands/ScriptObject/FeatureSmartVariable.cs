using System;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The master smart variable of an object a recorded command created, carrying the id of
    /// that command.
    /// </summary>
    public class FeatureSmartVariable : MasterSmartVariable, IFeatureSmartVariable
    {
        public FeatureSmartVariable(SmartVariableFactory factory, object target)
            : base(factory, target)
        {
        }

        public Guid CommandObjectId { get; set; }
    }
}
