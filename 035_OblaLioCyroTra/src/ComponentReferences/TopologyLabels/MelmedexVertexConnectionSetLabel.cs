/*
 * Identifies a vertex by a set of vertex connections, each pairing an edge moniker with an edge
 * sense. Add drops duplicates and rebuilds a cached hash code and reference string, which
 * GetHashCode and GetReferenceString then return without recomputing. IsEntityDeleted, GetMoniker
 * and GetVertexLocationForBRep each walk the set and resolve the edge monikers against the model
 * document. Save writes a version, a count and each connection, and Load reads that same layout
 * back through Add so the caches are rebuilt.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexVertexConnectionSetLabel : MelmedexTopologyLabel, IMelmedexVertexLabel
    {
        private HashSet<MelmedexVertexConnection> _vertexConnections;

        private const int CURRENTVERSION = 1;

        /// <summary>
        /// Starts at 1, which is also the value CachData gives an empty set.
        /// </summary>
        private int _cachedHashCode;
        private string _cachedRefString;

        public MelmedexVertexConnectionSetLabel() : base()
        {
            _vertexConnections = new HashSet<MelmedexVertexConnection>();

            _cachedHashCode = 1;
            _cachedRefString = string.Empty;
        }

        /// <summary>
        /// Returns a new list each call, so changing it does not change the label's set.
        /// </summary>
        public List<MelmedexVertexConnection> VertexConnections
        {
            get
            {
                return _vertexConnections.ToList();
            }
        }

        public override eTopologyLabelType TopologyLabelType
        {
            get
            {
                return eTopologyLabelType.VertexConnectionSetLabel;
            }
        }

        public override Boolean IsResolveable
        {
            get
            {
                //Basically this means that you can get a moniker back from it
                return false;
            }
        }

        /// <summary>
        /// Caches are rebuilt only when the connection is new, so repeating a connection changes
        /// nothing.
        /// </summary>
        public void Add(MelmedexVertexConnection vertexConnection)
        {
            if (!_vertexConnections.Contains(vertexConnection))
            {
                _vertexConnections.Add(vertexConnection);

                CachData();
            }
        }

        /// <summary>
        /// Connections are sorted by hash code before the string is built, so the string does not
        /// depend on insertion order unless two hash codes are equal. XOR starts from 1, so hash
        /// codes 3 and 5 give 1^3=2, then 2^5=7, and the string ":c3:c5", where c3 and c5 are the
        /// connections' ToString results.
        /// </summary>
        private void CachData()
        {
            var sortedData = _vertexConnections.OrderBy(x => x.GetHashCode());

            _cachedHashCode = 1;
            _cachedRefString = "";

            foreach (var connection in sortedData)
            {
                _cachedHashCode ^= connection.GetHashCode();

                _cachedRefString += string.Format(":{0}", connection.ToString());
            }
        }

        /// <summary>
        /// This just returns a string representing the id for saving
        /// </summary>
        public override string GetReferenceString()
        {
            return _cachedRefString;
        }

        public override int GetHashCode()
        {
            return _cachedHashCode;
        }

        /// <summary>
        /// Any connection whose master does not resolve to an edge, or whose edge has no
        /// definition, counts as deleted. An empty set returns false.
        /// </summary>
        public override Boolean IsEntityDeleted(ICyroTra modelManager)
        {
            foreach (var vertexConnection in _vertexConnections)
            {
                var item = MonikerUtilities.MonikerResolveMaster(vertexConnection.EdgeMoniker, modelManager.Document) as INominalEdge;

                if (item == null)
                    return true;
                else if (item.Definition == null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// This just returns a moniker
        /// </summary>
        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            foreach (var vertexConnection in _vertexConnections)
            {
                var moniker = vertexConnection.EdgeMoniker;
                var item = OblaLio.CyroTra.Utilities.MonikerUtilities.MonikerResolve(moniker, modelManager.Document);

                if (item is INominalEdge)
                {
                    //This ensures a valid moniker
                    return moniker;
                }
            }

            return null;
        }

        /// <summary>
        /// Calculate the vertex position of a connection
        /// for a BREP body
        /// </summary>
        /// <param name="modelManager">The model manager</param>
        /// <param name="partTransformation">The part transformation</param>
        /// <returns>The vertex position if it can be calculated</returns>
        public Point3D? GetVertexLocationForBRep(ICyroTra modelManager, OblaLio.Geometry.Matrix partTransformation)
        {
            IDocument modelDocument = modelManager.Document;

            // Uses the first connection whose edge and master definition both resolve. Connections
            // that do not resolve are skipped.
            foreach (var vertexConnection in _vertexConnections)
            {
                var moniker = vertexConnection.EdgeMoniker;
                var nominalTopologyItem = MonikerUtilities.MonikerResolve(moniker, modelDocument);

                if (nominalTopologyItem is INominalEdge)
                {

                    var nominalEdge = nominalTopologyItem as INominalEdge;
                    INominalEdgeDef edgeDef = nominalEdge.GetMaster().Definition;

                    if (edgeDef != null)
                    {
                        var modelerEdge = edgeDef.Parent.RawFormTemplate.GetModelerEdge(((IDefinition)edgeDef).Id);

                        // The owner component's transform times the inverse part transformation
                        // maps the modeler edge point. EdgeSense true selects the edge's start and
                        // false its end.
                        return StaticUtilities.GetComponentTransform(StaticUtilities.GetOwnerComponentForPart(modelDocument, nominalEdge.Parent.Parent))
                               * partTransformation.Inverse
                               * (vertexConnection.EdgeSense ? modelerEdge.Start.Position : modelerEdge.End.Position);
                    }
                }
            }

            return null;
        }

        public override MelmedexTopologyLabel GetMasterMonikerLabel()
        {
            return null;
        }

        public override void Save(BinaryWriter writer)
        {
            // Load expects this exact layout: an int32 version, an int32 count, then each
            // connection's own data.
            writer.Write(CURRENTVERSION);

            writer.Write(_vertexConnections.Count);

            // Connections are written in the hash set's enumeration order, not in the sorted order
            // used for the caches.
            foreach (var vertexConnection in _vertexConnections)
            {
                vertexConnection.Save(writer);
            }
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            int version = reader.ReadInt32();

            int count = reader.ReadInt32();

            for (int i = 0; i < count; i++)
            {
                var vertexConnection = new MelmedexVertexConnection();
                vertexConnection.Load(reader, modelManager as CyroTra);
                // Going through Add drops duplicates read from the stream and refreshes the cached
                // hash and string.
                Add(vertexConnection);
            }
        }
    }
}
