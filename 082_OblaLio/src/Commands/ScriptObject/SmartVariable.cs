using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A smart variable made for one object: it stays bound to that object while the object
    /// lives; once it is gone, a match runs the variable's search characteristics (those within
    /// its search order) for candidates, weighs each by its refine characteristics, and binds the
    /// best one the acceptance criteria accept.
    /// </summary>
    public abstract class SmartVariable : ISmartVariable
    {
        readonly List<ISearchCharacteristicIntellisense> _searches = new List<ISearchCharacteristicIntellisense>();
        readonly List<IRefineCharacteristicIntellisense> _refinements = new List<IRefineCharacteristicIntellisense>();
        readonly List<ISmartVariableMatch> _matches = new List<ISmartVariableMatch>();
        ISmartVariableSearchAndRefineInfo _info;
        ISmartVariableMatch _bound;
        bool _temp;
        ISmartVariable _parent;

        protected SmartVariable(SmartVariableFactory factory, object target)
        {
            Factory = factory;
            Target = target;
            _bound = new SmartVariableMatch(target);
        }

        protected SmartVariableFactory Factory { get; }

        /// <summary>
        /// The object the variable was made for.
        /// </summary>
        public object Target { get; }

        public Guid Id { get; } = Guid.NewGuid();

        public virtual string TypeName => GetType().Name;

        public Type PersistType => GetType();

        public ICollection<IPersistedScriptObject> ReferencedObjects { get; } = new List<IPersistedScriptObject>();

        public ushort? MaxSearchOrder { get; set; }

        public IList<ISmartVariableMatch> Matches => _matches;

        public IList<ISearchCharacteristicIntellisense> SearchCharacteristics => _searches;

        public IList<IRefineCharacteristicIntellisense> RefineCharacteristics => _refinements;

        public event VariableBoundHandler VariableBound;

        /// <summary>
        /// The master variable of the evaluation that holds the target (the body of a face), made
        /// when first asked for; null when the target has no parent.
        /// </summary>
        public virtual ISmartVariable Parent
        {
            get
            {
                if (_parent == null && SmartVariableMatch.GetEvaluation(Target)?.Parent is IEvaluation parent)
                    _parent = SmartVariableFactories.MasterFactory.Wrap(parent, MaxSearchOrder);
                return _parent;
            }
        }

        internal void SetCharacteristics(IEnumerable<ISearchCharacteristic> searches, IEnumerable<IRefineCharacteristic> refinements)
        {
            foreach (var search in searches)
                if (!_searches.Contains(search))
                    _searches.Add(search);
            foreach (var refinement in refinements)
                if (!_refinements.Contains(refinement))
                    _refinements.Add(refinement);
        }

        public void SetSearchInfo(ISmartVariableSearchAndRefineInfo info)
        {
            _info = info;
            _matches.Clear();
            if (info?.Matches != null)
                _matches.AddRange(info.Matches);
            if (info != null && info.Bound && info.FirstMatch != null)
                Bind(info.FirstMatch, false);
        }

        public ISmartVariableSearchAndRefineInfo GetSearchInfo()
        {
            return _info;
        }

        public void ClearSearchInfo()
        {
            _info = null;
            _matches.Clear();
        }

        public void RemoveRefinement(IRefineCharacteristicIntellisense refinement)
        {
            _refinements.Remove(refinement);
        }

        public void Unbind()
        {
            _bound = null;
            _temp = false;
        }

        public ISmartVariableMatch GetLastMatch(out bool temp, bool onOpen = false)
        {
            temp = _temp;
            return _bound;
        }

        public SmartVariableState State(ISmartVariableAcceptanceCriteria criteria)
        {
            if (_bound != null && _bound.IsAlive)
                return _temp ? SmartVariableState.TempBound : SmartVariableState.Bound;
            if (criteria != null && Match(criteria) != null)
                return SmartVariableState.Bound;
            if (_bound != null)
                return SmartVariableState.BoundDeleted;
            return _info != null && _info.Matches.Count > 1 ? SmartVariableState.Ambiguous : SmartVariableState.Unbound;
        }

        /// <summary>
        /// The live bound object, else the best candidate of a new search that the criteria accept
        /// (any candidate when no criteria are given), which is then bound; null when none.
        /// </summary>
        public virtual ISmartVariableMatch Match(ISmartVariableAcceptanceCriteria criteria = null)
        {
            if (_bound != null && _bound.IsAlive)
                return _bound;
            var info = Search();
            SetSearchInfo(info);
            var accepted = criteria == null ? info.FirstMatch != null : criteria.HasAcceptableMatch(info);
            if (!accepted || info.FirstMatch == null)
                return null;
            info.Bound = true;
            Bind(info.FirstMatch, false);
            return _bound;
        }

        /// <summary>
        /// Binds the variable to match, as a temporary binding (a preview) when temp is set.
        /// </summary>
        public void Bind(ISmartVariableMatch match, bool temp)
        {
            _bound = match;
            _temp = temp;
            VariableBound?.Invoke(this, new SmartVariableBoundEventArgs(match, temp));
        }

        protected virtual SmartVariableSearchAndRefineInfo Search()
        {
            var info = new SmartVariableSearchAndRefineInfo { SearchOrder = MaxSearchOrder ?? ushort.MaxValue };
            var candidates = new List<ISmartVariableMatch>();
            foreach (var search in _searches.OfType<ISearchCharacteristic>())
            {
                if (search.State == CharacteristicState.DefaultDisabled || (MaxSearchOrder != null && search.SearchOrder > MaxSearchOrder))
                    continue;
                var found = new List<ISmartVariableMatch>();
                foreach (var item in search.GetMatches() ?? new List<ISmartVariableMatchIntellisense>())
                {
                    var candidate = candidates.FirstOrDefault(c => Equals(c.Object, item.Item));
                    if (candidate == null)
                    {
                        candidate = new SmartVariableMatch(item.Item);
                        candidates.Add(candidate);
                    }
                    candidate.AddWeight(item.Weight * search.Weight);
                    candidate.SetCharacteristicMatch(search.TypeId, item);
                    found.Add(candidate);
                }
                info.SearchResults[search] = found;
            }
            foreach (var refinement in _refinements.OfType<IRefineCharacteristic>())
            {
                if (refinement.State == CharacteristicState.DefaultDisabled)
                    continue;
                var refined = new List<ISmartVariableMatch>();
                foreach (var candidate in candidates)
                {
                    var match = refinement.GetMatch(candidate.Object);
                    if (match == null)
                        continue;
                    candidate.AddWeight(match.Weight * refinement.Weight);
                    candidate.SetCharacteristicMatch(refinement.TypeId, match);
                    refined.Add(candidate);
                }
                info.RefineResults[refinement] = refined;
            }
            info.SetMatches(candidates.Where(c => c.IsAlive).OrderByDescending(c => c.Weight));
            return info;
        }

        public string ToXml()
        {
            return string.Format("<{0} Id=\"{1}\" />", TypeName, Id);
        }
    }
}
