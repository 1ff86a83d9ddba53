/*
 * Evaluates how a dimension is drawn in one or two annotation views. It resolves the dimension and
 * the views from monikers held by its definition, asks the dimension for untrimmed 3D geometry,
 * and derives trimmed, untrimmed and final geometry from it. From that geometry it builds the
 * curve displays that jogs, text positioning and note placement work on. Results are cached in
 * fields and dropped by Update, by setters that change the layout, and by the cached-data check
 * run at the start of most calculations. For offset ordinate dimensions on a common dimension
 * line, positioning, jog edits and keep-above logic are forwarded to the base-line presentation,
 * which pushes its results to every ordinate presentation that references it.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using System.Drawing;
    using OblaLio.SessionCore;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;


    /// <summary>
    /// One evaluation implements all these capability interfaces. Most explicit members route
    /// straight to the definition, which holds the stored values, or to shared helpers for layer
    /// and settings. Geometry and displays are computed lazily and cached on the instance, and each
    /// cached getter calls CheckUpdate before it tests its cache.
    /// </summary>
    public class DimensionPresentation : Evaluation, IDimensionPresentation, IPlanarEvaluation, IEvaluationWithDimensionCurve, IFramedEvaluation, IHasDimensionProxy,
        IHasMasterColor, IHasLayer, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLocking, IHasLineWeight,
        IHasMoniker<IEvaluationWithDimensionCurve>, IHasMoniker<IFramedEvaluation>, IHasMoniker<IPlanarEvaluation>, IValidEvaluation,
        IAnnotationBase, IBounded, IViewRelatedAnnotation, IHasDrawingViewReferences,
        IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IDeleteParent
    {
        /// <summary>
        /// Last layer resolved for this presentation. Each Layer read passes it into
        /// LayerHelper.GetUpdatedLayer and overwrites it with the result, and the setter stores the
        /// layer returned by LayerHelper.AssignLayer.
        /// </summary>
        private ILayer cachedLayer;
        /// <summary>
        /// Memo for the effective line weight. Null means it is not computed yet;
        /// EffectiveLineWeight fills it and Update sets it back to null.
        /// </summary>
        private LineWeight? cachedLineWeight;
        /// <summary>
        /// Staleness tracker for the cached data: CheckUpdate hands this presentation to it before
        /// any cached value is read.
        /// </summary>
        private CachedDataStateInDefAndEval cachedDataState;
        /// <summary>
        /// Children array built by GetAllChildren. It is rebuilt whenever
        /// Document.UpdateStateOfAllDocuments differs from the stamp in the field below.
        /// </summary>
        private IEvaluation[] allChildren;
        private ObjectId newUpdateStateOfAllDocsForAllChildren;
        /// <summary>
        /// Untrimmed 3D geometry returned by the dimension. It is reused while the snapshot in
        /// lastGeometryData3DUpdateState stays equivalent to the current inputs, and
        /// geometryData3DIsUpToDate lets CalculateGeometryData3D skip that comparison until Update
        /// or TryResetAllDisplays clears the flag.
        /// </summary>
        private IDimensionGeometryData geometryData3D;
        private bool geometryData3DIsUpToDate;
        private UntrimmedGeometryUpdateState lastGeometryData3DUpdateState;
        /// <summary>
        /// Chamfer style last read from the detail settings while the definition sets none. A
        /// different value on a later call discards geometryData3D.
        /// </summary>
        private ChamferDimensionType? lastSettingsDimensionType;
        /// <summary>
        /// Final geometry, trimmed according to the extension offset rules. The next two fields
        /// hold the fully untrimmed and the both-ends-trimmed geometry. All three are filled on
        /// first request and nulled by Update and TryResetAllDisplays.
        /// </summary>
        private IDimensionGeometryData geometry;
        private IDimensionGeometryData untrimmedGeometry;
        private IDimensionGeometryData trimmedGeometry;
        /// <summary>
        /// Displays matching the three geometry caches. TryKeepAbove can fill all three at once,
        /// and it also writes them on ordinate partner presentations.
        /// </summary>
        private IDimensionCurveDisplay display;
        private IDimensionCurveDisplay untrimmedDisplay;
        private IDimensionCurveDisplay trimmedDisplay;

        /// <summary>
        /// Snapshot of every input that feeds the dimension's 3D geometry: the dimension's update
        /// state, both view transforms, the definition plane, the first two dimension items, and
        /// the foreshorten centre and flag of the start and end partners. Comparing two snapshots
        /// tells CalculateGeometryData3D whether the cached geometry can be kept as is, kept after
        /// a translation, or must be rebuilt.
        /// </summary>
        private struct UntrimmedGeometryUpdateState
        {
            private readonly IUpdateState dimUpdateState;
            private readonly Matrix viewTransform0;
            private readonly Matrix viewTransform1;
            private readonly IPlane definitionPlane;
            private readonly IDerivedGeometry dimItem1;
            private readonly IDerivedGeometry dimItem2;
            private readonly Vector? foreshortenVector0;
            private readonly Vector? foreshortenVector1;
            private readonly bool? foreshortened0;
            private readonly bool? foreshortened1;

            /// <summary>
            /// With no parent, or a parent whose dimension does not resolve, every field stays
            /// null. That makes IsValid false, and such a snapshot matches only another invalid
            /// one.
            /// </summary>
            public UntrimmedGeometryUpdateState(IDimensionPresentation parent)
            {
                IDimension dim = parent == null ? null : parent.Dimension;
                if (parent == null || dim == null)
                {
                    dimUpdateState = null;
                    viewTransform0 = null;
                    viewTransform1 = null;
                    definitionPlane = null;
                    dimItem1 = null;
                    dimItem2 = null;
                    foreshortenVector0 = null;
                    foreshortenVector1 = null;
                    foreshortened0 = null;
                    foreshortened1 = null;
                    return;
                }
                // The dimension's update state object is kept by reference; Equivalent later
                // compares it by identity, so a new state object from the dimension marks the
                // snapshot as changed.
                dimUpdateState = dim.UpdateState;
                viewTransform0 = parent.ViewTransforms[0];
                viewTransform1 = parent.ViewTransforms[1];
                definitionPlane = parent.DefinitionPlane;

                // Foreshorten data stays null when there is no partner. Adding or removing a start
                // or end partner therefore changes the snapshot even if no other input moves.
                foreshortenVector0 = null;
                foreshortened0 = null;
                if (parent.StartForeshortenPresentation != null)
                {
                    foreshortenVector0 = parent.StartForeshortenPresentation.Definition.ForeshortenedCenter;
                    foreshortened0 = parent.StartForeshortenPresentation.Foreshortened;
                }
                foreshortenVector1 = null;
                foreshortened1 = null;
                if (parent.EndForeshortenPresentation != null)
                {
                    foreshortenVector1 = parent.EndForeshortenPresentation.Definition.ForeshortenedCenter;
                    foreshortened1 = parent.EndForeshortenPresentation.Foreshortened;
                }

                // Only the first two items are recorded, so items past the second never take part
                // in the comparison. With one item dimItem2 is null, and with no items both are
                // null.
                IList<IDerivedGeometry> items = dim.Items;
                int count = items.Count;
                if (count > 1)
                {
                    dimItem2 = items[1];
                }
                else
                {
                    dimItem2 = null;
                }
                if (count > 0)
                {
                    dimItem1 = items[0];
                }
                else
                {
                    dimItem1 = null;
                }
            }

            /// <summary>
            /// Each non-null part contributes its hash through a bitwise OR. Two snapshots that are
            /// equal under Equals hold the same parts and therefore produce the same value.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 0;
                if (dimUpdateState != null)
                {
                    hash |= dimUpdateState.GetHashCode();
                }
                if (viewTransform0 != null)
                {
                    hash |= viewTransform0.GetHashCode();
                }
                if (viewTransform1 != null)
                {
                    hash |= viewTransform1.GetHashCode();
                }
                if (definitionPlane != null)
                {
                    hash |= definitionPlane.GetHashCode();
                }
                if (dimItem1 != null)
                {
                    hash |= dimItem1.GetHashCode();
                }
                if (dimItem2 != null)
                {
                    hash |= dimItem2.GetHashCode();
                }
                if (foreshortenVector0.HasValue)
                {
                    hash |= foreshortenVector0.GetHashCode();
                }
                if (foreshortenVector1.HasValue)
                {
                    hash |= foreshortenVector1.GetHashCode();
                }
                if (foreshortened0.HasValue)
                {
                    hash |= foreshortened0.GetHashCode();
                }
                if (foreshortened1.HasValue)
                {
                    hash |= foreshortened1.GetHashCode();
                }
                return hash;
            }

            /// <summary>
            /// A snapshot counts as valid when the dimension's update state was captured. It is
            /// null in the empty snapshot built without a parent or dimension.
            /// </summary>
            public bool IsValid
            {
                get { return dimUpdateState != null; }
            }

            /// <summary>
            /// Strict comparison: any difference in a view transform, even a pure translation,
            /// counts as a change.
            /// </summary>
            public bool Equals(UntrimmedGeometryUpdateState other)
            {
                Matrix otherToThisTranslation;
                return this.Equivalent(other, /* translationOk = */ false, out otherToThisTranslation);
            }
            /// <summary>
            /// Lenient comparison that also accepts views moved by a translation, which it reports
            /// through otherToThisTranslation.
            /// </summary>
            public bool Equivalent(UntrimmedGeometryUpdateState other, out Matrix otherToThisTranslation)
            {
                return this.Equivalent(other, /* translationOk = */ true, out otherToThisTranslation);
            }

            /// <summary>
            /// Checks run in this order: validity, the update state by reference, the definition
            /// plane form, the view transforms, then the items and foreshorten data. The out matrix
            /// stays identity unless only the views moved by a translation. For example, if the new
            /// first view transform equals a translation by (10, 0, 0) applied after the old one,
            /// the product below is that translation, it passes IsTranslation, and the caller can
            /// shift the cached geometry instead of recomputing it.
            /// </summary>
            public bool Equivalent(UntrimmedGeometryUpdateState other, bool translationOK, out Matrix otherToThisTranslation)
            {
                otherToThisTranslation = Matrix.Identity;
                if (this.IsValid != other.IsValid)
                {
                    return false;
                }
                // Two invalid snapshots count as equivalent, with an identity translation.
                if (! this.IsValid && ! other.IsValid)
                {
                    return true;
                }
                // IUpdateState is an interface, so this is a reference comparison: any new state
                // object from the dimension ends the match.
                if (this.dimUpdateState != other.dimUpdateState)
                {
                    return false;
                }
                // definition plane geometry must be the same - annotations should never be moved in model space
                if (! GeometryComparisonHelper.EqualForms(definitionPlane, other.definitionPlane))
                {
                    return false;
                }
                // Unequal view transforms are accepted only in lenient mode, and only when the
                // change is a translation.
                if (this.viewTransform0 != other.viewTransform0 || this.viewTransform1 != other.viewTransform1)
                {
                    if (! translationOK)
                    {
                        return false;
                    }
                    Matrix transform = viewTransform0 * other.viewTransform0.Inverse;
                    if (!transform.IsTranslation(true))
                    {                        
                        return false;
                    }
                    // in some cases one view has two references
                    if ((object)this.viewTransform0 != (object)this.viewTransform1 || (object)other.viewTransform0 != (object)other.viewTransform1)
                    {
                        // When either snapshot holds two distinct transform objects for its two
                        // views, the second pair of transforms is checked against the translation
                        // found from the first pair, so both views must have moved together.
                        if (other.viewTransform1 * this.viewTransform1.Inverse != transform)
                        {
                            return false;
                        }
                    }
                    // Reported to the caller, which applies it with CreateTransformedCopy to the
                    // cached geometry.
                    otherToThisTranslation = transform;
                }
                // Items are interfaces, so these are reference comparisons; replacing an item with
                // a new object ends the match.
                if (this.dimItem1 != other.dimItem1)
                {
                    return false;
                }
                if (this.dimItem2 != other.dimItem2)
                {
                    return false;
                }
                // Nullable comparisons: a missing partner (null) differs from one that has a
                // centre, and two missing partners match.
                if (this.foreshortenVector0 != other.foreshortenVector0)
                {
                    return false;
                }
                if (this.foreshortenVector1 != other.foreshortenVector1)
                {
                    return false;
                }
                if (this.foreshortened0 != other.foreshortened0)
                {
                    return false;
                }
                if (this.foreshortened1 != other.foreshortened1)
                {
                    return false;
                }
                return true;

            }

            public override bool Equals(object obj)
            {
                return (obj is UntrimmedGeometryUpdateState) && Equals((UntrimmedGeometryUpdateState)obj);
            }

            public override string ToString()
            {
                // Errors while formatting the update state are swallowed, so describing a snapshot
                // does not throw because of it.
                string s = base.ToString();
                try
                {
                    if (dimUpdateState != null)
                    {
                        s = s + " " + dimUpdateState.ToString();
                    }
                }
                catch (Exception)
                {
                }
                return s;
            }

        }

        public bool IsLayerReadOnly { get { return false; } }

        public ILayer Layer
        {
            get
            {
                // Passes the previous result back in on every read, so the returned layer reflects
                // whatever GetUpdatedLayer reports at that moment.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Assignment is skipped only when the definition already stores a layer id and the
                // current layer equals the new one. With an empty id the assignment always runs,
                // so a first explicit assignment is recorded even if it matches the current layer.
                if (!((IHasLayerDef)this.Definition).LayerId.IsEmpty && this.Layer == value) return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
                // Every note is moved to the same layer that AssignLayer returned for the
                // presentation.
                foreach (var item in this.Notes)
                {
                    ((IHasLayer)item).Layer = cachedLayer;
                }
            }
        }

        bool IHasLayer.IsLocked
        {
            // Reads report the effective locking, which is the definition flag or else the layer's
            // flag. Writes set the definition flag, so after a write of false the presentation is
            // unlocked even on a locked layer.
            get
            {
                return ((IHasLocking)this).EffectiveLocking;
            }
            set
            {
                ((IHasLayerDef)this.Definition).IsLocked = value;
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            // The presentation keeps no line style of its own: reads give null and writes are
            // ignored.
            get { return null; }
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            // Reads and writes use different definition values. Reads return EffectiveLineWeight,
            // which is based on OverrideLineWeight, while writes go to the layer-definition line
            // weight.
            get { return ((IHasLineWeight)this).EffectiveLineWeight; }
            set { ((IHasLayerDef)this.IDimensionPresentation.Definition).LineWeight = value; }
        }

        /// <summary>
        /// Returns this typed as the interface, so calls through it reach the interface's view of
        /// members such as Definition.
        /// </summary>
        protected IDimensionPresentation IDimensionPresentation
        {
            get { return this; }
        }

        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get
            {
                // CheckUpdate runs before the memo is tested. The value is then computed once and
                // kept until Update sets it back to null.
                CheckUpdate();
                if (cachedLineWeight == null) cachedLineWeight = GetEffectiveLineWeight();
                return cachedLineWeight.Value;
            }
        }

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get { return ((IHasLineWeightDef)this.IDimensionPresentation.Definition).OverrideLineWeight; }
            set { ((IHasLineWeightDef)this.IDimensionPresentation.Definition).OverrideLineWeight = value; }
        }

        bool IHasLineWeight.IsReadOnly
        {
            get { return false; }
        }

        private LineWeight GetEffectiveLineWeight()
        {
            // A valid override wins; otherwise the annotation default comes from the line weight
            // table of the detail settings found for this presentation.
            LineWeight lw = ((IHasLineWeight)this.IDimensionPresentation).OverrideLineWeight;
            if (lw.IsValid) return lw;
            return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
        }

        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            // Both visibility interfaces share the private property below.
            get { return this.MasterOverrideVisibility; }
            set { this.MasterOverrideVisibility = value; }
        }

        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get { return this.MasterOverrideVisibility; }
        }

        private bool? MasterOverrideVisibility
        {
            get
            {
                // The loop stops at the first view that is null, not an IHasVisibility, or
                // visible, and reports visible. Only when every view is hidden does the getter
                // return false without reading the definition. For example, with the first view
                // hidden and the second visible, the loop ends on the second and the stored
                // override, possibly null, is returned.
                var isVisible = true;
                foreach (var view in this.Views)
                {

                    var viewElement = view  as IHasVisibility;
                    if (viewElement != null && !AppearanceHelper.IsVisible(viewElement, this.Parent as IHasVisualOverride))
                    {
                        isVisible = false;
                    }
                    else
                    {
                        isVisible = true;
                        break;

                    }

                }
                if (!isVisible) return false;
                return ((IHasModifiableMasterVisibilityDef)this.Definition).MasterOverrideVisibility;
            }
            set
            {
                ((IHasModifiableMasterVisibilityDef)this.Definition).MasterOverrideVisibility = value;
            }
        }

        bool? IHasLocking.OverrideLocking
        {
            get { return ((IHasLockingDef)this.Definition).OverrideLocking; }
            set { ((IHasLockingDef)this.Definition).OverrideLocking = value; }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                // The definition's IsLocked overrides the layer when it holds a value; with no
                // value and no layer the presentation is unlocked.
                bool? masterOverride = ((IHasLayerDef)this.Definition).IsLocked;
                if (masterOverride == null)
                {
                    if (this.Layer == null) return false;
                    return this.Layer.IsLocked;
                }
                return masterOverride.Value;
            }
        }

        Color? IHasMasterColor.MasterOverrideColor
        {
            get { return ((IHasMasterColorDef)this.Definition).MasterOverrideColor; }
            set
            {
                // If any note has a text selection, only the selection in the first such note gets
                // the colour, and the stored override is left untouched. A null value is turned
                // into Color.Empty for the selection.
                foreach (INote note in this.Notes)
                { 
                    if (note.NoteText.HasSelection)
                    {
                        FontProperties fp = new FontProperties();
                        fp.Color = value;
                        if (!fp.Color.HasValue)
                        {
                            fp.Color = Color.Empty;
                        }
                        note.NoteText.ChangeSelectionFontProperties(fp);
                        return;
                    }
                }
                // With no selection, every note's font colour is set to Color.Empty before the
                // override is stored in the definition.
                foreach (INote note in this.Notes)
                {
                    FontProperties fp = new FontProperties();
                    fp.Color = Color.Empty;
                    note.SetFontProperties(fp);
                }
                ((IHasMasterColorDef)this.Definition).MasterOverrideColor = value;
            }
        }

        /// <summary>
        /// Builds a presentation for a dimension under the given parent. Super-sketch dimensions
        /// get a sketch-specific presentation. Dimensions whose own moniker or target moniker
        /// crosses to another document give null, and a parent that cannot hold dimension
        /// presentations throws.
        /// </summary>
        public static IDimensionPresentation Create(IEvaluation parent, IDimension dimension, IMoniker<IAnnotationView> viewMonikerA, IMoniker<IAnnotationView> viewMonikerB)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("dimension", dimension);
            // create a SketchDimensionPresentation if sketch dim
            if (dimension.IsSuperSketchDimension) return SSDimensionPresentation.Create(parent, dimension, viewMonikerA, viewMonikerB);

            if (dimension.Moniker.InterDocRelationship != null) return null; // show only dimension from our doc
            if (!CanHaveDimensionPresentations(parent)) 
                throw new NotImplementedException("Parent " + parent.ToString() + " is not supposed to have dimension presentations as children");
            // The dimension is referenced through a moniker taken in the parent's context. A null
            // or cross-document result gives null instead of a presentation.
            IMoniker<IDimension> dimMoniker = dimension.GetTargetMoniker(parent.Context);
            if (dimMoniker == null || dimMoniker.InterDocRelationship != null)
                return null;
            // The settings are those of the dimension, not of the parent. They provide the default
            // leader terminator position and the enforcement flag.
            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)dimension);
            LeaderTerminatorPosition leaderTerminatorPosition = settings.DefaultLeaderTerminatorPosition;
            // The flag stays null unless the settings enforce a dimension line, so a new
            // presentation records either true or nothing, never false.
            bool? enforceDimensionLine = null;
            if (settings.EnforceDimensionLine)
            {
                enforceDimensionLine = true;
            }

            // The definition is created under the parent's definition and evaluated at once in the
            // parent's context. The creation colour is then applied through the
            // MasterOverrideColor setter, which also clears the font colour of any notes the
            // presentation already has.
            IDimensionPresentation presentation = (IDimensionPresentation)new DimensionPresentationDef(parent.Definition, dimMoniker, viewMonikerA, viewMonikerB,
                leaderTerminatorPosition, enforceDimensionLine, null).GetEvaluation(parent.Context);
            ((IHasMasterColor)presentation).MasterOverrideColor = settings.AnnotationCreationColor;
            return presentation;
        }

        /// <summary>
        /// One implicit-note wrapper per dimension note. It is created the first time
        /// GetAllChildren sees the note and reused afterwards, so a dimension note keeps the same
        /// wrapper across rebuilds of the children array.
        /// </summary>
        private IDictionary<INote, IImplicitNote> cachedImplicitNotes = new LittleDictionary<INote, IImplicitNote>();

        /// <summary>
        /// Its Padlock serialises GetAllChildren, and it supplies the extra children appended after
        /// the notes.
        /// </summary>
        private CachedChildren cachedChildren = new CachedChildren(true);

        protected internal DimensionPresentation(IEvalContext context, IDimensionPresentationDef def)
            : base(context, def)
        {
            // The graphics child is created here once and stored in a readonly field; the curve
            // handle is created on first access instead.
            this.dimensionGraphics = new DimensionGraphics(this);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Presentations create no occurrences for instances.
            return null;
        }

        public IMoniker<IDimensionPresentation> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDimensionPresentation>(sourceContext);
        }

        public IMoniker<IDimensionPresentation> Moniker
        {
            get
            {
                return this.GetMoniker<IDimensionPresentation>(this.Context);
            }
        }

        public new IDimensionPresentationDef Definition
        {
            get { return (IDimensionPresentationDef)base.Definition; }
        }
       
        protected void CheckUpdate()
        {
            // Called at the start of every cached getter. It hands this presentation to the
            // cached-data state before any cache is tested.
            cachedDataState.CheckUpdate(this);
        }
        
        public new void RecordUpdateState(IUpdateState state)
        {
            // Adds to the state every object whose change should refresh this presentation: the
            // dimension and its representation, the dimensions of ordinate partners, the connected
            // base presentation, both views, the detail settings and the start and end foreshorten
            // partners.
            base.RecordUpdateState(state);
            IDimension dim = this.Dimension;
            if (dim != null)
            {
                state.AddState(dim.UpdateState);
                IDimensionRepresentation dimr = dim.DimensionRepresentation;
                if (dimr != null) state.AddState(dimr.UpdateState);
            }
            // Partners are listed only while the common dimension line is shown, because
            // TryGetOrdinatePresentations respects the settings here.
            foreach (var pres in TryGetOrdinatePresentations())
            {
                IDimension ordDim = pres.Dimension;
                if (ordDim != null) state.AddState(ordDim.UpdateState);
            }
            IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
            if (basePres != null) state.AddState(basePres.UpdateState);

            foreach (IAnnotationView view in Views)
            {
                if (view != null)
                    state.AddState(view.UpdateState);
            }
            var objectDetSett = GetObjectDetailSettings();
            if (objectDetSett != null)
                state.AddState(objectDetSett.UpdateState);
            var scaledDetSett = GetScaledDetailSettings();
            // The scaled settings are skipped when they are the same object as the object
            // settings, so one state is not added twice.
            if (scaledDetSett != null && scaledDetSett != objectDetSett)
                state.AddState(scaledDetSett.UpdateState);
            IDimensionPresentation start = this.StartForeshortenPresentation;
            if (start != null)
                state.AddState(start.UpdateState);
            IDimensionPresentation end = this.EndForeshortenPresentation;
            if (end != null)
                state.AddState(end.UpdateState);
        }

        /// <summary><see cref="IDimensionPresentation.Invalidate"/> <IMG src="class_sketch_ribbon.png"/></summary>
        public void Invalidate()
        {
            // Dropping the 3D geometry first makes the next calculation ask the dimension again,
            // instead of matching the old geometry against a new snapshot.
            this.geometryData3D = null;
            this.Update();
        }

        public void Update()
        {
            // Clears every cached geometry, display, plane, settings value and line weight. The
            // dimension is then updated when it is alive. Only the cached dim field is used, so a
            // dimension that the Dimension getter has not resolved yet is not updated here.
            base.Update();
            this.geometryData3DIsUpToDate = false;
            this.untrimmedGeometry = null;
            this.trimmedGeometry = null;
            this.geometry = null;
            this.display = null;
            this.trimmedDisplay = null;
            this.untrimmedDisplay = null;
            this.resultPlane = null;
            this.cachedObjectDetailSettings = null;
            this.cachedScaledDetailSettings = null;
            this.areCachedScaledDetailSettingCached = false;
            this.cachedDefinitionPlane = null;
            this.cachedLineWeight = null;
            if (NominalHelper.IsAlive((IEvaluation)dim)) ((IEvaluation)dim).Update();
            // Cleared after the dimension update, so no 3D geometry survives the call.
            this.geometryData3D = null;
        }

        public IDictionary<INote, IImplicitNote> CachedImplicitNotes
        {
            // Exposes the live wrapper dictionary, not a copy.
            get { return cachedImplicitNotes; }
        }

        private void CheckUpdateAllChildren()
        {
            // Called for its side effect: GetAllChildren clears allNotes when the update state of
            // all documents has moved on.
            GetAllChildren();
        }

        /// <summary>
        /// Gets all the cached children of the dimension presentation(including the dim notes and anything upstream)
        /// </summary>
        /// <returns>All Children in an array</returns>
        private IEvaluation[] GetAllChildren()
        {
            // The padlock keeps two threads from building and publishing different arrays at once.
            // The finally block releases it even when building a child throws.
            ThreadHelper.Monitor.Enter(this.cachedChildren.Padlock);
            try
            {
                // A change in the global update state of all documents discards both the children
                // array and the notes list derived from it.
                ObjectId updateStateOfAllDocuments = Document.UpdateStateOfAllDocuments;
                if (updateStateOfAllDocuments != this.newUpdateStateOfAllDocsForAllChildren)
                {
                    this.allChildren = null;
                    this.allNotes = null;
                    this.newUpdateStateOfAllDocsForAllChildren = updateStateOfAllDocuments;
                }
                if (this.allChildren == null)
                {
                   // Order of the array: the curve handle, the graphics, one implicit note per
                   // dimension note in the dimension's order, then the cached children. Filtered
                   // requests keep this relative order.
                   LazyList<IEvaluation> allChildrenList = new LazyList<IEvaluation>();
                    IDimensionCurveHandle dimHandle = this.DimensionCurveHandle;
                    if (dimHandle != null)
                        allChildrenList.Add(dimHandle);

                    IDimensionGraphics dimGraphic = this.DimensionGraphics;
                    if (dimGraphic != null)
                        allChildrenList.Add(dimGraphic);

                    IEvaluation eval;
                    IDimension dimension = this.Dimension;
                    // Without a dimension no notes are added, but the handle, the graphics and the
                    // cached children still are.
                    IList<INote> dimensionNotes = dimension == null ? EmptyList<INote>.Default : dimension.GetChildren<INote>();
                    foreach (INote note in dimensionNotes)
                    {
                        IImplicitNote result;
                        if (!this.cachedImplicitNotes.TryGetValue(note, out result))
                        {

                            result = new ImplicitNote(this, note);
                            this.cachedImplicitNotes[note] = result;
                        }
                        
                        eval = result;
                        if (eval != null)
                            allChildrenList.Add(eval);
                    }
                    // Appended last, so type filters over the array meet the handle, graphics and
                    // notes first.
                    allChildrenList.AddRange(this.cachedChildren.GetChildren<IEvaluation>(this));
                    this.allChildren = allChildrenList.ToArray();
                }
                return this.allChildren;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(this.cachedChildren.Padlock);
            }

        }

        public override IList<TChild> GetChildren<TChild>()
        {
            // The array returned by GetAllChildren is the cached one, shared by every caller until
            // the next rebuild.
            IEvaluation[] allChildren = this.GetAllChildren();
            // Use references comparison
            Type child = typeof(TChild);
            Type evaluationType = typeof(IEvaluation);

            // Asking for IEvaluation returns the cached array itself as the list, so writing into
            // it would change the cached children. Any other type gets a new filtered list.
            if (child == evaluationType)
            {
                return allChildren as IList<TChild>;
            }
            else
            {
                LazyList<TChild> children = new LazyList<TChild>();
                foreach (IEvaluation evaluation in allChildren)
                {
                    TChild castedchild = evaluation as TChild;
                    if (castedchild != null)
                        children.Add(castedchild);
                }
               return  children.List;
            }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    // Adds the dimension to the description. If that throws, a fresh base format
                    // is returned instead.
                    StringFormat format = base.StringFormat;
                    if (this.Dimension != null)
                        format.AddProperty<IDimension>("Dimension", this.Dimension);
                    return format;
                }
                catch (Exception) { } // no reason to kill the session just because this failed...
                return base.StringFormat;
            }
        }

        /// <summary>
        /// Reverses the sense of the Dimension Presentation.
        /// <remarks>
        /// This means it Swaps the Jog offsets, extension offsets, and any R2 Extension Offsets. 
        /// </remarks>
        /// </summary>
        public void ReverseSense()
        {
            // R1 offsets are negated, so 2.5 becomes -2.5. R2 offsets are passed through
            // SymmetricIntervalOffset.GetReversedRelativeOffset. Unset (null) offsets stay unset,
            // and the jog arrays and arrow properties are not touched here.
            double? r1StartExtensionLineOffset = this.StartExtensionLineOffset;
            if (r1StartExtensionLineOffset != null)
                this.StartExtensionLineOffset = -r1StartExtensionLineOffset;
            double? r1EndExtensionLineOffset = this.EndExtensionLineOffset;
            if (r1EndExtensionLineOffset != null)
                this.EndExtensionLineOffset = -r1EndExtensionLineOffset;
            double? r2StartExtensionLineOffset = this.StartExtensionLineOffsetR2;
            if (r2StartExtensionLineOffset != null)
                this.StartExtensionLineOffsetR2 = SymmetricIntervalOffset.GetReversedRelativeOffset(r2StartExtensionLineOffset.Value);
            double? r2EndExtensionLineOffset = this.EndExtensionLineOffsetR2;
            if (r2EndExtensionLineOffset != null)
                this.EndExtensionLineOffsetR2 = SymmetricIntervalOffset.GetReversedRelativeOffset(r2EndExtensionLineOffset.Value);
        }

        /// <summary>
        /// Gets the Associated proxy from the parent Dimension.
        /// </summary>
        public IGenericConstraintProxy DimensionProxy
        {
            // Reads and writes go straight to the resolved dimension. The setter casts to the
            // sketch proxy interface, so a proxy of another kind throws InvalidCastException,
            // while null passes through.
            get { return this.Dimension.SuperSketchDimensionProxy; }
            set { this.Dimension.SuperSketchDimensionProxy = (OblaLio.Sketch.ISketchDimensionProxy)value; }
        }

        /// <summary>
        /// Gets a value indicating whether the FlipChamferDimension of the presentation is true.
        /// </summary>
        public bool FlipChamferDimension
        {
            get
            {
                return this.Definition.FlipChamferDimension;
            }
            set
            {
                // The flag feeds the calculation flags sent to the dimension, so displays and the
                // 3D geometry are both discarded. TryResetAllDisplays alone keeps the 3D geometry.
                this.Definition.FlipChamferDimension = value;
                TryResetAllDisplays();
                this.geometryData3D = null;
            }
        }

        public ChamferDimensionType EffectiveChamferDimensionStyle
        {
            get
            {
                // The presentation's own style wins; otherwise the detail settings' value is cast
                // to the enum.
                ChamferDimensionType? chamferDimensionStyle = this.ChamferDimensionStyle;
                if (chamferDimensionStyle != null) return chamferDimensionStyle.Value;
                return (ChamferDimensionType)this.DetailSettings.ChamferDimensionStyle;
            }
        }

        private ChamferDimensionType? ChamferDimensionStyle
        {
            get
            {
                return this.Definition.ChamferDimensionStyle;
            }
            set
            {
                // Like the flip flag, the style enters the calculation flags, so the 3D geometry
                // is dropped as well as the displays.
                this.Definition.ChamferDimensionStyle = value;
                TryResetAllDisplays();
                this.geometryData3D = null;
            }
        }
        /// <summary><see cref="IDimensionPresentation.SwapReferences"/> <IMG src="class_sketch_ribbon.png"/></summary>
        public void SwapReferences()
        {
            // Every value is read before any is written. The arrow-2 properties redirect to arrow
            // 1 when ShouldUseSameArrowStyle holds, so an early write would feed changed values
            // into later reads. For a diameter or radial display both arrow reads give the first
            // arrow's values, and the swap leaves them as they were.
            double? r1_arrow1OverrideLength = this.Arrow1OverrideLength;
            double? r1_arrow2OverrideLength = this.Arrow2OverrideLength;
            Variables.Swap(ref r1_arrow1OverrideLength, ref r1_arrow2OverrideLength);

            double? r1_arrow1OverrideWidth = this.Arrow1OverrideWidth;
            double? r1_arrow2OverrideWidth = this.Arrow2OverrideWidth;
            Variables.Swap(ref r1_arrow1OverrideWidth, ref r1_arrow2OverrideWidth);

            // Unlike ReverseSense, offsets are exchanged between start and end without being
            // negated.
            double? r1_startExtensionLineOffset = this.StartExtensionLineOffset;
            double? r1_endExtensionLineOffset = this.EndExtensionLineOffset;
            Variables.Swap(ref r1_startExtensionLineOffset, ref r1_endExtensionLineOffset);

            double? r2_startExtensionLineOffset = this.StartExtensionLineOffsetR2;
            double? r2_endExtensionLineOffset = this.EndExtensionLineOffsetR2;
            Variables.Swap(ref r2_startExtensionLineOffset, ref r2_endExtensionLineOffset);

            LeaderTerminatorFillStyle arrow1FillStyle = this.Arrow1FillStyle;
            LeaderTerminatorFillStyle arrow2FillStyle = this.Arrow2FillStyle;
            Variables.Swap(ref arrow1FillStyle, ref arrow2FillStyle);

            LeaderTerminatorShape leaderTerminatorShape1 = this.Arrow1Shape;
            LeaderTerminatorShape leaderTerminatorShape2 = this.Arrow2Shape;
            Variables.Swap(ref leaderTerminatorShape1, ref leaderTerminatorShape2);

            Vector[] startExtArray = this.StartExtensionLineJogArray;
            Vector[] endExtArray = this.EndExtensionLineJogArray;
            Variables.Swap(ref startExtArray, ref endExtArray);

            IDimensionPresentation startFSPres = this.StartForeshortenPresentation;
            IDimensionPresentation endFSPres = this.EndForeshortenPresentation;
            Variables.Swap(ref startFSPres, ref endFSPres);

            // Each arrow-2 write may compute the display through ShouldUseSameArrowStyle before
            // the value is stored.
            this.Arrow1OverrideLength = r1_arrow1OverrideLength;
            this.Arrow2OverrideLength = r1_arrow2OverrideLength;

            this.Arrow1OverrideWidth = r1_arrow1OverrideWidth;
            this.Arrow2OverrideWidth = r1_arrow2OverrideWidth;

            this.StartExtensionLineOffset = r1_startExtensionLineOffset;
            this.EndExtensionLineOffset = r1_endExtensionLineOffset;

            this.StartExtensionLineOffsetR2 = r2_startExtensionLineOffset;
            this.EndExtensionLineOffsetR2 = r2_endExtensionLineOffset;

            this.Arrow1FillStyle = arrow1FillStyle;
            this.Arrow2FillStyle = arrow2FillStyle;

            this.Arrow1Shape = leaderTerminatorShape1;
            this.Arrow2Shape = leaderTerminatorShape2;

            // Each jog array write runs the setter's CalculateDisplay and PostSetJog, so the
            // keep-above and position logic runs twice during a swap.
            this.StartExtensionLineJogArray = startExtArray;
            this.EndExtensionLineJogArray = endExtArray;

            // The setters store the partners' monikers, and the getters later resolve them through
            // the cached-evaluation helper.
            this.StartForeshortenPresentation = startFSPres;
            this.EndForeshortenPresentation = endFSPres;
        }

        private static bool PreserveZDepth
        {
            get
            {
                // The incubator option is read at most once per session update state and served
                // from static fields in between. Those fields are shared by every presentation.
                var currentSessionUpdateState = Session.Current.CurrentSessionUpdateState;
                if (lastStaticSessionUpdateState != currentSessionUpdateState)
                {
                    lastPreserveZDepth = IncubatorOptions.PreserveZDepth;
                    lastStaticSessionUpdateState = currentSessionUpdateState;
                }
                return lastPreserveZDepth;
            }
        }

        /// <summary>
        /// Re-entrancy guard for PlaceDimensionNotes, set for the duration of a placement.
        /// </summary>
        private bool notesPlacementInProgress;

        public void RemoveJogVectorAt(bool isStart, int index)
        {
            // A copy of the stored array is edited and then written back through the property
            // setter, so CalculateDisplay and PostSetJog run after every edit.
            List<Vector> jogVectors = new List<Vector>(isStart ? this.StartExtensionLineJogArray : this.EndExtensionLineJogArray);
            // With two or fewer vectors the index is ignored and the side loses all its jogs. For
            // example, removing index 1 from three vectors leaves the first and third, while
            // removing either index from two leaves none. Above two, the index goes to
            // List.RemoveAt unchecked.
            if (jogVectors.Count > 2)
            {
                jogVectors.RemoveAt(index);
            }
            else
            {
                jogVectors.Clear();
            }
            if (isStart)
            {
                this.StartExtensionLineJogArray = jogVectors.ToArray();
            }
            else
            {
                this.EndExtensionLineJogArray = jogVectors.ToArray();
            }
        }

        public void ChangeJogVector(bool isStart, int index, Vector v)
        {
            List<Vector> jogVectors = new List<Vector>(isStart ? this.StartExtensionLineJogArray : this.EndExtensionLineJogArray);
            // An empty array or an index outside it changes nothing. Otherwise the vector is
            // replaced and the whole array is written back.
            if (jogVectors.Count == 0 || index < 0 || index > jogVectors.Count - 1)
            {
                return;
            }
            jogVectors[index] = v;
            if (isStart)
            {
                this.StartExtensionLineJogArray = jogVectors.ToArray();
            }
            else
            {
                this.EndExtensionLineJogArray = jogVectors.ToArray();
            }
        }

        public void InsertJogVector(bool isStart, int index, Vector v)
        {
            List<Vector> jogVectors = new List<Vector>(isStart ? this.StartExtensionLineJogArray : this.EndExtensionLineJogArray);
            // Index may equal Count, which appends. A negative index or one above Count changes
            // nothing.
            if (index < 0 || index > jogVectors.Count)
            {
                return;
            }
            jogVectors.Insert(index, v);
            if (isStart)
            {
                this.StartExtensionLineJogArray = jogVectors.ToArray();
            }
            else
            {
                this.EndExtensionLineJogArray = jogVectors.ToArray();
            }
        }

        /// <summary>
        /// Each jog vector is relative to the measurement point on its side.
        /// AnnotationGeometryHelper turns it into a model point using the measurement direction and
        /// that side's extension direction.
        /// </summary>
        private static bool TryGetJogLocation(IDimensionPresentation present, ILinearDimensionDisplay linearDisplay, bool isStart, int index, out Point3D pt)
        {
            pt = Point3D.Origin;
            Direction measurementDirection;
            Direction extensionDirection;
            Point3D measurementPt;
            Vector[] jogVectors;
            if (isStart)
            {
                jogVectors = present.StartExtensionLineJogArray;
                measurementDirection = linearDisplay.Geometry.MeasurementDirection;
                extensionDirection = linearDisplay.StartExtensionDirection;
                measurementPt = linearDisplay.MeasurementStartPoint;
            }
            else
            {
                jogVectors = present.EndExtensionLineJogArray;
                measurementDirection = linearDisplay.Geometry.MeasurementDirection;
                extensionDirection = linearDisplay.EndExtensionDirection;
                measurementPt = linearDisplay.MeasurementEndPoint;
            }
            // pt keeps the origin and false is returned for an index outside the array.
            if (index < 0 || index >= jogVectors.Length) return false;
            pt = AnnotationGeometryHelper.GetJogLocation(measurementDirection, extensionDirection, jogVectors[index], measurementPt);
            return true;
        }

        /// <summary>
        /// Builds the local frame for radial jogs: origin at the arc centre, Y toward the
        /// draw-through point, and X as the arc normal crossed with Y.
        /// </summary>
        public static bool TryGetBaseFromRadialDisplay(IRadialDimensionDisplay radialDisplay, out Point3D centerPt, out Point3D drawThroughPt, out Direction dirX, out Direction dirY)
        {
            dirY = Direction.Zero;
            dirX = Direction.Zero;
            centerPt = Point3D.Origin;
            drawThroughPt = Point3D.Origin;

            // It fails when the display or geometry is invalid, when there is no arc, when the
            // draw-through point coincides with the centre, or when the cross product vanishes.
            // Outputs set before the failing step keep their values.
            if (radialDisplay == null || !radialDisplay.IsValid) return false;

            IDiaRadDimensionGeometry geometry = radialDisplay.Geometry;
            if (geometry == null || !geometry.IsValid) return false;

            Arc arc = geometry.Arc;
            if (arc == null) return false;
            centerPt = arc.Origin;
            drawThroughPt = radialDisplay.DrawThroughPoint;
            dirY = (drawThroughPt - centerPt).Direction;
            if (dirY.IsZero) return false;
            dirX = Direction.Cross(arc.DirZ, dirY);
            if (dirX.IsZero) return false;

            return true;

        }
        /// <summary>
        /// Radial jogs are stored in the start jog array only. Each is expressed in the frame from
        /// TryGetBaseFromRadialDisplay, relative to the arc centre.
        /// </summary>
        private static bool TryGetJogLocation(IDimensionPresentation present, IRadialDimensionDisplay radialDisplay, int index, out Point3D pt)
        {
            pt = Point3D.Origin;

            Vector[] jogVectors = present.StartExtensionLineJogArray;
            if (index < 0 || index >= jogVectors.Length) return false;

            Point3D centerPt, drawThroughPt;
            Direction dirX, dirY;
            if (!TryGetBaseFromRadialDisplay(radialDisplay, out centerPt, out drawThroughPt, out dirX, out dirY))
                return false;

            pt = AnnotationGeometryHelper.GetJogLocation(dirX, dirY, jogVectors[index], centerPt);
            return true;
        }

        public static bool TryGetRadialVectorForLocation(Point3D position, Direction dirX, Direction dirY, Point3D centerPt, out Vector v)
        {
            // Inverse of the radial jog mapping: the point is projected onto the X and Y axes
            // through the centre, and the two line parameters become the vector's X and Y with Z
            // set to zero. Components along neither axis are dropped, and the method returns true
            // in every case.
            Line xLine = new Line(centerPt, dirX);
            ILine yLine = new Line(centerPt, dirY);
            double x = xLine.ProjectPoint(position).Param;
            double y = yLine.ProjectPoint(position).Param;
            v = new Vector(x, y, 0.0);

            return true;
        }

        public bool TryGetJogLocation(bool isStart, int index, out Point3D pt)
        {
            pt = Point3D.Origin;
            // The untrimmed display is tried as linear first and then as radial. Any other display
            // kind gives false.
            ILinearDimensionDisplay linearDisplay = this.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
            if (linearDisplay != null && linearDisplay.IsValid)
            {
                return TryGetJogLocation(this, linearDisplay, isStart, index, out pt);
            }

            // This second call reads the untrimmed display cached by the first one.
            IRadialDimensionDisplay radialDisplay = this.CalculateUntrimmedDisplay() as IRadialDimensionDisplay;
            if (radialDisplay != null && radialDisplay.IsValid)
            {
                // For radial displays, index -1 asks for the foreshortened centre instead of a
                // jog, and isStart plays no part.
                if (index == -1)
                {
                    Vector v;
                    return TryGetForeshortenedCenter(out pt, out v);
                }
                return TryGetJogLocation(this, radialDisplay, index, out pt);
            }
            return false;
        }

        /// <summary>
        /// One point is added per start jog vector even when a lookup fails, in which case the
        /// origin is stored, so the result length always matches the array.
        /// </summary>
        public static Point3D[] GetJogLocations(IDimensionPresentation present, IRadialDimensionDisplay linearDisplay)
        {
            LazyList<Point3D> points = new LazyList<Point3D>();
            {
                Point3D point;
                int length = present.StartExtensionLineJogArray.Length;
                for (int index = 0; index < length; ++index)
                {
                    TryGetJogLocation(present, linearDisplay, index, out point);
                    points.Add(point);
                }
            }
            return points.ToArray();
        }

        /// <summary>
        /// As with the radial version, a failed lookup adds the origin, so the result has one entry
        /// per jog vector on the chosen side.
        /// </summary>
        public static Point3D[] GetJogLocations(IDimensionPresentation present, ILinearDimensionDisplay linearDisplay, bool isStart)
        {
            List<Point3D> points = new List<Point3D>();
            {
                Point3D point;
                int length = isStart ? present.StartExtensionLineJogArray.Length : present.EndExtensionLineJogArray.Length;
                for (int index = 0; index < length; ++index)
                {
                    TryGetJogLocation(present, linearDisplay, isStart, index, out point);
                    points.Add(point);
                }
            }
            return points.ToArray();
        }

        /// <summary>
        /// Stored centre offset as U and V in the parent frame, relative to the arc centre, with
        /// zero Z; written by SetForeshortenedCenter and read back by TryGetForeshortenedCenter.
        /// </summary>
        Vector? ForeshortenedCenter
        {
            get
            {
                return this.Definition.ForeshortenedCenter;
            }
        }

        public void SetForeshortenedCenter(Point3D? location)
        {
            // Null clears the stored centre at once, before any checks.
            if (location == null)
            {
                Definition.ForeshortenedCenter = null;
                return;
            }
            IFramedEvaluation parent = GetParent<IFramedEvaluation>();
            // Without a framed parent, a valid radial geometry with an arc, and a frame, nothing
            // is stored and the previous value stays.
            if (parent == null) return;
            IRadialDimensionGeometry radialGeometry = CalculateUntrimmedGeometry() as IRadialDimensionGeometry;
            if (radialGeometry == null || !radialGeometry.IsValid || radialGeometry.Arc == null) return;
            IFrame frame = parent.Frame;
            if (frame == null) return;
            // The location is projected into the plane through the arc centre spanned by the
            // frame's X and Y, and only the two plane parameters are kept.
            ParamUV uv = new Plane(radialGeometry.Arc.Origin, frame.DirX, frame.DirY).ProjectPoint(location.Value).Param;
            Definition.ForeshortenedCenter = new Vector(uv.U, uv.V, 0);
        }

        /// <summary>
        /// A partner supplies a vector only when it is foreshortened and has the same parent as the
        /// client. The vector is the partner's own centre offset.
        /// </summary>
        private static bool TryGetForeshortenedVector(IDimensionPresentation clientPresent, IDimensionPresentation present, out Vector v)
        {
            v = Vector.Zero;
            if (present == null || clientPresent == null) return false;
            if (!present.Foreshortened) return false;
            if (clientPresent.Parent != present.Parent) return false;
            Point3D foreshortenedCenter;
            return present.TryGetForeshortenedCenter(out foreshortenedCenter, out v);
        }

        /// <summary>
        /// Turns the stored U and V back into a model offset and point. For example, with the
        /// stored vector (3, 4, 0), frame X (1, 0, 0), frame Y (0, 1, 0) and the arc centre at (10,
        /// 0, 0), v is (3, 4, 0) and the centre is (13, 4, 0). Any missing input returns false with
        /// a zero vector and the origin.
        /// </summary>
        public bool TryGetForeshortenedCenter(out Point3D foreshortenedCenter, out Vector v)
        {
            foreshortenedCenter = Point3D.Origin;
            v = Vector.Zero;
            Vector? foreshortenedCtr = this.ForeshortenedCenter;
            if (foreshortenedCtr == null) return false;
            IFramedEvaluation parent = GetParent<IFramedEvaluation>();
            if (parent == null) return false;
            IRadialDimensionGeometry radialGeometry = CalculateUntrimmedGeometry() as IRadialDimensionGeometry;
            if (radialGeometry == null || !radialGeometry.IsValid || radialGeometry.Arc == null) return false;
            IFrame frame = parent.Frame;
            if (frame == null) return false;
            v = frame.DirX * foreshortenedCtr.Value.X + frame.DirY * foreshortenedCtr.Value.Y;
            foreshortenedCenter = radialGeometry.Arc.Origin + v;

            return true;
        }

        public void GetForeshortenedRadialJogPositions(out Point3D[] positions)
        {
            // Stays empty unless the untrimmed display is a valid radial display.
            positions = EmptyArray<Point3D>.Default;
            IRadialDimensionDisplay radialDisplay = this.CalculateUntrimmedDisplay() as IRadialDimensionDisplay;
            if (radialDisplay != null && radialDisplay.IsValid)
            {
                positions = GetJogLocations(this, radialDisplay);
            }
        }

        /// <summary>
        /// Gets all the linear Jog Positions in the <see cref="IDimensionPresentation"/> 
        /// </summary>
        /// <param name="startPositions"></param>
        /// <param name="endPositions"></param>
        public void GetLinearJogPositions(out Point3D[] startPositions, out Point3D[] endPositions)
        {
            // Both arrays stay empty unless the untrimmed display is a valid linear display.
            startPositions = EmptyArray<Point3D>.Default;
            endPositions = EmptyArray<Point3D>.Default;
            ILinearDimensionDisplay linearDisplay = this.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
            if (linearDisplay != null && linearDisplay.IsValid)
            {
                startPositions = GetJogLocations(this, linearDisplay, true);
                endPositions = GetJogLocations(this, linearDisplay, false);
            }
        }

        /// <summary>
        /// Gets a static array of Vectors that represent the location of the jogs in the start portion of the dimension.
        /// </summary>
        /// <value>The array of jogs for the Start Portion of the <see cref="IDimensionPresentation"/></value>
        public Vector[] StartExtensionLineJogArray
        {
            get
            {
                return this.Definition.StartExtensionLineJogArray;
            }
            set
            {
                // The display is calculated before the new array is stored. PostSetJog then
                // recomputes keep-above and the position instruction for this presentation and its
                // ordinate partners.
                this.CalculateDisplay();
                this.Definition.StartExtensionLineJogArray = value;
                this.PostSetJog();
            }
        }

        /// <summary>
        /// Gets a static array of Vectors that represent the location of the jogs in the End portion of the dimension.
        /// </summary>
        /// <value>The array of jogs for the End Portion of the <see cref="IDimensionPresentation"/></value>
        public Vector[] EndExtensionLineJogArray
        {
            get
            {
                return this.Definition.EndExtensionLineJogArray;
            }
            set
            {
                // Same sequence as the start array: display first, then the write, then
                // PostSetJog.
                this.CalculateDisplay();
                this.Definition.EndExtensionLineJogArray = value;
                this.PostSetJog();
            }
        }

        private void PostSetJog()
        {
            // On an ordinate presentation sharing a common line, the base presentation does the
            // work for the whole group.
            IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
            if (basePres != null)
            {
                ((DimensionPresentation)basePres).PostSetJog();
                return;
            }

            // Keep-above is switched off for this presentation and every partner. internalPostSet
            // then decides afresh, from the current displays and all jog points, whether to switch
            // it back on.
            Definition.KeepDimensionCurveAboveAllReferences = false;

            foreach (var otherPres in TryGetOrdinatePresentations())
            {
                ((DimensionPresentation)otherPres).Definition.KeepDimensionCurveAboveAllReferences = false;
            }

            var displays = this.GetAllLinearDimensionDisplays();
            ILinearDimensionDisplay cDisplay = this.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
            ICollection<Point3D> list = this.GetAllJogLocations(cDisplay);

            internalPostSet(displays, list);
        }

        /// <summary>
        /// True when the valid display is an IDiaRadDimensionDisplay; the second arrow then uses
        /// the first arrow's stored values. Evaluating it calculates the display, so any arrow-2
        /// read or write can trigger display calculation.
        /// </summary>
        private bool ShouldUseSameArrowStyle { get
            {
                IDimensionDisplayData data = this.CalculateDisplay();
                if (!data.IsValid) return false;
                return (data as IDiaRadDimensionDisplay) != null;
            } }

        /// <summary>
        ///  Gets the Fill style of the first leader.
        /// </summary>
        public LeaderTerminatorFillStyle Arrow1EffectiveFillStyle
        {
            get
            {
                LeaderTerminatorFillStyle result;
                // Default means the definition holds no value, and the settings' default fill
                // style applies.
                if (this.Arrow1FillStyle == LeaderTerminatorFillStyle.Default)
                    result = (LeaderTerminatorFillStyle)this.DetailSettings.DefaultFillStyle;
                else
                    result = Arrow1FillStyle;
                return result;
            }
        }

        /// <summary>
        /// Gets the shape of the first leader.
        /// </summary>
        public LeaderTerminatorShape Arrow1EffectiveShape
        {
            get
            {
                LeaderTerminatorShape result;
                // With no stored shape, a datum parent with a dimension representation whose
                // dimension has a single face item gets the datum-target shape. Every other unset
                // case takes the settings' default arrow shape.
                if (this.Arrow1Shape == LeaderTerminatorShape.Default)
                {
                    IDatum datum = Parent as IDatum;
                    IDimension dim = this.Dimension;
                    if (datum != null && dim.DimensionRepresentation != null)
                    {
                        if (dim.Items.Count == 1 && dim.Items[0] is IDerivedFaceGeometry)
                        {
                            result = LeaderTerminatorShape.DatumTarget;
                        }
                        else
                        {
                            result = (LeaderTerminatorShape)this.DetailSettings.DefaultDimensionArrowShape;
                        }
                    }
                    else
                    {
                        result = (LeaderTerminatorShape)this.DetailSettings.DefaultDimensionArrowShape;
                    }
                }
                else
                {
                    result = Arrow1Shape;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the fill style of the second leader.
        /// </summary>
        public LeaderTerminatorFillStyle Arrow2EffectiveFillStyle
        {
            get
            {
                LeaderTerminatorFillStyle result;
                if (this.Arrow2FillStyle == LeaderTerminatorFillStyle.Default)
                    result = (LeaderTerminatorFillStyle)this.DetailSettings.DefaultFillStyle;
                else
                    result = Arrow2FillStyle;
                return result;
            }
        }

        /// <summary>
        /// Gets the shape of the second leader.
        /// </summary>
        public LeaderTerminatorShape Arrow2EffectiveShape
        {
            get
            {
                LeaderTerminatorShape result;
                // The second arrow has no datum rule: an unset shape always takes the settings'
                // default arrow shape.
                if (this.Arrow2Shape == LeaderTerminatorShape.Default)
                {
                    result = (LeaderTerminatorShape)this.DetailSettings.DefaultDimensionArrowShape;
                }
                else
                {
                    result = Arrow2Shape;
                }


                return result;
            }
        }

        /// <summary>
        /// Gets or set the fill style of the first leader.
        /// </summary>
        public LeaderTerminatorFillStyle Arrow1FillStyle
        {
            get
            {
                // Null in the definition reads as Default, and the setter stores Default as null,
                // so setting Default clears the override.
                if (this.Definition.Arrow1FillStyle == null)
                {
                    return LeaderTerminatorFillStyle.Default;
                }
                else
                {
                    return this.Definition.Arrow1FillStyle.Value;
                }
            }
            set
            {
                this.Definition.Arrow1FillStyle = value != LeaderTerminatorFillStyle.Default ? (LeaderTerminatorFillStyle?)value : null;
            }
        }

        /// <summary>
        /// Gets or sets the shape of the first leader.
        /// </summary>
        public LeaderTerminatorShape Arrow1Shape
        {
            get
            {
                if (this.Definition.Arrow1Shape == null)
                {
                    return LeaderTerminatorShape.Default;
                }
                else
                {
                    return this.Definition.Arrow1Shape.Value;
                }
            }
            set
            {
                this.Definition.Arrow1Shape = value != LeaderTerminatorShape.Default ? (LeaderTerminatorShape?)value : null;
            }
        }

        /// <summary>
        /// Gets or sets the fill style of the second leader.
        /// </summary>
        public LeaderTerminatorFillStyle Arrow2FillStyle
        {
            get
            {
                // For a diameter or radial display, reads and writes go to the first arrow's
                // stored fill style.
                if (ShouldUseSameArrowStyle) return Arrow1FillStyle;
                if (this.Definition.Arrow2FillStyle == null)
                {
                    return LeaderTerminatorFillStyle.Default;
                }
                else
                {
                    return this.Definition.Arrow2FillStyle.Value;
                }
            }
            set
            {
                if (ShouldUseSameArrowStyle) { this.Definition.Arrow1FillStyle = value != LeaderTerminatorFillStyle.Default ? (LeaderTerminatorFillStyle?)value : null; return; }

                this.Definition.Arrow2FillStyle = value != LeaderTerminatorFillStyle.Default ? (LeaderTerminatorFillStyle?)value : null;
            }
        }

        /// <summary>
        /// Gets or sets the shape of the second leader.
        /// </summary>
        public LeaderTerminatorShape Arrow2Shape
        {
            get
            {
                // Same redirection for the shape: a diameter or radial display stores one shape
                // for both arrows.
                if (ShouldUseSameArrowStyle) return Arrow1Shape;
                if (this.Definition.Arrow2Shape == null)
                {
                    return LeaderTerminatorShape.Default;
                }
                else
                {
                    return this.Definition.Arrow2Shape.Value;
                }
            }
            set
            {
                if (ShouldUseSameArrowStyle) { this.Definition.Arrow1Shape = value != LeaderTerminatorShape.Default ? (LeaderTerminatorShape?)value : null; return; }
                this.Definition.Arrow2Shape = value != LeaderTerminatorShape.Default ? (LeaderTerminatorShape?)value : null;
            }
        }

        /// <summary>
        /// Gets or sets the override size multiplier for the notes. For example a "2.0" will make the note 2.0x as big.
        /// </summary>
        public double NoteScaleOverride
        {
            get
            {
                return this.Definition.NoteScaleOverride;
            }
            set
            {
                this.Definition.NoteScaleOverride = value;
            }
        }

        /// <summary>
        /// Gets or sets the length override  of the first leader.
        /// </summary>
        public double? Arrow1OverrideLength
        {
            get
            {
                return this.Definition.Arrow1OverrideLength;
            }
            set
            {
                this.Definition.Arrow1OverrideLength = value;
            }
        }

        /// <summary>
        /// Gets the length of the first leader
        /// </summary>
        public virtual double Arrow1EffectiveLength
        {
            get
            {
                double result;
                if (Arrow1OverrideLength == null)
                {
                    // Without an override, arrows and slashes take the settings' arrow length and
                    // other shapes the circle size.
                    if (this.Arrow1EffectiveShape == LeaderTerminatorShape.Arrow || this.Arrow1EffectiveShape == LeaderTerminatorShape.Slash)
                    {
                        result = DetailSettingsHelper.GetSettings(this).LeaderArrowLength;
                    }
                    else
                    {
                        result = DetailSettingsHelper.GetSettings(this).LeaderCircleSize;
                    }
                }
                else
                {
                    // Overrides are multiplied by the transform-to-model scale, so an override of
                    // 3 with a scale of 2 gives 6.
                    result = Arrow1OverrideLength.Value * Annotation.GetTransformToModelScale(this);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the width of the of the first leader at its widest point.
        /// </summary>
        public double? Arrow1OverrideWidth
        {
            get
            {
                return this.Definition.Arrow1OverrideWidth;
            }
            set
            {
                this.Definition.Arrow1OverrideWidth = value;
            }
        }

        /// <summary>
        /// gets the width of the first leader at its widest point.
        /// </summary>
        public virtual double Arrow1EffectiveWidth
        {
            get
            {
                double result;
                // Width has no shape rule: it is the settings' arrow width, or the override times
                // the model scale.
                if (Arrow1OverrideWidth == null)
                {
                    result = DetailSettingsHelper.GetSettings(this).LeaderArrowWidth;
                }
                else
                {
                    result = Arrow1OverrideWidth.Value * Annotation.GetTransformToModelScale(this);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the second leader length override.
        /// </summary>
        public double? Arrow2OverrideLength
        {
            get
            {
                // For a diameter or radial display the second arrow's length override is the first
                // arrow's value, in both directions.
                if (ShouldUseSameArrowStyle) return this.Definition.Arrow1OverrideLength;
                return this.Definition.Arrow2OverrideLength;
            }
            set
            {
                if (ShouldUseSameArrowStyle)
                    this.Definition.Arrow1OverrideLength = value;
                else this.Definition.Arrow2OverrideLength = value;
            }
        }

        /// <summary>
        /// Gets the second leader effective length.
        /// </summary>
        public virtual double Arrow2EffectiveLength
        {
            get
            {
                double result;
                // Uses the redirected override above, so with a shared arrow style this equals the
                // first arrow's override scaled to model space.
                if (Arrow2OverrideLength == null)
                {
                    if (this.Arrow2EffectiveShape == LeaderTerminatorShape.Arrow || this.Arrow2EffectiveShape == LeaderTerminatorShape.Slash)
                    {
                        result = DetailSettingsHelper.GetSettings(this).LeaderArrowLength;
                    }
                    else
                    {
                        result = DetailSettingsHelper.GetSettings(this).LeaderCircleSize;
                    }
                }
                else
                {
                    result = Arrow2OverrideLength.Value * Annotation.GetTransformToModelScale(this);
                }
                return result;
            }
        }

        /// <summary>
        /// gets or sets the second leader width.
        /// </summary>
        public double? Arrow2OverrideWidth
        {
            get
            {
                // Width follows the same redirection as length when the arrow style is shared.
                if (ShouldUseSameArrowStyle) return this.Definition.Arrow1OverrideWidth;
                return this.Definition.Arrow2OverrideWidth;
            }
            set
            {
                if (ShouldUseSameArrowStyle)
                    this.Definition.Arrow1OverrideWidth = value;
                else
                    this.Definition.Arrow2OverrideWidth = value;
            }
        }

        /// <summary>
        /// gets the second leaders effect width.
        /// </summary>
        public virtual double Arrow2EffectiveWidth
        {
            get
            {
                double result;
                if (Arrow2OverrideWidth == null)
                {
                    result = DetailSettingsHelper.GetSettings(this).LeaderArrowWidth;
                }
                else
                {
                    result = (double)Arrow2OverrideWidth * Annotation.GetTransformToModelScale(this);
                }
                return result;
            }
        }

        /// <summary>
        /// gets or sets the decimal places.
        /// </summary>
        public int? DecimalPlaces
        {
            get
            {
                return this.Definition.DecimalPlaces;
            }
            set
            {
                this.Definition.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the how the Specified Arc Dimension is displayed.
        /// </summary>
        public ArcLengthDimensionDisplayType ArcLengthStyle
        {
            get
            {
                return this.Definition.ArcLengthStyle;
            }
            set
            {
                // The arc length style enters the calculation flags, so the 3D geometry is dropped
                // together with the displays.
                this.Definition.ArcLengthStyle = value;
                TryResetAllDisplays();
                this.geometryData3D = null;
            }
        }

        /// <summary>
        /// gets or sets if the Dimension is Foreshortened.
        /// <para/>This is used for Large radial Profiles. 
        /// </summary>
        public bool Foreshortened
        {
            get
            {
                return this.Definition.Foreshortened;
            }
            set
            {
                this.Definition.Foreshortened = value;
            }
        }

        /// <summary>
        /// Gets or sets the largest denominator.
        /// </summary>
        public int? LargestDenominator
        {
            get
            {
                return this.Definition.LargestDenominator;
            }
            set
            {
                this.Definition.LargestDenominator = value;
            }
        }

        private INoteLocalData OutputConverter(INoteLocalData input)
        {
            return input;
        }

        private INoteLocalData InputConverter(INoteLocalData input)
        {
            return input;
        }

        /// <summary>
        /// This is the versioned dictionary that stores the local data of the notes.
        /// </summary>
        public IDictionary<INote, INoteLocalData> VersionedNoteDataTable
        {
            get
            {
                // The wrapper is keyed by note but reads the definition's moniker-keyed table
                // through the delegate, in the dimension's context or else the first view source's
                // context.
                if (this.versionedDict == null)
                {
                    IEvalContext context = this.DimensionContext;
                    // With no context at all, a new uncached wrapper in this presentation's
                    // context is returned on each call; the field is filled only once a context
                    // exists.
                    if (context == null)
                        return new EvaluationDictionary<INote, INoteLocalData>(this.Context, this.GetVersionedDictionary);
                    this.versionedDict = new EvaluationDictionary<INote, INoteLocalData>(context, this.GetVersionedDictionary);
                }
                return this.versionedDict;
            }
        }
        private IDictionary<IMoniker<INote>, INoteLocalData> GetVersionedDictionary()
        {
            return this.Definition.VersionedLocalDataTable;
        }

        private IDictionary<INote, INoteLocalData> versionedDict;

        private IDictionary<IMoniker<INote>, INoteLocalData> GetUnversionedDictionary()
        {
            return this.Definition.UnversionedLocalDataTable;
        }

        private IDictionary<INote, INoteLocalData> unversionedDict;

        /// <summary>
        /// This is the unversioned Dictionary that stores the local data of the notes.
        /// </summary>
        public IDictionary<INote, INoteLocalData> UnversionedNoteDataTable
        {
            get
            {
                // Same caching rule as the versioned table, backed by the definition's unversioned
                // table.
                if (this.unversionedDict == null)
                {
                    IEvalContext context = this.DimensionContext;
                    if (context == null)
                        return new EvaluationDictionary<INote, INoteLocalData>(this.Context, this.GetUnversionedDictionary);
                    this.unversionedDict = new EvaluationDictionary<INote, INoteLocalData>(context, this.GetUnversionedDictionary);

                }
                return this.unversionedDict;
            }

        }
        private IEvalContext DimensionContext
        {
            get
            {
                // The dimension's context is preferred. Otherwise the context of the first view
                // whose source part is set is used, and null when neither exists.
                IDimension dim = this.Dimension;
                if (dim != null)
                    return dim.Context;
                foreach (IAnnotationView view in Views)
                {
                    if (view != null && view.Source != null)
                        return view.Source.Context;
                }
                return null;
            }
        }

        public bool HideBaselineNote
        {
            get
            {
                IDetailSettings setting = this.DetailSettings;
                if (setting == null) return false;
                // True only for base ordinate dimensions whose settings do not show the zero
                // baseline; false when there are no settings.
                return this.Dimension is IBaseOrdinateDimension && !setting.OrdinateDimsShowZeroBaseline;
            }
        }

        public static bool CanHaveDimensionCurves(IEvaluation possibleParent)
        {
            return CanHaveDimensionPresentations(possibleParent);
        }

        public static bool CanHaveDimensionPresentations(IEvaluation possibleParent)
        {
            // A parent must accept annotation children and must not itself be a note.
            if (!AnnotationBaseHelper.CanHaveAnnotationChildren(possibleParent)) return false;
            if (possibleParent is INote) return false;
            return true;
        }

        /// <summary>
        /// Adjusts the height of a value returned from a dimension to match the desired reference plane.
        /// </summary>
        protected TDimensionGeometry CopyDimensionGeometryToReferenceHeight<TDimensionGeometry>(TDimensionGeometry geom) where TDimensionGeometry : class, IDimensionGeometryData
        {
            // Nothing changes unless the PreserveZDepth option is on. Any missing input, such as
            // invalid geometry, no dimension, no geometry plane or no definition plane, returns
            // the geometry unchanged.
            if (!PreserveZDepth) return geom;
            if (geom == null || !geom.IsValid) return geom;
            IDimension dim = this.Dimension;
            if (dim == null) return geom;
            IPlane dimGeomPlane;
            if (!geom.TryGetPlane(out dimGeomPlane))
                return geom;
            IPlane defPlane = this.DefinitionPlane;
            if (defPlane == null)
                return geom;
            // ViewTransforms[0] is held in a variable named inverse. Its inverse takes the
            // definition plane into the view, where the dimension's height is measured, and the
            // matrix itself maps the height point back to model space.
            Matrix inverse = ViewTransforms[0];
            Matrix transform = inverse.Inverse;
            IPlane planeInView = defPlane.CreateTransformedCopy(transform);
            Interval heightInterval;
            double height;
            if (!dim.TryGetHeightInPlane(planeInView, out heightInterval, out height))
                return geom;
            // The height point lies on the normal through the in-view plane origin, at the height
            // the dimension reported.
            Point3D pointInView = planeInView.Origin + height * planeInView.DirZ;
            Point3D pointInModel = inverse * pointInView;
            // Only the offset along the definition plane normal changes: the geometry plane origin
            // and the height point are both projected onto that normal, and the geometry is
            // translated by the difference. For example, with the geometry at 2 along the normal
            // and the height point at 5, the copy moves by 3.
            Line zAxis = new Line(defPlane.Origin, defPlane.DirZ);
            Point3D originalZAxisPoint = zAxis.ProjectPoint(dimGeomPlane.Origin).Point;
            Matrix translation = Matrix.CreateTranslation(zAxis.ProjectPoint(pointInModel).Point - originalZAxisPoint);
            return (TDimensionGeometry)geom.CreateTransformedCopy(translation);
        }

        public IMoniker<IDimension> DimensionMoniker
        {
            get
            {
                return this.Definition.DimensionMoniker;
            }
        }

        /// <summary>
        /// Resolved dimension cached together with the moniker it came from.
        /// </summary>
        private IMoniker<IDimension> lastDimMoniker;
        private IDimension dim;

        /// <summary>
        /// gets the Dimension associated with this <see cref="IDimensionPresentation"/>.
        /// </summary>
        public IDimension Dimension
        {
            get
            {
                // The cached dimension is reused while the definition's moniker is the same object
                // or equal to the last one, and the dimension is not deleted.
                IMoniker<IDimension> dimMoniker = this.Definition.DimensionMoniker;
                IMoniker<IDimension> lastMoniker = lastDimMoniker;
                if (dim != null)
                    if (lastMoniker == dimMoniker || Equals(lastMoniker, dimMoniker))
                        if (!dim.IsDeleted)
                            return dim;

                // Otherwise the moniker is resolved again in this context, which may give null;
                // both fields are replaced.
                dim = dimMoniker == null ? null : dimMoniker.Resolve(this.Context);
                lastDimMoniker = dimMoniker;
                return dim;
                
            }
        }

        /// <summary>
        /// Gets the presentation of the base dimension of this ordinate dimension, if any.
        /// </summary>
        public IDimensionPresentation BaseLinePresentation
        {
            get
            {
                // Only offset ordinate dimensions with a base dimension have a base presentation.
                // The first presentation of that base found under the same parent is returned.
                IOffsetOrdinateDimension curDim = this.Dimension as IOffsetOrdinateDimension;
                if (curDim != null && curDim.BaseDimension != null)
                {
                    ICollection<IDimensionPresentation> baseDimPresList = DimensionHelper.FindPresentationsOfDimension(curDim.BaseDimension, this.Parent);
                    if (baseDimPresList.Count > 0)
                    {
                        return CollectionHelper.GetFirstMember(baseDimPresList);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the base line presentation when ordinate dimensions share a common dimension line.
        /// </summary>
        public IDimensionPresentation ConnectedBaseLinePresentation
        {
            get
            {
                IDimensionPresentation baseDimPres = this.BaseLinePresentation;
                // Non-null only while the object detail settings show a common dimension line.
                // Many members forward to it so that the base owns the shared line.
                if (baseDimPres != null && this.GetObjectDetailSettings().OrdinateDimsShowCommonDimensionLine)
                {
                    return baseDimPres;
                }
                return null;
            }
        }

        private void internalPostSet(IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displays, ICollection<Point3D> allJogPoints)
        {
            // Runs on the presentation that owns the common line, and only when it has a valid
            // display in the map.
            if (displays == null || displays.Count <= 0) return;
            ILinearDimensionDisplay cDisplay;
            if (!displays.TryGetValue(this, out cDisplay)) return;
            IObjectDetailSettings detSettings = this.GetObjectDetailSettings();
            double t;
            Point3D p;
            // Keep-above is switched on only when the current dimension curve, extended by the
            // extension-line extension, collides with no jog point of the group.
            bool keepAbove = !cDisplay.IsDimensionCurveCollidingWithJogs(cDisplay.DrawThroughPoint, DetailSettingsHelper.GetSettings(this).ExtensionLineExtend, allJogPoints, out t, out p);
            Definition.KeepDimensionCurveAboveAllReferences = keepAbove;
            // FollowBase is switched off, and a new position is built at the current draw-through
            // point, so the curve stays where it is without following the base.
            Definition.FollowBase = false;
            Definition.PositionInstruction = cDisplay.CreateCurvePosition(cDisplay.DrawThroughPoint, cDisplay.DrawThroughPoint, GetPrefferedIndex());

            if (detSettings != null && detSettings.OrdinateDimsShowCommonDimensionLine)
            {
                // With a common line, the same keep-above result goes to each partner that has a
                // display, together with a position built for that partner.
                this.TryApplyActionOnOrdinatePresentations(delegate(IDimensionPresentation dimPresent)
                {
                    if (!displays.TryGetValue(dimPresent, out cDisplay)) return;
                    this.postSetOrdinateDimension(dimPresent, cDisplay, detSettings, keepAbove);
                });
            }
        }

        private void postSetOrdinateDimension(IDimensionPresentation dimPresent, ILinearDimensionDisplay cDisplay, IObjectDetailSettings detSettings, bool keepAbove)
        {
            // The point is the partner's own current draw-through point, taken from its entry in
            // the display map.
            Point3D point = cDisplay.DrawThroughPoint;
            ILinearDimensionGeometry linearGeometry = cDisplay.Geometry;
            if (linearGeometry == null || !linearGeometry.IsValid) return;
            linearGeometry = GetOverridenLeftLinearDimensionGeometry(linearGeometry) as ILinearDimensionGeometry;
            if (linearGeometry == null || !linearGeometry.IsValid) return;

            // The partner's display is rebuilt from its geometry with the left extension
            // overridden and with its stored position. The new position is then created from that
            // display.
            cDisplay = linearGeometry.CreateDisplay(linearGeometry, detSettings, ((DimensionPresentation)dimPresent).InternalPositionInstruction, null);
            if (cDisplay == null || !cDisplay.IsValid) return;
            IDimensionPosition dimPos = cDisplay.CreateCurvePosition(point, point, null);
            ((DimensionPresentation)dimPresent).Definition.KeepDimensionCurveAboveAllReferences = keepAbove;
            ((DimensionPresentation)dimPresent).Definition.FollowBase = false;
            ((DimensionPresentation)dimPresent).Definition.PositionInstruction = dimPos;
        }

        private void TryResetAllDisplays()
        {
            // Nulls every cached display and geometry and marks the 3D geometry for rechecking
            // against its snapshot. The 3D geometry itself is kept, which is why the setters that
            // change calculation flags also null geometryData3D themselves.
            if (this.display != null || this.trimmedDisplay != null || this.untrimmedDisplay != null || this.geometry != null || this.trimmedGeometry != null || this.untrimmedGeometry != null || this.geometryData3DIsUpToDate || this.geometryData3D != null)
            {
                this.display = null;
                this.trimmedDisplay = null;
                this.untrimmedDisplay = null;
                this.geometry = null;
                this.trimmedGeometry = null;
                this.untrimmedGeometry = null;
                this.geometryData3DIsUpToDate = false;
            }
        }

        private IDimensionPosition InternalPositionInstruction
        {
            get
            {
                return this.Definition.PositionInstruction;
            }
            set
            {
                // Writing any position turns FollowBase off, and the cached displays are dropped
                // after the new position is stored.
                Definition.FollowBase = false;
                this.Definition.PositionInstruction = value;
                TryResetAllDisplays();
            }
        }

        private static void TryKillJogPoints(IDimensionPresentation presentation, Point3D textPos)
        {
            // With a shared line the base handles the whole group, so the text position is checked
            // against the jogs of the base and of each partner, on both sides.
            IDimensionPresentation basePres = presentation.ConnectedBaseLinePresentation;
            if (basePres != null)
            {
                TryKillJogPoints(basePres, textPos);
                return;
            }

            foreach (var otherPress in presentation.TryGetOrdinatePresentations())
            {
                TryKillJogPointsOnSide(otherPress, true, textPos);
                TryKillJogPointsOnSide(otherPress, false, textPos);
            }

            TryKillJogPointsOnSide(presentation, true, textPos);
            TryKillJogPointsOnSide(presentation, false, textPos);
        }

        private static void TryKillJogPointsOnSide(IDimensionPresentation presentation, bool isStart, Point3D textPos)
        {
            // Sides without jogs are skipped, as are presentations whose untrimmed display is not
            // a valid linear display.
            if (isStart && presentation.StartExtensionLineJogArray.Length == 0) return;
            if (!isStart && presentation.EndExtensionLineJogArray.Length == 0) return;
            ILinearDimensionDisplay cDisplay = ((IEvaluationWithDimensionCurve)presentation).CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
            if (cDisplay == null || !cDisplay.IsValid) return;
            int indexToRemoveAt = -1;
            IDetailSettings setting = DetailSettingsHelper.GetSettings(presentation);

            // Works on one side's extension line: the text position is projected onto it, both as
            // a point and as a parameter.
            Direction dispJogDir = isStart ? cDisplay.StartExtensionDirection : cDisplay.EndExtensionDirection;
            int sideToCheck = isStart ? 0 : 1;
            ILine extensionLine = cDisplay.Geometry.GetExtensionLine(sideToCheck);
            Point3D textExtLinePos = extensionLine.ProjectPoint(textPos).Point;
            double parameterAlongExtensionLine = extensionLine.ProjectPoint(textPos).Param;
            Interval interval = cDisplay.Geometry.GetExtensionReferenceInterval(sideToCheck);
            // Text inside that side's reference interval marks index 0, which removes every jog on
            // the side.
            if (interval.Contains(parameterAlongExtensionLine))
            {
                indexToRemoveAt = 0;
            }

            // The test line starts one extension-line extension before the text's projection,
            // measured back along the jog direction. The first jog lying beyond that start is
            // where the path is cut.
            ILine linePos = new Line(textExtLinePos - dispJogDir * setting.ExtensionLineExtend, dispJogDir);
            double parameterAlongPosLine = 0;
            List<Vector> jogVectors = new List<Vector>();
            Vector[] arrayJog = isStart ? presentation.StartExtensionLineJogArray : presentation.EndExtensionLineJogArray;
            if (indexToRemoveAt == -1)
            {
                for (int i = 0; i < arrayJog.Length; i++)
                {
                    Point3D jogPoint;
                    presentation.TryGetJogLocation(isStart, i, out jogPoint);
                    if (linePos.ProjectPoint(jogPoint).Param > parameterAlongPosLine)
                    {
                        indexToRemoveAt = i;
                        break;
                    }
                }
            }
            // No jog beyond the text leaves the side unchanged.
            if (indexToRemoveAt == -1)
            {
                return;
            }
            // Writes go to the definition directly, bypassing the jog setters and PostSetJog.
            if (indexToRemoveAt == 0)
            {
                if (isStart)
                {
                    presentation.Definition.StartExtensionLineJogArray = EmptyArray<Vector>.Default;
                }
                else
                {
                    presentation.Definition.EndExtensionLineJogArray = EmptyArray<Vector>.Default;
                }
            }
            else if (indexToRemoveAt > 0)
            {
                // Jogs before the cut are kept. One new jog is added where the segment from the
                // cut jog toward the previous one meets a line through the test line's start in
                // the measurement direction. If those two jogs coincide, the side ends up with no
                // jogs.
                ILine jogLine = new Line(linePos.Evaluate(parameterAlongPosLine).Point, cDisplay.Geometry.MeasurementDirection);
                Point3D intersection2;
                Point3D jogPos;
                TryGetJogLocation(presentation, cDisplay, isStart, indexToRemoveAt - 1, out intersection2);
                TryGetJogLocation(presentation, cDisplay, isStart, indexToRemoveAt, out jogPos);
                Direction jogDir = (intersection2 - jogPos).Direction;
                if (!jogDir.IsZero)
                {
                    ILine intersectingLine = new Line(jogPos, jogDir);
                    Point3D pt1 = Point3D.Origin;
                    Point3D pt2 = Point3D.Origin;
                    DimensionHelper.LineLineIntersection(jogLine, intersectingLine, ref pt1, ref pt2);
                    Vector v;
                    for (int i = 0; i < indexToRemoveAt; i++)
                    {
                        jogVectors.Add(arrayJog[i]);
                    }

                    AnnotationGeometryHelper.TryGetExtensionJogVector(isStart, cDisplay, pt1, out v);
                    jogVectors.Add(v);
                }
                if (isStart)
                {
                    presentation.Definition.StartExtensionLineJogArray = jogVectors.ToArray();
                }
                else
                {
                    presentation.Definition.EndExtensionLineJogArray = jogVectors.ToArray();
                }
            }
        }

        private static void TryPostSetDimensionPresentation(IDimensionPresentation presentation, Point3D textPos)
        {
            // Keep-above is decided from the text position. The displays come from the base when a
            // line is shared.
            bool postSet = true;
            IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displays = ((DimensionPresentation)presentation).GetAllLinearDimensionDisplays();
            ILinearDimensionDisplay cDisplay;
            if (!displays.TryGetValue(presentation, out cDisplay)) return;
            // The span starts as the first side's reference interval and is widened to cover the
            // projected ends of each partner's second reference.
            Interval interval = cDisplay.Geometry.GetExtensionReferenceInterval(0);
            ILine extensionLine = cDisplay.Geometry.GetExtensionLine(0);
            IEnumerable<IDimensionPresentation> connectedOrdinates = presentation.TryGetOrdinatePresentations();
            foreach (var ordinatPres in connectedOrdinates)
            {
                if (displays.TryGetValue(ordinatPres, out cDisplay))
                {
                    ITrimmedCurve trimmedCurve = TrimmedCurve.Create(cDisplay.Geometry.GetExtensionLine(1), cDisplay.Geometry.GetExtensionReferenceInterval(1));
                    interval = Interval.Include(interval, extensionLine.ProjectPoint(trimmedCurve.StartPoint).Param);
                    interval = Interval.Include(interval, extensionLine.ProjectPoint(trimmedCurve.EndPoint).Param);
                }
            }
            double t = extensionLine.ProjectPoint(textPos).Param;
            // Text outside the span turns keep-above on for this presentation and every partner,
            // and text inside turns it off. For example, with a span from 0 to 10, text projecting
            // to 12 sets it and text at 4 clears it.
            postSet = !interval.Contains(t);
            presentation.Definition.KeepDimensionCurveAboveAllReferences = postSet;
            foreach (var pres in connectedOrdinates)
            {
                pres.Definition.KeepDimensionCurveAboveAllReferences = postSet;
            }
        }

        public IDimensionPosition PositionInstruction
        {
            get
            {
                // With a shared common line the base's stored position is used. An offset ordinate
                // set to follow its base also uses the base's position, and everything else uses
                // its own.
                IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
                if (basePres != null)
                    return ((DimensionPresentation)basePres).InternalPositionInstruction;

                IDimensionPresentation baseDimPres = this.BaseLinePresentation;
                if (baseDimPres != null)
                {
                    if (this.Definition.FollowBase != null)
                    {
                        if (this.Definition.FollowBase.Value)
                        {
                            return ((DimensionPresentation)baseDimPres).InternalPositionInstruction;
                        }
                    }
                }

                return InternalPositionInstruction;
            }
            set
            {
                SetPositionInstruction(value, false);
            }
        }

        private void SetPositionInstruction(IDimensionPosition value, bool omitOrdinates)
        {
            // On a shared line the set is forwarded to the base, which then distributes it.
            IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
            if (basePres != null)
            {
                basePres.PositionInstruction = value;
                return;
            }
            IObjectDetailSettings detSettings = GetObjectDetailSettings();
            // On the base with a common line, every partner gets the same position unless
            // omitOrdinates is set. Partners are found with the settings ignored.
            if (detSettings != null && detSettings.OrdinateDimsShowCommonDimensionLine && (!omitOrdinates))
            {
                TryApplyActionOnOrdinatePresentations(delegate(IDimensionPresentation dimPresent)
                {
                    ((DimensionPresentation)dimPresent).InternalPositionInstruction = value;
                });
            }
            // Without a common line, the partners stop following the base.
            if (detSettings != null && !detSettings.OrdinateDimsShowCommonDimensionLine)
            {
                TryApplyActionOnOrdinatePresentations(delegate(IDimensionPresentation dimPresent)
                {
                    ((DimensionPresentation)dimPresent).Definition.FollowBase = false;
                });
            }
            // Written last, which also clears FollowBase and this presentation's cached displays.
            InternalPositionInstruction = value;
        }

        /// <summary>
        /// Sets the position text of the dimension
        /// </summary>
        /// <param name="value">new location of the text</param>
        /// <param name="removeOverlappingJogPoints">remove any overlapping jogPoints from the dimension</param>
        public void SetTextPosition(Point3D value, bool removeOverlappingJogPoints)
        {
            // Jogs crossed by the new text position are removed before anything else moves.
            if (removeOverlappingJogPoints)
            {
                TryKillJogPoints(this, value);
            }
            Point3D point = value;
            // With PreserveZDepth the point is projected onto Plane, which is then the result
            // plane.
            if (PreserveZDepth)
            {
                point = Plane.ProjectPoint(value).Point;
            }
            int? preferredIndex = GetPrefferedIndex();
            IDimensionCurveDisplay display = CalculateUntrimmedDisplay();
            IDimensionPosition dispPosition = null;
            // Without a stored position the new one is built from the point alone; otherwise from
            // the current text position to the point.
            if (PositionInstruction == null)
            {
                dispPosition = display.CreateCurvePosition(null, point, preferredIndex);
            }
            else
            {
                dispPosition = display.CreateCurvePosition(this.TextPosition, point, preferredIndex);
            }
            // Partners are placed at the point first. This position is then set with omitOrdinates
            // so the partners' new positions are not overwritten, and keep-above is recomputed
            // last from the original, unprojected value.
            TrySetTextPositionForOrdinateDimensions(point);
            SetPositionInstruction(dispPosition, true);
            TryPostSetDimensionPresentation(this, value);

        }

        /// <summary>
        /// Gets or sets the position of the current Text in the DimensionPresentation
        /// </summary>
        public Point3D TextPosition
        {
            get
            {
                if (this.PositionInstruction == null)
                {
                    IDimensionPosition def = DefaultDimensionPosition.Instance;
                }
                // The draw-through point of the untrimmed display, or the origin when that display
                // is invalid.
                IDimensionCurveDisplay display = this.CalculateUntrimmedDisplay();
                if (!display.IsValid)
                {
                    return Point3D.Origin;
                }
                return display.DrawThroughPoint;
            }
            set
            {
                this.SetTextPosition(value, true);
            }
        }


        private void TrySetTextPositionForOrdinateDimensions(Point3D newPoint)
        {
            IObjectDetailSettings detSettings = GetObjectDetailSettings();
            // Runs only with a common line. Each partner's display is rebuilt with its left
            // extension overridden and its own stored position, then a position through newPoint
            // is stored for it, which turns its FollowBase off.
            if (detSettings != null && detSettings.OrdinateDimsShowCommonDimensionLine)
            {
                this.TryApplyActionOnOrdinatePresentations(delegate(IDimensionPresentation dimPresent)
                {
                    ILinearDimensionGeometry linearGeometry = ((IEvaluationWithDimensionCurve)dimPresent).CalculateUntrimmedGeometry() as ILinearDimensionGeometry;
                    if (linearGeometry == null || !linearGeometry.IsValid) return;
                    linearGeometry = GetOverridenLeftLinearDimensionGeometry(linearGeometry) as ILinearDimensionGeometry;
                    if (linearGeometry == null || !linearGeometry.IsValid) return;
                    ILinearDimensionDisplay cDisplay = linearGeometry.CreateDisplay(linearGeometry, detSettings, ((DimensionPresentation)dimPresent).InternalPositionInstruction, null);
                    if (cDisplay == null || !cDisplay.IsValid) return;
                    IDimensionPosition dimPos = cDisplay.CreateCurvePosition(newPoint, newPoint, null);
                    ((DimensionPresentation)dimPresent).InternalPositionInstruction = dimPos;
                });
            }
        }

        private int? GetPrefferedIndex()
        {
            // Gives 0 for an offset ordinate dimension on a common line or following its base, and
            // null otherwise. The value is passed on to CreateCurvePosition and CreateDisplay.
            int? prefferedIndex = null;
            if (this.Dimension is IOffsetOrdinateDimension)
            {
                if (this.DetailSettings.OrdinateDimsShowCommonDimensionLine || (this.Definition.FollowBase != null && this.Definition.FollowBase.Value))
                {
                    prefferedIndex = 0;
                }
            }
            return prefferedIndex;
        }

        private IMoniker<IAnnotationView> GetViewMoniker(int index)
        {
            // Index 0 is the start view and 1 the end view; any other index throws.
            switch (index)
            {
                case 0:
                    return this.Definition.StartViewMoniker;
                case 1:
                    return this.Definition.EndViewMoniker;
                default:
                    throw new IndexOutOfRangeException();
            }
        }

        private void SetViewMoniker(int index, IMoniker<IAnnotationView> value)
        {
            switch (index)
            {
                case 0:
                    this.Definition.StartViewMoniker = value;
                    break;
                case 1:
                    this.Definition.EndViewMoniker = value;
                    break;
                default:
                    throw new IndexOutOfRangeException();
            }
            // Update discards all geometry built for the old view.
            this.Update();
        }

        private IAnnotationView GetView(int index)
        {
            IMoniker<IAnnotationView> viewMoniker = this.GetViewMoniker(index);
            IAnnotationView result = viewMoniker == null ? null : viewMoniker.Resolve(this.Context);
            // When this index does not resolve, the other view is tried, so with one resolvable
            // view both indices return it; null when neither resolves.
            if (result == null)
            {
                viewMoniker = this.GetViewMoniker(1 - index); // try the other view
                result = viewMoniker == null ? null : viewMoniker.Resolve(this.Context);
            }
            // As a side effect, the resolved view becomes the configurable root of its source
            // part.
            if (NominalHelper.IsAlive(result))
            {
                IPart part = result.Source;
                if (NominalHelper.IsAlive(part))
                {
                    part.ConfigurableRoot = result as IConfigurable;
                }
            }
            return result;
        }

        private void SetView(int index, IAnnotationView view)
        {
            IMoniker<IAnnotationView> viewMoniker = view == null ? null : view.Moniker;
            this.SetViewMoniker(index, viewMoniker);
        }

        private Matrix GetViewTransform(int index)
        {
            IAnnotationView view = this.GetView(index);
            // Identity when no view resolves.
            if (view != null)
                return view.Transform;
            return Matrix.Identity;
        }

        private void SetViewTransform(int index, Matrix matrix)
        {
            throw Error.NotImplementedException(this);
        }

        public IList<IMoniker<IAnnotationView>> ViewMonikers
        {
            get
            {
                // Lazily created two-element proxies that read and write by index through the get
                // and set methods.
                if (this.viewMonikers == null)
                {
                    this.viewMonikers = new FixedLengthListProxy<IMoniker<IAnnotationView>>(GetViewMoniker, SetViewMoniker, 2);
                }
                return this.viewMonikers;
            }
        }

        public IList<IAnnotationView> Views
        {
            get
            {
                if (this.views == null)
                {
                    this.views = new FixedLengthListProxy<IAnnotationView>(GetView, SetView, 2);
                }
                return this.views;
            }
        }

        public bool TryGetStartLinearForeshortenVector(out Vector v)
        {
            v = Vector.Zero;
            // Requires this presentation to be foreshortened and to have a start partner. The
            // partner rules in TryGetForeshortenedVector then decide.
            if (!this.Foreshortened)
            {
                return false;
            }
            IDimensionPresentation presentation = this.StartForeshortenPresentation;
            if (presentation == null)
            {
                return false;
            }
            return TryGetForeshortenedVector(this, presentation, out v);
        }

        public bool TryGetEndLinearForeshortenVector(out Vector v)
        {
            v = Vector.Zero;
            if (!this.Foreshortened)
            {
                return false;
            }
            IDimensionPresentation presentation = this.EndForeshortenPresentation;
            if (presentation == null)
            {
                return false;
            }
            return TryGetForeshortenedVector(this, presentation, out v);
        }

        /// <summary>
        /// A translation by the start partner's vector. The vector stays zero when no partner
        /// applies, which gives a translation by zero.
        /// </summary>
        private Matrix StartForeshortenedMatrix
        {
            get
            {
                Vector v;
                TryGetStartLinearForeshortenVector(out v);
                return Matrix.CreateTranslation(v);
            }
        }

        private Matrix EndForeshortenedMatrix
        {
            get
            {
                Vector v;
                TryGetEndLinearForeshortenVector(out v);
                return Matrix.CreateTranslation(v);
            }
        }

        /// <summary>
        /// Gets or sets the start foreshorten presentation value
        /// </summary>
        public IDimensionPresentation StartForeshortenPresentation
        {
            get
            {
                // The resolved partner is cached against the last moniker by EvaluationHelper,
                // using the two fields declared below.
                return EvaluationHelper.GetCachedEvaluation<IDimensionPresentation>(this.Context, this.Definition.StartForeshortenPresentationMoniker, ref this.cachedStartPresentation, ref this.lastStartPresentationMoniker);
            }
            set
            {
                if (value != null && value == this) return; // Dont create a loop
                if (value != null)
                {
                    this.Definition.StartForeshortenPresentationMoniker = value.Moniker;
                    return;
                }
                this.Definition.StartForeshortenPresentationMoniker = null;
            }
        }

        /// <summary>
        /// Gets or sets the end foreshorten presentation value
        /// </summary>
        public IDimensionPresentation EndForeshortenPresentation
        {
            get
            {
                return EvaluationHelper.GetCachedEvaluation<IDimensionPresentation>(this.Context, this.Definition.EndForeshortenPresentationMoniker, ref this.cachedEndPresentation, ref this.lastEndPresentationMoniker);
            }
            set
            {
                if (value != null && value == this) return; // Dont create a loop
                if (value != null)
                {
                    this.Definition.EndForeshortenPresentationMoniker = value.Moniker;
                    return;
                }
                this.Definition.EndForeshortenPresentationMoniker = null;
            }
        }
        /// <summary>
        /// Cache pairs for the start and end partners: the last moniker seen and what it resolved
        /// to.
        /// </summary>
        private IMoniker<IDimensionPresentation> lastStartPresentationMoniker;

        private IDimensionPresentation cachedStartPresentation;

        private IMoniker<IDimensionPresentation> lastEndPresentationMoniker;

        private IDimensionPresentation cachedEndPresentation;

        /// <summary> Gets a Fixed length of the transformations that occurred on the Views associated with the <see cref="IDimensionPresentation"/>
        /// <para/> <b>Index 0:</b> is where the Definition Plane of the <see cref="IDimensionPresentation"/> is
        /// <para/> <b>Index 1:</b> is where the plane of the <see cref="IDimension"/> is
        /// </summary>
        public IList<Matrix> ViewTransforms
        {
            get
            {
                if (this.viewTransforms == null)
                {
                    this.viewTransforms = new FixedLengthListProxy<Matrix>(GetViewTransform, SetViewTransform, 2);
                }
                return this.viewTransforms;
            }
        }

        private FixedLengthListProxy<IMoniker<IAnnotationView>> viewMonikers;
        private FixedLengthListProxy<IAnnotationView> views;
        private FixedLengthListProxy<Matrix> viewTransforms;


        private IDimensionGeometryData TryChangeGeometryWhenNoCommonDimensionLine(IDimensionGeometryData data)
        {
            // Geometry that is not a valid linear geometry passes through unchanged.
            ILinearDimensionGeometry linearGeometry = data as ILinearDimensionGeometry;
            if (linearGeometry == null || !linearGeometry.IsValid)
            {
                return data;
            }

            IDimension dim = this.Dimension;
            if (dim != null)
            {
                // Offset ordinate dimensions shown without a common line, and not following their
                // base, get their first reference replaced by the projection of the second
                // reference.
                if (dim is IOffsetOrdinateDimension && !this.DetailSettings.OrdinateDimsShowCommonDimensionLine)
                {
                    if (this.Definition.FollowBase == null || this.Definition.FollowBase.Value == false)
                    {
                        return GetOverridenLeftLinearDimensionGeometry(linearGeometry);
                    }
                }
            }
            return data;
        }

        public static IDimensionGeometryData GetOverridenLeftLinearDimensionGeometry(ILinearDimensionGeometry linearGeometry)
        {
            // Projects the ends of the second extension line's reference interval onto the first
            // extension line and uses that span as the first reference, keeping both lines and
            // directions.
            ILine ext0 = linearGeometry.GetExtensionLine(0);
            ILine ext1 = linearGeometry.GetExtensionLine(1);
            Interval refInt = linearGeometry.GetExtensionReferenceInterval(1);
            double end = ext0.ProjectPoint(ext1.Evaluate(refInt.End).Point).Param;
            double start = ext0.ProjectPoint(ext1.Evaluate(refInt.Start).Point).Param;
            // For example, if the second reference ends project to parameters 6 and 2 on the first
            // line, the first reference becomes the interval Interval.CreatePositive builds from 6
            // and 2.
            Interval newRef = Interval.CreatePositive(end, start);
            return new LinearDimensionGeometry(linearGeometry.MeasurementDirection, linearGeometry.ExtensionDirection, ext0, newRef, ext1, refInt);
        }

        private DimensionCalculationFlags GetEffectiveDimensionCalcFlags()
        {
            // Combines at most one arc-length flag, exactly one chamfer flag and an optional flip.
            // For example, arc style Linear, a non-Linear chamfer style and the flip set give
            // ArcLengthLinear | ChamferNormal | ChamferFlip. Any non-default arc style other than
            // Linear maps to the radial flag.
            DimensionCalculationFlags calcFlags = DimensionCalculationFlags.None;
            if (this.ArcLengthStyle != ArcLengthDimensionDisplayType.Default)
            {
                if (this.ArcLengthStyle == ArcLengthDimensionDisplayType.Linear)
                {
                    calcFlags |= DimensionCalculationFlags.ArcLengthLinear;
                }
                else
                {
                    calcFlags |= DimensionCalculationFlags.ArcLengthRadial;
                }
            }
            if (this.EffectiveChamferDimensionStyle == ChamferDimensionType.Linear)
            {
                calcFlags |= DimensionCalculationFlags.ChamferLinear;
            }
            else
            {
                calcFlags |= DimensionCalculationFlags.ChamferNormal;
            }
            if (this.Definition.FlipChamferDimension)
            {
                calcFlags |= DimensionCalculationFlags.ChamferFlip;
            }
            return calcFlags;
        }

        private IDimensionGeometryData CalculateGeometryData3D()
        {
            // Sole producer of geometryData3D: the cache is checked and, when needed, refilled
            // here.
            CheckUpdate();
            IDimension dim = this.Dimension;
            if (dim == null) return InvalidDimensionData.Instance;

            // When a chamfer dimension takes its style from the settings, a change in that value
            // since the last call discards the cached geometry.
            if (dim is IChamferDimension)
            {
                if (this.Definition.ChamferDimensionStyle == null)
                {
                    ChamferDimensionType dimType = (ChamferDimensionType)this.DetailSettings.ChamferDimensionStyle;
                    if (lastSettingsDimensionType != null && (ChamferDimensionType)lastSettingsDimensionType != dimType)
                    {
                        this.geometryData3D = null;
                    }
                    lastSettingsDimensionType = (ChamferDimensionType)dimType;
                }
            }

            // Cached geometry is rechecked only when it is marked stale or the last snapshot is
            // invalid. An equivalent snapshot keeps it, one that differs by a view translation
            // moves a copy, and anything else discards it.
            if (geometryData3D != null)
            {
                if (!geometryData3DIsUpToDate || !lastGeometryData3DUpdateState.IsValid)
                {
                    UntrimmedGeometryUpdateState newUpdateState = new UntrimmedGeometryUpdateState(this);
                    Matrix transform;
                    // A translation is accepted only when the cached geometry is valid, because
                    // geometryData3D.IsValid is passed as translationOK.
                    if (!newUpdateState.Equivalent(lastGeometryData3DUpdateState, geometryData3D.IsValid, out transform))
                    {
                        this.geometryData3D = null;
                        lastGeometryData3DUpdateState = newUpdateState;
                    }
                    else if (!transform.IsIdentity)
                    {
                        // The new snapshot is stored after a move, so the next comparison measures
                        // from the moved views.
                        this.geometryData3D = geometryData3D.CreateTransformedCopy(transform);
                        lastGeometryData3DUpdateState = newUpdateState;
                    }
                }
            }
            if (this.geometryData3D == null)
            {
                // The snapshot is taken before the dimension is asked. Geometry is requested
                // untrimmed; trimming is applied later per request.
                lastGeometryData3DUpdateState = new UntrimmedGeometryUpdateState(this);
                this.geometryData3D = dim.CalculateGeometry(this.GetEffectiveDimensionCalcFlags(), StartForeshortenedMatrix, EndForeshortenedMatrix, Views[0], Views[1], false, false, this.DefinitionPlane);
            }
            // Stays set until Update or TryResetAllDisplays clears it, so later calls skip the
            // comparison.
            geometryData3DIsUpToDate = true;
            return geometryData3D;
        }

        private IDimensionGeometryData CalculateGeneralGeometryOldWay(bool trimFirst, bool trimSecond)
        {
            // Computes trimmed geometry straight from the dimension, without the 3D cache, then
            // applies the same height and ordinate adjustments as CalculateGeneralGeometry.
            IDimension dim = this.Dimension;
            if (dim == null)  return InvalidDimensionData.Instance;

            IDimensionGeometryData returnData = dim.CalculateGeometry(this.GetEffectiveDimensionCalcFlags(), StartForeshortenedMatrix, EndForeshortenedMatrix, this.Views[0], this.Views[1], trimFirst, trimSecond, this.DefinitionPlane);
            if (returnData.IsValid)
            {
                returnData = this.CopyDimensionGeometryToReferenceHeight(returnData);
                returnData = TryChangeGeometryWhenNoCommonDimensionLine(returnData);

            }
            return returnData;
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void AssertGeneralGeometrySameAsOldWay(IDimensionGeometryData inputgeom, bool trimFirst, bool trimSecond)
        {
        }

        private bool GeneralGeometrySameAsOldWay(IDimensionGeometryData inputgeom, bool trimFirst, bool trimSecond)
        {
            // Regenerates the geometry with CalculateGeneralGeometryOldWay and compares the result
            // with the given one.
            IDimensionGeometryData regenerated = this.CalculateGeneralGeometryOldWay(trimFirst, trimSecond);
            if (inputgeom == regenerated) return true;
            if (inputgeom == null || regenerated == null) return false;
            if (inputgeom.IsValid != regenerated.IsValid) return false;
            if (!inputgeom.IsValid && !regenerated.IsValid) return true; //otherwise the compareTo will blow up...
            return inputgeom.CompareTo(regenerated) == GeometryComparison.Equal;
        }

        private IDimensionGeometryData CalculateGeneralGeometry(bool trimFirst, bool trimSecond)
        {
            // Starts from the cached untrimmed 3D geometry and trims it against the views only
            // when asked.
            IDimensionGeometryData returnData = this.CalculateGeometryData3D();
            if (returnData.IsValid && (trimFirst || trimSecond))
            {
                returnData = returnData.CreateTrimmedDimensionGeometry(this.Views[0], this.Views[1], trimFirst, trimSecond);
            }

            // Invalid results skip the height and ordinate adjustments.
            if (returnData.IsValid)
            {
                returnData = this.CopyDimensionGeometryToReferenceHeight(returnData);
                returnData = TryChangeGeometryWhenNoCommonDimensionLine(returnData);
            }
            return returnData;
        }

        /// <summary>
        /// Calculates the <see cref="IDimensionGeometryData"/> in Entire Workspace, This will trim the extension lines from <see cref="IAnnotationView"/> if
        /// they are not extended
        /// </summary>
        /// <returns>Returns the calculated <see cref="IDimensionGeometryData"/></returns>
        public IDimensionGeometryData CalculateGeometry()
        {
            this.CheckUpdate();
            if (this.geometry == null)
            {
                bool trimFirst = false;
                bool trimSecond = false;

                // An end is trimmed only when its R1 offset is inactive and no R2 offset is set;
                // either kind of offset keeps that extension line.
                if (!Definition.IsR1StartExtensionOffsetActive)
                {
                    // And also the second extension line
                    if (this.StartExtensionLineOffsetR2 == null)
                    {
                        // trim it.
                        trimFirst = true;
                    }
                }

                if (!Definition.IsR1EndExtensionOffsetActive)
                {
                    if (this.EndExtensionLineOffsetR2 == null)
                    {
                        trimSecond = true;
                    }
                }
                this.geometry = this.CalculateGeneralGeometry(trimFirst, trimSecond);

            }
            return this.geometry;
        }

        public IDimensionGeometryData CalculateUntrimmedGeometry()
        {
            this.CheckUpdate();
            // Cached separately from CalculateGeometry, though both start from the same 3D
            // geometry.
            if (this.untrimmedGeometry == null)
            {
                this.untrimmedGeometry = this.CalculateGeneralGeometry(false, false);
            }
            return this.untrimmedGeometry;
        }

        public IDimensionGeometryData CalculateTrimmedGeometry()
        {
            this.CheckUpdate();
            // Trims both ends regardless of the offsets.
            if (this.trimmedGeometry == null)
            {
                this.trimmedGeometry = this.CalculateGeneralGeometry(true, true);
            }
            return this.trimmedGeometry;
        }

        private IDimensionCurveDisplay GetDisplay(IDetailSettings settings, IDimensionPosition posInstruction)
        {
            IDimensionGeometryData dimData = null;
            try
            {
                // Any exception while the geometry is calculated, whether a radius
                // ArgumentException or not, ends in the invalid display.
                dimData = this.CalculateGeometry();
            }
            catch (ArgumentException exception)
            {
                if ("radius".Equals(exception.ParamName)) return InvalidDimensionData.Instance;
            }
            catch (Exception) { }
            if (dimData == null || !dimData.IsValid)
                return InvalidDimensionData.Instance;
            IDimensionGeometryData untrimmedData = CalculateUntrimmedGeometry();
            if (!untrimmedData.IsValid)
                return InvalidDimensionData.Instance;

            // The display combines the possibly trimmed geometry with the untrimmed geometry, the
            // position and the preferred index.
            return dimData.CreateDisplay(untrimmedData, settings, posInstruction, this.GetPrefferedIndex());
        }

        /// <summary>
        /// Calculates the <see cref="IDimensionCurveDisplay"/> in Entire Workspace, This will trim the extension lines from <see cref="IAnnotationView"/> if
        /// they are not extended
        /// </summary>
        /// <returns>Returns the calculated <see cref="IDimensionCurveDisplay"/></returns>
        public IDimensionCurveDisplay CalculateDisplay()
        {
            this.CheckUpdate();
            if (this.display == null)
            {
                // TryKeepAbove may fill all three displays, on this presentation and on its
                // partners. The display is built here only if it is still empty afterwards.
                TryKeepAbove();
                if (this.display == null)
                {
                    this.display = GetDisplay(DetailSettingsHelper.GetSettings(this), this.PositionInstruction);
                }
            }
            return this.display;
        }

        private IDimensionCurveDisplay GetUntrimmedDisplay(IDetailSettings settings, IDimensionPosition posInstruction)
        {
            // Both the geometry and the display come from the untrimmed geometry.
            IDimensionGeometryData untrimmedData = CalculateUntrimmedGeometry();
            if (!untrimmedData.IsValid)
                return InvalidDimensionData.Instance;
            return untrimmedData.CreateDisplay(untrimmedData, settings, posInstruction, this.GetPrefferedIndex());
        }

        private void TryKeepAbove()
        {
            // Runs only when the definition asks to keep the curve above all references, and on
            // the base when a line is shared.
            if (!Definition.KeepDimensionCurveAboveAllReferences) return;
            IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
            if (basePres != null)
            {
                ((DimensionPresentation)basePres).TryKeepAbove();
                return;
            }

            List<Point3D> list = new List<Point3D>();
            IDimensionPosition positionInstruction = this.PositionInstruction;
            IDetailSettings setting = DetailSettingsHelper.GetSettings(this);
            // These assignments write the cache fields directly, so a caller's null check finds
            // them filled even when a later step returns early.
            untrimmedDisplay = GetUntrimmedDisplay(setting, positionInstruction);
            if (!untrimmedDisplay.IsValid) return;
            trimmedDisplay = GetTrimmedDisplay(setting, positionInstruction);
            if (!trimmedDisplay.IsValid) return;
            display = GetDisplay(setting, positionInstruction);
            if (!display.IsValid) return;
            // The jog handling below needs a common line and linear displays.
            if (!setting.OrdinateDimsShowCommonDimensionLine) return;

            ILinearDimensionDisplay linearUntrimmedDisp = untrimmedDisplay as ILinearDimensionDisplay;
            if (linearUntrimmedDisp == null) return;

            ILinearDimensionDisplay linearTrimmedDisp = trimmedDisplay as ILinearDimensionDisplay;
            if (linearTrimmedDisp == null) return;

            ILinearDimensionDisplay linearDisplay = display as ILinearDimensionDisplay;
            if (linearDisplay == null) return;

            list.AddRange(this.GetLocalJogLocations(linearUntrimmedDisp));

            // Partners are laid out with this presentation's settings and position instruction
            // rather than their own, and their caches are overwritten.
            ICollection<IDimensionPresentation> subPresentations = TryGetOrdinatePresentations();
            foreach (DimensionPresentation present in subPresentations)
            {
                ILinearDimensionDisplay localLinearUntrimmedDisp = present.GetUntrimmedDisplay(setting, positionInstruction) as ILinearDimensionDisplay;
                if (localLinearUntrimmedDisp == null || !localLinearUntrimmedDisp.IsValid) continue;
                ILinearDimensionDisplay localLinearTrimmedDisp = present.GetTrimmedDisplay(setting, positionInstruction) as ILinearDimensionDisplay;
                if (localLinearTrimmedDisp == null || !localLinearTrimmedDisp.IsValid) continue;
                ILinearDimensionDisplay localLinearDisplay = present.GetDisplay(setting, positionInstruction) as ILinearDimensionDisplay;
                if (localLinearDisplay == null || !localLinearDisplay.IsValid) continue;

                // Partners with end jogs are pulled above their own second reference before their
                // jog points are collected.
                localLinearUntrimmedDisp = present.TryKeepAboveSelfReference(localLinearUntrimmedDisp, setting);
                localLinearTrimmedDisp = present.TryKeepAboveSelfReference(localLinearTrimmedDisp, setting);
                localLinearDisplay = present.TryKeepAboveSelfReference(localLinearDisplay, setting);

                list.AddRange(present.GetLocalJogLocations(localLinearUntrimmedDisp));
                present.untrimmedDisplay = localLinearUntrimmedDisp;
                present.trimmedDisplay = localLinearTrimmedDisp;
                present.display = localLinearDisplay;

            }
            // With no jogs anywhere in the group the plain displays stay.
            if (list.Count == 0) return;
            // Every display of the base and of each partner is replaced by its jog-wise version,
            // built from the full list of jog points.
            untrimmedDisplay = linearUntrimmedDisp.GetJogWiseDisplay(setting, list);
            trimmedDisplay = linearTrimmedDisp.GetJogWiseDisplay(setting, list);
            display = linearDisplay.GetJogWiseDisplay(setting, list);
            foreach (DimensionPresentation present in subPresentations)
            {
                if (present.untrimmedDisplay == null || present.trimmedDisplay == null || present.display == null) continue;
                ILinearDimensionDisplay localLinearUntrimmedDisp = present.untrimmedDisplay as ILinearDimensionDisplay;
                ILinearDimensionDisplay localLinearTrimmedDisp = present.trimmedDisplay as ILinearDimensionDisplay;
                ILinearDimensionDisplay localLinearDisplay = present.display as ILinearDimensionDisplay;

                present.untrimmedDisplay = localLinearUntrimmedDisp.GetJogWiseDisplay(setting, list);
                present.trimmedDisplay = localLinearTrimmedDisp.GetJogWiseDisplay(setting, list);
                present.display = localLinearDisplay.GetJogWiseDisplay(setting, list);
            }
        }

        private ILinearDimensionDisplay TryKeepAboveSelfReference(ILinearDimensionDisplay linDisplay, IDetailSettings settings)
        {
            // Only presentations with end jogs are adjusted. When the curve through the
            // draw-through point collides with the ends of its own second reference, a display is
            // built through the point pt and parameter t returned by the collision check.
            if (this.EndExtensionLineJogArray.Length != 0)
            {
                ILine yRef2Line = linDisplay.Geometry.GetExtensionLine(1);
                Interval refInterval = linDisplay.Geometry.GetExtensionReferenceInterval(1);
                Point3D refPt1 = yRef2Line.Evaluate(refInterval.Start).Point;
                Point3D refPt2 = yRef2Line.Evaluate(refInterval.End).Point;
                Point3D pt;
                double t;
                if (linDisplay.IsDimensionCurveCollidingWithJogs(linDisplay.DrawThroughPoint, settings.ExtensionLineExtend, new Point3D[] { refPt1, refPt2 }, out t, out pt))
                {
                    return new LinearDimensionDisplay(linDisplay.Geometry, linDisplay.MeasurementStartPoint, pt, t);
                }
            }
            return linDisplay;
        }

        public IDimensionCurveDisplay CalculateUntrimmedDisplay()
        {
            this.CheckUpdate();
            // Same pattern as CalculateDisplay: TryKeepAbove first, then a plain build if the
            // cache is still empty.
            if (this.untrimmedDisplay == null)
            {
                TryKeepAbove();
                if (this.untrimmedDisplay == null)
                {
                    this.untrimmedDisplay = GetUntrimmedDisplay(DetailSettingsHelper.GetSettings(this), this.PositionInstruction);
                }
            }
            return this.untrimmedDisplay;
        }

        private IDimensionCurveDisplay GetTrimmedDisplay(IDetailSettings settings, IDimensionPosition posInstruction)
        {
            // Mirrors GetDisplay with trimmed geometry, but without its exception handling.
            IDimensionGeometryData trimmedData = CalculateTrimmedGeometry();
            if (!trimmedData.IsValid)
                return InvalidDimensionData.Instance;
            IDimensionGeometryData untrimmedData = CalculateUntrimmedGeometry();
            if (!untrimmedData.IsValid)
                return InvalidDimensionData.Instance;

            return trimmedData.CreateDisplay(untrimmedData, settings, posInstruction, this.GetPrefferedIndex());
        }

        /// <summary>
        /// Calculates the <see cref="IDimensionCurveDisplay"/> in Entire Workspace, This trims the extension lines from <see cref="IAnnotationView"/> entirely.
        /// </summary>
        /// <returns>Returns the calculated <see cref="IDimensionCurveDisplay"/></returns>
        public IDimensionCurveDisplay CalculateTrimmedDisplay()
        {
            this.CheckUpdate();
            if (this.trimmedDisplay == null)
            {
                TryKeepAbove();
                if (this.trimmedDisplay == null)
                {
                    this.trimmedDisplay = GetTrimmedDisplay(DetailSettingsHelper.GetSettings(this), this.PositionInstruction);
                }
            }
            return this.trimmedDisplay;
        }

        public LeaderTerminatorPosition LeaderTerminatorPosition
        {
            get
            {
                return this.Definition.LeaderTerminatorPosition;
            }
            set
            {
                this.Definition.LeaderTerminatorPosition = value;
            }
        }

        public bool? EnforceDimensionLine
        {
            get
            {
                return this.Definition.EnforceDimensionLine;
            }
            set
            {
                this.Definition.EnforceDimensionLine = value;
            }
        }
        public bool? OneLeaderTerminator
        {
            get
            {
                return this.Definition.OneLeaderTerminator;
            }
            set
            {
                this.Definition.OneLeaderTerminator = value;
            }
        }

        public bool CanDragShoulder
        {
            get
            {
                return true;
            }
        }

        private IPlane cachedDefinitionPlane;

        public virtual IPlane DefinitionPlane
        {
            get
            {
                this.CheckUpdate();
                // The parent's plane from DimensionHelper, else the XY plane; cached until Update.
                if (cachedDefinitionPlane == null) cachedDefinitionPlane = GetDefinitionPlane();
                return cachedDefinitionPlane;
            }
        }

        private IPlane GetDefinitionPlane()
        {
            IPlane plane;
            if (DimensionHelper.TryGetParentPlane(this, out plane))
                return plane;
            return Geometry.Plane.PlaneXY;
        }

        public IFrame DefinitionFrame
        {
            get
            {
                // A new frame is built from the plane on each call.
                IPlane plane = this.DefinitionPlane;
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        private IPlane resultPlane;

        public IPlane ResultPlane
        {
            get
            {
                this.CheckUpdate();
                // The definition plane moved so its origin lies on the plane of the calculated
                // geometry, keeping the definition axes. For example, a definition plane at height
                // 0 and a parallel geometry plane at height 5 give a plane at height 5. Without
                // valid planar geometry, the definition plane is used.
                if (this.resultPlane == null)
                {
                    IPlane plane = this.DefinitionPlane;
                    IDimensionGeometryData data = this.CalculateGeometry();
                    IPlane startplane;
                    if (data.IsValid && data.TryGetPlane(out startplane))
                    {
                        this.resultPlane = new Plane(startplane.ProjectPoint(plane.Origin).Point, plane.DirX, plane.DirY);
                    }
                    else
                    {
                        this.resultPlane = plane;
                    }
                }
                return this.resultPlane;
            }
        }

        public IFrame ResultFrame
        {
            get
            {
                IPlane plane = this.ResultPlane;
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        public bool IsInLockedGroup
        {
            get
            {
                return Definition.IsInLockedGroup;
            }
            set
            {
                Definition.IsInLockedGroup = value;
            }
        }


        IMoniker<IEvaluationWithDimensionCurve> IEvaluationWithDimensionCurve.Moniker
        {
            get { return this.GetMoniker<IEvaluationWithDimensionCurve>(this.Context); }
        }

        IMoniker<IEvaluationWithDimensionCurve> IEvaluationWithDimensionCurve.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEvaluationWithDimensionCurve>(sourceContext);
        }


        public bool HandleChildDeletion(IEvaluation child)
        {
            // Deleting the curve handle deletes this presentation and each ordinate partner, and
            // deleting the graphics deletes this presentation. Deleting a note deletes the
            // presentation only when that note is the only one. The result says whether the
            // deletion was handled here.
            if (child is IDimensionCurveHandle)
            {
                foreach (IDimensionPresentation pres in this.TryGetOrdinatePresentations())
                    pres.Delete();
                this.Delete();
                return true;
            }
            else if (child is IDimensionGraphics)
            {
                this.Delete();
                return true;
            }
            else if (child is INote)
            {
                if (this.Notes.Count == 1)
                {
                    this.Delete();
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        IMoniker<IEvaluationWithDimensionCurve> IHasMoniker<IEvaluationWithDimensionCurve>.Moniker
        {
            get { return this.GetMoniker<IEvaluationWithDimensionCurve>(this.Context); }
        }

        IMoniker<IEvaluationWithDimensionCurve> IHasMoniker<IEvaluationWithDimensionCurve>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEvaluationWithDimensionCurve>(sourceContext);
        }

        public ITrimmedCurve DimensionCurve
        {
            get
            {
                // Null when the untrimmed display is missing or invalid.
                IDimensionCurveDisplay display = this.CalculateUntrimmedDisplay();
                if (display == null || !display.IsValid) return null;
                return display.DimensionCurve;
            }
        }

        public bool IsValid
        {
            get
            {
                // Triggers the final geometry calculation; later reads use the cache.
                return this.CalculateGeometry().IsValid;
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(this.Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(this.Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        public IFrame Frame
        {
            get
            {
                // The option chooses between the result frame and the definition frame; Plane
                // makes the same choice.
                if (PreserveZDepth)
                {
                    return this.ResultFrame;
                }
                return this.DefinitionFrame;
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return this.GetMoniker<IPlanarEvaluation>(this.Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return this.GetMoniker<IPlanarEvaluation>(this.Context); }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        public bool IsPlaneImmutable { get { return false; } }

        public virtual IPlane Plane
        {
            get
            {
                if (PreserveZDepth)
                {
                    return this.ResultPlane;
                }
                return this.DefinitionPlane;
            }
        }

        /// <summary>
        /// Notes list derived from the children array and reset together with it.
        /// </summary>
        ICollection<INote> allNotes;
        public ICollection<INote> Notes
        {
            get
            {
                // The children check runs first, so a stale notes list is dropped before the null
                // test.
                CheckUpdateAllChildren();
                if (allNotes == null)
                    allNotes = this.GetChildren<INote>();
                return allNotes;
            }
        }

        public double? StartExtensionLineOffset
        {
            get
            {
                return this.Definition.StartExtensionLineOffset;
            }
            set
            {
                this.Definition.StartExtensionLineOffset = value;
            }
        }

        public double? EndExtensionLineOffset
        {
            get
            {
                return this.Definition.EndExtensionLineOffset;
            }
            set
            {
                this.Definition.EndExtensionLineOffset = value;
            }
        }

        public double? StartExtensionLineOffsetR2
        {
            get
            {
                return this.Definition.StartExtensionLineOffsetR2;
            }
            set
            {
                this.Definition.StartExtensionLineOffsetR2 = value;
            }
        }

        public double? EndExtensionLineOffsetR2
        {
            get
            {
                return this.Definition.EndExtensionLineOffsetR2;
            }
            set
            {
                this.Definition.EndExtensionLineOffsetR2 = value;
            }
        }

        /// <summary>
        /// Created once in the constructor and listed second among the children.
        /// </summary>
        private readonly IDimensionGraphics dimensionGraphics;

        public IDimensionGraphics DimensionGraphics
        {
            get
            {
                return this.dimensionGraphics;
            }
        }

        private IDimensionCurveHandle dimensionCurveHandle;

        public IDimensionCurveHandle DimensionCurveHandle
        {
            get
            {
                if (this.dimensionCurveHandle != null)
                {
                    return this.dimensionCurveHandle;
                }
                // CompareExchange makes concurrent first reads agree on one handle. A losing
                // thread's handle is built but not stored.
                Interlocked.CompareExchange(ref this.dimensionCurveHandle, (IDimensionCurveHandle) new DimensionCurveHandle(this), null);
                return this.dimensionCurveHandle;
            }
        }

        private void TryApplyActionOnOrdinatePresentations(Action<IDimensionPresentation> action)
        {
            // Partners are found with the settings ignored; callers check the settings themselves
            // where it matters.
            foreach (var pres in this.TryGetOrdinatePresentations(true))
            {
                action(pres);
            }
        }

        public ICollection<IDimensionPresentation> TryGetOrdinatePresentations()
        {
            return TryGetOrdinatePresentations(false);
        }

        public ICollection<IDimensionPresentation> TryGetOrdinatePresentations(bool ignoreTheDetailSettings)
        {
            // Only a base ordinate dimension has partners: the presentations that reference this
            // one as their baseline.
            IDimension dim = this.Dimension;
            if (dim == null) return EmptyCollection<IDimensionPresentation>.Default;
            if (!(dim is IBaseOrdinateDimension))
            {
                return EmptyCollection<IDimensionPresentation>.Default;
            }
            // Unless told to ignore the settings, partners are returned only while a common
            // dimension line is shown.
            if (ignoreTheDetailSettings || this.GetObjectDetailSettings().OrdinateDimsShowCommonDimensionLine)
            {
                return DimensionHelper.FindPresentationsReferencingOrdinateBaselinePresentation(this, false, false);
            }
            return EmptyCollection<IDimensionPresentation>.Default;
        }

        public ICollection<ArrowHeadDisplay> TryGetCommonBaseLineArrowHeads()
        {
            IDimension dim = this.Dimension;
            var arrowHeadList = new List<ArrowHeadDisplay>();
            if (dim != null && dim is IBaseOrdinateDimension && this.GetObjectDetailSettings().OrdinateDimsShowCommonDimensionLine)
            {
                foreach (var pres in this.TryGetOrdinatePresentations())
                {
                    // Takes the second common-curve arrow head of each partner that has at least
                    // two.
                    if (pres.DimensionGraphics.CommonDimensionCurveArrowHeads != null && pres.DimensionGraphics.CommonDimensionCurveArrowHeads.Count >= 2)
                        arrowHeadList.Add(pres.DimensionGraphics.CommonDimensionCurveArrowHeads[1]);
                }
            }
            return arrowHeadList;
        }

        private IList<Point3D> GetLocalJogLocations(ILinearDimensionDisplay untrimmedDisp)
        {
            // Start jogs come first, then end jogs, each converted with its side's extension
            // direction and measurement point.
            if (untrimmedDisp == null || !untrimmedDisp.IsValid) return EmptyList<Point3D>.Default;
            IList<Point3D> points = new List<Point3D>();
            foreach (var jogVector in StartExtensionLineJogArray)
            {
                Point3D point = AnnotationGeometryHelper.GetJogLocation(untrimmedDisp.Geometry.MeasurementDirection, untrimmedDisp.StartExtensionDirection, jogVector, untrimmedDisp.MeasurementStartPoint);
                points.Add(point);
            }
            foreach (var jogVector in EndExtensionLineJogArray)
            {
                Point3D point = AnnotationGeometryHelper.GetJogLocation(untrimmedDisp.Geometry.MeasurementDirection, untrimmedDisp.EndExtensionDirection, jogVector, untrimmedDisp.MeasurementEndPoint);
                points.Add(point);
            }
            return points;
        }


        private IDictionary<IDimensionPresentation, ILinearDimensionDisplay> GetAllLinearDimensionDisplays()
        {
            // Maps each presentation to its untrimmed linear display, for the base and each
            // partner, and is always built on the base when a line is shared.
            IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
            if (basePres != null)
            {
                return ((DimensionPresentation)basePres).GetAllLinearDimensionDisplays();
            }

            IDictionary<IDimensionPresentation, ILinearDimensionDisplay> displays = new Dictionary<IDimensionPresentation, ILinearDimensionDisplay>();
            ILinearDimensionDisplay disp = this.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
            // Entries whose display or geometry is invalid are left out, so callers look up with
            // TryGetValue.
            if (disp != null && disp.IsValid && this.IsValid)
            {
                displays.Add(this, disp);
            }
            foreach (IDimensionPresentation present in TryGetOrdinatePresentations())
            {
                disp = present.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
                if (disp != null && disp.IsValid && present.IsValid)
                {
                    displays.Add(present, disp);
                }
            }
            return displays;
        }

        private ICollection<Point3D> internalGetAllJogLocations(ILinearDimensionDisplay untrimmedDisp)
        {
            // Collects this presentation's jog points, then those of each partner that has a valid
            // linear display.
            if (untrimmedDisp == null || !untrimmedDisp.IsValid) return EmptyCollection<Point3D>.Default;
            List<Point3D> list = new List<Point3D>();
            list.AddRange(this.GetLocalJogLocations(untrimmedDisp));

            foreach (DimensionPresentation present in TryGetOrdinatePresentations())
            {
                ILinearDimensionDisplay disp = present.CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
                if (disp != null && disp.IsValid)
                {
                    list.AddRange(present.GetLocalJogLocations(disp));
                }
            }
            return list;
        }

        private ICollection<Point3D> GetAllJogLocations(ILinearDimensionDisplay untrimmedDisp)
        {
            // When a line is shared, the base's own display replaces the one passed in.
            IDimensionPresentation basePres = this.ConnectedBaseLinePresentation;
            if (basePres != null)
            {
                ILinearDimensionDisplay disp = ((DimensionPresentation)basePres).CalculateUntrimmedDisplay() as ILinearDimensionDisplay;
                if (disp != null)
                {
                    bool valid = disp.IsValid;
                }
                return ((DimensionPresentation)basePres).internalGetAllJogLocations(disp);
            }
            return internalGetAllJogLocations(untrimmedDisp);
        }

        public ICollection<Point3D> GetJogEndPointsFromOrdinates()
        {
            List<Point3D> list = new List<Point3D>();
            TryApplyActionOnOrdinatePresentations(delegate(IDimensionPresentation present)
            {
                // Partners are expected to have linear untrimmed displays, as the direct cast
                // requires; invalid ones are skipped.
                ILinearDimensionDisplay edge = (ILinearDimensionDisplay)present.CalculateUntrimmedDisplay();
                if (!edge.IsValid) return;
                Point3D p = edge.GetJogUpdatedEndPoint(present.EndExtensionLineJogArray);
                list.Add(p);
            });
            return list;
        }

        /// <summary> Gets a value indicating whether the Break Line is checked
        /// </summary>
        public bool ShowBreakLine
        {
            get
            {
                // Only two-pick linear dimensions that are foreshortened and have at least one
                // partner vector show the break line.
                IDimension dim = this.Dimension;
                if (dim == null || !(dim is ITwoPickLinearDimension))
                {
                    return false;
                }
                if (!this.Definition.Foreshortened)
                {
                    return false;
                }
                Vector v;
                return TryGetStartLinearForeshortenVector(out v) || TryGetEndLinearForeshortenVector(out v);
            }
        }

        public void PlaceDimensionNotes()
        {
            // Re-entry is ignored. The helper's global NotesPlacementMode brackets the work, and
            // the finally block turns it off even after an early return or an exception.
            if (notesPlacementInProgress) return;
            try
            {
                notesPlacementInProgress = true;
                PlanarDimensionDisplayHelper.NotesPlacementMode = true;
                ICollection<INote> notes = this.Notes;
                // An invalid display ends placement before any helper runs.
                IDimensionDisplayData ddata = this.CalculateDisplay();
                if (!ddata.IsValid) return;

                Point3D[] startJogPositions;
                Point3D[] endJogPositions;
                this.GetLinearJogPositions(out startJogPositions, out endJogPositions);
                Point3D[] jogs;
                this.GetForeshortenedRadialJogPositions(out jogs);
                Point3D foreshortenCenterPoint;
                Vector foreshortenVec;
                // Gathers jog positions, foreshortening data and settings. One
                // PlanarDimensionDisplayHelper routine per matching display kind then lays out the
                // notes, and the lists below serve only as their outputs.
                bool tryGetForeshortenedCenter = this.TryGetForeshortenedCenter(out foreshortenCenterPoint, out foreshortenVec);

                List<Point3D[]> refLines = new List<Point3D[]>();
                List<Point3D[]> refTextLines = new List<Point3D[]>();
                List<ITrimmedCurve> dimLines = new List<ITrimmedCurve>();
                List<Point3D[]> jogLines = new List<Point3D[]>();
                List<Point3D[]> extLines = new List<Point3D[]>();
                List<ArrowHeadDisplay> arrowHeads = new List<ArrowHeadDisplay>();
                LeaderTerminatorPosition? foreShortenPosition = null;

                IPlane plane = this.Plane;
                bool isStartExtOffsetR1 = this.Definition.IsR1StartExtensionOffsetActive;
                bool isEndExtOffsetR1 = this.Definition.IsR1EndExtensionOffsetActive;

                IOffsetOrdinateDimension offsetOrdinateDim = this.Dimension as IOffsetOrdinateDimension;
                IBaseOrdinateDimension baseDim = this.Dimension as IBaseOrdinateDimension;
                ILinearDimensionDisplay linDim = ddata as ILinearDimensionDisplay;
                IAngularDimensionDisplay angDim = ddata as IAngularDimensionDisplay;
                IArcLengthRadialDimensionDisplay arcLenDim = ddata as IArcLengthRadialDimensionDisplay;
                IChamferDimensionDisplay chamDim = ddata as IChamferDimensionDisplay;
                DimensionBreakLine? breakLine = null;
                bool showCommonDimLine = false;
                bool rotateText = false;
                bool followBase = this.Definition.FollowBase ?? false;

                IDetailSettings setting = this.DetailSettings;
                if (setting != null)
                {
                    showCommonDimLine = setting.OrdinateDimsShowCommonDimensionLine;
                    rotateText = setting.OrdinateDimsRotateText;
                }

                // Offset ordinate dimensions use their own routine and stop there; if their
                // display is not linear, nothing is placed.
                if (offsetOrdinateDim != null)
                {
                    if (linDim != null)
                    {
                        PlanarDimensionDisplayHelper.MakeOrdinateDimensionDisplay(linDim,
                             LeaderTerminatorPosition, EnforceDimensionLine,
                             plane, notes,
                             StartExtensionLineJogArray, EndExtensionLineJogArray,
                             endJogPositions, refLines, refTextLines,
                             extLines, jogLines, rotateText, showCommonDimLine, followBase,
                             isStartExtOffsetR1, isEndExtOffsetR1,
                             StartExtensionLineOffset, EndExtensionLineOffset,
                             StartExtensionLineOffsetR2, EndExtensionLineOffsetR2,
                             arrowHeads, out foreShortenPosition);
                        return;
                    }
                }
                else if (baseDim != null)
                {
                    // Base ordinate dimensions also get the jog end points of their partners.
                    if (linDim != null)
                    {
                        ICollection<Point3D> allJogsPositions = this.GetJogEndPointsFromOrdinates();
                        PlanarDimensionDisplayHelper.MakeBaseLineDimensionDisplay(linDim,
                         allJogsPositions, showCommonDimLine, rotateText, LeaderTerminatorPosition, EnforceDimensionLine,
                         plane, notes,
                         StartExtensionLineJogArray, EndExtensionLineJogArray,
                         endJogPositions, refLines, refTextLines,
                         extLines, jogLines,
                         isStartExtOffsetR1, isEndExtOffsetR1,
                         StartExtensionLineOffset, EndExtensionLineOffset,
                         StartExtensionLineOffsetR2, EndExtensionLineOffsetR2,
                         arrowHeads, out foreShortenPosition);
                        return;
                    }
                }
                else
                {
                    // For other dimensions every routine whose display type matches runs; a
                    // display that implements several of these interfaces is handled by each of
                    // them.
                    if (chamDim != null)
                    {
                        PlanarDimensionDisplayHelper.MakeChamferDimensionDisplay(this.ShowBreakLine, this.Definition.BreakLineLocation, chamDim, LeaderTerminatorPosition, EnforceDimensionLine,
                                plane, notes,
                                StartExtensionLineJogArray, EndExtensionLineJogArray,
                                startJogPositions, endJogPositions, refLines, refTextLines,
                                extLines, jogLines,
                                isStartExtOffsetR1, isEndExtOffsetR1,
                                StartExtensionLineOffset, EndExtensionLineOffset,
                                StartExtensionLineOffsetR2, EndExtensionLineOffsetR2,
                                arrowHeads, out foreShortenPosition, out breakLine);
                    }
                    if (arcLenDim != null)
                    {
                        PlanarDimensionDisplayHelper.MakeArcLengthDimensionDisplay(arcLenDim, LeaderTerminatorPosition, EnforceDimensionLine,
                        plane, notes, refLines, refTextLines, dimLines,
                        extLines, jogLines, isStartExtOffsetR1, isEndExtOffsetR1,
                        StartExtensionLineOffset, EndExtensionLineOffset,
                        StartExtensionLineOffsetR2, EndExtensionLineOffsetR2,
                        arrowHeads, out foreShortenPosition);
                    }
                    if (linDim != null)
                    {
                        PlanarDimensionDisplayHelper.MakeLinearDimensionDisplay(this.ShowBreakLine, this.Definition.BreakLineLocation, linDim, LeaderTerminatorPosition, EnforceDimensionLine,
                              plane, notes,
                              StartExtensionLineJogArray, EndExtensionLineJogArray,
                              startJogPositions, endJogPositions, refLines, refTextLines,
                              extLines, jogLines,
                              isStartExtOffsetR1, isEndExtOffsetR1,
                              StartExtensionLineOffset, EndExtensionLineOffset,
                              StartExtensionLineOffsetR2, EndExtensionLineOffsetR2,
                               arrowHeads, out foreShortenPosition, out breakLine);
                    }

                    if (angDim != null)
                    {
                        PlanarDimensionDisplayHelper.MakeAngularDimensionDisplay(angDim, LeaderTerminatorPosition, EnforceDimensionLine,
                                                                           plane, notes, refLines, refTextLines, dimLines,
                                                                           extLines, jogLines, isStartExtOffsetR1, isEndExtOffsetR1,
                                                                          StartExtensionLineOffset, EndExtensionLineOffset,
                                                                          StartExtensionLineOffsetR2, EndExtensionLineOffsetR2,
                                                                           arrowHeads, out foreShortenPosition);
                    }
                    IDiameterDimensionDisplay diaDim = ddata as IDiameterDimensionDisplay;
                    if (diaDim != null)
                    {
                        PlanarDimensionDisplayHelper.MakeDiameterDimensionDisplay(diaDim, this.LeaderTerminatorPosition, this.EnforceDimensionLine, this.OneLeaderTerminator,
                                                                        plane, diaDim.DimensionCurve, notes, refLines, refTextLines,
                                                                        arrowHeads, out foreShortenPosition);
                    }
                    IRadialDimensionDisplay radialDim = ddata as IRadialDimensionDisplay;
                    if (radialDim != null)
                    {
                        // Foreshortening is passed only when a centre was found and the
                        // presentation is foreshortened.
                        PlanarDimensionDisplayHelper.MakeRadialDimensionDisplay(radialDim, this.LeaderTerminatorPosition, this.EnforceDimensionLine, this.OneLeaderTerminator,
                                                                      plane, radialDim.DimensionCurve, notes, refLines, refTextLines,
                                                                      arrowHeads, this.StartExtensionLineJogArray, jogs, tryGetForeshortenedCenter && this.Foreshortened, foreshortenCenterPoint, out foreShortenPosition);
                    }
                }
            }
            finally
            {
                PlanarDimensionDisplayHelper.NotesPlacementMode = false;
                this.notesPlacementInProgress = false;
            }
        }

        public IDetailSettings DetailSettings
        {
            get
            {
                // Object detail settings from the parent chain are used when present, otherwise
                // the settings of the context.
                IDetailSettings overRideObjectSettings = this.ObjectDetailSettings;
                if (overRideObjectSettings != null) return overRideObjectSettings;
                return DetailSettingsHelper.GetSettings(this.Context);
            }
        }

        private IScaledDetailSettings GetScaledDetailSettings()
        {
            // Resolved from the parent, not from this presentation.
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this.Parent);
        }

        /// <summary>
        /// The flag lets a null result be cached, unlike the object settings memo, which is retried
        /// while it is null.
        /// </summary>
        private bool areCachedScaledDetailSettingCached;
        private IScaledDetailSettings cachedScaledDetailSettings;
        private IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                this.CheckUpdate();
                if (!this.areCachedScaledDetailSettingCached)
                {
                    this.cachedScaledDetailSettings = this.GetScaledDetailSettings();
                    this.areCachedScaledDetailSettingCached = true;
                }
                return this.cachedScaledDetailSettings;
            }
        }

        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get { return this.ScaledDetailSettings; }
        }

        public IScaledDetailSettings DemandSettings
        {
            get
            {
                throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation");
            }
        }

        public double SettingsScale
        {
            get
            {
                IScaledDetailSettings settings = this.ScaledDetailSettings;
                // 1 when no scaled settings are found.
                if (settings != null)
                    return settings.Scale;
                return 1;
            }
        }

        public double SettingsLineStyleScale
        {
            get
            {
                return this.SettingsScale;
            }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get { return this.ScaledDetailSettings; }
        }

        private IObjectDetailSettings GetObjectDetailSettings()
        {
            // Resolved from the parent; the memo below caches it until Update.
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this.Parent);
        }

        private IObjectDetailSettings cachedObjectDetailSettings;
        private IObjectDetailSettings ObjectDetailSettings
        {
            get
            {
                this.CheckUpdate();
                if (this.cachedObjectDetailSettings == null)
                    this.cachedObjectDetailSettings = this.GetObjectDetailSettings();

                return this.cachedObjectDetailSettings;
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get { return this.ObjectDetailSettings; }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        /// <summary>
        /// Gets the BoundingBox of the DimensionPresentation 
        /// </summary>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            // The union of the boxes of non-deleted annotation children. An invalid presentation
            // or any exception gives an empty box.
            if (!IsValid) return Box.Empty;
            try
            {
                Box result = Box.Empty;
                foreach (var child in this.GetChildren<IAnnotationBase>())
                {
                    if (child != null && !child.IsDeleted)
                    {
                        result = Box.Unite(result, child.GetBoundingBox(transf, extension));
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return Box.Empty;
            }
        }

        public Box GetSceneBox(Matrix transf)
        {
            return this.GetBoundingBox(transf, 0);
        }

        public CosmeticSpaceType CosmeticSpace
        {
            get { return CosmeticSpaceType.Model; } //model space needed to place notes on a printed scene, like in board tolerancing
        }

        /// <summary>
        /// Scale a couple of leader related variables from "model" space to "View" space.
        /// </summary>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
            if (CosmeticSpace != CosmeticSpaceType.Model) return;
            LengthArgument.IsPositive("scale", scale);
            // Scale must be positive, and a scale within accuracy of 1 changes nothing. Only
            // overrides are scaled, so a length override of 1.5 with scale 2 becomes 3, and unset
            // overrides stay unset.
            if (Accuracy.EqualDoubles(scale, 1)) return;
            if (Arrow1OverrideLength != null)
            {
                Arrow1OverrideLength = scale * Arrow1OverrideLength.Value;
            }
            if (Arrow1OverrideWidth != null)
            {
                Arrow1OverrideWidth = scale * Arrow1OverrideWidth.Value;
            }
            // With a shared arrow style the second arrow's overrides are the first arrow's values,
            // so they are skipped to avoid scaling them twice.
            bool sameArrowStyle = ShouldUseSameArrowStyle;
            if (!sameArrowStyle && Arrow2OverrideLength != null)
            {
                Arrow2OverrideLength = scale * Arrow2OverrideLength.Value;
            }
            if (!sameArrowStyle && Arrow2OverrideWidth != null)
            {
                Arrow2OverrideWidth = scale * Arrow2OverrideWidth.Value;
            }
        }

        /// <summary>
        /// No components related to dimension annotation are dependent on render mode
        /// </summary>
        public bool AreViewSpaceValuesIndependent
        {
            get { return true; }
        }

        /// <summary>
        /// The dimension should always be editable.
        /// </summary>
        public bool Editable
        {
            get { return true; }
        }

        public Box GetBoundingBox(Matrix transf)
        {
            return this.GetBoundingBox(transf, 0);
        }

        /// <summary>
        /// Memo for PreserveZDepth, shared by all presentations and keyed by the session update
        /// state.
        /// </summary>
        private static OblaLio.SessionCore.SessionUpdateState lastStaticSessionUpdateState = OblaLio.SessionCore.SessionUpdateState.Empty;
        private static bool lastPreserveZDepth = false;

        // Extra references tracked for this dimension: the picks the dimension tool journals
        // beside its items.
        private readonly List<IEvaluation> extraTrackedReferences = new List<IEvaluation>();

        public bool TryAddTrackedReference(DerivedGeometryPickResult pick)
        {
            // The pick's dimension-space evaluation is added at most once. A null or already
            // listed reference gives false.
            IEvaluation reference = pick.DimensionSpaceEval;
            if (reference == null || extraTrackedReferences.Contains(reference))
            {
                return false;
            }

            extraTrackedReferences.Add(reference);
            return true;
        }
    }
}
