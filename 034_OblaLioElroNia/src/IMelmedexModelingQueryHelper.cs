using System;
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmMelmedexModelingQueryHelper.
    /// </summary>
    public interface IMelmedexModelingQueryHelper
    {
        /// <summary>
        /// Gets an MELMEDEX topology reference from a moniker.
        /// </summary>
        IMelmedexTopologyReference GetTopologyReferenceFromMoniker(IMoniker moniker);

        /// <summary>
        /// Get an MELMEDEX topology reference from a OblaLio DM evaluation.
        /// </summary>
        IMelmedexTopologyReference GetTopologyReferenceFromEvaluation(IEvaluation eval);

        /// <summary>
        /// Gets an MELMEDEX topology reference from a persistent moniker string.
        /// </summary>
        IMelmedexTopologyReference GetTopologyReferenceFromEvaluation(string monikerString);

        /// <summary>
        /// Gets a collection of MELMEDEX topology references from a body evaluation.
        /// </summary>
        /// <param name="eval"> Evaluation to build references from. </param>
        /// <returns> Collection of references. </returns>
        ICollection<IMelmedexTopologyReference> GetTopologyReferencesFromMasterEvaluation(IEvaluation eval);

        /// <summary>
        /// Gets the topology reference when creating using a topology label from
        /// <see cref="IMelmedexModelQueryHelper.GenerateTopologyLabelFromReference"/>
        /// .
        /// </summary>
        IMelmedexTopologyReference GetTopologyReferenceFromTopologyLabel(
            IMelmedexTopologyLabel topologyLabel);

        /// <summary>
        /// Gets the start or end vertex of the edge behind eval, chosen by target.
        /// </summary>
        IMelmedexTopologyReference GetVertexReferenceFromEvaluation(IEvaluation eval,
            eEdgeVertexTarget target);

        /// <summary>
        /// Turns a topology reference back into its model evaluation.
        /// </summary>
        IEvaluation GetEvaluationFromTopologyReference(IMelmedexTopologyReference topologyReference);

        IEvaluation GetEvaluationFromReferenceId(UInt32 referenceId);

        IEnumerable<IEvaluation> GetEvaluationFromPartReference(IMelmedexPartReference partReference);

        /// <summary>
        /// Looks up a part reference by its local part ID.
        /// </summary>
        IMelmedexPartReference GetPartReferenceById(UInt32 partId);

        IMelmedexTopologyReference GetTopologyReferenceById(UInt32 referenceId);

        /// <summary>
        /// Get the bodies belonging to a part by its ID.
        /// </summary>
        /// <remarks> This method will produce results if the reference ID is valid, but the associated
        /// geometric entity was deleted. Since the "deleted" body is still in the model, this will 
        /// produce a valid result. </remarks> 
        IEnumerable<IMelmedexTopologyReference> GetBodyReferencesByPartId(UInt32 partId);

        /// <summary>
        /// Get all body references currently in the model.
        /// </summary>
        /// <remarks> This method includes deleted bodies since a the corpse remains in the model
        /// at all times. </remarks> 
        ICollection<IMelmedexTopologyReference> GetAllBodyTopologyReferences();

        /// <summary>
        /// Gets every part reference that instances the nominal body with the given object ID.
        /// </summary>
        ICollection<IMelmedexPartReference> GetPartReferencesForNominalBodyDefinition(SCObjectId bodyObjectId);

        /// <summary>
        /// Gets the part reference that owns the topology.
        /// </summary>
        /// <param name="topologyReference">The topology reference to query.</param>
        /// <returns>The owning part, if one exists. Otherwise <see cref="IMelmedexModelerReference.IsNull"/> if
        /// no part found.</returns>
        IMelmedexPartReference GetParentPartReference(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Gets the topology ID from the assocated topology reference.
        /// </summary>
        /// <remarks> This method takes an MELMEDEX topology reference and 
        /// <see cref="OblaLio.Geometry.Edge.EntityId"/>, <see cref="OblaLio.Geometry.Face.EntityId"/> 
        /// or <see cref="OblaLio.Geometry.Body.EntityId"/> corresponding for the 
        /// <see cref="eTopologyType"/>. </remarks> 
        UInt32 GetTopoIdFromTopologyReference(IMelmedexTopologyReference topologyReference);

        // gets the dsTopoId of the topology object (mainly of type vertex, edge, face or body)
        // that corresponds to the referenceId for this topology reference and the
        // given partId/MasterId pair.
        // It will only return a valid dsTopoId if the owning part of the reference is registered
        // under the specified partId. To resolve such references the partId should be "fixed" with 
        // GetPartLinkInfo first
        UInt32 GetReferenceIdFromTopologyId(UInt32 partId, UInt32 dsTopoId);

        /// <summary>
        /// Determines whether the geometry of a topology reference still exists.
        /// </summary>
        bool IsTopologyReferenceAlive(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Maps each named-selection name to the topology references that carry it.
        /// </summary>
        IDictionary<string, IList<IMelmedexTopologyReference>> GetAllNamedSelectionAttributes();

        /// <summary>
        /// Get the transformation matrix (row major).
        /// </summary>
        double[] GetComponentTransform(IMelmedexComponentReference componentRef);
    }
}
