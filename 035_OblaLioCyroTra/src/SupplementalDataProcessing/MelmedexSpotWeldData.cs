/*
 * Creates, tracks and rebuilds spot weld attributes on parts. Each weld location on a body becomes
 * an imprinted vertex on its host face and one part attribute per location id, and both are
 * recorded in the model manager's connectivity dictionaries. Spot welds from every part are
 * gathered into a cache that is built on first use and read by the per-body lookups. Updates call
 * ClearSpotWeldAttribute and then CreateSpotWeldAttribute. Clearing deletes the weld's attributes
 * and re-imprints the other hosted points on each affected face, and creating then imprints the
 * weld's current points again.
 */
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.SupplementalDataProcessing.PinnedDatumPoints;
using OblaLio.CyroTra.SupplementalDataProcessing.SpotWelds;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public class MelmedexSpotWeldData
    {
        #region Fields

        /// <summary>
        /// Every manager and dictionary used below is reached through this reference, so it must be
        /// non-null before any method is called.
        /// </summary>
        private CyroTra _modelManager;
        /// <summary>
        /// Null until first filled. GetNominalBodySpotWelds and GetAllWeldPoints build it on
        /// demand, and it changes after that only when CacheAllSpotWelds is called again.
        /// </summary>
        private List<ISpotWeld> _cachedSpotWelds;

        #endregion

        #region Constructors

        public MelmedexSpotWeldData(ICyroTra modelManager)
        {
            // The cast yields null if a different ICyroTra implementation is passed, and
            // every later member access would then fail.
            _modelManager = modelManager as CyroTra;
        }

        #endregion

        #region Public Methods        

        /// <summary>
        /// Replaces any earlier cache with a fresh list of every spot weld that is a child of a
        /// part reached from the document root.
        /// </summary>
        public void CacheAllSpotWelds()
        {
            _cachedSpotWelds = new List<ISpotWeld>();
            foreach (IPart part in OblaLio.CyroTra.Utilities.StaticUtilities.GetAllPartsFromRoot(_modelManager.Document, true))
            {
                _cachedSpotWelds.AddRange(part.GetChildren<ISpotWeld>());
            }
        }

        /// <summary>
        /// Uses the merged weld points of all cached spot welds on the body, so a location shared
        /// by several welds is imprinted once.
        /// </summary>
        public void ProcessPartSpotWelds(IMelmedexPartReference partReference, INominalBody nominalBody)
        {
            foreach (MelmedexWeldPoint weldPoint in GetAllWeldPoints(nominalBody))
            {
                CreateSpotWeldAttribute(partReference, weldPoint);
            }
        }

        /// <summary>
        /// Imprints one vertex on the host face at the evaluated point and attaches a spot weld
        /// attribute to it for each location id.
        /// </summary>
        public void CreateSpotWeldAttribute(IMelmedexPartReference partReference, MelmedexWeldPoint weldPoint)
        {
            INominalFace nominalFace = weldPoint.Evaluation.NominalFace;
            Point3D point = weldPoint.Evaluation.SurfaceEvaluation.Point;
            // The label holds the weld moniker, face moniker and point. ClearSpotWeldAttribute
            // later reads it back from the vertex to find the host face.
            MelmedexHostedPointLabel hostedPointLabel = new MelmedexHostedPointLabel(weldPoint.SpotWeld.Moniker, nominalFace.Moniker, point);
            IMelmedexTopologyReference vertexReference = _modelManager.ComponentManager.BRepManager.CreateImprintedVertex(partReference, weldPoint.Evaluation.NominalFace, weldPoint.Evaluation.SurfaceEvaluation.Point, hostedPointLabel, Matrix.Identity);
            // If imprinting fails, no attributes are made, but the hosted point is still recorded
            // below with a null vertex reference.
            if (vertexReference != null)
            {
                foreach (uint locationID in weldPoint.LocationIds)
                {
                    // The type string "Spot Weld" must match the one
                    // GetExistingSpotWeldAttributeReferences searches for, or the attribute is
                    // never found for clearing.
                    IMelmedexAttributeReference attributeReference = _modelManager.ModelManagerEngine.CreatePartAttribute(partReference, ePMAttributeType.kpmAttriType_SPOT_WELD, "Spot Weld", vertexReference, locationID);
                    // The attribute carries the spot weld's moniker so it can be matched back to
                    // its weld when clearing.
                    attributeReference.Moniker = weldPoint.SpotWeld.Moniker;
                    _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Add(partReference, attributeReference);
                }
            }
            // The hosted point is keyed by face moniker. ClearSpotWeldAttribute uses these entries
            // to re-imprint the points that survive on a face.
            _modelManager.ConnectivityManager.HostedPointDictionary.Add(nominalFace.Moniker, new MelmedexHostedPoint(weldPoint.SpotWeld.Moniker, nominalFace.Moniker, point, vertexReference));
        }

        /// <summary>
        /// Rebuilds the attributes of one weld on every body its point-pair evaluations touch.
        /// Unlike ProcessPartSpotWelds, no duplicate merging is done here.
        /// </summary>
        public void CreateSpotWeldAttribute(ISpotWeld spotWeld)
        {
            foreach (INominalBody nominalBody in GetSpotWeldNominalBodies(spotWeld))
            {
                IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
                // Bodies with no registered part reference are skipped, and their points stay
                // unimprinted.
                if (partReference != null)
                {
                    foreach (MelmedexWeldPoint weldPoint in GetBodyWeldPointsFromSpotWeld(nominalBody, spotWeld))
                    {
                        CreateSpotWeldAttribute(partReference, weldPoint);
                    }                   
                }
            }
        }

        #region Primary processes to update spot welds

        /// <summary>
        /// Runs in two phases. First it deletes the weld's attributes and groups the hosted point
        /// labels of their vertices by host face. Then, for each face, it deletes all imprinted
        /// vertices and re-imprints the hosted points still registered there.
        /// </summary>
        public void ClearSpotWeldAttribute(ISpotWeld spotWeld)
        {
            // Grouping by face means each face has its vertices deleted and rebuilt only once,
            // however many of the weld's points lie on it.
            var dict = new Dictionary<INominalFace, List<MelmedexHostedPointLabel>>();
            foreach (IMelmedexAttributeReference attributeReference in GetExistingSpotWeldAttributeReferences(spotWeld))
            {
                IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetOwnerPartReference(attributeReference);
                if (partReference != null)
                {
                    // This must run before the attribute is removed from the dictionary, because
                    // the lookup finds the owner part through that same dictionary.
                    IMelmedexTopologyReference topologyReference = GetVertexReferenceAssociatedWithSpotWeld(attributeReference);
                    _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.Remove(partReference, attributeReference);
                    _modelManager.ModelManagerEngine.DeleteAttribute(partReference, attributeReference);                   
                    if (topologyReference != null)
                    {
                        // The master entity of the vertex is the label made when it was imprinted.
                        // Its host moniker resolves to the face the vertex lies on.
                        MelmedexHostedPointLabel hostedPointLabel = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetMasterEntityByTopologyReference(topologyReference) as MelmedexHostedPointLabel;
                        if (hostedPointLabel != null)
                        {
                            INominalFace surface = MonikerUtilities.MonikerResolve(hostedPointLabel.HostMoniker, _modelManager.Document) as INominalFace;
                            if (surface != null)
                            {
                                if (!dict.TryGetValue(surface, out List<MelmedexHostedPointLabel> list))
                                {
                                    list = new List<MelmedexHostedPointLabel>();
                                    dict.Add(surface, list);
                                }
                                list.Add(hostedPointLabel);
                            }
                        }
                    }
                }
            }
            foreach (KeyValuePair<INominalFace, List<MelmedexHostedPointLabel>> pair in dict)
            {
                INominalFace nominalFace = pair.Key;
                INominalBody nominalBody = nominalFace.Parent;
                if (nominalBody != null)
                {
                    IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartReferenceDictionary.GetPartReferenceByEntity(nominalBody.Moniker);
                    // This removes every imprinted vertex on the face, including those of other
                    // welds and hosted points. That is why the loop below re-creates them.
                    _modelManager.ComponentManager.BRepManager.DeleteImprintedVertices(nominalFace);                    
                    foreach (MelmedexHostedPointLabel hostedPointLabel in pair.Value)
                    {
                        // Only this weld's hosted points are removed, so the next loop re-imprints
                        // just the points that belong to other origins.
                        _modelManager.ConnectivityManager.HostedPointDictionary.Remove(hostedPointLabel.HostMoniker, GetHostedPointFromHostedPointLabel(hostedPointLabel));
                    }
                    // This loop runs for every face in the dictionary, so other welds' vertices
                    // survive the face-wide deletion above.
                    foreach (IMelmedexHostedPoint hostPoint in _modelManager.ConnectivityManager.HostedPointDictionary.GetHostedPointsByMoniker(nominalFace.Moniker))
                    {
                        MelmedexHostedPointLabel hostedPointLabel = GetHostedPointLabelFromHostedPoint(hostPoint);
                        IMelmedexTopologyReference vertexReference = _modelManager.ComponentManager.BRepManager.CreateImprintedVertex(partReference, nominalFace, hostPoint.Point, hostedPointLabel, Matrix.Identity);
                        // This must come before the assignment below, because the attribute is
                        // matched by the hosted point's old vertex reference.
                        IMelmedexAttributeReference attributeReference = GetSpotWeldAttributeReferenceByHostedPoint(hostPoint);
                        if (attributeReference != null)
                        {
                            _modelManager.ModelManagerEngine.SetAttributeTopology(attributeReference, vertexReference);
                            attributeReference.TopologyReference = vertexReference;
                        }
                        // Points that have no spot weld attribute, such as those whose origin is
                        // not a spot weld, still get their new vertex here.
                        hostPoint.VertexReference = vertexReference;    
                    }
                }
            }
        }

        /// <summary>
        /// Traverses all the interfering nominal bodies and creates new vertices and attributes for each of the spot weld body interface points.
        /// </summary>      
        public void UpdateNominalBodySpotWeldVisibility(INominalBody nominalBody)
        {
            // Each weld that touches the body is fully cleared and re-created, so its vertices on
            // other bodies are rebuilt too.
            foreach (ISpotWeld spotWeld in GetNominalBodySpotWelds(nominalBody))
            {
                ClearSpotWeldAttribute(spotWeld);
                CreateSpotWeldAttribute(spotWeld);
            }
        }

        /// <summary>
        /// Handles operations such as creating new spot welds or updating the point pair selection of an existing weld.
        /// </summary>      
        public void UpdateSpotWeldLocations(ISpotWeld spotWeld)
        {
            ClearSpotWeldAttribute(spotWeld);
            CreateSpotWeldAttribute(spotWeld);
        }

        /// <summary>
        /// A suppressed weld only has its attributes cleared. An unsuppressed one is created
        /// without clearing first.
        /// </summary>
        public void UpdateSpotWeldSuppressionState(ISpotWeld spotWeld)
        {
            if (!SuppressAttributeHelper.IsSuppressed(spotWeld))
            {
                CreateSpotWeldAttribute(spotWeld);
            }
            else
            {
                ClearSpotWeldAttribute(spotWeld);
            }
        }


        #region Spot weld hosted point helpers   

        /// <summary>
        /// Get topology label for the spot welds hosted point topology identification
        /// </summary>       
        private MelmedexHostedPointLabel GetHostedPointLabelFromHostedPoint(IMelmedexHostedPoint hostedPoint)
        {           
            // Uses the same argument order as the label built in CreateSpotWeldAttribute, so the
            // rebuilt label describes the same origin, face and point.
            return new MelmedexHostedPointLabel(hostedPoint.OriginatingObjectMoniker, hostedPoint.HostMoniker, hostedPoint.Point);
        }

        public MelmedexHostedPointLabel GetHostedPointLabelFromPinnedDatumPoint(MelmedexPinnedDatumPoint pinnedDatumPoint)
        {
            return new MelmedexHostedPointLabel(pinnedDatumPoint.DatumPoint.Moniker, pinnedDatumPoint.HostEvaluation.Moniker, pinnedDatumPoint.Point);
        }

        public IMelmedexHostedPoint GetHostedPointFromHostedPointLabel(MelmedexHostedPointLabel hostedPointLabel)
        {
            // Looks up the vertex registered for this label in the topology dictionary.
            IMelmedexTopologyReference vertexReference = _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(hostedPointLabel);
            return new MelmedexHostedPoint(hostedPointLabel.GetMoniker(_modelManager), hostedPointLabel.HostMoniker, hostedPointLabel.Point, vertexReference);
        }
        #endregion

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Get list of nominal bodies that the point pair locations are associated with
        /// </summary>       
        private List<INominalBody> GetSpotWeldNominalBodies(ISpotWeld spotWeld)
        {
            // Bodies are listed once each, in the order their first evaluation appears.
            // Evaluations with no face or no parent body add nothing.
            List<INominalBody> nominalBodies = new List<INominalBody>();
            foreach (MelmedexWeldPointLocation pointLocation in MelmedexWeldPointHelper.GetSpotWeldPointPairEvaluations(spotWeld))
            {
                foreach (MelmedexWeldPointEvaluation pointEvaluation in pointLocation.Evaluations)
                {
                    INominalFace nominalFace = pointEvaluation.NominalFace;
                    if (nominalFace != null)                    
                    {
                        INominalBody nominalBody = nominalFace.Parent;
                        if (nominalBody != null)
                        {
                            nominalBodies.AddUnique(nominalBody);
                        }
                    }
                }
            }
            return nominalBodies;
        }

        /// <summary>
        /// Get list of spot welds that make reference to a specified nominal body
        /// </summary>          
        private List<ISpotWeld> GetNominalBodySpotWelds(INominalBody nominalBody)
        {
            // The cache is built only if it is still null, so a weld added after the first build
            // is missed until CacheAllSpotWelds is called again.
            if (_cachedSpotWelds == null)
                CacheAllSpotWelds();            
            List<ISpotWeld> spotWelds = new List<ISpotWeld>();
            foreach (ISpotWeld spotWeld in _cachedSpotWelds)
            {
                foreach (MelmedexWeldPointLocation pointLocation in MelmedexWeldPointHelper.GetSpotWeldPointPairEvaluations(spotWeld))
                {
                    foreach (MelmedexWeldPointEvaluation pointEvaluation in pointLocation.Evaluations)
                    {
                        // As in the method above, evaluations with no face are skipped.
                        if (pointEvaluation.NominalFace != null && nominalBody == pointEvaluation.NominalFace.Parent)
                        {
                            // A weld is listed once even if several of its evaluations lie on the
                            // body.
                            spotWelds.AddUnique(spotWeld);
                        }
                    }
                }
            }
            return spotWelds;
        }

        /// <summary>
        /// Get list of all weld evaluations based on all the maintained spot welds in the document.
        /// </summary>               
        private IList<MelmedexWeldPoint> GetAllWeldPoints(INominalBody nominalBody)
        {
            if (_cachedSpotWelds == null)
                CacheAllSpotWelds();
            LazyList<MelmedexWeldPoint> weldPoints = new LazyList<MelmedexWeldPoint>();
            foreach (ISpotWeld spotWeld in _cachedSpotWelds)
            {
                // Returns an empty list for suppressed welds and for welds with no evaluation on
                // this body.
                List<MelmedexWeldPoint> spotWeldPoints = GetBodyWeldPointsFromSpotWeld(nominalBody, spotWeld);           
                if (spotWeldPoints.Count > 0)
                {
                    weldPoints.AddRange(spotWeldPoints);
                }
            }
            // Points gathered from different welds at the same location are combined by the helper
            // before being returned.
            return MelmedexWeldPointHelper.MergeDuplicateWeldPointLocations(weldPoints);
        }

        /// <summary>
        /// Get all the weld evaluations from a particular spot weld that are associated with the specific solid
        /// </summary>        
        private List<MelmedexWeldPoint> GetBodyWeldPointsFromSpotWeld(INominalBody nominalBody, ISpotWeld spotWeld)
        {
            // A suppressed weld yields no points, so creating its attributes does nothing.
            List<MelmedexWeldPoint> bodyPoints = new List<MelmedexWeldPoint>();                                  
            if (SuppressAttributeHelper.IsSuppressed(spotWeld))
            {
                return bodyPoints;
            }
            // Stays 0 until the first evaluation on this body is found. Then it is set once per
            // call to the joint id of the weld's master.
            ushort spotWeldId = 0;
            // Counts every evaluation of every valid location, not just those on this body. The
            // count continues from one location to the next, so the first evaluation is numbered
            // 1.
            ushort weldLocationIndex = 0;
            foreach (MelmedexWeldPointLocation melmedexWeldPointLocation in MelmedexWeldPointHelper.GetSpotWeldPointPairEvaluations(spotWeld))
            {
                List<MelmedexWeldPointEvaluation> pointEvaluations = melmedexWeldPointLocation.Evaluations;
                // Locations without a valid evaluation are skipped entirely and do not advance the
                // counter.
                if (MelmedexWeldPointHelper.HasValidSpotWeldEvaluation(pointEvaluations))
                {
                    int index = -1;
                    foreach (MelmedexWeldPointEvaluation pointEvaluation in pointEvaluations)
                    {
                        weldLocationIndex++;
                        index++;
                        if (pointEvaluation.NominalFace.Parent == nominalBody)
                        {
                            // Assign the spotweld attribute to body so that we can associate with the attributes to solids in PartEdit simulations
                            if (spotWeldId == 0)
                            {
                                ISpotWeld master = Occurrence.GetMaster(spotWeld);
                                // The returned id is cast to ushort, so any value above 65535
                                // loses its upper bits.
                                spotWeldId = (ushort)_modelManager.ConnectivityManager.WeldJointIdDictionary.Add(master.Moniker);
                            }
                            
                            var locationIds = new List<uint>();
                            // Each gap between neighbouring evaluations in a location gets one id,
                            // made from the joint id in the upper 16 bits and the gap number in
                            // the lower 16 bits. An interior evaluation gets the ids of both gaps,
                            // an end one gets one id, and a lone evaluation gets none. For
                            // example, with joint id 3 and a pair A, B, A has counter 1 and index
                            // 0, so it gets 3<<16|1, which is 196609. B has counter 2 and index 1,
                            // so it gets 3<<16|(2-1), also 196609, and this shared id links the
                            // pair.
                            if (index > 0)
                            {
                                // Additive operators bind tighter than shift, and shift tighter
                                // than OR, so this computes (spotWeldId << 16) |
                                // (weldLocationIndex - 1).
                                uint id = (uint)spotWeldId << 16 | weldLocationIndex - 1u;
                                locationIds.Add(id);
                            }
                            if (index < pointEvaluations.Count - 1)
                            {
                                uint id = (uint)spotWeldId << 16 | weldLocationIndex;
                                locationIds.Add(id);
                            }

                            MelmedexWeldPoint weldPoint = new MelmedexWeldPoint(spotWeld, pointEvaluation, locationIds);
                            bodyPoints.Add(weldPoint);
                        }
                    }
                }
            }
            return bodyPoints;
        }

        /// <summary>
        /// Finds every spot weld attribute whose moniker equals this weld's. Those are the ones
        /// CreateSpotWeldAttribute tagged at creation.
        /// </summary>
        private List<IMelmedexAttributeReference> GetExistingSpotWeldAttributeReferences(ISpotWeld spotweld)
        {
            List<IMelmedexAttributeReference> references = new List<IMelmedexAttributeReference>();
            IMoniker<ISpotWeld> spotWeldMoniker = spotweld.Moniker;           
            foreach (IMelmedexAttributeReference attributeReference in _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetAllAttributeReferencesByType("Spot Weld"))
            {                
                if (attributeReference.Moniker.Equals(spotWeldMoniker))
                {
                    references.Add(attributeReference);
                }
            }
            return references;
        }

        // Current implementation only works as long as there is a single contact location for the point on the host body.
        private IMelmedexTopologyReference GetVertexReferenceAssociatedWithSpotWeld(IMelmedexAttributeReference spotWeldAttributeReference)
        {
            IMelmedexPartReference partReference = _modelManager.ConnectivityManager.PartAttributeReferencesDictionary.GetOwnerPartReference(spotWeldAttributeReference);
            if (partReference is null) return null;
            
            foreach (var topologyReference in _modelManager.ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferencesByPartReference(partReference))
            {               
                // Returns the first topology reference of the owner part that equals the
                // attribute's topology and is a vertex. It returns null if none match.
                if (spotWeldAttributeReference.TopologyReference.Equals(topologyReference) && topologyReference.TopologyType == eTopologyType.TopoVertex)
                {
                    return topologyReference;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the point's origin to a spot weld and returns the first of that weld's
        /// attributes attached to the point's current vertex. It returns null if the origin is not
        /// a spot weld or if nothing matches.
        /// </summary>
        private IMelmedexAttributeReference GetSpotWeldAttributeReferenceByHostedPoint(IMelmedexHostedPoint hostedPoint)
        {
            ISpotWeld spotWeld = MonikerUtilities.MonikerResolve(hostedPoint.OriginatingObjectMoniker , _modelManager.Document) as ISpotWeld;
            if (spotWeld != null)
            {
                foreach (IMelmedexAttributeReference attributeReference in GetExistingSpotWeldAttributeReferences(spotWeld))
                {
                    if (attributeReference.TopologyReference.Equals(hostedPoint.VertexReference))
                    {
                        return attributeReference;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
