/*
 * Collects the documents behind parts or evaluations, asks the current session to complete them,
 * and inspects single parts. CompleteDocuments resolves each non-null evaluation to its master and
 * gathers that master's document under a graph traversal lock. It then completes the set with all
 * completion filters, in the background or synchronously, and does nothing while the undo manager
 * is rolling. CompletePart routes one part through it, and sometimes scopes undo to the part's
 * definition document.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static class PartHelper
    {
        public static void CompleteDocuments(ICollection<IEvaluation> evals, bool recursive, bool inBackground)
        {
            if (UndoManagerBase.Instance.IsRolling)
                return;
            // A set keeps one entry per document, so evaluations that share a document have it
            // completed once.
            Set<IDocument> set = new Set<IDocument>();
            // The lock covers only the reads of master documents and is released before completion
            // starts.
            using (new Document.TraversalLock(LockType.Graph))
            {
                foreach (IEvaluation eval in evals)
                {
                    if (eval != null)
                    {
                        IEvaluation evaluation = Occurrence.GetMaster(eval);
                        set.Add(evaluation.Context.Document);
                    }
                }
            }
            if (inBackground)
                Session.Current.CompleteDocumentsInBackground(set, CompletionFilters.All, recursive);
            else
                Session.Current.CompleteDocuments(set, CompletionFilters.All, recursive);
        }

        public static void CompletePart(IPart part, bool recursive)
        {
            if (part.Definition != null && !DefaultModeler.IsAcis)
            {
                // When a definition exists and the default modeler is not Acis, undo targets the
                // definition document's runtime key until completion returns.
                using (new UndoManager.TargetGuard((int)part.Definition.Document.RuntimeKey))
                    CompleteDocuments(CollectionHelper.Create<IEvaluation>(part), recursive, false);
            }
            else
                CompleteDocuments(CollectionHelper.Create<IEvaluation>(part), recursive, false);
        }

        public static void WaitForCompleted()
        {
            BackgroundLoading.WaitForCompleted();
        }

        public static bool IsMirror(IPart part)
        {
            ITransformOcc occ = part as ITransformOcc;
            if (occ == null)
                return false;
            // Only transform occurrences can be mirrors; any other part returns false.
            return occ.TransformFromMaster.IsMirror;
        }

        /// <summary>
        /// A part with no children, or with only default coordinate systems, nominal thread tables
        /// and default edge treatments, counts as empty.
        /// </summary>
        public static bool IsEmpty(this IPart part)
        {
            foreach (IEvaluation child in part.GetChildren<IEvaluation>())
            {
                ICoordinateSystem cs = child as ICoordinateSystem;
                if (cs != null && cs.IsDefault)
                    continue;
                if (child is INominalThreadTable || child is IDefaultEdgeTreatment)
                    continue;
                return false;
            }
            return true;
        }
    }


}
