/*
 * Takes ID switch records through Add, exposes the swapped evaluations, and accepts three
 * replacement flags in Complete.
 */
using System.Collections.Generic;

namespace OblaLio.Commands.Script
{
    public interface IEvalBindingInfo
    {
        void Complete(bool addReplacement, bool addEdgeReplacement, bool addFaceReplacement);
        bool Add(IEvalIdSwitchInfo info);
        ICollection<IEvaluation> SwappedEvals { get; }
    }
}
