using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// "Lines" are mathematically infinite lines that can also be pinned to references, such as an edge or another
    /// line.  A useful mental comparison is to a Plane evaluation that can be pinned using the PinContraint custom
    /// design element.
    /// </summary>
    public class DatumLine : Evaluation, IDatumLine
    {
        private CachedDataState cachedDataState;
        private ILayer cachedLayer;

        protected IDatumLine IDatumLine
        {
            get { return this; }
        }

        /// <summary>
        /// Create a new line based on an existing line (this will find the appropriate master line to use if needed)
        /// </summary>
        static IDatumLine Create(IEvaluation parent, ILine line, AxisType axis = AxisType.None)
        {
            return CreateComplete(parent, line, null, null, null, false, axis);
        }

        public static IDatumLine CreateComplete(IEvaluation parent, ILine line, ILayer layer, string name, AxisType axis = AxisType.None)
        {
            return CreateComplete(parent, line, null, layer, name, true, axis);
        }

        public static IDatumLine CreateComplete(IEvaluation parent, ILine line,
            ICollection<IEvaluation> references, ILayer layer, string name, AxisType axis = AxisType.None)
        {
            return CreateComplete(parent, line, references, layer, name, true, axis);
        }

        static IDatumLine CreateComplete(IEvaluation parent, ILine line,
            ICollection<IEvaluation> references, ILayer layer, string name, bool createRelated, AxisType axis)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("line", line);

            // When the parent is an occurrence, the datum is built on its master. The line is
            // brought into master space through the inverse of TransformFromMaster, and the
            // references are swapped for their masters so they match that space.
            var trOcc = parent as ITransformOcc;
            if (trOcc != null)
            {
                parent = trOcc.Master;
                line = line.CreateTransformedCopy(trOcc.TransformFromMaster.Inverse);
                references = references != null ? Occurrence.GetMasters(references) : null;
            }

            IDatumLineDef def;
            if (references != null)
            {
                // References that are not valid for the parent are dropped without error. If none
                // survive, the datum is still built with an empty target list.
                var validRefs = CollectionHelper.Filter(references, reference => DatumBaseHelper.IsValidDatumReference(parent, reference));
                var targetRefs = CollectionHelper.ConvertAll(validRefs, reference => reference.Moniker);

                def = new DatumLineDef(parent.Definition, line, targetRefs, axis);
            }
            else
            {
                def = new DatumLineDef(parent.Definition, line, axis);
            }

            var evaluation = def.GetEvaluation(parent.Context);

            // Create passes false here, so lines made through it get no caption or appearance. A
            // null or empty name also skips the caption, and a null layer skips the appearance.
            if (createRelated)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    Caption.Demand(Presentation.GetPresentation(parent), evaluation, name);
                }

                if (layer != null)
                {
                    DatumBaseHelper.CreateAppearance(layer, evaluation);
                }
            }

            // The new datum lives in the master, so it is mapped back to the matching occurrence.
            // The caller then gets it in the same space as the parent it passed in.
            if (trOcc != null)
            {
                evaluation = trOcc.GetEquivalentOccurrence(evaluation);
            }

            return evaluation;
        }

        protected internal DatumLine(IEvalContext context, IDatumLineDef def) : base(context, def)
        {
        }

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public AxisType AxisType
        {
            get { return Definition.AxisType; }
            set { Definition.AxisType = value; }
        }

        public IMoniker<IDatumLine> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumLine>(sourceContext);
        }

        public void Copy(IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            // The copy is rebuilt from the bare line geometry and the new parent, so it starts
            // unpinned and has no references.
            var def = DatumLine.Create(newParent, Line);
            if (def == null)
                return;

            // The source is mapped to the copy before name and attributes are set, so callers can
            // look the copy up even for lines without a caption.
            if (mapTable != null)
                mapTable[this] = def;

            //don't copy pinned state (since it could be pinned to things not existing in the new parent)
            def.Layer = Layer;
            def.SetVisible(AppearanceHelper.GetOverrideVisualProperties(this).IsVisible);
            var srcCaption = this.GetCaption();
            if (srcCaption != null)
            {
                // Unless sameName is set, the copy gets a name derived from the source name
                // against the captions of the source's presentation.
                var destName = sameName ? srcCaption.Name : Names.GetCopyName(Presentation.GetPresentation(this).Captions, srcCaption.Name);
                CaptionHelper.SetName(def, destName, false, true);
            }
            CustomAttribute.CopyAll(this, def);
        }

        // IMoniker
        public IMoniker<IDatumLine> Moniker
        {
            get { return GetMoniker<IDatumLine>(Context); }
        }

        // IDatumLine
        public IDatumLineDef Definition
        {
            get { return (IDatumLineDef)base.Definition; }
        }

        public ILine Line
        {
            get { return this.IDatumLine.Definition.Line; }
        }

        /// <summary>
        /// Given a collection of references, attempts to create a ILine.
        /// </summary>
        /// <remarks>
        /// If an edge, face, or other evaluation which has an underlying ILine geometry is in the collection, it will be used.
        /// If multiple edges, vertices, or points are given, they will be used to create a line that approximates
        /// those objects.  This is similar to the code used to create an object's best bounding plane.
        /// </remarks>
        public static ILine GetLineFromReferences(ICollection<IEvaluation> references)
        {
            return LineFactory.CreateLineFromObjects(references);
        }

        public ICollection<IEvaluation> PinReferences
        {
            get { return CollectionHelper.CreateNonNull<IEvaluation>(EvalContext.GetEvaluations<IEvaluation>(Context, this.IDatumLine.Definition.PinReferences)); }
        }

        public bool Pinned
        {
            get { return this.IDatumLine.Definition.Pinned; }
            set { this.IDatumLine.Definition.Pinned = value; }
        }

        public bool IsCoincidentWithPinReferences
        {
            get
            {
                // When the pin references give no usable line, the datum is reported as not
                // coincident rather than failing.
                var line = GetLineFromReferences(PinReferences);
                if (line == null)
                    return false;
                return GeometryComparisonHelper.CoincidentForms(line, Line);
            }
        }

        /// <summary>
        /// Allows the CurveProxy.ProxyTrimmedCurve to be customized (instead of being always auto-generated at
        /// MakevisualTrimmedCurve).
        /// </summary>
        /// <remarks>
        /// Keeps the active curve proxy up to date with the specified line underneath.
        /// </remarks>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return TrimmedCurve.Create(Line);
            }
            set
            {
                throw new NotImplementedException("cannot set proxy trimmed curve of datum line yet");
            }
        }

        /// <summary>
        /// The current IGenericCurveProxy for this line as applied to the provided datum.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, this);
        }

        /// <summary>
        /// A list of all of the IGenericCurveProxy for this line.
        /// </summary>
        public IList<IGenericCurveProxy> CurveProxies
        {
            get { return DCMDataManagerBase.Instance.GetAllCurveProxies(this); }
        }

        //-----------------------------------
        // IHasCurveProxy
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IHasCurveProxy>(sourceContext);
        }
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }
        //-----------------------------------

        void ITransformable.Transform(Matrix trans)
        {
            ((ITransformable)this.IDatumLine.Definition).Transform(trans);
        }

        public void Scale(NonUniformScale scale)
        {
            ((IScalable)this.IDatumLine.Definition).Scale(scale);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context);; }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context);; }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Line;
            return geometry != null;
        }

        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            return Line as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Line is TGeometry;
        }

        public bool IsReversed
        {
            // A line used as a datum has no orientation to flip, so this is constant.
            get { return false; } //nothing to swap here, so false
        }

        public void RecordUpdateState(IUpdateState state)
        {
            //record the update state of pin references as if they were our own references
            if (Pinned)
            {
                // Adding each reference's state makes this datum's update state change whenever
                // any pin reference changes. Unpinned lines record nothing.
                foreach (var reference in PinReferences)
                {
                    state.AddState(reference.UpdateState);
                }
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new OblaLio.DatumLineOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Calculate a bounding box for a datum line (in its parent's space)
        /// </summary>
        /// <param name="matrix">A matrix to use when calculating the bounding box</param>
        /// <returns>A bounding box for a datum line (in its parent's space)</returns>
        public Box GetBoundingBox(Matrix matrix)
        {
            CheckUpdate();
            // The line is infinite, so the box only covers the segment between parameters -0.02
            // and 0.02 along it, evaluated in the line's own space and then passed through the
            // given matrix.
            return new LineSegment(Line.Evaluate(-0.02).Point, Line.Evaluate(0.02).Point).GetBoundingBox(matrix);
        }

        public static string DefaultName
        {
            get
            {
                return ObjectNameFactory.Instance.GetName(ObjectNameType.DatumLine);
            }
        }

        #region Layer Members

        public bool IsLayerReadOnly
        {
            get
            {
                return false;
            }
        }

        public ILayer Layer
        {
            get
            {
                // The layer is re-resolved on every read, so the cached value follows changes to
                // the layer it points at.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Reassigning the current layer is skipped, but only once a layer id has been
                // stored. With an empty id the layer is always assigned.
                if (this.IDatumLine.Definition.LayerId.IsEmpty == false && Layer == value)
                    return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        bool IHasLayer.IsLocked
        {
            // An explicit lock on the definition wins. Otherwise the layer's lock state is used,
            // and with no layer the line counts as locked.
            get { return Definition.IsLocked ?? ((IHasLayer)this).Layer?.IsLocked ?? true; }
            set { Definition.IsLocked = value; }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set { }
        }

        #endregion
    }
}
