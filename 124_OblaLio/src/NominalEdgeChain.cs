using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

using System;
using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// The class represents a set of topologically connected edges.
	/// </summary>
	public class NominalEdgeChain
	{
		/// <summary>
		/// Creates an empty instance of NominalEdgeChain.
		/// </summary>
		public NominalEdgeChain() { }


		/// <summary>
		/// Returns the vertex on the start of the chain. This vertex is stored in
		/// occurrence model, so its <see cref="IVertex.Position"/> may differ from
		/// its master vertex. The returned value can be null even when the chain has Edges.
		/// </summary>
		public IVertex Start
		{
			get
			{
				return this.startVtx;
			}
		}

		/// <summary>
		/// Returns the vertex on the end of the chain. This vertex is stored in
		/// occurrence model, so its <see cref="IVertex.Position"/> may differ from
		/// its master vertex. The returned value can be null even when the chain has Edges.
		/// </summary>
		public IVertex End
		{
			get
			{
				return this.endVtx;
			}
		}


		/// <summary>
		/// Returns the geometric position of the start point of the chain. 
		/// If the start vertex is missing or deleted, the point of the first NominalEdge's
		/// modeler edge at the chain's start is returned; if that edge is missing or deleted too,
		/// <see cref="Point3D.Origin"/> is returned.
		/// </summary>
		public Point3D StartPosition
		{
			get
			{
				if (this.startVtx != null && !this.startVtx.IsDeleted)
				{
					return this.startVtx.Position;
				}
				if (this.FirstNominalEdge != null && !this.FirstNominalEdge.IsDeleted)
				{
					return this.EdgeReversed(this.FirstNominalEdge)
						? EdgeHelper.End(this.FirstNominalEdge.ModelerEdge)
						: EdgeHelper.Start(this.FirstNominalEdge.ModelerEdge);
				}
				return Point3D.Origin;
			}
		}

		/// <summary>
		/// Returns the geometric position of the end point of the chain.
		/// If the end vertex is missing or deleted, the point of the last NominalEdge's
		/// modeler edge at the chain's end is returned; if that edge is missing or deleted too,
		/// <see cref="Point3D.Origin"/> is returned.
		/// </summary>
		public Point3D EndPosition
		{
			get
			{
				if (this.endVtx != null && !this.endVtx.IsDeleted)
				{
					return this.endVtx.Position;
				}
				if (this.LastNominalEdge != null && !this.LastNominalEdge.IsDeleted)
				{
					return this.EdgeReversed(this.LastNominalEdge)
						? EdgeHelper.Start(this.LastNominalEdge.ModelerEdge)
						: EdgeHelper.End(this.LastNominalEdge.ModelerEdge);
				}
				return Point3D.Origin;
			}
		}

		/// <summary>
		/// Returns the tangent direction of the start vertex.
		/// </summary>
		public Direction StartTangent
		{
			get
			{
				if (this.FirstNominalEdge != null && !this.FirstNominalEdge.IsDeleted)
				{
					// TangentOut is taken at the chain's occurrence start vertex, which may be
					// null even when edges exist.
					return EdgeHelper.TangentOut(this.FirstNominalEdge.ModelerEdge, this.Start);
				}
				return Direction.Zero;
			}
		}

		/// <summary>
		/// Returns the tangent direction of the end vertex.
		/// </summary>
		public Direction EndTangent
		{
			get
			{
				if (this.LastNominalEdge != null && !this.LastNominalEdge.IsDeleted)
				{
					return EdgeHelper.TangentOut(this.LastNominalEdge.ModelerEdge, this.End);
				}
				return Direction.Zero;
			}
		}


		/// <summary>
		/// Checks if the NominalEdgeChain's edges are still connected.
		/// Returns false when the chain is null or empty, or when any contained
		/// NominalEdge, its master or its modeler edge is null or deleted.
		/// </summary>
		/// <param name="chain">Chain instance for check.</param>
		public static bool IsChainStillAChain(NominalEdgeChain chain)
		{
			if (chain == null)
			{
				return false;
			}
			for (int i = 0; i < chain.Edges.Count; i++)
			{
				INominalEdge edgeOcc = chain.Edges[i];
				// Each neighbouring pair must share at least one master vertex, in either
				// orientation.
				if (edgeOcc == null || edgeOcc.IsDeleted)
				{
					return false;
				}
				INominalEdge edge = edgeOcc.GetMaster<INominalEdge>();
				if (edge == null || edge.IsDeleted)
				{
					return false;
				}
				IEdge curveEdge = edge.ModelerEdge;
				if (curveEdge == null || curveEdge.IsDeleted)
				{
					return false;
				}
				if (i < chain.Edges.Count - 1)
				{
					INominalEdge nextEdgeOcc = chain.Edges[i + 1];
					if (nextEdgeOcc == null || nextEdgeOcc.IsDeleted)
					{
						return false;
					}
					INominalEdge nextEdge = nextEdgeOcc.GetMaster<INominalEdge>();
					if (nextEdge == null || nextEdge.IsDeleted)
					{
						return false;
					}
					IEdge curAssoEdge = nextEdge.ModelerEdge;
					if (curAssoEdge == null || curAssoEdge.IsDeleted)
					{
						return false;
					}
					IVertex curVs = curveEdge.Start;
					IVertex curVe = curveEdge.End;
					IVertex assoVs = curAssoEdge.Start;
					IVertex assoVe = curAssoEdge.End;
					if (curVs != assoVs && curVs != assoVe
						&& curVe != assoVs && curVe != assoVe)
					{
						return false;
					}
				}
				else
				{
					// The last edge is reached only when every earlier pair connected. An empty
					// chain skips the loop and returns false.
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the list of continuous chains of NominalEdges. 
		/// </summary>
		/// <param name="nomEdges">The NominalEdges to analyze.</param>
		/// <param name="refineChain">Indicate if the chains should be refined to maximize 
		/// the number of contained faces.</param>
		/// <returns>The list of chains of connected edges.</returns>
		public static IList<NominalEdgeChain> CreateChains(ICollection<INominalEdge> nomEdges, bool refineChain = false)
		{
			List<NominalEdgeChain> result = new List<NominalEdgeChain>();

			// Maps each master modeler edge still to be placed to the nominal edge supplied for it
			// and its input order. An edge leaves the map once it joins a chain, so the loop below
			// ends when the map is empty.
			IDictionary<IEdge, Pair<INominalEdge, int>> edgeIndexMapping = new Dictionary<IEdge, Pair<INominalEdge, int>>();
			int index = 0;

			nomEdges = NominalHelper.GetAliveNomEdges(nomEdges);

			if (nomEdges.IsEmpty())
			{
				return result;
			}

			IList<IDictionary<IFace, int>> facesInChains = null;
			// Shortest edges get the lowest indexes, so they win ties when chains are refined. The
			// cast assumes GetAliveNomEdges returns a List. Lengths that differ by no more than
			// the modeling accuracy compare as equal.
			if (refineChain)
			{
				(nomEdges as List<INominalEdge>).Sort((INominalEdge a, INominalEdge b)=>
				{
					double diff = a.ModelerEdge.Length - b.ModelerEdge.Length;
					if (Accuracy.LengthIsZero(diff))
					{
						return 0;
					}
					if (diff > 0)
					{
						return 1;
					}
					return -1;
				});
				// One face-score dictionary per chain, kept at the same index as the chain in
				// result.
				facesInChains = new List<IDictionary<IFace, int>>();
			}

			foreach (INominalEdge nomEdge in nomEdges)
			{
				// Store closed edge as list for the convenience to index and display.
				if (nomEdge.ModelerEdge.Start == null
					|| (!nomEdge.ModelerEdge.Start.IsDeleted
					&& !nomEdge.ModelerEdge.End.IsDeleted
					&& nomEdge.ModelerEdge.Start == nomEdge.ModelerEdge.End))
				{
					NominalEdgeChain nomChain = new NominalEdgeChain();
					nomChain.Add(nomEdge);
					result.Add(nomChain);
					
					if (refineChain)
					{
						facesInChains.Add(new Dictionary<IFace, int>());
					}
					continue;
				}

				// Keyed by the master edge, because chain growth below walks master vertex edge
				// lists. Duplicates that share a master edge are kept only once, the first one
				// winning.
				IEdge modelerEdge = nomEdge.GetMaster<INominalEdge>().ModelerEdge;

				if (!edgeIndexMapping.ContainsKey(modelerEdge))
				{
					edgeIndexMapping.Add(modelerEdge, new Pair<INominalEdge, int>(nomEdge, index++));
				}
			}

			if (edgeIndexMapping.Keys.Count == 0)
			{
				return result;
			}

			// Chains before base_index are finished and are not revisited. Only chains seeded
			// since the last pass can still grow.
			int base_index = 0;

			while (edgeIndexMapping.Keys.Count > 0)
			{
				int i = 0;
				for (i = base_index; i < result.Count; i++)
				{
					NominalEdgeChain nomChain = result[i];
					IDictionary<IFace, int> nomFaces = (refineChain ? facesInChains[i] : null);
					bool exitWhile = false;
					// Grows one chain until it closes or no mapped edge touches either of its
					// master end vertices.
					while (!exitWhile && (!nomChain.IsClosed))
					{
						exitWhile = true;
						Set<IEdge> edges = new Set<IEdge>();
						if (nomChain.masterStartVtx != null)
						{
							edges.AddRange(nomChain.masterStartVtx.Edges);
						}
						// When the chain's two master end vertices are the same, its edges are
						// collected only once.
						if (nomChain.masterEndVtx != null && nomChain.masterEndVtx != nomChain.masterStartVtx)
						{
							edges.AddRange(nomChain.masterEndVtx.Edges);
						}

						int minIndex = -1;
						int faceScore = -1;
						IEdge selectedEdge = null;
						foreach (IEdge edge in edges)
						{
							if (edgeIndexMapping.ContainsKey(edge))
							{
								int edgeIndex = edgeIndexMapping[edge].Second;
								if (refineChain)
								{
									// On a two-face edge these are its two faces. On a one-face
									// edge only faceStart is set and faceEnd stays null.
									IFace faceStart = (edge.Faces.Count > 0 ? edge.Faces.GetFirstMember() : null);
									IFace faceEnd = (edge.Faces.Count > 1 ? edge.Faces.GetLastMember() : null);

									// A face already touched by this chain scores its count plus
									// one, a new face scores 1, and a missing face scores -1.
									// Example: a face counted 2 scores 3 and beats an edge whose
									// faces are both new, which scores 1.
									int scoreStart = (faceStart == null ? -1 : (nomFaces.ContainsKey(faceStart) ? (nomFaces[faceStart] + 1) : 1));
									int scoreEnd = (faceEnd == null ? -1 : (nomFaces.ContainsKey(faceEnd) ? (nomFaces[faceEnd] + 1) : 1));
									int score = Math.Max(scoreStart, scoreEnd);
									// The highest face score wins. On a tie the lower index wins,
									// which after sorting means the shorter edge.
									if (selectedEdge == null
										|| (faceScore == score && minIndex > edgeIndex)
										|| faceScore < score)
									{
										faceScore = score;
										minIndex = edgeIndex;
										selectedEdge = edge;
									}
								}
								else
								{
									// Without refinement the chain takes the touching edge that
									// comes first in input order.
									if (selectedEdge == null || minIndex > edgeIndex)
									{
										minIndex = edgeIndex;
										selectedEdge = edge;
									}
								}
							}
						}
						// Add checks the master vertices again, so an edge touching only a vertex
						// inside a shared set still joins at an end. The edge is removed from the
						// map either way, so it is never picked twice.
						if (selectedEdge != null)
						{
							nomChain.Add(edgeIndexMapping[selectedEdge].First);
							edgeIndexMapping.Remove(selectedEdge);
							exitWhile = false;

							// update
							if (refineChain)
							{
								IFace faceStart = (selectedEdge.Faces.Count > 0 ? selectedEdge.Faces.GetFirstMember() : null);
								IFace faceEnd = (selectedEdge.Faces.Count > 1 ? selectedEdge.Faces.GetLastMember() : null);

								// This repeats the scoring above, so each face's count goes up by
								// one for every chain edge that lies on it.
								int scoreStart = (faceStart == null ? -1 : (nomFaces.ContainsKey(faceStart) ? (nomFaces[faceStart] + 1) : 1));
								int scoreEnd = (faceEnd == null ? -1 : (nomFaces.ContainsKey(faceEnd) ? (nomFaces[faceEnd] + 1) : 1));
								if (faceStart != null)
								{
									nomFaces[faceStart] = scoreStart;
								}
								if (faceEnd != null)
								{
									nomFaces[faceEnd] = scoreEnd;
								}
							}
						}
					}
				}

				// After the for loop, i equals result.Count, so only the chain seeded below is
				// grown on the next pass.
				base_index = i;

				if (edgeIndexMapping.Keys.Count > 0)
				{
					// Any edge still in the map starts a new chain. Its faces begin with a count
					// of 1.
					IEdge selectedCurve = edgeIndexMapping.Keys.GetFirstMember();
					NominalEdgeChain nomChain = new NominalEdgeChain();
					nomChain.Add(edgeIndexMapping[selectedCurve].First);
					result.Add(nomChain);
					edgeIndexMapping.Remove(selectedCurve);

					if (refineChain)
					{
						Dictionary<IFace, int> nomFaces = new Dictionary<IFace, int>();
						IFace faceStart = (selectedCurve.Faces.Count > 0 ? selectedCurve.Faces.GetFirstMember() : null);
						IFace faceEnd = (selectedCurve.Faces.Count > 1 ? selectedCurve.Faces.GetLastMember() : null);
						if (faceStart != null)
						{
							nomFaces[faceStart] = 1;
						}
						if (faceEnd != null)
						{
							nomFaces[faceEnd] = 1;
						}
						facesInChains.Add(nomFaces);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Adds the nominal edge into the chain, and returns true when it succeeds.
		/// The start or end vertex of the NominalEdge's master edge must be
		/// the start or end master vertex of this chain, unless the chain is empty.
		/// The edge may be added at either end of the chain and in either direction.
		/// </summary>
		/// <param name="nomEdge">A nominal edge to add.</param>
		/// <returns>True when the edge is successfully added, and false when it is not.</returns>
		public virtual bool Add(INominalEdge nomEdge)
		{
			// A closed chain never takes more edges. Because IsClosed is checked first, a chain
			// that closes stops at that point.
			if (nomEdge.IsDeleted || this.IsClosed)
			{
				return false;
			}

			IEdge occEdge = nomEdge.ModelerEdge;
			IVertex occVs = occEdge.Start;
			IVertex occVe = occEdge.End;

			IEdge curveEdge = nomEdge.GetMaster<INominalEdge>().ModelerEdge;
			IVertex vs = curveEdge.Start;
			IVertex ve = curveEdge.End;

			// The first edge sets both ends, keeping its own direction.
			if (this.edgeList.Count == 0)
			{
				this.edgeList.Add(nomEdge);
				this.masterStartVtx = vs;
				this.startVtx = occVs;
				this.masterEndVtx = ve;
				this.endVtx = occVe;
				return true;
			}

			// Topology is compared on master vertices, but the occurrence vertices are stored as
			// well so that positions reflect the occurrence transform.
			if (this.masterStartVtx == vs)
			{
				// The edge's start meets the chain's start, so the edge is put first and runs
				// backward. Its end vertex becomes the chain's new start.
				this.edgeList.Insert(0, nomEdge);
				this.reversedEdges.Add(nomEdge);
				this.masterStartVtx = ve;
				this.startVtx = occVe;
				return true;
			}

			if (this.masterStartVtx == ve)
			{
				this.edgeList.Insert(0, nomEdge);
				this.masterStartVtx = vs;
				this.startVtx = occVs;
				return true;
			}

			if (this.masterEndVtx == vs)
			{
				this.edgeList.Add(nomEdge);
				this.masterEndVtx = ve;
				this.endVtx = occVe;
				return true;
			}

			if (this.masterEndVtx == ve)
			{
				// The edge's end meets the chain's end, so it is appended and runs backward. Its
				// start vertex becomes the chain's new end.
				this.edgeList.Add(nomEdge);
				this.reversedEdges.Add(nomEdge);
				this.masterEndVtx = vs;
				this.endVtx = occVs;
				return true;
			}

			// The edge touches neither end, so the chain is unchanged.
			return false;
		}

		/// <summary>
		/// Checks if the edge is reversed joining in this chain.
		/// The edge must be a member of this chain, but don't have to be an occurrence of this.
		/// </summary>
		/// <param name="edge">The NominalEdge instance to check.
		/// If that edge is not a member of this chain, this method returns false.
		/// </param>
		public bool EdgeReversed(INominalEdge edge)
		{
			// The set holds the instances passed to Add, so both the given edge and its master are
			// looked up.
			return this.reversedEdges.Contains(edge) || this.reversedEdges.Contains(edge.GetMaster<INominalEdge>());
		}
		

		/// <summary>
		/// The list of nominal edges this chain has.
		/// </summary>
		public IList<INominalEdge> Edges
		{
			get
			{
				return edgeList;
			}
		}

		/// <summary>
		/// Returns the first NominalEdge when the chain has at least one element.
		/// Returns Null when the chain has no element.
		/// </summary>
		public INominalEdge FirstNominalEdge
		{
			get
			{
				if (edgeList.Count > 0)
				{
					return edgeList[0];
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the last NominalEdge when the chain has at least one element.
		/// Returns Null when the chain has no element.
		/// </summary>
		public INominalEdge LastNominalEdge
		{
			get
			{
				int num = edgeList.Count;
				if (num > 0)
				{
					return edgeList[num - 1];
				}
				return null;
			}
		}

		/// <summary>
		/// When the start vertex and the end vertex of the chain are the same, or the start position
		/// differs from the origin and equals the end position, this property returns true.
		/// </summary>
		public bool IsClosed
		{
			get
			{
				// Compares occurrence vertices. Single-edge loops have equal start and end
				// vertices, so they count as closed at once.
				if (this.startVtx != null && startVtx == endVtx)
				{
					return true;
				}
				// Falls back on position equality when the vertices are missing or differ, for
				// example when the end points coincide but are separate vertices. The origin is
				// excluded because StartPosition and EndPosition both return it when no geometry
				// is left.
				if (this.StartPosition != Point3D.Origin && this.StartPosition == this.EndPosition)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The start vertex of the chain, taken from the occurrence edge, not from the master edge.
		/// </summary>
		protected IVertex startVtx;

		/// <summary>
		/// The end vertex of the chain, taken from the occurrence edge, not from the master edge.
		/// </summary>
		protected IVertex endVtx;
		
		/// <summary>
		/// The master vertex of startVtx.
		/// </summary>
		protected IVertex masterStartVtx;
		
		/// <summary>
		/// The master vertex of endVtx.
		/// </summary>
		protected IVertex masterEndVtx;

		/// <summary>
		/// This is the ordered list of nominal edges.
		/// </summary>
		protected List<INominalEdge> edgeList = new List<INominalEdge>();

		/// <summary>
		/// Holds the edges, as passed to Add, that run from end to start within the chain's
		/// direction.
		/// </summary>
		protected Set<INominalEdge> reversedEdges = new Set<INominalEdge>();
	}
}
