/*
 * Holds created, modified and deleted topology references as three collections, each settable so a
 * caller can replace a whole set.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    public interface IMelmedexTopologyReferenceChangeCollection
    {
        ICollection<IMelmedexTopologyReference> CreatedReferences { get; set; }
        ICollection<IMelmedexTopologyReference> ModifiedReferences { get; set; }
        ICollection<IMelmedexTopologyReference> DeletedReferences { get; set; }
    }
}
