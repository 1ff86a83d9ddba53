using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// The document's global mesh options. The default sizes and the sweepable-body search are the
    /// mesher engine's (its global options object over COM); no mesher engine is present here, so
    /// it gives no default settings and finds no sweepable body.
    /// </summary>
    public class MelmedexGlobalMeshOptions : IMelmedexGlobalMeshOptions
    {
        public bool InAttributesInitialize { get; set; }

        public Dictionary<string, string> CalculateInitialDefaultSettings(double modelAssemblyDiagonal, bool isSolid)
        {
            return new Dictionary<string, string>();
        }

        public Dictionary<string, string> CalculateDefaultsForModifiedPhysicsType(PhysicsType newPhysics, double maximumSize = 0d)
        {
            return new Dictionary<string, string>();
        }

        public bool IsBodySweepable(IMelmedexTopologyReference bodyRef)
        {
            return false;
        }

        public ICollection<IEvaluation> FindSweepableBodiesOnPart(uint partId, bool fromAttributesInit = false)
        {
            return new List<IEvaluation>();
        }

        public bool FindAllSweepableBodiesInfoOnParts(List<uint> partIds, out ICollection<IEvaluation> sweepableBodies, out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces)
        {
            sweepableBodies = new List<IEvaluation>();
            sourceTargetFaces = new List<IEvaluation>();
            mappableFaces = new List<IEvaluation>();
            return false;
        }

        public bool FindSourceTargetFacesOnSweepableBody(IMelmedexTopologyReference bodyRef, out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces)
        {
            sourceTargetFaces = new List<IEvaluation>();
            mappableFaces = new List<IEvaluation>();
            return false;
        }

        public void ReInitialize()
        {
            InAttributesInitialize = false;
        }
    }
}
