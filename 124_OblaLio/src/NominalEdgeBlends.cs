/*
 * Applies and removes edge blends (fillets and chamfers) for a chain of nominal edges, and keeps
 * the mapping from nominal edges to the blend faces the modeler creates. Apply asks a subclass for
 * blend details, runs the modeler's blend or chamfer operation, then relates the new faces to the
 * old edges through the label tracker before recording them in edgesToFaces. Delete collects the
 * chain's live faces, records which neighbouring face each blend face touched in filletEdgeMap,
 * lets the subclass remove them, and rebuilds the edge maps from the edges that come back. Both
 * operations recurse into child chains.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	/// <summary>
	/// The base class for all edge blend nominal chains.  This class handles evaluation
	/// for edge blends.
	/// </summary>
	public abstract class NominalEdgeBlends : NominalBlends, INominalEdgeBlends
	{
		#region Members
		protected Set<IFace> unreliableFaces = new Set<IFace>();
		private ICollection<IEvaluation> failSafeEntities = new Collection<IEvaluation>();
		/// <summary>
		/// Nominal edge to the blend faces made from it; filled by SetFace during apply and rebuilt
		/// by UpdateOnDeleted after a delete.
		/// </summary>
		protected MultiValueDictionary<INominalEdge, INominalFace> edgesToFaces;
		/// <summary>
		/// Filled from resultingEdges in UpdateOnDeleted; FindSurvivors uses the stored modeler
		/// edge as the parent when it relates newly found survivor edges in the label tracker.
		/// </summary>
		protected Dictionary<INominalEdge, IEdge> resultNomEdgeToModEdge = new Dictionary<INominalEdge, IEdge>();
		protected bool removeRedundantEdges = true;
		private bool doFailSafe;
		protected IDictionary<INominalFace, Dictionary<INominalFace, INominalEdge>> filletEdgeMap;  //key:face of new fillet, value:dic(key:adjacentFace , value: edge of new fillet belonging to adjacentFace )
		/// <summary>
		/// Nominal edge to its saved EdgeLocation, or null when none is known; FindEdge,
		/// FindSurvivors and FindBestSurvivingEdges fall back on it when survivor tracking finds
		/// nothing.
		/// </summary>
		protected Dictionary<INominalEdge, EdgeLocation> edgesToLocation;
		/// <summary>
		/// Explicit edge list given at construction; while non-null it takes precedence over
		/// edgesToFaces.Keys in NominalEdges.
		/// </summary>
		protected ICollection<INominalEdge> edges;
		/// <summary>
		/// Cleared at the end of every ProcessAppliedResults run.
		/// </summary>
		protected Set<INominalEdge> conflictEdges = new Set<INominalEdge>();
		private bool skipConflictEdges;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs an empty chain.  This base class constructor was marked 
		/// <see langword="protected"/> to ensure that only class specific constructors
		/// are called.
		/// </summary>
		protected NominalEdgeBlends()
		{
			// Every map starts null; SetFace and UpdateOnDeleted create them on first use.
			edgesToFaces = null;
			edgesToLocation = null;
			edges = null;
		}

		/// <summary>
		/// Constructs a chain with a list of edges whose corresponding faces
		/// have not yet been determined.
		/// </summary>
		/// <param name="edges">
		/// The <see cref="ICollection{INominalEdge}"/> that the chain should be created with.
		/// </param>
		/// <param name="signedRadOrDist">
		/// The signed radius of the fillet or distance of the chamfer.
		/// </param>
		protected NominalEdgeBlends(ICollection<INominalEdge> edges, double signedRadOrDist)
			: this()
		{
			// The collection is stored as given, so RemoveEdge later removes from the caller's
			// collection.
			this.edges = edges;
			this.signedRadOrDist = signedRadOrDist;
		}
		#endregion

		protected abstract void MapUntrackedFaces(IReusableLabelTracker reusableLabelTracker, ref IList<IFace> untrackedFaces, ref IDictionary<IEdge, Point3D> untrackedEdgeToMidPnt, out IList<IFace> additionalFaces);

		protected abstract void ResetBlendInfo(INominalFace blendFace);

		/// <summary>
		/// The getter never returns null: an unset map yields a shared empty dictionary, so callers
		/// can call TryGetValue directly.
		/// </summary>
		public IDictionary<INominalFace, Dictionary<INominalFace, INominalEdge>> FilletEdgeMap
		{
			get
			{
				if (filletEdgeMap == null)
				{
					return EmptyDictionary<INominalFace, Dictionary<INominalFace, INominalEdge>>.Default;
				}
				return filletEdgeMap;
			}
			set
			{
				filletEdgeMap = value;
			}
		}

		public bool RemoveRedundantEdges
		{
			get { return removeRedundantEdges; }
			set { removeRedundantEdges = value; }
		}

		public Set<INominalEdge> ConflictEdges
		{
			get { return conflictEdges; }
		}

		public bool SkipConflictEdges
		{
			get { return skipConflictEdges; }
			set { skipConflictEdges = value; }
		}

		#region IBaseBlends Members

		/// <inheritdoc />
		public override BlendType BlendType
		{
			get
			{
				if (IsConstant)
				{
					return BlendType.ConstantRadiusEdgeBlend;
				}
				return BlendType.VariableRadiusEdgeBlend;
			}
		}

		#endregion

		#region IBlendsBase Members

		/// <inheritdoc />
		public override ICollection<INominalFace> NominalFaces
		{
			get
			{
				// When both sources hold faces, the union is built in a Set so a face in both
				// appears once; otherwise the single non-empty collection is returned itself, not
				// a copy.
				if ((faces == null || faces.Count == 0) && (edgesToFaces == null || edgesToFaces.KeyCount == 0))
				{
					return EmptyCollection<INominalFace>.Default;
				}
				if (faces == null || faces.Count == 0)
				{
					return edgesToFaces.Values;
				}
				if (edgesToFaces == null || edgesToFaces.KeyCount == 0)
				{
					return faces;
				}
				var nominalFaces = new Set<INominalFace>(edgesToFaces.Values);
				nominalFaces.AddRange(faces);
				return nominalFaces;
			}
		}

		#endregion

		#region INominalEdgeBlends Members

		/// <inheritdoc />
		public ICollection<INominalEdge> NominalEdges
		{
			// The edges list wins whenever it is non-null, even if it is empty.
			get
			{
				if (edges != null)
				{
					return edges;
				}
				if (edgesToFaces != null)
				{
					return edgesToFaces.Keys;
				}
				return EmptyCollection<INominalEdge>.Default;
			}
		}

		/// <inheritdoc />
		public override ICollection<INominalEdge> AllEdges
		{
			// Child edges come first, in child order, followed by this chain's own edges;
			// duplicates are not removed.
			get
			{
				var result = new List<INominalEdge>();
				foreach (var blend in children)
				{
					result.AddRange(blend.AllEdges);
				}

				result.AddRange(NominalEdges);
				return result;
			}
		}

		public IList<IEvaluation> FailSafeEntities
		{
			get
			{
				// This chain's entities come first, then each child's in reverse child order; the
				// foreach cast requires every child to be a NominalEdgeBlends.
				var failSafeEntities = new List<IEvaluation>();
				failSafeEntities.AddRange(this.failSafeEntities);

				foreach (NominalEdgeBlends child in Walk.InReverse(children))
				{
					failSafeEntities.AddRange(child.FailSafeEntities);
				}
				return failSafeEntities;
			}
		}

		public bool DoFailSafe
		{
			// The getter reads the flag of the topmost NominalEdgeBlends ancestor, while the
			// setter writes only this instance, so a value set on a child with such a parent is
			// never read back.
			get
			{
				NominalEdgeBlends root = this;
				while (root.parent is NominalEdgeBlends)
				{
					root = root.parent as NominalEdgeBlends;
				}
				return root.doFailSafe;
			}
			set { doFailSafe = value; }
		}

		/// <summary>
		/// An edge belongs to the chain if it is listed directly, is a key of edgesToFaces, or is a
		/// survivor of a key whose faces include nomFace.
		/// </summary>
		private bool IsEdgeInThisChain(INominalEdge nomEdge, INominalFace nomFace)
		{
			if (edges != null && edges.Contains(nomEdge))
				return true;

			if (edgesToFaces == null)
			{
				return false;
			}

			if (edgesToFaces.ContainsKey(nomEdge))
			{
				return true;
			}

			//try to check nomEdge is replace of an edge belonging to nomFace
			if (nomFace == null || nomEdge == null)
			{
				return false;
			}
			foreach (var t in edgesToFaces)
			{
				if (t.Value.Contains(nomFace) && t.Key.Survivors.Contains(nomEdge))
				{
					return true;
				}
			}
			return false;
		}

		/// <inheritdoc />
		public override void RemoveFace(INominalFace nomFace)
		{
			if (faces != null && faces.Contains(nomFace))
			{
				faces.Remove(nomFace);
			}
			if (edgesToFaces != null)
			{
				// The loop enumerates a copy of the map because edgesToFaces.Remove changes the
				// original during the loop.
				foreach (var t in new MultiValueDictionary<INominalEdge, INominalFace>(edgesToFaces))
				{
					if (t.Value.Contains(nomFace))
					{
						edgesToFaces.Remove(t.Key, nomFace);
					}
				}
			}
			foreach (var child in children)
			{
				child.RemoveFace(nomFace);
			}
		}

		/// <inheritdoc />
		public override void RemoveEdge(INominalEdge nomEdge)
		{
			if (edges != null && edges.Contains(nomEdge))
			{
				edges.Remove(nomEdge);
			}
			if (edgesToFaces != null && edgesToFaces.ContainsKey(nomEdge))
			{
				edgesToFaces.RemoveKey(nomEdge);
			}
			foreach (var child in children)
			{
				child.RemoveEdge(nomEdge);
			}
		}

		/// <summary>
		/// Creates both maps on first use, then records nomFace for nomEdge unless the tracker can
		/// instead move nomFace's label onto a face already mapped to that edge.
		/// </summary>
		protected void SetFace(INominalEdge nomEdge, INominalFace nomFace, IReusableLabelTracker reusableLabelTracker)
		{
			if (edgesToFaces == null)
			{
				edgesToFaces = new MultiValueDictionary<INominalEdge, INominalFace>();
			}
			if (edgesToLocation == null)
			{
				edgesToLocation = new Dictionary<INominalEdge, EdgeLocation>();
			}

			bool reused = false;
			// The label swap is tried only when the edge is already mapped and nomFace is not yet
			// a value under any edge; otherwise the face is simply added.
			if (edgesToFaces.ContainsKey(nomEdge) && !edgesToFaces.Values.Contains(nomFace))
			{
				// Trick the tracker grand mapping into having an appropriate relation here (in case previous problematic face result got deleted later).
				foreach (var face in edgesToFaces.GetValues(nomEdge))
				{
					if (reusableLabelTracker.TryReplaceFaceLabel(nomFace.Parent, nomFace.ModelerFace, face))
					{
						reused = true;
						break;
					}
				}
			}

			if (!reused)
			{
				edgesToFaces.Add(nomEdge, nomFace);
			}

			// An edge without a location gets a null entry, so FindEdge and FindSurvivors skip the
			// location lookup for it; an existing location is kept.
			if (!edgesToLocation.ContainsKey(nomEdge))
				edgesToLocation[nomEdge] = null;
		}

		/// <inheritdoc />
		public override bool Merge(INominalBlends other)
		{
			// Only edge-blend chains can merge; their faces, including their children's faces, are
			// added one by one.
			if (!(other is INominalEdgeBlends))
			{
				return false;
			}
			foreach (var nomFace in other.AllFaces)
			{
				AddFace(nomFace);
			}
			return true;
		}

		/// <inheritdoc />
		public override bool TryGetFaces(INominalEdge nomEdge, out Set<INominalFace> nomFaces)
		{
			nomFaces = null;
			if (edgesToFaces != null)
			{
				// The result is copied into a new Set; an empty result is reset to null so that a
				// false return always leaves nomFaces null.
				nomFaces = new Set<INominalFace>(edgesToFaces.GetValues(nomEdge));
				if (nomFaces.Count != 0)
				{
					return true;
				}
				nomFaces = null;
			}
			// Children are searched in order and the first hit wins, so this chain's own map
			// shadows any child's.
			foreach (var child in children)
			{
				if (child.TryGetFaces(nomEdge, out nomFaces))
				{
					return true;
				}
			}
			return false;
		}

		/// <inheritdoc />
		public override bool TryGetEdge(INominalFace nomFace, out INominalEdge nomEdge)
		{
			nomEdge = null;

			if (edgesToFaces != null)
			{
				// Returns the first key whose face set contains nomFace, in the map's enumeration
				// order.
				foreach (var pair in edgesToFaces)
				{
					if (pair.Value.Contains(nomFace))
					{
						nomEdge = pair.Key;
						return true;
					}
				}
			}

			foreach (var child in children)
			{
				if (child.TryGetEdge(nomFace, out nomEdge))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lookup order is the edge's own live modeler edge, then the first live survivor, then the
		/// saved location; if all fail it asserts in debug builds and returns null.
		/// </summary>
		public IEdge FindEdge(INominalForm form, INominalEdge nomEdge, IDictionary<INominalEdge, EdgeLocation> edgeLocations)
		{
			var modEdge = form.GetModelerEdge(nomEdge);
			if (modEdge != null && !modEdge.IsDeleted)
			{
				return modEdge;
			}

			foreach (INominalEdge e in nomEdge.Survivors)
			{
				modEdge = form.GetModelerEdge(e);
				if (modEdge != null && !modEdge.IsDeleted)
				{
					return modEdge;
				}
			}

			if (edgesToLocation != null)
			{
				var loc = edgeLocations[nomEdge];
				if (loc != null && loc.TryFindEdge(form, out modEdge))
				{
					return modEdge;
				}
			}

			System.Diagnostics.Debug.Assert(false);
			return null;
		}

		/// <summary>
		/// Gathers every live modeler edge the nominal edge became: its own edge, then its
		/// survivors, then possibly the edge found at its saved location. When the location lookup
		/// fails and more than one edge was found, edges whose convexity is opposite to the saved
		/// one are removed.
		/// </summary>
		protected ICollection<IEdge> FindSurvivors(INominalForm form, INominalEdge nomEdge, IDictionary<INominalEdge, EdgeLocation> edgeLocations, IReusableLabelTracker reusableLabelTracker)
		{
			bool alive = false;
			bool foundClosedEdge = false;
			Set<IEdge> results = new Set<IEdge>();

			IEdge edge = form.GetModelerEdge(nomEdge);
			if (edge != null && !edge.IsDeleted)
			{
				results.Add(edge);
				alive = true;
				// An edge whose start and end vertices are the same is closed; the flag later
				// stops a closed location edge from being added a second time.
				if (edge.Start == edge.End)
				{
					foundClosedEdge = true;
				}
			}

			IEdge surviveEdge = null;
			IEdge createEdge = null;
			this.resultNomEdgeToModEdge.TryGetValue(nomEdge, out createEdge);

			foreach (INominalEdge surv in nomEdge.Survivors)
			{
				surviveEdge = form.GetModelerEdge(surv);
				if (surviveEdge != null && !surviveEdge.IsDeleted)
				{
					if (!results.Contains(surviveEdge))
					{
						results.Add(surviveEdge);
						alive = true;
						if (surviveEdge.Start == surviveEdge.End)
						{
							foundClosedEdge = true;
						}
						// Each new survivor is made a child of the edge recorded in
						// resultNomEdgeToModEdge, unless the tracker already has a parent for it.
						if (reusableLabelTracker != null && createEdge != null)
						{
							if (!reusableLabelTracker.ContainsChild(surviveEdge))
							{
								reusableLabelTracker.SetRelation(surviveEdge, createEdge);
							}
						}
					}
				}
			}

			var location = edgesToLocation == null ? null : edgeLocations[nomEdge];
			if (location != null)
			{
				if (location.TryFindEdge(form, out surviveEdge))
				{
					// The location edge is added only if it is not already present and touches the
					// old edge, and, for a closed location, only if no closed survivor was found.
					// It is related in the tracker only when nothing alive was found before it.
					if ((!location.IsClosedEdge || !foundClosedEdge) && !results.Contains(surviveEdge) && ConnectedWithSurvivor(nomEdge, surviveEdge))
					{
						results.Add(surviveEdge);
						if (!alive && reusableLabelTracker != null && createEdge != null)
						{
							if (!reusableLabelTracker.ContainsChild(surviveEdge))
							{
								reusableLabelTracker.SetRelation(surviveEdge, createEdge);
							}
						}
					}
				}
				else
				{
					// Example: saved location Convex, results {A Convex, B Concave, C Concave
					// coincident with A}. A is consistent, B is removed, and C stays because it
					// coincides with A. If no result is consistent, all of them are kept.
					if (results.Count > 1)
					{
						EdgeConvexity locConv = location.Convexity;
						Set<IEdge> consistentResults = new Set<IEdge>();
						foreach (var surv in results)
						{
							if (!IsOppositeConvexity(locConv, surv.Convexity))
							{
								consistentResults.Add(surv);
							}
						}
						if (!CollectionHelper.IsEmpty(consistentResults))
						{
							// Removals go through the modifier because the same results set is
							// being enumerated.
							using (CollectionModifier<IEdge> mod = CollectionHelper.GetModifier(results))
							{
								foreach (var surv in results)
								{
									if (!consistentResults.Contains(surv))
									{
										bool duplicateCoincident = false;
										foreach (var consistent in consistentResults)
										{
											if (GeometryComparisonHelper.CoincidentForms(surv, consistent))
											{
												duplicateCoincident = true;
												break;
											}
										}

										if (!duplicateCoincident)
										{
											mod.Remove(surv);
										}
									}
								}
							}
						}
					}
				}
			}
			return results;
		}

		#endregion

		/// <summary>
		/// Determines whether a nominal edge is connected with another modeler edge.
		/// </summary>
		private static bool ConnectedWithSurvivor(INominalEdge nomEdge, IEdge surviveEdge)
		{
			// A deleted nominal edge has no modeler edge to compare against, so the location edge
			// is accepted.
			if (nomEdge.IsDeleted)
				return true;

			IEdge nominalEdge = nomEdge.ModelerEdge;
			// Connection means sharing at least one vertex, tested by reference equality of the
			// vertex objects.
			if (nominalEdge.Start == surviveEdge.Start ||
				nominalEdge.Start == surviveEdge.End ||
				nominalEdge.End == surviveEdge.Start ||
				nominalEdge.End == surviveEdge.End)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only a Convex/Concave pair in either order counts as opposite; any other convexity value
		/// yields false.
		/// </summary>
		public static bool IsOppositeConvexity(EdgeConvexity convexityA, EdgeConvexity convexityB)
		{
			if (convexityA == EdgeConvexity.Convex && convexityB == EdgeConvexity.Concave)
			{
				return true;
			}
			if (convexityA == EdgeConvexity.Concave && convexityB == EdgeConvexity.Convex)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps each live survivor to the old edge it came from; a later old edge that shares a
		/// survivor overwrites the earlier entry, and location matches from
		/// EdgeLocation.FindBestMatch overwrite both.
		/// </summary>
		public bool FindBestSurvivingEdges(INominalForm form, out IDictionary<INominalEdge, INominalEdge> newEdgeToOldEdges)
		{
			var oldNominalEdges = new List<INominalEdge>(NominalEdges);
			newEdgeToOldEdges = new Dictionary<INominalEdge, INominalEdge>();
			foreach (var nominalEdge in oldNominalEdges)
			{
				foreach (INominalEdge survivalEdge in nominalEdge.Survivors)
				{
					if (!survivalEdge.IsDeleted)
					{
						newEdgeToOldEdges[survivalEdge] = nominalEdge;
					}
				}
			}

			if (edgesToLocation != null)
			{
				IDictionary<INominalEdge, INominalEdge> matches = null;
				EdgeLocation.FindBestMatch(edgesToLocation, form, out matches);
				foreach (KeyValuePair<INominalEdge, INominalEdge> pair in matches)
				{
					newEdgeToOldEdges[pair.Key] = pair.Value;
				}
			}


			return (newEdgeToOldEdges.Count != 0);
		}

		/// <summary>
		/// ProcessAppliedResults and UpdateOnApplied run even when DoApply applied nothing. A child
		/// that applies successfully makes the whole result true.
		/// </summary>
		public override bool Apply(INominalForm form, IReusableLabelTracker reusableLabelTracker)
		{
			IDictionary<IEdge, INominalEdge> allEdges;
			ICollection<IBlendedEdge> blendedEdges = null;
			IDictionary<IEdge, Point3D> untrackedEdgeToMidPnt;
			IList<IFace> untrackedFaces;
			IMultiValueDictionary<INominalEdge, INominalFace> nomEdgeSupports;

			bool result = DoApply(form, reusableLabelTracker, out allEdges, out nomEdgeSupports, out blendedEdges,
				out untrackedEdgeToMidPnt, out untrackedFaces);

			if (result)
				removed = false;

			ProcessAppliedResults(form, reusableLabelTracker, blendedEdges, ref untrackedEdgeToMidPnt, ref untrackedFaces, ref nomEdgeSupports, ref allEdges);

			UpdateOnApplied();

			foreach (var child in children)
			{
				if (child.Apply(form, reusableLabelTracker))
					result = true;
			}

			return result;
		}

		/// <summary>
		/// Converts a symmetric chamfer distance pair using the angle between the two faces at the
		/// edge's midpoint. For perpendicular faces the normals are PI/2 apart, so angle = PI/2 and
		/// 1 and 1 stay 1 and 1. For normals PI/3 apart, angle = 2PI/3, dd = sqrt(3), both temp
		/// angles are PI/6, and 1 and 1 become sqrt(3) and sqrt(3).
		/// </summary>
		private bool GetParaSolidConstChamperRanges(INominalForm form, IEdge edge, ref double leftDistance, ref double rightDistance)
		{
			// Edges without exactly two faces, or edges whose location entry is missing or null,
			// return false and leave both distances as passed in.
			if (edge.Faces.Count != 2) return false;

			INominalEdge nomEdge = form.GetDesignEdge(edge);
			if (edgesToLocation != null && (!edgesToLocation.ContainsKey(nomEdge) || edgesToLocation[nomEdge] == null))
			{
				return false;
			}

			INominalFace leftNomFace, rightNomFace;
			if (edgesToLocation == null)
			{
				leftNomFace = nomEdge.Faces.GetFirstMember();
				rightNomFace = nomEdge.Faces.GetLastMember();
			}
			else
			{
				leftNomFace = edgesToLocation[nomEdge].Left;
				rightNomFace = edgesToLocation[nomEdge].Right;
			}
			IFace leftFace = leftNomFace.ModelerFace;
			IFace rightFace = rightNomFace.ModelerFace;

			double left = leftDistance;
			double right = rightDistance;
			Direction leftDir = FaceGeometry.Normal(leftFace, edge.MidPoint);
			Direction rightDir = FaceGeometry.Normal(rightFace, edge.MidPoint);

			double angle = AngleHelper.GetAngle(leftDir, rightDir);
			// The angle between the normals is turned into the angle between the faces at the
			// edge, which is the triangle angle opposite dd.
			angle = Math.PI - angle;

			// Law of cosines: dd is the third side of the triangle whose other two sides are left
			// and right.
			double dd = Math.Sqrt(left * left + right * right - 2 * left * right * Math.Cos(angle));

			// Law of sines gives the triangle angles opposite the left and right sides.
			double tempAngle1 = Math.Asin(left * Math.Sin(angle) / dd);
			double tempAngle2 = Math.Asin(right * Math.Sin(angle) / dd);

			rightDistance = dd * Math.Cos(tempAngle1) / Math.Sin(tempAngle1 + tempAngle2);
			leftDistance = dd * Math.Cos(tempAngle2) / Math.Sin(tempAngle1 + tempAngle2);

			return true;
		}

		/// <summary>
		/// Every out value is set before the early return, so ProcessAppliedResults can run on
		/// empty collections when no blend details come back.
		/// </summary>
		private bool DoApply(INominalForm form, IReusableLabelTracker reusableLabelTracker, out IDictionary<IEdge, INominalEdge> allEdges,
			out IMultiValueDictionary<INominalEdge, INominalFace> nomEdgeSupports, out ICollection<IBlendedEdge> blendedEdges, out IDictionary<IEdge, Point3D> untrackedEdgeToMidPnt, out IList<IFace> untrackedFaces)
		{
			nomEdgeSupports = new MultiValueDictionary<INominalEdge, INominalFace>();
			allEdges = new Dictionary<IEdge, INominalEdge>();
			untrackedEdgeToMidPnt = new Dictionary<IEdge, Point3D>();
			blendedEdges = EmptyList<IBlendedEdge>.Default;
			untrackedFaces = EmptyList<IFace>.Default;
			bool result = false;

			IList<IBlendDetails> blendDetails = UpdateOnApply(form, reusableLabelTracker);
			if (blendDetails == null || blendDetails.Count == 0)
			{
				return false;
			}

			foreach (var blendDetail in blendDetails)
			{
				foreach (IEdge modEdge in blendDetail.Edges)
				{
					var nomEdge = form.GetDesignEdge(modEdge);
					allEdges[modEdge] = nomEdge;
					// Supports are the faces the original edge separated; MapTrackedFaces uses
					// them to choose between several new faces made from one edge.
					nomEdgeSupports.AddRange(nomEdge, nomEdge.Faces);

					// Handle "untracked" faces.  These are faces which have surfaces that
					// do not track their trim ownership. For these we try to guess ownership,
					// and then use labels if one is discovered.
					untrackedEdgeToMidPnt[modEdge] = modEdge.MidPoint;
				}
			}

			// Faces the tracker has already created are recorded before blending, so that
			// afterwards only faces new to this operation are treated as untracked.
			var trackedFaces = new List<IFace>(reusableLabelTracker.CreatedFaces);

			if (BlendType == BlendType.Chamfer)
			{
				IList<IBlendDetails> tmpBlendDetails = new List<IBlendDetails>(blendDetails);
				if (DefaultModeler.IsParasolid)
				{
					tmpBlendDetails.Clear();
					foreach (var blendDetail in blendDetails)
					{
						IBlendDetails tmpDetl = blendDetail;
						// An asymmetric chamfer, with a non-zero right distance different from the
						// left, is passed on unchanged.
						if (!Accuracy.LengthIsZero(blendDetail.RightDistance) && !Accuracy.EqualDoubles(blendDetail.LeftDistance, blendDetail.RightDistance))
						{
							tmpBlendDetails.Add(tmpDetl);
						}
						else
						{
							Set<IList<IEdge>> closedLoops = null;
							Set<IEdge> contactEdges = null;
							// A symmetric detail whose edges form at least one closed loop is also
							// kept whole; otherwise it is split into one detail per edge.
							if (EdgeHelper.TryGetClosedLoops(blendDetail.Edges, out closedLoops, out contactEdges) && closedLoops.Count >= 1)
							{
								tmpBlendDetails.Add(tmpDetl);
							}
							else
							{
								foreach (IEdge edge in blendDetail.Edges)
								{
									// A spline edge gets its own detail with the original
									// distances, unconverted.
									if (edge.Curve.IsGeometry<ISpline>())
									{
										tmpBlendDetails.Add(new BlendDetails(CollectionHelper.Create(edge), blendDetail.LeftDistance, blendDetail.RightDistance, blendDetail.EdgeToChamferStops));
										continue;
									}
									double leftDis = blendDetail.LeftDistance;
									double rigDis = blendDetail.RightDistance;
									// A zero right distance means symmetric, so the left distance
									// is used for both sides before conversion.
									if (Accuracy.LengthIsZero(rigDis))
									{
										rigDis = leftDis;
									}
									// The bool result is not checked; when the conversion
									// declines, the detail keeps the distances set just above.
									GetParaSolidConstChamperRanges(form, edge, ref leftDis, ref rigDis);
									tmpDetl = new BlendDetails(CollectionHelper.Create(edge), leftDis, rigDis, blendDetail.EdgeToChamferStops);
									tmpBlendDetails.Add(tmpDetl);
								}
							}
						}
					}
				}
				blendedEdges = form.Body.ChamferEdges(tmpBlendDetails, reusableLabelTracker);
			}
			else
			{
				blendedEdges = form.Body.BlendEdges(blendDetails, reusableLabelTracker);
				// After a fillet, a tiny closed loop left on a blend face may leave sliver planar
				// faces, which are then given the blend face's surface.
				RemoveSmallPlanerFacesInFullFillet(blendDetails, blendedEdges, reusableLabelTracker);
			}


			if (blendedEdges.Count > 0)
			{
				removed = false;
				result = true;
			}

			// The order of blendedEdges matters to ProcessAppliedResults, which assigns faces in
			// this order.
			blendedEdges = OrderBlendEdges(blendedEdges, allEdges.Keys);

			untrackedFaces = new List<IFace>(reusableLabelTracker.CreatedFaces);
			CollectionHelper.RemoveRange(untrackedFaces, trackedFaces);  // custom grand mapping ensures relation for passed in tracked faces

			return result;
		}

		/// <summary>
		/// Acts only when the chain's signed radius is greater than the first detail's radius. For
		/// each live blend face with more than one closed loop, it takes the loop with the shortest
		/// total length; if that is under 1e-5, the faces joined through it on the side away from
		/// the blend face are given the blend face's surface, provided all of them are tiny planes.
		/// </summary>
		private void RemoveSmallPlanerFacesInFullFillet(IList<IBlendDetails> details, ICollection<IBlendedEdge> blendedEdges, IReusableLabelTracker reusableTracker)
		{
			if (details == null || details.Count == 0 || blendedEdges == null || blendedEdges.Count == 0)
				return;

			IBlendDetails firstDetail = details.GetFirstMember();
			if (signedRadOrDist <= firstDetail.Radius)
				return;

			foreach (var blendedEdge in blendedEdges)
			{
				if (!blendedEdge.Face.IsDeleted)
				{
					Set<IList<IEdge>> closedLoops;
					Set<IEdge> contactEdges;
					if (EdgeHelper.TryGetClosedLoops(blendedEdge.Face.Edges, out closedLoops, out contactEdges) && closedLoops.Count > 1)
					{
						double minLength = double.MaxValue;
						IList<IEdge> minSmallEdges = null;
						foreach (IList<IEdge> edges in closedLoops)
						{
							double length = 0.0;
							foreach (IEdge edge in edges)
							{
								length += edge.Length;
							}
							if (length < minLength)
							{
								minLength = length;
								minSmallEdges = edges;
							}
						}
						if (minLength < 1e-5)
						{
							IEdge edge = minSmallEdges.GetFirstMember();
							IFace faceA = edge.Faces.GetFirstMember();
							IFace faceB = edge.Faces.GetLastMember();
							// A loop edge with the same face on both sides ends the whole method,
							// so later blended edges are not examined.
							if (faceA == faceB)
								return;
							IFace tFace = faceA != blendedEdge.Face ? faceA : faceB;
							ICollection<IFace> firstConnectedFaces;
							if (EdgeHelper.TryGetConnectedFacesByClosedLoop(tFace, minSmallEdges, out firstConnectedFaces))
							{
								if (this.AreAllSmallPlanarFaces(firstConnectedFaces))
								{
									ICollection<IFaceGeometry> facesGeometry = new List<IFaceGeometry>();
									foreach (IFace tmpFace in firstConnectedFaces)
									{
										facesGeometry.Add(new FaceGeometry(tmpFace, ((blendedEdge.Face)).Surface, tmpFace.IsReversed));
									}
									ICollection<IEdgeGeometry> edgesGeometry = EmptyCollection<IEdgeGeometry>.Default;
									ICollection<IVertexGeometry> vertexGeometry = EmptyCollection<IVertexGeometry>.Default;
									tFace.Body.ReplaceFaceGeometry(facesGeometry, edgesGeometry, vertexGeometry, null, null, reusableTracker, null);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true for an empty collection; otherwise every face must be a plane with area at
		/// most 1e-8.
		/// </summary>
		private bool AreAllSmallPlanarFaces(ICollection<IFace> faces)
		{
			foreach (IFace face in faces)
			{
				if (face.SurfaceType != SurfaceType.Plane || face.Area > 1e-8)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Subclasses must override this to return the blend details to apply; the base version
		/// throws.
		/// </summary>
		protected virtual IList<IBlendDetails> UpdateOnApply(INominalForm form, IReusableLabelTracker reusableLabelTracker)
		{
			throw Error.AbstractMemberException(this);
		}

		/// <summary>
		/// Puts blended edges in the order of the input edges, and appends any that match no input
		/// edge in their original order; each slot is nulled once used so an entry is never added
		/// twice.
		/// </summary>
		private ICollection<IBlendedEdge> OrderBlendEdges(ICollection<IBlendedEdge> blendedEdges, ICollection<IEdge> edges)
		{
			if (blendedEdges == null || blendedEdges.Count == 0 || edges == null || edges.Count == 0)
			{
				return blendedEdges;
			}

			List<IBlendedEdge> orderedBlendEdges = new List<IBlendedEdge>(blendedEdges.Count);
			List<IBlendedEdge> tmpBlendEdges = new List<IBlendedEdge>(blendedEdges);
			foreach (IEdge edge in edges)
			{
				for (int index = 0; index < tmpBlendEdges.Count; index++)
				{
					var blendEdge = tmpBlendEdges[index];
					if (blendEdge != null && blendEdge.Edge == edge)
					{
						orderedBlendEdges.Add(blendEdge);
						tmpBlendEdges[index] = null;
					}
				}
			}
			foreach (var blendEdge in tmpBlendEdges)
			{
				if (blendEdge != null)
				{
					orderedBlendEdges.Add(blendEdge);
				}
			}
			return orderedBlendEdges;
		}

		/// <summary>
		/// Order matters here: tracked faces are related first, then the subclass maps untracked
		/// ones, and the tracker is applied before any design face is read through
		/// form.GetDesignFace.
		/// </summary>
		private void ProcessAppliedResults(INominalForm form, IReusableLabelTracker reusableLabelTracker, ICollection<IBlendedEdge> blendedEdges, ref IDictionary<IEdge, Point3D> untrackedEdgeToMidPnt, ref IList<IFace> untrackedFaces, ref IMultiValueDictionary<INominalEdge, INominalFace> nomEdgeSupports, ref IDictionary<IEdge, INominalEdge> modEdgeToNomEdge)
		{
			MapTrackedFaces(blendedEdges, modEdgeToNomEdge, nomEdgeSupports, reusableLabelTracker, ref untrackedFaces, ref untrackedEdgeToMidPnt);

			IList<IFace> delayProcessFaces = null;
			MapUntrackedFaces(reusableLabelTracker, ref untrackedFaces, ref untrackedEdgeToMidPnt, out delayProcessFaces);

			reusableLabelTracker.Apply(null);

			foreach (var blendEdge in blendedEdges)
			{
				IEdge oldEdge = blendEdge.Edge;
				IFace newFace = blendEdge.Face;
				if (newFace != null)
				{
					INominalFace nomFace = form.GetDesignFace(newFace);
					if (BlendType == BlendType.Chamfer)
					{
						ResetBlendInfo(nomFace);
					}
					INominalEdge nomEdge = null;

					if (oldEdge != null)
					{
						modEdgeToNomEdge.TryGetValue(oldEdge, out nomEdge);
					}
					if (nomEdge == null)
					{
						// A face with no known source edge is added to the chain only when the
						// chain has edges at all.
						if (!(NominalEdges.Count > 0))
							continue;

						AddFace(nomFace);
					}
					else
					{
						if (!IsEdgeInThisChain(nomEdge, nomFace))
							continue;

						SetFace(nomEdge, nomFace, reusableLabelTracker);
						// SetFace may move a label onto an existing face, so the design face is
						// read again before it is used.
						nomFace = form.GetDesignFace(newFace);
					}
					MapAdjEdgeSurvivors(nomEdge, nomFace);

					ResetBlendInfo(nomFace);
				}
			}
			// Faces held back by MapUntrackedFaces are added only once the other faces have been
			// processed, and only when they resolve to a design face.
			foreach (var modFace in delayProcessFaces)
			{
				INominalFace nomFace = form.GetDesignFace(modFace);
				if (nomFace != null)
				{
					if (NominalEdges.Count > 0)
					{
						AddFace(nomFace);
					}
				}
			}

			conflictEdges.Clear();

		}

		protected virtual void UpdateOnApplied()
		{
		}

		/// <summary>
		/// Relates each blend face to the old edge it came from. Where one old edge produced
		/// several faces, each face is scored by how often it is adjacent to the edge's live
		/// support faces, and the groups scoring 2, then 1, then 0 are related in that order. The
		/// last argument is false until an earlier group has set a relation.
		/// </summary>
		private void MapTrackedFaces(ICollection<IBlendedEdge> trackedblendedEdges, IDictionary<IEdge, INominalEdge> allEdges,
							IMultiValueDictionary<INominalEdge, INominalFace> nomEdgeSupports, IReusableLabelTracker reusableLabelTracker, ref IList<IFace> untrackedFaces, ref IDictionary<IEdge, Point3D> untrackedEdgeToMidPnt)
		{
			IMultiValueDictionary<IEdge, IFace> trackedEdgeToFace = new MultiValueDictionary<IEdge, IFace>();
			foreach (var blendEdge in trackedblendedEdges)
			{
				IEdge oldEdge = blendEdge.Edge;
				IFace newFace = blendEdge.Face;
				if (oldEdge != null && newFace != null)
				{
					// A face or edge that the modeler reported is removed from the untracked
					// collections, so MapUntrackedFaces only guesses for what remains.
					if (untrackedEdgeToMidPnt.ContainsKey(oldEdge))
					{
						untrackedEdgeToMidPnt.Remove(oldEdge);
					}
					if (untrackedFaces.Contains(newFace))
					{
						untrackedFaces.Remove(newFace);
					}
					trackedEdgeToFace.Add(oldEdge, newFace);
				}
			}

			// Edit edge with multiple faces.
			foreach (var mapPair in trackedEdgeToFace)
			{
				IEdge key = mapPair.Key;
				bool tracked = false;
				if (mapPair.Value.Count > 1)
				{
					INominalEdge nomEdge;
					if (!allEdges.TryGetValue(key, out nomEdge))
						continue;

					Set<INominalFace> nomFaces =
					new Set<INominalFace>(
					Walk.Filter(nomEdgeSupports.GetValues(nomEdge),
					nomFace =>
					{
						if (nomFace.IsDeleted) return false;
						return true;
					}));
					if (nomFaces.Count > 0)
					{
						IMultiValueDictionary<int, IFace> relationCrity = new MultiValueDictionary<int, IFace>();
						foreach (var modFace in mapPair.Value)
						{
							int count = 0;
							foreach (var nomFace in nomFaces)
							{
								foreach (var supportFace in nomFace.ModelerFace.AdjacentFaces)
								{
									if (supportFace == modFace)
									{
										count++;
									}
								}
							}
							// Example: face A adjacent to both supports scores 2, and face B
							// adjacent to one scores 1; A is related with false and B with true.
							// Faces scoring above 2 are not related in this loop.
							relationCrity.Add(count, modFace);
						}
						foreach (var value in relationCrity.GetValues(2))
						{
							tracked = true;
							reusableLabelTracker.SetRelation(value, key, false);
						}
						bool writeTag = tracked;
						foreach (var value in relationCrity.GetValues(1))
						{
							tracked = true;
							reusableLabelTracker.SetRelation(value, key, writeTag);
						}
						writeTag = tracked;
						foreach (var value in relationCrity.GetValues(0))
						{
							tracked = true;
							reusableLabelTracker.SetRelation(value, key, writeTag);
						}
					}
				}
				// A single face, or a multi-face edge for which nothing was related, falls back to
				// relating the last face.
				if (!tracked)
				{
					reusableLabelTracker.SetRelation(mapPair.Value.GetLastMember(), key);
				}
			}
		}

		/// <summary>
		/// For each chain face that has an entry in filletEdgeMap, looks at the edges of the new
		/// blend face. If such an edge borders a recorded neighbour face and has a larger Id than
		/// the edge recorded for that neighbour, a replacement between the two edges' monikers is
		/// added to the document.
		/// </summary>
		private void MapAdjEdgeSurvivors(INominalEdge blendedEdge, INominalFace blendFace)
		{
			Set<INominalFace> nomFaces;
			if (blendedEdge != null && TryGetFaces(blendedEdge, out nomFaces))
			{
				foreach (INominalFace nomFace in nomFaces)  //nomFaces belong to blending chain
				{
					Dictionary<INominalFace, INominalEdge> edgeMaps = null;
					if (FilletEdgeMap.TryGetValue(nomFace, out edgeMaps))
					{
						foreach (INominalEdge adjEdge in blendFace.Edges)
						{
							foreach (INominalFace otherFace in adjEdge.Faces)
							{
								INominalEdge newEdge = null;
								if (otherFace != blendFace && edgeMaps.TryGetValue(otherFace, out newEdge) && adjEdge.Id > newEdge.Id)
								{
									adjEdge.Context.Document.AddReplacement(newEdge.Moniker, adjEdge.Moniker);
									break;
								}
							}
						}
					}
				}
			}
		}

		public override bool Delete(IReusableLabelTracker tracker, IModelerStatus status)
		{
			// Children are deleted in reverse order. A failed child that has faces, none of them
			// deleted, while the chain has more than one child, stops the delete before this
			// chain's own faces are touched.
			int childFilletCount = 0;
			bool success = false;
			foreach (var blend in Walk.InReverse(children))
			{
				if (!CollectionHelper.IsEmpty(NominalHelper.GetAliveNomFaces(blend.AllFaces)))
				{
					childFilletCount++;
				}
				if (blend.Delete(tracker, status))
				{
					success = true;
				}
				else if (blend != this && children.Count != 1 && !CollectionHelper.IsEmpty(blend.AllFaces))
				{
					bool hasDeletedFaces = false;
					foreach (INominalFace nf in blend.NominalFaces)
					{
						if (nf.IsDeleted)
						{
							hasDeletedFaces = true;
							break;
						}
					}
					if (!hasDeletedFaces)
					{
						return success;
					}
				}
			}
			// If no child succeeded but some child still had live faces, this chain's own faces
			// are left in place.
			if (!success && childFilletCount > 0)
			{
				return success;
			}
			var faceList = UpdateOnDelete();
			if (faceList.Count == 0)
			{
				return success;
			}

			MultiValueDictionary<INominalEdge, INominalFace> resultingEdges = null;

			// The fail-safe flag comes from the root chain, and the entities produced are stored
			// on this chain, where FailSafeEntities reads them.
			if (DeleteInternal(faceList, tracker, out resultingEdges, status, this.DoFailSafe, out failSafeEntities))
			{
				success = removed = true;
				UpdateOnDeleted(resultingEdges);
			}


			return success;
		}

		protected virtual bool DeleteInternal(ICollection<INominalFace> fillets, IReusableLabelTracker tracker, out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges, IModelerStatus status, bool doFailSafe, out ICollection<IEvaluation> failSafeEntities)
		{
			throw Error.AbstractMemberException(this);
		}

		/// <summary>
		/// Rebuilds filletEdgeMap from scratch and returns the live faces to delete: all of them
		/// for a chamfer, otherwise faces listed in this chain plus any non-planar face. A root
		/// chain scans AllFaces, while a child scans only its own faces.
		/// </summary>
		protected virtual IList<INominalFace> UpdateOnDelete()
		{
			List<INominalFace> result = new List<INominalFace>();
			filletEdgeMap = new Dictionary<INominalFace, Dictionary<INominalFace, INominalEdge>>();
			var nominalFaces = Parent != null ? NominalFaces : AllFaces;
			foreach (INominalFace nomFace in nominalFaces)
			{
				if (nomFace.IsDeleted)
					continue;

				if (BlendType == BlendType.Chamfer || NominalFaces.Contains(nomFace) || nomFace.ModelerFace.SurfaceType != SurfaceType.Plane)
				{
					result.Add(nomFace);
					Dictionary<INominalFace, INominalEdge> edgeMaps = new Dictionary<INominalFace, INominalEdge>();
					foreach (var nomEdge in nomFace.Edges)
					{
						// For each edge, the first adjacent face that is not itself a blend face
						// and not yet recorded is mapped to that edge, and the remaining faces of
						// that edge are skipped.
						foreach (var adjFace in nomEdge.Faces)
						{
							bool isFilletFace = false;
							if (BlendType != BlendType.Chamfer)
							{
								isFilletFace = Fillet3DHelper.IsFilletFace(adjFace);
							}
							else
							{
								isFilletFace = Chamfer3DHelper.IsChamferFace(adjFace);
							}
							if (!isFilletFace && !edgeMaps.ContainsKey(adjFace))
							{
								edgeMaps.Add(adjFace, nomEdge);
								break;
							}
						}
					}

					if (edgeMaps.Count != 0)
					{
						filletEdgeMap.Add(nomFace, edgeMaps);
					}
				}
			}
			return result;
		}

		protected virtual void UpdateOnDeleted(MultiValueDictionary<INominalEdge, INominalFace> resultingEdges)
		{
			// Do this so that any future calls to TryGetFace get the updated information
			faces = null;
			// All lookup state is replaced, so later lookups see only the edges returned by the
			// delete, each with a fresh location and its current modeler edge.
			edges = null;
			edgesToLocation = new Dictionary<INominalEdge, EdgeLocation>();
			edgesToFaces = new MultiValueDictionary<INominalEdge, INominalFace>();
			resultNomEdgeToModEdge = new Dictionary<INominalEdge, IEdge>();
			foreach (var key in resultingEdges.Keys)
			{
				edgesToFaces.AddRange(key, resultingEdges.GetValues(key));
				resultNomEdgeToModEdge[key] = key.ModelerEdge;
			}
			foreach (var key in edgesToFaces.Keys)
			{
				edgesToLocation[key] = EdgeLocation.Create(key, false);
			}
		}

		/// <summary>
		/// Copies each collection into a new container, so later changes to one chain's maps do not
		/// reach the other; the edges and faces inside are shared.
		/// </summary>
		protected void CopyDataTo(NominalEdgeBlends newChain)
		{
			if (newChain == null)
			{
				return;
			}
			base.CopyDataTo(newChain);

			if (edgesToFaces != null)
			{
				// The location map is copied only alongside edgesToFaces and is read as non-null
				// whenever edgesToFaces is set.
				newChain.edgesToLocation = new Dictionary<INominalEdge, EdgeLocation>(edgesToLocation);
				newChain.edgesToFaces = new MultiValueDictionary<INominalEdge, INominalFace>();
				foreach (var kvp in edgesToFaces)
				{
					foreach (var face in kvp.Value)
					{
						newChain.edgesToFaces.Add(kvp.Key, face);
					}
				}
			}

			newChain.edges = edges == null ? null : new List<INominalEdge>(edges);
			newChain.conflictEdges = new Set<INominalEdge>(conflictEdges);
			newChain.skipConflictEdges = skipConflictEdges;
			newChain.resultNomEdgeToModEdge = new Dictionary<INominalEdge, IEdge>(this.resultNomEdgeToModEdge);
		}
	}
}
