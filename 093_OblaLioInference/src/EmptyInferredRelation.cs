/*
 * Stands in where no real relation exists. It reports an empty name and empty collections, a null
 * seed and scripter, and the default priority, and every update or change is a no-op, so callers
 * can hold an IInferredRelation without null checks.
 */
using System.Collections;
using System.Collections.Generic;
namespace OblaLio.Inference {
	/// <summary>
	/// Placeholder for inferred relation we couldn't/didn't create a relation for
	/// </summary>
	public class EmptyInferredRelation : IInferredRelation {
		public string Name { get { return string.Empty; } }
		public RelationCategory Category { get { return RelationCategory.CoaxialFaces; } }
		public ImageType ImageType { get { return ImageType.Unknown; } }
		public bool SupportsGroups { get { return false; } }
		public bool SupportsSingleItemExpansion { get { return false; } }
		public string SingleItemName { get { return string.Empty; } }
		public string GroupName { get { return string.Empty; } }
		public bool IncludeVerticesWithSelection { get { return false; } }
		public IPowerSelectionScripter Scripter { get { return null; } }
		public IEvaluation Seed { get { return null; } }
		public ICollection<IEvaluation> Friends { get { return OblaLio.Collections.EmptyCollection<IEvaluation>.Default; } }
		public ICollection<TEval> GetTypedFriends<TEval>() where TEval : class, IEvaluation {
			return OblaLio.Collections.EmptyCollection<TEval>.Default;
		}

		public void ReplaceFriends(IEnumerable<IEvaluation> newFriends) {
		}

		public int Priority { get { return BaseInferredRelation.DefaultPriority; } }

		public void Add(IEvaluation obj) {
		}

		public bool IsSameType(IInferredRelation relation) {
			// Compares runtime types, so any two EmptyInferredRelation instances match; a null
			// argument throws on the GetType call.
			return this.GetType() == relation.GetType();
		}

		public bool HideItIfAllItemsSelected { get { return true; } }

		public ICollection<OblaLio.Modeler.IFace> ModelerFaces { get { return OblaLio.Collections.EmptyCollection<OblaLio.Modeler.IFace>.Default; } }

		public bool SelectSeedItem {
			// False, unlike the base class default, since there is no seed to select.
			get { return false; }
		}

		public bool Update(RelationSyncEvents syncEvents) {
			return false;
		}

		public ICollection<IInferredRelation> GroupUpdate(RelationSyncEvents syncEvents) {
			// Returns null rather than an empty collection, so callers of GroupUpdate must test
			// for null.
			return null;
		}

		public string UpdateSingleItemName(IEvaluation eval) {
			return string.Empty;
		}
	}
} // namespace
