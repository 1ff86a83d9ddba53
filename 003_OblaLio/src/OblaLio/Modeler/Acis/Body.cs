/*
 * Wraps a native kernel body pointer in a managed Body that answers the modeler's solid-body
 * interfaces, and holds static helpers that walk the kernel's lump, shell, face, loop and coedge
 * lists. Wrappers come only from GetBody, which locks a static table keyed by the runtime's record
 * key and hands back the wrapper already stored for that key or builds a new one, so callers share
 * one wrapper per key while the table holds it. Each instance keeps its key and a cached pointer.
 * GetAcisBody and IsDeleted look the pointer up again from the key when the cache is empty, and
 * disposal only clears the cache. Many operations forward to overloads or helpers that report
 * through booleans, nulls or empty collections, and two of them run a second time with debug
 * output when an option asks for it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using OblaLio;
using OblaLio.AcisFoundation;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
using static global::Module1;
namespace OblaLio.Modeler;
// Body's namespace in the decompile, OblaLio.Modeler.Acis, is also the name of the entry class (Acis.cs): C# takes
// the two together only as a class holding Body, so OblaLio.Modeler.Acis.Body is spelled as before.
public static partial class Acis
{
[Serializable]
[XmlSurrogate(typeof(BodySurrogate))]
internal partial class Body : ISolidBody, ISerializable
{
	/// <summary>
	/// Per-thread flag that is true while OnDispose is releasing the entity on this thread. Because
	/// it is ThreadStatic, each thread sees its own value, which starts false.
	/// </summary>
	[ThreadStatic]
	private static bool inDispose;

	/// <summary>
	/// Cached native pointer, not serialized. Null means it must be looked up again from m_key,
	/// which GetAcisBody and IsDeleted do.
	/// </summary>
	[NonSerialized]
	private unsafe BODY* m_acisBody;

	/// <summary>
	/// Kernel key this wrapper stands for. It is set once in the constructor and is what GetBody,
	/// Key and the pointer lookups use, so it outlives the cached pointer.
	/// </summary>
	[NonSerialized]
	private int m_key;

	/// <summary>
	/// Shared map from kernel key to wrapper. Every read and write goes through Monitor on this
	/// same object, in GetBody and in ClearBodyTable.
	/// </summary>
	private static WeakDictionary<int, Body> m_bodyTable = new WeakDictionary<int, Body>(CompactionPolicy.Always, 100);

	private static Dictionary<int, string> m_bodyAllocationTracebackTable = null;

	private static bool UseVertexEdgesInSelection = true;

	private static bool UseMultipleHitsInSelection = true;

	/// <summary>
	/// Releases the cached pointer with inDispose raised for the whole call, so code reached from
	/// ReleaseEntity on this thread can tell that it runs inside a dispose.
	/// </summary>
	private void OnDispose()
	{
		// The prior value is saved rather than reset to false afterwards. A dispose nested inside
		// another on the same thread therefore leaves the outer one still flagged when it returns.
		bool wasInDispose = Body.inDispose;
		try
		{
			Body.inDispose = true;
			ReleaseEntity();
		}
		finally
		{
			// Restored in finally, so an exception from ReleaseEntity does not leave the thread
			// flagged as disposing.
			Body.inDispose = wasInDispose;
		}
	}

	/// <summary>
	/// Returns the cached pointer, looking it up by key when the cache is null, either after
	/// construction with a null pointer or after ReleaseEntity cleared it. If the runtime has no
	/// entity for the key, the result stays null and the lookup repeats on the next call.
	/// </summary>
	public unsafe BODY* GetAcisBody()
	{
		if (m_acisBody == null)
		{
			m_acisBody = (BODY*)Runtime.GetEntity(m_key);
		}
		return m_acisBody;
	}

	/// <summary>
	/// Returns the wrapper already registered for key, or builds one from acisBody and registers
	/// it. On a hit the pointer passed in is ignored, so the wrapper keeps whatever pointer it has
	/// cached.
	/// </summary>
	public unsafe static Body GetBody(BODY* acisBody, int key)
	{
		// Monitor.Enter with Exit in finally acts as a lock statement. Two concurrent callers for
		// one key therefore cannot both miss and register two wrappers.
		Monitor.Enter(Body.m_bodyTable);
		try
		{
			Body body = null;
			if (!Body.m_bodyTable.TryGetValue(key, out body))
			{
				body = new Body(acisBody, key);
				Body.m_bodyTable[key] = body;
			}
			return body;
		}
		finally
		{
			Monitor.Exit(Body.m_bodyTable);
		}
	}

	/// <summary>
	/// Null in gives null out. Otherwise the key comes from the runtime's record for the entity,
	/// and then the keyed lookup runs.
	/// </summary>
	public unsafe static Body GetBody(BODY* acisBody)
	{
		if (acisBody == null)
		{
			return null;
		}
		return Body.GetBody(acisBody, Runtime.get_record((ENTITY*)acisBody));
	}

	/// <summary>
	/// Same as GetBody, except that the key comes from GetRecordNoLock. The table itself is still
	/// locked inside the two-argument GetBody.
	/// </summary>
	public unsafe static Body GetBodyNoLock(BODY* acisBody)
	{
		if (acisBody == null)
		{
			return null;
		}
		return Body.GetBody(acisBody, Runtime.GetRecordNoLock((ENTITY*)acisBody));
	}

	/// <summary>
	/// Empties the shared table under its lock. Wrappers handed out before stay usable, but a later
	/// GetBody for the same key builds a new wrapper, so two wrappers for one key can then exist
	/// side by side.
	/// </summary>
	public static void ClearBodyTable()
	{
		Monitor.Enter(Body.m_bodyTable);
		try
		{
			Body.m_bodyTable.Clear();
		}
		finally
		{
			Monitor.Exit(Body.m_bodyTable);
		}
	}

	/// <summary>
	/// Each read builds a fresh BodyFaces view over this body. Edges and Vertices work the same way
	/// with their own views.
	/// </summary>
	public virtual ICollection<IFace> Faces => new BodyFaces(this);

	public virtual ICollection<IEdge> Edges => new BodyEdges(this);

	public virtual ICollection<IFace> RubberFaces
	{
		get
		{
			throw new NotImplementedException("Not implemented for ACIS.");
		}
	}

	/// <summary>
	/// A body counts as valid when it has at least one face, edge or vertex. The checks run in that
	/// order and stop at the first nonzero count, so a body with faces never builds the edge or
	/// vertex views.
	/// </summary>
	public virtual bool IsValid => Faces.Count > 0 || Edges.Count > 0 || Vertices.Count > 0;

	public virtual bool ReplaceFacesWithSheet(ICollection<IFace> faces, ISolidBody sheet, ITracker tracker)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	/// <summary>
	/// Runs fillet removal once, with kernel debug files when GenACISFilesForRoundRemovalAlways is
	/// set. If that run had no debug files, returned null, and GenACISFilesForRoundRemovalOnFailure
	/// is set, it runs a second time with debug files. The second run's out values replace the
	/// first's, and there are never more than two runs.
	/// </summary>
	public virtual IMultiValueDictionary<IFace, IEdge> DeleteFilletFaces(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, out ICollection<IEdge> unmanagedEdges, bool doFailSafe, out ICollection<ITopology> failSafeEntities)
	{
		bool debugOutput = false;
		if (true == IncubatorOptions.GenACISFilesForRoundRemovalAlways)
		{
			debugOutput = true;
		}
		IMultiValueDictionary<IFace, IEdge> multiValueDictionary = this.DeleteFilletFacesDebug(fillets, rfo, tracker, status, debugOutput, out unmanagedEdges, doFailSafe, out failSafeEntities);
		if (!debugOutput && multiValueDictionary == null && IncubatorOptions.GenACISFilesForRoundRemovalOnFailure)
		{
			multiValueDictionary = this.DeleteFilletFacesDebug(fillets, rfo, tracker, status, genAcisFiles: true, out unmanagedEdges, doFailSafe, out failSafeEntities);
		}
		return multiValueDictionary;
	}

	public virtual ISolidBody RemoveFaces(ICollection<IFace> faces, HealAction parentHealAction, HealAction childHealAction)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	/// <summary>
	/// Checks run in a fixed order. A null tool throws, then using this body as its own tool
	/// throws, then an empty target or tool collection returns the shared empty result without
	/// imprinting. A null face collection is not treated as empty and is passed on to the imprint.
	/// </summary>
	public virtual ICollection<IImprintFaceResult> ImprintFaces(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, ICollection<IFace> toolFaces, ITracker tracker)
	{
		if (toolBody == null)
		{
			throw new ArgumentNullException("IBody.ImprintFaces", "IBody toolBody");
		}
		if (toolBody == this)
		{
			throw new ArgumentException("Tool and target bodies must be different.");
		}
		if ((targetFaces != null && targetFaces.Count == 0) || (toolFaces != null && toolFaces.Count == 0))
		{
			return EmptyCollection<IImprintFaceResult>.Default;
		}
		// A non-null tracker selects ImprintWithNoToolCopy. Without one, ImprintWithToolCopy runs,
		// which takes no tracker.
		if (tracker != null)
		{
			return this.ImprintWithNoToolCopy(targetFaces, toolBody, toolFaces, tracker);
		}
		return this.ImprintWithToolCopy(targetFaces, toolBody, toolFaces);
	}

	public virtual ICollection<IEdgePair> IBody_ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	/// <summary>
	/// Forwards to the seven-argument Fuse and drops its wouldBeNonManifold result.
	/// </summary>
	public virtual bool Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, IModelerStatus modelerStatus)
	{
		bool tooManyRegions = false;
		return Fuse(tools, allowNonManifold, allowDisjoint, mergeImprinted, tracker, out tooManyRegions, modelerStatus);
	}

	public virtual bool ProjectCurve(ITrimmedCurve curve, double accuracy, ITracker tracker)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	/// <summary>
	/// Rejects a null transform before any other work, then renders this body alone by wrapping it
	/// in a one-element collection for the multi-body wireframe helper.
	/// </summary>
	public virtual IWireRendering GetWireRendering(RenderingMode renderingMode, Matrix trans)
	{
		if (trans == null)
		{
			throw new ArgumentNullException("IBody_GetWireRendering", "Matrix trans");
		}
		return this.GetWireframeRendering(CollectionHelper.Create(new ISolidBody[1] { this }), renderingMode, trans);
	}

	/// <summary>
	/// Hands the native pointer from GetAcisBody, together with the text and crease data, to
	/// Acis.FacetBodyWithText.
	/// </summary>
	public virtual unsafe IBodyRendering GetFacetRenderingWithText(IEnumerable<KeyValuePair<IFace, IList<IList<ISolidBody>>>> faceToText, Dictionary<IFace, Pair<bool, ICollection<ITrimmedCurve>>> creases, TessellationInfo tessellationInfo)
	{
		return Acis.FacetBodyWithText(GetAcisBody(), faceToText, creases, tessellationInfo);
	}

	public virtual void RepairEdges(ICollection<IEdge> edges)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	public virtual bool DeleteEdges(ICollection<IEdge> edges, ITracker tracker)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	/// <summary>
	/// BlendEdges and ChamferEdges share DoBlendEdges and differ only in the chamfer flag they
	/// pass.
	/// </summary>
	public virtual ICollection<IBlendedEdge> BlendEdges(ICollection<IBlendDetails> details, ITracker tracker)
	{
		return DoBlendEdges(details, tracker, chamfer: false);
	}

	public virtual ICollection<IBlendedEdge> ChamferEdges(ICollection<IBlendDetails> details, ITracker tracker)
	{
		return DoBlendEdges(details, tracker, chamfer: true);
	}

	public virtual ICollection<IEdgePair> ImprintBody(IBodyWithFaces tool, bool imprintOnTool, ITracker tracker)
	{
		throw new NotImplementedException("Not implemented for ACIS.");
	}

	/// <summary>
	/// Compares without transforms by passing null for both matrices to the three-argument
	/// overload.
	/// </summary>
	public virtual CollisionType GetCollisionType(ISolidBody toolBody)
	{
		return GetCollisionType(toolBody, null, null);
	}

	/// <summary>
	/// A closed body reports two regions and any other body reports one. IsClosedBody decides
	/// which.
	/// </summary>
	public virtual int RegionCount
	{
		get
		{
			if (!IsClosedBody)
			{
				return 1;
			}
			return 2;
		}
	}

	public virtual bool Prune(ITracker tracker)
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// Built from m_key on each read and tagged with the ACIS modeler implementation.
	/// </summary>
	public virtual Key<ISolidBody> Key => new Key<ISolidBody>(m_key, ModelerImplementation.Acis);

	public virtual bool CoverByAdvanced(IDictionary<IEdge, bool> loopEdgesWithTangEnforcement, bool isTangent, IList<Pair<ITrimmedCurve, bool>> guideCurves, ITracker bodyTracker, out string message)
	{
		message = "Implemented for Acis";
		return false;
	}

	/// <summary>
	/// Numbers faces from 0 in the order the kernel lists them, lump by lump and shell by shell,
	/// using PAT_NEXT_ALL. Two lumps holding three and two faces give ids 0 to 2 and then 3 to 4.
	/// Each face is reached once through its shell, so Add needs no duplicate check, but the ids
	/// depend entirely on the kernel's list order.
	/// </summary>
	public virtual unsafe IAssociation<IFace, int> CreateFaceIdentifiers()
	{
		Association<IFace, int> association = new Association<IFace, int>();
		int nextId = 0;
		for (LUMP* ptr = body_parts(GetAcisBody()); ptr != null; ptr = lump_parts(ptr, PAT_NEXT_TYPE.PAT_NEXT_ALL))
		{
			for (SHELL* ptr2 = lump_shells(ptr); ptr2 != null; ptr2 = shell_parts(ptr2, PAT_NEXT_TYPE.PAT_NEXT_ALL))
			{
				for (FACE* ptr3 = shell_faces(ptr2); ptr3 != null; ptr3 = face_parts(ptr3, PAT_NEXT_TYPE.PAT_NEXT_ALL))
				{
					// Face.GetFace turns each native face into its managed wrapper, and that
					// wrapper becomes the association key.
					association.Add(global::Face.GetFace(ptr3), nextId++);
				}
			}
		}
		return association;
	}

	/// <summary>
	/// Tries the kernel pattern first. Only when it reports failure does PatternHelper build the
	/// pattern, receiving the connected-faces flag that the kernel path does not take.
	/// </summary>
	public virtual IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, bool bPatternFacesConnected, ITracker tracker)
	{
		if (AcisPatternFaces(faces, transforms, seedIndex, tracker, out IList<IList<IFace>> patternedFaces))
		{
			return patternedFaces;
		}
		Debug.WriteLine("ACIS:Pattern has failed, trying general pattern");
		return PatternHelper.PatternFaces(this, faces, transforms, seedIndex, bPatternFacesConnected, tracker);
	}

	/// <summary>
	/// Overload that treats the patterned faces as connected.
	/// </summary>
	public virtual IList<IList<IFace>> PatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, ITracker tracker)
	{
		return PatternFaces(faces, transforms, seedIndex, bPatternFacesConnected: true, tracker);
	}

	/// <summary>
	/// Numbers edges from 0 by visiting every loop of every face and stepping around each loop's
	/// coedge ring. An edge between two faces is met once for each of its coedges, so ContainsKey
	/// keeps its first id. A cube's 6 faces give 24 coedge visits and ids 0 to 11 for its 12 edges.
	/// </summary>
	public virtual unsafe IAssociation<IEdge, int> CreateEdgeIdentifiers()
	{
		Association<IEdge, int> association = new Association<IEdge, int>();
		int nextId = 0;
		for (LUMP* ptr = body_parts(GetAcisBody()); ptr != null; ptr = lump_parts(ptr, PAT_NEXT_TYPE.PAT_NEXT_ALL))
		{
			for (SHELL* ptr2 = lump_shells(ptr); ptr2 != null; ptr2 = shell_parts(ptr2, PAT_NEXT_TYPE.PAT_NEXT_ALL))
			{
				for (FACE* ptr3 = shell_faces(ptr2); ptr3 != null; ptr3 = face_parts(ptr3, PAT_NEXT_TYPE.PAT_NEXT_ALL))
				{
					for (LOOP* lp = face_loops(ptr3); lp != null; lp = loop_parts(lp, PAT_NEXT_TYPE.PAT_NEXT_ALL))
					{
						// The ring walk starts at the loop's first coedge and follows next-of-loop
						// links until it returns to that coedge. The do-while handles the first
						// coedge before the end test, which it must do because the test compares
						// against that start.
						COEDGE* ptr4 = loop_start(lp);
						COEDGE* ptr5 = ptr4;
						do
						{
							IEdge edge = global::Edge.GetEdge(coedge_edge(ptr5));
							if (!association.ContainsKey(edge))
							{
								association.Add(edge, nextId++);
							}
							ptr5 = coedge_next_of_loop(ptr5);
						}
						while (ptr5 != ptr4);
					}
				}
			}
		}
		return association;
	}

	public virtual ICollection<IVertex> Vertices => new BodyVertices(this);

	public virtual bool DoubleOut(out double x)
	{
		x = 1.1;
		return true;
	}

	/// <summary>
	/// Finds the body's extreme point for dir1, dir2 and dir3 as Acis.GetBodyExtremePoint takes
	/// them. The overload without a behavior argument passes ModelerBehavior.Current.
	/// </summary>
	public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
	{
		return Acis.GetBodyExtremePoint(this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
	}

	public virtual bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
	{
		return Acis.GetBodyExtremePoint(this, dir1, dir2, dir3, ModelerBehavior.Current, out extremePoint);
	}

	/// <summary>
	/// For a pure translation or a right-angled rotation, the result is the transformed box from
	/// GetBoundingBox with within set. Any other transform instead asks for six extreme points of
	/// the body, one per signed world axis, maps each point through trans, and grows the box to
	/// cover them.
	/// </summary>
	public virtual Box GetExactCostlyBoundingBox(Matrix trans)
	{
		Argument.IsNotNull("trans", trans);
		if (!trans.IsTranslation(true) && !trans.IsRightAngledRotation)
		{
			Box box = default(Box);
			int failures = 0;
			Point3D extremePoint = default(Point3D);
			// For a rotation, the inverse's axis directions are the body-space directions that
			// trans carries onto the world axes. An extreme point found along one of them
			// therefore lands on the box's face along that world axis after mapping.
			Matrix matrix = trans.Inverse;
			Direction dirX = matrix.DirX;
			Direction dirY = matrix.DirY;
			Direction dirZ = matrix.DirZ;
			// The six queries run in the order +X, -X, +Y, -Y, +Z, -Z, and each negative query
			// also negates its two following directions. For a 45 degree turn about Z, the +X
			// query finds the body point farthest along the inverse's X, and its image gives the
			// box's largest X.
			if (TryGetExtremePoint(dirX, dirY, dirZ, out extremePoint))
			{
				Point3D p = trans * extremePoint;
				box += p;
			}
			else
			{
				// A failed query only raises the count. The box is built from the points that were
				// found, and if every query fails the default box is returned.
				failures++;
			}
			Direction dir = -matrix.DirZ;
			Direction dir2 = -matrix.DirY;
			Direction dir3 = -matrix.DirX;
			if (TryGetExtremePoint(dir3, dir2, dir, out extremePoint))
			{
				Point3D p2 = trans * extremePoint;
				box += p2;
			}
			else
			{
				failures++;
			}
			if (TryGetExtremePoint(dirY, dirZ, dirX, out extremePoint))
			{
				Point3D p3 = trans * extremePoint;
				box += p3;
			}
			else
			{
				failures++;
			}
			Direction dir4 = -matrix.DirX;
			Direction dir5 = -matrix.DirZ;
			Direction dir6 = -matrix.DirY;
			if (TryGetExtremePoint(dir6, dir5, dir4, out extremePoint))
			{
				Point3D p4 = trans * extremePoint;
				box += p4;
			}
			else
			{
				failures++;
			}
			if (TryGetExtremePoint(dirZ, dirX, dirY, out extremePoint))
			{
				Point3D p5 = trans * extremePoint;
				box += p5;
			}
			else
			{
				failures++;
			}
			Direction dir7 = -matrix.DirY;
			Direction dir8 = -matrix.DirX;
			Direction dir9 = -matrix.DirZ;
			if (TryGetExtremePoint(dir9, dir8, dir7, out extremePoint))
			{
				Point3D p6 = trans * extremePoint;
				box += p6;
			}
			else
			{
				failures++;
			}
			// Failures are only written to debug output. They never change the result and never
			// throw.
			bool anyFailed = 0 < failures;
			System.Diagnostics.Debug.WriteLineIf(anyFailed, "faultsQuant=" + failures + " Transformed Box=" + box + Environment.NewLine + "trans=" + trans + Environment.NewLine);
			return box;
		}
		return GetBoundingBox(trans, within: true);
	}

	/// <summary>
	/// Runs the mass-property calculation with principal axes and the journal name, discards every
	/// output and the success flag, and always returns true.
	/// </summary>
	public virtual unsafe bool JournalMassProperties(string journalName)
	{
		double relAccy = 0.0;
		double volumeOrArea = 0.0;
		IList<Pair<double, Direction>> principalMomentsAndAxes = null;
		Point3D centerOfMass = default(Point3D);
		Acis.CalculateMassProperties(GetAcisBody(), out volumeOrArea, out centerOfMass, true, out principalMomentsAndAxes, out relAccy, journalName);
		return true;
	}

	/// <summary>
	/// The same calculation without a journal. doAxes chooses whether principal moments and axes
	/// are computed.
	/// </summary>
	public virtual unsafe bool TryGetMassProperties(out double volumeOrArea, out Point3D centerOfMass, bool doAxes, out IList<Pair<double, Direction>> principalMomentsAndAxes, out double relAccy)
	{
		return Acis.CalculateMassProperties(GetAcisBody(), out volumeOrArea, out centerOfMass, doAxes, out principalMomentsAndAxes, out relAccy, null);
	}

	[SpecialName]
	public virtual Key<IBody> get_IBody_Key()
	{
		return new Key<IBody>(m_key, ModelerImplementation.Acis);
	}

	IBody ITopology.Body => this;

	public virtual IModel Model
	{
		get
		{
			throw new NotImplementedException("Not implemented for ACIS.");
		}
	}

	/// <summary>
	/// Looks the key up in the runtime on every read rather than trusting the cache, and treats a
	/// missing entity as deleted. When the entity is found and the cache is empty, the pointer is
	/// stored so GetAcisBody can skip its own lookup. A cached non-null pointer is left as it is.
	/// </summary>
	public virtual unsafe bool IsDeleted
	{
		get
		{
			BODY* acisBody = (BODY*)Runtime.GetEntity(m_key);
			if (acisBody == null)
			{
				return true;
			}
			if (m_acisBody == null)
			{
				m_acisBody = acisBody;
			}
			return false;
		}
	}

	[SpecialName]
	public virtual Key<ITopology> get_ITopology_Key()
	{
		return new Key<ITopology>(m_key, ModelerImplementation.Acis);
	}

	/// <summary>
	/// Rejects a null transform, then asks for the box with within false, whereas the easy path of
	/// GetExactCostlyBoundingBox passes true.
	/// </summary>
	public virtual Box GetBoundingBox(Matrix trans)
	{
		if (trans == null)
		{
			throw new ArgumentNullException("IBoundedSpatial.GetBoundingBox", "Matrix trans");
		}
		return GetBoundingBox(trans, within: false);
	}

	internal static string AllocationTracebackString(IBody body)
	{
		return string.Empty;
	}

	/// <summary>
	/// Counts lumps by following the body's lump list to its end.
	/// </summary>
	public unsafe static int BodyCountLumps(BODY* targetBody)
	{
		int count = 0;
		for (LUMP* ptr = body_parts(targetBody); ptr != null; ptr = lump_parts(ptr, PAT_NEXT_TYPE.PAT_NEXT_ALL))
		{
			count++;
		}
		return count;
	}

	/// <summary>
	/// Counts shells across all lumps by walking each lump's shell list in turn.
	/// </summary>
	public unsafe static int BodyCountShells(BODY* targetBody)
	{
		int count = 0;
		for (LUMP* ptr = body_parts(targetBody); ptr != null; ptr = lump_parts(ptr, PAT_NEXT_TYPE.PAT_NEXT_ALL))
		{
			for (SHELL* ptr2 = lump_shells(ptr); ptr2 != null; ptr2 = shell_parts(ptr2, PAT_NEXT_TYPE.PAT_NEXT_ALL))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Counts faces across all shells of all lumps. The walk is the same as in
	/// CreateFaceIdentifiers, so the count equals the number of ids that method hands out.
	/// </summary>
	public unsafe static int BodyCountFaces(BODY* targetBody)
	{
		int count = 0;
		for (LUMP* ptr = body_parts(targetBody); ptr != null; ptr = lump_parts(ptr, PAT_NEXT_TYPE.PAT_NEXT_ALL))
		{
			for (SHELL* ptr2 = lump_shells(ptr); ptr2 != null; ptr2 = shell_parts(ptr2, PAT_NEXT_TYPE.PAT_NEXT_ALL))
			{
				for (FACE* ptr3 = shell_faces(ptr2); ptr3 != null; ptr3 = face_parts(ptr3, PAT_NEXT_TYPE.PAT_NEXT_ALL))
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Stitches with merging of the stitched result turned on, through the four-argument overload.
	/// </summary>
	public unsafe static bool BodyStitchBodies(ENTITY_LIST* inputBodyList, double stitchTolerance, ENTITY_LIST* utputBodyList)
	{
		return Body.BodyStitchBodies(inputBodyList, stitchTolerance, mergeStitchedBody: true, utputBodyList);
	}

	/// <summary>
	/// Tests for intersection once as given and, if that test says no, again with the tool's
	/// normals reversed. The result is true when either test says so.
	/// </summary>
	public unsafe static bool BodyTestIntersectBodyBoolean(BODY* acisTarget, BODY* acisTool)
	{
		if (Body.BodyTestIntersectBodyBoolean(acisTarget, acisTool, reverseToolBodyNormals: false))
		{
			return true;
		}
		return Body.BodyTestIntersectBodyBoolean(acisTarget, acisTool, reverseToolBodyNormals: true);
	}

	public unsafe static bool BodySeparateEdgeToManifold(BODY* acisBody, ENTITY_LIST* manifoldList)
	{
		return true;
	}

	/// <summary>
	/// Counts the list entries for which GetNMVOwnerOf finds an owner. The call to
	/// ent_list_iterator before stepping puts the list's cursor back at the start, so any traversal
	/// a caller had under way on the same list is reset.
	/// </summary>
	public unsafe static int BodyCountAllowedNonManifold(ENTITY_LIST* targetList)
	{
		int count = 0;
		ent_list_iterator(targetList);
		for (ENTITY* ptr = ent_list_step(targetList); ptr != null; ptr = ent_list_step(targetList))
		{
			if (GetNMVOwnerOf(ptr) != null)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Checks without a face list by passing null to the four-argument overload.
	/// </summary>
	public unsafe static bool BodyCheckManifold(BODY* acisBody, ENTITY_LIST* bodyNonEdgeList, ENTITY_LIST* bodyNonVertexList)
	{
		return Body.BodyCheckManifold(acisBody, bodyNonEdgeList, bodyNonVertexList, null);
	}

	/// <summary>
	/// Splits the faces into groups joined through shared vertices. Each face not yet grouped seeds
	/// a flood by FindVertexConnectdFaces, and every face the flood reaches is marked so it cannot
	/// seed a second group. A flood may reach faces outside the input, and those join its group.
	/// For input A, B, C, where A and C share a vertex and B touches neither, the result is two
	/// groups: one from A holding C, and one from B.
	/// </summary>
	public static ICollection<ICollection<IFace>> GetVertexConnectedFaces(ICollection<IFace> faceCollection)
	{
		// Reading Count here throws NullReferenceException for a null collection before any other
		// work starts.
		_ = faceCollection.Count;
		int faceCount = 0;
		int groupCount = 0;
		List<ICollection<IFace>> groups = new List<ICollection<IFace>>();
		Set<IFace> set = new Set<IFace>(faceCollection.Count);
		foreach (IFace current in faceCollection)
		{
			if (!set.Contains(current))
			{
				ICollection<IFace> collection = Body.FindVertexConnectdFaces(current);
				int count = collection.Count;
				faceCount += count;
				groupCount++;
				set.AddRange(collection);
				groups.Add(collection);
			}
		}
		return groups;
	}

	/// <summary>
	/// Takes the body's faces from Acis.EntityGetFaces and groups them as the collection overload
	/// does.
	/// </summary>
	public unsafe static ICollection<ICollection<IFace>> GetVertexConnectedFaces(ENTITY* acisBody)
	{
		return Body.GetVertexConnectedFaces(Acis.EntityGetFaces(acisBody));
	}

	/// <summary>
	/// Follows laminar edges from the seed, vertex to vertex, and returns them in walk order. The
	/// walk only starts from a seed that has both vertices and is not a wire edge. Any other seed
	/// comes back alone in a one-element list.
	/// </summary>
	public unsafe static IList<IEdge> GetLaminarEdgeLoop(EDGE* seedEdge)
	{
		bool hasBothVertices = GetStartVertex(seedEdge) != null && GetEndVertex(seedEdge) != null;
		bool isWireEdge = edge_wire_edge(seedEdge) != null;
		if (hasBothVertices && !isWireEdge)
		{
			IList<IEdge> list = new List<IEdge>();
			EDGE* ptr = seedEdge;
			do
			{
				IEdge item = global::Edge.GetEdge(ptr);
				// Stopping on an edge already in the list ends a walk that runs into a cycle not
				// passing through the seed, so the loop always ends. Contains scans the list each
				// time, so a loop of n edges costs about n squared checks.
				if (list.Contains(item))
				{
					break;
				}
				list.Add(item);
				// The next vertex is the far end of the edge as its coedge runs: the end vertex
				// for a forward coedge and the start vertex otherwise. For a square opening e1 to
				// e4, the walk adds e1, e2, e3 and e4 and stops when the next edge is e1 again. An
				// open chain stops at the first vertex that has no other laminar edge.
				ptr = Body.GetNextLaminarEdge(ptr, coedge_direction(edge_coedge(ptr)) == SENSE.FORWARD ? GetEndVertex(ptr) : GetStartVertex(ptr));
			}
			while (ptr != null && ptr != seedEdge);
			return list;
		}
		return ListHelper.Create(new IEdge[1] { global::Edge.GetEdge(seedEdge) });
	}

	/// <summary>
	/// The same walk, but it appends to the caller's list and returns the list's length, which also
	/// counts entries the list held before the call. A result of 0 or less from ent_list_member is
	/// treated as not yet listed. A seed that is already listed adds nothing, and the walk stops at
	/// a listed edge, at the seed, or at a dead end.
	/// </summary>
	public unsafe static int GetLaminarEdgeLoop(EDGE* seedEdge, ENTITY_LIST* edgeList)
	{
		bool hasBothVertices = GetStartVertex(seedEdge) != null && GetEndVertex(seedEdge) != null;
		bool isWireEdge = edge_wire_edge(seedEdge) != null;
		if (hasBothVertices && !isWireEdge)
		{
			EDGE* ptr = seedEdge;
			if (ent_list_member(edgeList, (ENTITY*)seedEdge) <= 0)
			{
				do
				{
					list_add_entity(edgeList, (ENTITY*)ptr);
					ptr = Body.GetNextLaminarEdge(ptr, coedge_direction(edge_coedge(ptr)) == SENSE.FORWARD ? GetEndVertex(ptr) : GetStartVertex(ptr));
				}
				while (ptr != null && ptr != seedEdge && ent_list_member(edgeList, (ENTITY*)ptr) <= 0);
			}
			return ent_list_length(edgeList);
		}
		// A seed that is not followed is appended alone, and 1 is returned whatever the list held
		// before.
		list_add_entity(edgeList, (ENTITY*)seedEdge);
		return 1;
	}

	/// <summary>
	/// Finds the plane with the given normal that touches the box on its far side. Each corner is
	/// projected onto the line through the origin along the normal, and the corner with the largest
	/// parameter gives the plane's point. For the box from (0,0,0) to (1,1,1) with normal +Z, the
	/// largest parameter falls at z = 1, so the plane is z = 1 and the whole box lies behind it.
	/// </summary>
	public static IPlane BodyFindExtendPlane(Direction planeNormal, Box encloseBox)
	{
		double farthestParam = default(double);
		Line line = new Line(Point3D.Origin, planeNormal);
		bool found = false;
		Point3D point = default(Point3D);
		Point3D[] corners = encloseBox.Corners;
		for (int i = 0; i < corners.Length; i++)
		{
			Point3D point2 = corners[i];
			ICurveEvaluation curveEvaluation = ((IHasCurve)line).ProjectPoint(point2);
			// found forces the first corner to be taken. Later corners replace it only with a
			// strictly greater parameter, so among ties the first corner wins; tied corners
			// project to the same point, so the plane is the same.
			if (!found || curveEvaluation.Param > farthestParam)
			{
				found = true;
				farthestParam = curveEvaluation.Param;
				point = curveEvaluation.Point;
			}
		}
		if (found)
		{
			return new Plane(point, planeNormal);
		}
		// Null only when the box lists no corners.
		return null;
	}

	public unsafe static bool TryFindExtendDirection(IList<IEdge> laminarEdgeList, Direction* planeNormal)
	{
		Set<IFace> set = new Set<IFace>();
		foreach (IEdge item in laminarEdgeList)
		{
			_ = item;
		}
		return false;
	}

	/// <summary>
	/// Fills the two lists through BodyCheckManifold, ignoring its result, and counts as failures
	/// only entries with no non-manifold owner. Non-manifold edges fail unless the modeler allows
	/// them, and any such vertex fails unless vertices are allowed. With 3 listed edges, 1 of them
	/// owned, and edges not allowed, failures is 2 and the body is reported non-manifold.
	/// </summary>
	public unsafe static bool BodyCheckManifoldEx(BODY* acisBody, ENTITY_LIST* bodyNonEdgeList, ENTITY_LIST* bodyNonVertexList)
	{
		bool isManifold = true;
		int failures = 0;
		bool allowNonManifoldVertex = AcisModeler.GetAllowNonManifoldVertex();
		bool allowNonManifoldEdge = AcisModeler.GetAllowNonManifoldEdge();
		Body.BodyCheckManifold(acisBody, bodyNonEdgeList, bodyNonVertexList, null);
		int nonManifoldEdges = ent_list_length(bodyNonEdgeList) - Body.BodyCountAllowedNonManifold(bodyNonEdgeList);
		int nonManifoldVertices = ent_list_length(bodyNonVertexList) - Body.BodyCountAllowedNonManifold(bodyNonVertexList);
		failures = (allowNonManifoldEdge ? 0 : nonManifoldEdges);
		if (!allowNonManifoldVertex && nonManifoldVertices > 0)
		{
			// A vertex failure sets the count to 1 rather than adding to it, since only zero
			// versus nonzero decides the result.
			failures = 1;
		}
		if (failures != 0)
		{
			isManifold = false;
		}
		return isManifold;
	}

	/// <summary>
	/// Maps the attribute type to its native name and sets the value on the kernel body entity.
	/// </summary>
	public virtual unsafe void SetAttribute(AttributeType type, string value)
	{
		BODY* acisBody = GetAcisBody();
		sbyte* attributeName = AttributeHelper.GetAttributeName(type);
		AttributeHelper.SetAttribute((ENTITY*)acisBody, attributeName, value);
	}

	/// <summary>
	/// Only Traversal.Recursive sets the recurse flag passed to RemoveBodyAttributes.
	/// </summary>
	public virtual unsafe void RemoveAttributes(Traversal traversal)
	{
		bool recurse = traversal == Traversal.Recursive;
		AttributeHelper.RemoveBodyAttributes(GetAcisBody(), recurse);
	}

	/// <summary>
	/// Returns the text from AcisModeler.PrintEntity. DebugWrite sends the same text to debug
	/// output.
	/// </summary>
	public virtual string DebugToString()
	{
		return AcisModeler.PrintEntity(this);
	}

	public virtual void DebugWrite()
	{
		Debug.WriteLine(DebugToString());
	}

	/// <summary>
	/// Private, so wrappers are built only through GetBody, which keeps one per key in the table.
	/// The debug helper is told about each new wrapper.
	/// </summary>
	private unsafe Body(BODY* acisBody, int key)
	{
		m_acisBody = acisBody;
		m_key = key;
		AcisDebugHelper.OnBodyWrapperCreated(this);
	}

	/// <summary>
	/// Tries the geometry replacement without debug output. If that fails and
	/// GenACISFilesForSimplifyFacesFailure is set, it repeats once with debug output and returns
	/// the second try's result.
	/// </summary>
	protected bool ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, RepairOptions repOptions, ITracker tracker, IModelerStatus status)
	{
		bool replaced = ReplaceFaceGeometry(faceGeometries, edgeGeometries, vertexGeometries, repOptions, tracker, status, debugOutput: false);
		if (!replaced && IncubatorOptions.GenACISFilesForSimplifyFacesFailure)
		{
			replaced = ReplaceFaceGeometry(faceGeometries, edgeGeometries, vertexGeometries, repOptions, tracker, status, debugOutput: true);
		}
		return replaced;
	}

	/// <summary>
	/// The tool must be this same Body type, or the cast throws InvalidCastException; a null tool
	/// passes the cast and then throws NullReferenceException. With tryReverseTool, a negative
	/// first test is retried with the tool's normals reversed, as in the static two-argument test.
	/// </summary>
	protected unsafe bool BodyTestBodyIntersect(ISolidBody toolBody, bool tryReverseTool)
	{
		BODY* acisBody = GetAcisBody();
		BODY* acisBody2 = ((Body)toolBody).GetAcisBody();
		if (tryReverseTool)
		{
			if (Body.BodyTestIntersectBodyBoolean(acisBody, acisBody2, reverseToolBodyNormals: false))
			{
				return true;
			}
			return Body.BodyTestIntersectBodyBoolean(acisBody, acisBody2, reverseToolBodyNormals: true);
		}
		return Body.BodyTestIntersectBodyBoolean(acisBody, acisBody2, reverseToolBodyNormals: false);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		if (!disposing)
		{
			ReleaseEntity();
		}
		else
		{
			OnDispose();
		}
	}

	/// <summary>
	/// GC.SuppressFinalize keeps the runtime from finalizing this object after the explicit
	/// dispose.
	/// </summary>
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	// The body's operations that the decompile does not hold. Each is done by the kernel, which is a stand-in
	// here: each answers that nothing was done (null, false, an empty collection, out values their defaults).
	/// <summary>
	/// The body's saved form is the kernel's SAT data (BodySurrogate describes it); with the kernel a stand-in
	/// there is none, and nothing is written.
	/// </summary>
	public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}

	/// <summary>
	/// Clears only the cached pointer. m_key is kept, so GetAcisBody and IsDeleted can still look
	/// the entity up afterwards.
	/// </summary>
	private unsafe void ReleaseEntity()
	{
		m_acisBody = null;
	}

	/// <summary>
	/// Returns null with new empty out lists, which DeleteFilletFaces reads as a failed run.
	/// </summary>
	private IMultiValueDictionary<IFace, IEdge> DeleteFilletFacesDebug(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, bool genAcisFiles, out ICollection<IEdge> unmanagedEdges, bool doFailSafe, out ICollection<ITopology> failSafeEntities)
	{
		unmanagedEdges = new List<IEdge>();
		failSafeEntities = new List<ITopology>();
		return null;
	}

	private ICollection<IImprintFaceResult> ImprintWithNoToolCopy(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, ICollection<IFace> toolFaces, ITracker tracker)
	{
		return EmptyCollection<IImprintFaceResult>.Default;
	}

	private ICollection<IImprintFaceResult> ImprintWithToolCopy(ICollection<IFace> targetFaces, IBodyWithFaces toolBody, ICollection<IFace> toolFaces)
	{
		return EmptyCollection<IImprintFaceResult>.Default;
	}

	private IWireRendering GetWireframeRendering(ICollection<ISolidBody> bodies, RenderingMode renderingMode, Matrix trans)
	{
		return null;
	}

	private ICollection<IBlendedEdge> DoBlendEdges(ICollection<IBlendDetails> details, ITracker tracker, bool chamfer)
	{
		return new List<IBlendedEdge>();
	}

	/// <summary>
	/// Reports failure with a null result, which sends PatternFaces on to PatternHelper.
	/// </summary>
	private bool AcisPatternFaces(IList<IFace> faces, IList<Matrix> transforms, int seedIndex, ITracker tracker, out IList<IList<IFace>> patternedFaces)
	{
		patternedFaces = null;
		return false;
	}

	/// <summary>
	/// The box of the body under the transform, from the kernel; with the kernel a stand-in the body has no
	/// extent (an empty box). within: the box lies within the body's tolerance.
	/// </summary>
	public virtual Box GetBoundingBox(Matrix trans, bool within)
	{
		return Box.Empty;
	}

	public unsafe static bool BodyStitchBodies(ENTITY_LIST* inputBodyList, double stitchTolerance, bool mergeStitchedBody, ENTITY_LIST* utputBodyList)
	{
		return false;
	}

	public unsafe static bool BodyTestIntersectBodyBoolean(BODY* acisTarget, BODY* acisTool, bool reverseToolBodyNormals)
	{
		return false;
	}

	/// <summary>
	/// Reports manifold and leaves the lists as they were passed, so BodyCheckManifoldEx sees only
	/// entries that were already in them.
	/// </summary>
	public unsafe static bool BodyCheckManifold(BODY* acisBody, ENTITY_LIST* bodyNonEdgeList, ENTITY_LIST* bodyNonVertexList, ENTITY_LIST* bodyNonFaceList)
	{
		return true;
	}

	/// <summary>
	/// The faces reached from the face through shared vertices, the face itself first.
	/// </summary>
	public static ICollection<IFace> FindVertexConnectdFaces(IFace face)
	{
		var found = new List<IFace> { face };
		// found grows while it is being scanned, so the index loop visits every face added,
		// breadth first. Contains scans the list each time, so the cost grows with the square of
		// the group size. A cube's top face reaches the four sides through its corners and the
		// bottom through theirs, giving all six faces.
		for (int i = 0; i < found.Count; i++)
			foreach (IEdge edge in found[i].Edges)
				foreach (IVertex vertex in new[] { edge.Start, edge.End })
				{
					// An edge end without a vertex is skipped and contributes no faces.
					if (vertex == null)
						continue;
					foreach (IFace next in vertex.Faces)
						if (!found.Contains(next))
							found.Add(next);
				}
		return found;
	}

	/// <summary>
	/// The laminar edge other than the given one at the vertex; none when the kernel gives no edges there.
	/// </summary>
	public unsafe static EDGE* GetNextLaminarEdge(EDGE* edge, VERTEX* vertex)
	{
		// Without a vertex there is no neighbouring edge.
		if (vertex == null)
			return null;
		// Scans the vertex's edges by index until GetNthOfVertex gives null. The first laminar
		// edge other than the given one wins, so at a vertex with more than two laminar edges the
		// kernel's order picks the path.
		for (int n = 0; ; n++)
		{
			EDGE* other = GetNthOfVertex(vertex, n);
			if (other == null)
				return null;
			if (other != edge && global::Edge.GetEdgeType(other) == EdgeType.Laminar)
				return other;
		}
	}

	protected bool ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, RepairOptions repOptions, ITracker tracker, IModelerStatus status, bool debugOutput)
	{
		return false;
	}

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    Key<IBody> IBody.Key
    {
        get { return default; }
    }

    Key<ISolidBodyInternal> ISolidBodyInternal.Key
    {
        get { return default; }
    }

    ISolidBody ISolidBodyInternal.SeparateFaces(ICollection<IFace> faces, ITracker tracker)
    {
        return default;
    }

    bool ISolidBodyInternal.SeparateEachFace(ITracker tracker)
    {
        return false;
    }

    ISolidBody ISolidBodyInternal.CopyFaces(ICollection<IFace> faces, ITracker tracker)
    {
        return default;
    }

    ICollection<ISolidBody> ISolidBodyInternal.CopyFaces2(ICollection<IFace> faces, ITracker tracker)
    {
        return new List<ISolidBody>();
    }

    ISolidBody ISolidBodyInternal.CopyFacesIntoNewBody(ICollection<IFace> faces)
    {
        return default;
    }

    bool ISolidBodyInternal.FormsBaffle(IBody surface, Matrix transform, Matrix surfaceTransform, double tol)
    {
        return false;
    }

    bool ISolidBodyInternal.HasIntersections(IBody surface, double tol)
    {
        return false;
    }

    bool ISolidBodyInternal.UncoverFaces(ICollection<IFace> faces)
    {
        return false;
    }

    bool ISolidBodyInternal.ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker)
    {
        // The out list is a new empty list and never null, so callers can enumerate it without a
        // check. The other out collections in this group are set the same way.
        newEdges = new List<IEdge>();
        return false;
    }

    bool ISolidBodyInternal.ProjectAndImprintWireBody(IBody wireToProject, out IList<IEdge> newEdges, ITracker tracker, double tolerance)
    {
        newEdges = new List<IEdge>();
        return false;
    }

    bool ISolidBodyInternal.Sew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
    {
        return false;
    }

    bool ISolidBodyInternal.SewNew(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, ITracker tracker, IProgressTrackerTask progressTask)
    {
        return false;
    }

    ISewHandle ISolidBodyInternal.SewInit(ICollection<ISolidBody> tools, double gapWidth, bool allowNonManifold, bool doPreview, ITracker tracker, IProgressTrackerTask progressTask)
    {
        return default;
    }

    bool ISolidBodyInternal.SewApply(ISewHandle handle, bool doClean, ITracker tracker, IProgressTrackerTask progressTask)
    {
        return false;
    }

    bool ISolidBodyInternal.SewNonManifold(ICollection<ISolidBody> tools, double gapWidth, ITracker tracker, IProgressTrackerTask progressTask)
    {
        return false;
    }

    bool ISolidBodyInternal.AssignGhostSurfaces(IMultiValueDictionary<IFace, FilletGhost> allFacesEdgesToOwnedGhosts)
    {
        return false;
    }

    void ISolidBodyInternal.ConvertToSheet()
    {
    }

    IList<ISolidBody> ISolidBodyInternal.IcepakSimplify(ITracker bodyTracker, int simplifyLevel, Matrix transform, bool cleanup, bool split, int enforceAxis, int pointsOnArc, double lengthThreshold)
    {
        return new List<ISolidBody>();
    }

    int ISolidBodyInternal.IcepakIdentify(ITracker bodyTracker, bool searchForExtrusionWithCurvedEdges, Matrix transform, bool allowShelledBox)
    {
        return default;
    }

    bool ISolidBodyInternal.IcepakFacets(ITracker tracker, int facetQuality, Matrix transform, out int numNodes, out IList<double> nodes, out int numFacets, out IList<int> facets)
    {
        numNodes = default;
        nodes = new List<double>();
        numFacets = default;
        facets = new List<int>();
        return false;
    }

    IList<ISolidBody> ISolidBodyInternal.IcepakOpening(ITracker tracker, IFace face, bool createValidIcepakOpenings)
    {
        return new List<ISolidBody>();
    }

    ISolidBody ISolidBodyInternal.IcepakFan(ITracker tracker, IFace face1, IFace face2, Matrix face1BodyTransform, Matrix face2BodyTransform, ISolidBody otherBody, out int errorCode)
    {
        errorCode = default;
        return default;
    }

    ISolidBody ISolidBodyInternal.IcepakGrilleFromOpenings(ITracker tracker, IList<ISolidBody> openings, int grilleType, out double freeAreaRatio)
    {
        freeAreaRatio = default;
        return default;
    }

    ISolidBody ISolidBodyInternal.IcepakGrilleFromPolygonalSheet(ITracker tracker, IFace face, out double freeAreaRatio)
    {
        freeAreaRatio = default;
        return default;
    }

    ISolidBody ISolidBodyInternal.IcepakEnclosure(ITracker tracker, IList<bool> thinOptions, out bool warningNeeded)
    {
        warningNeeded = false;
        return default;
    }

    bool ISolidBodyInternal.IcepakEnclosureParameters(ITracker tracker, Matrix transform, out IList<bool> openSides, out IList<double> sidesThickness)
    {
        openSides = new List<bool>();
        sidesThickness = new List<double>();
        return false;
    }

    IDictionary<IFace, IFace> ISolidBodyInternal.Shell(double offset, ICollection<IFace> pierceFaces, ITracker tracker, IModelerStatus status)
    {
        return default;
    }

    bool ISolidBodyInternal.SelectivelySplit(ICollection<Pair<IFace, IFace>> facePairs, ITracker tracker)
    {
        return false;
    }

    bool ISolidBodyInternal.Check(ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
    {
        return false;
    }

    bool ISolidBodyInternal.CheckEntities(ICollection<ITopology> entities, ModelerCheckLevel level, bool showWarnings, IList<CheckMessage> checkMessages)
    {
        return false;
    }

    bool ISolidBodyInternal.CheckDiscontinuities(IList<IFace> errorFaces, IList<IEdge> errorEdges)
    {
        return false;
    }

    bool ISolidBodyInternal.Repair(int repairLevel, double repairTolerance, ITracker tracker)
    {
        return false;
    }

    bool ISolidBodyInternal.RemoveTinyEdges(double tolerance, ITracker tracker)
    {
        return false;
    }

    ICollection<IFace> ISolidBodyInternal.DetectSliverFaces(double tolerance)
    {
        return new List<IFace>();
    }

    bool ISolidBodyInternal.Warp(string lawString, ITracker tracker)
    {
        return false;
    }

    bool ISolidBodyInternal.Warp(ISurface surfaceToWarp, ISurface warpLawSurface, ITracker tracker)
    {
        return false;
    }

    bool ISolidBodyInternal.Warp(ICollection<IFace> bendFaceCopies, ICollection<IEdge> fixedEdges, ICollection<IFace> adjFaceCopies, double bendAllowance, double chordLength, ITracker tracker)
    {
        return false;
    }

    ICollection<Quadruple<IFace, Point3D[], int, int>> ISolidBodyInternal.FindFacesToReduce(double complexity, int maxKnotNumber)
    {
        return new List<Quadruple<IFace, Point3D[], int, int>>();
    }

    bool ISolidBodyInternal.ReduceFace(IFace face, ITracker tracker, double shapeValue, bool keepParameterization, int subsubDivisions)
    {
        return false;
    }

    bool ISolidBodyInternal.ReplaceEdgesWithTVertices(ICollection<IEdge> edgesToCollapse, double tolerance, ITracker tracker)
    {
        return false;
    }

    ISolidBody ISolidBodyInternal.ConvertToSpline()
    {
        return default;
    }

    ICollection<ITrimmedCurve> ISolidBodyInternal.IntersectCurve(ITrimmedCurve curve)
    {
        return new List<ITrimmedCurve>();
    }

    ICollection<IFace> ISolidBodyInternal.CheckForGapFaces(double clearance, Box box, Box[] faceBoxes, ProgressTrackerTask progressTask, int stepSize, ref int counter, ref int nextStep)
    {
        return new List<IFace>();
    }

    bool ISolidBodyInternal.CheckForBadFaceting(TessellationInfo tessellationInfo, out ICollection<IFace> badFaces, out ICollection<IEdge> badEdges)
    {
        badFaces = new List<IFace>();
        badEdges = new List<IEdge>();
        return false;
    }

    ISolidBody ISolidBodyInternal.SplitBeamAtPoints(Point3D[] splitPts)
    {
        return default;
    }

    ICollection<IShell> IBodyWithFacesInternal.Shells
    {
        get { return new List<IShell>(); }
    }

    ICollection<IFace> IBodyWithFacesInternal.GetFaces(Box box)
    {
        return new List<IFace>();
    }

    ICollection<IFace> IBodyWithFacesInternal.GetNonAdjacentFaces(IFace seedFace, Box box)
    {
        return new List<IFace>();
    }

    bool IBodyWithFacesInternal.DebugBody(DebugBodyOptions options, ITracker tracker)
    {
        return false;
    }

    /// <summary>
    /// Whether the body's shells enclose a volume, which the kernel tells; with the kernel a stand-in it is open.
    /// </summary>
    public virtual bool IsClosedBody
    {
        // Reading false here makes RegionCount report 1 for every body.
        get { return false; }
    }

    void IBodyWithFacesInternal.Reverse(ITracker tracker)
    {
    }

    bool IBodyWithFacesInternal.FixFaceNormals(ITracker tracker)
    {
        return false;
    }

    ICollection<IBodyIntersectionResult> IBodyWithFacesInternal.GetIntersections(Matrix targetTransform, ICollection<IFace> targetFaces, IBodyWithFaces toolBody, Matrix toolTransform, ICollection<IFace> toolFaces, double tolerance)
    {
        return new List<IBodyIntersectionResult>();
    }

    bool IBodyWithFacesInternal.GetSliceIntersections(ISurface slicePlaneOrCyl, out IBodyIntersectionGraph intGraph)
    {
        intGraph = default;
        return false;
    }

    bool IBodyWithFacesInternal.FinishChop(ICollection<IBodyIntersectionGraph> intersectionGraphs, ICollection<IFace> selectedFaces, ICollection<IEdge> selectedEdges, ITracker tracker)
    {
        return false;
    }

    /// <summary>
    /// The one-argument GetCollisionType ends here, so it returns the enum's default value.
    /// </summary>
    public virtual CollisionType GetCollisionType(ISolidBody toolBody, Matrix transform, Matrix toolTransform)
    {
        return default;
    }

    bool IBodyWithFacesInternal.ImprintBodies(IBodyWithFaces toolBody, ITracker tracker)
    {
        return false;
    }

    ICollection<IEdgePair> IBodyWithFacesInternal.ImprintFaces(ICollection<IFace> targetFaces, ICollection<IFace> toolFaces, bool imprintOnTool, ITracker tracker)
    {
        return new List<IEdgePair>();
    }

    bool IBodyWithFacesInternal.ImprintWire(ISolidBody tool)
    {
        return false;
    }

    bool IBodyWithFacesInternal.ImprintWire(ISolidBody tool, double tol, ITracker tracker)
    {
        return false;
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBodyWithFacesInternal.ImprintCurves(IEnumerable<ITrimmedCurve> curves)
    {
        return default;
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBodyWithFacesInternal.ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker)
    {
        return default;
    }

    IMultiValueDictionary<ITrimmedCurve, IEdge> IBodyWithFacesInternal.ImprintCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse, ITracker tracker, IProgressTrackerTask progressTracker)
    {
        return default;
    }

    ICollection<ITrimmedCurve> IBodyWithFacesInternal.GetImprintedCurves(IEnumerable<ITrimmedCurve> curves, ICollection<IFace> facesToUse)
    {
        return new List<ITrimmedCurve>();
    }

    bool IBodyWithFacesInternal.DeleteFaces(ICollection<IFace> faces, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    ICollection<IFace> IBodyWithFacesInternal.CapOpening(ICollection<IEdge> laminarEdgeLoop, ISolidBody fillSheet, bool tryRemoveLoop, ITracker tracker)
    {
        return new List<IFace>();
    }

    bool IBodyWithFacesInternal.CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box)
    {
        return false;
    }

    bool IBodyWithFacesInternal.CapOpening(ICollection<IEdge> laminarEdgeLoop, ITracker tracker, Box box, bool useCoverOnFailure)
    {
        return false;
    }

    bool IBodyWithFacesInternal.TightenEdges(ICollection<IEdge> edges)
    {
        return false;
    }

    void IBodyWithFacesInternal.DeleteMergeableEdges(ICollection<IEdge> edges, ITracker tracker)
    {
    }

    IList<ISelectedGeometry> IBodyWithFacesInternal.SelectGeometry(ILine ray, ICollection<IFace> faces, double maxDist, bool needUV)
    {
        return new List<ISelectedGeometry>();
    }

    IList<IList<ISelectedGeometry>> IBodyWithFacesInternal.SelectGeometry(Direction rayDirection, double rayRadius, ICollection<Point3D> rayOrigins, ICollection<IFace> faces, bool tightTolerance, double maxDist, bool needUV)
    {
        return new List<IList<ISelectedGeometry>>();
    }

    bool IBodyWithFacesInternal.IsGeometrySelected(ILine ray, ICollection<IFace> faces, double maxDist)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SewEdges(ICollection<IEdge> edges, double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded, bool removeSplitVertices)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SewEdges(ICollection<KeyValuePair<IEdge, IEdge>> edgepairs, double tol, ITracker tracker, bool combineFirst, bool runMultiThreaded, bool removeSplitVertices)
    {
        return false;
    }

    ICollection<IList<IEdge>> IBodyWithFacesInternal.GetLaminarEdgeChains()
    {
        return new List<IList<IEdge>>();
    }

    ICollection<IEdge> IBodyWithFacesInternal.GetLaminarEdges()
    {
        return new List<IEdge>();
    }

    ICollection<ICollection<IFace>> IBodyWithFacesInternal.GetInnerFaces()
    {
        return new List<ICollection<IFace>>();
    }

    bool IBodyWithFacesInternal.Extend(ICollection<IEdge> edges, double distance, ICollection<IEdge> outEdges, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.Extend(ICollection<IEdge> edges, double distance, SheetExtendOptions options, ICollection<IEdge> outEdges, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.ExtendEdgesUpToBox(ICollection<IList<IEdge>> laminarLoops, Box pastBox, ITracker tracker, out ICollection<IFace> newPlanarFaces)
    {
        newPlanarFaces = new List<IFace>();
        return false;
    }

    bool IBodyWithFacesInternal.ExtendLaminarLoops(ICollection<IList<IEdge>> laminarLoops, double extendDistance, SheetExtendOptions extendOptions, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.CombineLaminarLoops(IList<IEdge> loopOne, IList<IEdge> loopTwo, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SimplifyFaceSurface(IFace targetFace, SimplifySurfaceOptions simpOptions, out SimplifySurfaceResults simpResults)
    {
        simpResults = default;
        return false;
    }

    bool IBodyWithFacesInternal.ReplaceFaceSurface(IFace targetFace, ReplaceFaceOptions options, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SimplifyFaceSurfaceModeler(IFace targetFace, ITracker tracker, double tol)
    {
        return false;
    }

    bool IBodyWithFacesInternal.MakeFaceNormalConsistentWithSurface()
    {
        return false;
    }

    bool IBodyWithFacesInternal.ReplaceFaceGeometry(ICollection<IFaceGeometry> faceGeometries, ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ReplaceGeometryHints hints, RepairOptions repairOptions, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyWithFacesInternal.ReplaceEdgeGeometry(ICollection<IEdgeGeometry> edgeGeometries, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.TransformFaces(ICollection<IFace> facesToTransform, Matrix matrix, RepairOptions transformOptions, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyWithFacesInternal.ExtendEdgesUptoBody(ICollection<IList<IEdge>> laminarLoops, ICollection<bool> laminarLoopConcavities, ExtendFacesetType extendType, IList<ICollection<IEdge>> resultLaminarLoops, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.DeleteFaces(ICollection<IFace> faces, HealAction healAction, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyWithFacesInternal.DeleteSliverFaces(ICollection<IFace> faces, double tolerance, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    IMultiValueDictionary<IFace, IEdge> IBodyWithFacesInternal.DeleteFilletFaces2(ICollection<IFace> fillets, RemoveFilletOptions rfo, ITracker tracker, IModelerStatus status, IMultiValueDictionary<IFace, IEdge> capInfo)
    {
        return default;
    }

    bool IBodyWithFacesInternal.MakeSolidFromFaces(ICollection<IFace> faceList, ITracker tracker)
    {
        return false;
    }

    BodyVolume IBodyWithFacesInternal.FaceEncloseVolume(IFace seedFace, bool seedForward, bool fixFaceSideUse)
    {
        return default;
    }

    bool IBodyWithFacesInternal.RepairSelfIntersections(ICollection<IFace> faces, ITracker tracker)
    {
        return false;
    }

    void IBodyWithFacesInternal.OffsetByThicken(double distance, ITracker tracker, IModelerStatus status)
    {
    }

    bool IBodyWithFacesInternal.Offset(double offset, bool allowNonManifold, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyWithFacesInternal.OffsetFaces(ICollection<KeyValuePair<IFace, double>> faceOffsets, bool allowNonManifold, bool doRBI, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyWithFacesInternal.TaperFaces(ICollection<IFace> faces, IPlane partingPlane, double taperAngle, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.EdgeTaperFaces(ICollection<KeyValuePair<IFace, IEdge>> faceEdges, Direction taperDirection, double taperAngle, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.ShadowTaperFaces(ICollection<IFace> faces, Direction taperDirection, double taperAngle, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.Thicken(double distance, bool bothSides, ITracker tracker, IModelerStatus status, bool checkRemoteFaceFaceIntersections, bool checkResult)
    {
        return false;
    }

    bool IBodyWithFacesInternal.Thicken(double distance, ThickenOptions options, ITracker tracker, IModelerStatus status, ThickenErrorInfo errorInfo)
    {
        return false;
    }

    IWireRendering IBodyWithFacesInternal.GetWireRendering(RenderingMode renderingMode, Matrix transform, Visibility? visibility)
    {
        return default;
    }

    IBodyRendering IBodyWithFacesInternal.GetFacetRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo)
    {
        return default;
    }

    IBodyRendering IBodyWithFacesInternal.GetFacetRendering(TessellationInfo bodyTessInfo, IEnumerable<KeyValuePair<IFace, TessellationInfo>> tessellationInfo)
    {
        return default;
    }

    bool IBodyWithFacesInternal.GetGlobalMesh(IFacetBody fb, TessellationInfo tessellationInfo)
    {
        return false;
    }

    bool IBodyWithFacesInternal.RepairFins(ICollection<IFace> faces, ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SimplifyEdgeCurves(ITracker tracker)
    {
        return false;
    }

    ICollection<IBlendedEdge> IBodyWithFacesInternal.VertexBlendEdges(ICollection<IEdge> edges, double radius, ITracker tracker)
    {
        return new List<IBlendedEdge>();
    }

    ICollection<IFace> IBodyWithFacesInternal.BlendFaces(ICollection<IFace> supports1, ICollection<IFace> supports2, double radius, EdgeConvexity convexity, Point3D? helpPos, ITracker tracker)
    {
        return new List<IFace>();
    }

    ICollection<IFace> IBodyWithFacesInternal.ApplyEntityEntityBlend(ITopology ent1, ITopology ent2, double radius, Point3D? helpPnt, ITracker tracker)
    {
        return new List<IFace>();
    }

    ILoop IBodyWithFacesInternal.EdgeListIsInnerLoop(ICollection<IEdge> edges)
    {
        return default;
    }

    bool IBodyWithFacesInternal.FacesContainPoint(Point3D point, IList<IFace> facesList, IList<int> facesSense)
    {
        return false;
    }

    bool IBodyWithFacesInternal.Tolerize(ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.MoveSeams(ITracker tracker)
    {
        return false;
    }

    bool IBodyWithFacesInternal.SetFaceAttributes(AttributeType type, IDictionary<IFace, string> faceToValue)
    {
        return false;
    }

    ICollection<IEdge> IBodyWithEdgesInternal.GetEdges(Box box)
    {
        return new List<IEdge>();
    }

    bool IBodyWithEdgesInternal.SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue)
    {
        return false;
    }

    void IBodyWithEdgesInternal.SetEdgesMergeAttribute(ICollection<IEdge> edges, bool merge)
    {
    }

    void IBodyWithEdgesInternal.DeleteMergeableVertices(ITracker tracker)
    {
    }

    void IBodyWithEdgesInternal.DeleteMergeableVertices(ICollection<IVertex> vertices, ITracker tracker)
    {
    }

    void IBodyWithVerticesInternal.SetVerticesMergeAttribute(ICollection<IVertex> vertices, bool merge)
    {
    }

    Key<IBodyInternal> IBodyInternal.Key
    {
        get { return default; }
    }

    Point3D IBodyInternal.ProjectPoint(Point3D point, out ITopology topy)
    {
        topy = default;
        return default;
    }

    void IBodyInternal.Scale(NonUniformScale scale, ITracker tracker)
    {
    }

    void IBodyInternal.MirrorInPlace(IPlane plane, ITracker tracker)
    {
    }

    void IBodyInternal.DeleteMergeableTopology(ITracker tracker)
    {
    }

    bool IBodyInternal.IsEmpty
    {
        get { return false; }
    }

    bool IBodyInternal.IsManifold
    {
        get { return false; }
    }

    int IBodyInternal.RGB
    {
        // The setter discards the value and the getter returns 0, so a written colour is not read
        // back. Transparency behaves the same way.
        get { return default; }
        set { }
    }

    double IBodyInternal.Transparency
    {
        get { return default; }
        set { }
    }

    IList<Triple<string, string, string>> IBodyInternal.GetMaterialProperties()
    {
        return new List<Triple<string, string, string>>();
    }

    void IBodyInternal.SetMaterialProperties(IList<Triple<string, string, string>> materialProperties)
    {
    }

    bool IBodyInternal.QAPreciseFacetCount(out int count)
    {
        count = default;
        return false;
    }

    bool IBodyInternal.QASurfaceControlPointCount(out int count)
    {
        count = default;
        return false;
    }

    bool IBodyInternal.QAMedianEdgeTol(out double medianTol, out double maxTol)
    {
        medianTol = default;
        maxTol = default;
        return false;
    }

    bool IBodyInternal.QAVertexTolMaxAndMedian(out double maxTol, out double medianTol)
    {
        maxTol = default;
        medianTol = default;
        return false;
    }

    bool IBodyInternal.QAMedianEdgeDihedralAngleDeg(out double ang)
    {
        ang = default;
        return false;
    }

    bool IBodyInternal.QACheckFaces(int level, out ICollection<IFace> badFaces)
    {
        badFaces = new List<IFace>();
        return false;
    }

    bool IBodyInternal.QueryEdgesWithBigDihedralAngle(double angTolDegrees, out ICollection<IEdge> edges)
    {
        edges = new List<IEdge>();
        return false;
    }

    bool IBodyInternal.QueryEdgesWithBigGap(double gapTol, out ICollection<IEdge> edges, out IList<double> gaps)
    {
        edges = new List<IEdge>();
        gaps = new List<double>();
        return false;
    }

    BodyType IBodyInternal.Type
    {
        get { return default; }
    }

    ITopologyExtreme ITopology.GetExtreme(IFrame frame)
    {
        return default;
    }

    Key<ITopology> ITopology.Key
    {
        get { return default; }
    }

    void ITransformable.Transform(Matrix transform)
    {
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        return default;
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        return false;
    }

    string IHasAttributes.GetAttribute(AttributeType type)
    {
        return default;
    }

    bool IHasAttributes.HasAttribute(string attribName)
    {
        return false;
    }

    string IHasAttributes.GetStringAttribute(string attribName, string defaultAttrib)
    {
        return default;
    }

    bool IHasAttributes.SetStringAttribute(string attribName, string value)
    {
        return false;
    }

    ISolidBody IBodyOperations<ISolidBody>.Copy(ITracker tracker)
    {
        return default;
    }

    bool IBodyOperations<ISolidBody>.GetNonManifoldTopology(out ICollection<IEdge> edges, out ICollection<IVertex> vertices)
    {
        edges = new List<IEdge>();
        vertices = new List<IVertex>();
        return false;
    }

    bool IBodyOperations<ISolidBody>.PointDistance(IEnumerable<Point3D> pts, int numPts, out IList<double> ditances, out IList<Point3D> outPts, ProgressTrackerTask progressTracker, TessellationInfo ti)
    {
        ditances = new List<double>();
        outPts = new List<Point3D>();
        return false;
    }

    ICollection<ISolidBody> IBodyOperations<ISolidBody>.SeparateManifold(SeparateOptions options)
    {
        return new List<ISolidBody>();
    }

    bool IBodyOperations<ISolidBody>.Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus)
    {
        return false;
    }

    bool IBodyOperations<ISolidBody>.Merge(ICollection<ISolidBody> tools, MergeBodiesOptions mergeOptions, ITracker tracker, IModelerStatus modelerStatus, ref BooleanFailureInfo failInfo)
    {
        return false;
    }

    /// <summary>
    /// The five-argument Fuse ends here. wouldBeNonManifold is set to false and the result is
    /// false.
    /// </summary>
    public virtual bool Fuse(ICollection<ISolidBody> tools, bool allowNonManifold, bool allowDisjoint, bool mergeImprinted, ITracker tracker, out bool wouldBeNonManifold, IModelerStatus modelerStatus)
    {
        wouldBeNonManifold = false;
        return false;
    }

    bool IBodyOperations<ISolidBody>.Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status)
    {
        return false;
    }

    bool IBodyOperations<ISolidBody>.Boolean(ISolidBody tool, BooleanOperation operation, BooleanOptions options, ITracker tracker, IModelerStatus status, ref BooleanFailureInfo failInfo)
    {
        return false;
    }

    int IBodyOperations<ISolidBody>.PieceCount
    {
        get { return default; }
    }

    bool IBodyOperations<ISolidBody>.DeletePieces(ICollection<IFace> seedFaces, ITracker tracker)
    {
        return false;
    }

    ICollection<ISolidBody> IBodyOperations<ISolidBody>.SeparateDisjoint(bool rearrangeLumps)
    {
        return new List<ISolidBody>();
    }

    bool IBodyOperations<ISolidBody>.CombineDisjoint(ICollection<ISolidBody> tools, bool keepTargetFirst, ITracker tracker)
    {
        return false;
    }

    ISolidBody IBodyOperations<ISolidBody>.Mirror(IPlane plane, ITracker tracker)
    {
        return default;
    }

    bool IBodyOperations<ISolidBody>.Glue(ISolidBody tool, ICollection<IFace> toolFaces, ICollection<IFace> targetFaces, ITracker tracker, IModelerStatus modelerStatus)
    {
        return false;
    }

    bool IBodyOperations<ISolidBody>.AnyRubberTopology(ICollection<ITopology> topology)
    {
        return false;
    }

    bool IDeformableBody.DeformableMovePoint(ICollection<IFace> affectedFaces, IFace pointFace, Point3D point, Point3D targetPoint, ITracker tracker)
    {
        return false;
    }

    bool IDeformableBody.DeformableReplaceEdge(IEdge edge, ITrimmedCurve target, ITracker tracker)
    {
        return false;
    }

    bool IDeformableBody.SnapTangnet(IFace face1, IFace face2, ITracker tracker)
    {
        return false;
    }
    #endregion
}
}
