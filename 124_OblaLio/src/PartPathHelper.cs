/*
 * Converts evaluations to their masters while recording, for each master part, the instance path
 * from the evaluation it came from, so masters can later be turned back into equivalent
 * occurrences. GetMasters and GetMaster record paths through StorePath as they convert, and
 * GetOriginal and GetOriginals read them back. A lookup therefore only works after the matching
 * part has been stored on the same helper.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public class PartPathHelper
    {
        /// <summary>
        /// Starts a fresh helper for one conversion and returns it through pathData, so the caller
        /// can map the results back afterwards.
        /// </summary>
        public static ICollection<TEvaluation> GetMasters<TEvaluation>(ICollection<TEvaluation> originals,
            bool compress, out PartPathHelper pathData)
            where TEvaluation : class, IEvaluation
        {
            pathData = new PartPathHelper();
            return pathData.GetMasters(originals, compress);
        }

        public void StorePaths<TEvaluation>(IEnumerable<TEvaluation> evals)
            where TEvaluation : class, IEvaluation
        {
            foreach (var evaluation in evals)
                StorePath(evaluation);
        }

        public bool StorePath(IEvaluation eval)
        {
            // Null or deleted evaluations, and those not under any part, are ignored; false tells
            // the caller nothing was stored.
            if (eval == null || eval.IsDeleted)
                return false;
            IPart part = eval.GetParentOrSelf<IPart>();
            if (part == null)
                return false;
            IPart master = Occurrence.GetMaster(part);
            IList<IInstance> path = EmptyArray<IInstance>.Default;
            IOccurrence instance = eval as IOccurrence;
            if (instance != null)
                path = instance.PathToMaster;
            // A later evaluation of the same master part replaces the earlier path. For example,
            // if occurrences A1 then A2 both have master part M, only A2's path stays, and M's
            // members map back through it. Evaluations that are not occurrences store the empty
            // path.
            pathDictionary[master] = path;
            return true;
        }

        public bool IsEmpty
        {
            get { return pathDictionary.Count == 0; }
        }

        public TEvaluation GetMaster<TEvaluation>(TEvaluation original)
            where TEvaluation : class, IEvaluation
        {
            if (original == null)
                return null;
            // The master is returned even when StorePath stores nothing, as for a deleted
            // evaluation.
            StorePath(original);
            return Occurrence.GetMaster(original);
        }

        public ICollection<TEvaluation> GetMasters<TEvaluation>(ICollection<TEvaluation> originals, bool compress)
            where TEvaluation : class, IEvaluation
        {
            if (originals == null)
                return null;
            // Null originals give null, an empty collection gives a shared empty collection, and
            // null items are skipped.
            int count = originals.Count;
            if (count < 1)
                return EmptyCollection<TEvaluation>.Default;
            ICollection<TEvaluation> masters;
            // With compress, the ordered set drops repeated masters: inputs A1, A2, B1 with
            // masters M, M, N give M, N. Without compress the list keeps one entry per non-null
            // input: M, M, N.
            if (compress)
                masters = new OrderedSet<TEvaluation>(count);
            else
                masters = new List<TEvaluation>(count);
            foreach (var occurrence in originals)
            {
                if (occurrence == null)
                    continue;
                StorePath(occurrence);
                masters.Add(Occurrence.GetMaster(occurrence));
            }
            return masters;
        }

        /// <summary>
        /// The same conversion for a sequence of unknown size, with no presizing and no empty-input
        /// shortcut, so an empty sequence gives a new empty collection.
        /// </summary>
        public ICollection<TEvaluation> GetMasters<TEvaluation>(IEnumerable<TEvaluation> originals, bool compress)
            where TEvaluation : class, IEvaluation
        {
            if (originals == null)
                return null;
            ICollection<TEvaluation> masters;
            if (compress)
                masters = new OrderedSet<TEvaluation>();
            else
                masters = new List<TEvaluation>();
            foreach (var occurrence in originals)
            {
                if (occurrence == null)
                    continue;
                StorePath(occurrence);
                masters.Add(Occurrence.GetMaster(occurrence));
            }
            return masters;
        }

        /// <summary>
        /// Leaves out masters that are null or deleted, masters with no stored part, and masters
        /// whose equivalent occurrence is null or deleted, so the result can be shorter than the
        /// input.
        /// </summary>
        public ICollection<TEval> GetOriginals<TEval>(ICollection<TEval> masters) where TEval : class, IEvaluation
        {
            List<TEval> originals = new List<TEval>();
            foreach (var eval in masters)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                TEval original = GetOriginal(eval);
                if (original != null && !original.IsDeleted)
                    originals.Add(original);
            }
            return originals;
        }

        public ICollection<IEvaluation> GetOriginals(ICollection<INominalFace> masters)
        {
            ICollection<IEvaluation> originals = new List<IEvaluation>();
            foreach (IEvaluation eval in masters)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                IEvaluation original = GetOriginal(eval);
                if (original != null && !original.IsDeleted)
                    originals.Add(original);
            }
            return originals;
        }

        public ICollection<IEvaluation> GetOriginals(ICollection<INominalEdge> masters)
        {
            ICollection<IEvaluation> originals = new List<IEvaluation>();
            foreach (IEvaluation eval in masters)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                IEvaluation original = GetOriginal(eval);
                if (original != null && !original.IsDeleted)
                    originals.Add(original);
            }
            return originals;
        }

        public IEvaluation GetOriginal(IEvaluation master)
        {
            IList<IInstance> path;
            // The lookup uses the master itself if it is a part, else its parent part, so only masters
            // under a part recorded by StorePath can be mapped back; others give null.
            IPart part = master.GetParentOrSelf<IPart>();
            if (part != null && pathDictionary.TryGetValue(part, out path))
                return Occurrence.GetEquivalentOccurrence(path, master);
            return null;
        }

        /// <summary>
        /// Typed form of the lookup above, with the same rule that only masters under a stored part
        /// map back.
        /// </summary>
        public TEvaluation GetOriginal<TEvaluation>(TEvaluation master) where TEvaluation : class, IEvaluation
        {
            IList<IInstance> path;
            IPart part = master.GetParentOrSelf<IPart>();
            if (part != null && pathDictionary.TryGetValue(part, out path))
                return Occurrence.GetEquivalentOccurrence(path, master);
            return null;
        }

        /// <summary>
        /// Keyed by master part; each value is the instance path of the last evaluation stored for
        /// that part.
        /// </summary>
        private Dictionary<IPart, IList<IInstance>> pathDictionary = new Dictionary<IPart, IList<IInstance>>();
    }
}
