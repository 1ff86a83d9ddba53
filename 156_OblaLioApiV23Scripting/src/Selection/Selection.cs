namespace OblaLio.Api.V23.Scripting.Selection
{
    using Session = OblaLio.UserInterface.Session;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text.RegularExpressions;

    using ScriptFoundation.Source;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.ScriptObject;
    using OblaLio.Commands.Scripting;
    using OblaLio.Scripting;
    using OblaLio.Scripting.Legacy;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using OblaLio.Api.V23.Scripting.Extensions;
    using OblaLio.Api.V23.Scripting.Helpers;

    using Geometry = OblaLio.Api.V23.Geometry;
    using Helix = Geometry.Helix;
    using Line = Geometry.Line;
    using LineSegment = Geometry.LineSegment;
    using Matrix = Geometry.Matrix;
    using Plane = Geometry.Plane;
    using Point = Geometry.Point;
    using Profile = Geometry.Profile;
    using Sphere = Geometry.Sphere;
    using DocumentHelper = OblaLio.Api.V23.Scripting.Helpers.DocumentHelper;
    using Group = OblaLio.Api.V23.Group;
    using IMeshPoint = OblaLio.IMeshPoint;

    /// <summary>
    /// Represents a collection of <see cref="IDocObject"/> instances.
    /// </summary>
    public class Selection : ISelection, Unsupported.IScriptSelection, IScriptSelectionBase, IScriptEvaluationSelection
    {
        /// <summary>
        /// The collection of selected <see cref="IDocObject"/> instances.
        /// </summary>
        public virtual ICollection<IDocObject> Items { get; protected set; } = new List<IDocObject>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Selection"/> class.
        /// </summary>
        public Selection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Selection"/> class to contain the specified evaluations.
        /// </summary>
        /// <param name="evals">
        /// The <see cref="IDocObject"/> instances.
        /// </param>
        internal Selection(ICollection<IDocObject> evals)
        {
            Items = new List<IDocObject>();

            foreach (var ieval in evals)
            {
                // A beam with a resolvable segment is replaced by its wrapped segment. Otherwise
                // the beam itself is kept. This constructor does not check IsDeleted, unlike the
                // private ones below.
                if (ieval is IBeam beam && BeamReferenceHelper.TryGetSegmentFromBeam(BeamGeneral.Unwrap("beam", beam), out ISegment segment))
                {
                    Items.Add(DocObjectGeneral.Wrap(segment));
                }
                else
                {
                    Items.Add(ieval);
                }
            }
        }

        /// <summary>
        /// Converts the specified <see cref="IDocObject"/> to a <see cref="Selection"/>.
        /// </summary>
        /// <param name="docObject">
        /// The document object to convert.
        /// </param>
        /// <returns>
        /// The <see cref="Selection"/>.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection Create(IDocObject docObject)
        {
            return new Selection(docObject);
        }

        /// <summary>
        /// Creates a selection from the specified <see cref="IDocObject"/>s.
        /// </summary>
        /// <param name="docObjects">The <see cref="IDocObject"/>s from which to create the selection.</param>
        /// <returns>A selection containing the specified <see cref="IDocObject"/>s.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection Create(IEnumerable<IDocObject> docObjects)
        {
            return new Selection(docObjects);
        }
        
        /// <summary>
        /// Converts the specified object or collection of objects to a <see cref="Selection"/>.
        /// </summary>
        /// <param name="selectableObjects">
        /// The document object to convert.
        /// </param>
        /// <returns>
        /// The <see cref="Selection"/>.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByObjects(object selectableObjects)
        {
            // The Set removes duplicates when the same object arrives through several routes, such
            // as an id and a variable.
            var evalSet = new Set<IDocObject>();
            FindSelection(selectableObjects, evalSet);

            return new Selection(evalSet.ToList());
        }

        /// <summary>
        /// Finds the selection in the specified set of objects.
        /// </summary>
        /// <param name="selectableObjects">The set of objects to search in.</param>
        /// <param name="set">The set to store the found selection in.</param>
        private static void FindSelection(object selectableObjects, Set<IDocObject> set)
        {
            if (selectableObjects == null)
            {
                return;
            }

            // All three smart-variable forms are unwrapped recursively, so a variable holding a
            // collection or another variable still resolves down to doc objects.
            if (selectableObjects is IScriptSmartVariable variable)
            {
                FindSelection(variable.Item, set);
                return;
            }

            if (selectableObjects is ISmartVariableWrapper wrapper)
            {
                FindSelection(wrapper.SmartVariable.Item, set);
                return;
            }

            if (selectableObjects is ISmartVariable_Legacy legacyVariable)
            {
                FindSelection(legacyVariable.Item, set);
                return;
            }

            if (selectableObjects is IDocObject ieval)
            {
                set.Add(ieval);
                return;
            }

            // A string is treated as an id. An id that resolves to nothing is dropped silently
            // here, whereas CreateByIds throws for it.
            if (selectableObjects is string id)
            {
                var evaluation = SelectionHelper.GetFromId(id);

                if (evaluation != null)
                {
                    set.Add(DocObjectGeneral.Wrap(evaluation));
                }

                return;
            }

            // Nested selections contribute their items directly, without further recursion.
            if (selectableObjects is ISelection selection)
            {
                set.AddRange(selection.Items);
                return;
            }

            // Other values that are not collections, such as numbers, are ignored without error.
            if (selectableObjects is ICollection collection)
            {
                foreach (var obj in collection)
                {
                    FindSelection(obj, set);
                }
            }
        }
        
        /// <summary>
        /// Creates an empty selection.
        /// </summary>
        /// <returns>
        /// A new instance of the <see cref="Selection"/> class that is empty.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection Empty()
        {
            return new Selection();
        }
        
        /// <summary>
        /// Creates a selection from the specified array of doc objects.
        /// </summary>
        /// <param name="docObjects">An array of doc objects to select.</param>
        /// <returns>A new selection containing the specified doc objects.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection Create(params IDocObject[] docObjects)
        {
            return new Selection(docObjects);
        }

        /// <summary>
        /// Creates a selection from the evaluations associated with the specified smart variables.
        /// </summary>
        /// <param name="smartVariables">The smart variables.</param>
        /// <returns>A <see cref="Selection"/> containing the evaluations from the specified smart variables.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection Create(params IScriptSmartVariable[] smartVariables)
        {
            var docObjects = new List<IDocObject>();

            // The resolve context is swapped to a fresh SearchContext while the variables are
            // read. The finally block restores the caller's context even when an item is not a doc
            // object and an exception is thrown.
            var oldSearchContext = SmartVariableResolveManager.Instance.CurrentContext;
            try
            {
                SmartVariableResolveManager.Instance.CurrentContext = new SearchContext();
                foreach (var sv in smartVariables)
                {
                    if (sv.Item is ICollection collection)
                    {
                        foreach (var e in collection)
                        {
                            // A collection containing any item that is not a doc object aborts the
                            // whole call; no partial selection is returned.
                            if(!(e is IDocObject ev))
                                throw new EmptySelectionException();

                            docObjects.Add(ev);
                        }
                    }
                    else
                    {
                        if(!(sv.Item is IDocObject ev))
                            throw new EmptySelectionException();

                        docObjects.Add(ev);
                    }
                }
            }
            finally
            {
                SmartVariableResolveManager.Instance.CurrentContext = oldSearchContext;
            }

            return new Selection(docObjects);
        }

        /// <summary>
        /// Creates the union of the specified selections.
        /// </summary>
        /// <param name="selection">The selections to combine.</param>
        public static ISelection Union(params ISelection[] selection) {
            // Hash-based union: duplicates across the inputs collapse, and the input order is not
            // preserved.
            HashSet<IDocObject> set = new HashSet<IDocObject>();
            foreach (ISelection select in selection) {
                set.AddRange(select.Items);
            }
            return new Selection(set);
        }
        
        /// <summary>
        /// The first selection seeds the set and each later one narrows it. With a single argument,
        /// the result is that selection's distinct items.
        /// </summary>
        public static ISelection Intersection(params ISelection[] selection) {
            HashSet<IDocObject> set = null;
            foreach (ISelection select in selection) {
                if (set == null) {
                    set = new HashSet<IDocObject>(select.Items);
                } else {
                    set.IntersectWith(select.Items);
                }
            }
            return new Selection(set);
        }

        /// <summary>
        /// Only items of "from" survive. Items present only in "remove" are ignored.
        /// </summary>
        public static ISelection Difference(ISelection from, ISelection remove) {
            HashSet<IDocObject> set = new HashSet<IDocObject>(from.Items);
            foreach (var selectionItem in remove.Items) {
                set.Remove(selectionItem);
            }
            return new Selection(set);
        }

        /// <summary>
        /// Creates a selection from smart variable wrappers.
        /// </summary>
        /// <param name="smartVariableWrappers">The smart variable wrappers.</param>
        [CanRenderPrimitiveMethod]
        public static Selection Create(params ISmartVariableWrapper[] smartVariableWrappers)
        {
            return Create(smartVariableWrappers.Select(s => s.SmartVariable).ToArray());
        }

        /// <summary>
        /// Creates a selection from legacy smart variables.
        /// </summary>
        /// <param name="smartVariables">The smart variables.</param>
        /// <returns>A <see cref="Selection"/> containing the evaluations from the specified smart variables.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection Create(params ISmartVariable_Legacy[] smartVariables)
        {
            List<IDocObject> docObjects = new List<IDocObject>();

            foreach (ISmartVariable_Legacy sv in smartVariables)
            {
                var item = sv.Item;

                if (item is ICollection collection)
                {
                    foreach (var e in collection)
                    {
                        IDocObject ieval = e as IDocObject;

                        if (ieval == null)
                            throw new EmptySelectionException();

                        // Deleted objects are rejected up front with the offending object
                        // attached, so the script reports which item was stale.
                        if (ieval.IsDeleted)
                            throw new EmptySelectionException(ieval);

                        docObjects.Add(ieval);
                    }
                }
                else
                {
                    IDocObject ieval = item as IDocObject;

                    if (ieval == null)
                        throw new EmptySelectionException();

                    if (ieval.IsDeleted)
                        throw new EmptySelectionException(ieval);

                    docObjects.Add(ieval);
                }
            }

            return new Selection(docObjects);
        }

        /// <summary>
        /// Creates a selection from a list of evaluation ids.
        /// </summary>
        /// <param name="ids">The IDs of objects to be selected.</param>
        ///
        /// <returns>A selection containing objects with the specified IDs.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByIds(params string[] ids)
        {
            ICollection<IEvaluation> evals = new Collection<IEvaluation>();

            foreach (string id in ids)
            {
                IEvaluation evaluation = SelectionHelper.GetFromId(id);

                if (evaluation != null)
                {
                    evals.Add(evaluation);
                }
                else
                {
                    // Any unresolved id throws. One bad id fails the whole call instead of being
                    // skipped.
                    throw new EmptySelectionException(id);
                }
            }

            return new Selection(DocObjectGeneral.Wrap(evals));
        }

        /// <summary>
        /// Creates a selection from the specified id collection. 
        /// In addition to the selected items, it also returns all associated items from the specified id.
        /// </summary>
        /// <param name="ids">The identifier collection.</param>
        /// <returns>
        /// A selection containing objects with the specified IDs and any associated items.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByIdsWithSurvivors(ICollection<string> ids)
        {
            List<IEvaluation> evals = new List<IEvaluation>();

            foreach (var id in ids)
            {
                // Ids that resolve to null are skipped. Each id may expand to several surviving
                // evaluations.
                var eval = SelectionHelper.GetFromIdWithSurvivors(id);

                if (eval != null)
                {
                    evals.AddRange(eval);
                }
            }

            return new Selection(DocObjectGeneral.Wrap(evals));
        }

        /// <summary>
        /// Creates a selection from the specified id collection. 
        /// In addition to the selected items, it also returns all associated items from the specified id.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// A selection containing objects with the specified IDs and any associated items.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByIdsWithSurvivors(params string[] ids)
        {
            return CreateByIdsWithSurvivors(ids.ToList());
        }
        
        /// <summary>
        /// Finds the selection by the specified name in the part tree.
        /// </summary>
        /// <param name="currentPart">The current part to start searching in.</param>
        /// <param name="names">The names to search for.</param>
        /// <param name="evals">The set of evaluations to populate.</param>
        private static void FindByName(IPart currentPart, string[] names, HashSet<IDocObject> evals)
        {
            // The part is tested against the names too, which lets a component's content part be
            // selected by name.
            if (names.Contains(currentPart.GetName()))
            {
                evals.Add(currentPart);
            }

            foreach (var child in currentPart.GetChildren<IDocObject>())
            {
                // Children are matched on their master's name, so every occurrence of a named
                // master is selected. The recursion into component content then repeats the match
                // inside each component.
                if (child.GetMaster() is IHasName nameHolder &&
                    names.Contains(nameHolder.Name))
                {
                    evals.Add(child);
                }

                if (child is IComponent component)
                {
                    FindByName(component.Content, names, evals);
                }
            }
        }

        /// <summary>
        /// Creates a selection from the specified list of names.
        /// </summary>
        /// <param name="names">An array of names to match for selection.</param>
        /// <returns>A selection containing objects whose names match the provided names.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByNames(params string[] names)
        {
            IPart rootPart = DocumentHelper.GetRootPart();
            var set = new HashSet<IDocObject>();

            FindByName(rootPart, names, set);

            // An empty result comes back as Empty(), so no exception is raised when nothing
            // matches.
            if (set.Count > 0)
            {
                return new Selection(set);
            }

            return Empty();
        }

        /// <summary>
        /// Creates a selection containing all available objects.
        /// </summary>
        /// <returns>A selection containing all available objects.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection SelectAll(ISelection seed = null)
        {
            // Reading every object must happen on the main thread inside a temporary write block.
            // A null seed asks the record manager for all objects without a seed.
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() =>
                {
                    var evals = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionAll(seed == null ? null : seed.GetEvaluations());
                    return new Selection(DocObjectGeneral.Wrap(evals));
                });
            });
        }

        /// <summary>
        /// Creates a new instance of <see cref="Selection"/> based on the provided groups.
        /// </summary>
        /// <param name="groupNames">The group names.</param>
        /// <returns>
        /// A new instance of <see cref="Selection"/> containing objects from the specified group primary selection.
        /// All versions of an equivalent occurrence are selected together.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByGroups(params string[] groupNames)
        {
            return CreateByGroups(SelectionType.Primary, groupNames);
        }

        /// <summary>
        /// Creates a new instance of <see cref="Selection"/> based on the provided visibility.
        /// </summary>
        /// <param name="visible">Boolean.</param>
        /// <returns>
        /// A new instance of <see cref="Selection"/> containing objects that are/n't visible.
        /// </returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByVisibility(bool visible)
        {
            DocumentHelper.GetRootPart();
            var set = new HashSet<IDocObject>();
            // Only direct children of the root part are considered; objects inside components are
            // not visited.
            foreach (var child in DocumentHelper.GetRootPart().GetChildren<IDocObject>())
            {
                // Visibility here honours the active window's visual overrides, unlike IsVisible
                // below, which passes null.
                if (child is IHasVisibility && visible == (child.RemoveWrapper() as OblaLio.IHasVisibility).IsVisible(InteractionWindow.ActiveWindow.VisualOverrides))
                {
                    set.Add(child);
                }
            }

            if (set.Count > 0)
            {
                return new Selection(set);
            }

            return Empty();
        }

        /// <summary>
        /// Creates a new <see cref="Selection"/> instance containing the primary or secondary selection of the specified groups.
        /// All versions of an equivalent occurrence are selected together.
        /// </summary>
        /// <param name="type">The selection type.</param>
        /// <param name="groupNames">The collection of names.</param>
        /// <returns>A new <see cref="Selection"/> instance containing evaluations from the groups.</returns>
        [CanRenderPrimitiveMethod]
        public static Selection CreateByGroups(SelectionType type, params string[] groupNames)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // Two stored-selection tables are searched: the window document's table, with no
                // part, and the current part's table. Groups from the current part are mapped to
                // equivalent occurrences.
                var storedSelTables = new[]
                {
                    new Tuple<IEvalSpace, IStoredSelectionTable>(null, StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.Object)),
                    new Tuple<IEvalSpace, IStoredSelectionTable>(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart))
                };
                
                var result = new HashSet<IDocObject>();
                
                foreach (var groupName in groupNames)
                {
                    foreach (var (fromPart, storedSelTable) in storedSelTables)
                    {
                        // A missing table is skipped, so a group absent from either scope still
                        // yields whatever the other scope provides.
                        if (storedSelTable == null)
                        {
                            continue;
                        }

                        // Only the first group whose name matches is used in each table.
                        var sel = storedSelTable.GetChildren<IStoredSelection>().FirstOrDefault(selection => selection.GetName(true) == groupName);
                        if (sel == null)
                        {
                            continue;
                        }

                        if (type == SelectionType.Primary)
                        {
                            var primarySelection = sel.PrimarySelection;
                            
                            if (fromPart != null)
                            {
                                // This maps the stored members onto every equivalent occurrence
                                // under the current part, so all versions of one occurrence are
                                // selected together.
                                primarySelection = OblaLio.Occurrence.GetEquivalentOccurrences(fromPart, primarySelection);
                            }
                            
                            // ReSharper disable once PossibleMultipleEnumeration
                            if (primarySelection.Any())
                            {
                                result.AddRange(DocObjectGeneral.Wrap(primarySelection));
                            }
                        }
                        else
                        {
                            var secondarySelection = sel.SecondarySelection;
                            
                            if (fromPart != null)
                            {
                                secondarySelection = OblaLio.Occurrence.GetEquivalentOccurrences(fromPart, secondarySelection);
                            }
                            
                            if (secondarySelection.Any())
                            {
                                result.AddRange(DocObjectGeneral.Wrap(secondarySelection));
                            }
                        }
                    }
                }

                // Groups that are unknown or empty give an empty selection, never an exception.
                if (result.Count == 0)
                {
                    return new Selection();
                }

                return new Selection(result);
            });
        }

        /// <summary>
        /// Creates a new group and adds the objects.
        /// </summary>
        /// <param name="name">The name of the new group.</param>
        /// <param name="part">The part to create the group in.</param>
        /// <returns>The created group.</returns>
        public Group CreateAGroup(string name, Part part = null)
        {
            if (part == null)
            {
                // With no part given, the active context's root is used. A root that is not a Part
                // leaves part null, and that null is passed on to Group.Create.
                part = Window.ActiveWindow.ActiveContext.Root as Part;
            }

            return Group.Create(part, name, Items);
        }

        /// <summary>
        /// Gets a superset selection of the related edges, faces, and bodies of the specified ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// A selection containing objects of the provided IDs or null if none found.
        /// </returns>
        public static ISelection FindConnection(ICollection<string> ids)
        {
            var evals = SelectionMethods.GetEvaluations(CreateByIdsWithSurvivors(ids));
            var evalSet = new Set<IEvaluation>(evals);

            // An empty id list, or one whose first id is null, yields null rather than an empty
            // selection. The survivor lookup above has already run by this point.
            if (ids.FirstOrDefault() == null)
            {
                return null;
            }

            int maxCount = 0;
            Set<IEvaluation> maxEvals = new Set<IEvaluation>();

            foreach (var item in evals)
            {
                // The value -2 is passed to ConnectionHelper as given; its meaning is defined
                // there.
                var eds = ConnectionHelper.GetConnections(item, -2);

                foreach (var ed in eds)
                {
                    var edsSet = new Set<IEvaluation>(ed);

                    // The set from each connection group is compared with the seed set. The group
                    // with the largest count wins. On a tie, the group with fewer members wins.
                    var missing = evalSet ^ edsSet;
                    if (missing.Count == maxCount)
                    {
                        if (maxEvals.Count == 0 || maxEvals.Count > ed.Count)
                        {
                            maxCount = missing.Count;
                            maxEvals = ed;
                            // This is an early exit once the count equals the number of requested
                            // ids and the group is the same size as the seed set. No later group
                            // can then improve the result.
                            if (missing.Count == ids.Count && maxEvals.Count == evalSet.Count)
                            {
                                return new Selection(DocObjectGeneral.Wrap(ed));
                            }
                        }
                    }

                    if (missing.Count > maxCount)
                    {
                        maxCount = missing.Count;
                        maxEvals = ed;
                        if (missing.Count == ids.Count && maxEvals.Count == evalSet.Count)
                        {
                            return new Selection(DocObjectGeneral.Wrap(ed));
                        }
                    }
                }
            }

            if (maxCount > 0)
            {
                return new Selection(DocObjectGeneral.Wrap(maxEvals));
            }

            // Null, not Empty(), is returned when no group scored above zero. Callers must check
            // for null.
            return null;
        }
        
        /// <summary>
        /// Gets a superset selection of the related edges, faces, and bodies of the specified ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// A selection containing objects of the provided IDs or null if none found.
        /// </returns>
        public static ISelection FindConnection(params string[] ids)
        {
            return FindConnection(ids.ToList());
        }
        
        /// <summary>
        /// Clears the active selection.
        /// </summary>
        public static void Clear()
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // Both primary and secondary selections are replaced with empty lists in the
                // active design context.
                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection = new List<IEvaluation>();
                InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SecondarySelection = new List<IEvaluation>();
            });
        }

        /// <summary>
        /// Converts this selection to a selection of <see cref="ICollection{OblaLio.Api.V23.Scripting.Loop}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ILoopSelection ConvertToLoops()
        {
            return DoLoops(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of <see cref="ICollection{IDesignEdge}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IEdgeSelection ConvertToEdges()
        {
            return DoEdges(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of sketch curves (both free standing curves and those that are part of bodies). 
        /// <see cref="ICollection{OblaLio.Api.V23.IDesignCurve}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISketchCurveSelection ConvertToCurves()
        {
            return DoCurves(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of sketch constraints (dimensions). <see cref="ICollection{OblaLio.ISketchConstraint}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISketchConstraintSelection ConvertToSketchConstraints()
        {
            return DoConstraints(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of <see cref="ICollection{IDesignFace}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IFaceSelection ConvertToFaces()
        {
            return DoFaces(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of <see cref="ICollection{IDesignBody}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IBodySelection ConvertToBodies()
        {
            return DoBodies(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of <see cref="ICollection{IComponent}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IComponentSelection ConvertToComponents()
        {
            return DoComponents(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of <see cref="ICollection{IPart}"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IPartSelection ConvertToParts()
        {
            return DoParts(this.Items);
        }

        /// <summary>
        /// Converts this selection to a selection of elements that are adjacent to the input element. <see cref="IDocObject"/>.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISelection ConvertToAdjacent()
        {
            return DoAdjacent(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the objects with the specified name.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByName(string name)
        {
            return DoFilterByName(this.Items, name);
        }

        /// <summary>
        /// Filters the selection to only the objects with the specified name using a regex word match pattern.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByRegexName(string name)
        {
            return DoFilterByRegexName(this.Items, name);
        }

        /// <summary>
        /// Filters the selection to only the objects that are visible.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByVisible()
        {
            return DoFilterByVisible(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the objects that are hidden.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByHidden()
        {
            return DoFilterByHidden(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the faces.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IFaceSelection FilterFaces()
        {
            return DoFilterFaces(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the edges.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ICurveSelection FilterEdges()
        {
            return DoFilterEdges(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the bodies.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IBodySelection FilterBodies()
        {
            return DoFilterBodies(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the components.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IComponentSelection FilterComponents()
        {
            return DoFilterComponents(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the parts.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IPartSelection FilterParts()
        {
            return DoFilterParts(this.Items);
        }

        /// <summary>
        /// Filters the selection to only the objects within the specified bounding box or intersecting the bounding box.
        /// </summary>
        /// <param name="box">The bounding box to filter the selection by.</param>
        /// <returns>The filtered selection.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByBoundingBox(Box box)
        {
            return DoFilterByBox(this.Items, box);
        }

        /// <summary>
        /// Filters the selection to only the objects within 
        /// the specified bounding sphere or intersecting the bounding sphere.
        /// </summary>
        /// <param name="center">Center of the sphere.</param>
        /// <param name="radius">Radius of the sphere.</param>
        /// <returns>The filtered selection.</returns>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByBoundingSphere(Point center, double radius)
        {
            return DoFilterBySphere(this.Items, center, radius);
        }

        /// <summary>
        /// Filters the selection to only the edges.
        /// </summary>
        internal static ICurveSelection DoFilterEdges(ICollection<IDocObject> Items)
        {
            return new CurveSelection(new HashSet<IHasTrimmedCurve>(Items.OfType<IHasTrimmedCurve>()));
        }

        /// <summary>
        /// Changes the active selection in the active <see cref="DocumentWindow"/> to the current objects.
        /// </summary>
        public void SetActive()
        {
            var items = this.Items;

            List<IEvaluation> evals = new List<IEvaluation>();

            foreach (var item in items)
            {
                // Groups are expanded to their members, because the window selection accepts only
                // raw evaluations. Everything else is unwrapped to its evaluation.
                if (item is IGroup group)
                {
                    evals.AddRange(DocObjectGeneral.Unwrap("group", group.Members));
                }
                else
                {
                    evals.Add(item.RemoveWrapper());
                }
            }

            // Setting the window selection must run on the main thread. The evaluations are
            // gathered beforehand on the calling thread.
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return InteractionWindow.ActiveWindow.RootContext.Selection = evals;
            });
        }

        /// <summary>
        /// Adds the current objects to the active selection.
        /// </summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // The existing window selection and this selection are merged in a HashSet, so
                // objects already selected are not duplicated.
                var ieval = new HashSet<IEvaluation>(InteractionWindow.ActiveWindow.RootContext.Selection);
                ieval.UnionWith(SelectionMethods.GetEvaluations(this));
                InteractionWindow.ActiveWindow.RootContext.Selection = ieval;
            });
        }

        /// <summary>
        /// Changes the active secondary selection in the active <see cref="DocumentWindow"/> to the current objects.
        /// </summary>
        public void SetActiveSecondary()
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return InteractionWindow.ActiveWindow.RootContext.SecondarySelection = SelectionMethods.GetEvaluations(this);
            });
        }

        // handles loop selection from a selection of faces. 
        // if it's a multi-loop face then we need to break out the fact that there are a few loops on the face.
        internal static Dictionary<Modeler.Loop, List<IDesignEdge>> HandleLoops(ICollection<IDesignFace> faces)
        {
            Dictionary<Modeler.Edge, List<IDesignEdge>> edgeToDesignEdge = new Dictionary<Modeler.Edge, List<IDesignEdge>>();
            Dictionary<Modeler.Loop, List<IDesignEdge>> loopToDesignEdge = new Dictionary<Modeler.Loop, List<IDesignEdge>>();

            List<ICollection<IDesignEdge>> loopCollections = new List<ICollection<IDesignEdge>>();

            foreach (var face in faces)
            {
                foreach (var edge in face.Edges)
                {
                    List<IDesignEdge> edges;

                    // Design edges are grouped by their underlying modeler edge, so every design
                    // occurrence that shares a shape lands in one list.
                    if (!edgeToDesignEdge.TryGetValue(edge.Master.Shape, out edges))
                        edgeToDesignEdge[edge.Master.Shape] = edges = new List<IDesignEdge>();

                    edges.Add(edge);
                }

                // Loops are read from the master shape while the edge map holds occurrence edges.
                // A loop edge that no selected face supplied adds nothing.
                foreach (Modeler.Loop loop in face.Master.Shape.Loops)
                {
                    List<IDesignEdge> edges = new List<IDesignEdge>();

                    // Add the loop before iterating so the following reference is correct
                    loopCollections.Add(edges);
                    foreach (Modeler.Edge edge in loop.Edges)
                    {
                        List<IDesignEdge> designEdges;

                        if (edgeToDesignEdge.TryGetValue(edge, out designEdges))
                            edges.AddRange(designEdges);
                    }

                    // A loop reached from two selected faces overwrites the earlier entry, so each
                    // loop appears once in the result.
                    loopToDesignEdge[loop] = edges;
                }
            }

            return loopToDesignEdge;
        }

        // handles the selection of loops from a face or component or part selection.
        internal static ILoopSelection DoLoops(ICollection<IDocObject> Items)
        {
            List<IDesignFace> faces = new List<IDesignFace>();

            foreach (IDocObject item in Items)
            {
                IPart part = item as IPart;
                if (part != null)
                {
                    foreach (IDesignBody body in part.Bodies)
                    {
                        foreach (IDesignFace face in body.Faces)
                        {
                            faces.Add(face);
                        }
                    }

                    IEnumerable<IComponent> components = part.Components;

                    foreach (IComponent comp in components)
                    {
                        foreach (IDesignBody body in comp.GetAllBodies())
                        {
                            foreach (IDesignFace face in body.Faces)
                            {
                                faces.Add(face);
                            }
                        }
                    }

                    continue;
                }

                IComponent component = item as IComponent;
                if (component != null)
                {
                    foreach (IDesignBody body in component.GetAllBodies())
                    {
                        foreach (IDesignFace face in body.Faces)
                        {
                            faces.Add(face);
                        }
                    }

                    continue;
                }

                IDesignBody body1 = item as IDesignBody;
                if (body1 != null)
                {
                    foreach (IDesignFace face in body1.Faces)
                    {
                        faces.Add(face);
                    }

                    continue;
                }

                IDesignFace face1 = item as IDesignFace;
                if (face1 != null)
                {
                    faces.Add(face1);
                    continue;
                }

                // Edges and curves carry no loops and are skipped. Any other unmatched type is
                // also skipped silently.
                if (item is IDesignEdge || item is IDesignCurve)
                {
                    continue;
                }
            }

            Dictionary<Modeler.Loop, List<IDesignEdge>> loopDictionary = HandleLoops(faces);

            List<ILoopItem> loopItems = new List<ILoopItem>();
            foreach (KeyValuePair<Modeler.Loop, List<IDesignEdge>> pair in loopDictionary)
            {
                Modeler.Loop loop = pair.Key;
             
                // Each loop becomes one LoopItem. The list order follows the modeler's edge order
                // within the loop.
                LoopItem item = new LoopItem(pair.Value.ToList(), loop);
                loopItems.Add(item);
            }

            return new LoopSelection(loopItems);
        }

        /// <summary>
        /// Handles the selection of curves from a sketch, component, part, or body selection.
        /// </summary>
        /// <returns>Selection of curves from a sketch, component, part, or body selection.</returns>
        internal static ISketchCurveSelection DoCurves(ICollection<IDocObject> items)
        {
            HashSet<IDesignCurve> curves = new HashSet<IDesignCurve>();
            foreach (IDocObject item in items)
            {
                if (item is IDesignCurve curve)
                {
                    curves.Add(curve);
                    continue;
                }

                // A child of a curve, such as its end point, is promoted to its parent curve.
                if (item.Parent is IDesignCurve parentCurve)
                {
                    curves.Add(parentCurve);
                    continue;
                }

                // A dimension contributes the curves it references.
                if (item.RemoveWrapper() is ISketchConstraintProxy proxy)
                {
                    curves.AddRange(proxy.DimensionSelections.Select(p => DocObjectGeneral.Wrap(p.CurveEval) as IDesignCurve));
                    continue;
                }

                // Containers contribute every descendant curve. A leaf with none contributes
                // nothing.
                curves.AddRange(item.GetDescendants<IDesignCurve>());
            }

            return new SketchCurveSelection(curves);
        }

        /// <summary>
        /// Handles the selection of constraints from a sketch selection.
        /// </summary>
        /// <returns>Selection of constraints from a sketch selection.</returns>
        internal static ISketchConstraintSelection DoConstraints(ICollection<IDocObject> items)
        {
            HashSet<IDocObject> constraints = new HashSet<IDocObject>();
            HashSet<IDesignCurve> curves = new HashSet<IDesignCurve>();

            foreach (IDocObject item in items)
            {
                if (item is IDesignCurve curve)
                {
                    curves.Add(curve);
                    continue;
                }

                if (item.Parent is IDesignCurve parentCurve)
                {
                    curves.Add(parentCurve);
                    continue;
                }

                // Dimensions that were selected directly are kept as they are. Selected curves
                // contribute all constraints attached through their curve proxies.
                if (item.RemoveWrapper() is ISketchConstraintProxy proxy)
                {
                    constraints.Add(DocObjectGeneral.Wrap(proxy));
                    continue;
                }

                curves.AddRange(item.GetDescendants<IDesignCurve>());
            }

            foreach (var sketchCurve in DesignCurveGeneral.Unwrap("curves", curves))
            {
                // Curves without proxies carry no constraints and are skipped.
                if (sketchCurve.CurveProxies == null || !sketchCurve.CurveProxies.Any())
                    continue;

                foreach (var curveProxy in sketchCurve.CurveProxies)
                {
                    foreach (var constraintProxy in ((ISketchCurveProxy)curveProxy).ConstraintProxies)
                    {
                        constraints.Add(DocObjectGeneral.Wrap(constraintProxy));
                    }
                }
            }

            return new SketchConstraintSelection(constraints);
        }

        /// <summary>
        /// Handles the selection of edges from a face, edge, part, body or component selection.
        /// </summary>
        /// <returns>Selection of edges from a face, edge, part, body or component selection.</returns>
        internal static IEdgeSelection DoEdges(ICollection<IDocObject> Items)
        {
            HashSet<IDesignEdge> edges = new HashSet<IDesignEdge>();

            foreach (IDocObject item in Items)
            {
                IPart part = item as IPart;
                if (part != null)
                {
                    foreach (IDesignBody body in part.Bodies)
                    {
                        foreach (IDesignEdge edge in body.Edges)
                        {
                            edges.Add(edge);
                        }
                    }

                    foreach (IComponent comp in part.Components)
                    {
                        foreach (IDesignBody body in comp.GetAllBodies())
                        {
                            foreach (IDesignEdge edge in body.Edges)
                            {
                                edges.Add(edge);
                            }
                        }
                    }

                    continue;
                }

                IComponent component = item as IComponent;
                if (component != null)
                {
                    foreach (IDesignBody body in component.GetAllBodies())
                    {
                        foreach (IDesignEdge edge in body.Edges)
                        {
                            edges.Add(edge);
                        }
                    }

                    continue;
                }

                IDesignFace face = item as IDesignFace;
                if (face != null)
                {
                    foreach (IDesignEdge edge in face.Edges)
                    {
                        edges.Add(edge);
                    }

                    continue;
                }

                IDesignBody body1 = item as IDesignBody;
                if (body1 != null)
                {
                    foreach (IDesignEdge edge in body1.Edges)
                    {
                        edges.Add(edge);
                    }

                    continue;
                }

                IDesignEdge edge1 = item as IDesignEdge;
                if (edge1 != null)
                {
                    edges.Add(edge1);
                    continue;
                }

                if (item is IDesignCurve)
                {
                    continue;
                }
            }

            return new EdgeSelection(edges);
        }

        /// <summary>
        /// Handles the selection of elements that match a name, comparing them to instance name instead of occurrence name.
        /// </summary>
        /// <returns>Selection of elements that match a certain name.</returns>
        internal static ISelection DoFilterByName(ICollection<IDocObject> Items, string name)
        {
            HashSet<IDocObject> evals = new HashSet<IDocObject>();
            foreach (var eval in Items)
            {
                // This compares the master's name with exact, case-sensitive ordinal equality.
                // Objects whose master has no name never match.
                if (eval.Master is IHasName named && named.Name.Equals(name))
                {
                    evals.Add(eval);
                }
            }

            return Create(evals);
        }

        /// <summary>
        /// Handles the selection of elements that match a name via regex pattern.
        /// </summary>
        /// <returns>Selection of elements that match a certain name using a regex pattern.</returns>
        internal static ISelection DoFilterByRegexName(ICollection<IDocObject> Items, string pattern)
        {
            HashSet<IDocObject> evals = new HashSet<IDocObject>();
            // The pattern is compiled once per call. IsMatch finds a match anywhere in the name
            // unless the pattern is anchored. An invalid pattern throws here, before any items are
            // read.
            Regex regex = new Regex(pattern);

            foreach (var eval in Items)
            {
                if (eval.Master is IHasName named && regex.IsMatch(named.Name))
                {
                    evals.Add(eval);
                }
            }

            return Create(evals);
        }

        /// <summary>
        /// Handles the selection of elements that are visible.
        /// </summary>
        /// <returns>Selection of elements that are currently visible.</returns>
        internal static ISelection DoFilterByVisible(ICollection<IDocObject> Items)
        {
            HashSet<IDocObject> evals = new HashSet<IDocObject>();
            foreach (var eval in Items)
            {
                if (IsVisible(eval))
                {
                    evals.Add(eval);
                }
            }

            return Create(evals);
        }

        /// <summary>
        /// Determines whether the specified object is visible.
        /// </summary>
        /// <returns><c>true</c> if the object is currently visible; otherwise, <c>false</c>.</returns>
        private static bool IsVisible(IDocObject obj)
        {
            if (obj is IHasVisibility visHaver)
            {
                // A null override set means stored visibility is used, not what the active window
                // currently shows.
                return visHaver.IsVisible(null);
            }

            // An edge's visibility is taken from its parent.
            if (obj is IDesignEdge edge)
            {
                return IsVisible(edge.Parent);
            }

            // A part counts as visible if any one of its bodies is visible. A part with no visible
            // body falls through to false.
            if (obj is IPart part)
            {
                foreach (var design in part.GetAllBodies())
                {
                    if (IsVisible(design))
                        return true;
                }
            }

            if (obj is IComponent comp)
            {
                return IsVisible(comp.Content);
            }

            return false;
        }

        /// <summary>
        /// Handles the selection of elements that are hidden.
        /// </summary>
        /// <returns>Selection of elements that are currently hidden.</returns>
        internal static ISelection DoFilterByHidden(ICollection<IDocObject> Items)
        {
            HashSet<IDocObject> evals = new HashSet<IDocObject>();
            foreach (var eval in Items)
            {
                if (!IsVisible(eval))
                {
                    evals.Add(eval);
                }
            }
            return Create(evals);
        }

        /// <summary>
        /// Handles the selection of faces from a face selection.
        /// </summary>
        /// <returns>Selection of faces from a face selection.</returns>
        internal static IFaceSelection DoFilterFaces(ICollection<IDocObject> Items)
        {
            return new FaceSelection(new HashSet<IDesignFace>(Items.OfType<IDesignFace>()));
        }

        /// <summary>
        /// Handles the selection of faces from a edge, body, part or component selection.
        /// </summary>
        /// <returns>Selection of faces from a edge, body, part or component selection.</returns>
        internal static IFaceSelection DoFaces(ICollection<IDocObject> Items)
        {
            HashSet<IDesignFace> faces = new HashSet<IDesignFace>();
            foreach (IDocObject item in Items)
            {
                // Descendant faces are added for every item. Edges additionally add their adjacent
                // faces, and faces add themselves.
                faces.AddRange(item.GetDescendants<IDesignFace>());

                IDesignEdge edge = item as IDesignEdge;
                if (edge != null)
                {
                    foreach (var face in edge.Faces)
                    {
                        faces.Add(face);
                    }

                    continue;
                }

                IDesignFace face1 = item as IDesignFace;
                if (face1 != null)
                {
                    faces.Add(face1);
                    continue;
                }
            }

            return new FaceSelection(faces);
        }

        /// <summary>
        /// Handles the selection of bodies from a body selection.
        /// </summary>
        /// <returns>Selection of bodies from a body selection.</returns>
        internal static IBodySelection DoFilterBodies(ICollection<IDocObject> Items)
        {
            return new BodySelection(new HashSet<IDesignBody>(Items.OfType<IDesignBody>()));
        }
        
        /// <summary>
        /// Handles the selection of bodies from a body, edge, face, part or component selection.
        /// </summary>
        /// <returns>Selection of bodies from a body, edge, face, part or component selection.</returns>
        internal static IBodySelection DoBodies(ICollection<IDocObject> Items)
        {
            HashSet<IDesignBody> bodies = new HashSet<IDesignBody>();
            foreach (IDocObject item in Items)
            {
                if (item is IDesignBody body)
                {
                    bodies.Add(body);
                }
                else if (item.Parent is IDesignBody body1)
                {
                    bodies.Add(body1);
                }
                else
                {
                    var children = item.GetDescendants<IDesignBody>();
                    if (children != null && children.Count > 0)
                        bodies.AddRange(children);
                }
            }

            return new BodySelection(bodies);
        }

        /// <summary>
        /// Handles the selection of components from a component selection.
        /// </summary>
        /// <returns>Selection of components from a component selection.</returns>
        internal static IComponentSelection DoFilterComponents(ICollection<IDocObject> Items)
        {
            return new ComponentSelection(new HashSet<IComponent>(Items.OfType<IComponent>()));
        }

        /// <summary>
        /// Handles the selection of components from a body, edge, face, part or component selection.
        /// </summary>
        /// <returns>Selection of components from a body, edge, face, part or component selection.</returns>
        internal static IComponentSelection DoComponents(ICollection<IDocObject> Items)
        {
            HashSet<IComponent> evals = new HashSet<IComponent>();
            foreach (IDocObject eval in Items)
            {
                // Nested components are collected, and then the nearest enclosing component is
                // found by walking up the parents.
                evals.AddRange(eval.GetDescendants<IComponent>());

                if (eval is IComponent component)
                {
                    evals.Add(component);
                }
                else
                {
                    IDocObject evalAsParent = eval.Parent;

                    while (evalAsParent != null && !(evalAsParent is IComponent))
                    {
                        evalAsParent = evalAsParent.Parent;
                    }

                    if (evalAsParent != null)
                    {
                        evals.Add(evalAsParent as IComponent);
                    }
                }
            }

            return new ComponentSelection(evals);
        }

        /// <summary>
        /// Handles the selection of elements that are within a bounding box or intersecting the bounding box.
        /// </summary>
        /// <param name="items">The items to filter.</param>
        /// <param name="box">The selection box.</param>
        /// <returns>The filtered selection.</returns>
        internal static ISelection DoFilterByBox(ICollection<IDocObject> items, Box box)
        {
            // An empty box short-circuits to an empty selection before any geometry is evaluated.
            if (box.IsEmpty)
            {
                return Empty();
            }

            // This is a coarse pre-filter that keeps only trimmed geometry whose own bounding box
            // overlaps the query box. The corner-count branches below refine it further. It is
            // lazy, so the shapes are evaluated again in each Where.
            var filtered = items.Where(i =>
            {
                if (!(i is IHasTrimmedGeometry geometry))
                {
                    return false;
                }

                return !(geometry.Shape.GetBoundingBox(Matrix.Identity) & box).IsEmpty;
            });

            // The corner count of the box selects the test. One corner means a point query, two a
            // segment, four a planar quad, and eight a solid box. Any other count throws below.
            if (box.Corners.Count == 1) // Point filter
            {
                return new Selection(filtered.Where(b =>
                {
                    return b is IHasTrimmedGeometry geometry 
                        && geometry.Shape.ContainsPoint(box.Corners.First());
                }).ToList());
            }

            if (box.Corners.Count == 2) // Line filter
            {
                var line = new LineSegment(box.Corners.First(), box.Corners.Skip(1).First());
                
                return new Selection(filtered.Where(b =>
                {
                    // Touching means the closest separation to the segment is zero within
                    // Accuracy's length tolerance, not exactly zero.
                    return b is IHasTrimmedGeometry trim && 
                           Accuracy.EqualLengths(trim.Shape.GetClosestSeparation(CurveSegment.Create(line)).Distance, 0);
                }).ToList());
            }

            if (box.Corners.Count == 4) // Planar filter
            {
                var profileCurves = new List<ITrimmedCurve>();
                Point prev = box.Corners.First();
                foreach (var point in box.Corners.Skip(1))
                {
                    profileCurves.Add(CurveSegment.Create(new Geometry.LineSegment(prev, point)));
                    prev = point;
                }

                // This closes the quad by joining the last corner back to the first. The four
                // corners must therefore be given in perimeter order, or the profile
                // self-intersects.
                profileCurves.Add(CurveSegment.Create(new Geometry.LineSegment(box.Corners.Last(), box.Corners.First())));

                var plane = Plane.Wrap(PlaneFactory.CreatePlaneFromPoints(Point.Unwrap("b", box.Corners)));

                Modeler.Body body =
                    Modeler.Body.CreatePlanarBody(plane, profileCurves);

                return new Selection(filtered.Where(b =>
                {
                    return b is IHasTrimmedGeometry trim && Accuracy.EqualLengths(trim.Shape.GetClosestSeparation(body).Distance, 0);
                }).ToList());
            }
            
            if (box.Corners.Count != 8)
            {
                throw new ArgumentException("unexpected number of corners");
            }

            // Box filter

            var boxPoints = Geometry.Box.Unwrap("b", box).EdgePolyline;

            var boxProfileCurves = new List<ITrimmedCurve>();

            // EdgePolyline is read in pairs, so indices 0..7 give four bottom segments: (0,1),
            // (2,3), (4,5), (6,7). The loop takes only the first eight points. It assumes those
            // eight points trace the bottom rectangle at MinCorner's height.
            for (var i = 0; i < 8; i += 2)
            {
                boxProfileCurves.Add(CurveSegment.Create(new Geometry.LineSegment(Point.Wrap(boxPoints[i]), Point.Wrap(boxPoints[i + 1]))));
            }

            // The profile plane sits at MinCorner with normal +Z. Extruding it by the Z extent
            // rebuilds the box as a solid. For example, MinCorner.Z = 2 and MaxCorner.Z = 7 give
            // an extrusion of 5.
            var profilePlane = Plane.Create(Frame.Create(box.MinCorner, Direction.DirZ));
            var spine = box.MaxCorner.Z - box.MinCorner.Z;

            Modeler.Body boundingBody = Modeler.Body.ExtrudeProfile(new Profile(profilePlane, boxProfileCurves), spine);

            var filteredObjects = new HashSet<IDocObject>();
            foreach (var filteredItem in filtered)
            {
                if (filteredItem is IHasTrimmedGeometry trim)
                {
                    var separation = trim.Shape.GetClosestSeparation(boundingBody);

                    if (Accuracy.EqualLengths(separation.Distance, 0))
                    {
                        filteredObjects.Add(filteredItem);
                        continue;
                    }

                    // An object with a non-zero separation is still kept when its closest point
                    // lies inside the body's bounding box. This lets objects fully enclosed by the
                    // box pass as well as those touching its surface.
                    if (boundingBody.GetBoundingBox(Matrix.Identity).ContainsPoint(separation.PointA))
                    {
                        filteredObjects.Add(filteredItem);
                    }
                }
            }

            return new Selection(filteredObjects);
        }

        /// <summary>
        /// Handles the selection of elements that are within a bounding sphere or intersecting the bounding sphere.
        /// </summary>
        /// <param name="items">The items to filter.</param>
        /// <param name="point">Point of sphere.</param>
        /// <param name="radius">Radius of sphere.</param>
        /// <returns>The filtered selection.</returns>
        internal static ISelection DoFilterBySphere(ICollection<IDocObject> items, Point point, double radius)
        {
            var filtered = new List<IDocObject>();
            foreach (IDocObject item in items)
            {

                if (item is IHasTrimmedGeometry geometry)
                {
                    // The item is inside the sphere when the distance from the centre to its
                    // nearest point is at most the radius. The comparison is inclusive, with no
                    // tolerance.
                    if ((geometry.Shape.ProjectPoint(point) - point).Magnitude <= radius)
                    {
                        filtered.Add(item);
                    }

                    continue;
                }

                if (item is IDatumPlane datPlane)
                {
                    if ((datPlane.AnnotationPlane.ProjectPoint(point).Point - point).Magnitude <= radius)
                    {
                        filtered.Add(item);
                    }

                    continue;
                }

                if (item is IDatumPoint datPoint)
                {
                    if ((datPoint.Position - point).Magnitude <= radius)
                    {
                        filtered.Add(item);
                    }

                    continue;
                }

                if (item is IDatumLine datLine)
                {
                    if ((datLine.Shape.Geometry.ProjectPoint(point).Point - point).Magnitude <= radius)
                    {
                        filtered.Add(item);
                    }

                    continue;
                }

                if (item is ICoordinateSystem coord)
                {
                    // A coordinate system is tested by its origin only.
                    if ((coord.Frame.Origin - point).Magnitude <= radius)
                    {
                        filtered.Add(item);
                    }
                }
            }
            
            return new Selection(filtered);
        }
        
        /// <summary>
        /// Handles the selection of parts from part selection.
        /// </summary>
        /// <returns>Selection of parts from part selection.</returns>
        internal static IPartSelection DoFilterParts(ICollection<IDocObject> Items)
        {
            return new PartSelection(new HashSet<IPart>(Items.OfType<IPart>()));
        }

        /// <summary>
        /// Handles the selection of parts from body, edge, face or part selection.
        /// </summary>
        /// <returns>Selection of parts from body, edge, face or part selection.</returns>
        internal static IPartSelection DoParts(ICollection<IDocObject> Items)
        {
            HashSet<IPart> evals = new HashSet<IPart>();
            foreach (IDocObject eval in Items)
            {
                // This walk starts at the item itself, so a part adds itself as well as its parent
                // and descendant parts.
                evals.AddRange(eval.GetDescendants<IPart>());

                IDocObject evalAsParent = eval;
                while (evalAsParent != null && !(evalAsParent is IPart))
                {
                    evalAsParent = evalAsParent.Parent;
                }

                if (evalAsParent != null)
                {
                    evals.Add(evalAsParent as IPart);
                }
            }

            return new PartSelection(evals);
        }

        /// <summary>
        /// Handles the selection of elements adjacent to the input element from a edge, face or curve selection.
        /// </summary>
        /// <returns>Selection of elements adjacent to the input element from a edge, face or curve selection.</returns>
        internal static ISelection DoAdjacent(ICollection<IDocObject> Items)
        {
            HashSet<IDocObject> evals = new HashSet<IDocObject>();

            foreach (IDocObject item in Items)
            {
                IDesignEdge edge = item as IDesignEdge;
                if (edge != null)
                {
                    foreach (IDesignEdge otherEdge in edge.Parent.Edges)
                    {
                        // Edges with the same start and end points, including the edge itself, are
                        // skipped. Any other edge of the same body that shares an endpoint is
                        // adjacent.
                        if (edge.EvalStart().Point == otherEdge.EvalStart().Point
                            && edge.EvalEnd().Point == otherEdge.EvalEnd().Point)
                        {
                            continue;
                        }

                        if (edge.EvalEnd().Point == otherEdge.EvalEnd().Point)
                        {
                            evals.Add(otherEdge);
                            continue;
                        }

                        if (edge.EvalEnd().Point == otherEdge.EvalStart().Point)
                        {
                            evals.Add(otherEdge);
                            continue;
                        }

                        if (edge.EvalStart().Point == otherEdge.EvalEnd().Point)
                        {
                            evals.Add(otherEdge);
                            continue;
                        }

                        if (edge.EvalStart().Point == otherEdge.EvalStart().Point)
                        {
                            evals.Add(otherEdge);
                            continue;
                        }
                    }

                    continue;
                }

                IDesignCurve curve = item as IDesignCurve;
                if (curve != null)
                {
                    foreach (var curveCol in curve.GetConnections())
                    {
                        foreach (var otherCurve in curveCol)
                        {
                            if (curve.EvalStart().Point == otherCurve.EvalStart().Point
                                && curve.EvalEnd().Point == otherCurve.EvalEnd().Point)
                            {
                                continue;
                            }

                            // Curves use separate ifs rather than continue. Duplicates that match
                            // more than once collapse in the HashSet.
                            if (curve.EvalEnd().Point == otherCurve.EvalEnd().Point)
                            {
                                evals.Add(otherCurve);
                            }

                            if (curve.EvalEnd().Point == otherCurve.EvalStart().Point)
                            {
                                evals.Add(otherCurve);
                            }

                            if (curve.EvalStart().Point == otherCurve.EvalEnd().Point)
                            {
                                evals.Add(otherCurve);
                            }

                            if (curve.EvalStart().Point == otherCurve.EvalStart().Point)
                            {
                                evals.Add(otherCurve);
                            }
                        }
                    }

                    continue;
                }

                IDesignFace face = item as IDesignFace;
                if (face != null)
                {
                    foreach (IDesignEdge faceEdge in face.Edges)
                    {
                        if (faceEdge.Faces != null)
                        {
                            foreach (var faceAdjacent in faceEdge.Faces)
                            {
                                // Faces are compared by reference, so the source face is excluded
                                // and every other face across its edges is added.
                                if (face != faceAdjacent)
                                {
                                    evals.Add(faceAdjacent);
                                }
                            }
                        }
                    }
                    continue;
                }

                // Containers are rejected with an exception. Other unmatched types are skipped
                // silently.
                if (item is IDesignBody || item is IPart || item is IComponent)
                {
                    throw new ArgumentException("ToAdjacent() is only valid on faces, edges and curves");
                }
            }

            return Create(evals);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Selection"/> class from the specified document object.
        /// </summary>
        /// <param name="docObject">
        /// The object on which to base the selection.
        /// </param>
        private Selection(IDocObject docObject)
            : this()
        {
            // A null or deleted object throws rather than producing an empty selection.
            if (docObject == null)
            {
                throw new EmptySelectionException();
            }

            if (docObject.IsDeleted)
            {
                throw new EmptySelectionException(docObject);
            }

            if (docObject is IBeam beam)
            {
                Items.Add(BeamReferenceHelper.TryGetSegmentFromBeam(BeamGeneral.Unwrap("beam", beam), out ISegment segment) ? DocObjectGeneral.Wrap(segment) : docObject);
            }
            else
            {
                Items.Add(docObject);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Selection"/> class.
        /// </summary>
        /// <param name="docObjects">The document objects.</param>
        private Selection(IEnumerable<IDocObject> docObjects) : this()
        {
            if (docObjects == null)
            {
                throw new EmptySelectionException();
            }

            // Any deleted member rejects the whole collection before anything is added.
            if (docObjects.Any(obj => obj.IsDeleted))
            {
                throw new EmptySelectionException(docObjects.First(obj => obj.IsDeleted));
            }

            foreach (IDocObject docObject in docObjects)
            {
                if (docObject is IBeam beam)
                {
                    Items.Add(BeamReferenceHelper.TryGetSegmentFromBeam(BeamGeneral.Unwrap("beam", beam), out ISegment segment) ? DocObjectGeneral.Wrap(segment) : docObject);
                }
                else
                {
                    Items.Add(docObject);
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="ISelection"/> containing all the items of the specified type.
        /// </summary>
        /// <returns>
        /// The <see cref="ISelection"/>.
        /// </returns>
        public ISelection Filter<T>()
        {
            return CreateByObjects(this.GetItems<T>());
        }

        /// <summary>
        /// Checks to ensure that the face is the proper type to be used with the filter.
        /// </summary>
        /// <param name="face">The face to check.</param>
        /// <param name="type">The type of filter that is being used.</param>
        /// <returns>Boolean.</returns>
        private static bool IsValidForFaceFilter(IDesignFace face, GeometryType type)
        {
            switch (type)
            {
                case GeometryType.Cone:
                    if (face.Shape.Geometry is Geometry.Cone)
                        return true;
                    break;
                case GeometryType.Cylinder:
                    if (face.Shape.Geometry is Geometry.Cylinder)
                        return true;
                    break;
                case GeometryType.Plane:
                    if (face.Shape.Geometry is Geometry.Plane)
                        return true;
                    break;
                case GeometryType.Torus:
                    if (face.Shape.Geometry is Geometry.Torus)
                        return true;
                    break;
                case GeometryType.Sphere:
                    if (face.Shape.Geometry is Geometry.Sphere)
                        return true;
                    break;
                // Curve-kind types reaching this face check always fail, and so do face-kind types
                // in the edge check below.
                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Checks to ensure that the edge is of the proper type to be used with the filter.
        /// </summary>
        /// <param name="curve">The edge to check.</param>
        /// <param name="type">The type of filter that is being used.</param>
        /// <returns>Boolean.</returns>
        private static bool IsValidForEdgeFilter(IHasTrimmedCurve curve, GeometryType type)
        {
            switch (type)
            {

                case GeometryType.Circle:
                    if (curve.Shape.Geometry is Circle)
                        return true;
                    break;
                case GeometryType.Curve:
                    // Curve accepts any trimmed curve that has geometry at all, so it is the
                    // widest edge filter.
                    if (curve.Shape.Geometry != null)
                        return true;
                    break;
                case GeometryType.Ellipse:
                    if (curve.Shape.Geometry is Ellipse)
                        return true;
                    break;
                case GeometryType.Helix:
                    if (curve.Shape.Geometry is Geometry.Helix)
                        return true;
                    break;
                case GeometryType.Line:
                    if (curve.Shape.Geometry is Geometry.Line)
                        return true;
                    break;
                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Gets a collection of valid faces given a body and geometry type.
        /// </summary>
        /// <param name="body">Design body to return faces from.</param>
        /// <param name="type">Type of geometry that the filter should return.</param>
        /// <returns>HashSet of valid faces</returns>
        internal static HashSet<IDocObject> FilterFaces(IDesignBody body, GeometryType type)
        {
            var set = new HashSet<IDocObject>();

            foreach (var face in body.Faces)
            {
                if (IsValidForFaceFilter(face, type))
                {
                    set.Add(face);
                }
            }

            return set;
        }
        
        /// <summary>
        /// Gets a collection of valid edges given a body and geometry type.
        /// </summary>
        /// <param name="body">Design body to return edges from.</param>
        /// <param name="type">Type of geometry that the filter should return.</param>
        /// <returns>HashSet of valid edges.</returns>
        internal static HashSet<IDocObject> FilterEdges(IDesignBody body, GeometryType type)
        {
            var set = new HashSet<IDocObject>();

            foreach (var edge in body.Edges)
            {
                if (IsValidForEdgeFilter(edge, type))
                {
                    set.Add(edge);
                }
            }

            return set;
        }

        /// <summary>
        /// Gets a collection of valid curves given a collection of curves and geometry type.
        /// </summary>
        /// <param name="curves">Collection of design curves to return curve geometry from.</param>
        /// <param name="type">Type of geometry that the filter should return.</param>
        /// <returns>HashSet of valid curves.</returns>
        internal static HashSet<IDocObject> FilterCurves(ICollection<IDesignCurve> curves, GeometryType type)
        {
            var set = new HashSet<IDocObject>();

            foreach (var curve in curves)
            {
                if (IsValidForEdgeFilter(curve, type))
                {
                    set.Add(curve);
                }
            }

            return set;
        }

        /// <summary>
        /// Converts the current selection to a new selection of type given by the geometry type.
        /// </summary>
        /// <returns>The current selection as a new selection.</returns>
        [ArgumentTypeCast("GeometryType.Cone", typeof(IConeSelection))]
        [ArgumentTypeCast("GeometryType.Cylinder", typeof(ICylinderSelection))]
        [ArgumentTypeCast("GeometryType.Plane", typeof(IPlaneSelection))]
        [ArgumentTypeCast("GeometryType.Torus", typeof(ITorusSelection))]
        [ArgumentTypeCast("GeometryType.Sphere", typeof(ISphereSelection))]
        [ArgumentTypeCast("GeometryType.Circle", typeof(ICircleSelection))]
        [ArgumentTypeCast("GeometryType.Ellipse", typeof(IEllipseSelection))]
        [ArgumentTypeCast("GeometryType.Helix", typeof(IHelixSelection))]
        [ArgumentTypeCast("GeometryType.Line", typeof(ILineSelection))]
        [ArgumentTypeCast("GeometryType.Curve", typeof(ICurveSelection))]
        [ArgumentTypeCast("GeometryType.Edge", typeof(IEdgeSelection))]
        [ArgumentTypeCast("GeometryType.SketchCurve", typeof(ISketchCurveSelection))]
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISelection ConvertByShape(GeometryType geometryType)
        {
            return DoFilter(geometryType, this.Items);
        }

        internal static ISelection DoFilter(GeometryType type, ICollection<IDocObject> Items)
        {
            HashSet<IDocObject> validObjects = new HashSet<IDocObject>();

            foreach (IDocObject eval in Items)
            {
                // need to handle the cases of the evaluation types of part, face, body, curve, and edge.
                // in the case of a part, it's necessary to grab all the faces, bodies, curves, and edges within
                // it and return them if they are valid. The same algorithm also holds for a body or component.
                IPart part = eval as IPart;
                IComponent component = eval as IComponent;
                IDesignBody body = eval as IDesignBody;
                IDesignFace face = eval as IDesignFace;
                IHasTrimmedCurve curve = eval as IHasTrimmedCurve;

                // some special handling was added in here because the evalualtion that was directly passed in casts to 
                // SketchCurve and SketchLine instead of DesignCurve and DesignEdge. It should work fine because SketchCurve
                // inherits from DesignCurve and SketchLine inherits from DesignEdge.
                if (part != null)
                {
                    // enumerate all of the bodies
                    foreach (IDesignBody privBody in part.GetAllBodies())
                    {
                        if (privBody != null)
                        {
                            // This relies on the GeometryType ordering: every face-kind value
                            // (Cone through Sphere) compares at or below Sphere, and all curve
                            // kinds come after it. Reordering the enum would send faces down the
                            // edge path.
                            if (type <= GeometryType.Sphere)
                                validObjects.UnionWith(FilterFaces(privBody, type));
                            else
                                validObjects.UnionWith(FilterEdges(privBody, type));
                        }
                    }

                    // enumerate all of the sketch curve selection
                    ICollection<IDesignCurve> curves1 = part.GetDescendants<IDesignCurve>();
                    if (curves1 != null && curves1.Count > 0)
                        validObjects.UnionWith(FilterCurves(curves1, type));
                }
                if (component != null)
                {
                    // enumerate all of the bodies
                    foreach (IDesignBody privBody in component.GetAllBodies())
                    {
                        if (privBody != null)
                        {
                            if (type <= GeometryType.Sphere)
                                validObjects.UnionWith(FilterFaces(privBody, type));
                            else
                                validObjects.UnionWith(FilterEdges(privBody, type));
                        }
                    }

                    // enumerate all of the sketch curve selection
                    validObjects.UnionWith(FilterCurves(component.GetAllCurves(), type));
                }
                // The body/face/curve checks form an else-if chain that is separate from the part
                // and component checks above. An object that is both a part and a body would be
                // processed twice, and the HashSet absorbs the duplicates.
                if (body != null)
                {
                    // enumerate all of the faces and faces geometry that is valid and return it
                    if (type <= GeometryType.Sphere)
                        validObjects.UnionWith(FilterFaces(body, type));
                    // special case handling for the edge selection. Note that the edge appears to caste to SketchLine
                    else
                        validObjects.UnionWith(FilterEdges(body, type));
                }
                else if (face != null)
                {
                    if (type <= GeometryType.Sphere)
                    {
                        if (IsValidForFaceFilter(face, type))
                        {
                            validObjects.Add(face);
                        }
                    }
                    else
                    {
                        foreach (var faceEdge in face.Edges)
                        {
                            if (IsValidForEdgeFilter(faceEdge, type))
                            {
                                validObjects.Add(faceEdge);
                            }
                        }
                    }
                }
                else if (curve != null)
                {
                    // For a face-kind filter, an edge contributes its adjacent faces of that kind.
                    // A free curve is tested directly, so it matches only if its geometry passes
                    // the edge test for this type.
                    if (type <= GeometryType.Sphere)
                    {
                        IDesignEdge edge = curve as IDesignEdge;
                        if (edge != null)
                        {
                            foreach (var faceFromEdge in edge.Faces)
                            {
                                if (IsValidForFaceFilter(faceFromEdge, type))
                                {
                                    validObjects.Add(faceFromEdge);
                                }
                            }
                        }
                        else
                        {
                            if (IsValidForEdgeFilter(curve, type))
                            {
                                validObjects.Add(curve);
                            }
                        }
                    }
                    else
                    {
                        if (IsValidForEdgeFilter(curve, type))
                        {
                            validObjects.Add(curve);
                        }
                    }
                }
                else
                {
                    // Any other object, such as a sketch or datum container, contributes only the
                    // descendant curves that pass the filter.
                    ICollection<IDesignCurve> curves = eval.GetDescendants<IDesignCurve>();
                    if (curves != null && curves.Any())
                        validObjects.UnionWith(FilterCurves(curves, type));
                }
            }

            // When nothing matches, the result is a plain empty Selection, not the typed selection
            // named in ArgumentTypeCast. Callers that cast the result must allow for this.
            if (validObjects.Count == 0) return Empty();

            switch (type)
            {
                case GeometryType.Cone:
                    return new ConeSelection(validObjects.OfType<IDesignFace>().ToList());
                case GeometryType.Cylinder:
                    return new CylinderSelection(validObjects.OfType<IDesignFace>().ToList());
                case GeometryType.Plane:
                    return new PlaneSelection(validObjects.OfType<IDesignFace>().ToList());
                case GeometryType.Torus:
                    return new TorusSelection(validObjects.OfType<IDesignFace>().ToList());
                case GeometryType.Sphere:
                    return new SphereSelection(validObjects.OfType<IDesignFace>().ToList());
                case GeometryType.Circle:
                    return new CircleSelection(validObjects.OfType<IHasTrimmedCurve>().ToList());
                case GeometryType.Ellipse:
                    return new EllipseSelection(validObjects.OfType<IHasTrimmedCurve>().ToList());
                case GeometryType.Helix:
                    return new HelixSelection(validObjects.OfType<IHasTrimmedCurve>().ToList());
                case GeometryType.Line:
                    return new LineSelection(validObjects.OfType<IHasTrimmedCurve>().ToList());
                case GeometryType.Curve:
                    return new CurveSelection(validObjects.OfType<IHasTrimmedCurve>().ToList());
                default:
                    // Types with no dedicated selection class, such as Edge and SketchCurve, fall
                    // back to an untyped Selection of whatever was collected.
                    var created = Create(validObjects);
                    return created;
            }
        }
        
        /// <summary>
        /// Checks of the evaluation has the specified number of edges (provided by min and max).
        /// </summary>
        internal static bool DoNumEdges(IDocObject obj, int min, int? max)
        {
            int numEdges = 0;

            switch (obj)
            {
                case IPart part:
                {
                    var bodies = part.GetAllBodies();
                    if (bodies != null)
                    {
                        foreach (var body in bodies)
                        {
                            numEdges += body.Edges.Count;
                        }
                    }

                    break;
                }
                case IComponent component:
                {
                    var bodies = component.GetAllBodies();
                    if (bodies != null)
                    {
                        foreach (var partComp in bodies)
                        {
                            numEdges += partComp.Edges.Count;
                        }
                    }

                    break;
                }
                default:
                {
                    if(obj is IDesignBody body) { 
                        numEdges = body.Edges.Count;
                        break;
                    }

                    break;
                }
            }

            // The range is inclusive at both ends, and a null max means no upper bound. For
            // example, min 4 and max null accept 12 edges. Objects that are neither parts,
            // components nor bodies count as 0.
            return min <= numEdges && (!max.HasValue || numEdges <= max);
        }

        /// <summary>
        /// Checks of the evaluation has the specified number of faces (provided by min and max).
        /// </summary>
        internal static bool DoNumFaces(IDocObject obj, int min, int? max)
        {
            int numFaces = 0;

            switch (obj)
            {
                case IPart part:
                {
                    var bodies = part.GetAllBodies();
                    if (bodies != null)
                    {
                        foreach (var privBody in bodies)
                        {
                            numFaces += privBody.Faces.Count;
                        }
                    }

                    break;
                }
                case IComponent component:
                {
                    var bodies = component.GetAllBodies();
                    if (bodies != null)
                    {
                        foreach (var privBody in bodies)
                        {
                            numFaces += privBody.Faces.Count;
                        }
                    }

                    break;
                }

                default:
                {
                    if(obj is IDesignBody body) { 
                        numFaces = body.Faces.Count;
                    }

                    break;
                }
            }

            // The range is inclusive. A body with 6 faces passes min 6 and max 6.
            return min <= numFaces && (!max.HasValue || numFaces <= max);
        }

        /// <summary>
        /// Gets the items as a generic collection of a specified type.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the collection to return.
        /// </typeparam>
        /// <returns>
        /// A generic collection of the specified type.
        /// </returns>
        public ICollection<T> GetItems<T>()
        {
            return Items.OfType<T>().ToList();
        }

        /// <summary>
        /// Gets the number of items in the selection.
        /// </summary>
        public int Count { get { return Items.Count; } }

        /// <summary>
        /// Gets a value indicating whether all the items this selection are valid as defined 
        /// by <see cref="IDocObject.IsDeleted"/> property.
        /// </summary>
        /// <returns><c>true</c> if the selection is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid()
        {
            // An empty selection counts as valid.
            return Items.All(evaluation => !(evaluation.IsDeleted));
        }

        /// <summary>
        /// Returns the active selection in the active <see cref="DocumentWindow"/> as a selection.
        /// </summary>
        /// <returns>Selection containing the active selection</returns>
        public static Selection GetActive()
        {
            return new Selection(DocObjectGeneral.Wrap(ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return InteractionWindow.ActiveWindow.RootContext.Selection;
            })));
        }

        /// <summary>
        /// Returns the active secondary selection in the active <see cref="DocumentWindow"/> as a selection.
        /// </summary>
        /// <returns>Selection containing the secondary selection.</returns>
        public static Selection GetActiveSecondary()
        {
            return new Selection(DocObjectGeneral.Wrap(ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return InteractionWindow.ActiveWindow.RootContext.SecondarySelection;
            })));
        }

        #region internal plumbing

        /// <summary>
        /// Unions two selections.
        /// </summary>
        /// <param name="s1">
        /// The first selection.
        /// </param>
        /// <param name="s2">
        /// The second selection.
        /// </param>
        /// <returns>
        /// The union of the selections.
        /// </returns>
        public static ISelection operator +(Selection s1, ISelection s2)
        {
            // Unlike Union, + keeps duplicates, and a deleted item in either operand makes the
            // constructor throw.
            Collection<IDocObject> evals = new Collection<IDocObject>();
            foreach (IDocObject ieval in s1.Items)
            {
                evals.Add(ieval);
            }

            foreach (IDocObject ieval in s2.Items)
            {
                evals.Add(ieval);
            }

            return new Selection(evals);
        }

        /// <summary>
        /// Unions two selections.
        /// </summary>
        /// <param name="s1">
        /// The first selection.
        /// </param>
        /// <param name="s2">
        /// The second selection.
        /// </param>
        /// <returns>
        /// The union of the selections.
        /// </returns>
        public static ISelection operator +(ISelection s1, Selection s2)
        {
            Collection<IDocObject> evals = new Collection<IDocObject>();
            foreach (IDocObject ieval in s1.Items)
            {
                evals.Add(ieval);
            }

            foreach (IDocObject ieval in s2.Items)
            {
                evals.Add(ieval);
            }

            return new Selection(evals);
        }

        /// <summary>
        /// Removes the members of the second selection from this selection.
        /// </summary>
        /// <param name="s1">
        /// This selection.
        /// </param>
        /// <param name="s2">
        /// The selection to remove.
        /// </param>
        /// <returns>
        /// The resulting selection.
        /// </returns>
        public static ISelection operator -(Selection s1, ISelection s2)
        {
            Collection<IDocObject> evals = new Collection<IDocObject>();
            foreach (IDocObject ieval in s1.Items)
            {
                evals.Add(ieval);
            }

            foreach (IDocObject ieval in s2.Items)
            {
                // Collection.Remove deletes only the first occurrence, so an item duplicated in s1
                // survives once per extra copy.
                if (evals.Contains(ieval))
                {
                    evals.Remove(ieval);
                }
            }

            return new Selection(evals);
        }

        /// <summary>
        /// Removes the members of the second selection from this selection.
        /// </summary>
        /// <param name="s1">
        /// This selection.
        /// </param>
        /// <param name="s2">
        /// The selection to remove.
        /// </param>
        /// <returns>
        /// The resulting selection.
        /// </returns>
        public static ISelection operator -(ISelection s1, Selection s2)
        {
            Collection<IDocObject> evals = new Collection<IDocObject>();
            foreach (IDocObject ieval in s1.Items)
            {
                evals.Add(ieval);
            }

            foreach (IDocObject ieval in s2.Items)
            {
                if (evals.Contains(ieval))
                {
                    evals.Remove(ieval);
                }
            }

            return new Selection(evals);
        }

        /// <summary>
        /// Returns objects that are not currently selected.  All objects are selected prior to the operation.
        /// </summary>
        /// <returns>The inverse selection.</returns>
        public ISelection GetInverse()
        {
            ICollection<IEvaluation> selected = this.GetEvaluations();
            // The inverse is computed relative to SelectAll seeded with this selection, not
            // relative to the whole document.
            ICollection<IEvaluation> all = (SelectAll(this) as ISelection).GetEvaluations();

            ICollection<IEvaluation> inverse = new List<IEvaluation>();
            foreach (IEvaluation eval in all)
            {
                if (!selected.Contains(eval))
                {
                    inverse.Add(eval);
                }
            }

            // we need to remove redundant points too. For each MeshPoint, explore the list of new evaluations to find matches.
            foreach (IEvaluation eval in selected)
            {
                IMeshPoint currMeshPoint = eval as IMeshPoint;
                // A mesh point coded NormalPoint or Id shares its parent with points in the
                // inverse. Its facets are stripped from the first matching inverse point so that
                // they are not selected twice.
                if (currMeshPoint != null && (currMeshPoint.Code == MeshPointCode.NormalPoint || currMeshPoint.Code == MeshPointCode.Id))
                {

                    ICollection<IMeshPoint> meshPoints = new List<IMeshPoint>();
                    IMeshPoint currIMeshPoint = null;

                    // try to match the node with points included in the inverse selection
                    foreach (IEvaluation ev in inverse)
                    {
                        IMeshPoint newMeshPoint = ev as IMeshPoint;
                        if (newMeshPoint == null || newMeshPoint.Parent != currMeshPoint.Parent)
                        {
                            continue;
                        }

                        if (newMeshPoint.Code == MeshPointCode.NormalPoint || newMeshPoint.Code == MeshPointCode.Id)
                        {

                            // Only the first match has facets removed. Later matches are gathered
                            // and then removed together.
                            if (currIMeshPoint != null)
                            {
                                meshPoints.Add(newMeshPoint);
                            }
                            else
                            {
                                currIMeshPoint = newMeshPoint;
                            }

                            if (currMeshPoint.Code == MeshPointCode.Id)
                            {
                                currIMeshPoint.RemoveFacets(currMeshPoint.Facets);
                            }
                            else
                            {
                                currIMeshPoint.RemoveFacet(currMeshPoint.FacetIndex);
                            }
                        }
                    }

                    // at this point there's a node on the inverted selection that is also a redundant point elsewhere, so it needs to be cleaned up.
                    inverse.RemoveRange(meshPoints);
                }
            }

            return new Selection(DocObjectGeneral.Wrap(inverse));
        }
        #endregion internal plumbing


        /// <summary>
        /// The explicit interface implementation exposes the raw evaluations behind the wrappers.
        /// </summary>
        ICollection<IEvaluation> IScriptEvaluationSelection.Evaluations => DocObjectGeneral.Unwrap("evals", this.Items);
    }
}
