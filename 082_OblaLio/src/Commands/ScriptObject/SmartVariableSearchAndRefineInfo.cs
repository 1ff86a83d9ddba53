using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// What one search of a smart variable found: the candidates best first, and which
    /// characteristic found or refined which of them.
    /// </summary>
    public class SmartVariableSearchAndRefineInfo : ISmartVariableSearchAndRefineInfo
    {
        readonly List<ISmartVariableMatch> _matches = new List<ISmartVariableMatch>();

        public bool Bound { get; set; }

        public bool SearchPerformed { get; private set; }

        public ushort SearchOrder { get; set; }

        public double MatchQuality => FirstMatch == null ? 0 : FirstMatch.Weight - (SecondMatch?.Weight ?? 0);

        public ISmartVariableMatch FirstMatch => _matches.Count > 0 ? _matches[0] : null;

        public ISmartVariableMatch SecondMatch => _matches.Count > 1 ? _matches[1] : null;

        public IList<ISmartVariableMatch> Matches => _matches;

        public Dictionary<ISearchCharacteristic, IList<ISmartVariableMatch>> SearchResults { get; } = new Dictionary<ISearchCharacteristic, IList<ISmartVariableMatch>>();

        public Dictionary<IRefineCharacteristic, IList<ISmartVariableMatch>> RefineResults { get; } = new Dictionary<IRefineCharacteristic, IList<ISmartVariableMatch>>();

        internal void SetMatches(IEnumerable<ISmartVariableMatch> matches)
        {
            _matches.Clear();
            _matches.AddRange(matches);
            SearchPerformed = true;
        }

        public bool EqualMatches(ISmartVariableMatch match, object obj)
        {
            return match != null && Equals(match.Object, obj);
        }
    }
}
