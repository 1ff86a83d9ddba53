using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Inference;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Helper functions on inferred items
    /// </summary>
    internal static class InferredSelectionHelper
    {
        #region GetSelection

        /// <summary>
        /// Figure out what to select from a collection of inferred items
        /// </summary>
        public static ICollection<IEvaluation> GetSelection(ICollection<InferredGroupItem> items)
        {
            // A set, so the same object reached through two items or as both seed and target is
            // selected only once.
            HashSet<IEvaluation> set = new HashSet<IEvaluation>();
            foreach (InferredGroupItem item in items)
            {
                // Items whose seed is null or deleted add nothing at all, not even targets that
                // are still alive.
                if (item.SeedItem != null && !item.SeedItem.IsDeleted)
                {
                    // start by adding the seed item
                    if (item.SelectSeedItem)
                    {
                        set.Add((IEvaluation)item.SeedItem);
                    }

                    // When no targets are alive, only the seed is returned, and only if
                    // SelectSeedItem is set.
                    ICollection<IEvaluation> targets = NominalHelper.GetAliveObjects<IEvaluation>(item.DesignObjects);
                    if (targets.Count > 0)
                    {
                        // we use the first target to get the equivalent occurrence of 
                        // all other targets
                        IEvaluation firstTarget = CollectionHelper.GetFirstMember(targets);
                        // The parent is taken from the first target only; the other targets are
                        // mapped into that same part or sheet.
                        IEvaluation parent = firstTarget.GetParent<IPart>();
                        if (parent == null)
                        {
                            // A drawing sheet is tried as a second choice when the first target is
                            // not under a part.
                            parent = firstTarget.GetParent<Drawing.IDrawingSheet>();
                        }

                        // parent can be null if the targets are from the master part, 
                        // which is allowed (e.g. mates)
                        ICollection<IEvaluation> equivalentTargets = new List<IEvaluation>();
                        foreach (IEvaluation target in targets)
                        {
                            // we can end up with a mix of equivalent targets and targets from
                            // the master part, if there's a mate from part geometry to an occurrence
                            // so arrange for the targets to be the equivalent occurrences
                            IEvaluation equivalentTarget = Occurrence.GetEquivalentOccurrence<IEvaluation>(parent, target);
                            // Targets with no equivalent under the chosen parent are dropped
                            // rather than added as they are.
                            if (equivalentTarget != null)
                            {
                                equivalentTargets.Add(equivalentTarget);
                            }
                        }

                        // for features that use edges, it's more intuitive to include their vertices
                        if (item.InferredRelation.IncludeVerticesWithSelection)
                        {
                            // Seeding the set with the edges themselves keeps them in the result
                            // and stops a vertex shared by two edges being added twice.
                            HashSet<IEvaluation> selection = new HashSet<IEvaluation>(equivalentTargets);
                            foreach (IEvaluation target in equivalentTargets)
                            {
                                INominalEdge edge = target as INominalEdge;
                                if (edge != null)
                                {
                                    foreach (IEdgePoint point in edge.GetChildren<IEdgePoint>())
                                    {
                                        selection.Add((IEvaluation)point);
                                    }
                                }
                            }
                            // Vertices are added only for targets that are edges; other target
                            // types pass through unchanged.
                            equivalentTargets = selection;
                        }

                        // add the targets to the set
                        foreach (IEvaluation target in equivalentTargets)
                        {
                            set.Add(target);
                        }
                    }
                }
            }

            return set;
        }

        #endregion

        #region Select

        /// <summary>
        /// Actually perform the selection of the source objects.
        /// </summary>
        public static void Select(IInteractionContext context, ICollection<InferredGroupItem> items)
        {
            // start by taking a copy of the main selection and the secondary selection
            SelectionPointSet selection = new SelectionPointSet(context.SelectionPoints);
            // The secondary selection is copied and written back unchanged, so this method never
            // alters it.
            SelectionPointSet secondarySelection = new SelectionPointSet(context.SecondarySelectionPoints);

            // loop through each of the sources to see if the corresponding target needs to be selected
            foreach (InferredGroupItem item in items)
            {
                if (item.SeedItem != null && !item.SeedItem.IsDeleted)
                {
                    ICollection<IEvaluation> targets = NominalHelper.GetAliveObjects<IEvaluation>(item.DesignObjects);

                    if (targets.Count > 0)
                    {
                        // note that we only use the first target to get the parent part, so that we can handle
                        // targets from the master part and those from occurrences without much hassle
                        IPart parent = CollectionHelper.GetFirstMember(targets).GetParent<IPart>();

                        ICollection<IEvaluation> equivalentTargets = new List<IEvaluation>();
                        foreach (IEvaluation target in targets)
                        {
                            // we can end up with a mix of equivalent targets and targets from
                            // the master part, if there's a mate from part geometry to an occurrence
                            // so arrange for the targets to be the equivalent occurrences
                            IEvaluation equivalentTarget = Occurrence.GetEquivalentOccurrence<IEvaluation>(parent, target);
                            if (equivalentTarget != null)
                            {
                                equivalentTargets.Add(equivalentTarget);
                            }
                        }

                        // for features that use edges, it's more intuitive to include their vertices
                        if (item.InferredRelation.IncludeVerticesWithSelection)
                        {
                            HashSet<IEvaluation> selectionWithVertices = new HashSet<IEvaluation>(equivalentTargets);
                            foreach (IEvaluation target in equivalentTargets)
                            {
                                INominalEdge nominalEdge = target as INominalEdge;
                                if (nominalEdge != null)
                                {
                                    foreach (IEdgePoint edgePoint in nominalEdge.GetChildren<IEdgePoint>())
                                    {
                                        selectionWithVertices.Add((IEvaluation)edgePoint);
                                    }
                                }
                            }
                            equivalentTargets = selectionWithVertices;
                        }

                        // add all objects that were found
                        foreach (IEvaluation target in equivalentTargets)
                        {
                            // Every target is added to the copy of the main selection, so objects
                            // already selected stay selected.
                            SelectionHelper.AddToSelection((ICollection<IEvaluation>)selection, target, true);
                        }
                    }
                    else
                    {
                        // if we didn't find any targets (extremely rare) at least include the source 
                        SelectionHelper.AddToSelection((ICollection<IEvaluation>)selection, item.SeedItem, true);
                    }
                }
            }

            // assign back to the context the selections we've collected
            context.SelectionPoints = selection;
            // Both sets are assigned together at the end, so the context sees only the finished
            // selection.
            context.SecondarySelectionPoints = secondarySelection;
        }

        #endregion

        #region highlighting

        /// <summary>
        /// Clear any highlights
        /// </summary>
        public static void ClearHighlight(IInteractionContext context)
        {
            context.ClearHighlight();
        }

        /// <summary>
        /// Highlight inferred items.
        /// </summary>
        public static void Highlight(IInteractionContext context, IEvalContext evalContext, ICollection<InferredGroupItem> items)
        {
            // With no interaction or evaluation context there is nowhere to draw, so the current
            // highlight is left as it is.
            if (context == null || evalContext == null)
            {
                return;
            }

            // loop through all the objects to see which to highlight
            List<IEvaluation> highlight = new List<IEvaluation>();
            foreach (InferredGroupItem item in items)
            {
                // Null items are skipped here, whereas GetSelection and Select would fail on one.
                if (item != null && item.SeedItem != null && !item.SeedItem.IsDeleted)
                {
                    ICollection<IEvaluation> targets = NominalHelper.GetAliveObjects<IEvaluation>(item.DesignObjects);
                    if (targets.Count > 0)
                    {
                        foreach (IEvaluation target in targets)
                        {
                            // we can only highlight an instance for an inferred relation found when
                            // inferring in it's context.  we could get into the situation where we
                            // are part of an assembly being shown full screen, but don't highlight to
                            // better user experience...
                            if (target.Context == evalContext)
                            {
                                SelectionHelper.AddToSelection(highlight, target, true);
                            }
                        }
                    }
                    else
                    {
                        // we can only highlight an instance for an inferred relation found when
                        // inferring in it's context.  we could get into the situation where we
                        // are part of an assembly being shown full screen, but don't highlight to
                        // better user experience...
                        if (item.SeedItem.Context == evalContext)
                        {
                            SelectionHelper.AddToSelection(highlight, item.SeedItem, true);
                        }
                    }
                }
            }

            // assign the full collection for drawing
            context.Highlight = highlight;
        }

        #endregion
    }
}
