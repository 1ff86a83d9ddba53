/*
 * A model-space design context nested in a drawing sheet design context, which this code reaches
 * as Master. It translates evaluations, selection points and hits between the paper-space sheet
 * and the model space of the master's model-space root part. Coordinates are mapped with the
 * transform of the current part instance path: TransformToSheet toward the sheet and its inverse
 * toward the model, so cursor, sketching plane and graphics all appear in model coordinates. Most
 * part and path properties delegate straight to Master. The constructor subscribes to the master's
 * CurrentPartChanged and Dispose(true) removes it; the derived value is remapped in both
 * directions and the last remap is cached.
 */
namespace OblaLio.Drawing
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using OblaLio.Numeric;

    internal sealed class ModelSpaceDrawingSheetDesignContext : DrawingSheetContextBase, IModelSpaceDrawingSheetDesignContext
    {
        /// <summary>
        /// The current part as last seen by the change handler; it starts null, so the first master
        /// event is forwarded whenever the current part is non-null.
        /// </summary>
        IPart previousCurrentPart;
        /// <summary>
        /// The sheet context's derived value last read and its copy remapped into this context, so
        /// that reading the same value again gives the same copy.
        /// </summary>
        Pair<IDerivedValue, IDerivedValue> lastDerivedValue;

        protected override void DebugDumpAppend(StringBuilder sb, string prefix)
        {
            DrawingSheetContextHelper.DebugDumpAppendStandardProperties(this, sb, prefix);
        }

        public ModelSpaceDrawingSheetDesignContext(DrawingSheetDesignContext parentContext)
          : base(parentContext)
        {
            // This subscription is matched by the removal in Dispose; without that removal the
            // master keeps this context alive and keeps calling the handler after disposal.
            Master.CurrentPartChanged += new EventHandler<ValueChangedEventArgs<IPart>>(this.parentContext_CurrentPartChanged);
        }

        private new DrawingSheetDesignContext Master
        {
            get
            {
                // Hides the base Master with a typed view; the cast throws if the master is not a
                // DrawingSheetDesignContext.
                return (DrawingSheetDesignContext)base.Master;
            }
        }

        void parentContext_CurrentPartChanged(object sender, ValueChangedEventArgs<IPart> e)
        {
            // The event is re-raised only when the model-space current part really differs by
            // reference, and it passes the master's sender and arguments unchanged.
            if (!object.ReferenceEquals(this.previousCurrentPart, this.CurrentPart) && this.CurrentPartChanged != null)
            {
                this.CurrentPartChanged(sender, e);
            }
            // The stored part is updated even when nobody is subscribed, so a later subscriber is
            // compared against the present part and not a stale one.
            this.previousCurrentPart = this.CurrentPart;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.Master.CurrentPartChanged -= new EventHandler<ValueChangedEventArgs<IPart>>(this.parentContext_CurrentPartChanged);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected override TEvaluation ConvertFromSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            return DrawingSheetContextHelper.ConvertToModelSpaceOfRootPart(eval, ModelSpaceRootPart);
        }

        protected override SelectionPoint ConvertFromSource(SelectionPoint sel, bool assertOnInvalid)
        {
            IList<IInstance> outInstances;
            // The conversion also returns the instance path that leads to the evaluation, and that
            // path is needed to map the point.
            IEvaluation eval = DrawingSheetContextHelper.ConvertToModelSpaceOfRootPart<IEvaluation>(sel.Target, ModelSpaceRootPart, out outInstances);
            if (!sel.ApproximatePoint.HasValue || eval == null)
            {
                // Without an approximate point, or when the conversion fails, only the target
                // (possibly null) and the selection info are kept.
                return new SelectionPoint(eval, sel.SelectionInfo);
            }
            Matrix instancePathTransform = TransformInstance.GetInstancePathTransform((IList<IInstance>)outInstances);
            Matrix inverse = instancePathTransform.Inverse;
            Point3D? approximatePoint = sel.ApproximatePoint;
            Point3D pt = approximatePoint.Value;
            // The point is in sheet coordinates, so the inverse of the path transform brings it
            // into model coordinates.
            Point3D point3D = inverse * pt;
            return new SelectionPoint(eval, point3D, sel.SelectionInfo);
        }

        protected override SelectionHit ConvertFromSource(SelectionHit hit, bool assertOnInvalid)
        {
            if (hit != null)
            {
                if (!hit.IsEmpty)
                {
                    if (hit.TargetEvaluation == null)
                    {
                        // A hit with no target evaluation has nothing to convert and is returned
                        // as it is.
                        return hit;
                    }
                    IList<IInstance> instances;
                    IPart outRootPart;
                    IEvaluation convertedEval = DrawingSheetContextHelper.ConvertToModelSpace<IEvaluation>(hit.TargetEvaluation, out outRootPart, out instances);
                    // A hit that lands in the model space of a different root part does not belong
                    // to this context and is dropped as empty.
                    if (outRootPart != ModelSpaceRootPart)
                    {
                       return SelectionHit.Empty;
                    }
                    Matrix instancePathTransform = TransformInstance.GetInstancePathTransform(instances);
                    Matrix inverse = instancePathTransform.Inverse;
                    // The hit is rebuilt with the inverse of its own instance-path transform,
                    // which maps it from sheet into model coordinates.
                    return new SelectionHit(hit, inverse, convertedEval);
                }
            }
            return hit;
        }

        protected override TEvaluation ConvertToSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            if (eval == null)
            {
                return default(TEvaluation);
            }
            IPart modelSpace = Part.GetModelSpace(eval);
            // Only evaluations whose model space is the master's model-space root part can go
            // back; all others give default.
            if (modelSpace == null || modelSpace != Master.ModelSpaceRootPart)
            {
                return default(TEvaluation);
            }
            // The matching occurrence is looked up under the paper-space root part, which places
            // the model evaluation on the sheet.
            return Occurrence.GetEquivalentOccurrence<TEvaluation>((IEvaluation)Master.PaperSpaceRootPart, eval);
        }

        protected override SelectionPoint ConvertToSource(SelectionPoint sel, bool assertOnInvalid)
        {
            if (sel.IsEmpty)
            {
                return sel;
            }
            IEvaluation eval = this.ConvertToSource<IEvaluation>(sel.Target, assertOnInvalid);
            if (eval == null)
            {
                return SelectionPoint.Empty;
            }
            if (!sel.ApproximatePoint.HasValue)
            {
                return new SelectionPoint(eval, sel.SelectionInfo);
            }
            Point3D? approximatePoint = sel.ApproximatePoint;
            Point3D pt = approximatePoint.Value;
            // The point is mapped with the current part instance path, whereas the opposite
            // direction uses the path returned by the conversion.
            return new SelectionPoint(eval, TransformToSheet * pt, sel.SelectionInfo);
        }

        protected override SelectionHit ConvertToSource(SelectionHit hit, bool assertOnInvalid)
        {
            if (hit != null)
            {
                if (!hit.IsEmpty)
                {
                    IEvaluation target = hit.TargetEvaluation;
                    if (target == null)
                    {
                        return hit;
                    }
                    IEvaluation eval = this.ConvertToSource<IEvaluation>(target, assertOnInvalid);
                    if (eval == null)
                    {
                        return SelectionHit.Empty;
                    }
                    // TransformToSheet is applied here, the opposite of the inverse used when
                    // converting a hit from the sheet.
                    return new SelectionHit(hit, TransformToSheet, eval);
                }
            }
            return hit;
        }

        public IPart ModelSpaceRootPart
        {
            get
            {
                return Master.ModelSpaceRootPart;
            }
        }

        public IPart ModelSpaceCurrentPart
        {
            get
            {
                return Master.ModelSpaceCurrentPart;
            }
            set
            {
                Master.ModelSpaceCurrentPart = value;
            }
        }

        public bool BelongsToContext(IPart part)
        {
            // A part belongs here when it lies in the model space of the model-space root part.
            return Part.IsInModelSpaceOfPart(part, ModelSpaceRootPart);
        }

        public IPart RootPart
        {
            get
            {
                return Master.ModelSpaceRootPart;
            }
        }

        public IPart CurrentPart
        {
            get
            {
                // RootPart and CurrentPart are aliases of the model-space root and current parts
                // on the master.
                return Master.ModelSpaceCurrentPart;
            }
            set
            {
                Master.ModelSpaceCurrentPart = value;
            }
        }

        public IPart MasterPart
        {
            get
            {
                return Master.MasterPart;
            }
        }

        public event EventHandler<ValueChangedEventArgs<IPart>> CurrentPartChanged;

        public IPart PaperSpaceRootPart
        {
            get
            {
                return Master.PaperSpaceRootPart;
            }
        }

        public IPart PaperSpaceCurrentPart
        {
            get
            {
                return Master.PaperSpaceCurrentPart;
            }
            set
            {
                Master.PaperSpaceCurrentPart = value;
            }
        }

        public IList<IInstance> CurrentPartInstancePath
        {
            get
            {
                return Master.CurrentPartInstancePath;
            }
            set
            {
                Master.CurrentPartInstancePath = value;
            }
        }

        public IDrawingView SectionPathView
        {
            get
            {
                return Master.SectionPathView;
            }
        }

        IDrawingView ActiveView
        {
            get
            {
                // The active view is the first element of the current instance path; an empty
                // path, or a first element that is not a drawing view, gives null.
                if (CurrentPartInstancePath.Count <= 0)
                {
                    return null;
                }
                return CurrentPartInstancePath[0] as IDrawingView;
            }
        }

        /// <summary>
        /// A null context gives one entry: an empty path paired with the untransformed graphics.
        /// Otherwise the current path gets an entry unless the active view is an aligned section
        /// sub-view or has aligned sub-views. When the legacy-behaviour check passes, one entry per
        /// alternative path is added, each with graphics transformed along that path. Example:
        /// active view A with no aligned sub-views and visible views A, B and C of the same root
        /// gives the current path, [B] and [C].
        /// </summary>
        public IList<Pair<IList<IInstance>, IGraphics>> GetTransformedGraphics(IInteractionContext context, IGraphics graphics)
        {
            if (context == null)
            {
                return ListHelper.Create<Pair<IList<IInstance>, IGraphics>>(new Pair<IList<IInstance>, IGraphics>[1] { new Pair<IList<IInstance>, IGraphics>(EmptyList<IInstance>.Default, graphics) });
            }
            List<Pair<IList<IInstance>, IGraphics>> instancePathsWithGraphics = new List<Pair<IList<IInstance>, IGraphics>>();
            bool currentNeeded = true;
            IDrawingView activeView = ActiveView;
            if (activeView != null)
            {
                if (activeView.IsAlignedSectionSubView || DrawingViewHelper.GetAllAlignedSubViews(activeView).Count > 0)
                {
                    currentNeeded = false;
                }
            }
            if (currentNeeded)
            {
                instancePathsWithGraphics.Add(new Pair<IList<IInstance>, IGraphics>(this.CurrentPartInstancePath, new TransformedGraphics(graphics, context)));
            }
            if (LegacyBehavior.IsCurrent(1.18))
            {
                foreach (IList<IInstance> alternativeCurrentPartInstancePath in AlternativeCurrentPartInstancePaths)
                {
                    instancePathsWithGraphics.Add(new Pair<IList<IInstance>, IGraphics>(alternativeCurrentPartInstancePath, new TransformedGraphics(graphics, context, alternativeCurrentPartInstancePath)));
                }
            }
            return instancePathsWithGraphics;
        }

        public IEnumerable<IList<IInstance>> AlternativeCurrentPartInstancePaths
        {
            get
            {
                IDrawingView activeView = ActiveView;
                IPart partMaster = ModelSpaceRootPart;
                foreach (IDrawingView item in Sheet.VisibleViews)
                {
                    // Views that are, or that hold, aligned section sub-views are always left out,
                    // and so is the active view itself.
                    if ((object)item != activeView && !item.IsAlignedSectionSubView && DrawingViewHelper.GetAllAlignedSubViews(item).Count <= 0)
                    {
                        // With an active view, only views whose root part master is the
                        // model-space root part are kept; with no active view, every remaining
                        // visible view is kept.
                        if (activeView == null || partMaster == item.RootPartMaster)
                        {
                            // Each path is a new single-element list; the sequence is lazy and
                            // reads Sheet.VisibleViews again on each enumeration.
                            yield return ListHelper.Create<IInstance>(new IInstance[1] { item });
                        }
                    }
                }
            }
        }

        public IModelSpaceDesignContext ModelSpaceDesignContext
        {
            get
            {
                return this;
            }
        }

        private Matrix TransformToSheet
        {
            get
            {
                // The transform is recomputed on every read from the current instance path, so it
                // follows path changes without any cached state.
                return TransformInstance.GetInstancePathTransform(Master.CurrentPartInstancePath);
            }
        }

        private Matrix TransformToModel
        {
            get
            {
                return TransformToSheet.Inverse;
            }
        }

        public override ICursorRay CursorRay
        {
            get
            {
                ICursorRay cursorRay = Master.CursorRay;
                if (cursorRay == null)
                {
                    return null;
                }
                // The master's ray is in sheet coordinates; a transformed copy brings it into
                // model coordinates, and no ray gives null.
                return cursorRay.CreateTransformedCopy(TransformToModel);
            }
        }

        public override ILine CursorLine
        {
            get
            {
                ILine cursorLine = Master.CursorLine;
                if (cursorLine == null)
                {
                    return null;
                }
                return cursorLine.CreateTransformedCopy(TransformToModel);
            }
        }

        public override Direction CursorDirection
        {
            get
            {
                return TransformToModel * Master.CursorDirection;
            }
        }

        public override IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>()
        {
            // CheckUpdate runs before anything is yielded; only this context can be yielded.
            CheckUpdate();
            TInteractionContext context = this as TInteractionContext;
            if (context != null)
            {
                yield return context;
            }
            yield break;
        }

        public override Matrix TransformToWindow
        {
            get
            {
                return TransformToSheet;
            }
        }

        public override Matrix TransformToContext
        {
            get
            {
                return TransformToModel;
            }
        }

        public override IPlane SketchingPlane
        {
            get
            {
                IPlane sketchingPlane = Master.SketchingPlane;
                if (sketchingPlane == null)
                {
                    return null;
                }
                // The sketching plane is taken from the master and moved into model coordinates.
                return sketchingPlane.CreateTransformedCopy(TransformToContext);
            }
        }

        public override IGraphics ActiveGraphics
        {
            get
            {
                // An identity transform needs no wrapper, so the view is returned directly.
                if (TransformToContext.IsIdentity)
                {
                    return Window.ActiveView;
                }
                return new TransformedGraphics(Window.ActiveView, this);
            }
        }

        public override RenderingMode EffectiveRenderingMode
        {
            get
            {
                // The cast throws if the window's active view is not a DrawingScene; the mode is
                // taken for the view at the start of the current path.
                return ((DrawingScene)Window.ActiveView).EffectiveViewRenderingMode(ActiveView);
            }
        }

        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch()
        {
            // The active datum is first converted into this context; a null CreateLayout on the
            // active tool counts as false, which gives a document sketch.
            return SketchHelper.DemandSketchCurveContainer(CurrentPart, ConvertToContext<IDatum>(Window.ActiveDatumForSketching), Window.ActiveTool.CreateLayout.GetValueOrDefault() ? OblaLio.Sketch.SketchCurveContainerType.Layout : OblaLio.Sketch.SketchCurveContainerType.Document, SketchingPlane);
        }

        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch(bool layoutCurve)
        {
            return SketchHelper.DemandSketchCurveContainer(CurrentPart, ConvertToContext<IDatum>(Window.ActiveDatumForSketching), layoutCurve ? OblaLio.Sketch.SketchCurveContainerType.Layout : OblaLio.Sketch.SketchCurveContainerType.Document, SketchingPlane);
        }

        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch(OblaLio.Sketch.SketchCurveContainerType type, bool ignoreActiveDatum)
        {
            // With ignoreActiveDatum set, no datum is passed at all.
            return SketchHelper.DemandSketchCurveContainer(CurrentPart, ignoreActiveDatum ? null : ConvertToContext<IDatum>(Window.ActiveDatumForSketching), type, SketchingPlane);
        }

        protected internal override IEnumerable<OblaLio.Sketch.ISketchCurveContainer> NonGeneratedActiveSketches
        {
            get
            {
                // No section sketches are passed here, while ActiveSketches includes them; the two
                // therefore differ only by section-driven sketches.
                return SketchHelper.GetActivePartSketches(CurrentPart, ConvertToContext<IDatum>(Window.ActiveDatumForSketching), SketchingPlane, EmptyList<ISectionSketch>.Default);
            }
        }

        public override ICollection<OblaLio.Sketch.ISketchCurveContainer> ActiveSketches
        {
            get
            {
                // The cast requires the helper's result to be an ICollection.
                return (ICollection<ISketchCurveContainer>)SketchHelper.GetActivePartSketches(CurrentPart, ConvertToContext<IDatum>(Window.ActiveDatumForSketching), SketchingPlane, (IEnumerable<ISectionSketch>)SectionSketches);
            }
        }

        public override IList<ISectionSketch> SectionSketches
        {
            get
            {
                // The master's section sketches are filtered through this context's source
                // conversion and copied into a new list on each read.
                return new List<ISectionSketch>(WalkFilterFromSource<ISectionSketch>((IEnumerable<ISectionSketch>)Master.SectionSketches));
            }
        }

        public override IEvalSpace Object
        {
            get
            {
                // The model-space root part is the evaluation space, and it is also the context
                // that derived values are remapped into.
                return ModelSpaceRootPart;
            }
        }

        public override OblaLio.UserInterface.Snap.ISnapManager SnapManager
        {
            get
            {
                if (Window.SnapManager == null)
                {
                    return null;
                }
                // Each read wraps the window's snap manager in a new transforming wrapper.
                return new TransformedSnapManager(Window.SnapManager, this);
            }
        }

        public override string ToString()
        {
            string ts = base.ToString();
            try
            {
                if (ModelSpaceRootPart != null)
                {
                    ts = ts + ", RootPartMaster=" + ((object)ModelSpaceRootPart).ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the root part is appended as text rather than thrown, so
                // ToString still returns a string.
                ts = ts + " " + ex.Message;
            }
            return ts;
        }

        public DrawingSheetContextKey Key
        {
            get
            {
                DrawingWindow activeWindow = Window;
                IPart modelSpaceRoot = ModelSpaceRootPart;
                // Unlike the sheet-only context, this key uses the model-space root part rather
                // than the sheet.
                return new DrawingSheetContextKey(activeWindow != null ? activeWindow.Id : -1, modelSpaceRoot?.Context.Document.RuntimeKey ?? default(RuntimeDocumentKey), modelSpaceRoot != null ? modelSpaceRoot.Id : ObjectId.Empty, GetType());
            }
        }

        public override IInteractionContext Parent
        {
            get
            {
                return Master;
            }
        }

        public override bool CreateViewOnlyCurves
        {
            get
            {
                return Window.ActiveTool.CreateViewOnlyCurves;
            }
        }

        public override IDerivedValue CurrentDerivedValue
        {
            get
            {
                // The sheet context's value, remapped from its context into this model context
                // (the inverse of the setter); null when it cannot be remapped.
                IDerivedValue masterValue = Master.CurrentDerivedValue;
                if (masterValue == null)
                    return null;
                // The reference test returns the very same copy for the same master value; failed
                // remaps are cached as null too. The initial empty pair never matches, because a
                // null master value returns earlier.
                if (lastDerivedValue.First == masterValue)
                    return lastDerivedValue.Second;
                IDerivedValue remapped = null;
                // The remap goes from the master's evaluation context to this one, and each
                // evaluation is moved with ConvertToContext.
                if (((ICopyRemappable<IDerivedObject>)masterValue).TryCreateRemappedCopy(((IEvaluation)Master.Object).Context, ((IEvaluation)Object).Context, (RemapEvaluation)((IEvaluation e) => this.ConvertToContext<IEvaluation>(e)), out IDerivedObject remappedCopy))
                    remapped = (IDerivedValue)remappedCopy;
                lastDerivedValue = new Pair<IDerivedValue, IDerivedValue>(masterValue, remapped);
                return remapped;
            }
            set
            {
                // The comparison reads the getter, which may remap and refresh the cache;
                // assigning the value the getter gives back changes nothing.
                if (value != CurrentDerivedValue)
                {
                    if (value == null)
                    {
                        Master.CurrentDerivedValue = null;
                        return;
                    }
                    // Remapping runs from this context back to the master's, with ConvertToSource
                    // and no assertion on invalid input.
                    if (((ICopyRemappable<IDerivedObject>)value).TryCreateRemappedCopy(((IEvaluation)Object).Context, ((IEvaluation)Master.Object).Context, (RemapEvaluation)((IEvaluation e) => this.ConvertToSource<IEvaluation>(e, false)), out IDerivedObject remappedCopy))
                    {
                        // When the remap fails, the master keeps its previous value and the setter
                        // gives no signal.
                        Master.CurrentDerivedValue = (IDerivedValue)remappedCopy;
                    }
                }
            }
        }
    }
}
