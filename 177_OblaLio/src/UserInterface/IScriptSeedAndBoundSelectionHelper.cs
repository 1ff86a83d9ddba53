/*
 * Exposes the read-only results of a seed-and-bound face selection: whether one was performed, its
 * seed face, the selected faces as a set, the secondary evaluations and an expand-only flag.
 */
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    public interface IScriptSeedAndBoundSelectionHelper
    {
        bool SeedAndBoundSelectionPerformed { get; }

        INominalFace Seed { get; }

        HashSet<INominalFace> SelectedFaces { get; }

        ICollection<IEvaluation> SecondarySelection { get; }

        bool OnlyExpand { get; }
    }
}
