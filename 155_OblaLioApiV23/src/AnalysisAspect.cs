/*
 * Exposes analysis queries on a wrapped part: its shared-topology face groups, edge groups and
 * edge-to-beam pairings, its beam vertex connections, and tests of whether two design bodies form
 * a baffle. The property getters read child objects of the subject part and convert each internal
 * group into API wrappers. They build a new list on every access, so callers get a snapshot rather
 * than a live view. The baffle methods unwrap design bodies to their master bodies and pass each
 * occurrence's transform from its master, so geometry stored once in a master is compared where
 * each occurrence actually sits.
 */
using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
    public class AnalysisAspect : PartAspect
    {
        #region public,PLATFORM_OPT
        /// <summary>
        /// Builds a new aspect on every call; nothing is cached, so two calls for the same part
        /// give distinct objects.
        /// </summary>
        internal static AnalysisAspect GetAspect(OblaLio.IPart subject)
        {
            return new AnalysisAspect(subject);
        }
        private AnalysisAspect(OblaLio.IPart subject) : base(subject)
        {
        }
        /// <inheritdoc />
        public ICollection<ICollection<IDesignFace>> SharedFaceGroups
        {
            get
            {
                ICollection<ICollection<IDesignFace>> sharedFaceGroups = new List<ICollection<IDesignFace>>();
                // A null result from GetChildren is treated like no groups, so the getter returns
                // an empty list instead of throwing.
                var InternalSharedFaceGroups = this.Subject.GetChildren<ISharedTopologyFaceGroup>();
                if (InternalSharedFaceGroups != null)
                {
                    foreach (var sharedFaceGroup in InternalSharedFaceGroups)
                    {
                        // Each internal group becomes one inner collection, so the outer count
                        // equals the number of groups and the faces of one group stay together.
                        sharedFaceGroups.Add(DesignFaceGeneral.Wrap(sharedFaceGroup.Faces));
                    }
                }
                return sharedFaceGroups;
            }
        }
        /// <inheritdoc />
        public ICollection<ICollection<IDesignEdge>> SharedEdgeGroups
        {
            get
            {
                ICollection<ICollection<IDesignEdge>> sharedEdgeGroups = new List<ICollection<IDesignEdge>>();
                var InternalSharedEdgeGroups = this.Subject.GetChildren<ISharedTopologyEdgeGroup>();
                if (InternalSharedEdgeGroups != null)
                {
                    foreach (var sharedEdgeGroup in InternalSharedEdgeGroups)
                    {
                        sharedEdgeGroups.Add(DesignEdgeGeneral.Wrap(sharedEdgeGroup.Edges));
                    }
                }
                return sharedEdgeGroups;
            }
        }
        /// <inheritdoc />
        public IList<KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>> SharedEdgeBeamGroups 
        { 
            get
            {
                IList<KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>> sharedEdgesToBeams = new List<KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>>();
                // Reads the same edge groups as SharedEdgeGroups; here each group's beams travel
                // alongside its edges.
                var InternalSharedEdgeGroups = this.Subject.GetChildren<ISharedTopologyEdgeGroup>();
                if (InternalSharedEdgeGroups != null)
                {
                    foreach (var sharedEdgeGroup in InternalSharedEdgeGroups)
                    {
                        // Key and value come from the same group, so the edges of group i pair
                        // with the beams of group i.
                        sharedEdgesToBeams.Add(new KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>>(DesignEdgeGeneral.Wrap(sharedEdgeGroup.Edges), 
                                                                                                               BeamGeneral.Wrap(sharedEdgeGroup.Beams)));
                    }
                }
                return sharedEdgesToBeams;
            }
        }
        /// <inheritdoc />
        public IList<KeyValuePair<Point, ICollection<IDocObject>>> BeamVertexConnections
        {
            get
            {
                IList<KeyValuePair<Point, ICollection<IDocObject>>> beamVertexConnection = new List<KeyValuePair<Point, ICollection<IDocObject>>>();
                // Each connection yields one entry keyed by its location, listing the objects that
                // meet there.
                var InternalConnections = this.Subject.GetChildren<ISharedBeamVertexConnection>();
                if (InternalConnections != null)
                {
                    foreach (var connection in InternalConnections)
                    {
                        // Beam points are mapped to their parent beams, and ToList gives a mutable
                        // list, so edges and faces can be appended below; each value therefore
                        // lists beams first, then edges, then faces.
                        ICollection<IDocObject> mappedBodies = BeamGeneral.Wrap(connection.BeamPoints.Select(pnt => pnt.Parent).ToList()).Cast<IDocObject>().ToList();

                        // Edge point parents are cast to INominalEdge, so a point whose parent is
                        // another type throws InvalidCastException here.
                        var designEdges = DesignEdgeGeneral.Wrap(connection.EdgePoints.Select(pnt => (INominalEdge)pnt.Parent).ToList()).Cast<IDocObject>();

                        foreach (var designEdge in designEdges)
                        {
                            mappedBodies.Add(designEdge);
                        }

                        var designFaces = DesignFaceGeneral.Wrap(connection.Faces);

                        foreach (var designFace in designFaces)
                        {
                            mappedBodies.Add(designFace);
                        }

                        // The internal location is wrapped as an API Point to serve as the key; a
                        // list of pairs allows several entries with equal locations.
                        beamVertexConnection.Add(new KeyValuePair<Point, ICollection<IDocObject>>(Point.Wrap(connection.Location), mappedBodies));
                    }
                }
                return beamVertexConnection;
            }
        }
        /// <inheritdoc />
        public bool IsBafflePair(IDesignBody desBodyA, IDesignBody desBodyB, double tolerance)
        {
            var nomBodyA = DesignBodyGeneral.Unwrap("desBodyA", desBodyA);
            INominalBody nomBodyB = DesignBodyGeneral.Unwrap("desBodyB", desBodyB);
            // The test runs on master geometry, and the transforms below place each body where its
            // occurrence sits, so two occurrences of one master can still be compared.
            var masterA = Occurrence.GetMaster(nomBodyA);
            var masterB = Occurrence.GetMaster(nomBodyB);
            // The check runs through RemoteObject.Result with write access on any thread, and its
            // boolean is returned unchanged.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => masterA.Form.Body.FormsBaffle(masterB.Form.Body, TransformOcc.GetTransformFromMaster(nomBodyA), TransformOcc.GetTransformFromMaster(nomBodyB), tolerance));
        }
        /// <inheritdoc />
        public void GetBafflesAndExternalShells(IList<IDesignBody> solidBodies, IList<IDesignBody> surfaceBodies, double tolerance, out IDictionary<IDesignBody, IList<IDesignBody>> solidBodyToBaffles, out IDictionary<IDesignBody, IList<IDesignBody>> solidBodyToExternalShells)
        {

            // Map from the unwrapped+copied baffle body to the original body.

            List <OblaLio.Modeler.ISolidBody> unwrappedBodyCopies = new List<OblaLio.Modeler.ISolidBody>();
            // Maps every copy, solid or surface, back to the design body it came from, since the
            // modeler reports its results in terms of the copies.
            var bodyMap = new Dictionary<OblaLio.Modeler.ISolidBody, IDesignBody>();
            var bodyToTransformMap = new Dictionary<OblaLio.Modeler.ISolidBody, OblaLio.Geometry.Matrix>();

            foreach (var solidBody in solidBodies)
            {
                var unwrappedBody = DesignBodyGeneral.Unwrap("solidBody", solidBody);
                // A copy of the master body goes to the modeler rather than the master itself;
                // every copy is disposed at the end.
                var unwrappedBodyCopy = Occurrence.GetMaster(unwrappedBody).Form.Body.Copy();
                bodyMap[unwrappedBodyCopy] = solidBody;
                bodyToTransformMap[unwrappedBodyCopy] = TransformOcc.GetTransformFromMaster(unwrappedBody);
                unwrappedBodyCopies.Add(unwrappedBodyCopy);
            }

            // Surface transforms are kept apart from solid ones because the modeler takes them as
            // two arguments, while bodyMap holds both kinds.
            Dictionary<OblaLio.Modeler.ISolidBody, OblaLio.Geometry.Matrix> surfaceBodyToTransformMap = new Dictionary<OblaLio.Modeler.ISolidBody, OblaLio.Geometry.Matrix>();

            foreach (var surfaceBody in surfaceBodies)
            {
                var unwrappedBody = DesignBodyGeneral.Unwrap("surfaceBody", surfaceBody);
                var unwrappedBodyCopy = Occurrence.GetMaster(unwrappedBody).Form.Body.Copy();
                bodyMap[unwrappedBodyCopy] = surfaceBody;
                surfaceBodyToTransformMap[unwrappedBodyCopy] = TransformOcc.GetTransformFromMaster(unwrappedBody);
                unwrappedBodyCopies.Add(unwrappedBodyCopy);
            }

            // The out dictionaries are created before the try, so the caller receives non-null
            // dictionaries, empty if the modeler throws straight away.
            solidBodyToBaffles = new Dictionary<IDesignBody, IList<IDesignBody>>();
            solidBodyToExternalShells = new Dictionary<IDesignBody, IList<IDesignBody>>();

            try
            {
                var bafflesDictionary = default(Dictionary<OblaLio.Modeler.ISolidBody, IList<OblaLio.Modeler.ISolidBody>>);
                var externalShellsDictionary = default(Dictionary<OblaLio.Modeler.ISolidBody, IList<OblaLio.Modeler.ISolidBody>>);

                OblaLio.Modeler.DefaultModeler.Modeler.GetBafflesAndExternalShells(bodyToTransformMap, surfaceBodyToTransformMap, tolerance, out bafflesDictionary, out externalShellsDictionary);

                foreach (var bafflesSolidBodiesPair in bafflesDictionary)
                {
                    // Translates modeler copies back to design bodies; a key missing from bodyMap
                    // throws, that exception is swallowed below, and the entries gathered so far
                    // stay in the output.
                    var solidBody = bodyMap[bafflesSolidBodiesPair.Key];

                    var bafflesList = new List<IDesignBody>();

                    foreach (var baffle in bafflesSolidBodiesPair.Value)
                    {
                        var baffleBody = bodyMap[baffle];
                        bafflesList.Add(baffleBody);
                    }
                    solidBodyToBaffles.Add(solidBody, bafflesList);
                }

                foreach (var externalShellSolidBodiesPair in externalShellsDictionary)
                {
                    var solidBody = bodyMap[externalShellSolidBodiesPair.Key];

                    var externalShellsList = new List<IDesignBody>();

                    foreach (var externalShell in externalShellSolidBodiesPair.Value)
                    {
                        var externalShellBody = bodyMap[externalShell];
                        externalShellsList.Add(externalShellBody);
                    }
                    solidBodyToExternalShells.Add(solidBody, externalShellsList);
                }
            }
            catch
            {
                // Catch to prevent a crash
            }
            // Disposal follows the catch, so the copies are released both after success and after
            // a swallowed failure.
            foreach(var unwrappedBodyCopy in unwrappedBodyCopies)
            {
                unwrappedBodyCopy.Dispose();
            }
        }        
        /// <inheritdoc />
        public bool IsInternalBafflePair(IDesignBody desBodyA, IDesignBody desBodyB, double tolerance)
        {
            var nomBodyA = DesignBodyGeneral.Unwrap("desBodyA", desBodyA);
            INominalBody nomBodyB = DesignBodyGeneral.Unwrap("desBodyB", desBodyB);
            var masterA = Occurrence.GetMaster(nomBodyA);
            var masterB = Occurrence.GetMaster(nomBodyB);

            // Unlike IsBafflePair, this call is not routed through RemoteObject.Result; it asks
            // the modeler for the collision type between the two placed master bodies.
            var result = masterA.Form.Body.GetCollisionType(masterB.Form.Body, TransformOcc.GetTransformFromMaster(nomBodyA), TransformOcc.GetTransformFromMaster(nomBodyB));
   
            // Only ContainedTouch counts as an internal baffle pair; every other collision type
            // gives false.
            return result == OblaLio.Modeler.CollisionType.ContainedTouch;
        }
        #endregion

    }
}
