using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Inference
{
	/// <summary>
	/// Holds the body set, seed and scripting overrides that a relation search runs over; copies
	/// made from it share the body provider delegate.
	/// </summary>
	public class SearchInfo : IDisposable
	{
		/// <summary>
		/// Context for the entire Inferred Relation search
		/// </summary>
		protected HashSet<INominalBody> _otherBodies;

		/// <summary>
		/// Option to search all bodies and traverse down the tree from the component level.
		/// </summary>
		protected readonly Traversal searchType;

		/// <summary>
		/// Function to return all bodies including otherBodies, always up to date even if returned collection was queried earlier.
		/// </summary>
		protected readonly Func<ICollection<INominalBody>> _getAllBodies;

		/// <summary>
		/// Option to search all bodies in the tree as a alternative to explicitly adding bodies to the search.
		/// </summary>
		protected bool _searchAllBodies;

		/// <summary>
		/// Backing field for <see cref="SearchAllBodiesScripting"/>
		/// </summary>
		protected bool? _scriptingSearchAllBodies;

		/// <summary>
		/// Items to limit the relationship search to, or else the relationship search is performed over all the parts in <see cref="SearchInfo.OtherBodies"/>.
		/// </summary>
		protected ICollection<IEvaluation> _seed;

		/// <summary>
		/// Backing field for <see cref="OtherBodiesScripting"/>
		/// </summary>
		private ICollection<INominalBody> _otherBodiesScripting;

		public SearchInfo(Traversal searchType, ICollection<INominalBody> otherBodies, Func<ICollection<INominalBody>> getAllBodies,
			bool searchAllBodies)
		{
			this.searchType = searchType;
			// Wraps otherBodies in a new set so later edits by the caller do not change this
			// search; a null argument throws here, before the null check below.
			_otherBodies = new HashSet<INominalBody>(otherBodies);
			_getAllBodies = getAllBodies;
			_searchAllBodies = searchAllBodies;
			_seed = null;
			if (_otherBodies == null)
			{
				_otherBodies = new HashSet<INominalBody>();
			}
		}

		/// <summary>
		/// A search over the given bodies only: no provider of all bodies, so SearchAllBodies adds
		/// nothing.
		/// </summary>
		public SearchInfo(Traversal searchType, ICollection<INominalBody> otherBodies)
			: this(searchType, otherBodies, null, false)
		{
		}

		/// <summary>
		/// Clones the given SearchInfo, except for the _seed, which is taken directly from the other SearchInfo
		/// </summary>
		public SearchInfo(SearchInfo other)
		{
			searchType = other.searchType;
			// Copies the body set so the clone can add bodies without touching the source.
			_otherBodies = new HashSet<INominalBody>((ICollection<INominalBody>)other._otherBodies ?? new HashSet<INominalBody>());
			_getAllBodies = other._getAllBodies;
			_searchAllBodies = other._searchAllBodies;
			// An override is copied only when it differs from the plain flag, so an override equal
			// to the flag is dropped and the clone follows SearchAllBodies.
			if (other.SearchAllBodiesScripting != other._searchAllBodies)
			{
				_scriptingSearchAllBodies = other._scriptingSearchAllBodies;
			}
			// A separate scripting body set exists only when the getter did not fall back to
			// OtherBodies; only then is a private copy made.
			if (other._otherBodiesScripting != null)
			{
				_otherBodiesScripting = new HashSet<INominalBody>(other.OtherBodiesScripting);
			}
			_seed = null;
			if (_otherBodies == null)
			{
				_otherBodies = new HashSet<INominalBody>();
			}
			// The seed collection is shared, not copied, so pruning deleted seeds in one search
			// also prunes them in the clone.
			_seed = other.Seed;
		}

		/// <summary>
		/// Returns a fresh set each call. Deleted seed items are removed from Seed itself as a side
		/// effect, and each live seed's parent body is always included.
		/// </summary>
		public virtual ICollection<INominalBody> GetSearchBodies()
		{
			HashSet<INominalBody> hashSet;
			bool added = false;
			if (SearchAllBodies && _getAllBodies != null) {
				hashSet = new HashSet<INominalBody>(_getAllBodies());
				added = true;
			} else {
				hashSet = new HashSet<INominalBody>(_otherBodies);
			}
			if (Seed == null)
			{
				return hashSet;
			}
			// Iterates over a snapshot because deleted items are removed from Seed inside the
			// loop.
			foreach (IEvaluation obj in Seed.ToList())
			{
				if (obj.IsDeleted)
				{
					Seed.Remove(obj);
				}
				else
				{
					INominalBody nominalBody = obj as INominalBody;
					if (nominalBody != null)
					{
						// A seed that is itself a body switches the search to every body, loaded
						// at most once, and then leaves out the seed body.
						if (!added && _getAllBodies != null) {
							hashSet.AddRange(_getAllBodies());
							added = true;
						}
						hashSet.Remove(nominalBody);
					}
					INominalBody nominalBody2 = obj.Parent as INominalBody;
					if (nominalBody2 != null)
					{
						hashSet.Add(nominalBody2);
					}
				}
			}
			return hashSet;
		}

		public void AddSearchBodies(ICollection<INominalBody> bodies)
		{
			_otherBodies.AddRange<INominalBody>(bodies);
		}

		public ICollection<INominalBody> OtherBodiesScripting
		{
			get
			{
				// Falls back to the live OtherBodies view until a scripting value is set.
				return _otherBodiesScripting ?? OtherBodies;
			}
			set
			{
				// Setting stores a copy, so a null value throws.
				_otherBodiesScripting = new HashSet<INominalBody>(value);
			}
		}

		public bool SearchAllBodiesScripting
		{
			get
			{
				bool? scriptingOverride = _scriptingSearchAllBodies;
				if (scriptingOverride == null)
				{
					return SearchAllBodies;
				}
				return scriptingOverride.GetValueOrDefault();
			}
			set
			{
				_scriptingSearchAllBodies = new bool?(value);
			}
		}

		public ICollection<INominalBody> OtherBodies
		{
			get
			{
				// Read-only view; add bodies through AddSearchBodies or replace the whole set with
				// the setter.
				return _otherBodies.AsReadOnly<INominalBody>();
			}
			set
			{
				_otherBodies = new HashSet<INominalBody>(value);
			}
		}

		public IEnumerable<INominalFace> OtherFaces
		{
			get
			{
				// Evaluated lazily, so the body set is rebuilt on each enumeration and reflects
				// seed pruning at that time.
				foreach (INominalBody body in GetSearchBodies())
				{
					foreach (INominalFace face in body.Faces)
					{
						yield return face;
					}
				}
				yield break;
			}
		}

		public Traversal SearchType
		{
			get
			{
				return searchType;
			}
		}

		public ICollection<IEvaluation> Seed
		{
			get
			{
				return _seed;
			}
			set
			{
				// Equals here compares references, so assigning the same collection again is a
				// no-op.
				if (Equals(_seed, value))
				{
					return;
				}
				_seed = value;
			}
		}

		public bool SearchAllBodies
		{
			get
			{
				// While the static override is set, every instance reports false whatever its own
				// flag holds.
				if (SearchOverride)
				{
					return false;
				}
				return _searchAllBodies;
			}
			set
			{
				_searchAllBodies = value;
			}
		}
		internal static Flag SearchOverride = false;
		public static SearchInfo CreateLegacy(Traversal searchType)
		{
			// Has no provider delegate, so searching all bodies never adds anything for these
			// instances.
			return new SearchInfo(searchType, EmptyCollection<INominalBody>.Default, null, false);
		}

		public void Dispose() {
		}
	}
}
