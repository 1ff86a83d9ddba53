/*
 * Collects check messages grouped by their message ID, offers several views over them, and builds
 * check options from a check level. InspectResult keeps one dictionary from ID to a list of
 * messages. AddIssue is the only way messages get in, and each query property or method walks that
 * dictionary again, building a new collection from the current contents on every call.
 * InspectOptions.MakeOptions maps a level to a numeric threshold and turns flags on from that
 * threshold.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Results of Inspect method.
    /// </summary>
    public class InspectResult
    {
        /// <summary>
        /// A list is created with its first message the first time an ID is seen, so no key ever
        /// maps to an empty list.
        /// </summary>
        private readonly Dictionary<CheckMessageID, List<CheckMessage>> _errors;

        /// <summary>
        /// Creates an empty result.
        /// </summary>
        public InspectResult()
        {
            _errors = new Dictionary<CheckMessageID, List<CheckMessage>>();
        }

        /// <summary>
        /// Add if there is no dublicated issues. The dublicated issues are issues with the same issue type and 
        /// the associated modeler entities.
        /// </summary>
        public bool AddIssue(CheckMessage issue)
        {
            if (!_errors.ContainsKey(issue.MessageID))
            {
                _errors[issue.MessageID] = new FastIndexList<CheckMessage> { issue };
                return true;
            }
            // Duplicates are found by a linear scan with CheckMessage.Equals, only among messages
            // with the same ID. Adding n messages with one ID therefore costs on the order of n
            // squared comparisons.
            foreach (var mi in _errors[issue.MessageID])
            {
                if (mi.Equals(issue))
                    return false;
            }
            _errors[issue.MessageID].Add(issue);
            return true;
        }

        /// <summary>
        /// All issues found.
        /// </summary>
        public ICollection<CheckMessage> Issues
        {
            get
            {
                // A new list is built on each get, with messages grouped by ID in the dictionary's
                // enumeration order. Changes to the returned list do not reach the stored
                // messages.
                var res = new FastIndexList<CheckMessage>();
                foreach (var item in _errors)
                {
                    res.AddRange(item.Value);
                }
                return res;
            }
        }

        /// <summary>
        /// Returns the dictionary's own key collection, a live view that reflects later AddIssue
        /// calls rather than a snapshot.
        /// </summary>
        public ICollection<CheckMessageID> IssuesByID { get { return _errors.Keys; } }

        public ICollection<CheckMessageType> IssuesByType
        {
            get
            {
                var set = new Set<CheckMessageType>();
                foreach (var item in _errors)
                {
                    foreach (var mi in item.Value )
                    {
                        set.Add(mi.MessageType);
                    }
                }
                return set; 
            }
        }

        public ICollection<ITopology> IssueEntities
        {
            get 
            {
                var set = new Set<ITopology>();
                foreach (var item in _errors)
                {
                    foreach (var mi in item.Value)
                    {
                        // Messages with no entities are skipped here and in GetIssuesFor instead
                        // of causing a failure.
                        if (mi.ModelerEntities == null) continue;
                        foreach (var e in mi.ModelerEntities) set.Add(e);
                    }
                }
                return set;
            }
        }

        /// <summary>
        /// Gets collection of issues
        /// </summary>
        /// <param name="issueType">Issues to return</param>
        /// <returns>the collection of issues</returns>
        public ICollection<CheckMessage> GetIssuesOfById(CheckMessageID issueType)
        {
            var set = new Set<CheckMessage>();
            // An ID that was never added yields an empty collection rather than an exception.
            if (_errors.ContainsKey(issueType)) set.AddRange(_errors[issueType]);
            return set;
        }

        public ICollection<CheckMessage> GetIssuesByType(CheckMessageType issueType)
        {
            var set = new Set<CheckMessage>();
            foreach (var item in _errors)
            {
                foreach (var mi in item.Value)
                {
                    if (mi.MessageType == issueType) set.Add(mi);
                }
            }
            return set;
        }

        public ICollection<CheckMessage> GetIssuesFor(ITopology entity)
        {
            var set = new Set<CheckMessage>();
            foreach( var item in _errors)
            {
                foreach (var mi in item.Value)
                {
                    if (mi.ModelerEntities != null && mi.ModelerEntities.Contains(entity)) set.Add(mi);
                }
            }
            return set;
        }
    }

    /// <summary>
    /// Parameters for inspect.
    /// </summary>
    public class InspectOptions
    {
        /// <summary>
        /// Creates general options depending on the level. 
        /// Validate and higher levels turn on geometry and G1 discontinuity checks,
        /// Intermediate and higher levels also turn on self intersection checks.
        /// </summary>
        public static InspectOptions MakeOptions(ModelerCheckLevel level)
        {
            var options = new InspectOptions() { };
            // The threshold decides which flags turn on. Sanity_5 gives 5, which is below both
            // cut-offs, so like Silent_0 it enables nothing. Intermediate_50 is mapped to 70, the
            // same as CompleteCheck_70, so it also enables self intersection checks.
            int cl = 0;
            switch(level)
            {
                case ModelerCheckLevel.TopologyOnly_Evil:
                case ModelerCheckLevel.Silent_0:
                    break;
                case ModelerCheckLevel.Sanity_5:
                    cl = 5;
                    break;
                case ModelerCheckLevel.Validate_30:
                    cl = 30;
                    break;
                case ModelerCheckLevel.Intermediate_50:
                case ModelerCheckLevel.CompleteCheck_70:
                    cl = 70;
                    break;
                default:
                    // Any value outside the listed levels, such as an integer cast to the enum, is
                    // rejected here.
                    throw new ArgumentOutOfRangeException("level", level, null);
            }
            if (cl >= 70 ) options.CheckSelfIntersections = true;
            if (cl >= 30) 
            {
                options.CheckGeometry = true;
                options.FindG1Discontinuities = true;
            }
            // MaxNumberOfIssues and both sliver tolerances stay at their default of zero, so
            // callers must set them afterwards if they need other values.
            return options;           
        }

        public int MaxNumberOfIssues { get; set; }
        public bool CheckSelfIntersections { get; set; }
        public bool CheckGeometry { get; set; }
        public bool FindG1Discontinuities { get; set; }
        public double SliverFaceTolerance { get; set; }
        public double SliverEdgeTolerance { get; set; }
    }
}
