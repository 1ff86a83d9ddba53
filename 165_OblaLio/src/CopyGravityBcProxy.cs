/*
 * Copy proxy for gravity conditions that refuses a paste when one of the root part's
 * IGravityCondition children already belongs to the target solution.
 */
using System.Linq;

namespace OblaLio
{
    [System.Serializable]
    public class CopyGravityBcProxy : CopyBcProxy
    {
        protected CopyGravityBcProxy() { }
        public CopyGravityBcProxy(INominalBoundaryCondition origBc) : base(origBc)
        {
        }

        public override bool CanPaste(IPart rootPart, ISpecialResultsSolution targetSolution)
        {
            return !rootPart.GetChildren<IGravityCondition>().Any(r => r.ParentSolution == targetSolution);
        }
    }
}
