/*
 * These structs cache values derived from an evaluation and recompute them only when a state
 * marker changes. CachedChildren rebuilds its child list when the definition's UpdateState differs
 * from the stored one, reusing old child evaluations whose ids still match in order. It also keeps
 * per-type filtered arrays in a dictionary whose first entry is the full IEvaluation array.
 * CachedData and CachedUnmanagedData hold one value stamped with the state it was computed at,
 * while CachedDataState and CachedGlobalDocumentDataState compare a stored state with a fresh one
 * and run Update or a callback on change.
 */
namespace OblaLio
{
	public struct CachedChildren
	{
		private OblaLio.Collections.LittleDictionary<System.Type, IEvaluation[]> typeToChildren;

		private ObjectId updateState;

		private readonly object padlock;

		/// <summary>
		/// The argument is ignored; calling this constructor is what creates the lock, since a
		/// default-initialized struct leaves padlock null.
		/// </summary>
		public CachedChildren(bool dummy)
		{
			typeToChildren = null;
			updateState = ObjectId.Empty;
			padlock = new object();
		}

		public object Padlock
		{
			get { return padlock; }
		}

		public TChild[] GetChildren<TChild>(IEvaluation obj) where TChild : class, IEvaluation
		{
			Argument.IsNotNull("obj", obj);
			ThreadHelper.Monitor.Enter(padlock);
			try
			{
				IDefinition definition = obj.Definition;
				IEvaluation[] children = null;
				ObjectId currentState = definition.UpdateState;
				if (updateState != currentState)
				{
					updateState = currentState;
					System.Collections.Generic.IList<ObjectId> childIds = definition.ChildIds;
					if (childIds.Count == 0)
					{
						typeToChildren = null;
					}
					else
					{
						// EvaluationChildren relies on the IEvaluation entry being the first one
						// in the dictionary, which holds because it is added right after Clear or
						// creation.
						IEvaluation[] oldChildren = typeToChildren != null ? EvaluationChildren : OblaLio.Collections.EmptyArray<IEvaluation>.Default;
						IEvalContext context = obj.Context;
						ObjectId parentId = definition.Id;
						bool changed = false;
						children = new IEvaluation[childIds.Count];
						int oldIndex = 0;
						for (int i = 0; i < childIds.Count; i++)
						{
							ObjectId childId = childIds[i];
							IEvaluation candidate = null;
							bool found = false;
							// Old entries that are deleted or now belong to another parent are
							// skipped. Example: old [A,B,C], new ids [A,C]: A is reused; B is the
							// next candidate but its id is not C, so C is fetched from the context
							// and changed is set.
							while (oldIndex < oldChildren.Length)
							{
								candidate = oldChildren[oldIndex];
								if (candidate == null || (!candidate.IsDeleted && candidate.Definition.ParentId == parentId))
								{
									found = true;
									break;
								}
								changed = true;
								oldIndex++;
							}
							if (!found)
							{
								changed = true;
								candidate = null;
							}

							if (candidate != null && candidate.Id == childId)
							{
								children[i] = candidate;
							}
							else
							{
								children[i] = context.GetEvaluation(childId);
								changed = true;
							}
							oldIndex++;
						}
						// Unconsumed old entries mean children were removed.
						if (oldIndex < oldChildren.Length)
						{
							changed = true;
						}
						// When nothing changed, the existing dictionary and its cached per-type
						// arrays stay valid and are kept.
						if (changed)
						{
							if (typeToChildren != null)
							{
								typeToChildren.Clear();
							}
							else
							{
								typeToChildren = new OblaLio.Collections.LittleDictionary<System.Type, IEvaluation[]>();
							}
							typeToChildren[typeof(IEvaluation)] = children;
						}
					}
				}

				if (typeToChildren == null)
				{
					return OblaLio.Collections.EmptyArray<TChild>.Default;
				}

				System.Type childType = typeof(TChild);
				IEvaluation[] cached;
				if (typeToChildren.TryGetValue(childType, out cached))
				{
					// The cast holds because each non-IEvaluation entry was stored as a TChild[]
					// built below, and the IEvaluation entry is an IEvaluation[].
					return (TChild[])cached;
				}

				// Children is still null here when the state was unchanged, so the full array is
				// read from the cache.
				if (children == null)
				{
					children = EvaluationChildren;
				}

				OblaLio.Collections.LazyList<TChild> list = default(OblaLio.Collections.LazyList<TChild>);
				foreach (IEvaluation child in children)
				{
					TChild typedChild = child as TChild;
					if (typedChild != null)
					{
						list.Add(typedChild);
					}
				}
				TChild[] result = list.ToArray();
				typeToChildren[childType] = result;
				return result;
			}
			finally
			{
				ThreadHelper.Monitor.Exit(padlock);
			}
		}

		private IEvaluation[] EvaluationChildren
		{
			// The dictionary is read as a list of pairs, and index 0 is the full IEvaluation
			// array.
			get { return ((System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Type, IEvaluation[]>>)typeToChildren)[0].Value; }
		}
	}
	public struct CachedData<T> where T : class
	{
		private T data;

		private ObjectId updateState;

		public void Update(IEvaluation eval, GetValue<T> getData)
		{
			ObjectId currentState = eval.Definition.UpdateState;
			if (updateState != currentState)
			{
				data = null;
			}
			// A null result from getData is not cached, so it is requested again on every call.
			if (data == null)
			{
				data = getData();
				updateState = currentState;
			}
		}

		public T Data
		{
			get { return data; }
		}
	}
	public struct CachedUnmanagedData<T>
	{
		private T data;

		private ObjectId updateState;

		public void Update(IEvaluation eval, GetValue<T> getData)
		{
			ObjectId currentState = eval.Definition.UpdateState;
			// There is no null check here, so if the first observed state equals the default
			// ObjectId, getData never runs and Data stays default.
			if (updateState != currentState)
			{
				data = getData();
				updateState = currentState;
			}
		}

		public T Data
		{
			get { return data; }
		}
	}
	public struct CachedDataState
	{
		private IUpdateState updateState;

		private EvalContextUpdateState contextUpdateState;

		public void CheckUpdate(IEvaluation obj)
		{
			EvalContextUpdateState newContextState;
			IUpdateState newState = obj.Context.GetUpdateState(obj, updateState, contextUpdateState, out newContextState);
			// Only the context state is refreshed when the evaluation state is unchanged.
			if (updateState == newState)
			{
				contextUpdateState = newContextState;
				return;
			}
			// On the first observation the stored state is null, so the state is recorded without
			// calling Update.
			if (updateState != null)
			{
				obj.Update();
			}
			updateState = newState;
			contextUpdateState = newContextState;
		}

		public void CheckUpdate(IEvaluation obj, System.Action<IEvaluation> task, bool deepTest = false)
		{
			IUpdateState newState = obj.Context.GetUpdateState(obj);
			// Deep comparison uses Equals with true only when both states exist; otherwise plain
			// equality decides.
			if (deepTest)
			{
				if (updateState != null && newState != null)
				{
					if (updateState.Equals(newState, true))
					{
						return;
					}
				}
				else if (updateState == newState)
				{
					return;
				}
			}
			else if (updateState == newState)
			{
				return;
			}
			if (updateState != null)
			{
				task(obj);
			}
			updateState = newState;
		}
	}
	public struct CachedGlobalDocumentDataState
	{
		private ObjectId updateStateOfAllDocuments;

		public void CheckUpdate(IEvaluation obj)
		{
			ObjectId currentState = Document.UpdateStateOfAllDocuments;
			if (currentState == updateStateOfAllDocuments)
			{
				return;
			}
			// The first call runs Update unless the global state still equals the default
			// ObjectId.
			obj.Update();
			updateStateOfAllDocuments = currentState;
		}

		public void CheckUpdate(IEvaluation obj, System.Action<IEvaluation> task)
		{
			ObjectId currentState = Document.UpdateStateOfAllDocuments;
			if (currentState == updateStateOfAllDocuments)
			{
				return;
			}
			task(obj);
			updateStateOfAllDocuments = currentState;
		}
	}
}
