/*
 * Resolves faces, edges and vertices to labels through a read-only dictionary interface, using
 * three sources: design bodies keyed by their shape body, beams registered per edge, and an
 * optional VertexLabels map. Bodies come from the constructor or from AddBody, which also records
 * maps from rebuilt faces and edges back to the ones the design body knows. TryGetValue picks a
 * source by whether the key's body is registered, and the indexer builds on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using Beam = OblaLio.Api.V23.Beam;

namespace SyreNor.Utilities
{
	internal class SimpleLabeler : IDictionary<Topology, TopologyLabel>
	{
		/// <summary>
		/// Consulted only for vertices whose body is not registered; while null, such vertices are
		/// not found.
		/// </summary>
		public IDictionary<Vertex, TopologyLabel> VertexLabels;

		readonly Dictionary<Body, DesignBody> shapeToDesBody = new Dictionary<Body, DesignBody>();
		readonly Dictionary<Edge, Beam> edgeToBeam = new Dictionary<Edge, Beam>();

		readonly Dictionary<Body, IDictionary<Face, Face>> newFacesToOldFaces =
			new Dictionary<Body, IDictionary<Face, Face>>();

		readonly Dictionary<Body, IDictionary<Edge, Edge>> newEdgesToOldEdges =
			new Dictionary<Body, IDictionary<Edge, Edge>>();

		public SimpleLabeler(IEnumerable<DesignBody> desBodies)
		{
			foreach (DesignBody b in desBodies)
			{
				shapeToDesBody.Add(b.Shape, b);
			}
		}

		public void AddBody(DesignBody desBody, Body key, IDictionary<Face, Face> newFaceToOldFace, IDictionary<Edge, Edge> newEdgeToOldEdge)
		{
			// The constructor and AddBody share shapeToDesBody, so registering the same body
			// twice, by either path, makes Dictionary.Add throw.
			shapeToDesBody.Add(key, desBody);
			newFacesToOldFaces.Add(key, newFaceToOldFace);
			newEdgesToOldEdges.Add(key, newEdgeToOldEdge);
		}

		public void AddBeamEdge(Beam beam, Edge edge)
		{
			// Each edge may be registered once; a repeat makes Dictionary.Add throw.
			edgeToBeam.Add(edge, beam);
		}

		void IDictionary<Topology, TopologyLabel>.Add(Topology key, TopologyLabel value) { throw Error.ReadOnly; }

		public bool ContainsKey(Topology key)
		{
			// Only registration of the key's body is checked; beam edges and VertexLabels entries,
			// which TryGetValue can still resolve, are not reported here.
			return shapeToDesBody.ContainsKey(key.Body);
		}

		ICollection<Topology> IDictionary<Topology, TopologyLabel>.Keys { get { throw Error.NotImplementedException(this); } }

		bool IDictionary<Topology, TopologyLabel>.Remove(Topology key) { throw Error.ReadOnly; }

		public bool TryGetValue(Topology key, out TopologyLabel value)
		{
			DesignBody desBody;
			if (shapeToDesBody.TryGetValue(key.Body, out desBody))
			{
				Face face = key as Face;
				if (face != null)
				{
					IDictionary<Face, Face> faceDic;
					if (newFacesToOldFaces.TryGetValue(key.Body, out faceDic))
					{
						// A face missing from the map passes through unchanged. Example: a rebuilt
						// face F2 mapped to F1 yields a label from desBody.GetDesignFace(F1),
						// while an unmapped F3 uses F3 itself.
						if (faceDic.ContainsKey(face))
						{
							face = faceDic[face];
						}
					}
					value = new SimpleLabel(desBody.GetDesignFace(face), 0);
					return true;
				}
				Edge edge = key as Edge;
				if (edge != null)
				{
					IDictionary<Edge, Edge> edgeDic;
					if (newEdgesToOldEdges.TryGetValue(key.Body, out edgeDic))
					{
						if (edgeDic.ContainsKey(edge))
						{
							edge = edgeDic[edge];
						}
					}
					value = new SimpleLabel(desBody.GetDesignEdge(edge), 0);
					return true;
				}
			}
			else
			{
				// For an unregistered body, an edge is looked up in the beam table, and a vertex
				// in VertexLabels.
				Edge edge = key as Edge;
				Vertex vertex;
				Beam beam;
				if (edge != null && edgeToBeam.TryGetValue(edge, out beam))
				{
					value = new SimpleLabel(beam, 0);
					return true;
				}
				vertex = key as Vertex;
				if (vertex != null)
				{
					if (VertexLabels != null)
					{
						return VertexLabels.TryGetValue(vertex, out value);
					}
				}
			}
			// Reached for a vertex on a registered body, for keys that are neither face, edge nor
			// vertex, and for unmatched edges or vertices on unregistered bodies.
			return TryGetHelper.Failed<TopologyLabel>(out value);
		}

		ICollection<TopologyLabel> IDictionary<Topology, TopologyLabel>.Values { get { throw Error.NotImplementedException(this); } }

		public TopologyLabel this[Topology key]
		{
			get
			{
				TopologyLabel value;
				if (TryGetValue(key, out value))
					return value;
				throw new KeyNotFoundException();
			}
			set { throw Error.ReadOnly; }
		}

		void ICollection<KeyValuePair<Topology, TopologyLabel>>.Add(KeyValuePair<Topology, TopologyLabel> item) { throw Error.ReadOnly; }

		void ICollection<KeyValuePair<Topology, TopologyLabel>>.Clear() { throw Error.ReadOnly; }

		bool ICollection<KeyValuePair<Topology, TopologyLabel>>.Contains(KeyValuePair<Topology, TopologyLabel> item) { throw Error.NotImplementedException(this); }

		void ICollection<KeyValuePair<Topology, TopologyLabel>>.CopyTo(KeyValuePair<Topology, TopologyLabel>[] array, int arrayIndex) { throw Error.NotImplementedException(this); }

		public int Count { get { throw Error.NotImplementedException(this); } }

		public bool IsReadOnly
		{
			get { return true; }
		}

		bool ICollection<KeyValuePair<Topology, TopologyLabel>>.Remove(KeyValuePair<Topology, TopologyLabel> item) { throw Error.ReadOnly; }

		IEnumerator<KeyValuePair<Topology, TopologyLabel>> IEnumerable<KeyValuePair<Topology, TopologyLabel>>.GetEnumerator() { throw Error.NotImplementedException(this); }

		IEnumerator IEnumerable.GetEnumerator() { throw Error.NotImplementedException(this); }
	}
}
