using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public static class RedlineDiffHelper
    {
        /// <summary>
        /// True when possibleParent compares as AolderThanB against possibleChild. MultiTree uses this
        /// as its edge test for the document graph.
        /// </summary>
        public static bool IsChildDocument(IDocument possibleParent, IDocument possibleChild)
        {
            return possibleParent.CompareByAge(possibleChild) == DocumentVersionComparison.AolderThanB;
        }

        /// <summary>
        ///     <para>
        ///         Determines the overlay order for a redline component; the 
        ///         new geometry will always be on top (value=0), followed 
        ///         by the reference design (value=1) and the versions of 
        ///         comparison in order (the first previous version is in 
        ///         value=2, the second previous version is in value=3, etc.)
        ///     </para>
        /// </summary>
        public static int RedlineComponentSortKey(IComponent component)
        {
            //  Note, first check this to establish we have a redline part 
            //  to work with
            if (component == null)
            {
                // -1 sorts a null component ahead of everything, even the new geometry at 0.
                return -1;
            }
            //  If this isn't a component inside a redline, there's no sorting 
            //  here (this could be a component in a redline's new geometry)
            IRedlinePart redline = component.Parent as IRedlinePart;
            if (redline == null)
            {
                return 0;
            }
            //  If the component is a redline component, it is the new geometry, 
            //  which means it should be on top, and, as a consequence, have the 
            //  lowest sort key value.
            if (component is IRedlineComponent)
            {
                return 0;
            }
            //  At this point, we've established this is a component inside a 
            //  redline component, so, check to see if it is the instance that 
            //  matches the base part, in which case, it's the old greometry.
            if (IsComponentOfRedlineBasePart(component))
            {
                return 1;
            }
            //  Get the master version older geometry part (the sort key for 
            //  this will be 2 more than the position in the collection of 
            //  old-geometries part, i.e., so it will sort below the new 
            //  geometry and below the base part).
            IPartOcc oldGeomOcc = redline.BasePart;
            IPart oldGeomMaster = Occurrence.GetMaster<IPart>(oldGeomOcc);
            // Uses the same ordering as GetPreviousVersions, so the overlay order matches the
            // "closest first" sort. For example, index 0 gives key 2 and index 1 gives key 3.
            IList<IPart> components = GetPreviousVersions<IPart>(oldGeomOcc);
            int index = components.IndexOf(component.SourceOccurrence);
            if (index >= 0)
            {
                return (index + 2);
            }
            // A component not found in the list sorts after every listed version.
            return components.Count + 2;
        }

        /// <summary>
        /// Gets the strings for the redline component name.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>The name of the component with respect to the redline context.</returns>
        public static string RedlineComponentName(IComponent component)
        {
            // Works on the master, so every occurrence of one component gets the same label.
            component = Occurrence.GetMaster<IComponent>(component);
            if (component == null)
            {
                return string.Empty;
            }
            var parentRedline = component.Parent as IRedlinePart;
            if (parentRedline == null)
            {
                return string.Empty;
            }
            if (Occurrence.GetMaster<IPart>(component.SourceOccurrence) == null)
            {
                return string.Empty;
            }
            if (IsComponentOfRedlineBasePart(component))
            {
                return Properties.Resources.ReferenceDesignLabel;
            }
            IPartOcc basePartOcc = parentRedline.BasePart;
            IPart basePartMaster = Occurrence.GetMaster<IPart>(basePartOcc);
            IList<IPart> orderedPreviousParts = GetPreviousVersions<IPart>(basePartOcc);
            if (orderedPreviousParts.Count < 1)
            {
                return string.Empty;
            }
            // If there's only one version of the component, this needs 
            // to be the Reference-Old version of this part
            // In either situation, we need to track which parts we've 
            // already seen to assure we find distinct part versions
            Set<IPart> seenSoFar = null;
            int versionSpot = 1;
            for (int itr = 0, count = orderedPreviousParts.Count; itr < count; itr++)
            {
                IPart curPart = Occurrence.GetMaster(orderedPreviousParts[itr]);
                if (curPart == null)
                {
                    continue;
                }
                if ((seenSoFar != null) && seenSoFar.Contains(curPart))
                {
                    continue;
                }
                if (ReferenceEquals(curPart, component.Source))
                {
                    // A version whose document compares as the parent of the base part's document
                    // is labelled "original". Any other version is labelled "alternate".
                    if (RedlineDiffHelper.IsChildDocument(curPart.Context.Document, basePartMaster.Context.Document))
                    {
                        // count is the size of the raw list including duplicates. A single entry
                        // gets the unnumbered label.
                        return (count == 1)
                            ? Properties.Resources.SingleOriginalVersionLabel
                            : string.Format(Properties.Resources.NumberedOriginalVersionLabel, versionSpot);
                    }
                    else
                    {
                        return (count == 1)
                            ? Properties.Resources.SingleAlternateVersionLabel
                            : string.Format(Properties.Resources.NumberedAlternateVersionLabel, versionSpot);
                    }
                }
                if (seenSoFar == null)
                {
                    seenSoFar = new Set<IPart>();
                }
                seenSoFar.Add(curPart);
                versionSpot++;
            }
            return string.Empty;
        }
        public static bool RedlineHasMultipleVersions(IRedlinePart part)
        {
            return part.Components.Count > 1;
        }

        /// <summary>
        /// <para>
        ///     Return the occurrences, in the redline's new geometry, of the
        ///     survivors of an older evaluation.
        /// </para>
        /// </summary>
        /// <param name="olderEval"></param>
        /// <returns></returns>
        public static ICollection<T> GetLatestVersion<T>(T olderEval)
           where T : class, IEvaluation
        {
            // First see if this is an Occurrence evaluation
            var occ = olderEval as IOccurrence;
            if (occ == null)
            {
                return null;
            }
            // Get the part for this evaluation
            var partOfInterest = (T)occ.Original;
            // Find the closest redline owner
            var owner = occ.RootInstance as IComponent;
            if (owner == null)
            {
                return null;
            }
            var redlineRoot = owner.Parent as IRedlinePart;
            if (redlineRoot == null)
            {
                return null;
            }
            // We know that there's only one redline component in the redline part.
            var component = redlineRoot.GetChildren<IRedlineComponent>().GetFirstMember();
            var rdgRevised = component.Source;


            // One older evaluation can map to several survivors or to none, so the result can be
            // empty.
            var survivors = partOfInterest.Moniker.ResolveSurvivors(rdgRevised.Context);
            LazyList<T> occurrences = new LazyList<T>();
            foreach (IEvaluation revised in survivors)
            {
                occurrences.Add(component.GetOccurrence<T>((T)revised));
            }
            return occurrences.List;
        }
        public static bool HasPreviousVersion<T>(T redLineEval)
            where T : class, IEvaluation
        {
            var prevs = GetPreviousVersions(redLineEval);
            return ((prevs != null) && (prevs.Count > 0) && prevs.GetFirstMember() != null);
        }

        public static bool IsComponentOfRedlineBasePart(IInstance component)
        {
            if (component == null)
            {
                return false;
            }
            var parentRedline = component.Parent as IRedlinePart;
            if (parentRedline == null)
            {
                return false;
            }
            var owner = component.SourceOccurrence;
            if (owner == null)
            {
                return false;
            }
            var ownerMaster = Occurrence.GetMaster(owner);
            if (ownerMaster == null)
            {
                return false;
            }
            return ReferenceEquals(ownerMaster, Occurrence.GetMaster<IPart>(parentRedline.BasePart));
        }

        /// <summary>
        /// Returns false when the only candidate is redLineEval itself, as well as when nothing is
        /// found.
        /// </summary>
        public static bool TryGetOldestVersion<T>(T redLineEval, out T progenitorEval)
            where T : class, IEvaluation
        {
            progenitorEval = null;

            if (redLineEval == null)
            {
                return false;
            }

            progenitorEval = GetOldestVersion(redLineEval);
            return ((progenitorEval != null) && !ReferenceEquals(progenitorEval, redLineEval));
        }

        /// <summary>
        /// Collects the equivalents of redlineEval in every other version component of the same
        /// redline, then sorts them closest first. Returns an empty list when redlineEval is not an
        /// occurrence under an IRedlineComponent.
        /// </summary>
        public static IList<T> GetPreviousVersions<T>(T redlineEval)
            where T : class, IEvaluation
        {
            IOccurrence<T> redlineOcc = redlineEval as IOccurrence<T>;
            if (redlineOcc == null)
            {
                return EmptyList<T>.Default;
            }
            // Get the part for this evaluation
            T partOfInterest = redlineOcc.Original;
            // Find the closest redline owner
            IRedlineComponent owner = redlineOcc.RootInstance as IRedlineComponent;
            if (owner == null)
            {
                return EmptyList<T>.Default;
            }
            IPart newerPart = owner.Source;
            List<T> olderEvals = new List<T>();
            IRedlinePart redlineRootPart = (IRedlinePart)owner.Parent;
            foreach (IComponent comp in redlineRootPart.Components)
            {
                if (object.ReferenceEquals(comp, owner))
                {
                    continue;
                }
                IPart compSource = comp.Source;
                // Fast path: the same moniker resolves directly in this version's context.
                T resolvedPartOfInterest = partOfInterest.Moniker.Resolve(compSource.Context) as T;
                if (resolvedPartOfInterest != null)
                {
                    // The eval to find has the same API as the evalContext that was passed in as an argument
                    // so just return the Component's Occurrence
                    olderEvals.Add(comp.GetOccurrence(resolvedPartOfInterest));
                    continue;
                }
                // The part does not exist in the context of the compSource, so we have to go looking for it.
                // See if is has an original id in the context of the parent
                // Find the the original version for this one
                T cachedMasterOfInterest = Occurrence.GetMaster(partOfInterest);
                // Implicit masters have no explicit originals to trace, so this version is
                // skipped.
                if (cachedMasterOfInterest.IsImplicit)
                {
                    continue;
                }
                IList<IInstance> compSourceOwners;
                IEvalContext completeContext;
                // With no instance path, the originals are looked up directly in the component
                // source's context. Otherwise the owning instance is first resolved into that
                // context and the path is rebuilt there.
                if (Occurrence.GetPathToMaster(partOfInterest).Count < 1)
                {
                    completeContext = compSource.Context;
                    compSourceOwners = EmptyList<IInstance>.Default;
                }
                else
                {
                    var compSoruceOwner = Occurrence.GetImmediateInstance(partOfInterest);
                    if (compSoruceOwner == null)
                    {
                        continue;
                    }
                    var reltargetOwner = compSoruceOwner.Moniker.Resolve(compSource.Context);
                    if (reltargetOwner == null)
                    {
                        continue;
                    }
                    var owningPart = reltargetOwner.SourceOccurrence;
                    if (owningPart == null)
                    {
                        continue;
                    }
                    completeContext = Occurrence.GetMaster(owningPart).Context;
                    compSourceOwners = Occurrence.GetPathToMaster(owningPart);
                }
                // Top part's original ids
                foreach (var origId in cachedMasterOfInterest.Context.Document.GetExplicitOriginalsOnly(cachedMasterOfInterest.Id))
                {
                    var origPart = completeContext.GetEvaluation(origId) as T;
                    if (origPart == null)
                    {
                        continue;
                    }
                    IEvaluation resolvedOriginal;
                    // This part has an original
                    // See if it exists in the correct context
                    if (compSourceOwners.Count > 0)
                    {
                        resolvedOriginal = Occurrence.GetEquivalentOccurrence(compSourceOwners, origPart);
                    }
                    else
                    {
                        resolvedOriginal = origPart;
                    }
                    if (resolvedOriginal != null)
                    {
                        olderEvals.Add(comp.GetOccurrence(resolvedOriginal as T));
                    }
                }
            }
            // Sort the older instances to bring the "closest" instances 
            // nearest to the front of the list.
            if (olderEvals.Count > 1)
            {
                IMultiTree<IDocument> docGraph = null;
                // Sort order: entries from the base part go last, then entries from ancestor
                // documents of the newer part. Next comes lower document-graph depth, then smaller
                // explicit ids along the walked path, and when one path runs out first, the longer
                // path goes first.
                olderEvals.Sort((a, b) =>
                {
                    // Compare the two items
                    if (a.Equals(b))
                    {
                        return 0;
                    }
                    // Exit conditions are handled above first
                    IInstance aComps = Occurrence.GetImmediateInstance(a);
                    IInstance bComps = Occurrence.GetImmediateInstance(b);
                    bool bothInRedline = IsComponentOfRedlineBasePart(aComps);
                    bool otherInRedline = IsComponentOfRedlineBasePart(bComps);
                    if (bothInRedline != otherInRedline)
                    {
                        // If we don't have the same flag in this test (both in redline), 
                        // push the one in the redline to the end
                        return bothInRedline ? 1 : -1;
                    }
                    // Use the real object (Source) for the compare logic.
                    IEvaluation aSource = aComps.Source;
                    IEvaluation bSource = bComps.Source;
                    //  Otherwise, we start with the documents
                    if (!ReferenceEquals(aSource.Context.Document, bSource.Context.Document))
                    {
                        // the ones that are ancestors of the newer document get to the front of the line
                        bool a1DecC = newerPart.Context.Document.CompareByAge(aSource.Context.Document) == DocumentVersionComparison.BolderThanA;
                        bool a2DecC = newerPart.Context.Document.CompareByAge(bSource.Context.Document) == DocumentVersionComparison.BolderThanA;
                        // Take the items with a 1. to the front
                        if (a1DecC != a2DecC)
                        {
                            return a1DecC ? -1 : 1;
                        }
                        // create docGraph, if it's not created already
                        if (docGraph == null)
                        {
                            docGraph = new MultiTree<IDocument>(IsChildDocument);
                            foreach (IComponent c in redlineRootPart.Components)
                            {
                                IPart p = Occurrence.GetMaster<IPart>(c.SourceOccurrence);
                                if (p != null)
                                {
                                    docGraph.Add(p.Context.Document);
                                }
                            }
                        }
                        int a1DepthC = docGraph.GetDepth(aSource.Context.Document);
                        int a2DepthC = docGraph.GetDepth(bSource.Context.Document);
                        int cmpVal;
                        // GetDepth throws when the document graph has a cycle.
                        if ((cmpVal = a1DepthC - a2DepthC) != 0)
                        {
                            return cmpVal;
                        }
                    }
                    // They came from the DOC in the same Depth.
                    using (IEnumerator<IEvaluation> aEvals = WalkExplicitEvals(a).GetEnumerator())
                    {
                        using (IEnumerator<IEvaluation> bEvals = WalkExplicitEvals(b).GetEnumerator())
                        {
                            bool aMoved = false;
                            bool bMoved = false;
                            // Both enumerators advance on every test, so the flags show which path
                            // runs out first, and the checks after the loop depend on that. Pairs
                            // from different documents are skipped without being compared.
                            while ((aMoved = aEvals.MoveNext()) & (bMoved = bEvals.MoveNext()))
                            {
                                IEvaluation aEval = aEvals.Current;
                                IEvaluation bEval = bEvals.Current;
                                if ((aEval == null) || (bEval == null) || aEval.Context.Document != bEval.Context.Document)
                                {
                                    continue;
                                }

                                int diff = 0;
                                if ((diff = aEval.Id.CompareTo(bEval.Id)) != 0)
                                {
                                    // We're assuming smaller ids are implicitally older
                                    return diff;
                                }
                            }
                            // if they're both in the same place, the one with the longer path goes to the front
                            if (aMoved && !bMoved)
                            {
                                return -1;
                            }
                            if (bMoved && !aMoved)
                            {
                                return 1;
                            }
                        }
                    }
                    // ambiguous.
                    return 0;
                });
            }
            return olderEvals;
        }


        /// <summary>
        /// <para>
        ///     Iterate upward, over the path to the master and through any implicit
        ///     evaluations yeilding candidate occurrence.
        /// </para>
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        private static IEnumerable<IEvaluation> WalkExplicitEvals(IEvaluation eval)
        {
            if (eval == null)
            {
                yield break;
            }
            var master = Occurrence.GetMaster(eval);
            while ((master != null) && master.IsImplicit ) { master = master.Parent; }
            if (master != null)
            {
                yield return master;
            }
            IList<IInstance> path = Occurrence.GetPathToMaster(eval);
            foreach (IInstance occ in path)
            {
                master = occ;
                while ((master != null) && master.IsImplicit) { master = master.Parent; }
                if (master != null)
                {
                    yield return master;
                }
            }
        }

        /// <summary>
        /// Keeps the candidate whose document is the parent of all the others by CompareByAge. When
        /// two documents are not related, the one seen first is kept. Returns null when there are
        /// no previous versions.
        /// </summary>
        public static T GetOldestVersion<T>(T redLineEval)
            where T : class, IEvaluation
        {
            IList<T> parts = GetPreviousVersions(redLineEval);
            IDocument oldest = null;
            T oldestEval = null;
            foreach (T item in parts)
            {
                IOccurrence comp = item as IOccurrence;
                if (comp != null)
                {
                    IDocument document2 = ((T)comp.Original).Context.Document;
                    if ((oldest == null) || (oldestEval == null))
                    {
                        oldest = document2;
                        oldestEval = item;
                        continue;
                    }
                    if (document2.CompareByAge(oldest) == DocumentVersionComparison.AolderThanB)
                    {
                        oldest = document2;
                        oldestEval = item;
                    }
                }
            }
            return oldestEval;
        }


        /// <summary>
        /// Determines whether the specified part is a child of the redline's base part.
        /// </summary>
        /// <param name="rootPart">The root part to examine.</param>
        /// <param name="part">The part to check as the child.</param>
        /// <returns></returns>        
        public static bool IsChildOfBasePart(IRedlinePart rootPart, IPart part)
        {
            // Compares references only, so the redline part itself is never treated as a child.
            if (ReferenceEquals(part, rootPart))
            {
                return false;
            }
            // Our part must be a part occurrence (so it has some kind of parent)
            var partOcc = part as IPartOcc;
            if (partOcc == null)
            {
                return false;   // A part cannot be a child if it's not an occurrence
            }
            // The parent item's root instance. This deals with the case where the 
            // parent item is an implicit evaluation, so the "real" parent is above
            // it in the tree (or doesn't exist at all, in which case, this is a 
            // mismatch)
            return ReferenceEquals(((ITransformOcc)rootPart.BasePart).RootInstance, ((ITransformOcc)partOcc).RootInstance);
        }
    }
}
