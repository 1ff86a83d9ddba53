using System.Collections.Generic;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The local variables of a paused frame and of the frames it was called from: a debugger reads
    /// and writes them in place of the globals.
    /// </summary>
    public interface ILocalsScope
    {
        bool ContainsVariable(string name);
        /// <summary>
        /// Gives the locals of this frame and every outer frame, an inner value hiding an outer one.
        /// </summary>
        IDictionary<string, object> GetLocalsRecursive();
        void SetVariable(string name, object obj);
        bool TryAddVariable(string name, object obj);
        bool TryGetVariable(string name, out object obj);
    }
}
