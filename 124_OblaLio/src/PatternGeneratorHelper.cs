/*
 * Helpers that find the faces, edges and trimmed curves a pattern is built on, rebuild a pattern's
 * generator from what it has stored, and map selected geometry to the pattern members it belongs
 * to. Substrate search and loop trimming read the master face and edges and then move the
 * resulting curves by the occurrence's transform from its master. Generators come first from the
 * derived generator held in a pattern's PatternBase struct, and otherwise are inferred from the
 * pattern's transforms as linear, then circular. Selection mapping collects members into sets, so
 * a member reached by several routes is recorded once.
 */
namespace OblaLio
{
	using OblaLio.Modeler;
	using OblaLioGeometry = OblaLio.Geometry;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	public static class PatternGeneratorHelper
	{
		/// <summary>
		/// Fetches the curve geometry of obj and simplifies it to a line; returns false when there
		/// is no curve or it does not reduce to a line, leaving line null.
		/// </summary>
		public static bool TryGetLineFromObject(IEvaluation obj, out OblaLioGeometry.ILine line)
		{
			line = OblaLioGeometry.CurveSimplifyHelper.SimplifyCurveToLine(NominalHelper.GetHasGeometry<OblaLioGeometry.ICurve>(obj) as OblaLioGeometry.IHasCurve);
			return line != null;
		}

		/// <summary>
		/// Picks a substrate face among the faces adjacent to the seed faces, guided by
		/// directionHint, and returns the edges it shares with the seed faces. An edge hint that
		/// borders an adjacent face wins outright. Otherwise a hint reducible to a line selects a
		/// planar face the line runs parallel to, or, unless planesOnly is set, a cylinder whose
		/// axis is parallel to the line.
		/// </summary>
		public static bool TryGetImprintCurves(ICollection<OblaLio.INominalFace> seedNomFaces, IEvaluation directionHint, bool planesOnly, out OblaLio.INominalFace substrateNomFace, out ICollection<OblaLio.INominalEdge> seedNomEdges)
		{
			ICollection<OblaLio.INominalFace> adjacentFaces = ConnectivityHelper.GetAdjacentFaces(seedNomFaces);
			// With no adjacent faces there is nothing to choose from, so failure is reported
			// through TryGetHelper.Failed before the seed count is looked at.
			if (adjacentFaces.Count == 0)
			{
				return TryGetHelper.Failed<OblaLio.INominalFace, ICollection<OblaLio.INominalEdge>>(out substrateNomFace, out seedNomEdges);
			}
			if (seedNomFaces.Count == 0)
			{
				return TryGetHelper.Failed<OblaLio.INominalFace, ICollection<OblaLio.INominalEdge>>(out substrateNomFace, out seedNomEdges);
			}
			substrateNomFace = null;
			// An edge hint is tested first: the first of its faces that is also adjacent to the
			// seeds becomes the substrate.
			OblaLio.INominalEdge item = directionHint as OblaLio.INominalEdge;
			if (item != null)
			{
				foreach (OblaLio.INominalFace face in item.Faces)
				{
					if (adjacentFaces.Contains(face))
					{
						substrateNomFace = face;
						break;
					}
				}
			}
			if (substrateNomFace == null)
			{
				OblaLioGeometry.ILine line;
				if (TryGetLineFromObject(directionHint, out line))
				{
					List<Collections.Pair<OblaLio.INominalFace, OblaLioGeometry.IPlane>> list = new List<Collections.Pair<OblaLio.INominalFace, OblaLioGeometry.IPlane>>();
					foreach (OblaLio.INominalFace planeFace in adjacentFaces)
					{
						OblaLioGeometry.IPlane plane2 = planeFace.ModelerFace.GetSurface<OblaLioGeometry.IPlane>();
						if (plane2 != null)
						{
							// A plane qualifies when the line direction is perpendicular to its
							// normal, that is, the line runs parallel to the plane.
							if (line.Direction.IsPerpendicularTo(plane2.DirZ))
							{
								list.Add(new Collections.Pair<OblaLio.INominalFace, OblaLioGeometry.IPlane>(planeFace, plane2));
							}
						}
					}
					if (list.Count > 0)
					{
						// Both branches break, so only the first candidate is tested: it is taken
						// when its plane contains the line origin, and otherwise the nearest-plane
						// fallback below decides.
						foreach (Collections.Pair<OblaLio.INominalFace, OblaLioGeometry.IPlane> candidate in list)
						{
							if (!candidate.Second.ContainsPoint(line.Origin))
							{
								break;
							}
							substrateNomFace = candidate.First;
							break;
						}
						if (substrateNomFace == null)
						{
							// Each candidate is scored by the negated squared distance from the
							// line origin to its projection on the plane. With the origin at
							// (0,0,5), plane z=0 scores -25 and plane z=2 scores -9, so the nearer
							// plane scores higher.
							substrateNomFace = Collections.CollectionHelper.GetBestItem<Collections.Pair<OblaLio.INominalFace, OblaLioGeometry.IPlane>, double>(list, delegate (Collections.Pair<OblaLio.INominalFace, OblaLioGeometry.IPlane> entry)
							{
								return -(entry.Second.ProjectPoint(line.Origin).Point - line.Origin).MagnitudeSquared;
							}).First;
						}
					}
					// Cylinders are tried only when no plane was chosen and planesOnly is false;
					// the first cylinder whose axis is parallel to the line is taken.
					if (!planesOnly && substrateNomFace == null)
					{
						foreach (OblaLio.INominalFace cylinderFace in adjacentFaces)
						{
							OblaLioGeometry.ICylinder cylinder = cylinderFace.ModelerFace.GetSurface<OblaLioGeometry.ICylinder>();
							if (cylinder != null)
							{
								if (line.Direction.IsParallelTo(cylinder.Axis.Direction))
								{
									substrateNomFace = cylinderFace;
									break;
								}
							}
						}
					}
				}
			}
			if (substrateNomFace == null)
			{
				return TryGetHelper.Failed<OblaLio.INominalFace, ICollection<OblaLio.INominalEdge>>(out substrateNomFace, out seedNomEdges);
			}
			// The seed edges are the edges the chosen substrate shares with the seed faces, which
			// may be an empty collection.
			seedNomEdges = ConnectivityHelper.GetCommonEdges(Collections.CollectionHelper.Collection<OblaLio.INominalFace>(substrateNomFace), seedNomFaces);
			return true;
		}

		/// <summary>
		/// Convenience overload that passes no pattern member edges and discards the inner curves.
		/// </summary>
		public static bool TryGetBoundaryTrimmedCurves(OblaLio.INominalFace nomFace, ICollection<OblaLio.INominalEdge> seedNomEdges, out ICollection<OblaLioGeometry.ITrimmedCurve> boundaryTrimmedCurves)
		{
			ICollection<OblaLioGeometry.ITrimmedCurve> collection;
			return TryGetBoundaryTrimmedCurves(nomFace, seedNomEdges, Collections.EmptyCollection<OblaLio.INominalEdge>.Default, out boundaryTrimmedCurves, out collection);
		}

		/// <summary>
		/// Builds trimmed curves for the boundary loops of nomFace that the seed edges do not make
		/// up. The outer loop becomes boundaryTrimmedCurves and the qualifying inner loops become
		/// innerTrimmedCurves. Work is done on the master face and edges, and every curve is
		/// created with transFromMaster so it lands in the occurrence's coordinates.
		/// </summary>
		public static bool TryGetBoundaryTrimmedCurves(OblaLio.INominalFace nomFace, ICollection<OblaLio.INominalEdge> seedNomEdges, ICollection<OblaLio.INominalEdge> patternMemberNomEdges, out ICollection<OblaLioGeometry.ITrimmedCurve> boundaryTrimmedCurves, out ICollection<OblaLioGeometry.ITrimmedCurve> innerTrimmedCurves)
		{
			OblaLio.INominalFace master = Occurrence.GetMaster<OblaLio.INominalFace>(nomFace);
			ICollection<OblaLio.INominalEdge> masters = Occurrence.GetMasters<OblaLio.INominalEdge>(seedNomEdges);
			ICollection<OblaLio.INominalEdge> patternMemberMasters = Occurrence.GetMasters<OblaLio.INominalEdge>(patternMemberNomEdges);
			OblaLioGeometry.Matrix transFromMaster = TransformOcc.GetTransformFromMaster(nomFace);
			// Both outputs start as empty collections, so a false return still leaves them
			// non-null.
			boundaryTrimmedCurves = Collections.EmptyCollection<OblaLioGeometry.ITrimmedCurve>.Default;
			innerTrimmedCurves = Collections.EmptyCollection<OblaLioGeometry.ITrimmedCurve>.Default;
			ICollection<IEdge> modelerEdges = NominalHelper.GetModelerEdges(masters);
			ICollection<IEdge> patternMemberEdges = NominalHelper.GetModelerEdges(patternMemberMasters);
			ICollection<IEdge> edges = null;
			ICollection<ICollection<IEdge>> collections = new List<ICollection<IEdge>>();
			foreach (ILoop loop in master.ModelerFace.Loops)
			{
				if (loop.IsOuter)
				{
					// The outer loop is kept only when ContainsAll is false for it against the
					// seed edges.
					if (!Collections.CollectionHelper.ContainsAll<IEdge>(loop.Edges, modelerEdges))
					{
						edges = loop.Edges;
					}
				}
				else if (!Collections.CollectionHelper.ContainsAll<IEdge>(loop.Edges, modelerEdges) && !Collections.CollectionHelper.ContainsAll<IEdge>(patternMemberEdges, loop.Edges))
				{
					collections.Add(loop.Edges);
				}
			}
			// If the outer loop was rejected or not found, the method fails even when inner loops
			// qualified, and both outputs stay empty.
			if (edges == null)
			{
				return false;
			}
			// Modeler edges are mapped back to nominal edges of the master's parent before curves
			// are made from them.
			ICollection<OblaLio.INominalEdge> nomEdges = NominalHelper.GetNominalEdges(master.Parent, edges);
			boundaryTrimmedCurves = Collections.CollectionHelper.ConvertAll<OblaLio.INominalEdge, OblaLioGeometry.ITrimmedCurve>(nomEdges, delegate (OblaLio.INominalEdge nomEdge)
			{
				return OblaLioGeometry.TrimmedCurve.Create(nomEdge.ModelerEdge, transFromMaster);
			});
			List<OblaLio.INominalEdge> innerNominalEdges = new List<OblaLio.INominalEdge>();
			// All qualifying inner loops are flattened into one list, so loop boundaries are not
			// kept in innerTrimmedCurves.
			foreach (ICollection<IEdge> innerEdges in collections)
			{
				innerNominalEdges.AddRange(NominalHelper.GetNominalEdges(master.Parent, innerEdges));
			}
			innerTrimmedCurves = innerNominalEdges.ConvertAll<OblaLioGeometry.ITrimmedCurve>(delegate (OblaLio.INominalEdge nomEdge)
			{
				return OblaLioGeometry.TrimmedCurve.Create(nomEdge.ModelerEdge, transFromMaster);
			});
			return true;
		}
	}

	/// <summary>
	/// Holds which generator indices had members removed, as two parallel lists kept aligned by
	/// position. Only the indices are serialized; the member list is NonSerialized and comes back
	/// null after deserialization.
	/// </summary>
	[Serializable]
	public class DerivedPatternGeneratorBase
	{
		private List<int> indicesInGenerator;
		[NonSerialized]
		private List<OblaLio.IPatternMember> removedPatternMembers;

		/// <summary>
		/// Each dictionary entry adds its index and member at the same position in the two lists.
		/// </summary>
		public DerivedPatternGeneratorBase(IDictionary<int, OblaLio.IPatternMember> indexInGenerator2RemovedPatternMember = null)
		{
			this.indicesInGenerator = new List<int>();
			this.removedPatternMembers = new List<OblaLio.IPatternMember>();
			if (indexInGenerator2RemovedPatternMember != null)
			{
				foreach (KeyValuePair<int, OblaLio.IPatternMember> pair in indexInGenerator2RemovedPatternMember)
				{
					this.indicesInGenerator.Add(pair.Key);
					this.removedPatternMembers.Add(pair.Value);
				}
			}
		}

		/// <summary>
		/// Rebuilds the index-to-member map and prunes stored entries on every read, so a get
		/// changes the object's state.
		/// </summary>
		internal IDictionary<int, OblaLio.IPatternMember> IndexInGeneratorToRemovedPatternMember
		{
			get
			{
				// After deserialization removedPatternMembers is null; it is recreated here, and
				// the loop below pads it with nulls until it matches indicesInGenerator in length.
				this.indicesInGenerator = this.indicesInGenerator ?? new List<int>();
				this.removedPatternMembers = this.removedPatternMembers ?? new List<OblaLio.IPatternMember>();
				for (int i = this.removedPatternMembers.Count; i < this.indicesInGenerator.Count; i++)
				{
					this.removedPatternMembers.Add(null);
				}
				// Entries whose member is non-null and alive are removed from both lists. j is
				// decremented so the element shifted into slot j is checked next. Null entries,
				// such as those padded after deserialization, are kept.
				for (int j = 0; j < this.indicesInGenerator.Count; j++)
				{
					if ((this.removedPatternMembers[j] != null) && NominalHelper.IsAlive(this.removedPatternMembers[j]))
					{
						this.indicesInGenerator.RemoveAt(j);
						this.removedPatternMembers.RemoveAt(j);
						j--;
					}
				}
				Dictionary<int, OblaLio.IPatternMember> dictionary = new Dictionary<int, OblaLio.IPatternMember>();
				// A duplicated index keeps the member stored last. With indices [3, 7] restored
				// and no members, the result is {3: null, 7: null}.
				for (int k = 0; k < this.indicesInGenerator.Count; k++)
				{
					dictionary[this.indicesInGenerator[k]] = this.removedPatternMembers[k];
				}
				return dictionary;
			}
		}
	}

	/// <summary>
	/// Serializable wrapper around an optional derived generator; with none set, every call does
	/// nothing or returns null.
	/// </summary>
	[Serializable]
	public struct PatternBase
	{
		private IDerivedPatternGenerator derivedPatternGenerator;
		public PatternBase(IDerivedPatternGenerator derivedPatternGenerator)
		{
			this.derivedPatternGenerator = derivedPatternGenerator;
		}

		public IPatternGenerator GetGenerator(IEvalContext context, OblaLio.IPatternBase patternHint, OblaLioGeometry.Matrix transform, int count)
		{
			if (this.derivedPatternGenerator != null)
			{
				return this.derivedPatternGenerator.GetGenerator(context, patternHint, transform, count);
			}
			return null;
		}

		/// <summary>
		/// Stores a PatternBase only when the generator is a PatternGenerator2D; for any other
		/// generator the pattern's existing PatternBase is left unchanged.
		/// </summary>
		public static void SetPatternBase(OblaLio.IPatternBase pattern, IPatternGenerator generator)
		{
			PatternGenerator2D gen = generator as PatternGenerator2D;
			if (gen != null)
			{
				IDerivedPatternGenerator derivedPatternGenerator = gen.GetDerivedPatternGenerator();
				pattern.PatternBase = new PatternBase(derivedPatternGenerator);
			}
		}

		public IDerivedPatternGenerator DerivedPatternGenerator
		{
			get
			{
				return this.derivedPatternGenerator;
			}
		}

		public void RecordUpdateState(IEvalContext context, IUpdateState state)
		{
			if (this.derivedPatternGenerator != null)
			{
				this.derivedPatternGenerator.RecordUpdateState(context, state);
			}
		}
	}

	public static class PatternBaseHelper
	{
		/// <summary>
		/// Chooses a generator by the requested type. Fill and curved generators come only from the
		/// stored derived generator, and only when that derived generator is the matching kind;
		/// otherwise default is returned. Linear and circular generators are rebuilt from the
		/// pattern's transforms. Any other type goes through the untyped lookup and is cast, giving
		/// null when it does not match.
		/// </summary>
		public static TGenerator GetGenerator<TGenerator>(this OblaLio.IPatternBase pattern) where TGenerator: class, IPatternGenerator
		{
			if (TypeHelper.IsType<TGenerator>(typeof(FillPatternGenerator)))
			{
				return ((pattern.PatternBase.DerivedPatternGenerator is DerivedFillPatternGenerator)) ? (GetStoredGenerator(pattern) as TGenerator) : default(TGenerator);
			}
			if (TypeHelper.IsType<TGenerator>(typeof(CurvedPatternGenerator)))
			{
				return ((pattern.PatternBase.DerivedPatternGenerator is DerivedCurvedPatternGenerator)) ? (GetStoredGenerator(pattern) as TGenerator) : default(TGenerator);
			}
			if (TypeHelper.IsType<TGenerator>(typeof(LinearPatternGenerator)))
			{
				return (LinearPatternGenerator.GetGenerator(pattern.Transforms) as TGenerator);
			}
			if (TypeHelper.IsType<TGenerator>(typeof(CircularPatternGenerator)))
			{
				return (CircularPatternGenerator.GetGenerator(pattern.Transforms) as TGenerator);
			}
			return (GetGenerator(pattern) as TGenerator);
		}

		/// <summary>
		/// The stored generator wins; failing that, the transforms are tried as a linear pattern
		/// and then as a circular one, and null is returned when neither fits.
		/// </summary>
		public static IPatternGenerator GetGenerator(this OblaLio.IPatternBase pattern)
		{
			IPatternGenerator generator = GetStoredGenerator(pattern);
			if (generator == null)
			{
				generator = LinearPatternGenerator.GetGenerator(pattern.Transforms);
			}
			if (generator == null)
			{
				generator = CircularPatternGenerator.GetGenerator(pattern.Transforms);
			}
			return generator;
		}

		/// <summary>
		/// The stored generator is rebuilt with the master pattern as hint, the transform from
		/// master to this occurrence, and the current number of transforms.
		/// </summary>
		public static IPatternGenerator GetStoredGenerator(OblaLio.IPatternBase pattern)
		{
			OblaLio.IPatternBase master = Occurrence.GetMaster<OblaLio.IPatternBase>(pattern);
			return pattern.PatternBase.GetGenerator(((IEvaluation) pattern).Context, master, TransformOcc.GetTransformFromMaster(pattern), pattern.Transforms.Count);
		}

		public static T GetStoredGenerator<T>(OblaLio.IPatternBase pattern) where T: class, IPatternGenerator
		{
			return (GetStoredGenerator(pattern) as T);
		}

		/// <summary>
		/// Returns the index of the first member that has a non-empty bounding box, or -1 when
		/// there are no members or none are bounded. On -1, origin is left at the world origin.
		/// </summary>
		public static int TryGetPatternOriginFromBoundingBox(OblaLio.IPatternBase patternBase, out OblaLioGeometry.Point3D origin)
		{
			origin = OblaLioGeometry.Point3D.Origin;
			if (patternBase.Members.Count == 0)
			{
				return -1;
			}
			OblaLioGeometry.Box empty = OblaLioGeometry.Box.Empty;
			IList<OblaLio.IPatternMemberBase> members = patternBase.Members;
			for (int i = 0; i < members.Count; i++)
			{
				OblaLioGeometry.IBounded member = members[i] as OblaLioGeometry.IBounded;
				if (member != null)
				{
					empty = member.GetBoundingBox(OblaLioGeometry.Matrix.Identity);
					if (!empty.IsEmpty)
					{
						// The box center is mapped through the inverse of member i's transform and
						// then through the first member's transform, so the origin refers to the
						// first member even when an earlier member had no usable box.
						origin = (members[0].Transform * members[i].Transform.Inverse) * empty.Center;
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Sums the members' boxes under the given transform; an empty pattern returns Box.Empty.
		/// </summary>
		public static OblaLioGeometry.Box GetBoundingBox(OblaLio.IPatternBase pattern, OblaLioGeometry.Matrix transform)
		{
			OblaLioGeometry.Box empty = OblaLioGeometry.Box.Empty;
			foreach (OblaLio.IPatternMemberBase member in pattern.Members)
			{
				empty += member.GetBoundingBox(transform);
			}
			return empty;
		}

		/// <summary>
		/// Walks the occurrence's PathToRoot and returns the first instance that is a component
		/// pattern member; non-occurrences give null.
		/// </summary>
		public static OblaLio.IComponentPatternMember TryGetMember(IEvaluation evaluation)
		{
			OblaLio.IOccurrence occurrence = evaluation as OblaLio.IOccurrence;
			if (occurrence == null)
			{
				return null;
			}
			foreach (OblaLio.IInstance instance in occurrence.PathToRoot)
			{
				OblaLio.IComponentPatternMember member = instance as OblaLio.IComponentPatternMember;
				if (member != null)
				{
					return member;
				}
			}
			return null;
		}

		/// <summary>
		/// Replaces each sheet-metal form and each hole by its live faces, so later face-based
		/// lookups see them. Every other item passes through unchanged.
		/// </summary>
		private static List<IEvaluation> ExpandSelection(ICollection<IEvaluation> selection)
		{
			List<IEvaluation> list = new List<IEvaluation>();
			foreach (IEvaluation evaluation in selection)
			{
				OblaLio.SheetMetal.ISheetMetalForm form = evaluation as OblaLio.SheetMetal.ISheetMetalForm;
				if (form != null)
				{
					list.AddRange((IEnumerable<IEvaluation>) form.Faces.Where<OblaLio.INominalFace>(face => NominalHelper.IsAlive(face)));
				}
				else
				{
					OblaLio.INominalHole hole = evaluation as OblaLio.INominalHole;
					if (hole != null)
					{
						list.AddRange((IEnumerable<IEvaluation>) hole.Faces.Where<OblaLio.INominalFace>(face => NominalHelper.IsAlive(face)));
					}
					else
					{
						list.Add(evaluation);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Only nominal faces in the selection are considered; each face that belongs to a face
		/// pattern member adds that member once.
		/// </summary>
		public static ICollection<OblaLio.IPatternMemberBase> GetSelectedPatternMembersFromFaces(ICollection<IEvaluation> selection)
		{
			Collections.Set<OblaLio.IPatternMemberBase> set = new Collections.Set<OblaLio.IPatternMemberBase>();
			foreach (OblaLio.INominalFace face in Collections.Walk.Filter<OblaLio.INominalFace>(selection))
			{
				OblaLio.IPatternMember member;
				int num;
				if (OblaLio.Pattern.TryGetMember(face.GetParent<OblaLio.IPart>(), face, out member, out num))
				{
					set.Add(member);
				}
			}
			return set;
		}

		/// <summary>
		/// Face-derived members take priority; the broader search runs only when the faces yield
		/// none.
		/// </summary>
		public static ICollection<OblaLio.IPatternMemberBase> GetSelectedPatternMembersFromAnything(ICollection<IEvaluation> selection)
		{
			ICollection<OblaLio.IPatternMemberBase> selectedPatternMembersFromFaces = GetSelectedPatternMembersFromFaces(selection);
			if (selectedPatternMembersFromFaces.Count > 0)
			{
				return selectedPatternMembersFromFaces;
			}
			return GetSelectedPatternMembers(selection);
		}

		/// <summary>
		/// Gathers every pattern member the selection touches, from members, faces, composite
		/// objects, component occurrences, evaluation patterns and whole patterns.
		/// </summary>
		public static ICollection<OblaLio.IPatternMemberBase> GetSelectedPatternMembers(ICollection<IEvaluation> selection)
		{
			Collections.Set<OblaLio.IPatternMemberBase> members = new Collections.Set<OblaLio.IPatternMemberBase>();
			// The legacy branch adds selected members directly and walks the faces of composite
			// objects and sheet-metal tabs. The other branch first expands forms and holes into
			// faces and then tries face pattern membership before component membership for each
			// face.
			if (LegacyHelper.UpselectPatternMembers)
			{
				foreach (OblaLio.IPatternMember member in Collections.Walk.Filter<OblaLio.IPatternMember>(selection))
				{
					members.Add(member);
				}
				foreach (OblaLio.ICompositeFaceObject compositeFaceObject in Collections.Walk.Filter<OblaLio.ICompositeFaceObject>(selection))
				{
					foreach (OblaLio.INominalFace face in compositeFaceObject.Faces)
					{
						OblaLio.IPatternMember member;
						int memberIndex;
						if (OblaLio.Pattern.TryGetMember(face.GetParent<OblaLio.IPart>(), face, out member, out memberIndex))
						{
							members.Add(member);
						}
					}
				}
				foreach (OblaLio.SheetMetal.ISheetMetalTab tab in Collections.Walk.Filter<OblaLio.SheetMetal.ISheetMetalTab>(selection))
				{
					foreach (OblaLio.INominalFace face in tab.Faces)
					{
						OblaLio.IPatternMember member;
						int memberIndex;
						if (OblaLio.Pattern.TryGetMember(face.GetParent<OblaLio.IPart>(), face, out member, out memberIndex))
						{
							Collections.CollectionHelper.AddUnique<OblaLio.IPatternMemberBase>(members, member);
						}
					}
				}
				foreach (OblaLio.INominalFace face in Collections.Walk.Filter<OblaLio.INominalFace>(selection))
				{
					OblaLio.IPatternMemberBase memberBase = TryGetMember(face.Parent);
					if (memberBase != null)
					{
						members.Add(memberBase);
					}
				}
			}
			else
			{
				selection = ExpandSelection(selection);
				foreach (OblaLio.INominalFace face in Collections.Walk.Filter<OblaLio.INominalFace>(selection))
				{
					OblaLio.IPatternMember member;
					int memberIndex;
					if (OblaLio.Pattern.TryGetMember(face.GetParent<OblaLio.IPart>(), face, out member, out memberIndex))
					{
						members.Add(member);
					}
					else
					{
						OblaLio.IPatternMemberBase memberBase = TryGetMember(face.Parent);
						if (memberBase != null)
						{
							members.Add(memberBase);
						}
					}
				}
			}
			// Runs for both branches; in the non-legacy branch selection is the expanded list at
			// this point.
			foreach (IEvaluation evaluation in selection)
			{
				OblaLio.IPatternMemberBase memberBase = TryGetMember(evaluation);
				if (memberBase != null)
				{
					members.Add(memberBase);
				}
			}
			foreach (OblaLio.IComponentPatternMember member in Collections.Walk.Filter<OblaLio.IComponentPatternMember>(selection))
			{
				members.Add(member);
			}
			foreach (OblaLio.IPointPatternMember member in Collections.Walk.Filter<OblaLio.IPointPatternMember>(selection))
			{
				members.Add(member);
			}
			foreach (OblaLio.IEvaluationPattern pattern in Collections.Walk.Filter<OblaLio.IEvaluationPattern>(selection))
			{
				// For a lightweight evaluation pattern, each member with at least one live
				// evaluation is added; the set absorbs the repeat adds.
				if (pattern.IsLightweight)
				{
					foreach (OblaLio.Commands.IEvaluationPatternMember member in pattern.Members)
					{
						foreach (IEvaluation evaluation in member.Evaluations)
						{
							if ((evaluation != null) && !evaluation.IsDeleted)
							{
								members.Add(member);
							}
						}
					}
				}
			}
			// Selected evaluations that belong to an evaluation pattern member in their container
			// add that member.
			IDictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> patternMap = GetEvaluationPatternMap(selection);
			foreach (IEvaluation evaluation in selection)
			{
				if ((evaluation != null) && patternMap.ContainsKey(evaluation))
				{
					members.Add(patternMap[evaluation]);
				}
			}
			// Selecting a whole pattern selects all of its members.
			foreach (OblaLio.IPattern pattern in Collections.Walk.Filter<OblaLio.IPattern>(selection))
			{
				if (pattern != null)
				{
					members.AddRange<OblaLio.IPatternMember>(pattern.Members);
				}
			}
			return members;
		}

		/// <summary>
		/// Merges the part's face-to-member table with its evaluation pattern members into one
		/// multi-value map. Only evaluations that are IGeometric can be keys, so the others are
		/// dropped.
		/// </summary>
		public static Collections.IMultiValueDictionary<IGeometric, OblaLio.IPatternMemberBase> GetPatternMap(OblaLio.IPart part)
		{
			Collections.IMultiValueDictionary<OblaLio.INominalFace, OblaLio.IPatternMember> faceToMemberTable = OblaLio.Pattern.GetFaceToMemberTable(part);
			IDictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> evaluationPatternMap = GetEvaluationPatternMap(part);
			Collections.IMultiValueDictionary<IGeometric, OblaLio.IPatternMemberBase> patternMap = new Collections.MultiValueDictionary<IGeometric, OblaLio.IPatternMemberBase>();
			foreach (OblaLio.INominalFace face in faceToMemberTable.Keys)
			{
				foreach (OblaLio.IPatternMember member in faceToMemberTable.GetValues(face))
				{
					patternMap.Add(face, member);
				}
			}
			foreach (IEvaluation evaluation in evaluationPatternMap.Keys)
			{
				IGeometric geometric = evaluation as IGeometric;
				if (geometric != null)
				{
					patternMap.Add(geometric, evaluationPatternMap[evaluation]);
				}
			}
			return patternMap;
		}

		/// <summary>
		/// Maps each live evaluation under the container's evaluation patterns to its member; a
		/// null container gives an empty map.
		/// </summary>
		public static IDictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> GetEvaluationPatternMap(OblaLio.IPatternContainer patternContainer)
		{
			IDictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> dictionary = new Dictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember>();
			if (patternContainer == null)
			{
				return dictionary;
			}
			foreach (OblaLio.IEvaluationPattern pattern in patternContainer.GetChildren<OblaLio.IEvaluationPattern>())
			{
				foreach (OblaLio.Commands.IEvaluationPatternMember member in pattern.Members)
				{
					foreach (IEvaluation evaluation in member.Evaluations)
					{
						if ((evaluation != null) && !evaluation.IsDeleted)
						{
							// When an evaluation appears in several members, the first one met is
							// kept.
							if (!dictionary.ContainsKey(evaluation))
							{
								dictionary[evaluation] = member;
							}
						}
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Builds the evaluation map for each distinct pattern container that is a parent of an
		/// expanded selection item and merges them into one dictionary.
		/// </summary>
		public static IDictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> GetEvaluationPatternMap(ICollection<IEvaluation> selection)
		{
			selection = ExpandSelection(selection);
			IDictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> dictionary = new Dictionary<IEvaluation, OblaLio.Commands.IEvaluationPatternMember>();
			Collections.Set<OblaLio.IPatternContainer> set = new Collections.Set<OblaLio.IPatternContainer>();
			foreach (IEvaluation evaluation in selection)
			{
				if (evaluation != null)
				{
					OblaLio.IPatternContainer parent = evaluation.GetParent<OblaLio.IPatternContainer>();
					if (parent != null)
					{
						set.Add(parent);
					}
				}
			}
			foreach (OblaLio.IPatternContainer container2 in set)
			{
				foreach (KeyValuePair<IEvaluation, OblaLio.Commands.IEvaluationPatternMember> pair in GetEvaluationPatternMap(container2))
				{
					dictionary.Add(pair.Key, pair.Value);
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Applies matrix to every face pattern on the body. Evaluation patterns in the body's
		/// parent are also transformed, but only when their cutout info has a first punch face on
		/// this body.
		/// </summary>
		public static void TransformPatternData(OblaLio.INominalBody body, OblaLioGeometry.Matrix matrix)
		{
			foreach (OblaLio.IPattern pattern in OblaLio.Pattern.GetPatterns(body))
			{
				OblaLio.FaceRelationship.TransformPatternMembers(pattern, matrix, null);
			}
			foreach (OblaLio.IEvaluationPattern pattern2 in body.Parent.GetChildren<OblaLio.IEvaluationPattern>())
			{
				if (pattern2 != null)
				{
					OblaLio.CutoutPatternInfo info = OblaLio.CutoutPatternInfo.TryCreate(pattern2);
					if (((info != null) && (info.PunchFace1 != null)) && (info.PunchFace1.Parent == body))
					{
						OblaLio.FaceRelationship.TransformPatternMembers(pattern2, matrix, null);
						OblaLio.INominalFace punchFace = info.PunchFace1;
						OblaLio.INominalFace face2 = info.PunchFace2;
						// A punch face that has survivors is replaced by its first survivor, and
						// the cast yields null if that survivor is not a nominal face.
						if ((punchFace != null) && (punchFace.Survivors.Count > 0))
						{
							punchFace = Collections.CollectionHelper.GetFirstMember<IEvaluation>(punchFace.Survivors) as OblaLio.INominalFace;
						}
						if ((face2 != null) && (face2.Survivors.Count > 0))
						{
							face2 = Collections.CollectionHelper.GetFirstMember<IEvaluation>(face2.Survivors) as OblaLio.INominalFace;
						}
						// The resolved punch faces have their definitions flagged as modified, and
						// so does the parent definition of the first punch face.
						if (punchFace != null)
						{
							punchFace.Definition.SetModified();
                            ((IDefinition)punchFace.Parent.Definition).SetModified();
                        }
						if (face2 != null)
						{
							face2.Definition.SetModified();
						}
					}
				}
			}
		}
	}
}
