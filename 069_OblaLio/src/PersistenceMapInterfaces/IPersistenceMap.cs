using System.Collections.Generic;
using System.IO;

namespace OblaLio.PersistenceMapInterfaces
{
    /// <summary>
    /// Matches the entities of a new import, each given by its set of characteristics, with those of an earlier one,
    /// and keeps the map in a stream between imports.
    /// </summary>
    public interface IPersistenceMap
    {
        void Initialize(IMonikerHolder entityId, ICollection<IMonikerHolder> characteristicSet);

        void Reset();

        void Clear();

        void AddCharacteristicSet(IMonikerHolder entityId, ICollection<IMonikerHolder> characteristicSet);

        void GenerateMapping(bool useOptimizations = false);

        /// <summary>Each entity of this import that matched one of the earlier import, with the one it matched.</summary>
        IDictionary<IMonikerHolder, IMonikerHolder> MappedEntities { get; }

        /// <summary>The entities of this import that matched none.</summary>
        ICollection<IMonikerHolder> UnMappedEntities { get; }

        void Update(ICollection<IMonikerHolder> entities);

        void SaveToStream(BinaryWriter path);

        void LoadFromStream(BinaryReader path);
    }
}
