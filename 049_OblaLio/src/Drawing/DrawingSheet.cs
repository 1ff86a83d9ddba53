using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// The evaluated form of a DrawingSheetDef: one page of a drawing in a context. Size, rendering
    /// mode and creation version come from the definition; scale, format, detail settings, units,
    /// visual overrides and the paper space sketch curves are children of the sheet.
    /// </summary>
    public class DrawingSheet : Evaluation, IDrawingSheet, ISketch
    {
        private IAttributeTable cachedAttributeTable;
        private ObjectId lastGetAttributeTableUpdateState = ObjectId.Empty;

        #region Creation

        public static IDrawingSheet Create(IDrawing drawing)
        {
            Argument.IsNotNull("drawing", drawing);
            IDrawingSheet sheet = new DrawingSheetDef(drawing.Definition).GetEvaluation(drawing.Context);
            SheetScale.Create(sheet);
            return sheet;
        }

        protected internal DrawingSheet(IEvalContext context, DrawingSheetDef def) : base(context, def) { }

        public override IOccurrence CreateOccurrence(IInstance instance) { return null; }

        /// <summary>
        /// The box of a sheet of the given paper size, lying from the origin along X and Y.
        /// </summary>
        public static Box GetBoundingBox(Matrix trans, double width, double height)
        {
            Box box = Box.Empty + Point3D.Origin + new Point3D(width, height, 0);
            return trans * box;
        }

        #endregion

        #region Definition, parent, monikers

        public new IDrawingSheetDef Definition { get { return (IDrawingSheetDef)base.Definition; } }
        IHasVisualOverrideEvaluationDef IHasVisualOverrideEvaluation.Definition { get { return Definition; } }
        IEvalSpaceDef IEvalSpace.Definition { get { return Definition; } }
        ISketchDef ISketch.Definition { get { return (ISketchDef)base.Definition; } }
        ISketchCurveContainerDef ISketchCurveContainer.Definition { get { return (ISketchCurveContainerDef)base.Definition; } }

        public new IDrawing Parent { get { return (IDrawing)base.Parent; } }
        IRootEvaluation IEvalSpace.Parent
        {
            get { return (IRootEvaluation)base.Parent; }
            set { base.Parent = value; }
        }

        public new IMoniker<IDrawingSheet> Moniker { get { return GetMoniker<IDrawingSheet>(Context); } }
        public new IMoniker<IDrawingSheet> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IDrawingSheet>(sourceContext); }

        IMoniker<IEvalSpace> IEvalSpace.Moniker { get { return GetMoniker<IEvalSpace>(Context); } }
        IMoniker<IEvalSpace> IEvalSpace.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IEvalSpace>(sourceContext); }
        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.Moniker { get { return GetMoniker<IEvalSpace>(Context); } }
        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IEvalSpace>(sourceContext); }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker { get { return GetMoniker<IFramedEvaluation>(Context); } }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFramedEvaluation>(sourceContext); }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker { get { return GetMoniker<IFramedEvaluation>(Context); } }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFramedEvaluation>(sourceContext); }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return GetMoniker<IPlanarEvaluation>(Context); } }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IPlanarEvaluation>(sourceContext); }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker { get { return GetMoniker<IPlanarEvaluation>(Context); } }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IPlanarEvaluation>(sourceContext); }

        IMoniker<ISketch> ISketch.Moniker { get { return GetMoniker<ISketch>(Context); } }
        IMoniker<ISketch> ISketch.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ISketch>(sourceContext); }
        IMoniker<ISketch> IHasMoniker<ISketch>.Moniker { get { return GetMoniker<ISketch>(Context); } }
        IMoniker<ISketch> IHasMoniker<ISketch>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ISketch>(sourceContext); }

        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.Moniker { get { return GetMoniker<ISketchCurveContainer>(Context); } }
        IMoniker<ISketchCurveContainer> IHasMoniker<ISketchCurveContainer>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ISketchCurveContainer>(sourceContext); }

        public BuildVersion.MajorReleaseVersions CreatedInVersion { get { return ((DrawingSheetDef)base.Definition).CreatedInVersion; } }

        #endregion

        #region Views, label, index

        public IEnumerable<IDrawingView> Views { get { return GetChildren<IDrawingView>(); } }

        public IEnumerable<IDrawingView> VisibleViews
        {
            get
            {
                foreach (IDrawingView view in Views)
                    if (AppearanceHelper.IsVisible(view, this))
                        yield return view;
            }
        }

        public IEnumerable<IDrawingView> VisibleThenBlankedViews
        {
            get
            {
                List<IDrawingView> blanked = new List<IDrawingView>();
                foreach (IDrawingView view in Views)
                {
                    if (AppearanceHelper.IsVisible(view, this))
                        yield return view;
                    else
                        blanked.Add(view);
                }
                foreach (IDrawingView view in blanked)
                    yield return view;
            }
        }

        /// <summary>
        /// A deleted view leaves the sheet's child list; the sheet is marked modified so that its
        /// scene and caches are built again.
        /// </summary>
        public void OnDrawingViewDeleted(object sender, SubjectEventArgs<IDrawingView> e)
        {
            if (!IsDeleted)
                SetModified();
        }

        public int Index
        {
            get
            {
                IDrawing drawing = Parent;
                return drawing == null ? -1 : drawing.Sheets.IndexOf(this);
            }
        }

        public string Label { get { return (Index + 1).ToString(CultureInfo.CurrentCulture); } }

        public ICollection<IPart> RootPartMasters
        {
            get
            {
                List<IPart> masters = new List<IPart>();
                foreach (IDrawingView view in Views)
                {
                    IPart master = view.RootPartMaster;
                    if (master != null && !masters.Contains(master))
                        masters.Add(master);
                }
                return masters;
            }
        }

        public bool TryGetPart(out IPart part)
        {
            part = null;
            foreach (IPart master in RootPartMasters)
            {
                part = master;
                return true;
            }
            return false;
        }

        public ICollection<IPatternBase> Patterns { get { return GetChildren<IPatternBase>(); } }

        public ICenterLinesTable CenterLinesTable { get { return CollectionHelper.GetFirstMember(GetChildren<ICenterLinesTable>()); } }

        public RenderingMode? RenderingMode
        {
            get { return Definition.RenderingMode; }
            set { Definition.RenderingMode = value; }
        }

        #endregion

        #region Paper size and orientation

        public double Width { get { return Definition.Width; } }

        public double Height { get { return Definition.Height; } }

        public StandardSheetOrientation Orientation
        {
            get { return Width >= Height ? StandardSheetOrientation.Landscape : StandardSheetOrientation.Portrait; }
        }

        /// <summary>
        /// A sheet whose format is of another size loses the format when clearFormatIfNeeded is
        /// true; otherwise the change is refused with an InvalidOperationException.
        /// </summary>
        public void SetSize(double width, double height, bool allSheets, bool clearFormatIfNeeded)
        {
            foreach (IDrawingSheet target in TargetSheets(allSheets))
            {
                DrawingSheet sheet = target as DrawingSheet;
                if (sheet == null)
                    continue;
                IDrawingSheet formatSheet;
                if (sheet.TryGetFormat(out formatSheet) && formatSheet != null
                    && !(Accuracy.EqualLengths(formatSheet.Width, width) && Accuracy.EqualLengths(formatSheet.Height, height)))
                {
                    if (!clearFormatIfNeeded)
                        throw new InvalidOperationException();
                    sheet.RemoveFormat();
                }
                sheet.Definition.Width = width;
                sheet.Definition.Height = height;
            }
        }

        public void SetOrientation(StandardSheetOrientation orientation, bool allSheets, bool clearFormatIfNeeded)
        {
            foreach (IDrawingSheet target in TargetSheets(allSheets))
            {
                if (target.Orientation == orientation)
                    continue;
                target.SetSize(target.Height, target.Width, false, clearFormatIfNeeded);
            }
        }

        private IEnumerable<IDrawingSheet> TargetSheets(bool allSheets)
        {
            if (!allSheets || Parent == null)
                return new IDrawingSheet[] { this };
            return new List<IDrawingSheet>(Parent.Sheets);
        }

        #endregion

        #region Format

        public bool TryGetFormatOverlay(out IFormatOverlay formatOverlay)
        {
            formatOverlay = CollectionHelper.GetFirstMember(GetChildren<IFormatOverlay>());
            return formatOverlay != null;
        }

        public bool TryGetFormat(out IDrawingSheet formatSheet)
        {
            IFormatOverlay formatOverlay;
            formatSheet = TryGetFormatOverlay(out formatOverlay) ? ((IDrawingOverlay)formatOverlay).Source : null;
            return formatSheet != null;
        }

        public IDrawingSheet Format
        {
            get
            {
                IDrawingSheet formatSheet;
                TryGetFormat(out formatSheet);
                return formatSheet;
            }
        }

        public bool HasFormat
        {
            get
            {
                IFormatOverlay formatOverlay;
                return TryGetFormatOverlay(out formatOverlay);
            }
        }

        public bool HasFormatLoaded
        {
            get
            {
                IDrawingSheet formatSheet;
                return TryGetFormat(out formatSheet);
            }
        }

        private void RemoveFormat()
        {
            foreach (IFormatOverlay overlay in new List<IFormatOverlay>(GetChildren<IFormatOverlay>()))
                overlay.Delete();
        }

        public void SetFormat(IPart rootPart, IDrawingSheet formatSheet, SetFormatOption allSheets, bool resetSize, bool copyBoms, bool copyViews)
        {
            bool viewsCopied, hasAutoScaleViews;
            IPart rootPartUsed;
            SetFormat(rootPart, formatSheet, allSheets, resetSize, copyBoms, copyViews, out viewsCopied, out hasAutoScaleViews, out rootPartUsed);
        }

        /// <summary>
        /// Replaces the format overlay of this sheet (or of every sheet, or of every sheet whose
        /// size differs from the format, as allSheets says) with one showing formatSheet; a null
        /// formatSheet only removes the format. With resetSize the sheets take the format's size.
        /// </summary>
        public void SetFormat(IPart rootPart, IDrawingSheet formatSheet, SetFormatOption allSheets, bool resetSize, bool copyBoms, bool copyViews, out bool viewsCopied, out bool hasAutoScaleViews, out IPart rootPartUsed)
        {
            viewsCopied = false;
            hasAutoScaleViews = false;
            rootPartUsed = rootPart;
            if (rootPartUsed == null)
                TryGetPart(out rootPartUsed);

            List<IDrawingSheet> targets = new List<IDrawingSheet>();
            if (allSheets == SetFormatOption.CurrentSheet || Parent == null)
                targets.Add(this);
            else
            {
                foreach (IDrawingSheet sheet in Parent.Sheets)
                {
                    if (allSheets == SetFormatOption.AllSheetsIfSizesDiffer && sheet != this && formatSheet != null
                        && Accuracy.EqualLengths(sheet.Width, formatSheet.Width) && Accuracy.EqualLengths(sheet.Height, formatSheet.Height))
                        continue;
                    targets.Add(sheet);
                }
            }

            foreach (IDrawingSheet target in targets)
            {
                DrawingSheet sheet = target as DrawingSheet;
                if (sheet == null)
                    continue;
                sheet.RemoveFormat();
                if (formatSheet == null)
                    continue;
                if (resetSize)
                {
                    sheet.Definition.Width = formatSheet.Width;
                    sheet.Definition.Height = formatSheet.Height;
                }
                FormatOverlay.Create(sheet, formatSheet);
            }
        }

        /// <summary>
        /// This sheet followed by its format sheet and the format's own formats.
        /// </summary>
        public ICollection<IDrawingSheet> DisplayedSheets
        {
            get
            {
                List<IDrawingSheet> sheets = new List<IDrawingSheet>();
                IDrawingSheet sheet = this;
                while (sheet != null && !sheets.Contains(sheet))
                {
                    sheets.Add(sheet);
                    IDrawingSheet formatSheet;
                    sheet = sheet.TryGetFormat(out formatSheet) ? formatSheet : null;
                }
                return sheets;
            }
        }

        #endregion

        #region Scale

        public ISheetScale Scaling { get { return CollectionHelper.GetFirstMember(GetChildren<ISheetScale>()); } }

        private ISheetScale DemandScaling { get { return Scaling ?? SheetScale.Create(this); } }

        public double Scale
        {
            get { ISheetScale scaling = Scaling; return scaling == null ? 1.0 : scaling.Scale; }
            set { DemandScaling.Scale = value; }
        }

        public string ScaleText
        {
            get { ISheetScale scaling = Scaling; return scaling == null ? null : scaling.ScaleText; }
            set { DemandScaling.ScaleText = value; }
        }

        public IScaleFormat ScaleFormat
        {
            get { ISheetScale scaling = Scaling; return scaling == null ? null : scaling.ScaleFormat; }
            set { DemandScaling.ScaleFormat = value; }
        }

        public bool ScaleNeverSet
        {
            get { ISheetScale scaling = Scaling; return scaling == null || scaling.ScaleNeverSet; }
            set { DemandScaling.ScaleNeverSet = value; }
        }

        public IList<Pair<double, IScaleFormat>> RecentScales
        {
            get { ISheetScale scaling = Scaling; return scaling == null ? new List<Pair<double, IScaleFormat>>() : scaling.RecentScales; }
        }

        public void PurgeRecentScales()
        {
            ISheetScale scaling = Scaling;
            if (scaling != null)
                scaling.PurgeRecentScales();
        }

        #endregion

        #region Detail settings and units

        public IOverrideDetailSettings DetailSettings { get { return CollectionHelper.GetFirstMember(GetChildren<IOverrideDetailSettings>()); } }

        public IOverrideDetailSettings DemandSettings { get { return DetailSettings ?? OverrideDetailSettings.Create(this); } }

        IDetailSettings IHasDetailSettings.DetailSettings { get { return DetailSettings; } }
        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings { get { return DetailSettings; } }
        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings { get { return DemandSettings; } }

        public IOverrideUnits OverrideUnitsEval { get { return CollectionHelper.GetFirstMember(GetChildren<IOverrideUnits>()); } }

        public IOverrideUnits DemandOverrideUnitsEval { get { return OverrideUnitsEval ?? OverrideUnits.Create(this); } }

        public IOverrideUnits GetUnitsEval { get { return OverrideUnitsEval; } }
        public IOverrideUnits DemandUnitsEval { get { return DemandOverrideUnitsEval; } }

        IObjectUnits IHasEvaluationWithUnits.GetUnitsEval { get { return OverrideUnitsEval; } }
        IObjectUnits IHasEvaluationWithUnits<IObjectUnits>.GetUnitsEval { get { return OverrideUnitsEval; } }
        IObjectUnits IHasEvaluationWithUnits<IObjectUnits>.DemandUnitsEval { get { return DemandOverrideUnitsEval; } }

        #endregion

        #region Sheet properties

        public object GetProperty(DrawingSheetField field)
        {
            switch (field)
            {
                case DrawingSheetField.Scale:
                    return ScaleText;
                case DrawingSheetField.Units:
                    IOverrideUnits units = OverrideUnitsEval;
                    return units == null ? null : units.Units;
                case DrawingSheetField.SheetNumber:
                    return Index + 1;
                case DrawingSheetField.TotalSheetCount:
                    return Parent == null ? 1 : Parent.Sheets.Count;
                case DrawingSheetField.PaperSize:
                    return new Pair<double, double>(Width, Height);
                case DrawingSheetField.PaperFormat:
                    return Format;
                case DrawingSheetField.SheetModel:
                    IPart part;
                    return TryGetPart(out part) ? part : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the scale is set through a field; the other fields follow the sheet.
        /// </summary>
        public void SetProperty(DrawingSheetField field, object value)
        {
            switch (field)
            {
                case DrawingSheetField.Scale:
                    ScaleText = value as string;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public ICollection<IEvaluation> GetDeterminants(DrawingSheetField field)
        {
            List<IEvaluation> determinants = new List<IEvaluation>();
            switch (field)
            {
                case DrawingSheetField.Scale:
                    if (Scaling != null)
                        determinants.Add(Scaling);
                    break;
                case DrawingSheetField.Units:
                    if (OverrideUnitsEval != null)
                        determinants.Add(OverrideUnitsEval);
                    break;
                case DrawingSheetField.SheetModel:
                    foreach (IDrawingView view in Views)
                        determinants.Add(view);
                    break;
                case DrawingSheetField.TotalSheetCount:
                    if (Parent != null)
                        determinants.Add(Parent);
                    break;
            }
            determinants.Add(this);
            return determinants;
        }

        #endregion

        #region Visual overrides

        /// <summary>
        /// Kept per definition update state, as the presentation keeps its table: the first
        /// attribute table child of the sheet, or null when there is none.
        /// </summary>
        public IAttributeTable AttributeTable
        {
            get
            {
                ObjectId updateState = base.Definition.UpdateState;
                if (updateState == lastGetAttributeTableUpdateState)
                    return cachedAttributeTable;
                lastGetAttributeTableUpdateState = updateState;
                if (cachedAttributeTable != null && !cachedAttributeTable.IsDeleted)
                {
                    IDefinition definition = cachedAttributeTable.Definition;
                    if (definition != null && definition.ParentId == Id)
                        return cachedAttributeTable;
                }
                cachedAttributeTable = CollectionHelper.GetFirstMember(GetChildren<IAttributeTable>());
                return cachedAttributeTable;
            }
        }

        public IAttributeTable DemandAttributeTable()
        {
            IAttributeTable table = AttributeTable;
            if (table != null)
                return table;
            return OblaLio.AttributeTable.Create(this);
        }

        public IUpdateState OverrideUpdateState { get { return UpdateState; } }

        public IHasVisualOverrideEvaluation OverrideEvaluation { get { return this; } }

        public void RemoveOverride(IHasLayer layered)
        {
            IAttributeTable table = AttributeTable;
            if (table == null)
                return;
            foreach (IAttribute attribute in new List<IAttribute>(table[layered]))
                table.Remove(layered, attribute);
        }

        public void SetVisibleOverride(IHasVisibility eval, bool? visibility)
        {
            SetVisibility(eval, visibility);
        }

        /// <summary>
        /// A view-specific override is kept under the path of the object within its view.
        /// </summary>
        public void SetViewSpecificVisibleOverride(IHasVisibility eval, bool? visibility)
        {
            SetVisibility(eval, visibility);
        }

        private void SetVisibility(IHasVisibility eval, bool? visibility)
        {
            if (visibility == null)
            {
                IAttributeTable table = AttributeTable;
                VisibilityAttribute current;
                if (table != null && (current = table.GetAttribute<VisibilityAttribute>(eval)) != null)
                    table.Remove(eval, current);
                return;
            }
            DemandAttributeTable().SetAttribute(eval, VisibilityAttribute.Create(visibility));
        }

        public bool? GetVisibleOverride(IHasVisibility eval, out bool foundInTable)
        {
            IAttributeTable table = AttributeTable;
            VisibilityAttribute attribute = table == null ? null : table.GetAttribute<VisibilityAttribute>(eval);
            foundInTable = attribute != null;
            return foundInTable ? attribute.IsVisible : null;
        }

        public bool? GetVisibleOverride(IHasVisibility eval, OverrideType overrideType, out bool foundInTable)
        {
            return GetVisibleOverride(eval, out foundInTable);
        }

        public IEnumerable<Tuple<IHasVisibility, bool?>> GetVisibleOverrides(ICollection<IHasVisibility> masters, IList<IInstance> path, OverrideType overrideType)
        {
            IAttributeTable table = AttributeTable;
            if (table == null)
                yield break;
            IDictionary<IHasVisibility, VisibilityAttribute> found = table.GetAttributesForPath<IHasVisibility, VisibilityAttribute>(path);
            foreach (IHasVisibility master in masters)
            {
                VisibilityAttribute attribute;
                if (found != null && found.TryGetValue(master, out attribute) && attribute != null)
                    yield return Tuple.Create(master, attribute.IsVisible);
            }
        }

        public ViewSpecificOverrideState GetAllViewSpecificOverrideTypes(IHasVisibility layered)
        {
            bool found;
            bool? visible = GetVisibleOverride(layered, OverrideType.ViewSpecific, out found);
            if (!found || visible == null)
                return ViewSpecificOverrideState.NotOverridden;
            return visible.Value ? ViewSpecificOverrideState.ForceVisible : ViewSpecificOverrideState.Blanked;
        }

        /// <summary>
        /// Face colours belong to the model's own appearance; a sheet keeps none of its own.
        /// </summary>
        public bool TryGetBodyFaceColorOverrideTable(IEvaluation body, out IDictionary<OblaLio.Modeler.IFace, IColor> table)
        {
            table = null;
            return false;
        }

        #endregion

        #region Sheet plane and sketch

        public IPlane Plane { get { return OblaLio.Geometry.Plane.PlaneXY; } }

        public bool IsPlaneImmutable { get { return true; } }

        public IFrame Frame { get { return OblaLio.Geometry.Frame.World; } }

        public Point3D ToSheet(ILine ray)
        {
            ICurveEvaluation hit = OblaLio.Geometry.Plane.IntersectPlaneAndLine(Plane, ray);
            return hit == null ? ray.Origin : hit.Point;
        }

        public Point3D ProjectPoint(Point3D point) { return new Point3D(point.X, point.Y, 0); }

        public bool ContainsPoint(Point3D point) { return Accuracy.LengthIsZero(point.Z); }

        public Box GetBoundingBox(Matrix trans) { return GetBoundingBox(trans, Width, Height); }

        public ISketch PaperSpaceSketch { get { return this; } }

        public bool AddLayoutCurves { get; set; }

        public bool IsDraftingSketch { get { return true; } }
        public bool IsDCubedSketch { get { return false; } }
        public SketchCurveContainerType GetSketchType { get { return SketchCurveContainerType.Drafting; } }
        public bool CanOnlyHaveSketchCurves { get { return false; } }
        public IList<ISketchCurve> SketchCurves { get { return GetChildren<ISketchCurve>(); } }
        public bool UsableForGeometry { get { return false; } }
        public bool HasAnySketchCurves { get { return SketchCurves.Count > 0; } }
        public bool HasAnyPenStrokes { get { return GetChildren<IPenStroke>().Count > 0; } }
        public IDCMProviderProxy DCMProviderProxy { get { return null; } }

        /// <summary>
        /// The sheet's own curves first, then those of the sketch containers of its views.
        /// </summary>
        public IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkAllSketchCurves(bool includeHiddenViews, bool includeHiddenSheetCurves, IHostWindow window)
        {
            List<ISketchCurve> sheetCurves = new List<ISketchCurve>();
            foreach (ISketchCurve curve in SketchCurves)
                if (includeHiddenSheetCurves || AppearanceHelper.IsVisible(curve, this))
                    sheetCurves.Add(curve);
            yield return new Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>(this, sheetCurves);

            foreach (IDrawingView view in includeHiddenViews ? Views : VisibleViews)
                foreach (ISketchCurveContainer container in view.GetChildren<ISketchCurveContainer>())
                    yield return new Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>(container, container.SketchCurves);
        }

        /// <summary>
        /// Sheets cannot be transformed or scaled.
        /// </summary>
        void ITransformable.Transform(Matrix transform) { throw new NotSupportedException(); }

        void IScalable.Scale(NonUniformScale scale) { throw new NotSupportedException(); }

        #endregion

        #region Selection

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay) { return hit; }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        /// <summary>
        /// The sheet itself is picked through its views, annotations and curves, so it gives no
        /// hits of its own.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay) { return null; }

        #endregion
    }
}
