/*
 * A drawing-sheet context that works only in the flat space of the sheet itself. Evaluations
 * defined in model space are turned into default (null for reference types) in both directions,
 * and all other evaluations pass through unchanged. Both transforms are identity, so sheet,
 * context and window coordinates are the same. Sketch requests always resolve to the sheet itself
 * when the sheet is a sketch. The current derived value is read from and written to the window
 * directly, with no remapping.
 */
namespace OblaLio.Drawing
{
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using OblaLio.Collections;
    using OblaLio.Numeric;

    internal sealed class DrawingSheet2DOnlyContext : DrawingSheetContextBase, IDrawingSheet2DOnlyContext, IContextWithinDrawingSheet, IInteractionContext, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider, IHasSelection, IHasUnits, IDebugPrint, IDebugToString, INativeSpaceInteractionContext
    {
        protected override void DebugDumpAppend(StringBuilder sb, string prefix)
        {
        }

        public DrawingSheet2DOnlyContext(DrawingSheetContext parentContext)
          : base(parentContext)
        {
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected override TEvaluation ConvertFromSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            // Only the model-space test decides the result; no coordinate mapping is needed
            // because the context transform is identity.
            return DrawingSheetContextHelper.IsDefinedInModelSpace(eval) ? default(TEvaluation) : eval;
        }

        protected override TEvaluation ConvertToSource<TEvaluation>(TEvaluation eval, bool assertOnInvalid)
        {
            return DrawingSheetContextHelper.IsDefinedInModelSpace(eval) ? default(TEvaluation) : eval;
        }

        public override IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>()
        {
            // CheckUpdate runs before anything is yielded, so a caller always walks an up-to-date
            // context; only this context can be yielded, never a child.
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
                return Matrix.Identity;
            }
        }

        public override Matrix TransformToContext
        {
            get
            {
                return Matrix.Identity;
            }
        }

        public override IPlane SketchingPlane
        {
            get
            {
                // The section plane is offered only while a section is shown, sketching is not on
                // a part, and that plane coincides with the XY plane of the sheet; otherwise there
                // is no sketching plane.
                if (Window.ShowSection && !Window.SketchingOnPart && Plane.Coincident(Window.SectionPlane, Plane.PlaneXY))
                {
                    return Window.SectionPlane;
                }
                return null;
            }
        }

        public override IGraphics ActiveGraphics
        {
            get
            {
                return Window.ActiveView;
            }
        }

        public override RenderingMode EffectiveRenderingMode
        {
            get
            {
                // Reading this property always throws, so callers must not ask this context for a
                // rendering mode.
                throw new NotSupportedException();
            }
        }

        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch()
        {
            // All three overloads ignore their arguments; the as-cast gives null when the sheet is
            // not a sketch.
            return Sheet as ISketch;
        }

        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch(bool layoutCurve)
        {
            return Sheet as ISketch;
        }

        public override OblaLio.Sketch.ISketchCurveContainer DemandSketch(OblaLio.Sketch.SketchCurveContainerType type, bool ignoreActiveDatum)
        {
            return Sheet as ISketch;
        }

        protected internal override IEnumerable<OblaLio.Sketch.ISketchCurveContainer> NonGeneratedActiveSketches
        {
            get
            {
                return ActiveSketches;
            }
        }

        public override ICollection<OblaLio.Sketch.ISketchCurveContainer> ActiveSketches
        {
            get
            {
                ISketch sketch = Sheet as ISketch;
                if (sketch == null)
                {
                    return EmptyCollection<ISketchCurveContainer>.Default;
                }
                // With no sketching plane, the sheet sketch is always active; with one, only a
                // sketch whose plane coincides with it.
                if (SketchingPlane == null || Plane.Coincident(SketchingPlane, sketch.Plane))
                {
                    return CollectionHelper.Collection<ISketchCurveContainer>(sketch);
                }
                return EmptyCollection<ISketchCurveContainer>.Default;
            }
        }

        public override IList<ISectionSketch> SectionSketches
        {
            get
            {
                return EmptyList<ISectionSketch>.Default;
            }
        }

        public DrawingSheetContextKey Key
        {
            get
            {
                DrawingWindow activeWindow = Window;
                IDrawingSheet sheet = Sheet;
                // A missing window gives -1, and a missing sheet gives the default runtime key and
                // ObjectId.Empty; the concrete type is part of the key, so different context
                // classes on one sheet get distinct keys.
                return new DrawingSheetContextKey(activeWindow != null ? activeWindow.Id : -1, sheet?.Context.Document.RuntimeKey ?? default(RuntimeDocumentKey), sheet != null ? sheet.Id : ObjectId.Empty, GetType());
            }
        }

        public override OblaLio.UserInterface.IInteractionContext Parent
        {
            get
            {
                // The cast throws if the master is not a DrawingSheetContext.
                return (DrawingSheetContext)Master;
            }
        }

        public override bool CreateViewOnlyCurves
        {
            get
            {
                return false;
            }
        }

        public override IDerivedValue CurrentDerivedValue
        {
            get
            {
                return Window.CurrentDerivedValue;
            }
            set
            {
                Window.CurrentDerivedValue = value;
            }
        }
    }
}
