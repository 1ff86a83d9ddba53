using System;
using System.Collections.Generic;

namespace OblaLio.Inference {
	/// <summary>
	/// TreeListNode object for each InferredRelation TreeListNode is created from this
	/// </summary>
	public class InferredGroupItem {
		private readonly IEvaluation seedItem;
		private readonly IInferredRelation relation;
		private readonly string name;

		/// <summary>
		/// The name field stays null here, so ToString falls back to the relation's Name.
		/// </summary>
		public InferredGroupItem(IInferredRelation relation, IEvaluation seedItem) {
			this.relation = relation;
			this.seedItem = seedItem;
		}

		public InferredGroupItem(string name, IEvaluation seedItem) {
			// Only used for empty items
			this.name = name;
			this.seedItem = seedItem;
			// An empty relation keeps DesignObjects and SelectSeedItem usable without null checks;
			// the display text comes from the given name.
			relation = new EmptyInferredRelation();
		}

		public override string ToString() {
			// A non-empty name wins over the relation name, so an item built with a name never
			// shows the relation's Name.
			return string.IsNullOrEmpty(this.name) ? this.relation.Name : this.name;
		}

		public ICollection<IEvaluation> DesignObjects {
			get { return relation.Friends; }
		}

		/// <summary>
		/// The relation that this InferredGroupItem corresponds to. 
		/// </summary>
		public IInferredRelation InferredRelation {
			get{ return relation; }
		}

		/// <summary>
		/// The SeedItem of the InferredGroupItem is a means to locate the group item in the list of available icons.
		/// Each IconBoxItem has a SeedItem, so we can search with this value
		/// </summary>
		/// <value>
		/// The seed item.
		/// </value>
		public IEvaluation SeedItem {
			get { return seedItem; }
		}

        public bool SelectSeedItem
        {
            get { return relation.SelectSeedItem; }
        }
	}

	public class InferredGroupItemComparer : IComparer<InferredGroupItem>
	{
		public static readonly InferredGroupItemComparer Default = new InferredGroupItemComparer();
		/// <summary>
		/// Orders items alphabetically by their display text, so named empty items sort among
		/// relation items by name. A null item throws.
		/// </summary>
		int IComparer<InferredGroupItem>.Compare(InferredGroupItem item1, InferredGroupItem item2)
		{
			// Uses culture-sensitive string comparison.
			return item1.ToString().CompareTo(item2.ToString());
		}
	}
}
