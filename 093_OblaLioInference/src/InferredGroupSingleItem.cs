using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Inference {
	/// <summary>
	/// TreeListNode object for each InferredRelation TreeListNode is created from this
	/// </summary>
	public class InferredGroupSingleItem {
		private readonly IEvaluation item;
		private readonly IEvaluation target;

		private readonly IInferredRelation relation;

		public InferredGroupSingleItem(IInferredRelation relation, IEvaluation target, IEvaluation item) {
			this.relation = relation;
			this.item = item;
			this.target = target;
		}

		/// <summary>
		/// Shows only the relation name, unlike InferredGroupItem, which can carry its own name.
		/// </summary>
		public override string ToString() {
			return relation.Name;
		}
			
		public ICollection<IEvaluation> DesignObjects {
			// Exposes just the target as the member object, not the relation's Friends, and builds
			// the collection anew on each read.
			get { return CollectionHelper.Create(target); }
		}

		/// <summary>
		/// The relation that this InferredGroupItem corresponds to. 
		/// </summary>
		public IInferredRelation InferredRelation {
			get { return relation; }
		}

		public IEvaluation Item {
			get { return item; }
		}
	}
}
