/*
 * Finds weld objects under a part and filters evaluation collections down to weld points or weld
 * objects. WalkWeldObjectsInPart lazily yields the part's own welds, then, when asked, the welds
 * of every other part reached through WalkParts. The filter methods build new lists by type test
 * and skip anything that does not match.
 */
namespace OblaLio
{
    using System.Collections.Generic;

    /// <summary>
    /// Helpers for finding weld objects and weld points.
    /// </summary>
    public static class WeldObjectReferenceHelper
    {
        /// <summary>
        /// Walks the weld objects of a part, and optionally those of its sub parts.
        /// </summary>
        /// <param name="partMaster">The part to search</param>
        /// <param name="walkSubComponent">Whether to also search the sub parts</param>
        public static IEnumerable<IWeldObject> WalkWeldObjectsInPart(IPart partMaster, bool walkSubComponent)
        {
            // A null part gives an empty sequence instead of throwing; since this is an iterator,
            // the check runs only once enumeration starts.
            if (partMaster == null)
            {
                yield break;
            }

            foreach (IWeldObject weld in partMaster.GetChildren<IWeldObject>())
            {
                yield return weld;
            }

            if (walkSubComponent)
            {
                foreach (IPart part in partMaster.WalkParts)
                {
                    // The reference comparison skips the starting part if WalkParts returns it, so
                    // its welds are not yielded a second time.
                    if ((object)partMaster != (object)part)
                    {
                        foreach (IWeldObject weld in part.GetChildren<IWeldObject>())
                        {
                            yield return weld;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Input order is kept and non-point evaluations are dropped, so an empty or unmatched
        /// collection gives an empty list.
        /// </summary>
        public static IList<IWeldPoint> GetWeldPointsFromEvals(ICollection<IEvaluation> evals)
        {
            List<IWeldPoint> lstPoints = new List<IWeldPoint>();
            foreach (IEvaluation eval in evals)
            {
                IWeldPoint weldPoint = eval as IWeldPoint;
                if (weldPoint != null)
                {
                    lstPoints.Add(weldPoint);
                }
            }
            return lstPoints;
        }

        public static IList<IWeldObject> GetWeldObjectssFromEvals(ICollection<IEvaluation> evals)
        {
            List<IWeldObject> lstWelds = new List<IWeldObject>();
            foreach (IEvaluation eval in evals)
            {
                IWeldObject weld = GetWeldObjectFromEval(eval);
                if (weld != null)
                {
                    lstWelds.Add(weld);
                }
            }
            return lstWelds;
        }

        public static IWeldObject GetWeldObjectFromEval(IEvaluation eval)
        {
            // A null or non-weld evaluation gives null, which the list builder above uses to skip
            // the entry.
            IWeldObject weld = eval as IWeldObject;
            if (weld != null)
            {
                return weld;
            }
            return null;
        }
    }
}
