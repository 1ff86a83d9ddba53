/*
 * Exposes problem areas and a selection mode; Select takes a collection of areas plus an add flag.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    internal interface IProblemAreaHandler
    {
        ICollection<IProblemArea> ProblemAreas { get; }
        ProblemAreaSelectionMode SelectionMode { get; }

        void Select(ICollection<IProblemArea> problemAreas, bool add);
    }
}
