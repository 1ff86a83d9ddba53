/*
 * Holds the state every inferred relation shares: a seed evaluation, a private list of friend
 * evaluations and a fixed priority. Subclasses supply the name, category, image type, same-type
 * test and the Update step. They may also override the virtual defaults, which switch off groups,
 * single-item expansion, vertex inclusion and scripting. Friends are read out through
 * CollectionHelper.AsReadOnly views, added one at a time with Add, or swapped all at once with
 * ReplaceFriends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Inference {
	/// <summary>
	/// Base inferred relation implementation
	/// </summary>
	public abstract class BaseInferredRelation : IInferredRelation {
		private readonly IEvaluation seed;
		/// <summary>
		/// Not readonly because ReplaceFriends assigns a new list.
		/// </summary>
		private ICollection<IEvaluation> friends;
		private readonly int priority;

		public const int DefaultPriority = 99;

		protected BaseInferredRelation(IEvaluation seed, IEvaluation friend, int priority) {
			this.seed = seed;
			this.friends = new List<IEvaluation>();
			this.friends.Add(friend);
			this.priority = priority;
		}


		protected BaseInferredRelation(IEvaluation seed, ICollection<IEvaluation> friends, int priority) {
			this.seed = seed;
			// Copies the caller's collection, so later changes to that collection do not reach
			// this relation.
			this.friends = new List<IEvaluation>(friends);
			this.priority = priority;
		}

		public virtual bool SupportsGroups { get { return false; } }
		public virtual bool SupportsSingleItemExpansion { get { return false; } }
		public virtual string SingleItemName { get { return string.Empty; } }
		public virtual string GroupName { get { return string.Empty; } }
		public virtual bool IncludeVerticesWithSelection { get { return false; } }
		public virtual IPowerSelectionScripter Scripter { get { return null; } }
		public IEvaluation Seed { get { return this.seed; } }
		public ICollection<IEvaluation> Friends { get { return CollectionHelper.AsReadOnly(this.friends); } }
		public ICollection<TEval> GetTypedFriends<TEval>() where TEval : class, IEvaluation {
			return CollectionHelper.AsReadOnly(new List<TEval>(Walk.Filter<TEval>(this.friends)));
		}

		public void ReplaceFriends(IEnumerable<IEvaluation> newFriends) {
			this.friends = new List<IEvaluation>(newFriends);
		}

		public int Priority { get { return this.priority; } }

		public void Add(IEvaluation obj) {
			// Skips an item already in the list, so adding the same evaluation twice keeps one
			// entry.
			if (!this.friends.Contains(obj)) {
				this.friends.Add(obj);
			}
		}

		public virtual bool HideItIfAllItemsSelected { get { return true; } }

		public virtual string UpdateSingleItemName(IEvaluation eval) {
			return string.Empty;
		}

		public virtual bool SelectSeedItem {
			// False for any instance that also implements IParameterizedRelation, true otherwise.
			get { return !(this is IParameterizedRelation); }
		}

		public abstract bool Update(RelationSyncEvents syncEvents);
		public abstract string Name { get; }
		public abstract RelationCategory Category { get; }
		public abstract ImageType ImageType { get; }
		public abstract bool IsSameType(IInferredRelation other);		

		public override string ToString() {
			return this.Name;
		}
	}
} // namespace
