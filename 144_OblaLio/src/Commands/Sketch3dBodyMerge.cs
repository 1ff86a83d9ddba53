using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Combines a body the 3D sketch tools made (sphere, three-point cylinder) with the bodies of
    /// its design context as the extrude type says, as PullHelper.MergeNomBody does; with
    /// nearSideBodyOnly only the bodies it meets take part.
    /// </summary>
    internal static class Sketch3dBodyMerge
    {
        public static bool Merge(IRootContext rootContext, INominalBody body, ExtrudeType extrudeType, bool nearSideBodyOnly)
        {
            if (!nearSideBodyOnly)
                return PullHelper.MergeNomBody(rootContext, body, extrudeType, null);
            if (extrudeType == ExtrudeType.ForceIndependent)
                return true;

            ICollection<INominalBody> additionalNomBodies;
            PullResults results = new PullResults { ExtrudeType = extrudeType };
            IDesignContext designContext = DesignContextHelper.GetDesignContext(rootContext, null, body) ?? rootContext.GetActiveContext<IDesignContext>();
            bool success = PullHelper.Merge(body, true, results, designContext, false, null, out additionalNomBodies, true);
            if (!success && results.ExtrudeType == ExtrudeType.ForceCut)
                body.Delete();
            return success;
        }
    }
}
