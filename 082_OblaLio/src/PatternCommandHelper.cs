using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the patterns that a selection names, directly or through their members.
    /// </summary>
    public static class PatternCommandHelper
    {
        /// <summary>
        /// The patterns picked themselves, each once, in selection order.
        /// </summary>
        public static ICollection<IPatternBase> GetSelectedPatterns(ICollection<IEvaluation> selection)
        {
            var patterns = new Set<IPatternBase>();
            foreach (IPatternBase pattern in Walk.Filter<IPatternBase>(selection))
            {
                patterns.Add(pattern);
            }
            return patterns;
        }

        /// <summary>
        /// The pattern members the selection names, directly or through their faces and evaluations.
        /// </summary>
        public static ICollection<IPatternMemberBase> GetSelectedPatternMembers(ICollection<IEvaluation> selection)
        {
            return PatternBaseHelper.GetSelectedPatternMembers(selection);
        }

        /// <summary>
        /// The one pattern that every pattern or pattern member of the selection belongs to; null
        /// when the selection names no pattern or more than one.
        /// </summary>
        public static IPatternBase GetPattern(ICollection<IEvaluation> selection)
        {
            var patterns = new Set<IPatternBase>();
            foreach (IPatternBase pattern in GetSelectedPatterns(selection))
            {
                patterns.Add(pattern);
            }
            foreach (IPatternMemberBase member in GetSelectedPatternMembers(selection))
            {
                if (member.Pattern != null)
                {
                    patterns.Add(member.Pattern);
                }
            }
            return patterns.Count == 1 ? CollectionHelper.GetFirstMember<IPatternBase>(patterns) : null;
        }
    }
}
