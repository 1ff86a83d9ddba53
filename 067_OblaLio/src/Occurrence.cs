/*
 * Wraps an original evaluation together with the instance it is seen through, so that the pair
 * acts as a separate evaluation. Most queries are forwarded to the original, and any evaluation
 * that comes back is mapped through the instance's GetOccurrence. An original may itself be an
 * occurrence, so the wrappers form a chain that ends at a non-occurrence master; the static
 * helpers walk that chain to build instance paths, find masters and test or compute equivalence.
 * The nested collections present originals or children as occurrences: the filtered ones cache
 * mapped arrays, while OccurrenceChildren maps on every access. Edits are applied to the original
 * after unwrapping occurrence arguments, and operations tied to a stored identity throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio;

/// <summary>
/// An occurrence has no definition or id of its own, and IsImplicit is always true. Mutations act
/// on the original; reads are mapped back through RootInstance.
/// </summary>
public abstract class Occurrence : Base, IOccurrence<IEvaluation>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>
{
	/// <summary>
	/// A read-only view of originals mapped through an instance, with originals that have no
	/// occurrence dropped.
	/// </summary>
	protected class FilteredOccurrenceCollection<TEvaluation> : OblaLio.Collections.ReadOnlyCollection<TEvaluation> where TEvaluation : class, IEvaluation
	{
		private IInstance instance;

		private ICollection<TEvaluation> originals;

		private TEvaluation[] occurrences;

		private TEvaluation[] Occurrences
		{
			get
			{
				// The mapped array is built on first use and then kept for the object's lifetime,
				// so later changes to originals are not reflected in Count or enumeration.
				if (occurrences == null)
				{
					LazyList<TEvaluation> lazyList = default(LazyList<TEvaluation>);
					foreach (TEvaluation original in originals)
					{
						TEvaluation occurrence = instance.GetOccurrence(original);
						// A null from GetOccurrence means the original has no counterpart in this
						// instance, so it is left out and Count can be lower than originals.Count.
						if (occurrence != null)
						{
							lazyList.Add(occurrence);
						}
					}
					occurrences = lazyList.ToArray();
				}
				return occurrences;
			}
		}

		public override int Count => Occurrences.Length;

		public FilteredOccurrenceCollection(IInstance instance, ICollection<TEvaluation> originals)
		{
			this.instance = instance;
			this.originals = originals;
		}

		public override IEnumerator<TEvaluation> GetEnumerator()
		{
			for (int i = 0; i < Occurrences.Length; i++)
			{
				TEvaluation val = Occurrences[i];
				yield return val;
			}
		}
	}

	/// <summary>
	/// The list form of FilteredOccurrenceCollection. Indexes refer to positions in the filtered
	/// array, not in originals; for example, if the second of three originals maps to null, index 1
	/// returns the occurrence of the third.
	/// </summary>
	protected class FilteredOccurrenceList<TEvaluation> : ReadOnlyList<TEvaluation> where TEvaluation : class, IEvaluation
	{
		private IInstance instance;

		private IList<TEvaluation> originals;

		private TEvaluation[] occurrences;

		public override TEvaluation this[int index]
		{
			get
			{
				return Occurrences[index];
			}
			set
			{
				base[index] = value;
			}
		}

		private TEvaluation[] Occurrences
		{
			get
			{
				if (occurrences == null)
				{
					LazyList<TEvaluation> lazyList = default(LazyList<TEvaluation>);
					foreach (TEvaluation original in originals)
					{
						TEvaluation occurrence = instance.GetOccurrence(original);
						if (occurrence != null)
						{
							lazyList.Add(occurrence);
						}
					}
					occurrences = lazyList.ToArray();
				}
				return occurrences;
			}
		}

		public override int Count => Occurrences.Length;

		public FilteredOccurrenceList(IInstance instance, IList<TEvaluation> originals)
		{
			this.instance = instance;
			this.originals = originals;
		}

		public override IEnumerator<TEvaluation> GetEnumerator()
		{
			for (int i = 0; i < Occurrences.Length; i++)
			{
				TEvaluation val = Occurrences[i];
				yield return val;
			}
		}
	}

	/// <summary>
	/// Children of the original mapped through the root instance. Unlike the other filtered views,
	/// the cache is rebuilt whenever the master's UpdateState changes.
	/// </summary>
	protected class FilteredOccurrenceChildren<TChild> : ReadOnlyList<TChild> where TChild : class, IEvaluation
	{
		private IInstance instance;

		private IEvaluation original;

		private TChild[] childArray;

		private IUpdateState masterUpdateState;

		private TChild[] ChildArray
		{
			get
			{
				// The cache is keyed on the master, found by unwrapping every occurrence level, so
				// a change to the underlying master rebuilds it even when intermediate occurrences
				// are unchanged.
				IEvaluation master = Occurrence.GetMaster(original);
				// Interfaces cannot overload !=, so this compares references. Any new IUpdateState
				// object from the master triggers a rebuild.
				if (childArray == null || masterUpdateState != master.UpdateState)
				{
					LazyList<TChild> lazyList = default(LazyList<TChild>);
					foreach (TChild child in original.GetChildren<TChild>())
					{
						TChild occurrence = instance.GetOccurrence(child);
						if (occurrence != null)
						{
							lazyList.Add(occurrence);
						}
					}
					childArray = lazyList.ToArray();
					// The state is stored after the array, so the next read reuses this array
					// until the master reports a different state object.
					masterUpdateState = master.UpdateState;
				}
				return childArray;
			}
		}

		public override TChild this[int index]
		{
			get
			{
				return ChildArray[index];
			}
			set
			{
				base[index] = value;
			}
		}

		public override int Count => ChildArray.Length;

		public FilteredOccurrenceChildren(IOccurrence occ)
		{
			instance = occ.RootInstance;
			original = occ.Original;
			childArray = null;
			masterUpdateState = null;
		}

		public override IEnumerator<TChild> GetEnumerator()
		{
			for (int i = 0; i < ChildArray.Length; i++)
			{
				TChild val = ChildArray[i];
				yield return val;
			}
		}
	}

	/// <summary>
	/// An uncached view of the original's children. Count and the indexer query the original on
	/// each call, while enumeration skips children whose occurrence is null.
	/// </summary>
	private class OccurrenceChildren<TChild> : ReadOnlyList<TChild> where TChild : class, IEvaluation
	{
		private IInstance instance;

		private IEvaluation original;

		public override int Count => original.GetChildren<TChild>().Count;

		public OccurrenceChildren(IOccurrence occ)
		{
			instance = occ.RootInstance;
			original = occ.Original;
		}

		public override int IndexOf(TChild item)
		{
			// Only occurrences under this same root instance can be found. Their originals are
			// looked up among the original's children; any other item gives -1.
			if (item is IOccurrence<TChild> { RootInstance: var rootInstance } occurrence && rootInstance == instance)
			{
				return original.GetChildren<TChild>().IndexOf(occurrence.Original);
			}
			return -1;
		}

		public override TChild this[int index]
		{
			get
			{
				// Each read asks the original for its children again and maps the child at that
				// index through the instance.
				return instance.GetOccurrence(original.GetChildren<TChild>()[index]);
			}
			set
			{
				base[index] = value;
			}
		}

		public override bool Contains(TChild item)
		{
			bool contains = false;
			// Like IndexOf, this accepts only occurrences from this root instance and tests their
			// originals against the original's children.
			if (item is IOccurrence<TChild> occurrence && occurrence.RootInstance == instance)
			{
				contains = original.GetChildren<TChild>().Contains(occurrence.Original);
			}
			return contains;
		}

		[Conditional("DEBUG")]
		private void AssertCorrectCount(int count)
		{
			try
			{
				if (DebugKeys.ContainsKey("OccurrenceChildren_SkipAssertCorrectCount"))
				{
					return;
				}
				int count2 = Count;
			}
			catch (Exception)
			{
			}
		}

		public override IEnumerator<TChild> GetEnumerator()
		{
			using IEnumerator<TChild> enumerator = original.GetChildren<TChild>().GetEnumerator();
			while (enumerator.MoveNext())
			{
				TChild current = enumerator.Current;
				TChild occurrence = instance.GetOccurrence(current);
				if (occurrence != null)
				{
					yield return occurrence;
				}
			}
		}
	}

	/// <summary>
	/// The instance through which original is seen. It is fixed at construction, while original can
	/// be replaced through the internal Original setter.
	/// </summary>
	private readonly IInstance instance;

	private IEvaluation original;

	public abstract IOccurrence CreateOccurrence(IInstance instance);

	/// <summary>
	/// Returns a live, uncached view each time, so callers see the original's current children.
	/// </summary>
	public virtual IList<TChild> GetChildren<TChild>() where TChild : class, IEvaluation
	{
		return new OccurrenceChildren<TChild>(this);
	}

	public void ReorderChildren<TChild>(IList<TChild> children) where TChild : class, IEvaluation
	{
		// Each child must be an occurrence. The cast throws InvalidCastException otherwise, and
		// the originals are reordered in the order given.
		original.ReorderChildren(ListHelper.ConvertAll(children, (TChild child) => ((IOccurrence<TChild>)(object)child).Original));
	}

	public void AdoptChildren(IEnumerable<IEvaluation> children)
	{
		// The children are unwrapped to their originals lazily through Select, so a child that is
		// not an occurrence fails only when the original enumerates the sequence.
		original.AdoptChildren(Enumerable.Select(children, (IEvaluation child) => ((IOccurrence)(object)child).Original));
	}

	/// <summary>
	/// Walks the immediate-instance chain of occ through IInstanceOcc links and returns true as
	/// soon as an instance's SourceOccurrence is the candidate. Both loops run at most one pass of
	/// the outer level, so the result comes from this single chain walk.
	/// </summary>
	public static bool IsAssembledInPart(IOccurrence occ, IEvaluation possibleSourceOccurrence)
	{
		while (occ != null && possibleSourceOccurrence != null)
		{
			IInstance immediateInstance = occ.ImmediateInstance;
			while (immediateInstance != null)
			{
				IInstance instance = immediateInstance;
				if (immediateInstance.SourceOccurrence == possibleSourceOccurrence)
				{
					return true;
				}
				if (immediateInstance is IInstanceOcc { ImmediateInstance: var immediateInstance2 })
				{
					immediateInstance = immediateInstance2;
					continue;
				}
				// When the chain reaches an instance that is not an IInstanceOcc and the candidate
				// is a plain evaluation, the candidate still counts if it is the immediate parent
				// of that last instance.
				if (!(possibleSourceOccurrence is IOccurrence))
				{
					if (possibleSourceOccurrence == null)
					{
						if (instance.Parent == null)
						{
							return true;
						}
					}
					else if (possibleSourceOccurrence.IsImmediateParentOf(instance))
					{
						return true;
					}
				}
				break;
			}
			break;
		}
		return false;
	}

	public static IOccurrence<TEvaluation> AsOccurrence<TEvaluation>(TEvaluation obj) where TEvaluation : class, IEvaluation
	{
		return obj as IOccurrence<TEvaluation>;
	}

	/// <summary>
	/// Yields eval and then each Original in turn, stopping after the first non-occurrence. For A
	/// wrapping B wrapping master M, the sequence is A, B, M.
	/// </summary>
	public static IEnumerable<TEvaluation> WalkOriginals<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
	{
		while (eval != null)
		{
			yield return eval;
			IOccurrence<TEvaluation> occurrence = eval as IOccurrence<TEvaluation>;
			if (occurrence == null)
			{
				break;
			}
			eval = occurrence.Original;
		}
	}

	/// <summary>
	/// Null yields null, an occurrence yields its fully unwrapped Master, and a plain evaluation is
	/// its own master.
	/// </summary>
	public static TEvaluation GetMaster<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
	{
		if (eval == null)
		{
			return default(TEvaluation);
		}
		if (eval is IOccurrence<TEvaluation> occurrence)
		{
			return occurrence.Master;
		}
		return eval;
	}

	public static ICollection<TEvaluation> GetMasters<TEvaluation>(IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
	{
		// Masters are collected in a LazySet, and non-occurrences are added as they are.
		LazySet<TEvaluation> lazySet = default(LazySet<TEvaluation>);
		foreach (TEvaluation eval in evals)
		{
			if (eval is IOccurrence<TEvaluation> occurrence)
			{
				lazySet.Add(occurrence.Master);
			}
			else
			{
				lazySet.Add(eval);
			}
		}
		return lazySet.Collection;
	}

	public static ICollection<TEvaluation> GetEquivalentOccurrences<TEvaluation>(IEvaluation possibleOcc, IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
	{
		// Without an occurrence as context, the evaluations are returned unchanged in a new
		// HashSet. Otherwise each one is mapped, and duplicates after mapping collapse into one
		// entry.
		if (!(possibleOcc is IOccurrence occurrence))
		{
			return new HashSet<TEvaluation>(evals);
		}
		HashSet<TEvaluation> hashSet = new HashSet<TEvaluation>();
		foreach (TEvaluation eval in evals)
		{
			hashSet.Add(occurrence.GetEquivalentOccurrence(eval));
		}
		return hashSet;
	}

	public static TEvaluation GetEquivalentOccurrence<TEvaluation>(IEvaluation possibleOcc, TEvaluation obj) where TEvaluation : class, IEvaluation
	{
		if (possibleOcc is IOccurrence occurrence)
		{
			return occurrence.GetEquivalentOccurrence(obj);
		}
		return obj;
	}

	/// <summary>
	/// Maps obj through each instance in the order given by Walk.InReverse(path), feeding each
	/// result into the next GetOccurrence. A null obj gives null, and the while body runs at most
	/// once.
	/// </summary>
	public static TEvaluation GetEquivalentOccurrence<TEvaluation, TInstance>(IList<TInstance> path, TEvaluation obj) where TEvaluation : class, IEvaluation where TInstance : class, IInstance
	{
		while (obj != null)
		{
			foreach (TInstance item in Walk.InReverse(path))
			{
				obj = item.GetOccurrence(obj);
			}
			return obj;
		}
		return default(TEvaluation);
	}

	[Conditional("DEBUG")]
	public static void AssertPathIsValid<TInstance>(IList<TInstance> path, IEvaluation obj) where TInstance : IInstance
	{
		for (int i = 0; i < path.Count; i++)
		{
			_ = path[i];
			if (i + 1 < path.Count)
			{
			}
		}
	}

	/// <summary>
	/// An original is valid for an instance when it is the instance's source or lies under it. For
	/// an occurrence, the check is whether the source contains that occurrence's root instance.
	/// </summary>
	private static bool IsValidOriginal(IInstance ins, IEvaluation original)
	{
		IEvaluation source = ins.Source;
		if (source == original)
		{
			return true;
		}
		if (original is IOccurrence occurrence)
		{
			return source.IsParentOf(occurrence.RootInstance);
		}
		return source.IsParentOf(original);
	}

	public static IInstance GetRootInstance(IEvaluation possibleOcc)
	{
		if (possibleOcc == null)
		{
			return null;
		}
		if (possibleOcc is IOccurrence occurrence)
		{
			return occurrence.RootInstance;
		}
		return null;
	}

	public static IInstance GetImmediateInstance(IEvaluation possibleOcc)
	{
		if (possibleOcc == null)
		{
			return null;
		}
		if (possibleOcc is IOccurrence occurrence)
		{
			return occurrence.ImmediateInstance;
		}
		return null;
	}

	/// <summary>
	/// If possibleOcc is itself a TInstance it is returned as is, even when it is also an
	/// occurrence. Otherwise its immediate instance is returned when it is of type TInstance, or
	/// null.
	/// </summary>
	public static TInstance GetImmediateInstanceOrSelf<TInstance>(IEvaluation possibleOcc) where TInstance : class, IInstance
	{
		if (possibleOcc is TInstance result)
		{
			return result;
		}
		return GetImmediateInstance(possibleOcc) as TInstance;
	}

	public static IList<IInstance> GetPathToMaster(IEvaluation possibleOcc)
	{
		if (possibleOcc == null)
		{
			return EmptyList<IInstance>.Default;
		}
		if (possibleOcc is IOccurrence occurrence)
		{
			return occurrence.PathToMaster;
		}
		return EmptyList<IInstance>.Default;
	}

	/// <summary>
	/// Checks that the first levels of possibleOcc's chain use exactly the given root instances in
	/// order. For A(I1) over B(I2) over M, the path [I1] or [I1,I2] gives true, but [I2] gives
	/// false. A null or empty path matches any non-null input.
	/// </summary>
	public static bool IsInOrUnderPathToMaster(IEvaluation possibleOcc, IList<IInstance> partialPathToMaster)
	{
		if (possibleOcc == null)
		{
			return false;
		}
		if (partialPathToMaster == null)
		{
			return true;
		}
		int count = partialPathToMaster.Count;
		if (count == 0)
		{
			return true;
		}
		IOccurrence occurrence = possibleOcc as IOccurrence;
		for (int i = 0; i != count; i++)
		{
			if (occurrence == null)
			{
				return false;
			}
			if (occurrence.RootInstance != partialPathToMaster[i])
			{
				return false;
			}
			occurrence = occurrence.Original as IOccurrence;
		}
		return true;
	}

	public static IList<IInstance> GetPathToRoot(IEvaluation possibleOcc)
	{
		if (possibleOcc == null)
		{
			return EmptyList<IInstance>.Default;
		}
		if (possibleOcc is IOccurrence occurrence)
		{
			return occurrence.PathToRoot;
		}
		return EmptyList<IInstance>.Default;
	}

	/// <summary>
	/// Builds the same list as PathToMaster without allocating for non-occurrences, which get a
	/// shared empty array and themselves as master. For A(I1) over B(I2) over M, path is [I1,I2]
	/// and master is M.
	/// </summary>
	public static void GetPathAndMaster<TEvaluation>(TEvaluation possibleOcc, out IList<IInstance> path, out TEvaluation master) where TEvaluation : class, IEvaluation
	{
		while (possibleOcc is IOccurrence<TEvaluation> occurrence)
		{
			path = new List<IInstance>();
			master = default(TEvaluation);
			while (occurrence != null)
			{
				path.Add(occurrence.RootInstance);
				master = occurrence.Original;
				occurrence = occurrence.Original as IOccurrence<TEvaluation>;
			}
			return;
		}
		path = EmptyArray<IInstance>.Default;
		master = possibleOcc;
	}

	/// <summary>
	/// Same walk as GetPathAndMaster, but a non-occurrence gets a null path instead of an empty
	/// one, so callers can tell that no occurrence was involved.
	/// </summary>
	public static void GetPathOrNullAndMaster(IEvaluation possibleOcc, out List<IInstance> pathOrNull, out IEvaluation master)
	{
		while (possibleOcc is IOccurrence occurrence)
		{
			pathOrNull = new List<IInstance>();
			master = null;
			while (occurrence != null)
			{
				pathOrNull.Add(occurrence.RootInstance);
				master = occurrence.Original;
				occurrence = occurrence.Original as IOccurrence;
			}
			return;
		}
		pathOrNull = null;
		master = possibleOcc;
	}

	/// <summary>
	/// Tries the evaluation with this id first and returns it as generation 0. Only when that maps
	/// to null are the document's explicit survivors used, each carrying its own generation.
	/// </summary>
	public static ICollection<Tuple<IEvaluation, int>> GetEvalAndGenerationFromIdAndPath(IEvalContext masterContext, IList<IInstance> path, ObjectId id)
	{
		IEvaluation equivalentOccurrence = GetEquivalentOccurrence(path, masterContext.GetEvaluation(id));
		if (equivalentOccurrence != null)
		{
			return new Tuple<IEvaluation, int>[1]
			{
				new Tuple<IEvaluation, int>(equivalentOccurrence, 0)
			};
		}
		IList<Tuple<ObjectId, int>> explicitSurvivorsAndGenerationsOnly = masterContext.Document.GetExplicitSurvivorsAndGenerationsOnly(id);
		if (explicitSurvivorsAndGenerationsOnly.Count == 0)
		{
			return EmptyCollection<Tuple<IEvaluation, int>>.Default;
		}
		List<Tuple<IEvaluation, int>> list = new List<Tuple<IEvaluation, int>>(explicitSurvivorsAndGenerationsOnly.Count);
		foreach (Tuple<ObjectId, int> item in explicitSurvivorsAndGenerationsOnly)
		{
			IDefinition definition = masterContext.Document.GetDefinition(item.Item1);
			// Survivor ids with no definition are skipped. An entry is still added when its mapped
			// occurrence is null.
			if (definition != null)
			{
				IEvaluation equivalentOccurrence2 = GetEquivalentOccurrence(path, masterContext.GetEvaluation(definition));
				list.Add(new Tuple<IEvaluation, int>(equivalentOccurrence2, item.Item2));
			}
		}
		return list;
	}

	/// <summary>
	/// Treats the last path element as an instance and maps it through the elements before it. For
	/// [I1,I2,I3], I3 is mapped through [I1,I2]. A null path, an empty path, a single-element path,
	/// or a last element that is not a TInstance gives null.
	/// </summary>
	public static TInstance GetPathInstanceOccurrence<TInstance>(IList<IInstance> path) where TInstance : class, IInstance
	{
		if (path == null)
		{
			return default(TInstance);
		}
		int count = path.Count;
		if (count < 1)
		{
			return default(TInstance);
		}
		TInstance val = path[count - 1] as TInstance;
		if (count == 1 || val == null)
		{
			return default(TInstance);
		}
		return GetEquivalentOccurrence((IList<IInstance>)new SubList<IInstance>(path, 0, count - 1), val);
	}

	/// <summary>
	/// Peels one occurrence level per path entry and requires each root instance to match that
	/// entry. The result is true only when the path is used up exactly as a non-occurrence equal to
	/// possibleOriginal is reached. For A(I1) over B(I2) over M, path [I1,I2] with M gives true,
	/// while [I1] stops at B and gives false.
	/// </summary>
	public static bool IsEquivalentOccurrence<TEvaluation>(IList<IInstance> path, TEvaluation possibleOriginal, TEvaluation possibleOcc) where TEvaluation : class, IEvaluation
	{
		if (path == null)
		{
			path = EmptyList<IInstance>.Default;
		}
		int depth = 0;
		int count = path.Count;
		while (true)
		{
			if (!(possibleOcc is IOccurrence<TEvaluation> occurrence))
			{
				if (depth != count)
				{
					return false;
				}
				return possibleOriginal.Equals(possibleOcc);
			}
			if (depth >= count)
			{
				break;
			}
			if (path[depth] != occurrence.RootInstance)
			{
				return false;
			}
			depth++;
			possibleOcc = occurrence.Original;
		}
		return false;
	}

	protected virtual IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) where TEvaluation : class, IEvaluation
	{
		// Combines the instance's target moniker with the original's moniker. The original must
		// implement IHasMoniker<TEvaluation>, or the cast throws.
		return new OccurrenceMoniker<TEvaluation>(instance.GetTargetMoniker(sourceContext), ((IHasMoniker<TEvaluation>)(object)original).Moniker);
	}

	protected Occurrence(IInstance instance, IEvaluation original)
	{
		this.instance = instance;
		this.original = original;
	}

	/// <summary>
	/// All mapping from originals to occurrences goes through the root instance field.
	/// </summary>
	protected TEvaluation GetOccurrence<TEvaluation>(TEvaluation original) where TEvaluation : class, IEvaluation
	{
		return instance.GetOccurrence(original);
	}

	protected virtual ICollection<TEvaluation> GetOccurrences<TEvaluation>(ICollection<TEvaluation> originals) where TEvaluation : class, IEvaluation
	{
		return new OccurrenceCollection<TEvaluation>(instance, originals);
	}

	protected virtual IList<TEvaluation> GetOccurrences<TEvaluation>(IList<TEvaluation> originals) where TEvaluation : class, IEvaluation
	{
		return OccurrenceList<TEvaluation>.Create(instance, originals);
	}

	protected static Exception ErrorNotSupported => new NotSupportedException(Resources.NotSupportedForOccurrenceException);

	protected static Exception ErrorObjectIsDeleted => new InvalidOperationException(Resources.EvaluationDeletedException);

	/// <summary>
	/// Every read calls SetEffectiveAssemblyConfiguration on the instance before returning it, so
	/// even simple path walks have that side effect.
	/// </summary>
	public IInstance RootInstance
	{
		get
		{
			instance.SetEffectiveAssemblyConfiguration();
			return instance;
		}
	}

	public IInstance ImmediateInstance
	{
		get
		{
			// For nested occurrences, the immediate instance is the original's immediate instance
			// as seen through this root instance.
			if (original is IOccurrence occurrence)
			{
				return GetOccurrence(occurrence.ImmediateInstance);
			}
			return RootInstance;
		}
	}

	/// <summary>
	/// Records each level's root instance from this occurrence down to the master. For A(I1) over
	/// B(I2) over M, the result is [I1,I2]. A new list is built on each read.
	/// </summary>
	public IList<IInstance> PathToMaster
	{
		get
		{
			List<IInstance> list = new List<IInstance>();
			IOccurrence occurrence = this;
			while (occurrence != null)
			{
				list.Add(occurrence.RootInstance);
				occurrence = occurrence.Original as IOccurrence;
			}
			return list;
		}
	}

	public IList<IInstance> PathToRoot
	{
		get
		{
			List<IInstance> list = new List<IInstance>();
			IInstance item = null;
			// Follows immediate instances upward: each instance that is itself an occurrence
			// supplies the next ImmediateInstance, until an instance that is not an occurrence
			// ends the list.
			for (IOccurrence occurrence = this; occurrence != null; occurrence = item as IOccurrence)
			{
				item = occurrence.ImmediateInstance;
				list.Add(item);
			}
			return list;
		}
	}

	public IEvaluation Original
	{
		get
		{
			return original;
		}
		internal set
		{
			original = value;
		}
	}

	public IEvaluation Master
	{
		get
		{
			// Unwraps Original repeatedly until a non-occurrence is reached. For A over B over M,
			// the result is M.
			IEvaluation result = original;
			IOccurrence occurrence = result as IOccurrence;
			while (occurrence != null)
			{
				result = occurrence.Original;
				occurrence = result as IOccurrence;
			}
			return result;
		}
	}

	/// <summary>
	/// If obj already belongs to the same context, because it is an occurrence whose root instance
	/// shares this instance's parent or a plain evaluation under that parent, it is returned
	/// unchanged. Otherwise it is mapped through the original's levels first and then through this
	/// instance.
	/// </summary>
	public TEvaluation GetEquivalentOccurrence<TEvaluation>(TEvaluation obj) where TEvaluation : class, IEvaluation
	{
		while (obj != null)
		{
			if (obj is IOccurrence { RootInstance: var rootInstance } occurrence)
			{
				IEvaluation parent = instance.Parent;
				if (rootInstance.Parent == parent)
				{
					return obj;
				}
			}
			if (!(obj is IOccurrence))
			{
				IEvaluation parent = instance.Parent;
				if (parent.IsParentOf(obj))
				{
					return obj;
				}
			}
			if (original is IOccurrence occurrence2)
			{
				return GetOccurrence(occurrence2.GetEquivalentOccurrence(obj));
			}
			return GetOccurrence(obj);
		}
		return default(TEvaluation);
	}

	public IEvalContext Context => instance.Context;

	public bool IsImplicit => true;

	public IDefinition Definition => null;

	public ObjectId Id => throw ErrorNotSupported;

	public IEvaluation Parent
	{
		get
		{
			return GetOccurrence(original.Parent);
		}
		// The value must be an occurrence: another type throws InvalidCastException, and null
		// fails when its Original is read. Only its original is assigned as the original's parent.
		set
		{
			IOccurrence occurrence = (IOccurrence)value;
			original.Parent = occurrence.Original;
		}
	}

	public bool IsParentOf(IEvaluation child)
	{
		// Only occurrences from the same root instance can be children; the check is delegated to
		// the originals.
		if (child is IOccurrence { RootInstance: var rootInstance } occurrence && rootInstance == instance)
		{
			return original.IsParentOf(occurrence.Original);
		}
		return false;
	}

	public bool IsImmediateParentOf(IEvaluation child)
	{
		if (child == null)
		{
			return false;
		}
		if (child is IOccurrence { RootInstance: var rootInstance } occurrence && rootInstance == instance)
		{
			// The child's original is passed to the original's check.
			return original.IsImmediateParentOf(occurrence.Original);
		}
		return false;
	}

	public TParent GetParent<TParent>() where TParent : class, IEvaluation
	{
		return GetOccurrence(original.GetParent<TParent>());
	}

	public TParent GetParentOrSelf<TParent>() where TParent : class, IEvaluation
	{
		return GetOccurrence(original.GetParentOrSelf<TParent>());
	}

	public virtual void Delete()
	{
		original.Delete();
	}

	public bool IsDeleted
	{
		get
		{
			// The checks run in order and the first match wins. A deleted or sourceless instance,
			// or a source in another context than the original, makes this occurrence deleted
			// whatever the original's state.
			if (instance.IsDeleted)
			{
				return true;
			}
			IEvaluation source = instance.Source;
			if (source == null)
			{
				return true;
			}
			if (source.Context != original.Context)
			{
				return true;
			}
			// An eval space that wraps a non-occurrence counts as deleted once the instance's
			// source is no longer that original.
			if (!(original is IOccurrence) && this is IEvalSpace && source != original)
			{
				return true;
			}
			return original.IsDeleted;
		}
	}

	public bool IsDeletedOrDocumentRemoved
	{
		get
		{
			if (IsDeleted)
			{
				return true;
			}
			IEvalContext context = Context;
			if (context == null)
			{
				return true;
			}
			IDocument document = context.Document;
			return document == null || document.IsRemoved;
		}
	}

	public RecoveryData DeleteRecoverably()
	{
		throw ErrorNotSupported;
	}

	public void Recover(RecoveryData data)
	{
		throw ErrorNotSupported;
	}

	/// <summary>
	/// Survivors of the original are wrapped as occurrences of this instance.
	/// </summary>
	public ICollection<IEvaluation> Survivors => GetOccurrences(original.Survivors);

	public IEnumerable<IEvaluation> WalkSelfOrSurvivors => EvaluationHelper.WalkSelfOrSurvivors(this);

	public void Update()
	{
	}

	public void SetModified(ChangeState change)
	{
		throw ErrorNotSupported;
	}

	public void SetModified()
	{
		throw ErrorNotSupported;
	}

	public IUpdateState UpdateState => Context.GetUpdateState(this);

	/// <summary>
	/// Both states are added, so a change to either the instance or the original shows up in the
	/// recorded state.
	/// </summary>
	public void RecordUpdateState(IUpdateState state)
	{
		state.AddState(instance.UpdateState);
		state.AddState(original.UpdateState);
	}

	public void AssumeIdentityInPlace(IEvaluation source)
	{
		// The source must be an occurrence; its original lends its identity to this occurrence's
		// original.
		IOccurrence occurrence = source as IOccurrence;
		Original.AssumeIdentityInPlace(occurrence.Original);
	}

	public IMoniker<IOccurrence> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IOccurrence>(sourceContext);
	}

	public IMoniker<IOccurrence> Moniker => GetMoniker<IOccurrence>(Context);

	IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IEvaluation>(sourceContext);
	}

	IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker => GetMoniker<IEvaluation>(Context);

	/// <summary>
	/// Renders the path to master as a bracketed list: "null" for a missing instance, "deleted" for
	/// a deleted one, the instance's text in braces when it is implicit, and its Id otherwise. A
	/// deleted occurrence gives an empty string.
	/// </summary>
	private string PathToMasterString
	{
		get
		{
			if (IsDeleted)
			{
				return string.Empty;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("[");
			bool first = true;
			foreach (IInstance item in PathToMaster)
			{
				if (!first)
				{
					stringBuilder.Append(",");
				}
				if (item == null)
				{
					stringBuilder.Append("null");
				}
				else if (item.IsDeleted)
				{
					stringBuilder.Append("deleted");
				}
				else if (item.IsImplicit)
				{
					stringBuilder.Append("{");
					stringBuilder.Append(item);
					stringBuilder.Append("}");
				}
				else
				{
					stringBuilder.Append(item.Id);
				}
				first = false;
			}
			stringBuilder.Append("]");
			return stringBuilder.ToString();
		}
	}

	protected override StringFormat StringFormat
	{
		get
		{
			StringFormat stringFormat = base.StringFormat;
			// Exceptions from the deleted check or from path and master formatting are swallowed,
			// so the text built so far is still returned.
			try
			{
				if (IsDeleted)
				{
					stringFormat.AddStatement("deleted");
				}
				else
				{
					stringFormat.AddProperty("Path", PathToMasterString);
					stringFormat.AddProperty("Master", Master);
				}
			}
			catch (Exception)
			{
			}
			return stringFormat;
		}
	}
}
