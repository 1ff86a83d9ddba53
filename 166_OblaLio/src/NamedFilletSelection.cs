using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Named selection for nominal edges with radius
	/// </summary>
	public class NamedFilletSelection : NamedSelection, INamedFilletSelection
	{
		/// <summary>
		/// Adds a new Named Fillet Selection to the given table and returns it.
		/// </summary>
		/// <param name="parent">Table in which to create the named selection.</param>
		/// <param name="name">Name for the new Named Fillet Selection.</param>
		/// <param name="isChamfer">If true, the selection is a chamfer selection that uses setback distances.</param>
		public static INamedFilletSelection Create(IStoredSelectionTable parent, string name, bool isChamfer)
		{
			Argument.IsNotNull(nameof(parent), parent);
			// Surrounding whitespace is trimmed from the name, so "  Edges " is stored as "Edges";
			// a null name throws here.
			name = name.Trim();
			var def = new NamedFilletSelectionDef(parent.Definition, name, isChamfer);
			return def.GetEvaluation(parent.Context);
		}

		protected internal NamedFilletSelection(IEvalContext context, INamedFilletSelectionDef def) : base(context, def) { }

		public IMoniker<INamedFilletSelection> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<INamedFilletSelection>(sourceContext);

		public IMoniker<INamedFilletSelection> Moniker => GetMoniker<INamedFilletSelection>(Context);

		public new INamedFilletSelectionDef Definition => (INamedFilletSelectionDef)base.Definition;

		/// <summary>
		/// The radius of the given edge. If the edge does not appear in this named selection, returns false.
		/// </summary>
		public bool TryGetRadius(IEvaluation eval, out double radius)
		{
			// A null or deleted edge reports no radius, and radius is set to the failure value.
			if (eval == null || eval.IsDeleted)
				return TryGetHelper.Failed(out radius);
			return Definition.TryGetRadius(eval.Moniker, out radius);
		}

		/// <summary>
		/// Can be restored to its original face geometry.
		/// </summary>
		public bool CanRestore
		{
			get
			{
				// The selection counts as restorable as soon as one primary item is a nominal
				// edge; an empty selection is not restorable.
				foreach (IEvaluation eval in PrimarySelection)
				{
					if (eval is INominalEdge)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Cannot be restored to its original geometry, it must be filled.
		/// </summary>
		public bool CanFill { get => !CanRestore; }

		/// <summary>
		/// Associates radii with edges.
		/// Does nothing if this selection is a chamfer selection.
		/// </summary>
		public void AddRoundChain(IDictionary<IEvaluation, double> edgeToRadius)
		{
			// Radius chains are ignored on a chamfer selection, so one selection never mixes radii
			// with setbacks.
			if (edgeToRadius == null || IsChamferSelection)
				return;
			var chain = new Dictionary<IMoniker<IEvaluation>, double>();
			foreach (var pair in edgeToRadius)
				chain.Add(pair.Key.Moniker, pair.Value);

			// AddChain drops an empty chain, so an empty dictionary adds nothing.
			Definition.AddChain(new FilletSelectionChain(chain));
		}

		/// <summary>
		/// Associates setback distances with edges.
		/// Does nothing if this selection is a fillet selection.
		/// </summary>
		public void AddChamferChain(IDictionary<IEvaluation, Pair<double, double>> edgeToSetbacks)
		{
			if (edgeToSetbacks == null || !IsChamferSelection)
				return;
			var chain = new Dictionary<IMoniker<IEvaluation>, Pair<double, double>>();
			foreach (var pair in edgeToSetbacks)
				chain.Add(pair.Key.Moniker, pair.Value);

			Definition.AddChain(new FilletSelectionChain(chain));
		}

		/// <summary>
		/// A list of edge chains.
		/// </summary>
		public ICollection<FilletSelectionChain> Chains
			=> Definition.Chains;

		/// <summary>
		/// If true, this NamedFilletSelection represents a chamfer instead of a round. The radius will be set to zero and instead the SetbackDistances are used
		/// </summary>
		public bool IsChamferSelection
			=> Definition.IsChamferSelection;

		public new void ApplyReplacements(TryGetReplacement tryGetReplacements)
		{
			base.ApplyReplacements(tryGetReplacements);
			var context = this.Context;
			var def = this.Definition;
			// Iterates over a copy because the loop removes and adds chains on the definition.
			foreach (var chain in CollectionHelper.Copy(Chains)) {
				var newChain = new Dictionary<IMoniker<IEvaluation>, double>();
				var newChainSets = new Dictionary<IMoniker<IEvaluation>, Pair<double, double>>();
				bool foundReplacement = false;
				foreach (var edge in chain.Edges) {
					double rad = 0;
					double surfSetLeft = 0, surfSetRight = 0;

					// An edge missing from the chain keeps the value 0 for its radius or setbacks.
					if (IsChamferSelection)
						chain.TryGetSetbacks(edge, out surfSetLeft, out surfSetRight);
					else chain.TryGetRadius(edge, out rad);


					// Each survivor gets the original edge's value, so an edge split into two
					// survivors yields two entries with the same radius.
					foreach (var survivorEval in edge.ResolveSurvivors(context)) {
						if (tryGetReplacements(survivorEval, out IEnumerable<IEvaluation> newEvals)) {
							// Only the first replacement evaluation is kept, even when several are
							// offered.
							var evalToAdd = newEvals.GetFirstMember();
							if (IsChamferSelection)
								newChainSets[evalToAdd.Moniker] = new Pair<double, double>(surfSetLeft, surfSetRight);
							else
								newChain[evalToAdd.Moniker] = rad;
							foundReplacement = true;
						}
						else {
							if(IsChamferSelection)
								newChainSets[survivorEval.Moniker] = new Pair<double, double>(surfSetLeft, surfSetRight);
							else
								newChain[survivorEval.Moniker] = rad;
						}
					}
				}
				// A chain is rebuilt only if at least one edge was replaced; otherwise it stays as
				// it was.
				if(foundReplacement) {
					def.RemoveChain(chain);
					if(IsChamferSelection)
						def.AddChain(new FilletSelectionChain(newChainSets));
					else
						def.AddChain(new FilletSelectionChain(newChain));
				}
			}
		}
	}

	/// <summary>
	/// Definition for NamedFilletSelection
	/// </summary>
	[Serializable]
	public class NamedFilletSelectionDef : NamedSelectionDef, INamedFilletSelectionDef
	{
		private bool isChamferSelection;
		/// <summary>
		/// Chains are compared in order by SameFilletChains, so their order matters for change
		/// detection.
		/// </summary>
		private List<FilletSelectionChain> filletChains = new List<FilletSelectionChain>();

		/// <summary>
		/// creates a named selection on the selection list, will probably
		/// only be called internally, but made public for future-proofing.
		/// </summary>
		public NamedFilletSelectionDef(IStoredSelectionTableDef parent, string name, bool isChamfer) : base(parent, EmptyCollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>>.Default, name)
		{
			this.isChamferSelection = isChamfer;
		}

		protected NamedFilletSelectionDef(NamedFilletSelectionDef other) : base(other)
		{
			// The list is copied, but clone and source share the same chain objects.
			this.filletChains = new List<FilletSelectionChain>(other.filletChains);
			this.isChamferSelection = other.isChamferSelection;
		}

		public new INamedFilletSelection GetEvaluation(IEvalContext context) => (INamedFilletSelection)base.GetEvaluation(context);

		public sealed override IEvaluation CreateEvaluation(IEvalContext context) => new NamedFilletSelection(context, this);

		public sealed override IDefinition Clone() => new NamedFilletSelectionDef(this);

		private static bool SameFilletChains(List<FilletSelectionChain> filletChains1, List<FilletSelectionChain> filletChains2)
		{
			if (object.ReferenceEquals(filletChains1, filletChains2))
				return true;
			if (filletChains1 == null || filletChains2 == null)
				return false;
			int count = filletChains1.Count;
			if (count != filletChains2.Count)
				return false;
			for (int i = 0; i < count; i++) {
				if (!FilletSelectionChain.SameChains(filletChains1[i], filletChains2[i]))
					return false;
			}
			return true;
		}

		public override bool Update()
		{
			// The base result is ignored; the return value depends only on whether any chain keeps
			// edges.
			base.Update();

			var doc = Document;
			var newFilletChains = new List<FilletSelectionChain>(filletChains.Count);
			foreach(var chain in filletChains)
			{
				var newChain = new Dictionary<IMoniker<IEvaluation>, double>();
				var newChainSets = new Dictionary<IMoniker<IEvaluation>, Pair<double, double>>();
				foreach(var edge in chain.Edges)
				{
					double radiusVal = 0;
					double left = 0;
					double right = 0;

					if (isChamferSelection)
						chain.TryGetSetbacks(edge, out left, out right);
					else
						chain.TryGetRadius(edge, out radiusVal);

					// Edges that cannot be resolved are dropped from the rebuilt chain.
					if (edge.IsResolvable(doc, this))
					{
						var newDefs = GetOriginalOrSurvivors(doc, edge);
						// A single survivor or the original keeps the existing moniker; only a
						// split into several definitions gets new BasicMonikers.
						if(newDefs.Count > 1)
						{
							if (isChamferSelection)
							{
								foreach (var def in newDefs)
								{ // make chain from survivors
									var monikerOfNewDef = new BasicMoniker<IEvaluation>(def);
									newChainSets[monikerOfNewDef] = new Pair<double, double>(left, right);
								}
							}
							else
							{ // radius side
								foreach (var def in newDefs)
								{ // make chain from survivors
									var monikerOfNewDef = new BasicMoniker<IEvaluation>(def);
									newChain[monikerOfNewDef] = radiusVal;
								}
							}
						}
						else
						{ // single moniker but maybe resolveable
							if (isChamferSelection)
								newChainSets[edge] = new Pair<double, double>(left, right);
							else
								newChain[edge] = radiusVal;
						}
					}
				}
				// Empty chains are dropped. A chain fills only one of the two dictionaries, so the
				// order of these checks does not matter.
				if (newChain.Count > 0)
					newFilletChains.Add(new FilletSelectionChain(newChain));
				else if (newChainSets.Count > 0)
					newFilletChains.Add(new FilletSelectionChain(newChainSets));
			}
			// Returns false once every chain has lost all its edges, and the old chains are left
			// in place.
			if (newFilletChains.Count == 0)
				return false;

			// The backup and swap happen only when the chains really changed, so an update with no
			// edits records no undo step.
			if (!SameFilletChains(filletChains, newFilletChains))
			{
				Backup();
				filletChains = newFilletChains;
			}
			return true;
		}

		/// <summary>
		/// Given an evalMoniker, which represents a DesignBodyDef (from the selection list),
		/// this method will look for a survivor, thereby seeing past any replace tags.
		/// </summary>
		private static ICollection<IDefinition> GetOriginalOrSurvivors(IDocument doc, IMoniker<IEvaluation> evalMoniker)
		{
			var basic = evalMoniker as BasicMoniker<IEvaluation>;
			// A moniker that is not basic has no id to look up, so the result is empty.
			if (basic == null)
				return EmptyCollection<IDefinition>.Default;
			var original = doc.GetObjectId(basic.Id);
			// A definition that still exists is returned by itself, and survivors are only looked
			// up when it is gone.
			if(doc.GetDefinition(original) is IDefinition here) // returns original
				return new List<IDefinition> { here };
			var newChain = new List<IDefinition>();
			foreach (var survivor in doc.GetExplicitSurvivorsOnly(original))
			{
				var definition = doc.GetDefinition(survivor);
				if (definition != null)
					newChain.Add(definition);
			}
			return newChain;
		}

		protected internal NamedFilletSelectionDef(IDeserializationProxy proxy) : base(proxy) { }

		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// A null chain list is left out of the saved data; CreateNonNull covers its absence
			// when loading.
			if(filletChains != null)
				info.AddValue("filletChains", filletChains.ToArray());
			info.AddValue("isChamferSelection", isChamferSelection);
			DeserializationProxy.SetType(info, typeof(NamedFilletSelectionDef_v1));
		}

		internal void SetObjectData(NamedFilletSelectionDef_v1 data)
		{
			this.isChamferSelection = data.isChamferSelection;
			this.filletChains = new List<FilletSelectionChain>(CollectionHelper.CreateNonNull(data.filletChains));
			// Older files kept one edge-to-radius array; it becomes one radius chain added after
			// the saved chains.
			if (data.edgeToRadius != null) // load old data
			{
				var newChain = new Dictionary<IMoniker<IEvaluation>, double>();
				for (var i = 0; i < data.edgeToRadius.Length; i++)
					newChain.Add(data.edgeToRadius[i].Key, data.edgeToRadius[i].Value);
				filletChains.Add(new FilletSelectionChain(newChain));
			}
		}

		/// <summary>
		/// The radius of the given edge. If the edge does not appear in this named selection, returns false.
		/// </summary>
		public bool TryGetRadius(IMoniker<IEvaluation> moniker, out double radius)
		{
			// The outputs are 0 if no chain contains the moniker; the first matching chain wins.
			radius = 0;
			foreach (var chain in filletChains)
				if (chain.TryGetRadius(moniker, out radius))
					return true;
			return false;
		}

		/// <summary>
		/// The setbacks of the given edge (in one chain). If the edge does not appear in this named selection, returns false.
		/// </summary>
		public bool TryGetSetbacks(IMoniker<IEvaluation> moniker, out double left, out double right)
		{
			left = 0;
			right = 0;
			foreach (var chain in filletChains)
				if (chain.TryGetSetbacks(moniker, out left, out right))
					return true;
			return false;
		}

		/// <summary>
		/// Manually adds an edge chain to the selection list.
		/// </summary>
		public void AddChain(FilletSelectionChain chain)
		{
			// Null and empty chains are ignored, and no backup is taken for them.
			if (chain == null || chain.Edges.Count == 0)
				return;
			Backup();
			filletChains.Add(chain);
		}

		public void RemoveChain(FilletSelectionChain chain)
		{
			// A backup is taken even when the chain is not in the list.
			Backup();
			filletChains.Remove(chain);
		}

		public ICollection<FilletSelectionChain> Chains
		{
			// This returns the live list, so changes made through it skip Backup.
			get => filletChains;
		}

		public bool IsChamferSelection
		{
			get => isChamferSelection;
		}

		public new ICollection<IMoniker<IEvaluation>> GetSelection(SelectionBucket bucket)
		{
			// Only the primary bucket has content, which is the edges of every chain joined
			// together.
			if (SelectionBucket.Primary != bucket)
				return EmptyCollection<IMoniker<IEvaluation>>.Default;
			ICollection<IMoniker<IEvaluation>> edgeChain = EmptyCollection<IMoniker<IEvaluation>>.Default;
			if (filletChains == null)
				return edgeChain;
			foreach (var chain in filletChains)
			{
				edgeChain = CompoundCollection<IMoniker<IEvaluation>>.Create(chain.Edges, edgeChain); // EdgeChain.Edges is its own collection type, optimize for that
			}
			return edgeChain;
		}

		public new ICollection<IEvaluation> GetSelectionOfEvals(SelectionBucket bucket, IEvalContext context)
			=> throw Error.NotImplementedException(this);
	}
}
