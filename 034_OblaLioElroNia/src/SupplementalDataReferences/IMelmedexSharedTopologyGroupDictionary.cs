using System;
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Maps the label of a shared topology group to its shared entities. Each entity is keyed by
    /// the label of the body it belongs to. Changes are tracked as a delta.
    /// </summary>
    public interface IMelmedexSharedTopologyGroupDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds ab entrty to the shared topology group dictionary.
        /// </summary>
        /// <param name="sharedGroupLabel">The group where the shared entities are in.</param>
        /// <param name="bodyToSharedEntityLabels">All shared entities with a topo label of the body they belong to.</param>
        void Add(IMelmedexTopologyLabel sharedGroupLabel, IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> bodyToSharedEntityLabels);
        /// <summary>
        /// Returns the shared entities dictionary for the given shared group topology label.
        /// </summary>
        /// <param name="sharedGroupLabel">The topology label the shared group uses.</param>
        /// <returns>The dictionary containing the shared entities for the shared group.</returns>
        IDictionary<IMelmedexTopologyLabel, IMelmedexTopologyLabel> GetSharedEntityLabels(IMelmedexTopologyLabel sharedGroupLabel);
        /// <summary>
        /// Removes an entry from the shared topology groups dictionary.
        /// </summary>
        /// <param name="sharedGroupLabel">The label for the given shared topo group to remove.</param>
        void RemoveByGroupLable(IMelmedexTopologyLabel sharedGroupLabel);
        /// <summary>Count of shared groups created</summary>
        UInt32 Count { get; }
    }
}
