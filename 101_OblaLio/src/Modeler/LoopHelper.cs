using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary> Helpers for loops. </summary>
    /// <threadsafety>Thread Safe</threadsafety>
    public static class LoopHelper
    {
        /// <summary> Limits the result to outer loops.  </summary>
        public static IEnumerable<ILoop> WalkOuterLoops(IEnumerable<ILoop> loops)
        {
            // A null sequence yields nothing, and null loops inside it are skipped.
            if (loops != null)
                foreach (var loop in loops)
                    if (loop != null && loop.IsOuter)
                        yield return loop;
        }
    }
}
