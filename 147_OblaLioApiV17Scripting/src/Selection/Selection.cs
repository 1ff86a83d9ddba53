using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V17.Scripting.Extensions;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.Scripting;
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using OblaLio.UserInterface;
using DocumentHelper = OblaLio.Api.V17.Scripting.Helpers.DocumentHelper;

namespace OblaLio.Api.V17.Scripting.Selection
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Primary container class for selecting any IDocObjects
    /// </summary>
    public class Selection : ISelection, OblaLio.IScriptSelectionBase
    {
        private readonly ICollection<IDocObject> _docObjects;

        /// <summary>
        /// Creates an empty Selection
        /// </summary>
        public Selection()
        {
            _docObjects = new Collection<IDocObject>();
        }


        /// <summary>
        /// Unlike the private enumerable constructor, this one neither rejects a null collection
        /// nor checks items for deletion. Deleted objects passed here are kept.
        /// </summary>
        internal Selection(ICollection<IDocObject> evals)
        {
            this._docObjects = new List<IDocObject>();
            foreach (var eval in evals)
            {
                // A beam that resolves to a segment is stored as its wrapped segment instead of
                // the beam itself. All three constructors that add objects apply the same
                // substitution, so a Selection never holds such a beam directly.
                if ((eval is IBeam beam) && (OblaLio.BeamReferenceHelper.TryGetSegmentFromBeam(BeamGeneral.Unwrap("beam", beam), out OblaLio.ISegment segment)))
                    this._docObjects.Add(DocObjectGeneral.Wrap((OblaLio.IEvaluation) segment));
                else
                    this._docObjects.Add(eval);
            }
        }

        /// <summary>
        /// Create a Selection containing a single IDocObject
        /// </summary>
        /// <param name="docObject"></param>
        /// <returns></returns>
        public static Selection Create(IDocObject docObject)
        {
            return new Selection(docObject);
        }


        /// <summary>
        /// Create a Selection from a list of IDocObjects
        /// </summary>
        /// <param name="docObjects"></param>
        /// <returns></returns>
        public static Selection Create(IEnumerable<IDocObject> docObjects)
        {
            return new Selection(docObjects);
        }

        /// <summary>
        /// Supply an object that may contain IDocObjects or object that derive from ISelection.
        /// Often used when converting a selection from a ViewModel or other generic object.
        /// </summary>
        /// <param name="selectableObjects"></param>
        /// <returns></returns>
        public static Selection Create2(object selectableObjects)
        {
            
            // Create2 never throws for missing or unresolvable items; it returns an empty
            // selection instead. Deleted objects still make the private constructor throw.
            var selectionSet = new Collections.Set<IDocObject>();
            FindSelection(selectableObjects, selectionSet);
            return new Selection(selectionSet.ToList());
        }


        /// <summary>
        /// This recurses through smart variables, objects, id strings, selections and non-generic
        /// collections. Adding through a Set drops duplicates. Ids that do not resolve, and inputs
        /// of any other type, are skipped without error.
        /// </summary>
        static void FindSelection(object selectableObjects, Collections.Set<IDocObject> set)
        {
            if (selectableObjects == null)
            {
                return;
            }
            if (selectableObjects is IScriptSmartVariable smartVariable)
            {
                FindSelection(smartVariable.Item, set);
                return;
            }
            if (selectableObjects is ISmartVariable_Legacy legacyObject)
            {
                FindSelection(legacyObject.Item, set);
                return;
            }
            if (selectableObjects is IDocObject docObject)
            {
                set.Add(docObject);
                return;
            }
            if (selectableObjects is string id)
            {
                var evaluation = SelectionHelper.GetFromId(id);
                if (evaluation != null)
                {
                    set.Add(DocObjectGeneral.Wrap(evaluation));
                }
                return;
            }
            if (selectableObjects is ISelection selectable)
            {
                set.AddRange(selectable.Items);
                return;
            }

            // Only System.Collections.ICollection is walked. A bare IEnumerable such as a lazy
            // LINQ query matches no branch and adds nothing.
            if (selectableObjects is System.Collections.ICollection selectableCollection)
            {
                foreach (object item in selectableCollection)
                {
                    FindSelection(item, set);
                }
            }
        }

        /// <summary>
        /// Empty selection
        /// </summary>
        /// <returns></returns>
        public static Selection Empty()
        {
            return new Selection();
        }

        /// <summary>
        /// Create a Selection from any number of IDocObjects
        /// </summary>
        /// <param name="docObjects"></param>
        /// <returns></returns>
        public static Selection Create( params IDocObject[] docObjects)
        {
            return new Selection(docObjects);
        }

        public static Selection Create(params IScriptSmartVariable[] smartVariables)
        {
            var list = new List<IDocObject>();

            // The resolve context is swapped for a fresh SearchContext while the variables are
            // read. It is restored in the finally block even when an item throws, so the caller's
            // context is left as it was.
            var currentContext = SmartVariableResolveManager.Instance.CurrentContext;
            try
            {
                SmartVariableResolveManager.Instance.CurrentContext = new SearchContext();
                foreach (var smartVariable in smartVariables)
                {
                    var value = smartVariable.Item;
                    if (value is System.Collections.ICollection collection)
                    {
                        foreach (var item in collection)
                        {
                            // Any item that is not a document object, or that is deleted, fails
                            // the whole call. Members are never silently dropped.
                            if (!(item is IDocObject docObject))
                                throw new EmptySelectionException();

                            if (docObject.IsDeleted)
                                throw new EmptySelectionException(docObject);

                            list.Add(docObject);
                        }
                    }
                    else
                    {
                        var docObject = value as IDocObject;
                        if (docObject == null)
                            throw new EmptySelectionException();
                        if (docObject.IsDeleted)
                            throw new EmptySelectionException(docObject);
                    
                        list.Add(docObject);
                    }
                }
            }
            finally
            {
                SmartVariableResolveManager.Instance.CurrentContext = currentContext;
            }

            return new Selection(list);
        }

        public static Selection Create(params ISmartVariable_Legacy[] smartVariables)
        {
            var list = new List<IDocObject>();

            foreach (var smartVariable in smartVariables)
            {
                var value = smartVariable.Item;
                if (value is System.Collections.ICollection collection)
                {
                    foreach (var item in collection)
                    {
                        if (!(item is IDocObject docObject))
                            throw new EmptySelectionException();

                        if (docObject.IsDeleted)
                            throw new EmptySelectionException(docObject);

                        list.Add(docObject);
                    }
                }
                else
                {
                    var docObject = value as IDocObject;
                    if (docObject == null)
                        throw new EmptySelectionException();
                    if (docObject.IsDeleted)
                        throw new EmptySelectionException(docObject);
                    
                    list.Add(docObject);
                }
            }

            return new Selection(list);
        }

        /// <summary>
        /// Create a Selection from a string array containing element ids.
        /// Element ids are generated when selecting in the product.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static Selection CreateByIds( params string[] ids )
        {
            var evaluations = new Collection<IEvaluation>();
            foreach ( var id in ids )
            {
                // An id that cannot be resolved throws at once, naming that id. Unlike the
                // survivor variant, which skips unresolved ids, this never returns a partial
                // selection.
                var evaluation = SelectionHelper.GetFromId( id );
                if ( evaluation != null )
                    evaluations.Add( evaluation );
                else
                    throw new EmptySelectionException(id);
            }
            return new Selection( DocObjectGeneral.Wrap( evaluations ) );
        }

        public static Selection CreateByIdsWithSurvivors(ICollection<string> ids )
        {
            var evaluations = new List<IEvaluation>();
            foreach ( var id in ids )
            {
                // One id can resolve to several survivor evaluations, and all of them are added.
                // Ids that resolve to nothing are skipped.
                var selectedEval = SelectionHelper.GetFromIdWithSurvivors(id);
                if (selectedEval != null)
                {
                    evaluations.AddRange(selectedEval);
                }
            }
            return new Selection(DocObjectGeneral.Wrap(evaluations));
        }

        /// <summary>
        /// Create a Selection from a string array containing element ids. This selection overload will include survivor geometry.
        /// Element ids are generated when selecting in the product.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static Selection CreateByIdsWithSurvivors(params string[] ids )
        {
            return Selection.CreateByIdsWithSurvivors(ids.ToList());
        }

        /// <summary>
        /// Create a Selection of all objects with a given name
        /// </summary>
        /// <param name="names">Object names</param>
        /// <returns></returns>
        public static Selection CreateByNames(params string[] names)
        {
            var part = DocumentHelper.GetRootPart();
            // A HashSet is used so that an object matched more than once is added only once.
            var evals = new HashSet<IDocObject>();
            FindByName(part, names, evals);

            if (evals.Count == 0)
                return Empty();

            return new Selection(evals);
        }

        static void FindByName(IPart currentPart, string[] names, HashSet<IDocObject> evals)
        {
            // The part's own name is checked first. Children are then matched on the name of their
            // master, so every occurrence of a named master is collected.
            if (names.Contains(currentPart.GetName()))
                evals.Add(currentPart);

            foreach (var child in currentPart.GetChildren<IDocObject>())
            {
                if (child.GetMaster() is IHasName hasName && names.Contains(hasName.Name))
                {
                    evals.Add(child);
                }

                // The search descends into the content of each component. Objects below the root
                // that match any of the given names are all gathered.
                if (child is IComponent component)
                {
                    FindByName(component.Content, names, evals);
                }
            }
        }

        public static Selection SelectAll(ISelection seed = null)
        {
            return ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() =>
                {
                    var evals = DocObjectGeneral.Wrap(Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionAll(seed == null ? null : SelectionMethods.GetEvaluations(seed)));
                    return new Selection(evals);
                });
            });
        }


        /// <summary>
        /// Create a Selection for all objects inside a group
        /// </summary>
        /// <param name="groupNames">Names of the group to get objects from</param>
        /// <returns></returns>
        public static Selection CreateByGroups(params string[] groupNames)
        {
            return CreateByGroups(SelectionType.Primary, groupNames);
        }

        /// <summary>
        /// Create a Selection of the direct children of the root part that have the given visibility.
        /// Objects are not recursively gathered.
        /// </summary>
        /// <param name="visible">True for visible objects, false for invisible objects</param>
        /// <returns></returns>
        public static Selection CreateByVisibility(bool visible)
        {
            var part = DocumentHelper.GetRootPart();
            ICollection<IDocObject> evals = new HashSet<IDocObject>();
            foreach (var child in part.GetChildren<IDocObject>())
            {
                // Visibility is judged against the active window's visual overrides. Casting that
                // window to IHasVisualOverrideProvider throws if the window does not implement it.
                if (child is IHasVisibility && visible == AppearanceHelper.IsVisible(WrapperHelper.RemoveWrapper(child) as OblaLio.IHasVisibility, ((IHasVisualOverrideProvider) InteractionWindow.ActiveWindow).VisualOverrides))
                    evals.Add(child);
            }

            if (evals.Count != 0)
                return new Selection(evals);

            return Empty();
        }

        /// <summary>
        /// Create a Selection for all objects inside a group
        /// </summary>
        /// <param name="type">Type of the selection</param>
        /// <param name="groupNames">Names of the group to get objects from</param>
        /// <returns></returns>
        public static Selection CreateByGroups(SelectionType type, params string[] groupNames)
        {
            return ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return TemporaryWriteBlock.Result(() =>
                {
                    // The global table is listed first and the local one second. The local entry
                    // carries the current part so that its stored objects can be mapped to
                    // occurrences in the active context.
                    var tables = new[]
                    {
                        //first find Global stored selection, which is stored on InteractionWindow
                        new Tuple<IEvalSpace, IStoredSelectionTable>(null, StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.Object)), 
                        //then find local stored selection, which is stored on the part for the active context. This can be the root if no part is selected as an occurrence
                        new Tuple<IEvalSpace, IStoredSelectionTable>(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart, StoredSelectionHelper.GetStoredSelectionTable(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart))
                    };

                    //we always rebuild the collection we gather, since it will be a composite of all selections named from multiple sources
                    var selection = new HashSet<IDocObject>();

                    foreach (var groupName in groupNames)
                    {
                        foreach (var tableTuple in tables)
                        {
                            var table = tableTuple.Item2;
                            var part = tableTuple.Item1;

                            //if we didn't find an applicable StoredSelectionTable for global and local namespaces we need to move onto the next one.
                            if (table == null)
                                continue;

                            // Only the first stored selection whose name matches is used from each
                            // table. A name found in both tables contributes from both.
                            var storedSelected = table.GetChildren<IStoredSelection>().FirstOrDefault(storedSelection => storedSelection.GetName(true) == groupName);
                            if (storedSelected != null)
                            {
                                // Any type other than Primary reads the secondary set.
                                if (type == SelectionType.Primary)
                                {
                                    var primaryEvals = storedSelected.PrimarySelection;
                                    if (part != null)
                                    {
                                        primaryEvals = part.GetEquivalentOccurrences(primaryEvals);
                                    }

                                    //for local named selections the primary selection is null or empty if we are NOT in the correct instance to get them from. so we need to ditch it on the floor.
                                    if (primaryEvals.Any())
                                    {
                                        selection.AddRange(DocObjectGeneral.Wrap(primaryEvals));
                                    }
                                }
                                else
                                {
                                    var secondaryEvals = storedSelected.SecondarySelection;
                                    if (part != null)
                                    {
                                        secondaryEvals = part.GetEquivalentOccurrences(secondaryEvals);
                                    }

                                    //for local named selections the secondary selection is null or empty if we are NOT in the correct instance to get them from. so we need to ditch it on the floor.
                                    if (secondaryEvals.Any())
                                    {
                                        selection.AddRange(DocObjectGeneral.Wrap(secondaryEvals));
                                    }
                                }
                            }
                        }
                    }

                    if (selection.Count == 0)
                        return new Selection();

                    return new Selection(selection);
                });
            });
        }

        #region Public Members

        /// <summary>
        /// Create a sub group of this selection for purposes of naming and creating groups
        /// in the structure tree. The group will be created under the given part. If none is supplied, the
        /// group will be created within the currently active window.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="part"> </param>
        /// <returns></returns>
        public Group CreateAGroup(string name, Part part = null)
        {
            if (part == null)
            {
                // With no part given, the group goes under the root of the active window's
                // context. If that root is not a Part, the value passed on is null.
                part = Window.ActiveWindow.ActiveContext.Root as Part;
            }

            return Group.Create(part, name, this.Items);
        }


       
        /// <summary>
        /// Attempt to find faces/edges that connect any of the list of ids given.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static ISelection FindConnection( ICollection<string> ids )
        {
            var selection = CreateByIdsWithSurvivors(ids);
            var seeds = SelectionMethods.GetEvaluations(selection);
            var selectionSet = new Collections.Set<IEvaluation>(seeds);

            // This check runs after the ids have already been resolved. A null first id makes the
            // method return null before any connection is searched.
            if (ids.FirstOrDefault() == null)
                return null;

            //find the exclusive-or of the selection SET, and each connecting element
            var bestScore = 0;
            Collections.Set<IEvaluation> bestResult = new Collections.Set<IEvaluation>();

            //on equal scores the connection with minimum physical effect to the model wins
            foreach (var eval in seeds)
            {
                // Every connection found from every seed is scored. The first one with a score
                // above zero can only replace the empty starting result through the greater-than
                // branch, because the tie branch needs a score equal to the running best.
                foreach (var result in ConnectionHelper.GetConnections(eval, -2))
                {
                    var candidate = new Collections.Set<IEvaluation>(result);
                    // The score is the size of the symmetric difference between the seed set and
                    // this connection. For example, seeds {A,B} and a connection {B,C,D} give
                    // {A,C,D}, a score of 3.
                    var xorSet = selectionSet ^ candidate;
                    // A tie on the xor score is kept only while nothing has been kept yet or the
                    // new connection has fewer members. On equal scores the smaller connection
                    // wins, which is the one that changes the model least.
                    if (xorSet.Count == bestScore)
                    {
                        if (bestResult.Count == 0 || bestResult.Count > result.Count)
                        {
                            bestScore = xorSet.Count;
                            bestResult = result;

                            // Early exit only when the best set's xor with the seed set has as
                            // many members as there were ids and the best set is the same size as
                            // the seed set. Both xor branches test this, so any change to the
                            // condition must be made in both.
                            if (bestScore == ids.Count && bestResult.Count == selectionSet.Count)
                            {
                                return new Selection(DocObjectGeneral.Wrap(result));
                            }
                        }

                    }
                    if (xorSet.Count > bestScore)
                    {
                        bestScore = xorSet.Count;
                        bestResult = result;

                        if (bestScore == ids.Count && bestResult.Count == selectionSet.Count)
                        {
                            return new Selection(DocObjectGeneral.Wrap(result)); ;
                        }
                    }

                }
            }


            // A best score of zero means no connection differed from the seed set, for example
            // when there are no seeds. In that case the method returns null rather than an empty
            // selection.
            if (bestScore > 0)
            {
                return new Selection(DocObjectGeneral.Wrap(bestResult));
            }
            return null;
        }

        /// <summary>
        /// Attempt to find faces/edges that connect any of the list of ids given.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static ISelection FindConnection( params string[] ids )
        {
            return FindConnection(ids.ToList());
        }

        /// <summary>
        /// Clears the current Primary and Secondary selection spaces in the currently active context.
        /// </summary>
        public static void Clear()
        {
            // Both the primary and secondary selections are replaced with new empty lists rather
            // than cleared in place.
            InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection = new List<IEvaluation>();
            InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SecondarySelection = new List<IEvaluation>();
        }

        #endregion

        /// <summary>
        /// A null or deleted object throws EmptySelectionException rather than producing an empty
        /// selection.
        /// </summary>
        private Selection( IDocObject docObject ) : this()
        {
            if (docObject == null)
                throw new EmptySelectionException();

            if (docObject.IsDeleted)
            {
                throw new EmptySelectionException(docObject);
            }
            if ((docObject is IBeam beam) && (OblaLio.BeamReferenceHelper.TryGetSegmentFromBeam(BeamGeneral.Unwrap("beam", beam), out OblaLio.ISegment segment)))
                this._docObjects.Add(DocObjectGeneral.Wrap((OblaLio.IEvaluation) segment));
            else
                this._docObjects.Add(docObject);
        }

        /// <summary>
        /// A null sequence throws instead of producing an empty selection. The input is enumerated
        /// up to three times, once for each check and once to add, so a lazy sequence is evaluated
        /// more than once.
        /// </summary>
        private Selection( IEnumerable<IDocObject> docObjects )
            : this()
        {
            if ( docObjects == null )
                throw new EmptySelectionException();

            // The whole input is checked before anything is added. The first deleted object is
            // reported in the exception, and nothing partial is built.
            if ( docObjects.Any( obj => obj.IsDeleted ) )
            {
                throw new EmptySelectionException(docObjects.First( obj => obj.IsDeleted ));
            }

            foreach ( IDocObject obj in docObjects )
            {
                if ((obj is IBeam beam) && (OblaLio.BeamReferenceHelper.TryGetSegmentFromBeam(BeamGeneral.Unwrap("beam", beam), out OblaLio.ISegment segment)))
                    this._docObjects.Add(DocObjectGeneral.Wrap((OblaLio.IEvaluation) segment));
                else
                    this._docObjects.Add(obj);
            }
        }

        /// <summary>
        /// Filters a selection to only include the given concrete/interface type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public ISelection Filter<T>()
        {
            // Create2 is used rather than a constructor, so an empty filter result gives an empty
            // selection instead of throwing.
            return Selection.Create2(this.GetItems<T>());
        }

        public ICollection<IDocObject> Items
        {
            get { return _docObjects; }
        }

        public ICollection<T> GetItems<T>()
        {
            return this.Items.OfType<T>().ToList();
        }

        /// <summary>
        /// True if none of the items in this selection has been deleted
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // An empty selection counts as valid.
            return _docObjects.All(evaluation => !evaluation.IsDeleted);
        }

        #region Assignment and comparison

        /// <summary>
        /// Assigns the current selection to the active context
        /// </summary>
        public void SetActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() => (InteractionWindow.ActiveWindow.RootContext as IHasSelection)
                .Selection =
                SelectionMethods.GetEvaluations(this));
        }

        /// <summary>
        /// Appends the current selection to the active context
        /// </summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                // A HashSet is used so that objects already in the active selection are not
                // repeated. The merged set then replaces the active selection.
                var union = new HashSet<IEvaluation>(
                    (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection);

                union.UnionWith(SelectionMethods.GetEvaluations(this));

                (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection =
                    union;
            });
        }

        /// <summary>
        /// Assigns the current selection to the secondary selection in the active context
        /// </summary>
        public void SetActiveSecondary()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return
                    (InteractionWindow.ActiveWindow.RootContext as IHasSelection).SecondarySelection =
                        SelectionMethods.GetEvaluations(this);
            });
        }

        /// <summary>
        /// Gets a selection representing the primary selection in the active context.
        /// </summary>
        public static Selection GetActive()
        {
            return new Selection( DocObjectGeneral.Wrap(ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection;
            })));
        }

        /// <summary>
        /// Gets a selection representing the secondary selection in the active context.
        /// </summary>
        /// <returns></returns>
        public static Selection GetActiveSecondary()
        {
            return new Selection(DocObjectGeneral.Wrap(ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                return (InteractionWindow.ActiveWindow.RootContext as IHasSelection).SecondarySelection;
            })));
        }

        #endregion


        /// <summary>
        /// Create a new selection that contains the union of items in s1 and items in s2
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static ISelection operator +( Selection s1, ISelection s2 )
        {
            // The two item lists are simply concatenated, so an object in both operands appears
            // twice. The result is not a set union.
            Collection<IDocObject> union = new Collection<IDocObject>();
            foreach ( IDocObject eval in s1.Items )
            {
                union.Add( eval );
            }
            foreach ( IDocObject eval in s2.Items )
            {
                union.Add( eval );
            }
            return new Selection( union );
        }

        public static ISelection operator +( ISelection s1, Selection s2 )
        {
            Collection<IDocObject> union = new Collection<IDocObject>();
            foreach ( IDocObject eval in s1.Items )
            {
                union.Add( eval );
            }
            foreach ( IDocObject eval in s2.Items )
            {
                union.Add( eval );
            }
            return new Selection( union );
        }

        /// <summary>
        /// Create a new selection that contains the items in s1 and NOT the items in s2
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static ISelection operator -( Selection s1, ISelection s2 )
        {
            Collection<IDocObject> union = new Collection<IDocObject>();
            foreach ( IDocObject eval in s1.Items )
            {
                union.Add( eval );
            }
            foreach ( IDocObject eval in s2.Items )
            {
                // Collection.Remove takes out only the first occurrence. An object that appears
                // twice in s1 keeps one copy after subtraction.
                if ( union.Contains( eval ) )
                {
                    union.Remove( eval );
                }
            }
            return new Selection( union );
        }

        /// <summary>
        /// Create a new selection that contains the items in s1 and NOT the items in s2
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static ISelection operator -( ISelection s1, Selection s2 )
        {
            Collection<IDocObject> union = new Collection<IDocObject>();
            foreach ( IDocObject eval in s1.Items )
            {
                union.Add( eval );
            }
            foreach ( IDocObject eval in s2.Items )
            {
                if ( union.Contains( eval ) )
                {
                    union.Remove( eval );
                }
            }
            return new Selection( union );
        }

        /// <summary>
        /// Create a new selection that contains the items that are inverse of this selection in the given part
        /// </summary>
        /// <returns></returns>
        public ISelection GetInverse()
        {
            var theseEvaluations = SelectionMethods.GetEvaluations(this);
            // SelectAll is seeded with this selection, so the universe the inverse is taken from
            // comes from the script record manager's notion of "all" for these objects.
            var allEvaluations = SelectionMethods.GetEvaluations(SelectAll(this));

            ICollection<IEvaluation> newEvals = new List<IEvaluation>();

            foreach (var eval in allEvaluations)
            {
                if (!theseEvaluations.Contains(eval))
                    newEvals.Add(eval);
            }


            // Selected facet or line mesh points can share a parent with points in the inverse.
            // For each such parent, the facets covered by this selection are removed from the
            // first matching inverse point, and the other matching points are collected for
            // removal.
            foreach (IEvaluation eval in theseEvaluations)
            {
                var meshPoint = eval as IMeshPoint;
                if (meshPoint != null)
                {
                    if (meshPoint.Code == MeshPointCode.Facet || meshPoint.Code == MeshPointCode.Line)
                    {
                        ICollection<IMeshPoint> pointsToRemove = new List<IMeshPoint>();
                        IMeshPoint firstValid = null;
                        foreach (var item in newEvals)
                        {
                            var otherMeshPoint = item as IMeshPoint;
                            if (otherMeshPoint != null && otherMeshPoint.Parent == meshPoint.Parent)
                            {
                                if (otherMeshPoint.Code == MeshPointCode.Facet || otherMeshPoint.Code == MeshPointCode.Line)
                                {
                                    if (firstValid != null)
                                    {
                                        pointsToRemove.Add(otherMeshPoint);
                                    }
                                    else
                                    {
                                        firstValid = otherMeshPoint;
                                    }

                                    // The removal runs on firstValid for every match, including
                                    // the first one. The facet or facets of the selected point are
                                    // therefore taken off the kept point, not off the point being
                                    // visited.
                                    if (meshPoint.Code == MeshPointCode.Facet)
                                    {
                                        firstValid.RemoveFacets(meshPoint.Facets);
                                    }
                                    else
                                    {
                                        firstValid.RemoveFacet(meshPoint.FacetIndex);
                                    }
                                }
                            }
                        }
                        newEvals.RemoveRange(pointsToRemove);
                    }
                }
            }




            return new Selection(newEvals.CreateWrapper());
        }
    }
}
