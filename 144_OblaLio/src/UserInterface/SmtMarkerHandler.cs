/*
 * Places sheet-metal markers on the planar sheet faces of folded sheet-metal bodies, in one of two
 * modes: free placement at the preselected point, or grid placement on the face found under the
 * first vertex within the section plane. Render previews the marker and IsValid filters selections
 * for each mode. Clicks and entered dimensions both go through PlaceMarker, which checks the face
 * again and runs a CreateSheetMetalMarkerCommand through the current session. IsValidSheetFace is
 * the shared face check used by rendering, validation and placement.
 */
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using System;
using ComIDWPF = OblaLio.UserInterface.IDynamicToolOptionsPanel;

namespace OblaLio.UserInterface
{
    class SmtMarkerHandler : BaseFacePlacementToolHandler
    {
        public override void InitializeToolOptions(ComIDWPF optionsPanel, bool enable)
        {
        }
        public SmtMarkerHandler(IInteractionWindow window) : base(window)
        {
            // When this legacy check passes, the tool starts in free placement; otherwise the mode
            // the base class sets is kept.
            if (LegacyBehavior.IsLegacy(1.267))
            {
                Mode = ToolMode.FreePlacement;
            }
        }

        protected override string FreePlacementUICommandName { get { return "ToolGuideSmtMarkerFreePlacement"; } }
        protected override string GridPlacementUICommandName { get { return "ToolGuideSmtMarkerGridPlacement"; } }

        public override string Hint
        {
            get
            {
                ToolMode mode = Mode;
                // Only free placement has a hint; grid placement shows an empty string.
                if (mode != ToolMode.FreePlacement)
                    return String.Empty;
                return HintResources.SmtMarkerFreePlacement;
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    PlaceMarker(CurrentContext.PreselectionPoint);
                    break;
                case ToolMode.GridPlacement:
                    // Grid placement resolves the face under the first vertex, limited by the
                    // section plane, instead of using the preselection.
                    PlaceMarker(GetSelectedFace(Window, Vertices[0], SectionPlane));
                    break;
            }
        }

        public override void OnSetDimension(bool entered, Point3D currentTargetPoint, Point3D newDragPoint)
        {
            if (entered)
            {
                // An entered dimension places the marker at the new drag point at once, then
                // clears the sketch dimensions that were being edited.
                PlaceMarker(GetSelectedFace(Window, newDragPoint, SectionPlane));
                RemoveSketchDimensions();
            }
            WarpCursor(newDragPoint);
            // Without an entered value, an active mouse operation gets a synthetic move along the
            // screen-depth ray through the new point, so the preview follows the typed position.
            if (!entered && MouseOperation != MouseOperation.None)
            {
                MouseMoved(new Line(newDragPoint, CurrentContext.ActiveGraphics.ScreenDirZ));
            }
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    INominalFace nomFace;
                    IFrame frame = GetPreselectionFrame(CurrentContext.PreselectionPoint, out nomFace);
                    if (frame != null)
                    {
                        DrawMarker(graphics, nomFace, frame.Origin);
                    }
                    break;
                case ToolMode.GridPlacement:
                    if (Vertices.Count > 0 && SectionPlane != null)
                    {
                        SelectionPoint selectionPoint = GetSelectedFace(Window, Vertices[0], SectionPlane);
                        if (!selectionPoint.IsEmpty)
                        {
                            frame = GetPreselectionFrame(selectionPoint, out nomFace);
                            IPlane p;
                            // An unsuitable face returns false before base.Render, so in grid mode
                            // neither the base preview nor the marker is drawn.
                            if (!IsValidSheetFace(nomFace, out p))
                                return false;
                            base.Render(graphics, pixelSize, highLight);
                            if (frame != null)
                            {
                                DrawMarker(graphics, nomFace, frame.Origin);
                            }
                        }
                    }
                    break;
            }
            // True is also returned when nothing was drawn, such as when there is no preselection
            // frame or no vertex.
            return true;
        }

        /// <summary>
        /// Draws nothing for unsuitable faces or when no GraphicsScene is available; otherwise the
        /// marker frame sits at the point and is oriented by the face normal.
        /// </summary>
        static void DrawMarker(IGraphics graphics, INominalFace nomFace, Point3D point)
        {
            IPlane plane;
            if (!IsValidSheetFace(nomFace, out plane))
                return;
            GraphicsScene gs = GetScene(graphics);
            if (gs == null)
                return;
            ILine normal = FaceGeometry.NormalLine(nomFace.ModelerFace);
            gs.DrawSheetMetalMarkerGeometry(nomFace.Context, new Frame(point, normal.Direction));
        }

        public override bool IsValid(IEvaluation selection, bool initializing)
        {
            switch (Mode)
            {
                case ToolMode.FreePlacement:
                    INominalFace nomFace = selection as INominalFace;
                    IPlane p;
                    return nomFace != null && IsValidSheetFace(nomFace, out p);
                case ToolMode.GridPlacement:
                    // In grid mode any sketch curve is accepted here; the face is checked only
                    // when the marker is placed or rendered.
                    return selection is ISketchCurve;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Requires, in this order, a folded sheet-metal body, a sheet face and a planar surface;
        /// plane stays null when any check fails.
        /// </summary>
        static bool IsValidSheetFace(INominalFace nomFace, out IPlane plane)
        {
            plane = null;
            if (!SheetMetalHelper.IsFoldedSheetMetal(nomFace))
                return false;
            if (!SheetMetalHelper.IsSheetFace(nomFace))
                return false;
            plane = nomFace.ModelerFace.GetSurface<IPlane>();
            if (plane == null)
                return false;
            return true;
        }

        /// <summary>
        /// Returns silently on an empty selection, a missing frame or an unsuitable face, so a
        /// click on a wrong face creates no command.
        /// </summary>
        void PlaceMarker(SelectionPoint selectionPoint)
        {
            if (selectionPoint.IsEmpty)
                return;
            INominalFace nomFace;
            IFrame frame = GetPreselectionFrame(selectionPoint, out nomFace);
            if (frame == null)
                return;
            IPlane plane;
            if (!IsValidSheetFace(nomFace, out plane))
                return;
            Session.Current.ExecuteCommand(new CreateSheetMetalMarkerCommand(Window, nomFace, frame.Origin));
        }
    }
}
