/*
 * Keeps, for each moniker, a name and a list of evaluations in one dictionary, and lets callers
 * add, look up, rename or drop entries. Lookups return null for an unknown moniker, and the
 * changing methods report through their bool result whether anything changed. Instances come only
 * from Create, since the constructor is private.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.BlockModeler
{

    public class NamedSelectionInfoTable
    {
        /// <summary>
        /// Each value pairs the name (First) with its evaluations (Second); every change stores a
        /// new pair rather than editing one.
        /// </summary>
        readonly Dictionary<IMoniker, Pair<string, IList<IEvaluation>>> nsMonikerToNameAndEvals;

        private NamedSelectionInfoTable()
        { 
            nsMonikerToNameAndEvals = new Dictionary<IMoniker, Pair<string, IList<IEvaluation>>> ();
        }

        public static NamedSelectionInfoTable Create()
        {
            return new NamedSelectionInfoTable();
        }

        public void Reset()
        {
            nsMonikerToNameAndEvals.Clear();
        }

        public bool Remove(IMoniker namedSelectionMoniker)
        {
            // An absent moniker gives false, with no error.
            if (!nsMonikerToNameAndEvals.ContainsKey(namedSelectionMoniker))
                return false;
            nsMonikerToNameAndEvals.Remove(namedSelectionMoniker);
            return true;
        }

        public IList<IEvaluation> GetEvals(IMoniker namedSelectionMoniker)
        {
            // A null result can also mean that a null list was stored.
            if (!nsMonikerToNameAndEvals.TryGetValue(namedSelectionMoniker, out Pair<string, IList<IEvaluation>> nameAndEvals))
                return null;
            return nameAndEvals.Second;
        }

        public string GetName(IMoniker namedSelectionMoniker)
        {
            if (!nsMonikerToNameAndEvals.TryGetValue(namedSelectionMoniker, out Pair<string, IList<IEvaluation>> nameAndEvals))
                return null; 
            return nameAndEvals.First;
        }

        public bool AddReplace(IMoniker namedSelectionMoniker, string namedSelectionName, IList<IEvaluation> namedSelectionEvals)
        {
            Pair<string, IList<IEvaluation>> nameEvalPair = new Pair<string, IList<IEvaluation>>(namedSelectionName, namedSelectionEvals);
            if (nsMonikerToNameAndEvals.TryGetValue(namedSelectionMoniker, out Pair<string, IList<IEvaluation>> nameEval))
            {
                // An existing entry is overwritten only when the stored name equals the given one
                // by string value; e.g. stored "A" and given "B" returns false and keeps the
                // entry.
                if (nameEval.First == namedSelectionName)
                    nsMonikerToNameAndEvals[namedSelectionMoniker] = nameEvalPair;
                else
                    return false; //Names don't match
                return true;
            }
            else
            {
                nsMonikerToNameAndEvals.Add(namedSelectionMoniker, nameEvalPair);
                return true;
            }
        }

        public bool ReplaceName(IMoniker namedSelectionMoniker, string namedSelectionName)
        {
            if (!nsMonikerToNameAndEvals.ContainsKey(namedSelectionMoniker))
                return false;
            // The current evaluations list is carried over, so only the name changes.
            Pair<string, IList<IEvaluation>> nameAndEvals = new Pair<string, IList <IEvaluation>> (namedSelectionName, nsMonikerToNameAndEvals[namedSelectionMoniker].Second);            
            nsMonikerToNameAndEvals[namedSelectionMoniker] = nameAndEvals;
            return true;
        }
    }
}
