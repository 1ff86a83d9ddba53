/*
 * Static helpers that work on any evaluation through its context, parent chain, deletion state and
 * survivors. They keep no state of their own; the caching helper stores its state in the caller's
 * ref arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Helper methods that apply to any class that implements IEvaluation.
    /// </summary>
    public static class EvaluationHelper
    {

        /// <summary>
        /// Reuses the cached evaluation only when one exists, the moniker matches the last one by
        /// reference or equality, and it is not deleted. Otherwise it resolves again and updates
        /// both refs, and a null moniker caches null.
        /// </summary>
        public static TEvaluation GetCachedEvaluation<TEvaluation>(IEvalContext context, IMoniker<TEvaluation> defMoniker, ref TEvaluation cachedEvaluation, ref IMoniker<TEvaluation> lastMoniker) where TEvaluation : class, IEvaluation
        {
            if (cachedEvaluation != null)
            {
                if (ReferenceEquals(lastMoniker, defMoniker) || Object.Equals(lastMoniker, defMoniker))
                {
                    if (!cachedEvaluation.IsDeleted)
                    {
                        return cachedEvaluation;
                    }
                }
            }
            cachedEvaluation = defMoniker == null ? null : defMoniker.Resolve(context);
            lastMoniker = defMoniker;
            return cachedEvaluation;
        }

        public static bool IsParentOf(IEvaluation eval, IEvaluation child)
        {
            // Evaluations in different contexts are never related.
            if (!ReferenceEquals(eval.Context, child.Context))
            {
                return false;
            }
            // The header rereads child.Parent after the body advances child, so each step moves
            // one level up until a null parent ends the walk.
            for (IEvaluation curEval = child.Parent; curEval != null; curEval = child.Parent)
            {
                if (ReferenceEquals(curEval, eval))
                {
                    return true;
                }
                child = curEval;
            }
            return false;
        }

        /// <summary>
        /// Returns the nearest strict ancestor of type TParent, or null; eval itself is not tested.
        /// </summary>
        public static TParent GetParent<TParent>(IEvaluation eval) where TParent : class, IEvaluation
        {
            for (IEvaluation curEval = eval.Parent; curEval != null; curEval = eval.Parent)
            {
                TParent typedCurEval = curEval as TParent;
                if (typedCurEval != null)
                {
                    return typedCurEval;
                }
                eval = curEval;
            }
            return default(TParent);
        }

        public static TParent GetParentOrSelf<TParent>(IEvaluation eval) where TParent : class, IEvaluation
        {
            TParent typedEval = eval as TParent;
            if (typedEval != null)
            {
                return typedEval;
            }
            return eval.GetParent<TParent>();
        }

        public static void DeleteEvaluation(IEvaluation eval)
        {
            // Skips null and already-deleted evaluations, so repeated calls do nothing.
            if (eval != null && !eval.IsDeleted)
            {
                eval.Delete();
            }
        }

        /// <summary>
        /// A live evaluation is yielded alone; a deleted one yields its survivors of type
        /// TEvaluation, possibly none; null yields nothing.
        /// </summary>
        public static IEnumerable<TEvaluation> WalkSelfOrSurvivors<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            if (eval == null)
            {
                yield break;
            }
            if (!eval.IsDeleted)
            {
                yield return eval;
                yield break;
            }
            foreach (IEvaluation survivor in eval.Survivors)
            {
                TEvaluation typedSurvivor = survivor as TEvaluation;
                if (typedSurvivor != null)
                {
                    yield return typedSurvivor;
                }
            }
        }
        /// <summary>
        /// Tests if an evaluation is an original of another evaluation.
        /// </summary>
        public static bool IsOriginalOf(IEvaluation possibleOriginal, IEvaluation possibleDescendent)
        {
            // Null or implicit evaluations, and pairs in different documents, are never originals;
            // otherwise the document decides from their ids.
            if (possibleOriginal == null)
            {
                return false;
            }
            if (possibleDescendent == null)
            {
                return false;
            }
            if (possibleOriginal.IsImplicit)
            {
                return false;
            }
            if (possibleDescendent.IsImplicit)
            {
                return false;
            }
            IDocument doc = possibleOriginal.Context.Document;
            if (!ReferenceEquals(doc, possibleDescendent.Context.Document))
            {
                return false;
            }
            return doc.IsOriginalOf(possibleOriginal.Id, possibleDescendent.Id);
        }
    }
}
