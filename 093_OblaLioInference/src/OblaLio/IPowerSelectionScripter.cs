/*
 * Declares a scripter that exposes its SearchInfo, a from-seed flag and settable seed items.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface IPowerSelectionScripter : IScripter
    {
        global::OblaLio.Inference.SearchInfo SearchInfo { get; }
        bool FromSeed { get; }
        ICollection<IEvaluation> SeedItems { get; set; }
    }
}
