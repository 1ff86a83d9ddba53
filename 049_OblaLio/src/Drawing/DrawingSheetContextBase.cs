using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

namespace OblaLio.Drawing
{
    internal abstract class DrawingSheetContextBase : ConvertingSelectionBase, IInteractionContext, IHasPresentation, INominalBodyCreationContext,IHasVisualOverrideProvider
    {
        private readonly DrawingWindow window;
        private readonly IDrawingSheet sheet;

        protected DrawingSheetContextBase(DrawingWindow window, IDrawingSheet sheet) : base(OblaLio.Presentation.GetPresentation(sheet))
        {
            this.window = window;
            this.sheet = sheet;
        }

        protected DrawingSheetContextBase(DrawingSheetContextBase masterContext) : base(masterContext)
        {
            this.window = masterContext.window;
            this.sheet = masterContext.sheet;
        }

        /// <summary>
        /// Asserts that the condition holds; in debug builds only.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        protected static void DebugAssertIfNot(bool condition)
        {
            System.Diagnostics.Debug.Assert(condition);
        }


        public abstract IInteractionContext Parent
        {
            get;
        }

        public TInteractionContext GetParent<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            return NativeContextHelper.GetParent<TInteractionContext>(this);
        }

        public abstract Matrix TransformToWindow
        {
            get;
        }

        public abstract Matrix TransformToContext
        {
            get;
        }

        protected override IHasSelection SourceSelection
        {
            get { return window.WindowContext;}
        }


        protected DrawingWindow Window
        {
            get {return window;}
        }

        public IDrawingSheet Sheet
        {
            get {return sheet;}
        }

        protected bool SelectableInContext(SelectionPoint sel)
        {
            if (sel.IsEmpty)
                return true;
            return base.SelectableInContext(sel.Target);
        }

        public virtual IEvalSpace Object
        {
            get { return sheet;}
        }

        public IUnits Units
        {
            get { return DocumentUnitHelper.GetUnits(sheet);}
        }

        public IUnits UnitsSecondary
        {
            get {return DocumentUnitHelper.GetUnitsSecondary(sheet);}
        }

        public virtual ICursorRay CursorRay
        {
            get
            {
                if (window == null)
                    return null;
                GraphicsScene scene = window.ActiveView;
                if (scene == null)
                    return null;
                return scene.CursorRay;
            }
        }

        public virtual ILine CursorLine
        {
            get
            {
                if (window == null)
                    return null;
                GraphicsScene scene = window.ActiveView;
                if (scene == null)
                    return null;
                return scene.CursorLine;
            }
        }

        public virtual Direction CursorDirection
        {
            get
            {
                if (window == null)
                    return -Direction.DirZ;
                GraphicsScene scene = window.ActiveView;
                if (scene == null)
                    return -Direction.DirZ;
                return scene.CursorDirection;
            }
        }

        public IDatum ActiveDatumForSketching
        {
            get { return null;}
        }

        public ICollection<IPlane> DefaultSketchingPlanes
        {
            get { return CollectionHelper.Collection<IPlane>(Plane.PlaneXY.CreateTransformedCopy(TransformToContext));}
        }

        public abstract IPlane SketchingPlane
        {
            get;
        }

        public bool ModelIsEmptyForDefaultPlanes
        {
            get { return !Sheet.VisibleViews.Any();}
        }

        public abstract IGraphics ActiveGraphics
        {
            get;
        }

        public abstract RenderingMode EffectiveRenderingMode
        {
            get;
        }

        public IList<ISketchCurve> CurvesInActiveSketches
        {
            get
            {
                IList<ISketchCurve> curves = SketchHelper.GetCurvesInActiveSketches(ActiveSketches, SketchingPlane);
                if (curves == null)
                    return null;
                var result = new List<ISketchCurve>();
                foreach (var curve in curves)
                {
                    var parent = ((IEvaluation)curve).GetParent<INominalBody>();
                    if (parent == null || parent.IsVisible(Window.VisualOverrides))
                        result.Add(curve);
                }
                return result;
            }
        }

        public IEnumerable<ISketchCurve> NonGeneratedCurvesInActiveSketches
        {
            get
            {
                var curves = SketchHelper.GetCurvesInActiveSketches(NonGeneratedActiveSketches, SketchingPlane);
                if (curves == null)
                    yield break;
                foreach (var curve in curves)
                {
                    if (!curve.IsGeneratedCurve)
                        yield return curve;
                }
            }
        }

        public abstract ISketchCurveContainer DemandSketch();

        public abstract ISketchCurveContainer DemandSketch(bool layoutCurve);

        public abstract ISketchCurveContainer DemandSketch(SketchCurveContainerType type, bool ignoreActiveDatum);

        /// <summary>
        /// Gets the collection of embedded sketches that are active.
        /// </summary>
        public abstract ICollection<ISketchCurveContainer> ActiveSketches
        {
            get;
        }

        /// <summary>
        /// Implementors should return all active sketches which are not derived from generated curves.
        /// This is used to prevent sketch requests from changing the locations of rendering planes.
        /// </summary>
        protected internal abstract IEnumerable<ISketchCurveContainer> NonGeneratedActiveSketches
        {
            get;
        }

        public abstract IList<ISectionSketch> SectionSketches
        {
            get;
        }

        public virtual ISnapManager SnapManager
        {
            get { return window.SnapManager;}
        }

        public ModificationOptions ModificationOptions
        {
            get {return window.ModificationOptions;}
            set {window.ModificationOptions = value;}
        }

        public override IHasVisualOverride VisualOverrides
        {
            get
            {
                if (sheet == null || sheet.IsDeleted)
                    return null;
                return sheet;
            }
        }

        public override string ToString()
        {
            if (IsDisposed)
                return base.ToString() + ", window: " + window + " - Disposed!";

            return base.ToString() + ", window: " + window;
        }

        /// <summary>
        /// Walk upwards in the heirarchy of contexts, returning those that are assignable to TInteractionContext
        /// </summary>
        public abstract IEnumerable<TInteractionContext> WalkContexts<TInteractionContext>() where TInteractionContext : class, IInteractionContext;

        public abstract bool CreateViewOnlyCurves
        {
            get;
        }

        public abstract IDerivedValue CurrentDerivedValue
        {
            get;
            set;
        }

#if DEBUG || DEBUG_PRINT_BASIC
        public void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = String.Empty;
            if (label == null)
                label = String.Empty;

            sb.Append(prefix);
            if (!String.IsNullOrEmpty(label))
                sb.Append(label);
            sb.Append(ToString());
            sb.Append(": ");

            var newprefix = prefix + new string(' ',4);
            DebugDumpAppend(sb, newprefix);
        }

        protected abstract void DebugDumpAppend(StringBuilder sb, string prefix);

        public string DebugToString()
        {
            var sb = new StringBuilder();
            DebugDump(sb, String.Empty, String.Empty);
            return sb.ToString();
        }

        public void DebugWrite()
        {
        }
#endif
    }
}
