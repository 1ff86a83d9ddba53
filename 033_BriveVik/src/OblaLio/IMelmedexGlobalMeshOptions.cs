/*
 * Provides global mesh option services. Default settings come back as string-to-string
 * dictionaries, computed either from the model's assembly diagonal and solid flag or for a newly
 * chosen physics type. Sweepable bodies, with their source, target and mappable faces, can be
 * found for one body, for one part or across a list of parts.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio
{
    public interface IMelmedexGlobalMeshOptions
    {
        Dictionary<string, string> CalculateInitialDefaultSettings(double modelAssemblyDiagonal, bool isSolid);

        /// <summary>
        /// maximumSize defaults to 0.
        /// </summary>
        Dictionary<string, string> CalculateDefaultsForModifiedPhysicsType(PhysicsType newPhysics, double maximumSize = 0d);

        bool IsBodySweepable(IMelmedexTopologyReference bodyRef);

        ICollection<IEvaluation> FindSweepableBodiesOnPart(uint partId, bool fromAttributesInit = false);

        /// <summary>
        /// The bool result comes with three out collections, filled over all the given part ids.
        /// </summary>
        bool FindAllSweepableBodiesInfoOnParts(List<uint> partIds, out ICollection<IEvaluation> sweepableBodies, out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces);

        bool FindSourceTargetFacesOnSweepableBody(IMelmedexTopologyReference bodyRef, out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces);

        void ReInitialize();

        bool InAttributesInitialize { get; set; }
    }
}
