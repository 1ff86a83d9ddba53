using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands.Scripting;
using OblaLio.Inference;
using OblaLio.UserInterface;

using ScriptFoundation.Source;

#pragma warning disable 1591

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    /// <summary>
    /// Script-facing result of a power selection. It wraps an inferred relation and exposes its
    /// matches as a selection that scripts can convert, filter and activate.
    /// </summary>
    internal class PowerRelation : IPowerRelation, OblaLio.Api.V23.Scripting.Selection.ISelection, IScriptSelection, IScriptSelectionBase, IScriptEvaluationSelection
    {
        internal IInferredRelation Relation;

        internal PowerRelation(IInferredRelation relation, PowerSelectOptions selectOptions = null)
        {
            Relation = relation;
            // Missing options fall back to the defaults: search all bodies and include the seed.
            SelectOptions = selectOptions ?? new PowerSelectOptions();
        }
        /// <summary>
        /// Constructor for derived types
        /// </summary>
        protected PowerRelation()
        {
        }

        #region IPowerRelation Members
        public RelationCategory Category
        {
            get { return PowerSelectionHelper.ConvertToScriptCategory(Relation.Category); }
        }

        public RelationType Type
        {
            get { return RelationType.Create(Relation); }
        }

        public string FullName
        {
            get
            {
                // Relation names may contain anchor markup; opening and closing anchor tags are
                // stripped so scripts get plain text.
                return System.Text.RegularExpressions.Regex.Replace(Relation.Name, "<\\s*a\\s*href.*?>", match => string.Empty).Replace("</a>", "");
            }
        }

        public PowerSelectOptions SelectOptions { get; protected set; }

        /// <summary>
        /// Any exception during the update is swallowed and reported as false.
        /// </summary>
        public virtual bool Update()
        {
            try
            {
                return Relation.Update(null);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Gets the items of the selection.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<IDocObject> Items
        {
            // Built fresh on every access, so each call to Count, a filter or a conversion
            // rebuilds the set.
            get
            {
                // A set removes duplicates when the seed is also among the matches.
                var docObjects = new Set<IDocObject>();
                if (SelectOptions != null && SelectOptions.Seed != null && SelectOptions.SelectSeed && ((IScriptSelection)SelectOptions.Seed).Items != null && ((IScriptSelection)SelectOptions.Seed).Items.Count > 0)
                {
                    docObjects.AddRange(((IScriptSelection)SelectOptions.Seed).Items);
                }
                if (Relation != null && Relation.Friends != null && Relation.Friends.Count > 0)
                {
                    docObjects.AddRange(new Set<IDocObject>(DocObjectGeneral.Wrap(Relation.Friends)));
                }
                // With SelectSeed off, seed items are removed after the matches are added, so a
                // seed that is also a match is left out too.
                if (SelectOptions != null && SelectOptions.Seed != null && !SelectOptions.SelectSeed && ((IScriptSelection)SelectOptions.Seed).Items != null && ((IScriptSelection)SelectOptions.Seed).Items.Count > 0)
                {
                    docObjects.RemoveRange(((IScriptSelection)SelectOptions.Seed).Items);
                }

                return CollectionHelper.ToList(docObjects);
            }
        }

        /// <summary>
        /// Converts a selection directly to Loops.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ILoopSelection ConvertToLoops()
        {
            return Selection.Selection.DoLoops(Items);
        }

        /// <summary>
        /// Converts a selection directly to based on the given geometric type.
        /// </summary>
        /// <param name="geometryType">The type of geometry to filter by.</param>
        /// <returns>The converted selection.</returns>
        [ArgumentTypeCast("GeometryType.Cone", typeof(IConeSelection)),
        ArgumentTypeCast("GeometryType.Cylinder", typeof(ICylinderSelection)),
        ArgumentTypeCast("GeometryType.Plane", typeof(IPlaneSelection)),
        ArgumentTypeCast("GeometryType.Torus", typeof(ITorusSelection)),
        ArgumentTypeCast("GeometryType.Sphere", typeof(ISphereSelection)),
        ArgumentTypeCast("GeometryType.Circle", typeof(ICircleSelection)),
        ArgumentTypeCast("GeometryType.Ellipse", typeof(IEllipseSelection)),
        ArgumentTypeCast("GeometryType.Helix", typeof(IHelixSelection)),
        ArgumentTypeCast("GeometryType.Line", typeof(ILineSelection)),
        ArgumentTypeCast("GeometryType.Curve", typeof(ICurveSelection)),
        ScriptIntellisenseCustomUsage("Convert")]
        public OblaLio.Api.V23.Scripting.Selection.ISelection ConvertByShape(OblaLio.Api.V23.Scripting.Selection.GeometryType geometryType)
        {
            return Selection.Selection.DoFilter(geometryType, Items);
        }

        /// <summary>
        /// Converts a selection directly to edges.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IEdgeSelection ConvertToEdges()
        {
            return Selection.Selection.DoEdges(Items);
        }

        /// <summary>
        /// Converts a selection directly to sketch curves.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISketchCurveSelection ConvertToCurves()
        {
            return Selection.Selection.DoCurves(Items);
        }

        /// <summary>
        /// Converts a selection directly to sketch constraints.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public ISketchConstraintSelection ConvertToSketchConstraints()
        {
            return Selection.Selection.DoConstraints(Items);
        }

        /// <summary>
        /// Converts a selection directly to faces.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IFaceSelection ConvertToFaces()
        {
            return Selection.Selection.DoFaces(Items);
        }

        /// <summary>
        /// Converts a selection directly to bodies.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IBodySelection ConvertToBodies()
        {
            return Selection.Selection.DoBodies(Items);
        }

        /// <summary>
        /// Converts a selection directly to components.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IComponentSelection ConvertToComponents()
        {
            return Selection.Selection.DoComponents(Items);
        }

        /// <summary>
        /// Converts a selection directly to parts.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public IPartSelection ConvertToParts()
        {
            return Selection.Selection.DoParts(Items);
        }

        /// <summary>
        /// Converts a selection directly to adjacency.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Convert")]
        public OblaLio.Api.V23.Scripting.Selection.ISelection ConvertToAdjacent()
        {
            return Selection.Selection.DoAdjacent(Items);
        }

        /// <summary>
        /// Filters a selection directly to faces.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IFaceSelection FilterFaces()
        {
            return Selection.Selection.DoFilterFaces(Items);
        }

        /// <summary>
        /// Filters a selection directly to edges.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public ICurveSelection FilterEdges()
        {
            return Selection.Selection.DoFilterEdges(Items);
        }

        /// <summary>
        /// Filters a selection directly to bodies.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IBodySelection FilterBodies()
        {
            return Selection.Selection.DoFilterBodies(Items);
        }

        /// <summary>
        /// Filters a selection directly to components.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IComponentSelection FilterComponents()
        {
            return Selection.Selection.DoFilterComponents(Items);
        }

        /// <summary>
        /// Filters a selection directly to parts.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public IPartSelection FilterParts()
        {
            return Selection.Selection.DoFilterParts(Items);
        }

        /// <summary>
        /// Filters a selection by the given bounding box.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public OblaLio.Api.V23.Scripting.Selection.ISelection FilterByBoundingBox(OblaLio.Api.V23.Geometry.Box box)
        {
            return Selection.Selection.DoFilterByBox(Items, box);
        }

        /// <summary>
        /// Filters a selection by the given bounding sphere.
        /// </summary>
        [ScriptIntellisenseCustomUsage("Filter")]
        public OblaLio.Api.V23.Scripting.Selection.ISelection FilterByBoundingSphere(OblaLio.Api.V23.Geometry.Point center, double radius)
        {
            return Selection.Selection.DoFilterBySphere(Items, center, radius);
        }

        /// <summary>
        /// Gets the evaluations of the items.
        /// </summary>
        protected virtual ICollection<OblaLio.IEvaluation> GetEvaluations()
        {
            // Reads Items up to three times here, rebuilding the set each time.
            if (Items == null || Items.Count == 0)
            {
                return new List<OblaLio.IEvaluation>();
            }

            return DocObjectGeneral.Unwrap("evals", Items);
        }

        /// <summary>
        /// Sets the currently active selection.
        /// </summary>
        public virtual void SetActive()
        {
            // The selection change is run on the main thread; the evaluations are returned so that
            // call can carry a result.
            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                IRootContext rootContext = InteractionWindow.ActiveWindow.RootContext;
                List<OblaLio.IEvaluation> selection =
                    System.Linq.Enumerable.ToList(GetEvaluations());

                ICollection<OblaLio.IEvaluation> evaluations = selection;
                rootContext.Selection = selection;
                return evaluations;
            });
        }

        /// <summary>
        /// Adds to the currently active selection.
        /// </summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    // Adding to a set keeps evaluations that are already selected from appearing
                    // twice.
                    var selection = new HashSet<OblaLio.IEvaluation>(InteractionWindow.ActiveWindow.RootContext.Selection);
                    selection.UnionWith(GetEvaluations());

                    InteractionWindow.ActiveWindow.RootContext.Selection = selection;
                });
        }

        /// <summary>
        /// Gets the number of items in the selection.
        /// </summary>
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// Checks if any of the items in the selection have been deleted.
        /// </summary>
        /// <returns>True if all items are not deleted, false otherwise.</returns>
        public virtual bool IsValid()
        {
            // Counts as valid when nothing is deleted, which includes an empty selection.
            return ScriptHelper.ExecuteAllOnMainThread(() =>
                !GetEvaluations().Any(evaluation => evaluation.IsDeleted));
        }

        /// <summary>
        /// Filters the selection by the given type.
        /// </summary>
        /// <typeparam name="T">The type to filter for.</typeparam>
        /// <returns>A selection of the results.</returns>
        public virtual OblaLio.Api.V23.Scripting.Selection.ISelection Filter<T>()
        {
            return OblaLio.Api.V23.Scripting.Selection.Selection.CreateByObjects(Items.OfType<T>());
        }

        /// <summary>
        /// Gets the items of the specified type from the selection.
        /// </summary>
        /// <typeparam name="T">The type to filter for.</typeparam>
        /// <returns>A list containing all items of the given type in the selection.</returns>
        public virtual ICollection<T> GetItems<T>()
        {
            return Items.OfType<T>().ToList();
        }

        /// <summary>
        /// Filters the selection by the given name.
        /// </summary>
        /// <param name="name">The name to filter for.</param>
        /// <returns>A selection of the results.</returns>
        public virtual OblaLio.Api.V23.Scripting.Selection.ISelection FilterByName(string name)
        {
            return Selection.Selection.DoFilterByName(Items, name);
        }

        /// <summary>
        /// Filters the selection by the given regular expression.
        /// </summary>
        /// <param name="pattern">The regular expression pattern to filter for.</param>
        /// <returns>A selection of the results.</returns>
        public virtual OblaLio.Api.V23.Scripting.Selection.ISelection FilterByRegexName(string pattern)
        {
            return Selection.Selection.DoFilterByRegexName(Items, pattern);
        }

        /// <summary>
        /// Filters the selection by visibility.
        /// </summary>
        /// <returns>A selection of the results.</returns>
        public OblaLio.Api.V23.Scripting.Selection.ISelection FilterByVisible()
        {
            return Selection.Selection.DoFilterByVisible(Items);
        }

        /// <summary>
        /// Filters the selection by hidden.
        /// </summary>
        /// <returns>A selection of the results.</returns>
        public OblaLio.Api.V23.Scripting.Selection.ISelection FilterByHidden()
        {
            return Selection.Selection.DoFilterByHidden(Items);
        }

        System.Collections.Generic.ICollection<OblaLio.IEvaluation> IScriptEvaluationSelection.Evaluations { get { return DocObjectGeneral.Unwrap("evals", Items); } }
    }
}
