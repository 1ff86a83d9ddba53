using OblaLio;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The next generation of Smart Variable - it exposes the smart variable component of Point and Plane evaluation so that the features can be separated in their own independent class\
    /// Master ==> Can be used to expose the master copy of the SV
    /// </summary>
    public interface ISmartVariableObject
    {
        /// <summary>
        /// Evaluations that carry this smart variable's component.
        /// </summary>
        ICollection<IEvaluation> Evaluations { get; }
        /// <summary>
        /// Selection point tied to the smart variable.
        /// </summary>
        ISelectionPoint SelectionPoint { get; }
        /// <summary>
        /// The master copy of this smart variable; it may be a different instance.
        /// </summary>
        ISmartVariableObject Master { get; }
    }
}
