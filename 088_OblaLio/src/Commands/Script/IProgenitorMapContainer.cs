/*
 * Extends a progenitor map with separate face, edge, body and other sub-maps, plus the evaluations
 * and referenced objects involved; Initialize ties it to a command id.
 */
using System;
using System.Collections.Generic;

using OblaLio;

namespace OblaLio.Commands.Script
{
    public interface IProgenitorMapContainer : IProgenitorMap
    {
        IProgenitorMap FaceMap { get; }
        IProgenitorMap EdgeMap { get; }
        IProgenitorMap BodyMap { get; }
        IProgenitorMap OtherMap { get; }
        ISet<IEvaluation> Evaluations { get; }
        ICollection<IPersistedScriptObject> ReferencedObjects { get; }

        void Initialize(Guid commandId);
    }
}
