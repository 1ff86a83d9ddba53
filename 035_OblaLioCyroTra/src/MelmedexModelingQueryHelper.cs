/*
 * Translates between model evaluations, monikers, topology labels, topology and part references,
 * and numeric ids. It does this by lookups in the dictionaries of the ICyroTra model manager's
 * ConnectivityManager and ReferenceManager. Evaluations map to labels, labels to topology
 * references through TopologyReferenceDictionary, and back through a master label's moniker
 * resolved in the model manager's Document. Part ids lead to part references and then to the
 * monikers of their bodies. Most lookups return null when a step finds nothing.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.ElroNia;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.Api.V21;
using OblaLio.CyroTra.ComponentReferences;
using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia.SupplementalDataReferences;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.CyroTra.SupplementalDataProcessing;

namespace OblaLio.CyroTra
{
    public class MelmedexModelingQueryHelper : IMelmedexModelingQueryHelper
    {
        private readonly ICyroTra _modelManager;
        public MelmedexModelingQueryHelper(ICyroTra modelManager)
        {
            _modelManager = modelManager;
        }
        public IMelmedexTopologyReference GetTopologyReferenceFromMoniker(IMoniker moniker)
        {
            // The moniker is wrapped in a new label, and the lookup goes by that label's entity
            // rather than by the moniker object.
            return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(moniker));
        }

        /// <summary>
        /// The type tests are independent, not else-if, so a later match overwrites an earlier
        /// label. An evaluation that is both an edge point and, say, a nominal edge ends up with
        /// the moniker label. Types that match none give null.
        /// </summary>
        public IMelmedexTopologyReference GetTopologyReferenceFromEvaluation(IEvaluation eval)
        {
            IMelmedexTopologyLabel topologyLabel = null;
            if (eval is IEdgePoint idpEval)
            {
                topologyLabel = StaticUtilities.GetVertexConnectionSetLabel(idpEval);
            }

            if (eval is ISegment iSegment)
            {
                topologyLabel = new MelmedexBeamSegmentLabel(iSegment);
            }

            if (eval is INominalBody ||
                eval is INominalFace ||
                eval is INominalEdge || 
                eval is IBeam)
            {
                topologyLabel = new MelmedexMonikerLabel(eval.Moniker);
            }

            if (topologyLabel == null)
            {
                return null;
            }

            return GetTopologyReferenceFromTopologyLabel(topologyLabel);
        }

        public IMelmedexTopologyReference GetTopologyReferenceFromEvaluation(string monikerString)
        {
            // Parses the string into a moniker and resolves it against the model manager's
            // Document before the evaluation lookup.
            var eval = MonikerUtilities.MonikerResolve(MonikerUtilities.MonikerFromString(monikerString), _modelManager.Document);
            return GetTopologyReferenceFromEvaluation(eval);
        }

        /// <summary>
        /// Only bodies, faces, edges and beams can act as master labels. Other evaluations give
        /// null rather than an empty collection.
        /// </summary>
        public ICollection<IMelmedexTopologyReference> GetTopologyReferencesFromMasterEvaluation(IEvaluation eval)
        {
            IMelmedexTopologyLabel topologyLabel = null;
            if (eval is INominalBody ||
                eval is INominalFace ||
                eval is INominalEdge ||
                eval is IBeam)
            {
                topologyLabel = new MelmedexMonikerLabel(eval.Moniker);
            }
            else
            {
                return null;
            }

            return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferencesFromMasterLabel(topologyLabel);
        }

        public IMelmedexTopologyReference GetTopologyReferenceFromTopologyLabel(IMelmedexTopologyLabel topologyLabel)
        {
            return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(topologyLabel);
        }

        public IMelmedexTopologyReference GetVertexReferenceFromEvaluation(IEvaluation eval, eEdgeVertexTarget target)
        {
            var edge = eval as INominalEdge;
            if (edge == null)
            {
                return null;
            }

            var modelerEdge = edge.ModelerEdge;
            // Only an INominalEdge is accepted. The target picks the modeler edge's start or end
            // point, and that point is labelled within the edge's parent body.
            var endPoint = target == eEdgeVertexTarget.Start ? modelerEdge.Start : modelerEdge.End;
            var body = edge.Parent;

            var vertexLabel = StaticUtilities.GetVertexLabel(endPoint, body);
            if (vertexLabel == null)
            {
                return null;
            }

            return _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(vertexLabel);
        }

        public IEvaluation GetEvaluationFromTopologyReference(IMelmedexTopologyReference topologyReference)
        {
            // Goes back from the reference to its master label, then to that label's moniker, and
            // resolves it. A missing label or moniker gives null.
            var label = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(topologyReference);
            if (label == null)
            {
                return null;
            }

            var moniker = label.GetMoniker(_modelManager);

            return moniker == null ? null : MonikerUtilities.MonikerResolve(moniker, _modelManager.Document);
        }

        public IEvaluation GetEvaluationFromReferenceId(uint referenceId)
        {
            IMelmedexTopologyReference topologyReference = _modelManager.ReferenceManager.GetTopologyReference(referenceId);
            if (topologyReference != null)
            {
                return GetEvaluationFromTopologyReference(topologyReference);
            }

            return null;
        }

        /// <summary>
        /// Iterator method: nothing is looked up until the result is enumerated. A part with no
        /// moniker list gives an empty sequence.
        /// </summary>
        public IEnumerable<IEvaluation> GetEvaluationFromPartReference(IMelmedexPartReference partReference)
        {
            IList<IMoniker> rawMonikerList = _modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partReference);
            if (rawMonikerList != null)
            {
                foreach (var rawMoniker in rawMonikerList)
                {
                    yield return MonikerUtilities.MonikerResolve(rawMoniker, _modelManager.Document);
                }

            }
        }

        public IMelmedexPartReference GetPartReferenceById(uint partId)
        {
            return _modelManager.ReferenceManager.GetPartReference(partId);
        }

        public IMelmedexTopologyReference GetTopologyReferenceById(uint referenceId)
        {
            return _modelManager.ReferenceManager.GetTopologyReference(referenceId);
        }

        /// <summary>
        /// Lazy as well. An unknown part id gives an empty sequence, but a known part without a
        /// moniker list yields one null element. Null monikers are skipped.
        /// </summary>
        public IEnumerable<IMelmedexTopologyReference> GetBodyReferencesByPartId(uint partId)
        {
            var references = GetPartReferenceById(partId);
            if (references != null)
            {
                var rawMonikerList = _modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(references);
                if (rawMonikerList == null)
                {
                    yield return null;
                }
                else
                {
                    foreach (var rawMoniker in rawMonikerList)
                    {
                        if (rawMoniker != null)
                        {
                            yield return GetTopologyReferenceFromMoniker(rawMoniker);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds its list eagerly over every part reference. It skips null monikers and monikers
        /// with no topology reference, so the result may be shorter than the moniker count.
        /// </summary>
        public ICollection<IMelmedexTopologyReference> GetAllBodyTopologyReferences()
        {
            List<IMelmedexTopologyReference> bodyTopologyReferences = new List<IMelmedexTopologyReference>();
            var partReferences = _modelManager.ConnectivityManager.PartReferenceDictionary.GetAllPartReferences();
            foreach (var partReference in partReferences)
            {
                IList<IMoniker> rawMonikerList = _modelManager.ConnectivityManager.PartReferenceDictionary.GetEntityByPartReference(partReference);
                foreach (var rawMoniker in rawMonikerList)
                {
                    if (rawMoniker != null)
                    {
                        var topologyReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(rawMoniker));
                        if (topologyReference != null)
                        {
                            bodyTopologyReferences.Add(topologyReference);
                        }
                    }
                }
            }
            return bodyTopologyReferences;
        }

        public ICollection<IMelmedexPartReference> GetPartReferencesForNominalBodyDefinition(SCObjectId bodyObjectId)
        {
            return _modelManager.ConnectivityManager.BodyInstanceDictionary.GetPartReferencesByEntity(bodyObjectId);
        }

        public IMelmedexPartReference GetParentPartReference(IMelmedexTopologyReference topologyReference)
        {
            return GetPartReferenceById(topologyReference.PartId);
        }

        public uint GetTopoIdFromTopologyReference(IMelmedexTopologyReference topologyReference)
        {
            // Zero serves as the "no id" result for a null reference.
            if (topologyReference == null)
            {
                return 0;
            }

            return _modelManager.PartManager.get_PartById(topologyReference.PartId).GetTopoId(topologyReference.ReferenceId);
        }

        public uint GetReferenceIdFromTopologyId(uint partId, uint dsTopoId)
        {
            // With unsigned ids, "<= 0" only catches zero, so a zero part or topology id returns 0
            // without touching the part manager.
            if (partId <= 0 || dsTopoId <= 0)
            {
                return 0;
            }
           return _modelManager.PartManager.get_PartById(partId).GetReferenceId(dsTopoId);
        }

        public bool IsTopologyReferenceAlive(IMelmedexTopologyReference topologyReference)
        {
            return _modelManager.ModelManagerQuery.TopologyQuery.IsTopologyReferenceAlive(topologyReference);
        }

        public IDictionary<string, IList<IMelmedexTopologyReference>> GetAllNamedSelectionAttributes()
        {
            return _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary.GetAllNamedSelections();
        }

        public double[] GetComponentTransform(IMelmedexComponentReference componentRef)
        {
            IMelmedexTransformationDefinition transform = _modelManager.ModelManagerQuery.ComponentQuery.GetComponentTransform(componentRef);
            if (transform != null)
            {
                var actualTransform = transform as MelmedexTransformationDefinition;
                if (actualTransform != null)
                {
                    var mimeLixonent = actualTransform.TransformCOM;
                    var rawDoubleArray = mimeLixonent.Doubles;
                    var rawDoubleCount = rawDoubleArray.Count;
                    var returnArray = new double[rawDoubleCount];
                    // The COM double collection is indexed from 1, so element i is copied to slot
                    // i - 1. For example, a Count of 16 fills returnArray[0] through
                    // returnArray[15] from indices 1 to 16.
                    for (uint i = 1; i <= rawDoubleCount; i++)
                    {
                        returnArray[i - 1] = rawDoubleArray[i];
                    }
                    return returnArray;
                }
            }
            // Reached when the component has no transform or the transform is not the concrete
            // MelmedexTransformationDefinition.
            return null;
        }
    }
}
