/*
 * Handles mouse input for placing new barcode labels and moving existing ones in an interaction
 * window. Pressing on a preselected barcode label creates an AnnotationDragger. Each mouse move
 * then applies a drag command, measured in the label's own plane, and the drag is committed when
 * it ends. A click away from any label projects the cursor onto the annotation plane and creates a
 * label through a ModifyAnnotationCommand, built from the static Type, ShowText, CheckDigitMethod,
 * Width, Height and Data settings. Between clicks, mouse moves track the cursor point and decide
 * whether Render draws a floating preview barcode there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Commands;
using OblaLio.Geometry;
using System.Linq;
using OblaLio.Annotations;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class BarcodeLabelInteractionHandler : AbstractInteractionHandler, IClickInteractionHandler, IMultipleClickInteractionHandler
    {
        /// <summary>
        /// Set by MouseDown only when the press lands on a preselected barcode label; MouseMoved
        /// and EndDrag act only while it is non-null.
        /// </summary>
        private IVectorDragger dragger;
        /// <summary>
        /// StartPoint and EndPoint are both points in the preselected label's plane, so their
        /// difference is a drag vector within that plane.
        /// </summary>
        Point3D StartPoint;
        Point3D EndPoint;
        /// <summary>
        /// These static settings are shared by every handler instance; null means use the default,
        /// which is CODE_128 for Type, true for ShowText and the enum's default value for
        /// CheckDigitMethod.
        /// </summary>
        internal static BarcodeType? Type { get; set; }
        internal static CheckDigitMethod? CheckDigitMethod { get; set; }
        internal static string Data { get; set; }
        internal static double? ModuleWidth { get; set; }
        internal static double? Height { get; set; }
        internal static bool? ShowText { get; set; }
        public BarcodeLabelInteractionHandler(IInteractionWindow window) : base(window)
        {
        }

        public override void MouseDown(ILine cursorRay)
        {
            // Releases any dragger left from an earlier press so a new press never drives a stale
            // one.
            dragger.DisposeIfPossible();
            dragger = null;

            if (CurrentContext.Preselection is IBarcodeLabel && TryGetPointFromCursorUsingPreselectedBarcodeLabel(cursorRay, out StartPoint))
            {
                
                dragger = new AnnotationDragger(Window, new IBarcodeLabel[] { CurrentContext.Preselection as IBarcodeLabel }, null, null);
            }
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            // Returning false when no drag is active, or when the ray misses the label plane,
            // reports the move as not handled.
            if (dragger != null && dragger is AnnotationDragger)
            {

                if (!TryGetPointFromCursorUsingPreselectedBarcodeLabel(cursorRay, out EndPoint))
                    return false;

                // The vector is measured from the press point, not from the previous move: a press
                // at (0,0,0) followed by moves to (1,0,0) and then (3,0,0) passes (1,0,0) and then
                // (3,0,0) to Drag.
                Vector dragVector = EndPoint - StartPoint;

                Window.Session.ApplyCommand(dragger.Drag(dragVector));

                return true;
            }
            return false;
        }

        public override void EndDrag(ILine cursorRay)
        {
            if (dragger != null)
            {
                // Commits the commands applied during the drag as one completed command, then
                // disposes and clears the dragger so later moves do nothing.
                Window.Session.CompleteCommand(false, false);
                dragger.DisposeIfPossible();
                dragger = null;
            }
        }

        /// <summary>
        /// OnMouseMove sets this to false while the cursor is over a barcode label, so Render draws
        /// no preview on top of an existing label.
        /// </summary>
        bool renderBarcodePreview = true;

        public void StartClick(ILine cursorRay)
        {
            // A click on an existing label adds it to the current selection instead of creating a
            // new label.
            if (CurrentContext.Preselection is IBarcodeLabel && TryGetPointFromCursorUsingPreselectedBarcodeLabel(cursorRay, out StartPoint))
            {
                var newSelection = new List<IEvaluation>(CurrentContext.Selection);
                newSelection.Add(CurrentContext.Preselection);
                // Selection validation is suspended only for this assignment, because the flag is
                // restored when the using block ends.
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                {
                    CurrentContext.Selection = newSelection;
                }
                if (InteractionWindow.ActiveWindow != null && Window != null)
                {
                    ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
                }
                
            }
            else
            {
                // The cursor point is refreshed first because the new label is placed at cursorPt
                // when the command runs.
                UpdateCursorPoint(cursorRay);
                CompleteCommand(cursorRay);
            }
        }

        OblaLio.Geometry.Point3D cursorPt;

        public void Click(ILine cursorRay)
        {
            
        }

        public bool DoubleClick(MouseEventArgs e) { return false; }
        public bool TripleClick(MouseEventArgs e) { return false; }
        public bool IsClicked { get { return false; } }

        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            UpdateCursorPoint(cursorRay.Ray);

            // This local hides the StartPoint field, so hover tests never overwrite the start
            // point of a drag in progress.
            Point3D StartPoint;
            if (CurrentContext.Preselection is IBarcodeLabel && TryGetPointFromCursorUsingPreselectedBarcodeLabel(cursorRay.Ray, out StartPoint))
            {
                renderBarcodePreview = false;
            }
            else
            {
                renderBarcodePreview = true;
                // A redraw is requested only while the preview is shown, so Render can draw it at
                // the new cursorPt.
                Window.UpdateScenes(UpdateSceneType.Rendering, false, false);
            }
        }

        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public bool UpdateSelectionFirst { get { return false; } }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (renderBarcodePreview )
            {
                // The cached preview is rebuilt when none exists, when ShowText differs from the
                // cached value, or when its text properties differ from the default paragraph
                // ones; a change to Type, Data, Width or Height alone does not rebuild it.
                if ((barcodePreview == null) || ((barcodePreview.Properties.ShowText != ShowText) || !barcodePreview.Properties.TextProperties.Equals(TextParagraphProperties.DefaultParagraphProperties.TextProperties)))
                    barcodePreview = MakeBarcodePreview();
                // The plane falls back from the dynamic annotation plane to the active
                // BarcodeLabelTool's PreviewPlane, and then to the XY plane.
                IPlane plane = DynamicDatumTool.GetAnnotationPlane(Window);
                if (plane == null)
                {
                    BarcodeLabelTool curTool = Window.ActiveTool as BarcodeLabelTool;
                    if (curTool != null)
                        plane = curTool.PreviewPlane;

                    if (plane == null)
                        plane = Plane.PlaneXY;
                }
                // The placement combines a translation to cursorPt with a rotation built from the
                // plane's X and Y directions.
                Matrix matrix1 = Matrix.CreateTranslation(cursorPt.X, cursorPt.Y, cursorPt.Z);
                Matrix matrix2 = matrix1 * Matrix.CreateRotation(plane.DirX, plane.DirY) * matrix1.Inverse * matrix1;
                IGraphics graphics = render;
                IBarcode barcode = barcodePreview;
                System.Drawing.Color color = LineStyle.TryAdjustColor(System.Drawing.Color.Black);
                Matrix placement = matrix2;
                bool? annotationStyling = new bool?();
                graphics.DrawBarcode(barcode, color, placement, annotationStyling);
                return true;
            }
            return false;
        }

        bool TryGetPointFromCursorUsingPreselectedBarcodeLabel(ILine ray, out Point3D point)
        {
            point = Point3D.Origin;
            // Either a preselected barcode label or a preselected child of one is accepted.
            IBarcodeLabel barcodeLabel = CurrentContext.Preselection as IBarcodeLabel ?? CurrentContext.Preselection.Parent as IBarcodeLabel;
            if (barcodeLabel != null)
            {
                // The plane passes through the label's frame origin and has the label's model Z
                // direction as its normal; if the ray misses it, false is returned.
                IPlane plane = new Plane(barcodeLabel.Frame.Origin, barcodeLabel.TransformToModel.DirZ);
                if (plane.TryGetPointInPlane(ray, out point))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null is never valid; in dynamic datum mode a target is valid when a section plane can be
        /// derived from it, and otherwise only barcode labels qualify.
        /// </summary>
        internal bool IsValid(IEvaluation target, bool dynamicDatumMode)
        {
            if (target == null)
                return false;
            if (dynamicDatumMode)
            {
                var selectionPoint = new SelectionPoint(target, null);
                return ToolPlaneFactory.TryGetSectionPlane(new[] { selectionPoint }, null) != null;
            }
            return (target is IBarcodeLabel);
        }

        void UpdateCursorPoint(OblaLio.Geometry.ILine ray)
        {
            // A null ray falls back to the active view's current cursor ray.
            if (ray == null)
                ray = Window.ActiveView.CursorRay.Ray;
            // cursorPt first takes the ray's point on the annotation plane; a non-empty
            // preselection hit then replaces it with the hit's approximate point.
            TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPt);
            if (CurrentContext.PreselectionHit == null)
                return;
            if (!CurrentContext.PreselectionHit.IsEmpty)
                cursorPt = CurrentContext.PreselectionHit.ApproximatePoint;
        }


        IPlane TryGetAnnotationPlane()
        {
            IPlane plane = DynamicDatumTool.GetAnnotationPlane(Window);
            if (plane != null)
                return plane;
            return Plane.PlaneXY;
        }

        /// <summary>
        /// The label is built inside the command's ModifyDelegate; createdLabel receives whatever
        /// the delegate assigned by the time ApplyCommand returns, which is null if the delegate
        /// returned early. The method returns true in every case.
        /// </summary>
        bool ApplyCommand(ILine ray, out IBarcodeLabel createdLabel)
        {
            ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(Window, OblaLio.Properties.Resources.CreateBarcodeLabel);
            OblaLio.Annotations.IBarcodeLabel label = null;
            cmd.ModifyDelegate = ((ModifyAnnotationCommand mac) =>
            {
                if (!this.AnnotationPlaneAndParentAvailable)
                {
                    return;
                }
                // cursorPt is read when the delegate runs, not when the command is built.
                Point3D cursorPt = this.cursorPt;
                OblaLio.IFramedEvaluation framedEvaluation;
                OblaLio.Geometry.IPlane plane;
                if (!DynamicDatumTool.TryGetAnnotationPlaneAndParent(this.Window, out framedEvaluation, out plane))
                {
                    return;
                }
                // With UniqueDatum on, a parent datum that already has children is replaced by a
                // new datum on the same plane, created under its nearest IPart ancestor and named
                // after the original. When there is no IPart ancestor, or the parent is null, the
                // parent stays as it is.
                if (IncubatorOptions.UniqueDatum && (framedEvaluation == null || (framedEvaluation is IDatum && framedEvaluation.GetChildren<IEvaluation>().Any<IEvaluation>())))
                {
                    IDatum datum = framedEvaluation as IDatum;
                    IEvaluation evaluation = framedEvaluation != null ? framedEvaluation.Parent : null;
                    while (evaluation != null && !(evaluation is IPart))
                    {
                        evaluation = evaluation.Parent;
                    }
                    if (evaluation != null && datum != null)
                    {
                        framedEvaluation = Datum.CreateComplete(evaluation as IPart, ((IPlanarEvaluation)datum).Plane, DatumType.Geometry, ((IHasPresentation)((IHasRootContext)this.Window).RootContext).CurrentLayer, (IDatum d) => CaptionHelper.GetName(datum, true));
                    }
                }
                // Only a planar parent can host the frame, so a non-planar or missing parent ends
                // the delegate without creating a label.
                IPlanarEvaluation planarEvaluation = framedEvaluation as IPlanarEvaluation;
                if (planarEvaluation == null)
                {
                    return;
                }
                IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(planarEvaluation, cursorPt);
                OblaLio.IPlanarEvaluation parent = planarEvaluation;
                OblaLio.Annotations.IEvaluatedAnnotationFrame frame2 = frame;
                BarcodeType? type = Type;
                // The Type and ShowText defaults match those in MakeBarcodePreview, so the placed
                // label matches the preview in these settings.
                OblaLio.Annotations.BarcodeType type2 = (!type.HasValue) ? BarcodeType.CODE_128 : type.GetValueOrDefault();
                bool? showText = ShowText;
                label = OblaLio.Annotations.BarcodeLabel.Create(parent, frame2, type2, ((!showText.HasValue) ? true : showText.GetValueOrDefault()), CheckDigitMethod.GetValueOrDefault(), Width, Height, Data, null);
                AppearanceHelper.SetLayer(label, ((IHasPresentation)((IHasRootContext)this.Window).RootContext).CurrentLayer);
                DetailSettingsHelper.GetSettings(label);
            });
            Window.Session.ApplyCommand(cmd);
            cmd.SkipValidation = true;
            createdLabel = label;
            return true;
        }
        private bool CompleteCommand(ILine ray)
        {
            IBarcodeLabel label;
            if (ApplyCommand(ray, out label))
            {
                // Completing the command turns the creation into a single finished operation
                // before the selection is changed.
                Window.Session.CompleteCommand(false, false);

                if (IncubatorOptions.ValdanoMark)
                {
                    if (label != null)
                    {
                        
                        Window.RootContext.Selection = new List<IEvaluation>() { label };
                    }
                    // This path is taken only when the ValdanoMark option is on. The new label
                    // becomes the sole selection, and the selection tool is activated.
                    Session.ApplicationContext.SuperSketchContext.SetSelectionTool();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Queried again on each read, so it reflects the window's current dynamic datum state.
        /// </summary>
        private bool AnnotationPlaneAndParentAvailable
        {
            get
            {
                IFramedEvaluation framedEvaluation;
                IPlane plane;
                return DynamicDatumTool.TryGetAnnotationPlaneAndParent(Window, out framedEvaluation, out plane);
            }
        }
        internal IBarcode BarcodePreview
        {
            get { return barcodePreview; }
            set { barcodePreview = value; }
        }

        //preview 
        IBarcode barcodePreview;

        /// <summary>
        /// Backing field for Width; being static, it is shared by every instance.
        /// </summary>
        static double? w=null;
        internal static double? Width 
        {
            get{ return w; } 
            set{ w=value; } 
        }

        /// <summary>
        /// Unset Width and Height fall back to BarcodeLabelTool defaults here, whereas ApplyCommand
        /// passes Width and Height to BarcodeLabel.Create as they are, including null.
        /// </summary>
        internal IBarcode MakeBarcodePreview()
        {
            BarcodeType? type = Type;
            BarcodeType type2 = type.HasValue ? type.GetValueOrDefault() : BarcodeType.CODE_128;
            double? width = Width;
            double width2 = width.HasValue ? width.GetValueOrDefault() : BarcodeLabelTool.DefaultBarcodeWidth;
            // The width variable is reused to hold the nullable Height.
            width = Height;
            double height = width.HasValue ? width.GetValueOrDefault() : BarcodeLabelTool.DefaultBarcodeHeight;
            string text = Data;
            bool? showText = ShowText;
            BarcodeProperties barcodeProperties = new BarcodeProperties(null, new bool?((showText.HasValue) ? showText.GetValueOrDefault() : true)
                , new CheckDigitMethod?(CheckDigitMethod.GetValueOrDefault()));
            return Barcode.MakeBarcode(type2, width2, height, text, barcodeProperties, null);
        }

    }
}
