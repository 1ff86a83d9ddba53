/*
 * A sheet-metal junction evaluation that keeps none of its own settings: every property reads or
 * writes the definition it was built from, and edges and faces are stored as monikers that are
 * resolved against this evaluation's context each time they are asked for. The static Create
 * overloads check the edges and faces, turn the faces into monikers, build a new definition under
 * the parent part's definition and return its evaluation in the parent's context. Bend properties
 * are worked out from the first qualifying bend face and kept in a cache helper. Related bend and
 * corner reliefs are found through thickness faces next to the junction faces, and copying onto a
 * folded sheet-metal part re-creates the junction on the copied body's faces and edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Implementation built on top of SheetMetalJunctionDef
	/// </summary>
	public class SheetMetalJunction : Evaluation, ISheetMetalJunction
	{
		/// <summary>
		/// Holds the bend properties; GetBendProperties fills it through Update and then reads
		/// Data, which may be null.
		/// </summary>
		CachedData<BendProperties> cachedBendProperties;
		/// <summary>
		/// Backs GetChildren.
		/// </summary>
		CachedChildren cachedChildren = new CachedChildren(true);

		protected internal SheetMetalJunction(IEvalContext context, ISheetMetalJunctionDef def)
			: base(context, def)
		{
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The instance must be an ITransformInstance, otherwise the cast throws
			// InvalidCastException.
			return new SheetMetalJunctionOcc((ITransformInstance)instance, this);
		}

		public IMoniker<ISheetMetalJunction> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISheetMetalJunction>(sourceContext);
		}

		public IMoniker<ISheetMetalJunction> Moniker
		{
			get { return GetMoniker<ISheetMetalJunction>(Context); }
		}

		public ISheetMetalJunctionDef Definition
		{
			get { return (ISheetMetalJunctionDef)base.Definition; }
		}

		public IPart Parent
		{
			get { return (IPart)base.Parent; }
			set { base.Parent = value; }
		}

		public System.Collections.Generic.ICollection<INominalFace> Faces
		{
			// Resolves the definition's face monikers in this context on every access, so the
			// result follows later changes to the definition.
			get { return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<INominalFace>(Context, Definition.Faces)); }
		}

		public void ReplaceFaces(ICollection<INominalFace> nomFaces)
		{
			// Only the faces' monikers are stored, and they are resolved again whenever Faces is
			// read.
			Definition.ReplaceFaces(GetMonikers(nomFaces));
		}

		public BendProperties GetBendProperties()
		{
			// The delegate yields null when the junction is not a bend, the part has no
			// sheet-metal behavior, no bend geometry is found, the inner radius is missing (unless
			// the geometry is a generalized cone) or the arc angle cannot be computed.
			cachedBendProperties.Update(this, delegate ()
			{
				if (Type != SheetMetalJunctionType.Bend)
				{
					return null;
				}

				SheetMetalBendGeometry bendGeom = null;

				ISheetMetalBehavior partSheetMetal = SheetMetalBehavior.GetBehavior(Parent);
				if (partSheetMetal == null)
				{
					return null;
				}

				double thickness = partSheetMetal.Thickness;
				foreach (INominalFace nomFace in Faces)
				{
					if (!nomFace.IsDeleted)
					{
						foreach (INominalEdge nomEdge in nomFace.Edges)
						{
							// Because of short-circuiting, Find runs only for a face that has an
							// edge belonging to either junction edge, and the first face for which
							// Find succeeds is used.
							if ((FirstEdge.ContainsEdge(nomEdge) || SecondEdge.ContainsEdge(nomEdge)) &&
								(bendGeom = SheetMetalBendGeometry.Find(nomFace, thickness)) != null)
							{
								break;
							}
						}
						// Carries the inner break out to the face loop so that the first match is
						// kept.
						if (bendGeom != null)
						{
							break;
						}
					}
				}
				if (bendGeom == null)
				{
					return null;
				}
				double innerRadius;
				double angle;
				// A generalized cone is accepted without an inner radius, and innerRadius then
				// keeps whatever TryGetInnerRadius assigned to its out parameter.
				if (!bendGeom.TryGetInnerRadius(out innerRadius)
				&& bendGeom.BendType != BendGeometryType.GeneralizedCone)
				{
					return null;
				}
				if (!bendGeom.ComputeBendArcAngle(out angle))
				{
					return null;
				}
				return new BendProperties(innerRadius, angle, bendGeom.BendType);
			});
			return cachedBendProperties.Data;
		}

		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
		}

		public void Update()
		{
			base.Update();
		}


		public override IList<TChild> GetChildren<TChild>()
		{
			return cachedChildren.GetChildren<TChild>(this);
		}

		#region construction methods

		/// <summary>
		/// With bend properties for a single face, construct the sheet metal junction
		/// </summary>
		public static ISheetMetalJunction Create(IPart parent, SheetMetalBendGeometry bendGeom)
		{
			// A null geometry gives a null junction instead of an exception.
			if (bendGeom == null)
			{
				return null;
			}
			// The geometry's two supports become the first and second edges, and the junction has
			// no gap and no overlap proportion.
			return Create(parent, bendGeom.Support1, bendGeom.Support2, bendGeom.GetBendFaces(), SheetMetalJunctionType.Bend, null, null);
		}

		public static ISheetMetalJunction Create(
			IPart parent, INominalEdge firstNomEdge, INominalEdge secondNomEdge, ICollection<INominalFace> junctionFaces, SheetMetalJunctionType type, double? junctionGap, double? overlapProportion)
		{
			return Create(parent, JunctionEdge.Create(firstNomEdge), JunctionEdge.Create(secondNomEdge), junctionFaces, type, junctionGap, overlapProportion);
		}

		/// <summary>
		/// Complete junction described by edges, faces, and thickness.
		/// </summary>
		public static ISheetMetalJunction CreateBendJunction(
			IPart parent, INominalEdge firstEdge, INominalEdge secondEdge, ICollection<INominalFace> junctionFaces)
		{
			return CreateBendJunction(parent, JunctionEdge.Create(firstEdge), JunctionEdge.Create(secondEdge), junctionFaces);
		}
		public static ISheetMetalJunction CreateBendJunction(
			IPart parent, IJunctionEdge firstEdge, IJunctionEdge secondEdge, ICollection<INominalFace> junctionFaces)
		{
			return Create(parent, firstEdge, secondEdge, junctionFaces, SheetMetalJunctionType.Bend, null, null);
		}
		public static ISheetMetalJunction Create(
			IPart parent, IJunctionEdge firstEdge, IJunctionEdge secondEdge, ICollection<INominalFace> junctionFaces, SheetMetalJunctionType type, double? junctionGap, double? overlapProportion)
		{
			// A null parent throws, a null junctionFaces fails at Count, and null edges, an empty
			// face collection or invalid edges return null.
			Argument.IsNotNull("parent", parent);
			if (firstEdge == null || secondEdge == null || junctionFaces.Count == 0)
			{
				return null;
			}

			if (!firstEdge.IsValid() || !secondEdge.IsValid())
			{
				return null;
			}

			// New junctions start with no scaling; CopyForCopiedBody sets Scaling afterwards.
			SheetMetalScalingOptions scaling = SheetMetalScalingOptions.None;
			ICollection<IMoniker<INominalFace>> faceMonikers = CollectionHelper.ConvertAll<INominalFace, IMoniker<INominalFace>>(junctionFaces, delegate (INominalFace nomFace)
			{
				return nomFace.Moniker;
			});
			SheetMetalJunctionDef def = new SheetMetalJunctionDef(parent.Definition, firstEdge.Monikers, secondEdge.Monikers, faceMonikers, type, junctionGap, overlapProportion, scaling);
			// The junction is evaluated in the parent part's context, so its monikers resolve
			// there.
			return def.GetEvaluation(parent.Context);
		}
		#endregion construction methods

		#region ISheetMetalJunction members

		public IJunctionEdge FirstEdge
		{
			// Each read builds a new junction edge from the stored monikers, and a write keeps
			// only value.Monikers, so a null value throws.
			get { return JunctionEdge.Create(Context, Definition.FirstEdgeMonikers); }
			set { Definition.FirstEdgeMonikers = value.Monikers; }
		}
		public IJunctionEdge SecondEdge
		{
			get { return JunctionEdge.Create(Context, Definition.SecondEdgeMonikers); }
			set { Definition.SecondEdgeMonikers = value.Monikers; }
		}
		public SheetMetalJunctionType Type
		{
			get { return Definition.Type; }
			set { Definition.Type = value; }
		}
		public double? JunctionGap
		{
			get { return Definition.JunctionGap; }
			set { Definition.JunctionGap = value; }
		}
		public double? OverrideBendAllowance
		{
			get { return Definition.OverrideBendAllowance; }
			set { Definition.OverrideBendAllowance = value; }
		}
		public double? VeeDieWidth
		{
			get { return Definition.VeeDieWidth; }
			set { Definition.VeeDieWidth = value; }
		}
		public double? OverlapProportion
		{
			get
			{
				double? value = Definition.OverlapProportion;
				// For PartialOverlap an unset proportion reads as 0.5, and for other types the
				// stored value, possibly null, is returned. EqualParameters and CopyForCopiedBody
				// therefore see the defaulted value.
				if (this.Type == SheetMetalJunctionType.PartialOverlap)
				{
					return value ?? 0.5;
				}
				return value;
			}
			set { Definition.OverlapProportion = value; }

		}

		public IList<SheetMetalBendStep> BendSteps
		{
			get { return Definition.BendSteps; }
			set { Definition.BendSteps = value; }
		}

		#endregion ISheetMetalJunction members

		public void Flip()
		{
			Definition.FlipEdges();
		}

		/// <summary>
		/// Gathers every face adjacent to any junction face and keeps only those with no offset
		/// relationship, which are treated as thickness faces.
		/// </summary>
		internal ICollection<INominalFace> AdjacentThicknessFaces()
		{
			Set<INominalFace> facesAdjacentToJunctionFaces = new Set<INominalFace>();
			foreach (INominalFace junctionFace in Faces)
			{
				facesAdjacentToJunctionFaces.AddRange(junctionFace.AdjacentFaces);
			}

			Set<INominalFace> thicknessFaces = new Set<INominalFace>();
			foreach (INominalFace candidateThicknessFace in facesAdjacentToJunctionFaces)
			{
				if (OffsetRelationshipHelper.FindRelationship(candidateThicknessFace) == null)
				{
					thicknessFaces.Add(candidateThicknessFace);
				}
			}
			return thicknessFaces;
		}

		/// <summary>
		/// Returns a set of the bend reliefs associated with this sheet metal junction.
		/// </summary>
		/// <seealso cref = "OblaLio.SheetMetal.ISheetMetalJunction.BendReliefs" />
		public ICollection<ISheetMetalBendRelief> BendReliefs
		{
			get
			{
				Set<ISheetMetalBendRelief> coveredBendReliefs = new Set<ISheetMetalBendRelief>();
				// We don't directly follow the nomEdge => bendRelief relationship, because there are
				// cases where we don't have a nice direct connection. Therefore, we follow the (party) rope
				// from thicknessFace => bendRelief.
				ICollection<INominalFace> adjacentThicknessFaces = AdjacentThicknessFaces();
				// A relief is added once when any of its faces is one of the adjacent thickness
				// faces; both breaks stop the search for that relief. Faces are compared with ==,
				// which on interface types means reference identity.
				foreach (ISheetMetalBendRelief candidateBendRelief in Parent.GetChildren<ISheetMetalBendRelief>())
				{
					foreach (INominalFace candidateThicknessFace in adjacentThicknessFaces)
					{
						bool foundReliefUsingThicknessFace = false;
						foreach (INominalFace face in candidateBendRelief.Faces)
						{
							if (face == candidateThicknessFace)
							{
								coveredBendReliefs.Add(candidateBendRelief);
								foundReliefUsingThicknessFace = true;
								break;
							}
						}
						if (foundReliefUsingThicknessFace)
						{
							break;
						}
					}
				}
				return coveredBendReliefs;
			}
		}

		/// <summary>
		/// Returns a set of the corner reliefs associated with this sheet metal junction.
		/// </summary>
		/// <seealso cref = "OblaLio.SheetMetal.ISheetMetalJunction.CornerReliefs" />
		public ICollection<ISheetMetalCornerRelief> CornerReliefs
		{
			get
			{
				Set<ISheetMetalCornerRelief> coveredCornerReliefs = new Set<ISheetMetalCornerRelief>();
				// We don't directly follow the nomEdge => cornerRelief relationship, because there are
				// cases where we don't have a nice direct connection. Therefore, we follow the (party) rope
				// from thicknessFace => cornerRelief.
				ICollection<INominalFace> adjacentThicknessFaces = AdjacentThicknessFaces();
				foreach (ISheetMetalCornerRelief candidateCornerRelief in Parent.GetChildren<ISheetMetalCornerRelief>())
				{
					foreach (INominalFace candidateThicknessFace in adjacentThicknessFaces)
					{
						// Builds a set of the relief's faces again for every thickness face it
						// checks, and a relief is added at most once.
						if (new Set<INominalFace>(candidateCornerRelief.Faces).Contains(candidateThicknessFace))
						{
							coveredCornerReliefs.Add(candidateCornerRelief);
							break;
						}
					}
				}
				return coveredCornerReliefs;
			}
		}

		public SheetMetalScalingOptions Scaling
		{
			get { return Definition.Scaling; }
			set { Definition.Scaling = value; }
		}

		public bool ContainsFace(INominalFace nomFace)
		{
			return Faces.Contains(nomFace);
		}

		public bool ContainsEdge(INominalEdge nomEdge)
		{
			// Besides a direct match, nomEdge also counts when the edge returned for it by
			// SheetMetalGeometry.GetOtherEndEdge is one of the junction's edges.
			ICollection<INominalEdge> edges = Edges;
			if (edges.Contains(nomEdge))
			{
				return true;
			}
			INominalEdge otherEndEdge = SheetMetalGeometry.GetOtherEndEdge(nomEdge, null);
			if (otherEndEdge != null && edges.Contains(otherEndEdge))
			{
				return true;
			}
			return false;
		}

		ICollection<INominalEdge> Edges
		{
			get
			{
				Set<INominalEdge> edges = new Set<INominalEdge>();
				// Joins both edge moniker lists. Monikers that don't resolve in this context are
				// skipped, and the set removes duplicates.
				foreach (IMoniker<INominalEdge> edgeMoniker in Walk.Over(Definition.FirstEdgeMonikers, Definition.SecondEdgeMonikers))
				{
					INominalEdge nomEdge = edgeMoniker.Resolve(Context);
					if (nomEdge != null)
					{
						edges.Add(nomEdge);
					}
				}
				return edges;
			}
		}


		/// <summary>
		/// Discovers the faces that need to be updated for a given junction. This method should only be called
		/// on a "fresh" junction, as it uses the edges to determine the faces.
		/// </summary>
		/// <seealso cref = "OblaLio.SheetMetal.ISheetMetalJunction.FindFaces()" />
		public ICollection<INominalFace> FindFaces()
		{
			// For a bend, each bend face touching a junction edge is added together with the other
			// face of its offset relationship. For other types, faces touching an edge are added
			// only if they have no offset relationship.
			SheetMetalJunctionType type = this.Type;
			Set<INominalFace> result = new Set<INominalFace>();
			foreach (INominalEdge nomEdge in Edges)
			{
				foreach (INominalFace nomFace in nomEdge.Faces)
				{
					if (!result.Contains(nomFace))
					{
						if (type == SheetMetalJunctionType.Bend)
						{
							if (SheetMetalGeometry.IsBendFace(nomFace))
							{
								result.Add(nomFace);
								IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(nomFace);
								// Every bend face is expected to have an offset relationship here,
								// and its partner face joins the result.
								result.Add(relationship.GetOtherFace(nomFace));
							}
						}
						else if (OffsetRelationshipHelper.FindRelationship(nomFace) == null)
						{
							result.Add(nomFace);
						}
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Compares type, nullable lengths within length tolerance, and scaling. The inner radius
		/// is compared only when both bend properties could be computed; for example, if one
		/// junction returns null, the radii are not compared. Bend steps are compared pairwise in
		/// order.
		/// </summary>
		public static bool EqualParameters(ISheetMetalJunction junctionA, ISheetMetalJunction junctionB)
		{
			if (junctionA.Type != junctionB.Type)
			{
				return false;
			}
			if (!ComparisonHelper.EqualNullableLengths(junctionA.OverrideBendAllowance, junctionB.OverrideBendAllowance))
			{
				return false;
			}
			if (!ComparisonHelper.EqualNullableLengths(junctionA.VeeDieWidth, junctionB.VeeDieWidth))
			{
				return false;
			}
			if (!ComparisonHelper.EqualNullableLengths(junctionA.JunctionGap, junctionB.JunctionGap))
			{
				return false;
			}
			if (!ComparisonHelper.EqualNullableLengths(junctionA.OverlapProportion, junctionB.OverlapProportion))
			{
				return false;
			}

			if (junctionA.Scaling != junctionB.Scaling)
			{
				return false;
			}
			if (junctionA.Type == SheetMetalJunctionType.Bend && junctionB.Type == SheetMetalJunctionType.Bend)
			{
				BendProperties bpA = junctionA.GetBendProperties();
				BendProperties bpB = junctionB.GetBendProperties();
				if (bpA != null && bpB != null && !Accuracy.EqualLengths(bpA.InnerRadius, bpB.InnerRadius))
				{
					return false;
				}
			}
			IList<SheetMetalBendStep> stepsA = junctionA.BendSteps;
			IList<SheetMetalBendStep> stepsB = junctionB.BendSteps;
			// Checking the count first makes the parallel walk pair every step with one from the
			// other list.
			if (stepsA.Count != stepsB.Count)
			{
				return false;
			}
			foreach (Pair<SheetMetalBendStep, SheetMetalBendStep> pair in Walk.InParallel(stepsA, stepsB))
			{
				if (!SheetMetalBendStep.EqualParameters(pair.First, pair.Second))
				{
					return false;
				}
			}
			return true;
		}

		#region IHasIndirectParentBody members
		public INominalBody ParentBody
		{
			get
			{
				INominalBody nomBody;
				// Null when the alive junction faces do not share one common body.
				if (!NominalHelper.TryGetCommonNominalBody(
					NominalHelper.GetAliveNomFaces(Faces), out nomBody))
				{
					return null;
				}
				return nomBody;
			}
		}

		public bool IsParentBody(INominalBody body)
		{
			// Gives true when no faces are alive, because All over an empty sequence is true.
			return NominalHelper.GetAliveNomFaces(Faces).All(body.IsImmediateParentOf);
		}

		/// <summary>
		/// Returns null, for most cases, because this kind of junction is copied directly
		/// under the new part.  This is done when it is a part-to-part copy within 
		/// SheetMetalJunctionOcc.CopyForCopiedBody.  In special cases handled 
		/// here, there is not enough info to copy the entire sheet-metal at that time, so
		/// it is handled here instead.
		/// </summary>
		public IHasIndirectParentBody CopyForCopiedBody(
			IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
		{
			// Only folded sheet-metal parts that have a sheet-metal behavior get a re-created
			// junction.
			if (toPart.Type != PartType.SheetMetalFolded)
			{
				return null;
			}

			if (SheetMetalBehavior.GetBehavior(toPart) == null)
			{
				return null;
			}

			ICollection<INominalEdge> newEdges;
			ICollection<INominalFace> newFaces;
			// Both the faces and one nominal edge from each junction edge must map onto the copied
			// body, and the first and last mapped edges become the new first and second edges.
			if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out newFaces) &&
				NominalBody.TryGetNewEdges(originalBody, copyBody, copyTracker, Walk.Over(FirstEdge.GetOneNominalEdge(), SecondEdge.GetOneNominalEdge()), out newEdges))
			{
				ISheetMetalJunction createdJunction = Create(
					toPart, newEdges.First(), newEdges.Last(), newFaces, Type, JunctionGap, OverlapProportion);
				if (createdJunction == null)
				{
					return null;
				}

				// Create doesn't take these settings, so they are copied onto the new junction
				// afterwards. For PartialOverlap, OverlapProportion writes the defaulted 0.5 when
				// it was unset.
				createdJunction.BendSteps = BendSteps;
				createdJunction.OverrideBendAllowance = OverrideBendAllowance;
				createdJunction.VeeDieWidth = VeeDieWidth;
				createdJunction.Scaling = Scaling;
				createdJunction.OverlapProportion = OverlapProportion;
				return createdJunction;
			}

			return null;
		}
		#endregion IHasIndirectParentBody members
	}
}
