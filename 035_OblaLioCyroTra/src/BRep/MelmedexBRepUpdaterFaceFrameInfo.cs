/*
 * Reports the edges or vertex that bound one loop of a face, and how that loop frames the face.
 * GetEntityInfo turns each fin of the loop into a sense and the COM topology reference registered
 * for the fin's edge. GetFrameClassification derives the frame class from whether the loop is
 * outer and whether it has fins. Both read only the loop given at construction. References are
 * looked up through the model manager's connectivity manager, so the manager passed in must be a
 * CyroTra.
 */
using System.Linq;
using WelsaFen.Engine.COM;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    internal class MelmedexBRepUpdaterFaceFrameInfo : IAnsConfigurationUpdaterFrameInfoCOM
    {
        private readonly ILoop _faceLoop;
        private readonly INominalBody _nominalBody;
        private readonly CyroTra _modelManager;
        
        public MelmedexBRepUpdaterFaceFrameInfo(ICyroTra modelManager, INominalBody nominalBody, ILoop faceLoop)
        {
            _faceLoop = faceLoop;
            _nominalBody = nominalBody;
            _modelManager = modelManager as CyroTra;
        }




        /// <summary>
        /// Both collections grow together: a fin or vertex whose label has no
        /// MelmedexTopologyReference adds nothing to either, so index i of senses belongs to index
        /// i of entities. A loop with neither fins nor vertices yields two empty collections.
        /// </summary>
        public void GetEntityInfo(out IAnsUINTColl senses, out IMelvirenModelerReferenceCollCOM entities)
        {
            senses = new AnsUINTColl();
            entities = new AnsModelerReferenceCOMColl();
            if (_faceLoop.Fins.Count != 0)
            {
                foreach (IFin fin in _faceLoop.Fins)
                {
                    IEdge nominalEdge = fin.Edge;
                    uint sense = fin.IsReversed ? (uint)0 : 1;
                    INominalEdge edge = StaticUtilities.GetNominalEdgeFromModelerEdge(_nominalBody, nominalEdge);
                    MelmedexTopologyReference topologyReference = ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(new MelmedexMonikerLabel(edge.Moniker)) as MelmedexTopologyReference;
                    if (topologyReference != null)
                    {
                        senses.Add(sense);
                        entities.Add(topologyReference.TopologyReferenceCOM);
                    }
                }
            }
            else if (_faceLoop.Vertices.Count != 0)
            {
                // A loop with no fins but with vertices is a point loop. Only its first vertex is
                // looked up, and it gets sense 1.
                var topologyLabel = StaticUtilities.GetVertexLabel(_faceLoop.Vertices.First(), _nominalBody);

                MelmedexTopologyReference topologyReference =
                    ConnectivityManager.TopologyReferenceDictionary.GetTopologyReferenceByEntity(
                        topologyLabel) as MelmedexTopologyReference;
                if (topologyReference != null)
                {
                    senses.Add(1);
                    entities.Add(topologyReference.TopologyReferenceCOM);
                }
            }
        }

        public void GetFrameClassification(out eABrFrameClass classifications)
        {
            classifications = _faceLoop.IsOuter
                                  ? eABrFrameClass.kABrFrameClass_External
                                  : eABrFrameClass.kABrFrameClass_Internal;
            // The point-loop case overrides the outer/inner result, so a finless loop with a
            // vertex is InnerSing even when IsOuter is true.
            if (_faceLoop.Fins.Count == 0 && _faceLoop.Vertices.Count != 0)
                classifications = eABrFrameClass.kABrFrameClass_InnerSing;
        }


        private IMelmedexConnectivityManager ConnectivityManager
        {
            get { return _modelManager.ConnectivityManager; }
        }
    }
}
