using System.Linq;

using ScriptFoundation.Source;

using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Script-facing selection backed by a smart variable; every conversion and filter works on
    /// Items.
    /// </summary>
    public class SelectionSmartVariableWrapper : ISelection, OblaLio.Scripting.ISmartVariableWrapper, OblaLio.Commands.Scripting.IScriptEvaluationSelection
    {
        internal SelectionSmartVariableWrapper(OblaLio.IScriptSmartVariable smartVariable)
        {
            this.SmartVariable = smartVariable;
        }
        /// <summary>Sets the active selection to this selection.</summary>
        public void SetActive()
        {
            // Writes to the active window's selection, so it must run on the main thread.
            ScriptHelper.ExecuteAllOnMainThread(() => {return (((OblaLio.UserInterface.IHasSelection) ((OblaLio.UserInterface.IHasRootContext) OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext).Selection = ((OblaLio.Commands.Scripting.IScriptEvaluationSelection) this).Evaluations);});
        }
        /// <summary>Adds this selection to the active selection.</summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteAllOnMainThread((OblaLio.Task) (() => {
                // Copies the current selection into a set so that items already selected are not
                // added twice.
                System.Collections.Generic.HashSet<OblaLio.IEvaluation> hashSet = new System.Collections.Generic.HashSet<OblaLio.IEvaluation>((System.Collections.Generic.IEnumerable<OblaLio.IEvaluation>) ((OblaLio.UserInterface.IHasSelection) ((OblaLio.UserInterface.IHasRootContext) OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext).Selection);
                hashSet.UnionWith((System.Collections.Generic.IEnumerable<OblaLio.IEvaluation>) this.GetEvaluations());
                ((OblaLio.UserInterface.IHasSelection) ((OblaLio.UserInterface.IHasRootContext) OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext).Selection = (System.Collections.Generic.ICollection<OblaLio.IEvaluation>) hashSet;
            }));
        }
        public System.Collections.Generic.ICollection<IDocObject> Items
        {
            get
            {
                // Wraps the variable's single item in a list; if the item is not an IDocObject the
                // list holds null.
                return (System.Collections.Generic.ICollection<IDocObject>)OblaLio.Collections.ListHelper.List<IDocObject>(((OblaLio.IScriptObjectIntellisense) this.SmartVariable).Item as IDocObject);
            }
        }
        public int Count
        {
            get
            {
                // Always 1 given Items above, even when the item is null.
                return this.Items.Count();
            }
        }
        public bool IsValid()
        {
            // Valid only while the smart variable still resolves to an item.
            return ((OblaLio.IScriptObjectIntellisense) this.SmartVariable).Item != null;
        }
        /// <summary>Convert edges, faces, or bodies into loops.</summary>
        /// <returns>A selection of loops.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public ILoopSelection ConvertToLoops()
        {
            return Selection.DoLoops(this.Items);
        }
        /// <summary>Convert this selection into a reduced selection based on type.</summary>
        /// <param name="geometryType">The geometry type to use as a filter.</param>
        /// <returns>
        /// If all selected items are contained on the type specified, then a typed selection.  Otherwise,
        /// the selection filtered to the specified shape.</returns>
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Cone", typeof (IConeSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Cylinder", typeof (ICylinderSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Plane", typeof (IPlaneSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Torus", typeof (ITorusSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Sphere", typeof (ISphereSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Circle", typeof (ICircleSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Ellipse", typeof (IEllipseSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Helix", typeof (IHelixSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Line", typeof (ILineSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Curve", typeof (ICurveSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.Edge", typeof (IEdgeSelection))]
        [ScriptFoundation.Source.ArgumentTypeCast("GeometryType.SketchCurve", typeof (ISketchCurveSelection))]
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public ISelection ConvertByShape(GeometryType geometryType)
        {
            return Selection.DoFilter(geometryType, this.Items);
        }
        /// <summary>Convert faces, bodies, or parts into edges.</summary>
        /// <returns>A selection of edges.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public IEdgeSelection ConvertToEdges()
        {
            return Selection.DoEdges(this.Items);
        }
        /// <summary>Convert edges or faces to sketch or face curves.</summary>
        /// <returns>A selection of sketch curves.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public ISketchCurveSelection ConvertToCurves()
        {
            return Selection.DoCurves(this.Items);
        }
        /// <summary>Converts the current selection into a selection of unique constraints.</summary>
        /// <returns>A selection of constraints.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public ISketchConstraintSelection ConvertToSketchConstraints()
        {
            return Selection.DoConstraints(this.Items);
        }
        /// <summary>
        /// Convert edges, bodies, or parts into faces.  If this operation won't result in a selection
        /// a new selection will be created to avoid errors.
        /// </summary>
        /// <returns>A face selection.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public IFaceSelection ConvertToFaces()
        {
            return Selection.DoFaces(this.Items);
        }
        /// <summary>
        /// Convert edges, faces, or parts into bodies.  If this operation won't result in a selection
        /// a new selection will be created to avoid errors.
        /// </summary>
        /// <returns>A selection of bodies.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public IBodySelection ConvertToBodies()
        {
            return Selection.DoBodies(this.Items);
        }
        /// <summary>
        /// Convert edges, faces or bodies into components.  If this operation won't result in a selection
        /// a new selection will be created to avoid errors.
        /// </summary>
        /// <returns>A selection of components.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public IComponentSelection ConvertToComponents()
        {
            return Selection.DoComponents(this.Items);
        }
        /// <summary>Convert edges, faces, or bodies into parts, loops, or light loops.</summary>
        /// <returns>A selection of parts, loops, or light loops.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public IPartSelection ConvertToParts()
        {
            return Selection.DoParts(this.Items);
        }
        /// <summary>Convert edges, faces, or bodies to adjacent geometry.</summary>
        /// <returns>An adjacent geometry selection.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Convert")]
        public ISelection ConvertToAdjacent()
        {
            return Selection.DoAdjacent(this.Items);
        }
        /// <summary>Filters the selection to faces.</summary>
        /// <returns>A selection of faces.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public IFaceSelection FilterFaces()
        {
            return Selection.DoFilterFaces(this.Items);
        }
        /// <summary>Filters the selection to edges or sketch curves.</summary>
        /// <returns>A selection of edges or sketch curves.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ICurveSelection FilterEdges()
        {
            return Selection.DoFilterEdges(this.Items);
        }
        /// <summary>Filters the selection to bodies.</summary>
        /// <returns>A selection of bodies.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public IBodySelection FilterBodies()
        {
            return Selection.DoFilterBodies(this.Items);
        }
        /// <summary>Filters the selection to components.</summary>
        /// <returns>A selection of components.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public IComponentSelection FilterComponents()
        {
            return Selection.DoFilterComponents(this.Items);
        }
        /// <summary>Filters the selection to parts, loops or light loops.</summary>
        /// <returns>A selection of parts, loops or light loops.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public IPartSelection FilterParts()
        {
            return Selection.DoFilterParts(this.Items);
        }
        /// <summary>Applies a bounding box filter to the selection.</summary>
        /// <remarks>All selected items that do not intersect the box will be filtered from the selection.</remarks>
        /// <param name="box">The box to use as a filter.</param>
        /// <returns>A selection containing the items that intersect the box.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByBoundingBox(OblaLio.Api.V23.Geometry.Box box)
        {
            return Selection.DoFilterByBox(this.Items, box);
        }
        /// <summary>Applies a bounding sphere filter to the selection.</summary>
        /// <remarks>All selected items that do not intersect the sphere will be filtered from the selection.</remarks>
        /// <param name="center">The center to use as a filter.</param>
        /// <param name="radius">The radius to use as a filter.</param>
        /// <returns>A selection containing the items that intersect the sphere.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByBoundingSphere(OblaLio.Api.V23.Geometry.Point center, double radius)
        {
            return Selection.DoFilterBySphere(this.Items, center, radius);
        }
        /// <summary>Applies a name filter to the selection.</summary>
        /// <remarks>All selected items that do not fit the match the name will be filtered from the selection.</remarks>
        /// <param name="name">The name to use as a filter.</param>
        /// <returns>A selection containing items that match the name filter.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByName(string name)
        {
            return Selection.DoFilterByName(this.Items, name);
        }
        /// <summary>Applies a regular expression filter to the selection.</summary>
        /// <remarks>All selected items that do not fit the match the pattern will be filtered from the selection.</remarks>
        /// <param name="pattern">The regular expression to apply as a filter.</param>
        /// <returns>A selection containing items that match the filter.</returns>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByRegexName(string pattern)
        {
            return Selection.DoFilterByRegexName(this.Items, pattern);
        }
        /// <summary>Returns the visible items from this selection.</summary>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByVisible()
        {
            return Selection.DoFilterByVisible(this.Items);
        }
        /// <summary>Returns the hidden items from this selection.</summary>
        [ScriptFoundation.Source.ScriptIntellisenseCustomUsage("Filter")]
        public ISelection FilterByHidden()
        {
            return Selection.DoFilterByHidden(this.Items);
        }

        System.Collections.Generic.ICollection<OblaLio.IEvaluation> OblaLio.Commands.Scripting.IScriptEvaluationSelection.Evaluations
        {
            get
            {
                // Converts the wrapped items back to internal evaluations for selection code that
                // works on evaluations.
                return DocObjectGeneral.Unwrap("evals", this.Items);
            }
        }

        public OblaLio.IScriptSmartVariable SmartVariable { get; }
    }
}
