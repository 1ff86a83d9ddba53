using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves parts between documents. SeparatePart copies an internal part into a document of its
    /// own (an external part); InternalizeParts copies external parts into the document that uses
    /// them. In both, the components that used the old part can be pointed at the copy.
    /// </summary>
    public static class SeparatePartHelper
    {
        /// <summary>
        /// Copies the part (its bodies, datums, images and coordinate systems, and its components
        /// at their transforms) into the root part of a new document named after it, and returns
        /// that root part. With replaceUsages, the components that used the part use the new one and
        /// the old part is deleted; a new version of an unfold part leaves the part and its usages as
        /// they are.
        /// </summary>
        public static IPart SeparatePart(IPart part, bool sameName, bool replaceUsages = false, bool saveAsNewVersionForUnfoldPart = false)
        {
            Argument.IsNotNull("part", part);
            IPart newPart = Session.Current.CreateEmptyDesign(Part.GetPartName(part)).RootPart;
            CopyContents(part, newPart, sameName);
            if (replaceUsages && !saveAsNewVersionForUnfoldPart)
            {
                ReplaceUsages(Design.GetDesign(part.Context), part, newPart);
                part.Delete();
            }
            return newPart;
        }

        /// <summary>
        /// Internalizes each (context, part) pair: a part external to the context is copied into the
        /// context's design and the context's components use the copy; the external parts used under
        /// it (or under a part already in the context) are internalized in turn.
        /// </summary>
        public static IDictionary<IPart, IPart> InternalizeParts(ICollection<Tuple<IEvalContext, IPart>> parts, bool allowUndo, ITaskTracker taskTracker, bool showErrors)
        {
            var result = new Dictionary<IPart, IPart>();
            foreach (var pair in parts)
            {
                foreach (var internalized in InternalizeParts(new[] { pair.Item2 }, true, pair.Item1, taskTracker, allowUndo, null, showErrors, result, false))
                    result[internalized.Key] = internalized.Value;
            }
            return result;
        }

        /// <summary>
        /// Internalizes the parts into the context's design and returns each external part with its
        /// internal copy. deep: the external parts used under the copies are internalized too.
        /// excludedParts: parts left external (null for none). internalized: parts already
        /// internalized, reused instead of copied again (null for none). removeUnusedDocuments: the
        /// documents no longer used afterwards are closed. A part that fails is left external; with
        /// showErrors its error is shown.
        /// </summary>
        public static IDictionary<IPart, IPart> InternalizeParts(ICollection<IPart> parts, bool deep, IEvalContext context, ITaskTracker taskTracker, bool allowUndo, ICollection<IPart> excludedParts, bool showErrors, IDictionary<IPart, IPart> internalized, bool removeUnusedDocuments)
        {
            Argument.IsNotNull("parts", parts);
            Argument.IsNotNull("context", context);
            var result = new Dictionary<IPart, IPart>();
            HashSet<IDocument> removableBefore = removeUnusedDocuments ? DocManager.Instance.GetRemovableDocuments(null) : null;
            IDesign design = Design.GetDesign(context);

            var pending = new Queue<IPart>(parts.Where(p => p != null).Select(p => Occurrence.GetMaster(p)));
            var visited = new HashSet<IPart>();
            if (taskTracker != null)
            {
                taskTracker.Push();
                taskTracker.Start(pending.Count);
            }
            try
            {
                while (pending.Count > 0)
                {
                    IPart source = pending.Dequeue();
                    if (!visited.Add(source))
                        continue;
                    IPart target = source;
                    if (source.Context != context && (excludedParts == null || !excludedParts.Contains(source)))
                    {
                        try
                        {
                            if (!result.TryGetValue(source, out target) && (internalized == null || !internalized.TryGetValue(source, out target)))
                            {
                                target = Part.Create(design, Part.GetPartName(source));
                                CopyContents(source, target, true);
                                result.Add(source, target);
                            }
                            ReplaceUsages(design, source, target);
                        }
                        catch (Exception e)
                        {
                            target = null;
                            if (showErrors)
                                UIMessageBox.Show(e.Message);
                        }
                    }
                    if (deep && target != null)
                    {
                        foreach (IComponent component in target.Components)
                        {
                            IPart used = component.Source;
                            if (used != null)
                                pending.Enqueue(used);
                        }
                    }
                    if (taskTracker != null && parts.Contains(source))
                        taskTracker.Step();
                }
            }
            finally
            {
                if (taskTracker != null)
                    taskTracker.Pop();
            }

            if (removeUnusedDocuments)
            {
                HashSet<IDocument> removable = DocManager.Instance.GetRemovableDocuments(null);
                removable.ExceptWith(removableBefore);
                foreach (IDocument document in removable)
                    DocManager.Instance.RemoveDocument(document, allowUndo);
            }
            return result;
        }

        /// <summary>
        /// Whether any instance in the context that uses the source adds to its usage count.
        /// </summary>
        public static bool AnyUsageCountIncrementers(IEvalContext context, IEvalSpace source)
        {
            IDesign design = Design.GetDesign(context);
            if (design == null)
                return false;
            return design.GetChildren<IInstance>().Concat(design.Parts.SelectMany(p => p.GetChildren<IInstance>()))
                .Any(instance => !instance.IsDeleted && instance.Source == source && instance.IncrementsSourceUsageCount);
        }

        /// <summary>
        /// Copies the bodies, datums, images and coordinate systems of one part into another, and
        /// places its components there at the same transforms.
        /// </summary>
        internal static void CopyContents(IPart from, IPart to, bool sameName)
        {
            var mapTable = new CopyMappingTable();
            foreach (ICopyToNewParent<IPart> member in from.GetChildren<ICopyToNewParent<IPart>>())
                member.Copy(to, sameName, mapTable);
            foreach (IComponent component in from.Components)
            {
                if (component.Source == null)
                    continue;
                IComponent copy = Component.Create(to, component.Source);
                copy.Transform = component.Transform;
                mapTable[component] = copy;
            }
        }

        /// <summary>
        /// Points every component of the design that uses oldSource at newSource.
        /// </summary>
        private static void ReplaceUsages(IDesign design, IPart oldSource, IPart newSource)
        {
            foreach (IPart part in design.Parts.ToList())
            {
                if (part == newSource)
                    continue;
                foreach (IComponent component in part.Components.ToList())
                {
                    if (component.Source == oldSource)
                        component.Source = newSource;
                }
            }
        }
    }
}
