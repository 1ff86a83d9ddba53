/*
 * Keeps the child evaluations of one parent in step with the data items the subclass reports, and
 * reuses an existing child wherever ChildDataEqual says it matches a data item. Every read of
 * Children or PossibleChildren calls CheckUpdateParent unless the parent is deleted, but the list
 * is rebuilt only after Invalidate. Children holds the current children in data order.
 * PossibleChildren also keeps every child created earlier, even one that no longer matches any
 * data.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
	public abstract class ImplicitChildCache<TParent, TChild, TChildData>
		where TParent : class, IEvaluation
		where TChild : class, IEvaluation
	{
		private readonly TParent parent;
		private bool invalidated;
		private TChild[] allPossibleChildren;
		private TChild[] allCurrentChildren;

		protected abstract void CheckUpdateParent(TParent parent);

		protected abstract IEnumerable<TChildData> GetChildData(TParent parent);

		protected abstract bool ChildDataEqual(TChild child, TChildData data);

		protected abstract TChild GetNewChild(TParent parent, TChildData data);

		protected ImplicitChildCache(TParent parent)
		{
			this.parent = parent;
			allPossibleChildren = EmptyArray<TChild>.Default;
			allCurrentChildren = EmptyArray<TChild>.Default;
			invalidated = true;
		}

		public void Invalidate() => invalidated = true;

		public TChild[] PossibleChildren
		{
			get
			{
				UpdateChildren();
				return allPossibleChildren;
			}
		}

		public TChild[] Children
		{
			get
			{
				UpdateChildren();
				return allCurrentChildren;
			}
		}

		/// <summary>
		/// Each data item takes the first unclaimed old child that matches it, and that child is
		/// then taken out of the set, so two equal data items give two children. For example, with
		/// possible children [A,B] and data [a,c], where only A matches a, Children becomes [A, new
		/// C] and PossibleChildren becomes [A,B,C].
		/// </summary>
		private void UpdateChildren()
		{
			if (parent.IsDeleted)
				return;
			CheckUpdateParent(parent);
			if (!invalidated)
				return;

			invalidated = false;
			var lazyList = new LazyList<TChildData>(GetChildData(parent));
			var tChildArray = new TChild[lazyList.Count];
			var index1 = 0;
			var list = new List<TChild>(allPossibleChildren);
			var set = new Set<TChild>(list);
			foreach (var data in lazyList)
			{
				var flag = false;
				foreach (var child in set)
				{
					if (ChildDataEqual(child, data))
					{
						tChildArray[index1++] = child;
						flag = true;
						set.Remove(child);
						break;
					}
				}

				if (!flag)
				{
					tChildArray[index1++] = GetNewChild(parent, data);
					list.Add(tChildArray[index1 - 1]);
				}
			}

			allCurrentChildren = tChildArray;
			allPossibleChildren = new TChild[list.Count];
			list.CopyTo(allPossibleChildren);
		}
	}
}
