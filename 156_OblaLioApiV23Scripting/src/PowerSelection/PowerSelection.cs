namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Api.V23.Scripting.Internal;
    using OblaLio.Collections;
    using OblaLio.Commands.Scripting;
    using OblaLio.Inference;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;
    using ScriptFoundation.Source;

    public class PowerSelection : IPowerSelection, IScriptEvaluationSelection
    {
        #region Protected

        protected ICollection<IPowerRelation> AllSelections;
        protected ICollection<IPowerRelation> FilteredSelection;
        protected IEnumerator<IPowerRelation> CurrentSelectionIter;

        #endregion

        #region PowerSelectFactoryConstructors

        /// <summary>
        /// Every item gets its own deep copy of the options, so a later change to one relation's
        /// options never reaches another relation built from the same call.
        /// </summary>
        internal PowerSelection(ICollection<InferredGroupItem> items, PowerSelectOptions options)
        {
            var relationResultMap = new Dictionary<InferredGroupItem, PowerSelectOptions>();
            this.InnerSelections = new List<IPowerRelation>();
            foreach (var item in items)
            {
                // Dictionary.Add throws on a duplicate key, so items must be distinct
                // InferredGroupItems.
                relationResultMap.Add(item, options.DeepCopy());
            }

            // The categories are sorted first, and relations are added category by category. This
            // keeps relations of the same category next to each other in AllSelections, and
            // AvailableString relies on that order to print a heading only once per run.
            var relationBuckets = PowerSelectionHelper.SortIntoCategories(relationResultMap.Keys);
            this.AllSelections = new List<IPowerRelation>();
            foreach (var currCategory in relationBuckets)
            {
                // The return value is discarded; the call has no visible effect here.
                PowerSelectionHelper.ConvertToScriptCategory(currCategory.Key);
                var relations = this.CreateRelationFromInferredItems(currCategory.Value, relationResultMap);
                foreach (var rel in relations)
                {
                    this.AllSelections.Add(rel);
                }
            }
            // Reset copies AllSelections into FilteredSelection and starts a new enumerator, so
            // the object begins unfiltered and positioned before the first relation.
            this.Reset();
        }

        /// <summary>
        ///  Creates a Subtraction Selection with the current selection
        /// </summary>
        public static ISelection operator -(PowerSelection sel, ISelection other)
        {
            // Each subtraction overload keeps its operand order, so "other - sel" removes the
            // current items from other. Only the current relation's items are used, not the whole
            // filtered list.
            return new OblaLio.Api.V23.Scripting.Selection.Selection(sel.CurrentSelection.Items) - other;
        }

        /// <summary>
        ///  Creates a Subtraction Selection with the current selection
        /// </summary>
        public static ISelection operator -(ISelection other, PowerSelection sel)
        {
            return other - new OblaLio.Api.V23.Scripting.Selection.Selection(sel.CurrentSelection.Items);
        }

        /// <summary>
        ///  Creates an Addition Selection with the current selection
        /// </summary>
        public static ISelection operator +(PowerSelection sel, ISelection other)
        {
            return new OblaLio.Api.V23.Scripting.Selection.Selection(sel.CurrentSelection.Items) + other;
        }

        /// <summary>
        ///  Creates an Addition Selection with the current selection
        /// </summary>
        public static ISelection operator +(ISelection other, PowerSelection sel)
        {
            // Addition is built from the current relation's items only. The other relations in the
            // PowerSelection are not included.
            return new OblaLio.Api.V23.Scripting.Selection.Selection(sel.CurrentSelection.Items) + other;
        }
        #endregion

        #region Convert Based Selection
        /// <summary>
        /// Convert current selection by geometry type
        /// </summary>
        /// <param name="geometryType">Geometry type to convert into</param>
        [ScriptIntellisenseCustomUsage("Convert")]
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
        public ISelection ConvertByShape(GeometryType geometryType)
        {
            // All Convert and Filter methods work on Items, the current relation only. They return
            // an empty result when no relation is current.
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilter(geometryType, Items);
        }

        /// <summary>
        ///  Convert current selection to loops.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ILoopSelection ConvertToLoops()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoLoops(Items);
        }

        /// <summary>
        /// Convert current selection to edges.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IEdgeSelection ConvertToEdges()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoEdges(Items);
        }

        /// <summary>
        /// Convert current selection to sketch curves.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISketchCurveSelection ConvertToCurves()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoCurves(Items);
        }

        /// <summary>
        /// Convert current selection to sketch constraints.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISketchConstraintSelection ConvertToSketchConstraints()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoConstraints(Items);
        }

        /// <summary>
        /// Convert current selection to faces.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IFaceSelection ConvertToFaces()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFaces(Items);
        }

        /// <summary>
        /// Convert current selection to Bodies.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IBodySelection ConvertToBodies()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoBodies(Items);
        }

        /// <summary>
        /// Convert current selection to components.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IComponentSelection ConvertToComponents()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoComponents(Items);
        }

        /// <summary>
        /// Convert current selection to parts.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IPartSelection ConvertToParts()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoParts(Items);
        }

        /// <summary>
        /// Convert current selection to components/parts.
        /// Depending on select options, either shift the current selection down to the face, body, anc/or component.  Or to shift the
        /// selection up to the large component, body, or face. There must be only one group in any results.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISelection ConvertToAdjacent()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoAdjacent(Items);
        }
        #endregion

        #region Filter for select options
        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IFaceSelection FilterFaces()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterFaces(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ICurveSelection FilterEdges()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterEdges(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IBodySelection FilterBodies()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterBodies(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IComponentSelection FilterComponents()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterComponents(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IPartSelection FilterParts()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterParts(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByBoundingBox(Geometry.Box box)
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterByBox(Items, box);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByName(string name)
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterByName(Items, name);
        }

        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByRegexName(string names)
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterByRegexName(Items, names);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByVisible()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterByVisible(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByHidden()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterByHidden(Items);
        }

        /// <summary>
        /// Filter the current selection
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByBoundingSphere(Geometry.Point center, double radius)
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.DoFilterBySphere(Items, center, radius);
        }
        #endregion

        #region Powerselect Constructors

        /// <summary>
        /// A null relation gives an empty PowerSelection instead of an exception, so factory
        /// methods can pass along a search that found nothing.
        /// </summary>
        internal PowerSelection(IInferredRelation item, PowerSelectOptions options)
        {
            if (item == null)
            {
                this.InnerSelections = new List<IPowerRelation>();
                this.AllSelections = new List<IPowerRelation>();
            }
            else
            {
                this.InnerSelections = new List<IPowerRelation>();
                this.AllSelections = new List<IPowerRelation>() { new PowerRelation(item, options) };
            }
            this.Reset();
        }

        /// <summary>
        /// A group counts as one entry in AllSelections; its members are reached through the group,
        /// not by enumerating this object.
        /// </summary>
        internal PowerSelection(PowerRelationGroup group)
        {
            this.InnerSelections = new List<IPowerRelation>();
            this.AllSelections = new List<IPowerRelation>() { group };
            this.Reset();
        }

        #endregion

        #region Common Operations
        /// <summary>
        ///  Gets the associated options (SelectBodies/Faces, etc.)
        /// </summary>
        public PowerSelectOptions SelectOptions
        {
            get
            {
                if (CurrentSelection != null)
                {
                    return CurrentSelection.SelectOptions;
                }

                return null;
            }
        }

        /// <summary>
        ///  Gets the Category property of the current PowerSelection.
        /// </summary>
        public RelationCategory Category
        {
            get
            {
                if (CurrentSelection != null)
                {
                    return CurrentSelection.Category;
                }
                return RelationCategory.All;
            }
        }

        /// <summary>
        ///  Gets the Type property of the current PowerSelection.
        /// </summary>
        public RelationType Type
        {
            get
            {
                if (CurrentSelection != null)
                {
                    return CurrentSelection.Type;
                }

                return null;
            }

        }

        /// <summary>
        ///  Gets the FullName property of the current PowerSelection.
        /// </summary>
        public string FullName
        {
            get
            {
                if (CurrentSelection != null)
                {
                    return CurrentSelection.FullName;
                }

                return null;
            }
        }

        /// <summary>
        ///  Update the current PowerSelection Items.  If the seeds are thrown away, no update will occur.
        /// </summary>
        public bool Update()
        {
            // When there is no current relation this returns false without updating anything.
            return CurrentSelection != null && CurrentSelection.Update();
        }

        /// <summary>
        ///  Gets the current PowerSelection (wrapper around RelationSearchResult).  Note that most methods and properties will bubble through, removing the need for CurrentSelection.
        /// </summary>
        public IPowerRelation CurrentSelection
        {
            get { return this.GetCurrentSelection(); }
        }

        /// <summary>
        ///  Gets the collection of possible Categories when the filter has been applied.
        /// </summary>
        public ICollection<RelationCategory> AvailableCategories
        {
            get
            {
                // AvailableCategories and AvailableTypes read AllSelections, not
                // FilteredSelection, so they list every category or type whatever filter is set. A
                // Set removes duplicates.
                var set = new Set<RelationCategory>();
                foreach (var relation in this.AllSelections)
                {
                    set.Add(relation.Category);
                }
                return set.ToList();
            }
        }

        /// <summary>
        ///  Gets the collection of possible Types when the filter has been applied.
        /// </summary>
        public ICollection<RelationType> AvailableTypes
        {
            get
            {
                var set = new Set<RelationType>();
                foreach (var relation in this.AllSelections)
                {
                    set.Add(relation.Type);
                }

                return set.ToList();
            }
        }

        public ICollection<IPowerRelation> InnerSelections
        {
            get; private set;
        }

        /// <summary>
        /// Enumerates all the possible relation types for a given category
        /// </summary>
        /// <param name="category">Category to filter down to</param>
        public IEnumerable<RelationType> TypesPerCategory(RelationCategory category)
        {
            // Reads AllSelections, so the current filter has no effect. Duplicate types are not
            // removed.
            return this.AllSelections.Where(rel => (rel.Category == category)).Select(sel => sel.Type);
        }

        /// <summary>
        /// Update all items in the PowerSelection.  All filters will be applied, seeds need to be selected.
        /// </summary>
        public bool UpdateAll()
        {
            // Update is called on every relation, even after one has failed, because the call
            // comes before && acc. The result is true only when all updates succeed. An empty
            // AllSelections returns true.
            return this.AllSelections.Aggregate(true, (acc, relation) => relation.Update() && acc);
        }
        #endregion

        #region IEnumerator Methods
        public bool MoveNext()
        {
            return this.CurrentSelectionIter.MoveNext();
        }

        public void Reset()
        {
            // A copy is taken with ToList, so FilteredSelection is a separate list from
            // AllSelections; filters and resets never change AllSelections.
            this.FilteredSelection = this.AllSelections.ToList();
            this.CurrentSelectionIter = this.FilteredSelection.GetEnumerator();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the Current Powerselection
        /// </summary>
        IPowerRelation IEnumerator<IPowerRelation>.Current
        {
            get { return GetCurrentSelection(); }
        }

        /// <summary>
        /// Returns the Current Powerselection
        /// </summary>
        public object Current
        {
            get { return GetCurrentSelection(); }
        }

        #endregion

        #region Filtering relations before selection

        /// <summary>
        ///  Sets a filter (IEnumerable) to only contain power selections of a specific category.
        /// </summary>
        /// <param name="category">RelationCategory to set power select category to</param>
        public void FilterCategory(RelationCategory category)
        {
            // RelationCategory.All works as a wildcard and lets every relation through. Each
            // filter always starts from AllSelections, so filters replace each other and do not
            // stack.
            this.FilteredSelection = this.AllSelections.Where(relation => category == RelationCategory.All || relation.Category == category).ToList();
            // A new enumerator is needed because the previous one belongs to the replaced list.
            // The position starts over before the first element.
            this.CurrentSelectionIter = this.FilteredSelection.GetEnumerator();
        }

        /// <summary>
        ///  Sets a filter (IEnumerable) to only contain power selections of a specific type.
        /// </summary>
        /// <param name="type">RelationType to set power select type to</param>
        public void FilterType(RelationType type)
        {
            // Equals is used because RelationType is a reference type. A null type matches only
            // relations whose Type is null.
            this.FilteredSelection = this.AllSelections.Where(sel => Equals(sel.Type, type)).ToList();
            this.CurrentSelectionIter = this.FilteredSelection.GetEnumerator();
        }

        #endregion

        #region Item Accessors 

        /// <summary>
        ///  Gets Items (IDocObjects) for the current power selection.  You should not just pick items, but use the filter (select options) to get what you want and use the appropriate type to allow for better IntelliSense.
        /// </summary>
        public ICollection<IDocObject> Items
        {
            get
            {
                if (this.CurrentSelection == null)
                {
                    return new List<IDocObject>();
                }
                return CurrentSelection.Items;
            }
        }

        /// <summary>
        ///  Returns the relation the enumerator currently points to, skipping empty entries.
        /// </summary>
        private IPowerRelation GetCurrentSelection()
        {
            // The iterator can be null only before Reset has run. Every constructor calls Reset,
            // so this branch guards later changes.
            if (this.CurrentSelectionIter == null)
            {
                this.CurrentSelectionIter = this.FilteredSelection.GetEnumerator();
            }

            // The loop runs at most twice: if Current is null, or throws because the enumerator
            // was never advanced, it steps forward once and tries again. This lets callers read
            // CurrentSelection before MoveNext and get the first entry.
            for (var attempt = 0; attempt < 2; attempt++)
            {
                try
                {
                    // Reading Current on a fresh List enumerator returns the default (null) rather
                    // than throwing, so the null check below is what normally triggers the first
                    // advance.
                    var current = this.CurrentSelectionIter.Current;
                    if (current == null && this.CurrentSelectionIter.MoveNext())
                    {
                        continue;
                    }
                    // On the second pass a fresh enumerator replaces the one just advanced, so a
                    // later MoveNext starts from the beginning again. The value already read is
                    // still returned.
                    if (attempt == 1)
                    {
                        this.CurrentSelectionIter = this.FilteredSelection.GetEnumerator();
                    }
                    return current;
                }
                catch
                {
                    // If advancing fails, the enumerator is exhausted or the list is empty; the
                    // method gives up and returns null.
                    if (!this.CurrentSelectionIter.MoveNext())
                    {
                        break;
                    }
                }
            }
            // Reached only when FilteredSelection has no usable entry. Callers such as Items,
            // Count and SetActive treat null as an empty selection.
            return null;
        }

        /// <summary>
        ///  Gets Items (IDocObjects) for the current power selection.
        /// </summary>
        public ICollection<T> GetItems<T>()
        {
            if (this.CurrentSelection != null)
            {
                // If the current relation is a group or some other IPowerRelation and not a
                // PowerRelation, the result is null, not an empty list.
                return (this.CurrentSelection as PowerRelation)?.GetItems<T>();
            }

            return new List<T>();
        }
        #endregion

        #region Selection commands
        /// <summary>
        /// Set the current PowerSelection as the active selection
        /// </summary>
        public void SetActive()
        {
            if (CurrentSelection != null)
            {
                CurrentSelection.SetActive();
            }
            else
            {
                // With no current relation, an empty Selection is activated, so the active
                // selection is cleared.
                new OblaLio.Api.V23.Scripting.Selection.Selection().SetActive();
            }
        }

        /// <summary>
        /// Add the current PowerSelection to the target selection.
        /// </summary>
        public void AddToActive()
        {
            // This makes the current relation the active selection, the same as SetActive. The
            // difference is that nothing happens when there is no current relation.
            this.CurrentSelection?.SetActive();
        }

        /// <summary>
        ///  Number of selected objects
        /// </summary>
        public int Count
        {
            // Count is the number of items in the current relation, not the number of relations.
            get { return this.Items.Count; }
        }

        /// <summary>
        /// Return true if the selection exists and is valid
        /// </summary>
        public bool IsValid()
        {
            return (this.CurrentSelection != null) && this.CurrentSelection.IsValid();
        }
        #endregion

        #region Utility methods

        /// <summary>
        ///  List of Available Power Select Relations, the used for print statements and GUI feedback;
        /// </summary>
        public string AvailableString
        {
            get
            {
                var sb = new StringBuilder();
                var currCategory = RelationCategory.All;
                // A heading is printed each time the category changes from the previous item, and
                // never for RelationCategory.All. Example: categories A, A, B, A give the headings
                // "A:", "B:", "A:".
                foreach (var item in this.FilteredSelection)
                {
                    if (currCategory != item.Category && item.Category != RelationCategory.All)
                    {
                        sb.AppendLine(item.Category + ":");
                    }
                    currCategory = item.Category;
                    sb.AppendLine("    " + item.FullName);
                }
                // FullName can hold HTML anchor tags. The regex removes opening <a href...> tags
                // and the Replace removes closing ones, leaving only the plain text for print
                // output.
                return Regex.Replace(sb.ToString(), @"<\s*a\s*href.*?>", match => string.Empty).Replace("</a>", "");
            }
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// This method will convert a list of InferredGroupItems to PowerRelations
        /// </summary>
        /// <param name="items">Items to convert</param>
        /// <param name="optionDict">Select options per item</param>
        private List<IPowerRelation> CreateRelationFromInferredItems(ICollection<InferredGroupItem> items, Dictionary<InferredGroupItem, PowerSelectOptions> optionDict)
        {
            // Items are grouped by bucket. A bucket becomes one PowerRelationGroup only when it
            // has two or more members and its first member's relation supports groups. Otherwise
            // each member becomes its own PowerRelation.
            var currRelations = new List<IPowerRelation>();
            IMultiValueDictionary<string, IEvaluation> types;
            var buckets = PowerSelectionHelper.SortIntoBuckets(items, out types);
            foreach (var bucket in buckets)
            {
                if (bucket.Value.Count == 0)
                {
                    continue;
                }

                // Group support is read from the first member only, so all members of a bucket are
                // expected to agree.
                var firstInferredRelation = bucket.Value.GetFirstMember();
                var supportsGroup = firstInferredRelation.InferredRelation.SupportsGroups;
                if (bucket.Value.Count == 1 || !supportsGroup)
                {
                    // Every item is looked up in optionDict, so each item passed here must have
                    // been added to the map by the constructor, or a KeyNotFoundException is
                    // thrown.
                    currRelations.AddRange(bucket.Value.Select(item => new PowerRelation(item.InferredRelation, optionDict[item])));
                }
                else
                {
                    var group = new PowerRelationGroup(bucket.Value.Select(item => new PowerRelation(item.InferredRelation, optionDict[item])).ToList());
                    currRelations.Add(group);
                }
            }
            return currRelations;
        }
        #endregion Class Methods

        #region Search All Relations

        /// <summary>
        /// Searches all relations of the reference selection, optionally restricted to one category.
        /// </summary>
        /// <param name="refSel">The reference selection (seed).</param>
        /// <param name="selectOptions">The power select options.</param>
        /// <param name="category">The relation category to search in.</param>
        public static IPowerSelection All(ISelection refSel, PowerSelectOptions selectOptions = null, RelationCategory category = RelationCategory.All)
        {
            // All is passed as the wrapper's own All value, because a specific category has to be
            // converted to the API category first.
            var relationCategory = category == RelationCategory.All ? RelationCategoryWrapper.All : new RelationCategoryWrapper(PowerSelectionHelper.ConvertToApiCategory(category));
            var evaluations = SelectionMethods.GetEvaluations(refSel);
            IHasVisualOverride visualOverrides = null;
            OblaLio.IPart currentPart = null;
            // Visual overrides and the current part are taken from the active window when there is
            // one. Without a window both stay null and the search runs with no context.
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                visualOverrides = window.VisualOverrides;
                var context = window.GetActiveContext<IDesignContext>();
                if (context != null)
                {
                    currentPart = context.CurrentPart;
                }
            }
            if (selectOptions == null)
            {
                selectOptions = new PowerSelectOptions();
            }
            // The seed is written into the options object, so a caller's options instance is
            // changed by this call.
            selectOptions.Seed = refSel;
            Func<ICollection<INominalBody>> getAllBodies = null;
            if (selectOptions.SearchAllBodies)
            {
                getAllBodies = PowerSelectOptions.GetAllBodies;
            }
            // The body list is fetched only when SearchAllBodies is set. The same delegate is also
            // passed on, so the search can fetch bodies again by itself.
            ICollection<INominalBody> bodies = getAllBodies != null ? getAllBodies() : new List<INominalBody>();
            // The abort lambda lets a long search stop when the script host asks for an abort.
            var items = RelationSearchHelper.GetListItems(evaluations, selectOptions.SearchAllBodies, visualOverrides, null, bodies, currentPart, null, () => OblaLio.UserInterface.ScriptHelper.AbortRequested, relationCategory, getAllBodies, selectOptions.OtherBodies.Unwrap("bodies"), null);
            return new PowerSelection(items, selectOptions);
        }

        /// <summary>
        /// Searches all relations of the reference object, optionally restricted to one category.
        /// </summary>
        /// <param name="docObj">The reference object (seed).</param>
        /// <param name="selectOptions">The power select options.</param>
        /// <param name="category">The relation category to search in.</param>
        public static IPowerSelection All(IDocObject docObj, PowerSelectOptions selectOptions = null, RelationCategory category = RelationCategory.All)
        {
            return All(OblaLio.Api.V23.Scripting.Selection.Selection.Create(docObj), selectOptions, category);
        }

        ICollection<IEvaluation> IScriptEvaluationSelection.Evaluations
        {
            // Items are unwrapped into evaluations on every read; nothing is cached.
            get { return this.Items.Unwrap("evals"); }
        }

        #endregion

        #region Body Relation Constructors

        public static class Bodies
        {
            /// <summary>
            /// Retrieves a nominal body from a selection and validates it (no null or deleted bodies are allowed).
            /// </summary>
            /// <param name="seed">A selection that should contain body items.</param>
            /// <param name="options">The power select options that are being updated by the currently performed selection.</param>
            private static INominalBody GetNominalBodyFromSelection(ISelection seed, ref PowerSelectOptions options)
            {
                // Exactly one item is required. An empty or multi-item selection throws, just like
                // a seed that is not a live body.
                if (seed == null || seed.Items.Count != 1)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined body.");
                }
                var body = seed.Items.First() as IDesignBody;
                if (body == null || body.IsDeleted)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined body.");
                }
                // The seed is stored only after validation, so a rejected seed leaves the options
                // unchanged.
                options.Seed = seed;
                return body.Unwrap("body");
            }

            /// <summary>
            /// Selects bodies by their approximate volume (volume + 5% comparison) in comparison to a seed body.
            /// </summary>
            /// <param name="seed">A seed body to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The volume comparison type.</param>
            public static IPowerSelection ByVolume(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var body = GetNominalBodyFromSelection(seed, ref options);
                // When a seed body is given, 0.00 is passed as the volume, so the comparison value
                // comes from the body.
                return new PowerSelection(RelationSearch.CreateVolumeRelation(options.ConvertToSearchInfo(), body, 0.00, comparison.ConvertEnum<BodyVolumeRelation.VolumeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects bodies by their approximate volume (volume + 5% comparison).
            /// </summary>
            /// <param name="volume">The seed volume.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The volume comparison type.</param>
            public static IPowerSelection ByVolume(double volume, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                // A null body with a value means the given volume is the reference for the
                // comparison.
                return new PowerSelection(RelationSearch.CreateVolumeRelation(options.ConvertToSearchInfo(), null, volume, comparison.ConvertEnum<BodyVolumeRelation.VolumeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects bodies by their approximate surface area (volume + 5% comparison) in comparison to a seed body.
            /// </summary>
            /// <param name="seed">A seed body to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The surface area comparison type.</param>
            public static IPowerSelection BySurfaceArea(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var body = GetNominalBodyFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateBodySurfaceAreaRelation(options.ConvertToSearchInfo(), body, 0.00, comparison.ConvertEnum<BodySurfaceAreaRelation.SurfaceAreaComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects bodies by their approximate surface area (volume + 5% comparison).
            /// </summary>
            /// <param name="surfaceArea">The seed surface area.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The surface area comparison type.</param>
            public static IPowerSelection BySurfaceArea(double surfaceArea, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateBodySurfaceAreaRelation(options.ConvertToSearchInfo(), null, surfaceArea, comparison.ConvertEnum<BodySurfaceAreaRelation.SurfaceAreaComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects bodies by their approximate midsurface thickness (thickness + 8% comparison) in comparison to a seed body.
            /// </summary>
            /// <param name="seed">A seed body to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The thickness comparison type.</param>
            public static IPowerSelection ByMidsurfaceThickness(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var body = GetNominalBodyFromSelection(seed, ref options);
                // The "as" cast gives null when the seed body is not a midsurface body, so the
                // relation is then created with no body and a thickness of 0.
                return new PowerSelection(RelationSearch.CreateMidsurfaceBodyThicknessRelation(options.ConvertToSearchInfo(), body as INominalMidsurfaceBody, 0.00, comparison.ConvertEnum<MidsurfaceBodyThicknessRelation.ThicknessComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects bodies by their approximate midsurface thickness (thickness + 8% comparison) in comparison to a seed body.
            /// </summary>
            /// <param name="thickness">The seed thickness.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The thickness comparison type.</param>
            public static IPowerSelection ByMidsurfaceThickness(double thickness, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.SmallerOrEqual)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateMidsurfaceBodyThicknessRelation(options.ConvertToSearchInfo(), null, thickness, comparison.ConvertEnum<MidsurfaceBodyThicknessRelation.ThicknessComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects all solid bodies in a component or part.
            /// </summary>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection AllSolidBodies(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateAllSolidOrSurfaceRelation(options.ConvertToSearchInfo(), BodyInferredRelation.RelationType.AllSolid), options);
            }

            /// <summary>
            /// Selects all surface bodies in a component or part.
            /// </summary>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection AllSurfaceBodies(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateAllSolidOrSurfaceRelation(options.ConvertToSearchInfo(), BodyInferredRelation.RelationType.AllSurface), options);
            }

            /// <summary>
            /// Selects bodies with the same color in comparison to a seed body.
            /// </summary>
            /// <param name="seed">A seed body to compare against.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection ByColor(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var body = GetNominalBodyFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateBodySameColorRelation(options.ConvertToSearchInfo(), body), options);

            }

            /// <summary>
            /// Selects bodies with the same color in comparison to a seed body.
            /// </summary>
            /// <param name="color">The seed color.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection ByColor(Color color, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateBodySameColorRelation(options.ConvertToSearchInfo(), null, color), options);
            }
        }
        #endregion

        #region Edge Relation Constructors

        public static class Edges
        {
            /// <summary>
            /// Retrieves a nominal edge from a selection and validates it (no null or deleted bodies are allowed).
            /// </summary>
            /// <param name="seed">A selection that should contain edge items.</param>
            /// <param name="options">The power select options that are being updated by the currently performed selection.</param>
            private static INominalEdge GetNominalEdgeFromSelection(ISelection seed, ref PowerSelectOptions options)
            {
                // Exactly one item is required, as for bodies. Faces are looser: they accept more
                // than one item and use the first.
                if (seed == null || seed.Items.Count != 1)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined edge.");
                }
                var edge = seed.Items.First() as IDesignEdge;
                if (edge == null || edge.IsDeleted)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined edge.");
                }
                options.Seed = seed;
                return edge.Unwrap("edge");
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison) in comparison to a seed edge.
            /// </summary>
            /// <param name="seed">A selection containing a seed edge to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByLength(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var edge = GetNominalEdgeFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateSameLengthRelation(options.ConvertToSearchInfo(), edge, 0.00, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison).
            /// </summary>
            /// <param name="length">The seed length to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByLength(double length, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateSameLengthRelation(options.ConvertToSearchInfo(), null, length, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison) and direction (dot product > 1 - 10^-6) in comparison to a seed edge.
            /// </summary>
            /// <param name="seed">A selection containing the seed edge to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByLengthAndDirection(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var edge = GetNominalEdgeFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateSameLengthSameOrientationRelation(options.ConvertToSearchInfo(), edge, null, null, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison) and direction (dot product > 1 - 10^-6).
            /// </summary>
            /// <param name="length">The seed length to compare against.</param>
            /// <param name="direction">The seed direction to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByLengthAndDirection(double length, Geometry.Direction direction, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }

                return new PowerSelection(RelationSearch.CreateSameLengthSameOrientationRelation(options.ConvertToSearchInfo(), null, length, Geometry.Direction.Unwrap("direction", direction), comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison) on the same face in comparison to a seed edge.
            /// </summary>
            /// <param name="seed">A selection containing the seed edge to compare against.</param>
            /// <param name="faceSelection">A selection containing a face that should contain the edge.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByLengthSameFace(ISelection seed, ISelection faceSelection, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var edge = GetNominalEdgeFromSelection(seed, ref options);

                var faceOptions = new PowerSelectOptions();
                // The face selection is checked with its own throwaway options object, so only the
                // edge seed is stored in options.Seed. ConvertToSearchInfo is not used on this
                // path.
                return new PowerSelection(RelationSearch.CreateSameLengthSameFaceRelation(Faces.GetNominalFaceFromSelection(faceSelection, ref faceOptions), edge, 0.00, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison) on the same face in comparison to a seed edge.
            /// </summary>
            /// <param name="length">The seed length to compare against.</param>
            /// <param name="faceSelection">A selection containing a face that should contain the edge.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByLengthSameFace(double length, ISelection faceSelection, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var faceOptions = new PowerSelectOptions();
                return new PowerSelection(RelationSearch.CreateSameLengthSameFaceRelation(Faces.GetNominalFaceFromSelection(faceSelection, ref faceOptions), null, length, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects edges with the same approximate length (length + length/1024 comparison) on faces connected to other faces with matching length edges.
            /// Over Selects for multiple calls - (i.e. selects the right connected edges, but requires post-processing to determine which edge is on the 'same length connected face'.
            /// </summary>
            /// <param name="seed">A selection containing the seed edges.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection ByLengthMatchingConnectingFaces(ISelection seed, PowerSelectOptions options = null)
            {
                // A null seed throws NullReferenceException here, not ArgumentException. Items
                // that are not edges are dropped silently.
                var edges = seed.Items.Where(item => item is IDesignEdge).ToList();
                var nominalEdges = edges.Unwrap("edges").Cast<INominalEdge>().ToList();

                ICollection<IInferredRelation> searchCurrent = new List<IInferredRelation>();
                OblaLio.Inference.RelationSearch.FindSameLengthEdgesOnMatchingConnectedFaces(nominalEdges, searchCurrent);
                // Anything other than exactly one relation returns null, so callers must check for
                // null, not for an empty selection.
                if (searchCurrent.Count != 1)
                {
                    return null;
                }
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                options.Seed = seed;
                return new PowerSelection(searchCurrent.First(), options);
            }

            /// <summary>
            /// Selects edges that are the same approximate radius (radius + radius/1024 comparison) in comparison to a seed edge.
            /// This only makes sense for circular edges.  It is a grouping based selection.
            /// </summary>
            /// <param name="seed">A selection containing the seed edge to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The radius comparison type.</param>
            public static IPowerSelection BySurfaceHoleRadius(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                // The radius search groups loops itself. Its criteria object is kept as
                // GroupUpdate, so Update can run the search again.
                var searchCriteria = new LoopSearchCriteria(new LoopSearchInfo(options.ConvertToSearchInfo())
                {
                    Seed = SelectionMethods.GetEvaluations(seed)
                }, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>());
                var result = searchCriteria.ExecuteFindGroup();

                if (result == null)
                {
                    return null;
                }
                // The group constructor is called without options, so the options go only on the
                // member relations.
                return new PowerSelection(new PowerRelationGroup(result.Select(rel => new PowerRelation(rel, options)).ToList()) { GroupUpdate = searchCriteria });
            }

            /// <summary>
            /// Selects edges that are the same approximate radius (radius + radius/1024 comparison) in comparison to a seed radius.
            /// This only makes sense for circular edges.  It is a grouping based selection.
            /// </summary>
            /// <param name="radius">The seed radius to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The radius comparison type.</param>
            public static IPowerSelection BySurfaceHoleRadius(double radius, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var searchCriteria = new LoopSearchCriteria(new LoopSearchInfo(options.ConvertToSearchInfo())
                {
                    Radius = radius
                }, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>());
                var result = searchCriteria.ExecuteFindGroup();

                if (result == null)
                {
                    return null;
                }
                return new PowerSelection(new PowerRelationGroup(result.Select(rel => new PowerRelation(rel, options)).ToList()) { GroupUpdate = searchCriteria });
            }

            /// <summary>
            /// Creates single-member relations for each surface loop on solid bodies in parts and components.
            /// </summary>
            /// <param name="options">The power select options</param>
            public static IPowerSelection BySurfaceLoops(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var searchCriteria = new SurfaceLoopSearchCriteria(options.ConvertToSearchInfo());
                var result = searchCriteria.ExecuteFindGroup();

                if (result == null)
                {
                    return null;
                }
                return new PowerSelection(new PowerRelationGroup(result.Select(rel => new PowerRelation(rel, options)).ToList()) { GroupUpdate = searchCriteria });
            }

            /// <summary>
            /// Searches for the seed edge and all other user-specific edges that have an assigned mesh edge control.
            /// </summary>
            /// <param name="seed">A selection containing the seed edge.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection WithMeshControl(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var edge = GetNominalEdgeFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateWithMeshControlRelation(options.ConvertToSearchInfo(), edge), options);
            }

            /// <summary>
            /// Searches for user-specific edges that have an assigned mesh edge control.
            /// </summary>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection WithMeshControl(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateWithMeshControlRelation(options.ConvertToSearchInfo(), null), options);
            }

            /// <summary>
            /// Searches for the seed edge and all other user-specific edges that have an assigned mesh edge control with a certain element size.
            /// </summary>
            /// <param name="seed">A selection containing the seed edge to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The element size comparison type.</param>
            public static IPowerSelection WithMeshControlSize(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var edge = GetNominalEdgeFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateWithMeshControlSizeRelation(options.ConvertToSearchInfo(), edge, 0.00, comparison.ConvertEnum<MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Searches for user-specific edges that have an assigned mesh edge control with a certain element size.
            /// </summary>
            /// <param name="size">The seed size to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The element size comparison type.</param>
            public static IPowerSelection WithMeshControlSize(double size, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateWithMeshControlSizeRelation(options.ConvertToSearchInfo(), null, size, comparison.ConvertEnum<MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Searches for the seed edge and all other user-specific edges that have an assigned mesh edge control with a certain edge division.
            /// </summary>
            /// <param name="seed">A selection containing the seed edge to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The edge division comparison type.</param>
            public static IPowerSelection WithMeshControlDivision(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var edge = GetNominalEdgeFromSelection(seed, ref options);
                // Division is an int, so a seeded search passes 0 and not 0.00.
                return new PowerSelection(RelationSearch.CreateWithMeshControlDivisionRelation(options.ConvertToSearchInfo(), edge, 0, comparison.ConvertEnum<MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Searches for user-specific edges that have an assigned mesh edge control with a certain edge division.
            /// </summary>
            /// <param name="division">The seed division to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The edge division comparison type.</param>
            public static IPowerSelection WithMeshControlDivision(int division, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateWithMeshControlDivisionRelation(options.ConvertToSearchInfo(), null, division, comparison.ConvertEnum<MeshEdgeControlEdgeDivisionRelation.MeshEdgeControlEdgeDivisionComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }
        }
        #endregion

        #region Face Relation Constructors

        public static class Faces
        {
            /// <summary>
            /// Retrieves a nominal face from a selection and validates it (no null or deleted bodies are allowed).
            /// </summary>
            /// <param name="seed">A selection that should contain face items.</param>
            /// <param name="options">The power select options that are being updated by the currently performed selection.</param>
            internal static INominalFace GetNominalFaceFromSelection(ISelection seed, ref PowerSelectOptions options)
            {
                // Unlike the body and edge helpers, any count of at least one item is accepted,
                // and only the first item is used.
                if (seed == null || seed.Items.Count < 1)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined face.");
                }
                var face = seed.Items.First() as IDesignFace;
                if (face == null || face.IsDeleted)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined face.");
                }
                options.Seed = seed;
                return face.Unwrap("face");
            }

            internal static ICollection<INominalFace> GetNominalFacesFromSelection(ISelection seed, ref PowerSelectOptions options)
            {
                if (seed == null)
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined face.");
                }
                // Deleted and non-face items are dropped. The query is deferred and is evaluated
                // again by Any and by ToList.
                var faces = seed.Items.OfType<IDesignFace>().Where(f => !f.IsDeleted);
                // The null test cannot succeed, because Where never returns null. Only the empty
                // check matters.
                if (faces == null || !faces.Any())
                {
                    throw new ArgumentException("PowerSelectionOptions.Seed must be a defined face.");
                }
                options.Seed = seed;
                return faces.ToList().Unwrap("face");
            }


            #region HasEvaluationIntelliSense

            /// <summary>
            /// Searches and returns all other faces which are coincident with the seed selection faces.
            /// </summary>
            /// <param name="seed">Seed face(s) to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection Coincident(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.Coincident);
            }

            /// <summary>
            /// Searches and returns all other faces which are equal radius fillets with the seed selection face.
            /// </summary>
            /// <param name="seed">Seed face to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection ByEqualRadiusFillet(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.EqualRadiusFillet);
            }

            /// <summary>
            /// Searches and returns all other faces which are coaxial holes with the seed.  Does not check whether they are the same type.  
            /// This is helpful for mirroring and re-using patterns.
            /// </summary>
            /// <param name="seed">Seed face(s) to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection CoaxialHole(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.CoaxialHole);
            }

            /// <summary>
            /// Searches and returns all other faces which are coaxial protrusions with the seed.  Does not check whether they are the same type.  
            /// This is helpful for mirroring and re-using patterns.
            /// </summary>
            /// <param name="seed">Seed face(s) to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection CoaxialProtrusion(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.CoaxialProtrusion);
            }

            /// <summary>
            /// Searches and returns all other faces which are coaxial cylinders with the seed.  Does not check whether they are the same type.  
            /// This is helpful for mirroring and re-using patterns.
            /// </summary>
            /// <param name="seed">Seed face(s) to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection CoaxialCylinder(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.CoaxialCylinder);
            }

            /// <summary>
            /// Searches and returns all other faces which are protrusions of equal radius (diameter) to the seed.  This is helpful for mirroring and re-using patterns.
            /// </summary>
            /// <param name="seed">Seed face(s) to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection ByEqualRadiusProtrusion(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.SameDiameterProtrusion);
            }

            /// <summary>
            /// Searches and returns all other faces which are cylinders of equal radius (diameter) to the seed.  
            /// This is helpful for mirroring and re-using patterns.
            /// </summary>
            /// <param name="seed">Seed face(s) to compare against.</param>
            /// <param name="options">Power select options including filters.</param>
            public static IPowerSelection ByEqualRadiusCylinder(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return GetLegacyFaceRelation(seed, options, FaceInferredRelation.RelationType.SameDiameterCylinder);
            }

            private static IPowerSelection GetLegacyFaceRelation(ISelection seed, PowerSelectOptions options, FaceInferredRelation.RelationType type)
            {
                var face = GetNominalFaceFromSelection(seed, ref options);
                // Without SearchAllBodies, the seed's own body is always searched, together with
                // any OtherBodies. The Set stops the seed body from being searched twice.
                var bodies = new Set<INominalBody>();
                if (options.SearchAllBodies)
                {
                    bodies = new Set<INominalBody>(PowerSelectOptions.GetAllBodies());
                }
                else
                {
                    bodies.AddRange(options.OtherBodies.Unwrap("bodies"));
                    bodies.Add(face.Parent);
                }
                // The return value is discarded.
                face.GetMaster();
                var inferredRelations = new List<IInferredRelation>();
                foreach (var body in bodies)
                {
                    // When the master form is not an IBodyForm, the cast gives null and reading
                    // .Body throws. A null Body gives an empty face array.
                    var faces = CreateSortedFaces((body.GetMaster().Form as IBodyForm).Body);
                    ICollection<IInferredRelation> inferred = new List<IInferredRelation>();
                    var relationCategory = RelationCategoryWrapper.All;
                    RelationSearch.AnalyzeIndividualFaces(face, body, faces, inferred, relationCategory, () => OblaLio.UserInterface.ScriptHelper.AbortRequested);
                    // Each body is analysed for every relation type, and then only those matching
                    // the requested type are kept.
                    var relations = inferred.OfType<FaceInferredRelation>().Where(f => f.FaceRelationType == type);
                    inferredRelations.AddRange(relations);
                }
                // Zero results give an empty PowerSelection and one result gives a single
                // relation. Two or more go through the grouping constructor, which may bundle them
                // into one group.
                if (inferredRelations.Count < 2)
                {
                    return new PowerSelection(inferredRelations.FirstOrDefault(), options);
                }
                else
                {
                    var asGroup = inferredRelations.Select(f => new InferredGroupItem(f, f.Seed)).ToList();
                    return new PowerSelection(asGroup, options);
                }
            }

            private static IFace[] CreateSortedFaces(ISolidBody body)
            {
                if (body == null)
                {
                    return EmptyArray<IFace>.Default;
                }
                IFace[] toReturn = body.Faces.ToArray();
                // The faces are sorted with FaceComparer, so the analysis sees them in a fixed
                // order no matter how the body lists them.
                Array.Sort<IFace>(toReturn, FaceComparer.Default);
                return toReturn;
            }
            #endregion

            #region Data Based Selection

            /// <summary>
            /// Selects faces by their surface area (surface area + 1% comparison).
            /// </summary>
            /// <param name="area">The seed area to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The face area comparison type.</param>
            /// <param name="surfaceType">The surface area type.</param>
            public static IPowerSelection ByArea(double area, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal, global::OblaLio.Api.V23.SearchCriteria.SurfaceType surfaceType = global::OblaLio.Api.V23.SearchCriteria.SurfaceType.All)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                // Null means no surface-type filter. SurfaceType.All is not converted, because the
                // internal enum is only set for a specific type.
                OblaLio.Geometry.SurfaceType? type = null;
                if (surfaceType != global::OblaLio.Api.V23.SearchCriteria.SurfaceType.All)
                {
                    type = surfaceType.ConvertEnum<OblaLio.Geometry.SurfaceType, global::OblaLio.Api.V23.SearchCriteria.SurfaceType>();
                }
                return new PowerSelection(RelationSearch.CreateFaceAreaRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null, area, type, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects faces by their surface area (surface area + 1% comparison) in comparison to a seed face.
            /// </summary>
            /// <param name="seed">A selection containing a seed face to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The face area comparison type.</param>
            public static IPowerSelection ByArea(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateFaceAreaRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, face, 0.00, null, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects faces within a certain surface area range.
            /// </summary>
            /// <param name="minArea">Minimum face area that should be selected.</param>
            /// <param name="maxArea">Maximum face area that should be selected.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection ByAreaRange(double minArea, double maxArea, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateFaceAreaRangeRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null, minArea, maxArea), options);
            }

            /// <summary>
            /// Selects faces within a certain surface area range in comparison to a seed selection.
            /// </summary>
            /// <param name="seed">A selection containing at least two faces to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The face area comparison type.</param>
            /// <param name="surfaceType">The surface area type.</param>
            public static IPowerSelection ByAreaRange(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal, global::OblaLio.Api.V23.SearchCriteria.SurfaceType surfaceType = global::OblaLio.Api.V23.SearchCriteria.SurfaceType.All)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var faces = GetNominalFacesFromSelection(seed, ref options);
                // Both range limits are 0.00, so the range comes from the seed faces.
                return new PowerSelection(RelationSearch.CreateFaceAreaRangeRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, faces, 0.00, 0.00), options);
            }

            /// <summary>
            /// Selects faces with a certain round radius.
            /// </summary>
            /// <param name="radius">The seed radius to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The round type comparison.</param>
            /// <param name="type">The round type to be compared.</param>
            public static IPowerSelection ByRoundRadius(double radius, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal, global::OblaLio.Api.V23.SearchCriteria.RoundType type = global::OblaLio.Api.V23.SearchCriteria.RoundType.All)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                // The "as" cast gives null when another relation type comes back. Then the filter
                // is skipped and the PowerSelection is empty.
                var rel = RelationSearch.CreateRadiusFilletsRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null, radius, comparison.GetInternal()) as FilletFaceRelation;
                if (rel != null)
                {
                    rel.Filter = type.GetInternal();
                }
                return new PowerSelection(rel, options);
            }

            /// <summary>
            /// Selects faces with the same round radius in comparison to a seed face
            /// </summary>
            /// <param name="seed">A selection containing a seed face to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The round type comparison.</param>
            /// <param name="type">The round type to be compared.</param>
            public static IPowerSelection ByRoundRadius(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal, global::OblaLio.Api.V23.SearchCriteria.RoundType type = global::OblaLio.Api.V23.SearchCriteria.RoundType.All)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                var rel = RelationSearch.CreateRadiusFilletsRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, face, 0.00, comparison.GetInternal()) as FilletFaceRelation;
                if (rel != null)
                {
                    rel.Filter = type.GetInternal();
                }
                return new PowerSelection(rel, options);
            }

            /// <summary>
            /// Selects faces that are cylindrical with the same approximate radius/diameter (d/1000 comparison) in comparison to a seed radius.
            /// </summary>
            /// <param name="radius">The seed radius to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The radius comparison type.</param>
            public static IPowerSelection BySurfaceHoleRadius(double radius, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateSurfaceHoleRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null, radius, comparison.GetInternal()), options);
            }

            /// <summary>
            /// Selects faces that are cylindrical with the same approximate radius/diameter (d/1000 comparison) in comparison to a seed face.
            /// </summary>
            /// <param name="seed">A selection containing the seed face to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The radius comparison type.</param>
            public static IPowerSelection BySurfaceHoleRadius(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateSurfaceHoleRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, face, 0, comparison.GetInternal()), options);
            }

            /// <summary>
            /// Selects faces that are linearly chamfered with specific chamfer length.
            /// </summary>
            /// <param name="length">The seed length to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByChamferLength(double length, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateChamfersRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null, length, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects faces that are linearly chamfered with specific chamfer length in comparison to a seed face.
            /// </summary>
            /// <param name="seed">A selection containing the seed face to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The length comparison type.</param>
            public static IPowerSelection ByChamferLength(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateChamfersRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, face, 0.00, comparison.ConvertEnum<OblaLio.Inference.SizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Selects faces that have a variable radius/ fillet/ round.
            /// </summary>
            /// <param name="options">The power select options.</param>
            /// <param name="type">The round type to be selected.</param>
            public static IPowerSelection ByVariableRound(PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.RoundType type = global::OblaLio.Api.V23.SearchCriteria.RoundType.All)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var rel = RelationSearch.CreateVariableRadiusFilletsRelation(options.ConvertToSearchInfo(), new List<INominalFace>(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null) as FilletFaceRelation;
                if (rel != null)
                {
                    rel.Filter = type.GetInternal();
                }
                return new PowerSelection(rel, options);
            }

            /// <summary>
            /// Selects faces that are coaxial with the seed face.
            /// </summary>
            /// <param name="seed">The seed face to compare against.</param>
            public static IPowerSelection Coaxial(ISelection seed)
            {
                // These seed-only searches always use fresh default options, so no caller options
                // or body scope apply.
                var powerSelectOptions = new PowerSelectOptions();
                var face = GetNominalFaceFromSelection(seed, ref powerSelectOptions);
                return new PowerSelection(RelationSearch.CreateCoaxialRelation(face, face.Parent, () => OblaLio.UserInterface.ScriptHelper.AbortRequested), powerSelectOptions);
            }

            /// <summary>
            /// Selects the protrusion faces that contain the seed face.
            /// </summary>
            /// <param name="seed">The seed face.</param>
            /// <param name="boundingEdges">An edge selection that is used as a boundary of the selected face protrusions</param>
            public static IPowerSelection Protrusions(ISelection seed, ISelection boundingEdges = null)
            {
                ICollection<IDesignEdge> edges = null;
                if (boundingEdges != null)
                {
                    edges = boundingEdges.Items.OfType<IDesignEdge>().ToList();
                }
                var powerSelectOptions = new PowerSelectOptions();
                var face = GetNominalFaceFromSelection(seed, ref powerSelectOptions);
                // The cast assumes the face's master is an IDesignFace; any other type throws
                // InvalidCastException.
                var modelerface = ((OblaLio.IDesignFace)face.GetMaster()).ModelerFace;
                IInferredRelation rel;
                if (boundingEdges != null)
                {
                    // Bounding edges are mapped to their modeler edges. Non-edge items were
                    // already dropped by OfType, so an empty list is passed on, not null.
                    var newedges = edges.Unwrap("edges").Select(e => ((OblaLio.IDesignEdge)e).ModelerEdge);
                    rel = RelationSearch.CreateProtrusionRelation(face.Parent, modelerface, () => OblaLio.UserInterface.ScriptHelper.AbortRequested, newedges.ToList());
                }
                else
                {
                    rel = RelationSearch.CreateProtrusionRelation(face.Parent, modelerface, () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null);
                }
                return new PowerSelection(rel, powerSelectOptions);
            }

            /// <summary>
            /// Selects the depression faces that contain the seed face.
            /// </summary>
            /// <param name="seed">The seed face.</param>
            /// <param name="boundingEdges">An edge selection that is used as a boundary of the selected face depressions</param>
            public static IPowerSelection Depressions(ISelection seed, ISelection boundingEdges = null)
            {
                ICollection<IDesignEdge> edges = null;
                if (boundingEdges != null)
                {
                    edges = boundingEdges.Items.OfType<IDesignEdge>().ToList();
                }
                var powerSelectOptions = new PowerSelectOptions();
                var face = GetNominalFaceFromSelection(seed, ref powerSelectOptions);
                var modelerface = ((OblaLio.IDesignFace)face.GetMaster()).ModelerFace;
                IInferredRelation rel;
                if (boundingEdges != null)
                {
                    var newedges = edges.Unwrap("edges").Select(e => ((OblaLio.IDesignEdge)e).ModelerEdge);
                    rel = RelationSearch.CreateDepressionRelation(face.Parent, modelerface, () => OblaLio.UserInterface.ScriptHelper.AbortRequested, newedges.ToList());
                }
                else
                {
                    rel = RelationSearch.CreateDepressionRelation(face.Parent, modelerface, () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null);
                }
                return new PowerSelection(rel, powerSelectOptions);
            }

            /// <summary>
            /// Selects faces that take part in round chains, such as a rounded rectangular hole or plate or vase.
            /// </summary>
            /// <param name="seed">The seed face.</param>
            /// <param name="type">The round type.</param>
            public static IPowerSelection ByRoundChain(ISelection seed, global::OblaLio.Api.V23.SearchCriteria.RoundType type = global::OblaLio.Api.V23.SearchCriteria.RoundType.All)
            {
                var powerSelectOptions = new PowerSelectOptions();
                var rel = RelationSearch.CreateFilletChainRelation(GetNominalFaceFromSelection(seed, ref powerSelectOptions)) as FilletFaceRelation;
                if (rel != null)
                {
                    rel.Filter = type.GetInternal();
                }
                return new PowerSelection(rel, powerSelectOptions);
            }

            /// <summary>
            /// Selects adjacent 'thin' protrusions (faces) from the seed.
            /// </summary>
            /// <param name="seed">The seed face to compare against.</param>
            public static IPowerSelection ThinAdjacent(ISelection seed)
            {
                var powerSelectOptions = new PowerSelectOptions();
                var rel = RelationSearch.CreateAdjacentThinRelation(GetNominalFaceFromSelection(seed, ref powerSelectOptions), FaceInferredRelation.RelationType.AdjacentThin, () => OblaLio.UserInterface.ScriptHelper.AbortRequested);
                return new PowerSelection(rel, powerSelectOptions);
            }

            /// <summary>
            /// Selects adjacent 'thin' protrusions (faces) from the seed with the same offset.
            /// </summary>
            /// <param name="seed">The seed face to compare against.</param>
            public static IPowerSelection ThinAdjacentSameOffset(ISelection seed)
            {
                var powerSelectOptions = new PowerSelectOptions();
                var rel = RelationSearch.CreateAdjacentThinRelation(GetNominalFaceFromSelection(seed, ref powerSelectOptions), FaceInferredRelation.RelationType.AdjacentThinSameOffset, () => OblaLio.UserInterface.ScriptHelper.AbortRequested);
                return new PowerSelection(rel, powerSelectOptions);
            }

            /// <summary>
            /// Matches the seed face to other faces that are instanced by a face pattern, mirror, etc feature.
            /// </summary>
            /// <param name="seed">The seed face to compare against.</param>
            /// <param name="all">True if the face should match all faces part of the face pattern.</param>
            public static IPowerSelection PatternMember(ISelection seed, bool all = true)
            {
                var powerSelectOptions = new PowerSelectOptions();
                var rel = RelationSearch.CreatePatternMemberRelation(GetNominalFaceFromSelection(seed, ref powerSelectOptions), all);
                return new PowerSelection(rel, powerSelectOptions);
            }

            /// <summary>
            /// Searches and returns all other faces which are protrusions/depressions.  Does not check whether they are the same type.  
            /// This is only meant for solid shapes; surfaces are ignored.  This is helpful for mirroring and re-using patterns.
            /// </summary>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection InnerFaces(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var searchCriteria = new InnerFaceSearchCriteria(options.ConvertToSearchInfo());
                var result = searchCriteria.ExecuteFindGroup();
                if (result == null)
                {
                    return null;
                }
                // The inner-face search finds its own groups and keeps the criteria object for
                // later group updates. A null result gives null, not an empty selection.
                return new PowerSelection(new PowerRelationGroup(result.Select(rel => new PowerRelation(rel, options)).ToList()) { GroupUpdate = searchCriteria });
            }

            /// <summary>
            /// Selects faces with the same color in comparison to a seed face.
            /// </summary>
            /// <param name="seed">A selection containing the seed face to compare against.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection ByColor(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateFaceSameColorRelation(options.ConvertToSearchInfo(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, face), options);
            }

            /// <summary>
            /// Selects faces with the same color in comparison to a seed color.
            /// </summary>
            /// <param name="color">The seed color.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection ByColor(Color color, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateFaceSameColorRelation(options.ConvertToSearchInfo(), () => OblaLio.UserInterface.ScriptHelper.AbortRequested, null, color), options);
            }

            /// <summary>
            /// Searches for the seed face and all other user-specific faces that have an assigned mesh surface control.
            /// </summary>
            /// <param name="seed">A selection containing the seed face.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection WithMeshControl(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateFaceWithMeshControlRelation(options.ConvertToSearchInfo(), face), options);
            }

            /// <summary>
            /// Searches for user-specific faces that have an assigned mesh surface control.
            /// </summary>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection WithMeshControl(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateFaceWithMeshControlRelation(options.ConvertToSearchInfo(), null), options);
            }

            /// <summary>
            /// Searches for the seed face and all other user-specific faces that have an assigned mesh surface control with a certain element size.
            /// </summary>
            /// <param name="seed">A selection containing the seed face to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The element size comparison type.</param>
            public static IPowerSelection WithMeshControlSize(ISelection seed, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateFaceWithMeshControlSizeRelation(options.ConvertToSearchInfo(), face, 0.00, comparison.ConvertEnum<MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Searches for user-specific faces that have an assigned mesh surface control with a certain element size.
            /// </summary>
            /// <param name="size">The seed element size to compare against.</param>
            /// <param name="options">The power select options.</param>
            /// <param name="comparison">The size comparison type.</param>
            public static IPowerSelection WithMeshControlSize(double size, PowerSelectOptions options = null, global::OblaLio.Api.V23.SearchCriteria.SizeComparison comparison = global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateFaceWithMeshControlSizeRelation(options.ConvertToSearchInfo(), null, size, comparison.ConvertEnum<MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison, global::OblaLio.Api.V23.SearchCriteria.SizeComparison>()), options);
            }

            /// <summary>
            /// Searches for the seed face and all other user-specific faces that have an assigned mesh surface control with mesh inflation.
            /// </summary>
            /// <param name="seed">A selection containing the seed face.</param>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection WithMeshInflation(ISelection seed, PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                var face = GetNominalFaceFromSelection(seed, ref options);
                return new PowerSelection(RelationSearch.CreateFaceWithMeshBoundaryLayersControlRelation(options.ConvertToSearchInfo(), face), options);
            }

            /// <summary>
            /// Searches for user-specific faces that have an assigned mesh surface control with mesh inflation.
            /// </summary>
            /// <param name="options">The power select options.</param>
            public static IPowerSelection WithMeshInflation(PowerSelectOptions options = null)
            {
                if (options == null)
                {
                    options = new PowerSelectOptions();
                }
                return new PowerSelection(RelationSearch.CreateFaceWithMeshBoundaryLayersControlRelation(options.ConvertToSearchInfo(), null), options);
            }
            #endregion
        }
        #endregion
    }

}
