/*
 * Holds a path of instance monikers. The first entry is resolved in the caller's context, and each
 * later entry is resolved in the source context of the instance before it. Each Create overload
 * returns the shared Empty for null or empty input; otherwise it stores the monikers, and lists of
 * instances are first turned into their Moniker values. A path can be resolved to instances,
 * checked against documents, sliced, or folded into nested occurrence monikers around a target
 * moniker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;

namespace OblaLio
{
	public sealed class InstanceMonikerList : EquatableByItemList<IMoniker<IInstance>>
	{
		/// <summary>
		/// Shared zero-length list that each Create overload returns for null or empty input.
		/// </summary>
		public static readonly InstanceMonikerList Empty = new InstanceMonikerList();

		public static InstanceMonikerList Create(List<IInstance> initOrNull)
		{
			if (initOrNull == null)
				return Empty;
			var count = initOrNull.Count;
			return count < 1 ? Empty : (new InstanceMonikerList(GetMonikerPathArray(initOrNull, count)));
		}

		public static InstanceMonikerList Create(IList<IInstance> initOrNull)
		{
			if (initOrNull == null)
				return Empty;
			var count = initOrNull.Count;
			return count < 1 ? Empty : (new InstanceMonikerList(GetMonikerPathArray(initOrNull, count)));
		}

		public static InstanceMonikerList Create(List<IMoniker<IInstance>> initOrNull)
		{
			if (initOrNull == null)
				return Empty;
			return initOrNull.Count < 1 ? Empty : (new InstanceMonikerList((IList<IMoniker<IInstance>>)initOrNull));
		}

		public static InstanceMonikerList Create(IList<IMoniker<IInstance>> initOrNull)
		{
			if (initOrNull == null)
				return Empty;
			return initOrNull.Count < 1 ? Empty : (new InstanceMonikerList(initOrNull));
		}

		/// <summary>
		/// A count below 1 gives Empty; otherwise the result is a SubList view of init from start.
		/// </summary>
		private static InstanceMonikerList Create(IList<IMoniker<IInstance>> init, int start, int count) => count < 1
			? Empty
			: (new InstanceMonikerList(new SubList<IMoniker<IInstance>>(init, start, count)));

		private InstanceMonikerList(IList<IMoniker<IInstance>> init)
			: base(init)
		{
		}

		private InstanceMonikerList(IMoniker<IInstance>[] monikerArray)
			: base(monikerArray)
		{
		}

		private InstanceMonikerList()
			: base(EmptyArray<IMoniker<IInstance>>.Default)
		{
		}

		/// <summary>
		/// Checks every entry against the same doc. A null moniker or NotFoundError gives false. An
		/// entry whose source is external, or any status other than NoError or NotFoundError, ends
		/// the walk with true. Internal entries go on to the next one, and an empty list gives
		/// true.
		/// </summary>
		public bool IsResolvable(IDocument doc)
		{
			for (var index = 0; index < Count; ++index)
			{
				var moniker = this[index];
				if (moniker == null)
					return false;
				switch (OccurrenceMonikerHelper.IsInstanceSourceDocumentExternal(moniker, doc, out var isExternal))
				{
					case ExplicitMonikerResolveStatus.NoError:
						if (isExternal == true)
							return true;
						break;
					case ExplicitMonikerResolveStatus.NotFoundError:
						return false;
					default:
						return true;
				}
			}

			return true;
		}

		/// <summary>
		/// Unlike IsResolvable, this passes each entry's source document to the next entry through
		/// doc. NonExplicitMonikerError and NotLoadedError set doc to null and return true,
		/// NotFoundError sets doc to null and returns false, and other statuses leave doc as it is.
		/// After a full walk, doc holds the last entry's source.
		/// </summary>
		public bool IsResolvableWithExternal(ref IDocument doc)
		{
			for (var index = 0; index < Count; ++index)
			{
				var moniker = this[index];
				if (moniker == null)
					return false;
				IDocument source;
				switch (OccurrenceMonikerHelper.TryGetInstanceSourceDocument(moniker, doc, out source))
				{
					case ExplicitMonikerResolveStatus.NoError:
						doc = source;
						break;
					case ExplicitMonikerResolveStatus.NonExplicitMonikerError:
					case ExplicitMonikerResolveStatus.NotLoadedError:
						doc = null;
						return true;
					case ExplicitMonikerResolveStatus.NotFoundError:
						doc = null;
						return false;
					default:
						return true;
				}
			}

			return true;
		}

		/// <summary>
		/// For [m0,m1], m0 is resolved in context and m1 in the Source.Context of m0's instance. A
		/// null instance or a null Source at any step makes the whole result null.
		/// </summary>
		public IList<IInstance> GetPath(IEvalContext context)
		{
			var instanceArray = new IInstance[Count];
			for (var index = 0; index < Count; ++index)
			{
				instanceArray[index] = this[index].Resolve(context);
				if (instanceArray[index] == null)
					return null;
				if (instanceArray[index].Source == null)
					return null;
				context = instanceArray[index].Source.Context;
			}

			return instanceArray;
		}

		public InstanceMonikerList CreateSubList(int start, int count) => Create(this, start, count);

		/// <summary>
		/// Wraps from the last entry to the first, so a path [p0,p1] around target t gives
		/// Occurrence(p0, Occurrence(p1, t)). An empty path returns moniker unchanged.
		/// </summary>
		public IMoniker<TEvaluation> CreateOccurrenceMoniker<TEvaluation>(IMoniker<TEvaluation> moniker)
			where TEvaluation : class, IEvaluation
		{
			foreach (var moniker1 in Walk.InReverse<IMoniker<IInstance>>((IList<IMoniker<IInstance>>)this))
				moniker = new OccurrenceMoniker<TEvaluation>(moniker1, moniker);
			return moniker;
		}

		/// <summary>
		/// The innermost moniker is a BasicMoniker built from doc's persistent id for id.
		/// </summary>
		public IMoniker<TEvaluation> CreateOccurrenceMoniker<TEvaluation>(IDocument doc, ObjectId id)
			where TEvaluation : class, IEvaluation
		{
			IMoniker<TEvaluation> moniker = new BasicMoniker<TEvaluation>(doc.GetPersistentId(id));
			return CreateOccurrenceMoniker(moniker);
		}

		public IMoniker<TEvaluation> CreateOccurrenceMoniker<TEvaluation>(PersistentId pid)
			where TEvaluation : class, IEvaluation
		{
			IMoniker<TEvaluation> moniker = new BasicMoniker<TEvaluation>(pid);
			foreach (var moniker1 in Walk.InReverse<IMoniker<IInstance>>((IList<IMoniker<IInstance>>)this))
				moniker = new OccurrenceMoniker<TEvaluation>(moniker1, moniker);
			return moniker;
		}

		[Conditional("DEBUG")]
		public void ConditionalAssertNoDodgyMonikers()
		{
			DebugKeys.ContainsKey("DebugInstanceMonikerList");
		}

		[Conditional("DEBUG")]
		public void AssertNoDodgyMonikers()
		{
			try
			{
				foreach (var iMoniker in this)
				{
					var basicMoniker = iMoniker as BasicMoniker;
				}
			}
			catch (Exception)
			{
			}
		}

		[Conditional("DEBUG")]
		public static void AssertNoDodgyMonikers(InstanceMonikerList list)
		{
		}

		private static IMoniker<IInstance>[] GetMonikerPathArray(IList<IInstance> path) => GetMonikerPathArray(path,
			path.Count);

		/// <summary>
		/// Takes the Moniker of each of the first count instances, so count must not be greater
		/// than path.Count.
		/// </summary>
		private static IMoniker<IInstance>[] GetMonikerPathArray(List<IInstance> path, int count)
		{
			var monikerPathArray = new IMoniker<IInstance>[count];
			for (var index = 0; index < monikerPathArray.Length; ++index)
				monikerPathArray[index] = path[index].Moniker;
			return monikerPathArray;
		}

		private static IMoniker<IInstance>[] GetMonikerPathArray(IList<IInstance> path, int count)
		{
			var monikerPathArray = new IMoniker<IInstance>[count];
			for (var index = 0; index < monikerPathArray.Length; ++index)
				monikerPathArray[index] = path[index].Moniker;
			return monikerPathArray;
		}

		public static IList<IMoniker<IInstance>> GetMonikerPath(IList<IInstance> path) => GetMonikerPathArray(path);
	}
}
