using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Helper class containing appearance related operations and data.
    /// </summary>
    public static class AppearanceHelper
    {
        /// <summary>
        /// For internal use only.
        /// Set to a value between 1 and 255 to preview transparency.
        /// Set to -1 to disable preview.
        /// </summary>
        public static int AlphaPreview = -1;

        /// <summary>
        /// Thread-static, so each thread keeps its own one-entry cache and no locking is needed.
        /// The weak references let a context and its presentation be collected even while cached
        /// here.
        /// </summary>
        [ThreadStatic]
        static WeakReference<IEvalContext> cachedContext;
        [ThreadStatic]
        static WeakReference<IPresentation> cachedPres;
        
        /// <summary>
        /// Gets the presentation for a given <see cref="IEvalContext"/> context, including caching some helpful, context specific data.
        /// </summary>
        /// <param name="context">context to look for a presentation object on</param>
        /// <returns>The presentation for the given context.  If context has no presentation, a new presentation is added.</returns>
        /// <seealso cref="Presentation.GetPresentation"/>
        public static IPresentation GetPresentation(IEvalContext context)
        {
            if (cachedContext != null && cachedContext.IsAlive &&
                cachedPres != null && cachedPres.IsAlive &&
                context == cachedContext.Target)
            {
                // Both weak references were just checked as alive, so the target is returned as
                // the presentation built for this same context on this thread.
                return cachedPres.Target;
            }
            // A miss replaces the whole cache entry. Context and presentation are always stored
            // together, so the pair stays consistent.
            cachedContext = new WeakReference<IEvalContext>(context);
            var result = Presentation.GetPresentation(context);
            cachedPres = new WeakReference<IPresentation>(result);
            return result;
        }

        /// <summary>
        /// For implementing <see cref="IPresentation.MarkAllChildrenForUpdate"/> 
        /// </summary>
        public static VisualOverrideGlobalUpdateState GetVisualOverrideGlobalUpdateState(IDocument doc)
        {
            return new VisualOverrideGlobalUpdateState(doc);
        }

        
		/// <summary>
		/// Determines whether the <see cref="IEvaluation"/> will respond to visibility and other visual overrides.
		/// Shortcut around "if x is IHasVisibility" etc.
		/// </summary>
		/// <param name="eval">Evaluation; if null, both results are false</param>
		/// <param name="hasOccurrenceVisibility">set to true iff <paramref name="eval"/> responds to visibility</param>
		/// <param name="usesVisualOverrides">set to true iff <paramref name="eval"/> responds to visual overrides</param>
		public static void HasOccurrenceVisibilityAndUsesVisualOverrides(IEvaluation eval, out bool hasOccurrenceVisibility, out bool usesVisualOverrides)
		{
			if (eval == null)
			{
				hasOccurrenceVisibility = usesVisualOverrides = false;
				return;
			}

			// This interface is tried first because it reports both flags as properties. Those
			// values take precedence over the plain interface checks in the else branch.
			var masterIfOccurrenceVisibility = eval as IHasOccurrenceVisibilityThatWasMissingAfterR4;
			if(masterIfOccurrenceVisibility != null)
			{
				hasOccurrenceVisibility = masterIfOccurrenceVisibility.HasOccurrenceVisibility;
				usesVisualOverrides = masterIfOccurrenceVisibility.UsedVisualOverrides;
			}
			else
			{
				hasOccurrenceVisibility = eval is IHasOccurrenceVisibility;
				usesVisualOverrides = eval is IUsesVisualOverrides;
			}
		}


        /// <summary>
        /// Turns an occurrence into its master so that reads and writes land on the shared master.
        /// A non-occurrence is returned unchanged, and null stays null.
        /// </summary>
        static TEvaluation GetMaster<TEvaluation>(TEvaluation layered) where TEvaluation : class, IEvaluation
        {
            if (layered == null)
            {
                return null;
            }

            var occ = layered as IOccurrence;
            if (occ != null)
            {
                // Note: this cast is safe because Occurrence always return an IOccurrence component
                // of the same master type, which is statically known to be TEvaluation.
                return (TEvaluation)occ.Master;
            }
            return layered;
        }

        /// <summary>
        /// Gets the first <see cref="IHasLayer"/> found on the given evaluation or its parents.
        /// </summary>
        /// <param name="eval">eval</param>
        public static IHasLayer GetLayeredParentOrSelf(IEvaluation eval)
        {
            // Walks up the parent chain, starting with eval itself. Returns null when no ancestor
            // implements IHasLayer.
            while (eval != null)
            {
                var leoken = eval as IHasLayer;
                if (leoken != null)
                {
                    return leoken;
                }
                eval = eval.Parent;
            }
            return null;
        }

        /// <summary>
        /// Gets visibility override through <see cref="IHasVisualOverride"/>.
        /// If the specified <see cref="IEvalContext"/>'s <see cref="IHasVisualOverride"/> is <see cref="ILayer"/>,
        /// gets its visibility.
        /// </summary>
        /// <param name="overrider">overrider is optional, and will be ignored if it's null</param>
        /// <param name="eval">Evaluation which may be visible or not</param>
        /// <seealso cref="SetVisible(IHasVisibility, Nullable{bool}, IHasVisualOverride, bool)"/>
        /// <returns>true if the evaluation is visible or false if not</returns>
        public static bool IsVisible(IHasVisibility eval, IHasVisualOverride overrider)
        {
            return IsVisible(eval, overrider, false);
        }

        /// <summary>
        /// Determines whether the given evaluation is visible, with no visual overrider.
        /// </summary>
        /// <param name="eval">Evaluation which may be visible or not</param>
        /// <returns>true if the evaluation is visible or false if not</returns>
        public static bool IsVisible(IHasVisibility eval)
        {
            return IsVisible(eval, null);
        }

        /// <summary>
        /// Determines whether the given evaluation is visible.
        /// </summary>
        /// <param name="eval">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <param name="viewIndependentOnly">If true, view-specific overrides will be ignored</param>
        /// <returns>True if evaluation is visible, false otherwise</returns>
        public static bool IsVisible(IHasVisibility eval, IHasVisualOverride overrider, bool viewIndependentOnly)
        {
            return IsVisible(eval, overrider, viewIndependentOnly
                                                ? OverrideType.ViewIndependentOnly : OverrideType.ViewSpecificIfExisting);
        }

        /// <summary>
        /// Determines whether the given evaluation is visible.
        /// </summary>
        /// <param name="eval">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <param name="overrideType">View-specific override type to use</param>
        /// <returns>True if evaluation is visible, false otherwise</returns>
        public static bool IsVisible(IHasVisibility eval, IHasVisualOverride overrider, OverrideType overrideType)
        {
            // An explicit override wins over layer visibility. When there is no override, a layer
            // answers for itself, a layered object follows its layer, and anything else counts as
            // visible.
            var vis = GetVisibleOverride(eval, overrider, overrideType);
            if (vis != null)
            {
                return vis.Value;
            }

            ILayer layer = eval as ILayer;
            if (layer != null)
            {
                return layer.IsVisible;
            }

            var layered = eval as IHasLayer;
            if (layered != null)
            {
                layer = layered.Layer;
                if (layer != null)
                {
                    // This recursive call passes overrideType on, so the layer's visibility
                    // is read with the same override mode the caller asked for.
                    return IsVisible(layer, overrider, overrideType);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Gets the visibility of the given evaluation.
        /// This method hooks into IHasVisualOverride, ILayer and IHasLayer.
        /// </summary>
        /// <param name="eval">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <param name="viewIndependentOnly">If true, view-specific overrides will be ignored</param>
        /// <returns>null if overrides don't say anything about visibility</returns>
        public static bool? GetVisibleOverride(IHasVisibility eval, IHasVisualOverride overrider, bool viewIndependentOnly)
        {
            return GetVisibleOverride(eval, overrider,
                                        viewIndependentOnly ? OverrideType.ViewIndependentOnly : OverrideType.ViewSpecificIfExisting);
        }

        /// <summary>
        /// Gets visibility overrides for child evaluations of a parent evaluation.
        /// </summary>
        /// <typeparam name="T">Evaluation type</typeparam>
        /// <param name="parent">Parent evaluation</param>
        /// <param name="overrider">Visual override information</param>
        /// <param name="overrideType">Type of override to query</param>
        /// <param name="cache">Caching delegate to get visibility info in a faster way, optional</param>
        /// <returns>Enumerable of pairs of evaluation and corresponding visibility override, can contain nulls</returns>
        public static IEnumerable<Tuple<T, bool?>> GetChildVisibleOverrides<T>(
            IEvaluation parent, IHasVisualOverride overrider, OverrideType overrideType,
            GetCachedVisibleOverrideValue cache) where T : class, IHasVisibility
        {
            // Loop over children to pull out enough information to iterate on it more quickly without causing
            // additional evals to build.
            Dictionary<IHasVisibility, Dictionary<VisibilityLinkageType, List<T>>> masterHasOccurrenceVis = new Dictionary<IHasVisibility, Dictionary<VisibilityLinkageType, List<T>>>();
            var masterUsesVisualOverrides = new List<T>();
            var masterToEval = new Dictionary<T, T>();

            // First pass: each child is answered from the cache, grouped under its
            // linked-visibility parent, or queued for a batched override query. Children from the
            // cache are yielded right away, so result order follows the pass that settles each
            // child, not the child order.
            foreach (var child in parent.GetChildren<T>())
            {
                bool? vis;
                if (cache != null && cache(child, out vis))
                {
                    yield return new Tuple<T, bool?>(child, vis);
                }
                else
                {
                    // This master is the key in masterToEval. Two children with the same master
                    // would make Add throw, so masters are expected to be unique among the
                    // children.
                    var master = Occurrence.GetMaster(child);
                    var linkedVis = child as IHasLinkedVisibility;
                    if (linkedVis != null)
                    {
                        var linkageType = linkedVis.LinkedVisibilityType;
                        IHasVisibility actualParent = null;
                        if (linkageType != VisibilityLinkageType.None)
                        {
                            if(linkedVis.HasSpecialVisibilityParent)
                            {
                                actualParent = linkedVis.SpecialVisibilityParent;
                            }
                            else
                            {
                                // With no special parent, linkage uses the parent being
                                // enumerated. This differs from TryGetVisibilityLinkType, which
                                // uses the child's own Parent.
                                actualParent = parent as IHasVisibility;
                            }
                        }
                        // Children whose linkage resolves to no parent, or whose type is None, are
                        // handled like unlinked children.
                        if (actualParent != null && linkageType != VisibilityLinkageType.None)
                        {
                            Dictionary<VisibilityLinkageType, List<T>> byType;
                            if (!masterHasOccurrenceVis.TryGetValue(actualParent, out byType))
                            {
                                byType = new Dictionary<VisibilityLinkageType, List<T>>();
                                masterHasOccurrenceVis[actualParent] = byType;
                            }
                            List<T> list;
                            if (!byType.TryGetValue(linkageType, out list))
                            {
                                list = new List<T>();
                                byType[linkageType] = list;
                            }
                            list.Add(child);

                        }
                        else
                        {
                            masterToEval.Add(master, child);
                            masterUsesVisualOverrides.Add(master);
                        }
                    }
                    else
                    {
                        masterToEval.Add(master, child);
                        masterUsesVisualOverrides.Add(master);
                    }
                }
            }

            // setup:
            // make all masters use visiblities with occurrence vis or use overrides
            foreach (var kvp in masterHasOccurrenceVis)
            {
                var parent2 = kvp.Key;
                foreach (var kvp2 in kvp.Value)
                {
                    var linkedVisType = kvp2.Key;
                    switch (linkedVisType)
                    {
                        // The child simply mirrors the parent's effective visibility and never
                        // consults its own override.
                        case VisibilityLinkageType.IfAndOnlyIfParentIsVisible:
                            var visible = IsVisible(parent2, overrider, overrideType);
                            foreach (var val in kvp2.Value)
                            {
                                yield return new Tuple<T, bool?>(val, visible);
                            }
                            break;
                        case VisibilityLinkageType.HiddenIfParentIsExplicitlyHidden:
                            // Only an explicit hidden override on the parent (false) hides the
                            // children. No override (null) or an explicit true falls through to
                            // the children's own overrides.
                            var explicitHidden = GetVisibleOverride(parent2, overrider, overrideType);
                            if (explicitHidden == false)
                            {
                                foreach (var val in kvp2.Value)
                                {
                                    yield return new Tuple<T, bool?>(val, false);
                                }
                            }
                            else
                            {
                                foreach (var val in kvp2.Value)
                                {
                                    masterToEval.Add(Occurrence.GetMaster(val), val);
                                    masterUsesVisualOverrides.Add(Occurrence.GetMaster(val));
                                }
                            }
                            break;
                        // OnlyIfParentIsVisible and any other linkage type: a hidden parent forces
                        // the children hidden. Otherwise the children's own overrides decide.
                        default:
                            if (IsVisible(parent2, overrider, overrideType))
                            {
                                foreach (var val in kvp2.Value)
                                {
                                    masterToEval.Add(Occurrence.GetMaster(val), val);
                                    masterUsesVisualOverrides.Add(Occurrence.GetMaster(val));
                                }
                            }
                            else
                            {
                                foreach (var val in kvp2.Value)
                                {
                                    yield return new Tuple<T, bool?>(val, false);
                                }
                            }
                            break;
                    }
                }
            }

            // Query affective vis, either from master occurrence vis, or from
            // overrides or attribute table.
            Occurrence.GetPathAndMaster(parent, out var instances, out var master2);
            foreach (var child in GetVisibleOverridesForSelves(masterUsesVisualOverrides, instances, overrider, overrideType))
            {
                // The batched query yields masters. masterToEval maps each one back to the child
                // the caller passed in.
                yield return new Tuple<T, bool?>(masterToEval[(T)child.Item1], child.Item2);
            }
        }

        /// <summary>
        /// Determines visibility of the given evaluation.
        /// </summary>
        /// <param name="eval">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <param name="overrideType">View-specific override type to use</param>
        /// <returns>Whether evaluation is visible, or null if there is no override visiblity</returns>
        public static bool? GetVisibleOverride(IHasVisibility eval, IHasVisualOverride overrider, OverrideType overrideType)
        {
            // This is deferred so the child's own override is only computed on the branches that
            // need it.
            Func<bool?> visFunc = () => GetVisibleOverrideForSelf(eval, overrider, overrideType);
            VisibilityLinkageType linkType;
            IHasVisibility parent;
            if (!TryGetVisibilityLinkType(eval, out linkType, out parent))
            {
                return visFunc();
            }

            if (linkType == VisibilityLinkageType.None)
            {
                return visFunc();
            }

            // A self-link would otherwise recurse forever through IsVisible, so the object's own
            // override is used instead.
            if (parent == eval)
            {
                return visFunc();
            }

            switch(linkType)
            {
                case VisibilityLinkageType.IfAndOnlyIfParentIsVisible:
                    // The parent's full visibility is returned directly. Because it is non-null,
                    // it always shadows the layer fallback in IsVisible.
                    var vis = IsVisible(parent, overrider, overrideType);
                    return vis;
                case VisibilityLinkageType.HiddenIfParentIsExplicitlyHidden:
                    var parentVisAtt = GetVisibleOverride(parent, overrider, overrideType);
                    if (parentVisAtt == false)
                    {
                        return false;
                    }
                    break;
                default:
                    if (!IsVisible(parent, overrider, overrideType))
                    {
                        return false;
                    }
                    break;
            }

            // Reached only when the linkage did not force a result. The object's own override
            // (possibly null) then decides.
            return visFunc();
        }

        /// <summary>
        /// Gets visibility overrides for selves, optionally using an override, and otherwise falling back to
        /// the presentation if not found.
        /// </summary>
        /// <param name="masterEvals">Evaluation selves</param>
        /// <param name="path">Path to evals</param>
        /// <param name="overrider">Visual override (optional)</param>
        /// <param name="overrideType">Type of override</param>
        /// <returns>Enumerable of evals and overrides. The override value is null
        /// if no override exists.</returns>
        public static IEnumerable<Tuple<IHasVisibility, bool?>> GetVisibleOverridesForSelves(
            IEnumerable<IHasVisibility> masterEvals, IList<IInstance> path, IHasVisualOverride overrider,
            OverrideType overrideType)
        {
            // Masters are split into two groups. The first has occurrence visibility and is
            // queried along the path. The rest may use visual overrides or the master value.
            HashSet<IHasVisibility> others = new HashSet<IHasVisibility>();
            HashSet<IHasVisibility> haveOccurrenceVisibility = new HashSet<IHasVisibility>();

            foreach (var master in masterEvals)
            {
                bool hasVis, usesVis;
                HasOccurrenceVisibilityAndUsesVisualOverrides(master, out hasVis, out usesVis);
                // Implicit masters take their visibility from elsewhere, so they skip the
                // path-based query even if they support occurrence visibility.
                if (hasVis && !master.IsImplicit)
                {
                    haveOccurrenceVisibility.Add(master);
                }
                else
                {
                    others.Add(master);
                }
            }

            if (haveOccurrenceVisibility.Count > 0)
            {
                IEnumerable<Tuple<IHasVisibility, bool?>> results;
                if (overrider != null)
                {
                    results = overrider.GetVisibleOverrides(haveOccurrenceVisibility, path, overrideType);
                }
                else
                {
                    results = GetVisbilitiesFromPresentation(haveOccurrenceVisibility, path);
                }

                // Each master that got an answer is removed through the modifier while the set is
                // being enumerated. What remains afterwards has no path-specific result.
                using (var modifier = haveOccurrenceVisibility.GetModifier())
                {
                    foreach (var tuple in results)
                    {
                        modifier.Remove(tuple.Item1);
                        yield return tuple;
                    }
                }

                // Masters without a path result fall back to their master-level override, or null.
                foreach (var self in haveOccurrenceVisibility)
                {
                    var selfWithVisibilityOverride = self as IHasMasterVisibility;

                    if (selfWithVisibilityOverride != null)
                    {
                        yield return new Tuple<IHasVisibility, bool?>(self, selfWithVisibilityOverride.MasterOverrideVisibility);
                    }
                    else
                    {
                        yield return new Tuple<IHasVisibility, bool?>(self, null);
                    }
                }
            }

            HashSet<IHasVisibility> useVisualOverrides = new HashSet<IHasVisibility>();
            foreach (var master in others)
            {
                bool hasVis, usesVis;
                HasOccurrenceVisibilityAndUsesVisualOverrides(master, out hasVis, out usesVis);
                if (usesVis && !master.IsImplicit)
                {
                    useVisualOverrides.Add(master);
                }
            }

            // Without an overrider these masters go straight to the master-level fallback below.
            if (useVisualOverrides.Count > 0 && overrider != null)
            {
                var results = overrider.GetVisibleOverrides(useVisualOverrides, path, overrideType);
                foreach (var tuple in results)
                {
                    others.Remove(tuple.Item1);
                    useVisualOverrides.Remove(tuple.Item1);
                    yield return tuple;
                }

                // Masters the overrider gave no answer for are reported as null. They are also
                // dropped from others, so each master is yielded exactly once.
                foreach (var self in useVisualOverrides)
                {
                    others.Remove(self);
                    yield return new Tuple<IHasVisibility, bool?>(self, null);
                }
            }

            foreach (var self in others)
            {
                var selfWithVisibilityOverride = self as IHasMasterVisibility;

                if (selfWithVisibilityOverride != null)
                {
                    yield return new Tuple<IHasVisibility, bool?>(self, selfWithVisibilityOverride.MasterOverrideVisibility);
                }
                else
                {
                    yield return new Tuple<IHasVisibility, bool?>(self, null);
                }
            }
        }

        /// <summary>
        /// Determines visibility of the given evaluation.
        /// </summary>
        /// <param name="eval">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <param name="overrideType">View-specific override type to use</param>
        /// <returns>Whether evaluation is visible, or null if there is no override visiblity</returns>
        public static bool? GetVisibleOverrideForSelf(IHasVisibility eval, IHasVisualOverride overrider, OverrideType overrideType)
        {
            if (eval == null)
            {
                return null;
            }
           
            IList<IInstance> path;
            IEvaluation master;
            Occurrence.GetPathAndMaster(eval, out path, out master);

            // Wraps the single master in a sequence. First() takes its one result; this relies on
            // GetVisibleOverridesForSelves yielding exactly one tuple for each input master.
            return GetVisibleOverridesForSelves(
                Walk.Over((IHasVisibility) master),
                path, overrider, overrideType).First().Item2;
        }

        /// <summary>
        /// Gets the visibility of the given evaluation.
        /// This method hooks into IHasVisualOverride and IShowHide.
        /// </summary>
        /// <param name="eval">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <returns>null if overrides don't say anything about visibility</returns>
        public static bool? GetVisibleOverride(IHasVisibility eval, IHasVisualOverride overrider)
        {
            return GetVisibleOverride(eval, overrider, false);
        }

        /// <summary>
        /// Gets visibilities from presentation for selves.
        /// </summary>
        /// <param name="evals">Evaluation selves</param>
        /// <param name="path">Path to selves</param>
        /// <returns>Enumerable of evals and overrides. The override value is null
        /// if no override exists.</returns>
        public static IEnumerable<Tuple<IHasVisibility, bool?>> GetVisbilitiesFromPresentation(
            ICollection<IHasVisibility> evals, IList<IInstance> path)
        {
            if (evals.Count == 0)
            {
                yield break;
            }

            // Uses the context of the top of the path when there is one, because the attribute
            // table belongs to that outermost context, not to the master's.
            var context = path.Count > 0 ? path[0].SourceOccurrence.Context : evals.First().Context;
            var attrTable = GetPresentation(context).AttributeTable;
            if (attrTable != null)
            {
                var attributes = attrTable.GetAttributes<IHasVisibility, VisibilityAttribute>(evals, path);
                // Assumes GetAttributes returns one entry per eval, in the order evals are
                // enumerated. Evals with no attribute (null) are left out of the output.
                foreach (var pair in Walk.InParallel(evals, attributes))
                {
                    if (pair.Second != null)
                    {
                        yield return new Tuple<IHasVisibility, bool?>(pair.First, pair.Second.IsVisible);
                    }
                }
            }
        }

        /// <summary>
        /// Gets visibility of the given evaluation in the presentation.
        /// </summary>
        /// <param name="eval">eval</param>
        /// <param name="foundInTable">will be true if <paramref name="eval"/> was found in a presentation</param>
        /// <returns>visibility</returns>
        public static bool? GetVisibilityFromPresentation(IHasVisibility eval, out bool foundInTable)
        {
            if (eval == null)
            {
                foundInTable = false;
                return null;
            }

            IAttributeTable table = GetPresentation(eval.Context).AttributeTable;
            if (table != null)
            {
                var att = table.GetAttribute<VisibilityAttribute>(eval);
                if (att != null)
                {
                    foundInTable = true;
                    return att.IsVisible;
                }
            }
            else
            {
                // The master-level value is consulted only when the presentation has no attribute
                // table at all. If a table exists but has no entry, the result is null.
                var withOverriddenVisibility = eval as IHasMasterVisibility;
                if (withOverriddenVisibility != null)
                {
                    foundInTable = false;
                    return withOverriddenVisibility.MasterOverrideVisibility;
                }
            }
            foundInTable = false;
            return null;
        }

        static void SetMasterOverride<TMasterOverride, TValue, TAttribute>(IEvaluation eval, TValue value, IAttributeTable attrTable, TAttribute attribute, Action<TMasterOverride, TValue> masterSetter) 
            where TMasterOverride : class
            where TAttribute : IAttribute
        {
            // Types that support neither the master override nor layers are ignored silently.
            if(!(eval is TMasterOverride) && !(eval is ILayer))
            {
                return;
            }

            // This only effects the master.  Occurrences are always "implicit" in that they always use the value from the master.
            var master = Occurrence.GetMaster(eval);
            // An explicit master stores the value as an attribute. Passing a null attribute clears
            // an existing one, and only falls through to the master setter if the table held none.
            if (!master.IsImplicit)
            { // this master is not implicit, so handle this via attribute, not master
                if (attribute != null)
                {
                    // attrTable is expected to be non-null here. SetColor and the other setters
                    // pass the demanded table whenever they pass an attribute.
                    attrTable.SetAttribute(master, attribute);
                    return;
                }
                // no value given, so remove any attribute table value
                if (attrTable != null)
                {
                    if ( (attribute = attrTable.GetAttribute<TAttribute>(master)) != null )
                    {
                        attrTable.Remove(master, attribute);
                        return;
                    }
                }
            }

            var mo = eval as TMasterOverride;
            if (mo != null)
            {
                masterSetter(mo, value);
            }
        }

        static TOut GetMasterOverride<TAttribute, TMasterOverride, TOut>(
            IAttributeTable table, IEvaluation eval, Func<TAttribute, TOut> attributeGetter, Func<TMasterOverride, TOut> masterGetter) 
            where TAttribute : IAttribute where TMasterOverride : class
        {
            // Values are always read from the master, so every occurrence shares its master's
            // value.
            eval = Occurrence.GetMaster(eval);
            
            if (!(eval is TMasterOverride) && !(eval is ILayer))
            {
                return default(TOut);
            }

            // An attribute on an explicit master wins over the master property. Implicit masters
            // use only the master property.
            if (!eval.IsImplicit && table != null)
            {
                var attr = table.GetAttribute<TAttribute>(eval);
                if (attr != null)
                {                   
                    return attributeGetter(attr);
                }
            }

            TMasterOverride lo = eval as TMasterOverride;
            if(lo != null)
            {
                return masterGetter(lo);
            }
            return default(TOut);
        }

        /// <summary>
        /// Gets visibility linkage information about the given evaluation.
        /// </summary>
        /// <param name="eval">eval</param>
        /// <param name="linkType">linkage type, if implemented</param>
        /// <param name="parent">parent ultimate visibility through user intetion, if implemented</param>
        /// <returns>false if visibility linkage is not supported, or linkType and parent are not set</returns>
        public static bool TryGetVisibilityLinkType(IHasVisibility eval, out VisibilityLinkageType linkType, out IHasVisibility parent)
        {
            // Returns true for any IHasLinkedVisibility, even when linkage ends up None. Callers
            // must check linkType before using parent.
            var linkedVisibility = eval as IHasLinkedVisibility;
            if (linkedVisibility != null)
            {
                linkType = linkedVisibility.LinkedVisibilityType;
                parent = null;
                if (linkType != VisibilityLinkageType.None)
                {
                    if (linkedVisibility.HasSpecialVisibilityParent)
                    {
                        parent = linkedVisibility.SpecialVisibilityParent;
                    }
                    else
                    {
                        parent = linkedVisibility.Parent as IHasVisibility;
                    }
                }
                // Linkage without a resolvable parent is reported as None, so callers never get a
                // link type paired with a null parent.
                if (parent == null)
                {
                    linkType = VisibilityLinkageType.None;
                }
                return true;
            }

            linkType = VisibilityLinkageType.None;
            parent = null;
            return false;
        }

        /// <summary>
        /// Sets the visibility of the given evaluation.
        /// </summary>
        /// <param name="eval">Evaluation to set visibility for; master of evaluation is used</param>
        /// <param name="visible">Value to set visibility to; null to clear</param>
        /// <param name="overrides">Visual overrides (optional)</param>
        /// <param name="inSelectedView">If true, view-specific values are set instead</param>
        public static void SetVisible(IHasVisibility eval, bool? visible, IHasVisualOverride overrides, bool inSelectedView)
        {
            VisibilityLinkageType linkType;
            IHasVisibility parent;
            if (TryGetVisibilityLinkType(eval, out linkType, out parent))
            {
                // The child mirrors the parent exactly, so the change is sent to the parent and
                // the child keeps no value of its own.
                if (linkType == VisibilityLinkageType.IfAndOnlyIfParentIsVisible)
                {
                    SetVisible(parent, visible, overrides, inSelectedView);
                    return;
                }

                // Making a child visible under a hidden parent would have no effect. The parent is
                // made visible first, then the child's own value is set below. Hiding never
                // touches the parent.
                if((linkType == VisibilityLinkageType.OnlyIfParentIsVisible ||
                    linkType == VisibilityLinkageType.HiddenIfParentIsExplicitlyHidden) && 
                    visible != false && !IsVisible(parent, overrides))
                {
                    SetVisible(parent, visible, overrides, inSelectedView);
                }
            }
            SetVisibleOverrideForSelf(eval, visible, overrides, inSelectedView);
        }

        /// <summary>
        /// Sets the visibility override of the given evaluation.
        /// </summary>
        /// <param name="eval">Evaluation to set visibility for; master of evaluation is used</param>
        /// <param name="visible">Value to set visibility to; null to clear</param>
        /// <param name="overrides">Visual overrides (optional)</param>
        /// <param name="inSelectedView">If true, view-specific values are set instead</param>
        public static void SetVisibleOverrideForSelf(IHasVisibility eval, bool? visible, IHasVisualOverride overrides, bool inSelectedView)
        {
            var master = GetMaster<IHasVisibility>(eval);
            bool hasVis, useVisualOverride;
            HasOccurrenceVisibilityAndUsesVisualOverrides(master, out hasVis, out useVisualOverride);

            // Explicit masters with occurrence visibility store the value against the occurrence
            // that was passed in (eval, not master), so the value can differ per path.
            if (hasVis && !master.IsImplicit)
            {
                if (overrides != null && useVisualOverride)
                {
                    if (inSelectedView)
                    {
                        overrides.SetViewSpecificVisibleOverride(eval, visible);
                    } else
                    {
                        overrides.SetVisibleOverride(eval, visible);
                    }
                }
                else
                {
                    // When there is no overrider, the value goes to the presentation's attribute
                    // table, which creates it if needed.
                    SetVisibilityInPresentation(eval, visible);
                }
                return;
            }

            // From here on, everything writes to the master, which affects every occurrence.
            eval = master;

            ILayer layer = eval as ILayer;
            IHasModifiableMasterVisibility mo = eval as IHasModifiableMasterVisibility;
            if (overrides != null && useVisualOverride)
            {
                overrides.SetVisibleOverride(eval, visible);
            }
            else
            {
                // A layer cannot hold a cleared value. Null skips the layer and falls through to
                // the master override if the object supports one.
                if (visible != null && layer != null)
                {
                    layer.IsVisible = visible.Value;
                    return;
                }

                if(mo != null)
                {
                    mo.MasterOverrideVisibility = visible;                    
                }
            }
        }

        /// <summary>
        /// Copies visibility attributes from original and its children onto the matching
        /// evaluations under newOcc. Entries are mapped through the occurrence transform between
        /// the two.
        /// </summary>
        public static void CopyVisualOverrides(IEvaluation original, IEvaluation newOcc)
        {
            var originalOverride = GetEvaluationParentWithOverrides(original);
            var newOverride = GetEvaluationParentWithOverrides(newOcc);
            IAttributeTable originalTable = null;
            if(originalOverride != null)
            {
                originalTable = originalOverride.AttributeTable;
            }
            if (originalTable == null)
            {
                originalTable = GetPresentation(original.Context).AttributeTable;
            }

            if (originalTable == null)
                return;
            // With an overrider on the target, values are written as view-specific overrides and
            // no table is demanded. Otherwise the target presentation's table is created if it is
            // missing.
            IAttributeTable newTable = newOverride != null ? (IAttributeTable)null : GetPresentation(newOcc.Context).DemandAttributeTable();
            
            var transform = OccurrenceTransform.GetTransform(original, newOcc);
            foreach (var kvp in originalTable.WalkAttributesOfEvalAndChildren<IHasVisibility, VisibilityAttribute>(original))
            {
                if (newOverride != null)
                {
                    newOverride.SetViewSpecificVisibleOverride(transform.GetTransformedVersion(kvp.Key), kvp.Value.IsVisible);
                }
                else
                {
                    newTable.SetAttribute(transform.GetTransformedVersion(kvp.Key), kvp.Value);
                }
            }
        }

        /// <summary>
        /// Sets the specified <see cref="IEvalContext"/>'s <see cref="IAttributeTable"/> <see cref="VisibilityAttribute"/>.
        /// </summary>
        /// <param name="eval">eval</param>
        /// <param name="isVisible">if set to <c>null</c> remove the attribute</param>
        public static void SetVisibilityInPresentation(IHasVisibility eval, bool? isVisible)
        {
            // VisibilityAttribute.Create(null) stands for removal, as the documented contract
            // says, so one call covers both set and clear.
            GetPresentation(eval.Context).DemandAttributeTable().SetAttribute(
                    eval,
                    VisibilityAttribute.Create(isVisible));
        }

        /// <summary>
        /// Sets the visibility of the given evaluation.
        /// </summary>
        /// <param name="eval">Evaluation to set visibility for; master of evaluation is used</param>
        /// <param name="visible">Value to set visibility to; null to clear</param>
        /// <param name="overrides">Visual overrides to modify (optional)</param>
        /// <seealso cref="IHasVisualOverride"/>
        /// <seealso cref="IsVisible(IHasVisibility, IHasVisualOverride)"/>
        public static void SetVisible(IHasVisibility eval, bool? visible, IHasVisualOverride overrides)
        {
            SetVisible(eval, visible, overrides, false);
        }

        /// <summary>
        /// Sets the visibility of the given evaluation in the selected view.
        /// </summary>
        /// <param name="eval">Evaluation to set visibility for; master of evaluation is used</param>
        /// <param name="visible">Value to set visibility to; null to clear</param>
        /// <param name="overrides">Visual overrides to modify (optional)</param>
        /// <seealso cref="IHasVisualOverride"/>
        /// <seealso cref="IsVisible(IHasVisibility, IHasVisualOverride)"/>
        public static void SetVisibleInSelectedView(IHasVisibility eval, bool? visible, IHasVisualOverride overrides)
        {
            SetVisible(eval, visible, overrides, true);
        }

        /// <summary>
        /// Determines whether the locking is overriden on this evaluation/overrider combination.
        /// </summary>
        /// <param name="layered">Layered object to get locking status for</param>
        /// <param name="overrider">Visual overrides, optional</param>
        /// <returns>Whether locking is set on the object</returns>
        /// <seealso cref="ILayer.IsLocked"/>
        /// <seealso cref="IHasVisualOverride.ClearOverriddenLocking()"/>
        public static bool IsLocked(IHasLayer layered, IHasVisualOverride overrider)
        {
            bool? olock = GetLockingOverride(layered, overrider);
            if (olock != null)
            {
                return olock.Value;
            }

            ILayer layer = layered.Layer;
            if (layer != null)
            {
                // A layer's Layer may be itself. Recursing here would loop forever, so its own
                // flag is read instead.
                if (layer == layered)
                {
                    // The occurrence has no layer override, but it is its own layer, so ask it what its locking value is.
                    return layered.IsLocked;
                }

                // The object is in a layer so use that layer's logic to get the locked value.
                return IsLocked(layer, overrider);
            }

            // Got a layer object without a layer property?  Just ask for the current locking state.
            return layered.IsLocked;
        }

        /// <summary>
        /// Gets the locking override on the evaluation/overrider combination.
        /// </summary>
        /// <param name="layered">Layered object to get locking status for</param>
        /// <param name="overrider">Visual overrides, optional</param>
        /// <returns>Whether locking is set on the object</returns>
        /// <seealso cref="IHasVisualOverride.ClearOverriddenLocking()"/>
        public static bool? GetLockingOverride(IHasLayer layered, IHasVisualOverride overrider)
        {
            // The overrider is not used. Locking overrides come only from the master's
            // IHasLocking.
            layered = GetMaster(layered);

            var hasLocking = layered as IHasLocking;
            if (hasLocking != null)
            {
                return hasLocking.OverrideLocking;
            }
            return null;
        }

        /// <summary>
        /// Sets the locking override of the given evaluation.
        /// </summary>
        /// <param name="layered">Layered object to get locking status for</param>
        /// <param name="locked">Value to set locking to; null to clear</param>
        /// <param name="overrides">Visual overrides (optional)</param>
        /// <seealso cref="IHasVisualOverride.ClearOverriddenLocking()"/>
        public static void SetLocked(IHasLayer layered, bool? locked, IHasVisualOverride overrides)
        {
            layered = GetMaster(layered);

            bool useVisualOverride, hasVis;
            HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasVis, out useVisualOverride);
            // A concrete value is written to IsLocked. Null only clears OverrideLocking and never
            // changes IsLocked.
            if (locked != null)
            {
                layered.IsLocked = locked.Value;
                return;
            }
            var hasLocking = layered as IHasLocking;
            if (hasLocking != null)
            {
                hasLocking.OverrideLocking = locked;
            }
        }

        /// <summary>
        /// Gets the effective color of an object by checking its <see cref="IVisualOverride"/> then its <see cref="ILayer"/>.
        /// </summary>
        /// <param name="layered">The <see cref="IHasLayer"/> object with the attributes to query.</param>
        /// <returns>A <see cref="Color"/> which may be the override or global layer color.</returns>
        public static Color GetColor(IHasColor layered)
        {
            return GetColor(layered, GetEvaluationParentWithOverrides(layered));
        }

        /// <summary>
        /// Sets the color of the given evaluation under the overrides of its parent, as <see cref="GetColor(IHasColor)"/> reads it.
        /// </summary>
        public static void SetColor(IHasColor layered, Color? color)
        {
            SetColor(layered, color, GetEvaluationParentWithOverrides(layered));
        }

        /// <summary>
        /// Gets the fill style of the given evaluation under the overrides of its parent.
        /// </summary>
        public static FillStyle GetFillStyle(this IHasLayer layered)
        {
            return GetFillStyle(layered, GetEvaluationParentWithOverrides(layered));
        }

        /// <summary>
        /// Sets the fill style of the given evaluation under the overrides of its parent.
        /// </summary>
        public static void SetFillStyle(IHasLayer layered, FillStyle? fillStyle)
        {
            SetFillStyle(layered, fillStyle, GetEvaluationParentWithOverrides(layered));
        }

        /// <summary>
        /// Sets the visibility of the given evaluation under the overrides of its parent.
        /// </summary>
        public static void SetVisible(IHasVisibility eval, bool? visible)
        {
            SetVisible(eval, visible, GetEvaluationParentWithOverrides(eval));
        }

        /// <summary>
        /// Shows the given evaluation under the overrides of its parent.
        /// </summary>
        public static void SetVisible(IHasVisibility eval)
        {
            SetVisible(eval, true);
        }

        /// <summary>
        /// Gets the color override of the given evaluation under the overrides of its parent.
        /// </summary>
        public static Color? GetColorOverride(IHasColor layered)
        {
            return GetColorOverride(layered, GetEvaluationParentWithOverrides(layered));
        }

        /// <summary>
        /// Gets the visibility override of the given evaluation under the overrides of its parent.
        /// </summary>
        public static bool? GetVisibleOverride(IHasVisibility eval)
        {
            return GetVisibleOverride(eval, GetEvaluationParentWithOverrides(eval));
        }

        /// <summary>
        /// Gets the override color of the given evaluation (a face over its body's color) under the overrides of its parent.
        /// </summary>
        public static Color? GetOverrideColor(this IHasParentColorOverride eval)
        {
            return eval.GetOverrideColor(GetEvaluationParentWithOverrides(eval));
        }

        /// <summary>
        /// Gets the effective value by checking an object's <see cref="IHasVisualOverride"/> and its <see cref="ILayer"/> color if overrides
        /// are not available.
        /// </summary>
        /// <param name="overrider">May be an <see cref="IHasVisualOverride"/> or null</param>
        /// <param name="hasColor">The <see cref="IHasColor"/> object to query.</param>
        /// <returns>A <see cref="Color"/> which may be the override or global layer color.</returns>
        public static Color GetColor(IHasColor hasColor, IHasVisualOverride overrider)
        {
            ColorValue cv;
            // In preview mode, a preview entry replaces the normal override lookup. An entry with
            // Value 0 counts as no color and falls through to the layer color.
            if (TryColorPreview && EvalToColorPreview.TryGetValue(hasColor, out cv))
            {
                if (cv.Value != 0)
                {
                    return cv.Color;
                }
            }
            else
            {
                var ov = GetColorOverride(hasColor, overrider);
                if (ov != null)
                {
                    return ov.Value;
                }
            }

            var layer = hasColor as ILayer;
            if (layer != null)
            {
                if (TryColorPreview && LayerToColorPreview.TryGetValue(layer, out cv))
                {
                    return cv.Color;
                }
                return layer.Color;
            }

            var layered = hasColor as IHasLayer;
            if (layered != null)
            {
                layer = layered.Layer;
                if (layer != null)
                {
                    return GetColor(layer, overrider);
                }
            }
            // Used when no override or layer supplies a color.
            return Color.Green;
        }

        /// <summary>
        /// Gets the color of the given evaluation.
        /// This method hooks into IHasColorOverride, IHasLayer and ILayer.
        /// </summary>
        /// <param name="layered">Evaluation to check color for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <returns>null if overrides don't say anything about color</returns>
        public static Color? GetColorOverride(IHasColor layered, IHasVisualOverride overrider)
        {
            var cv = ColorValue.Empty;
            // A preview entry short-circuits everything below. Value 0 means the preview clears
            // the color.
            if (TryColorPreview && EvalToColorPreview.TryGetValue(layered, out cv))
            {
                return cv.Value != 0 ? cv.Color : (Color?)null;
            }

            var linkedColor = layered as IHasLinkedColor;
            // Linked colors are resolved through the determinant's full effective color, so the
            // result is never null on this path.
            if (linkedColor != null && linkedColor.ColorDeterminant != null)
            {
                return GetColor(linkedColor.ColorDeterminant, overrider);
            }

            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			if (overrider != null && useVisualOverrides)
            {
                // An empty Color stored in an attribute is read as no override, not as a color.
                return GetMasterOverride<ColorAttribute, IHasMasterColor, Color?>(
                    overrider.AttributeTable, layered,
                    a => (a.Color.IsEmpty) ? null : (Color?)a.Color, l => l.MasterOverrideColor);
            }

            var parentable = layered as IHasParentColorOverride;
            if (parentable != null)
            {
                var result = parentable.GetOverrideColor(overrider);
                if (result != null)
                {
                    return result;
                }
                // With no own override, the color is inherited from the parent's effective color,
                // so the result is never null on this path.
                return GetColor(parentable.Parent);
            }

            var hasLayerWithMasterColor = layered as IHasMasterColor;
            if (hasLayerWithMasterColor != null)
            {
                return hasLayerWithMasterColor.MasterOverrideColor;
            }
            return null;
        }

        /// <summary>
        /// Sets the color of the given evaluation.
        /// </summary>
        /// <param name="layered">Evaluation to set visibility for; master of evaluation is used</param>
        /// <param name="color">Value to set color to; null to clear</param>
        /// <param name="overrides">Visual overrides (optional)</param>
        public static void SetColor(IHasColor layered, Color? color, IHasVisualOverride overrides)
        {            
            var linkedColor = layered as IHasLinkedColor;
            if(linkedColor != null && linkedColor.ColorDeterminant != null)
            {
                // When SetColorOnDeterminant is false, the object follows its determinant and
                // setting a color is ignored.
                if (!linkedColor.SetColorOnDeterminant)
                {
                    return;
                }
                layered = linkedColor.ColorDeterminant;
            }
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);


			if (overrides != null && useVisualOverrides)
            {
                // Setting demands a table, but clearing only reads the existing one, so clearing
                // never creates an empty table.
                SetMasterOverride<IHasMasterColor, Color?, ColorAttribute>(layered, color, color == null ? overrides.AttributeTable : overrides.DemandAttributeTable(), 
                    color == null ? null : new ColorAttribute(color.Value), (l,s) => l.MasterOverrideColor = s);
            }
            else
            {
                var hasLayerWithMasterColor = layered as IHasMasterColor;
                if (hasLayerWithMasterColor != null)
                {
                    hasLayerWithMasterColor.MasterOverrideColor = color;
                }
                else
                {
                    var lo = layered as ILayer;
                    // A layer's base color cannot be cleared, so null is ignored for layers
                    // without a master override.
                    if(lo != null && color != null)
                    {
                        lo.Color = color.Value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets the fill style of the given evaluation.
        /// </summary>
        /// <param name="layered">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        public static FillStyle GetFillStyle(this IHasLayer layered, IHasVisualOverride overrider)
        {
            var fs = GetFillStyleOverride(layered, overrider);
            // FromLayer takes the layer's fill style, as no override does.
            if (fs != null && fs.Value != FillStyle.FromLayer)
            {
                return fs.Value;
            }

            var layer = layered.Layer;
            if (layer != null)
            {
                // Compared with layered itself, so a layer that is its own layer returns its
                // FillStyle instead of recursing.
                if (layer != layered)
                {
                    return GetFillStyle(layer, overrider);
                }
                return layer.FillStyle;
            }

            return FillStyle.Opaque;
        }

        /// <summary>
        /// Gets the fill style of the given evaluation.
        /// This method hooks into IHasFillStyle and ILayer. (overrides ignored at the moment).
        /// </summary>
        /// <param name="layered">Evaluation to check visibility for</param>
        /// <param name="overrider">Visual overrides (optional)</param>
        /// <returns>null if overrides don't say anything about visibility</returns>
        public static FillStyle? GetFillStyleOverride(IHasLayer layered, IHasVisualOverride overrider)
        {
            // The overrider is not consulted. Fill style comes only from the master's
            // IHasFillStyle.
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			var hasFillStyle = layered as IHasFillStyle;
            if (hasFillStyle != null)
            {
                return hasFillStyle.OverrideFillStyle;
            }
            return null;
        }

        public static void SetFillStyle(IHasLayer layered, FillStyle? fillStyle, IHasVisualOverride overrides)
        {
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			var hasFillStyle = layered as IHasFillStyle;
            if (hasFillStyle != null)
            {
                hasFillStyle.OverrideFillStyle = fillStyle;
            }
            else
            {
                var lo = layered as ILayer;
                // A layer's base fill style cannot be cleared, so null is ignored.
                if (lo != null && fillStyle != null)
                {
                    lo.FillStyle = fillStyle.Value;
                }
            }
        }

        public static LineWeight GetLineWeightOverride(IHasLayer layered, IHasVisualOverride overrider)
        {
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			// With an overrider, its attribute table takes precedence. LineWeight.None is returned
			// when nothing applies, and callers test it with IsValid.
			if (overrider != null && useVisualOverrides)
            {
                return GetMasterOverride<LineWeightAttribute, IHasLineWeight, LineWeight>(
                    overrider.AttributeTable, layered,
                    a => a.LineWeight, l => l.OverrideLineWeight);
            }

            var hasLineWeight = layered as IHasLineWeight;
            if (hasLineWeight != null)
            {
                return hasLineWeight.OverrideLineWeight;
            }
            return LineWeight.None;
        }

        public static ILineStyle GetLineStyleOverride(this IHasLayer layered, IHasVisualOverride overrider = null)
        {
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			if (overrider != null && useVisualOverrides)
            {
                return GetMasterOverride<LineStyleAttribute, IHasLineStyle, ILineStyle>(
                    overrider.AttributeTable, layered,
                    a => a.LineStyle, l => l.OverrideLineStyle);
            }

            var hasLineStyle = layered as IHasLineStyle;
            if (hasLineStyle != null)
            {
                return hasLineStyle.OverrideLineStyle;
            }
            return null;
        }

        public static void SetLineStyle(IHasLayer layered, ILineStyle style, IHasVisualOverride overrides)
        {
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			if (overrides != null && useVisualOverrides)
            {
                SetMasterOverride<IHasLineStyle, ILineStyle, LineStyleAttribute>(layered, style, style == null ? overrides.AttributeTable : overrides.DemandAttributeTable(),
                    style == null ? null : new LineStyleAttribute(style), (l, s) => l.OverrideLineStyle = s);
            } else
            {
                // A concrete style sets the base LineStyle. Null clears only the override
                // property.
                if (style != null)
                {
                    layered.LineStyle = style;
                }
                else
                {
                    var hasLineStyle = layered as IHasLineStyle;
                    if (hasLineStyle != null)
                    {
                        hasLineStyle.OverrideLineStyle = style;
                    }
                }
            }
        }

        public static void SetLineWeight(IHasLayer layered, LineWeight weight, IHasVisualOverride overrides)
        {
            layered = GetMaster(layered);

			bool hasOccurrenceVisibility, useVisualOverrides;
			HasOccurrenceVisibilityAndUsesVisualOverrides(layered, out hasOccurrenceVisibility, out useVisualOverrides);

			if (overrides != null && useVisualOverrides)
            {
                // An invalid weight acts as clear. It reads the existing table and passes no
                // attribute, so nothing new is created.
                SetMasterOverride<IHasLineWeight, LineWeight, LineWeightAttribute>(layered, weight, weight.IsValid ? overrides.DemandAttributeTable() : overrides.AttributeTable,
                    weight.IsValid ? new LineWeightAttribute(weight) : null, (l, s) => l.OverrideLineWeight = s);
            }
            else
            {
                // A valid weight sets the base LineWeight. An invalid one is written to the
                // override property, where it is read as no override.
                if (weight.IsValid)
                {
                    layered.LineWeight = weight;
                }
                else
                {
                    var hasLineWeight = layered as IHasLineWeight;

                    if (hasLineWeight != null)
                    {
                        hasLineWeight.OverrideLineWeight = weight;
                    }
                }
            }
        }

        public static bool GetEffectiveLineWeight(IHasLayer layered, IHasVisualOverride overrides, out double lineWeight, out double? secondaryLineWeight, out double trimBack)
        {
            return GetEffectiveLineWeight(layered, overrides, DetailSettingsHelper.GetSettings(layered), out lineWeight, out secondaryLineWeight, out trimBack);
        }

        public static bool GetEffectiveLineWeight(IHasLayer layered, IHasVisualOverride overrides, IDetailSettings settings, out double lineWeight, out double? secondaryLineWeight, out double trimBack)
        {
            // The layer fallback is always enabled, so the effective weight inherits from the
            // layer.
            var lw = GetLineWeight(layered, overrides, true);
            return LineWeight.TryGetEffectiveLineWeight(settings, lw, out lineWeight, out secondaryLineWeight, out trimBack);
        }

        public static bool GetEffectiveLineWeight(
            IHasLayer layered,
            IHasVisualOverride overrides,
            double defaultMediumLineWeight,
            double defaultThickLineWeight,
            double defaultThinLineWeight,
            out double lineWeight,
            out double? secondaryLineWeight
            )
        {
            var lw = GetLineWeight(layered, overrides, true);
            return LineWeight.TryGetEffectiveLineWeight(
                lw,
                defaultMediumLineWeight,
                defaultThickLineWeight,
                defaultThinLineWeight,
                out lineWeight,
                out secondaryLineWeight);
        }

        public static ILineStyle GetLineStyle(IHasLayer layered, IHasVisualOverride overrider)
        {
            var ls = GetLineStyleOverride(layered, overrider);
            if (ls != null)
            {
                return ls;
            }

            var layer = layered.Layer;
            if (layer != null)
            {
                // Same self-layer guard as GetFillStyle, to avoid endless recursion.
                if (layer != layered)
                {
                    return GetLineStyle(layer, overrider);
                }
            }
            return layered.LineStyle;
        }

        public static LineWeight GetLineWeight(IHasLayer layered, IHasVisualOverride overrider, bool fallbackToLayer)
        {
            var lw = GetLineWeightOverride(layered, overrider);

            // An invalid weight means no override, so resolution continues down the fallback
            // chain.
            if (lw.IsValid)
            {
                return lw;
            }

            if (fallbackToLayer)
            {
                var layer = layered.Layer;
                if (layer != null)
                {
                    if (layer != layered)
                    {
                        return GetLineWeight(layer, overrider, fallbackToLayer);
                    }
                }
            }

            return layered.LineWeight;
        }

        public static ILayer GetLayer(IHasLayer layered)
        {
            layered = GetMaster(layered);
            return layered.Layer;
        }

        public static void SetLayer(IHasLayer layered, ILayer layer)
        {
            layered = GetMaster(layered);
            layered.Layer = layer;
        }

        /// <summary>
        /// Gets visual properties that are directly applied to the given evaluation.
        /// </summary>
        /// <param name="layered">Evaluation to retrieve properties for; visual
        /// properties can be specified directly on an occurrence or its master</param>
        /// <returns>Returns the visual overrides that have been applied to the given evaluation.</returns>
        public static VisualProperties GetOverrideVisualProperties(IHasLayer layered)
        {
            layered = GetMaster(layered);
            VisualProperties vp = new VisualProperties();

            // Only master-level values are read here. Attribute-table and view-specific overrides
            // are not included.
            var hasInterpolatedColor = layered as IHasMasterColor;
            if (hasInterpolatedColor != null)
                vp.Color = hasInterpolatedColor.MasterOverrideColor;

            var hasFillStyle = layered as IHasFillStyle;
            if (hasFillStyle != null)
                vp.FillStyle = hasFillStyle.OverrideFillStyle;

            var hasVisibility = layered as IHasMasterVisibility;
            if (hasVisibility != null)
                vp.IsVisible = hasVisibility.MasterOverrideVisibility;

            return vp;
        }

        /// <summary>
        /// Gets the current update state of the visual overrides for the given evaluation.
        /// </summary>
        /// <remarks>
        /// Implementations of <see cref="IVisualOverrideChangeListener"/> can use the
        /// returned object to handle properly updating an evaluation tree after that visual
        /// override changes.
        /// </remarks>
        /// <seealso cref="VisualOverrideGlobalUpdateState.MarkChildForUpdate"/>
        /// <seealso cref="VisualOverrideGlobalUpdateState.MarkAllChildrenForUpdate"/>
        /// <seealso cref="VisualOverrideGlobalUpdateState.Commit(uint, NotifyGeometryChange)"/>
        public static IUpdateState GetOverrideUpdateState(IHasVisualOverride overrider)
        {
            if (overrider == null)
            {
                return null;
            }
            return overrider.OverrideUpdateState;
        }

        public static bool ViewSpecificOverrideStateHasOverride(ViewSpecificOverrideState state)
        {
            // True if either Blanked or ForceVisible is set. Other flags alone do not count as an
            // override.
            return (state & (ViewSpecificOverrideState.Blanked | ViewSpecificOverrideState.ForceVisible)) != 0;
        }

        /// <summary>
        /// Finds the current IHasVisualOverride being used from the specified <see cref="IEvaluation"/> and its parents.
        /// </summary>
        public static IHasVisualOverride GetEvaluationParentWithOverrides(IEvaluation eval)
        {
            var occ = eval as Occurrence;
            if (occ != null)
            {
                IList<IInstance> instances = occ.PathToMaster;
                // Instances are searched from the last in the path to the first, and the first
                // overrider found wins. The eval's own parents are searched only if none is found.
                for (int i = instances.Count - 1; i >= 0; i--)
                {
                    var instance = instances[i];
                    var result = GetEvaluationParentWithOverrides(instance);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            while (eval != null)
            {
                var withOverride = eval as IHasVisualOverride;
                if (withOverride != null)
                {
                    return withOverride;
                }
                eval = eval.Parent;
            }
            return null;
        }

        public static IHasVisualOverride GetVisualOverride(IHasVisualOverrideProvider provider)
        {
            if (provider == null)
            {
                return null;
            }
            return provider.VisualOverrides;
        }
        
        
        public static void SetSkipClip(IEvaluation eval)
        {
            GetPresentation(eval.Context).DemandAttributeTable().SetAttribute(
                eval, SkipClipAttribute.Instance);
        }

        public static bool GetSkipClip(IEvaluation eval)
        {
            bool result = false;
            if (eval != null)
            {
                var attrTable = GetPresentation(eval.Context).AttributeTable;
                if(attrTable != null)
                {
                    if (attrTable.GetAttribute<SkipClipAttribute>(eval) != null)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        public static void RemoveSkipClip(IEvaluation eval)
        {
            if (eval != null)
            {
                var attrTable = GetPresentation(eval.Context).AttributeTable;
                if (attrTable != null)
                {
                    attrTable.Remove(eval, SkipClipAttribute.Instance);
                }
            }
        }

        public static void SetDatumPlaneAttribute(IEvaluation eval, DatumPlaneGraphicsAttribute.State state, ColorValue fillColor, ColorValue outlineColor, ColorValue clipFaceColor)
        {
            if (eval != null)
            {
                IAttributeTable table = GetPresentation(eval.Context).DemandAttributeTable();
                DatumPlaneGraphicsAttribute att = table.GetAttribute<DatumPlaneGraphicsAttribute>(eval);
                if (att == null)
                {
                    // The first graphics for this eval create the attribute. Later calls merge in,
                    // and the table is written back only when AddGraphics reports a change.
                    att = new DatumPlaneGraphicsAttribute(state, fillColor, outlineColor, clipFaceColor);
                    table.SetAttribute(eval, att);
                }
                else if (att.AddGraphics(state, fillColor, outlineColor, clipFaceColor))
                {
                    table.SetAttribute(eval, att);
                }
            }
        }

        public static bool GetDatumPlaneAttribute(IEvaluation eval, out DatumPlaneGraphicsAttribute att)
        {
            att = null;
            if (eval != null)
            {
                IAttributeTable table = GetPresentation(eval.Context).AttributeTable;
                if (table != null)
                {
                    att = table.GetAttribute<DatumPlaneGraphicsAttribute>(eval);
                }
            }
            return att != null;
        }

        public static void RemoveDatumPlaneAttribute(IEvaluation eval, DatumPlaneGraphicsAttribute.State state)
        {
            if (eval != null)
            {
                IAttributeTable table = GetPresentation(eval.Context).AttributeTable;
                if (table != null)
                {
                    DatumPlaneGraphicsAttribute att = table.GetAttribute<DatumPlaneGraphicsAttribute>(eval);
                    if (att != null)
                    {
                        // All, or a state equal to the whole stored state, removes the attribute.
                        // Otherwise only that state is taken out and the attribute is stored
                        // again.
                        if (state == DatumPlaneGraphicsAttribute.State.All || att.GraphicsState == state)
                        {
                            table.Remove(eval, att);
                        }
                        else if (att.RemoveGraphics(state))
                        {
                            table.SetAttribute(eval, att);
                        }
                    }
                }
            }
        }

        public static bool IsColorPreviewActive;
        /// <summary>
        /// While this is true, the preview dictionaries take precedence over stored colors in
        /// GetColor and GetColorOverride. The dictionaries must be non-null whenever this is set,
        /// because they are read without null checks.
        /// </summary>
        public static bool TryColorPreview;
        public static Dictionary<IEvaluation, ColorValue> LayerToColorPreview;
        public static Dictionary<IEvaluation, ColorValue> EvalToColorPreview;
        public static Dictionary<IEvaluation, PerfaceColorPreview> BodyToFaceColorPreview;
        public static Dictionary<IEvaluation, ColorValue> BodyToEdgeColorPreview;
        public static Dictionary<IEvaluation, Pair<int, ColorValue>[]> MeshToFacetColorPreview;
        public static HashSet<IEvaluation> EvalToFillStylePreview;

        /// <summary>
        /// Gets a cached visibility override for an evaluation, if one is available.
        /// </summary>
        public delegate bool GetCachedVisibleOverrideValue(IEvaluation eval, out bool? value);
    }
}
