using System.Collections.Generic;

namespace OblaLio.Inference
{
    /// <summary>
    /// A group of selected inputs that the inference may work on before a tool uses them (the pull
    /// tool's selection cache fills one set of stores from each of its selections).
    /// </summary>
    public interface ISmartInputStore
    {
        /// <summary>
        /// The inputs as processed; true when the store inferred something from them.
        /// </summary>
        bool ProcessInputs(out ICollection<IEvaluation> outputs);
    }
}
