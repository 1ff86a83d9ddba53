using System.Collections.Generic;
using System.Linq;
using SC = OblaLio.Api.V19;
namespace OblaLio.Api.V19
{
    /// <summary>
    /// Analysis related data under the evaluation tree
    /// </summary>
	public class AnalysisAspect : PartAspect
	{
		/// <summary>
		/// A new aspect object is made on each call; none are cached.
		/// </summary>
		internal static AnalysisAspect GetAspect(OblaLio.IPart subject)
        {
			return new AnalysisAspect(subject);
		}

        private AnalysisAspect(OblaLio.IPart subject) : base(subject) { }


        /// <summary>
        /// Groups of shared topology faces.
        /// </summary>
        public ICollection<ICollection<IDesignFace>> SharedFaceGroups
        {
            // Each get rebuilds the list from the evaluation's children, so callers should keep
            // the result rather than read it again.
            get
            {
                ICollection<ICollection<IDesignFace>> result = new List<ICollection<IDesignFace>>();

                // A null child list gives an empty result, never null.
                IList<ISharedTopologyFaceGroup> sharedTopologyFaceGroups = ((IEvaluation)Subject).GetChildren<ISharedTopologyFaceGroup>();

                if (sharedTopologyFaceGroups != null)
                {
                    foreach (ISharedTopologyFaceGroup nomFacesGroup in sharedTopologyFaceGroups)
                    {
                        // One inner collection per group, in the order the children are returned.
                        result.Add(DesignFaceGeneral.Wrap(nomFacesGroup.Faces));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Groups of shared topology edges.
        /// </summary>
        public ICollection<ICollection<IDesignEdge>> SharedEdgeGroups
        {
            get
            {
                ICollection<ICollection<IDesignEdge>> result = new List<ICollection<IDesignEdge>>();

                // The variable holds edge groups despite its name.
                IList<ISharedTopologyEdgeGroup> sharedTopologyFaceGroups = ((IEvaluation)Subject).GetChildren<ISharedTopologyEdgeGroup>();

                if (sharedTopologyFaceGroups != null)
                {
                    foreach (ISharedTopologyEdgeGroup nomEdgesGroup in sharedTopologyFaceGroups)
                    {
                        result.Add(DesignEdgeGeneral.Wrap(nomEdgesGroup.Edges));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Pairs of shared topology edges and beams.
        /// </summary>
        /// <remarks>
        /// <para>
        /// KeyValuePair&lt;ICollection&lt;IDesignEdge&gt;, ICollection&lt;IBeam&gt;&gt;
        /// </para>
        /// <para>
        /// Note: This method only accounts for the edge/beam connections AS DEFINED ON THE BEAM. It is possible that
        /// a beam has another edge pnt on it that is connected to an outside edge that is colinear but was not 
        /// connected to the original edge. In that case, the beams will still be considered connected to both edges here
        /// even though such a connection is not defined for the second edge.
        /// </para>
        /// </remarks>
        public IList<KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>> SharedEdgeBeamGroups
        {
            get
            {
                IList<KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>> result = new List<KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>>();

                // Reads the same edge groups as SharedEdgeGroups; each pair keeps edges and beams
                // from the same group.
                IList<ISharedTopologyEdgeGroup> sharedTopologyEdgeGroups = ((IEvaluation)Subject).GetChildren<ISharedTopologyEdgeGroup>();

                if (sharedTopologyEdgeGroups != null)
                {
                    foreach (ISharedTopologyEdgeGroup nomEdgesGroup in sharedTopologyEdgeGroups)
                    {
                        result.Add(new KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>(DesignEdgeGeneral.Wrap(nomEdgesGroup.Edges), BeamGeneral.Wrap(nomEdgesGroup.Beams)));
                    }
                }

                return result;
            }
        }
        
        /// <summary>
        /// List of all beam/beam vertex connections.
        /// </summary>
        /// <remarks>
        /// <para>
        /// KeyValuePair&lt;SC.Geometry.Point, ICollection&lt;IDocObject&gt;&gt;
        /// </para>
        /// <para>
        /// Each entry pairs the connection location with the beams, edges and faces that meet there.
        /// </para>
        /// </remarks>
        public IList<KeyValuePair<SC.Geometry.Point, ICollection<IDocObject>>> BeamVertexConnections
        {
            get
            {
                IList<KeyValuePair<SC.Geometry.Point, ICollection<IDocObject>>> result = new List<KeyValuePair<SC.Geometry.Point, ICollection<IDocObject>>>();

                IList<ISharedBeamVertexConnection> beamVertexConnections = ((IEvaluation)Subject).GetChildren<ISharedBeamVertexConnection>();

                if (beamVertexConnections != null)
                {
                    foreach (ISharedBeamVertexConnection beamVertexConnection in beamVertexConnections)
                    {
                        // Order in each entry is beams first, then edges, then faces; duplicates
                        // are kept as they occur.
                        ICollection<IDocObject> subItems = BeamGeneral.Wrap(beamVertexConnection.BeamPoints.Select(pnt => pnt.Parent).ToList()).Cast<IDocObject>().ToList();
                        // Edge point parents are cast to INominalEdge; a parent of another type
                        // throws InvalidCastException.
                        foreach (IDocObject subJect in DesignEdgeGeneral.Wrap(beamVertexConnection.EdgePoints.Select(pnt => (INominalEdge)pnt.Parent).ToList()).Cast<IDocObject>().ToList()) subItems.Add(subJect);
                        foreach (IDesignFace subJect in DesignFaceGeneral.Wrap(beamVertexConnection.Faces)) subItems.Add((IDocObject)subJect);

                        result.Add(new KeyValuePair<SC.Geometry.Point, ICollection<IDocObject>>(SC.Geometry.Point.Wrap(beamVertexConnection.Location), subItems));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Checks if the body pair represent potential baffle connection.
        /// </summary>
        public bool IsBafflePair(IDesignBody desBodyA, IDesignBody desBodyB, double tolerance)
        {
            // The two bodies are unwrapped separately so a bad argument is reported with its own
            // name.
            INominalBody nomBodyA = DesignBodyGeneral.Unwrap("desBodyA", desBodyA);
            INominalBody nomBodyB = DesignBodyGeneral.Unwrap("desBodyB", desBodyB);

            // The test runs on the master bodies, with each occurrence's transform from master
            // passed in so the positions still match the occurrences.
            INominalBody masterNomBodyA = Occurrence.GetMaster<INominalBody>(nomBodyA);
            INominalBody masterNomBodyB = Occurrence.GetMaster<INominalBody>(nomBodyB);

            // Runs with write access on any thread and returns the modeler's result directly.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                return ((OblaLio.Modeler.ISolidBodyInternal)((IBodyForm)masterNomBodyA.Form).Body).FormsBaffle(((IBodyForm)masterNomBodyB.Form).Body, TransformOcc.GetTransformFromMaster(nomBodyA), TransformOcc.GetTransformFromMaster(nomBodyB), tolerance);
            });  
        }
	}
}
