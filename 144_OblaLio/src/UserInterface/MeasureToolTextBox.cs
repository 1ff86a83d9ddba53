/*
 * Shows measurement results as a text table anchored at a scene point, where rows can be hovered,
 * copied, expanded and selected. GetFirstHit runs the hit test and records which expansion button,
 * label cell or value cell is under the cursor. Render, StartClick and OnMouseMove then read those
 * recorded indices. Render highlights rows, has the active MeasureTool draw graphics for one row,
 * and draws plus/minus buttons. StartClick toggles expansion or pins a row's graphics, and
 * OnMouseMove places a mini toolbar beside the hovered value cell.
 */
namespace OblaLio.UserInterface
{
    #region Using Directives

    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Row indices below use -1 to mean "none"; GetFirstHit resets most of them on each call.
    /// </summary>
    internal class MeasureToolTextBox : UITextBoxObject
    {
        private const string DebugStringLabel = "DEBUG INFO";
        private readonly Point3D point;
        private readonly bool inPullMoveMeasure;
        private int mouseOverRow = -1;
        private int mouseOverColumn = -1;
        /// <summary>
        /// Row whose measure graphics stay drawn after a click, until another click changes it.
        /// </summary>
        private int selectedMeasureGraphics = -1;
        private int highlightedIndexForMeasureGraphics = -1;
        private int highlightedIndexForCopyButton = -1;
        internal int highlightedIndex;
        /// <summary>
        /// Bounds of the value cell last hit in GetFirstHit; OnMouseMove places the toolbar beside
        /// it.
        /// </summary>
        internal Rectangle cellToCopy = Rectangle.Empty;
        /// <summary>
        /// Last place the toolbar was shown successfully, compared against to avoid re-showing at
        /// the same spot.
        /// </summary>
        internal Point toolBarLocation = Point.Empty;
        private int highlightedExpansionButton = -1;

        /// <summary>
        /// The text is anchored at the center of the combined bounding box of the measured items
        /// (the world origin when none has a box).
        /// </summary>
        public MeasureToolTextBox(UIObject parent, IEnumerable<IEvaluation> selection, bool inPullMoveMeasure)
            : base(parent)
        {
            this.inPullMoveMeasure = inPullMoveMeasure;
            Box box = Box.Empty;
            // Only items implementing IBounded contribute; with none, the box stays empty and the
            // constructor falls back to the origin.
            foreach (IBounded item in selection.OfType<IBounded>())
                box += item.GetBoundingBox(Matrix.Identity);
            this.point = box.IsEmpty ? Point3D.Origin : box.Center;
        }

        /// <summary>
        /// Passed to LengthDimensionHelper.DrawText in Render as its layout flag.
        /// </summary>
        protected override bool TopLeft => true;

        public virtual string CopyString
        {
            get
            {
                // Child copy strings are joined in order with no separator; a child that is not a
                // MeasureTextField makes the foreach cast throw InvalidCastException.
                StringBuilder copyStringBuilder = new StringBuilder();
                foreach (MeasureTextField textField in this.ChildFields)
                {
                    copyStringBuilder.Append(textField.GetCopyString());
                }
                return copyStringBuilder.ToString();
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs,
            ICursorRay cursorRay)
        {
            base.OnMouseMove(eventArgs, cursorRay);

            IInteractionWindow window = this.Window;

            // Acts only while no button is pressed and the last hit test found a value cell.
            if (eventArgs.Button == MouseButtons.None && highlightedIndexForCopyButton >= 0)
            {
                IMiniToolbar toolBar = window.ActiveTool as IMiniToolbar;
                if (toolBar != null)
                {
                    GraphicsScene view = window.ActiveView;

                    // Gap scaled by DPI, e.g. DpiScale 1.5 gives 12 px; with a 20 px cell the
                    // toolbar sits 12 px right of it and 4 px above its top.
                    int distanceFromCopyString = (int)(8f * view.DpiScale);
                    var location = new Point(cellToCopy.Right + distanceFromCopyString, cellToCopy.Top - cellToCopy.Height / 5);

                    // A GraphicsWindow needs screen coordinates; other windows take the view
                    // coordinates unchanged.
                    if (window is GraphicsWindow)
                    {
                        location = view.PointToScreen(location);
                    }

                    // toolBarLocation changes only when ShowMiniToolbar returns true, so a failed
                    // show is retried on the next move.
                    if (toolBarLocation != location)
                    {
                        // only call show toolbar if it returns  true to prevent constant flickering
                        if (window.ShowMiniToolbar(toolBar, location))
                        {
                            toolBarLocation = location;
                        }
                    }
                }
            }
        }

        public override SelectionHit GetFirstHit(IGraphics render, ICursorRay cursorRay)
        {
            // A value-cell hit returns the field itself only when this flag holds: not legacy per
            // LegacyBehavior.IsLegacy(1.26) and created in pull/move measure mode.
            bool active = !LegacyBehavior.IsLegacy(1.26) && this.inPullMoveMeasure;

            // Indexed [row, column]; column 0 is the label cell and column 1 the value cell tested
            // below.
            Rectangle[,] textbounds = base.GetTextFieldRectangle(render, Matrix.Identity);

            // Previous hover is kept so a forced scene update happens only when the hovered cell
            // changes.
            int tmpRow = this.mouseOverRow;
            int tmpColumn = this.mouseOverColumn;

            this.mouseOverRow = this.mouseOverColumn = -1;

            IList<UITextField> textFields = base.VisibleFields;
            this.highlightedExpansionButton = -1;
            this.highlightedIndexForMeasureGraphics = -1;
            highlightedIndexForCopyButton = -1;
            float dpiScale = render.DpiScale;
            // The button hit area is a square centred on the button point, e.g. at DpiScale 1 it
            // spans 8 px either side (16 px wide).
            int buttonSize = (int)(8f * dpiScale);
            int buttonOffBooSize = (int)(16f * dpiScale);
            for (int i = 0; i < textFields.Count; i++)
            {
                if (textFields[i].ChildFields.Count > 0)
                {
                    // Expansion buttons are tested before cells, so the button wins when they
                    // overlap.
                    Point3D buttonScreenPoint = this.GetLockButtonScreenPoint(render, textbounds, i);
                    Rectangle tmp = new Rectangle((int)(buttonScreenPoint.X) - buttonSize, (int)(buttonScreenPoint.Y) - buttonSize, buttonOffBooSize, buttonOffBooSize);
                    if (tmp.Contains(cursorRay.CursorPoint))
                    {
                        this.highlightedExpansionButton = i;
                        return new SelectionHit(this, cursorRay.Ray.Origin, cursorRay.Ray);
                    }
                }
                // Check if mouse if over row
                if (textbounds[i, 0].Contains(cursorRay.CursorPoint))
                {
                    this.mouseOverRow = i;
                    this.mouseOverColumn = 0;

                    if (tmpRow != this.mouseOverRow || tmpColumn != this.mouseOverColumn)
                    {
                        Window.ActiveView.UpdateScene(UpdateSceneType.ForceUpdate, false, true);
                    }

                    // A label cell gives a hit only for rows with a line segment or a curvature
                    // location; otherwise the scan goes on to the value cell and later rows.
                    if (((MeasureTextField)textFields[i]).LineSegment != null ||
                        ((MeasureTextField)textFields[i]).MaxCurvatureLocation.HasValue ||
                        ((MeasureTextField)textFields[i]).MinCurvatureLocation.HasValue)
                    {
                        this.highlightedIndexForMeasureGraphics = i;
                        return new SelectionHit(this, cursorRay.Ray.Origin, cursorRay.Ray);
                    }
                }
                // Hovering a value cell records it for the copy toolbar, even when no selection
                // hit results.
                if (textbounds[i, 1].Contains(cursorRay.CursorPoint))
                {

                    cellToCopy = textbounds[i, 1];
                    highlightedIndexForCopyButton = i;

                    this.mouseOverRow = i;
                    this.mouseOverColumn = 1;

                    if (tmpRow != this.mouseOverRow || tmpColumn != this.mouseOverColumn)
                    {
                        Window.ActiveView.UpdateScene(UpdateSceneType.ForceUpdate, false, true);
                    }

                    // Records the hovered value-cell row.
                    highlightedIndex = highlightedIndexForCopyButton;

                    // Cannot select locked ones
                    if (((MeasureTextField)textFields[i]).Selectable)
                    {
                        if (active)
                        {
                            return new SelectionHit(textFields[i], cursorRay.Ray.Origin, cursorRay.Ray);
                        }
                    }
                }
            }
            // Hover indices set above remain for Render and OnMouseMove even when no hit is
            // returned.
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            IFrame frame = this.GetTextFrame(render, pixelSize);
            if (frame == null)
            {
                return false;
            }

            // Text and options come back per [row, column]; only column 0 options are rebuilt
            // below.
            string[,] strings = base.GetText(true, out TextDrawingOptions[,] drawingOptions);
            MeasureTool measureTool = ((IHostWindow)base.Window).ActiveTool as MeasureTool;

            var fields = base.VisibleFields;
            IDerivedValue currentDerivedValue = this.CurrentContext.CurrentDerivedValue;
            for (int i = 0; i < fields.Count; i++)
            {
                // A label is drawn highlighted when its derived value matches the context's
                // current one, or when a MeasureTool is active and the row is hovered or pinned.
                if (currentDerivedValue != null && ((IDerivedObject)((MeasureTextField)fields[i]).DerivedValue).Equivalent((IDerivedObject)currentDerivedValue)
                    || measureTool != null && (this.highlightedIndexForMeasureGraphics == i || this.selectedMeasureGraphics == i))
                {
                    TextDrawingOptions tmp = drawingOptions[i, 0];
                    // Every other option is copied; only the fifth argument is forced to true.
                    drawingOptions[i, 0] = new TextDrawingOptions(tmp.IsVisible, tmp.IsFocused, tmp.IsMultiline, tmp.IsInformational, true, tmp.Indent);
                }
            }

            // The returned cell bounds position the expansion buttons below.
            LengthDimensionHelper.DrawText(render, Color.Black, strings, frame.Origin, drawingOptions, Point.Empty, out Rectangle[,] bounds, TopLeft);

            // drawing measure graphics
            if (measureTool != null)
            {
                // Graphics come from the hovered row first, then the pinned row, then the first
                // row with a line segment; none is drawn if no row qualifies.
                int index = -1;
                if (this.highlightedIndexForMeasureGraphics > -1)
                {
                    index = this.highlightedIndexForMeasureGraphics;
                }
                else if (this.selectedMeasureGraphics > -1)
                {
                    index = this.selectedMeasureGraphics;
                }
                else
                {
                    for (int i = 0; i < fields.Count; i++)
                    {
                        // Draw the graphics for the first distance, if it exists...
                        if (((MeasureTextField)fields[i]).LineSegment != null)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                if (index > -1)
                {
                    measureTool.DrawMeasurement(render, (MeasureTextField)(fields[index]));
                }
            }
            // Buttons are drawn after the text; the hovered one is tinted yellow.
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].ChildFields.Count > 0)
                {
                    Point3D buttonScreenPoint = this.GetLockButtonScreenPoint(render, bounds, i);
                    bool hover = this.highlightedExpansionButton == i;
                    if (fields[i].Expanded)
                    {
                        SnapAnnotation.RenderSpriteInScreenSpace(render, "OblaLio.Resources.minus.png", buttonScreenPoint, hover ? Color.Yellow : Color.Empty);
                    }
                    else
                    {
                        SnapAnnotation.RenderSpriteInScreenSpace(render, "OblaLio.Resources.plus.png", buttonScreenPoint, hover ? Color.Yellow : Color.Empty);
                    }
                }
            }

            return true;
        }

        public override void StartClick(ILine cursorRay)
        {
            if (highlightedExpansionButton != -1)
            {

                IList<UITextField> textFields = base.VisibleFields;
                // Guards against a stored index past the current visible field count.
                if (textFields.Count <= highlightedExpansionButton)
                {
                    return;
                }
                textFields[highlightedExpansionButton].Expanded = !textFields[highlightedExpansionButton].Expanded;
                // After a toggle, the pinned graphics go back to row 0 and hover state is cleared
                // until the next hit test.
                selectedMeasureGraphics = 0;
                highlightedExpansionButton = -1;
                highlightedIndexForCopyButton = -1;
                Window.ActiveView.UpdateScene(UpdateSceneType.ForceUpdate, false, true);
            }
            else if (this.highlightedIndexForMeasureGraphics != -1)
            {
                // Pins the hovered row's graphics so Render keeps drawing them after the cursor
                // leaves.
                selectedMeasureGraphics = this.highlightedIndexForMeasureGraphics;
            }
            else
            {
                // Clicks not on a button or graphics row go to the base behaviour.
                base.StartClick(cursorRay);
            }
        }

        /// <summary>
        /// No journal handler is supplied for value edits.
        /// </summary>
        protected internal override JournalActionEventHandler GetValueSetEventHandler() => null;

        /// <summary>
        /// The frame sits at the anchor point with world X/Y axes, whatever the render or pixel
        /// size.
        /// </summary>
        protected override IFrame GetTextFrame(IGraphics render, double pixelSize) => new Frame(this.point, Direction.DirX, Direction.DirY);
    }
}
