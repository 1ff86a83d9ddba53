using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// One object a smart variable matched, with the weight the characteristics gave it and the
    /// match each characteristic found, keyed by the characteristic's TypeId.
    /// </summary>
    public class SmartVariableMatch : ISmartVariableMatch
    {
        readonly Dictionary<Guid, IWeightedMatchIntellisense> _characteristicMatches = new Dictionary<Guid, IWeightedMatchIntellisense>();

        public SmartVariableMatch(object obj)
        {
            Object = obj;
        }

        public object Object { get; }

        public object Item => Object;

        public Dictionary<Guid, IWeightRange> CharacteristicRangeMap { get; set; } = new Dictionary<Guid, IWeightRange>();

        public double Weight { get; private set; }

        /// <summary>
        /// The weight the characteristics that matched could give at most.
        /// </summary>
        public double FullWeight => _characteristicMatches.Values.Sum(m => m.FullWeight);

        /// <summary>
        /// The weight of each characteristic's match normalized in that characteristic's range,
        /// summed; the plain weight when no range is known.
        /// </summary>
        public double NormalizedWeight
        {
            get
            {
                if (CharacteristicRangeMap == null || CharacteristicRangeMap.Count == 0)
                    return Weight;
                double sum = 0;
                foreach (var pair in _characteristicMatches)
                {
                    if (CharacteristicRangeMap.TryGetValue(pair.Key, out var range) && range.IsValid)
                        sum += range.Normalize(pair.Value.Weight);
                    else
                        sum += pair.Value.Weight;
                }
                return sum;
            }
        }

        public double Percentage => FullWeight > 0 ? 100 * Weight / FullWeight : 0;

        public double NormalizedPercentage => FullWeight > 0 ? 100 * NormalizedWeight / FullWeight : 0;

        public bool IsAlive => IsObjectAlive(Object);

        public void AddWeight(double weight)
        {
            Weight += weight;
        }

        public void SetCharacteristicMatch(Guid id, IWeightedMatchIntellisense match)
        {
            _characteristicMatches[id] = match;
        }

        public IWeightedMatchIntellisense GetCharacteristicMatch(Guid id)
        {
            _characteristicMatches.TryGetValue(id, out var match);
            return match;
        }

        /// <summary>
        /// This match seen in the occurrence that parent (an evaluation in an occurrence) stands
        /// in; this match when either is no evaluation.
        /// </summary>
        public ISmartVariableMatch GetOccurrence(object parent)
        {
            if (!(parent is IEvaluation possibleOcc) || !(Object is IEvaluation eval))
                return this;
            var occurrence = possibleOcc.GetEquivalentOccurrence(eval);
            if (occurrence == null || ReferenceEquals(occurrence, eval))
                return this;
            var result = new SmartVariableMatch(occurrence) { CharacteristicRangeMap = CharacteristicRangeMap };
            result.AddWeight(Weight);
            foreach (var pair in _characteristicMatches)
                result.SetCharacteristicMatch(pair.Key, pair.Value);
            return result;
        }

        /// <summary>
        /// The evaluation an object a smart variable is made for stands for: itself, a selection
        /// point's target, or the first evaluation of a smart variable object.
        /// </summary>
        internal static IEvaluation GetEvaluation(object obj)
        {
            switch (obj)
            {
                case IEvaluation eval:
                    return eval;
                case ISelectionPoint point:
                    return point.Target;
                case ISmartVariableObject svObject:
                    return svObject.Evaluations?.FirstOrDefault();
                default:
                    return null;
            }
        }

        internal static bool IsObjectAlive(object obj)
        {
            if (obj == null)
                return false;
            if (obj is ISmartVariableObject svObject)
                return svObject.Evaluations != null && svObject.Evaluations.Any(e => e != null && !e.IsDeletedOrDocumentRemoved);
            var eval = GetEvaluation(obj);
            if (eval != null)
                return !eval.IsDeletedOrDocumentRemoved;
            if (obj is IDeleteStateProvider provider)
                return !provider.IsDeletedOrDocumentRemoved;
            return true;
        }
    }
}
