using System.Collections.Generic;

namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// A recorded selection: the objects it picked, the smart variables it refers to, and the
    /// script text that selects them again.
    /// </summary>
    public interface IScriptSelectionObject
    {
        ICollection<IOccurrenceSmartVariable> Variables { get; }
        ICollection<IEvaluation> Value { get; set; }
        /// <summary>
        /// preview builds the text for display only.
        /// </summary>
        string GenerateSelection(bool preview = false);
    }
}
