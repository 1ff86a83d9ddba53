using OblaLio.ElroNia.ComponentReferences;
using System;
using System.Collections.Generic;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// Implements MELMEDEX NamedSelectionReference.
    /// </summary>
    public interface IMelmedexNamedSelectionReference
    {
        /// <summary>
        /// The name of the NS.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The topology entities within this NS.
        /// </summary>
        HashSet<IMelmedexTopologyReference> TopologyReferences { get; set; }

        /// <summary>
        /// The moniker of the NS.
        /// </summary>
        IMoniker Moniker { get; set; }

        /// <summary>
        /// The moniker(s) of mesh bodies where this NS is present.
        /// </summary>
        IList<IMoniker> MeshBodyMonikers { get; set; }
    }

    /// <summary>
    /// Interface for dictionary of NS references.
    /// </summary>
    /// <remarks> Does not mutate model. </remarks>
    public interface IMelmedexNamedSelectionReferenceDictionary : ICyroTraDeltaProvider
    {
        /// <summary>
        /// Adds a NS reference to the dictionary.
        /// </summary>
        /// <returns> The created reference. </returns>
        /// <exception cref="ArgumentException"> <paramref name="moniker"/> is null;
        /// <paramref name="topologyReference"/> does not produce a topology label via
        /// <see cref="IMelmedexModelQueryHelper.GenerateTopologyLabelFromReference"/>
        /// ;
        /// </exception>
        IMelmedexNamedSelectionReference Add(IMoniker moniker, string name,
            IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Set the name of the NS associated with <paramref name="moniker"/>, 
        /// removing references that would result
        /// in duplicate names from the current view.
        /// </summary>
        /// <param name="moniker"> Moniker to search on. </param>
        /// <param name="newName"> New name to set. </param>
        /// <returns> The previous name that was replaced, if any. </returns>
        string ChangeNamedSelectionName(IMoniker moniker, string newName, 
            out HashSet<uint> partIds);

        /// <summary>
        /// Updates the topology reference list associated with <paramref name="moniker"/>
        /// by recording the differences as additions or deletions to the dictionary, then
        /// replacing the contents.
        /// <para> Does nothing if <paramref name="moniker"/> is not contained. </para>
        /// </summary>
        /// <param name="moniker"> Moniker to search on. </param>
        /// <param name="topologyReferences"> New topology references to set. </param>
        void UpdateTopologyReference(IMoniker moniker,
            HashSet<IMelmedexTopologyReference> topologyReferences, 
            out HashSet<IMelmedexTopologyReference> addedTopologyReferences,
            out HashSet<IMelmedexTopologyReference> removedTopologyReferences);

        /// <summary>
        /// Gets NS reference from moniker.
        /// </summary>
        /// <param name="moniker"> The moniker to search by. </param>
        /// <returns> The found reference. <see cref="IMelmedexModelerReference.IsNull"/> if not
        /// found. </returns>
        IMelmedexNamedSelectionReference GetNamedSelectionReference(IMoniker moniker);

        /// <summary>
        /// Gets NS moniker from a name.
        /// </summary>
        /// <param name="namedSelName"> The NS name to search by. </param>
        /// <returns> The found moniker. <see cref="IMoniker.IsNull"/> if not found. </returns>
        IMoniker GetMonikerFromName(string namedSelName);

        /// <summary>
        /// Removes a topology reference by moniker.
        /// </summary>
        void Remove(IMoniker moniker, IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Gets a dictionary of NS names and the associated references.
        /// <para> Does not mutate dictionary. </para>
        /// </summary>
        /// <returns> Dictionary of names and topology references. </returns>
        IDictionary<string, IList<IMelmedexTopologyReference>>
            GetAllNamedSelections();

        /// <summary>
        /// Current size of dictionary.
        /// </summary>
        UInt32 Count { get; }
    }
}
