/*
 * Manages a group of text fields for a movable UI object, together with a lock button and a
 * driving-dimension button per field, and draws them as a grid of label and value strings at a
 * frame that each subclass supplies. GetText turns the visible fields into that grid with per-cell
 * drawing options. RenderTextBox draws it and places the buttons from the cell rectangles the
 * drawing returns, and GetTextFieldRectangle and GetOverallTextRectangle lay out the same grid
 * again for hit testing and bounds. A driving-dimension button is created only if
 * AddDrivingDimButton holds when the field is added. ShowDrivingDimButton decides at each render
 * whether it shows and resets DrivingDimButtonEnabled every time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Abstract base class for UIObjects supporting one or more textual text fields (dimensions, nudge values, etc).
    /// </summary>
    public abstract class UITextBoxObject : MoveableUIObject, IUITextBoxObject
    {
        #region Active field management       

        /// <summary>
        /// Field order sets the row order of the text grid and of the visible-field indices used
        /// for buttons.
        /// </summary>
        readonly List<UITextField> fields = new List<UITextField>();        
        /// <summary>
        /// Lock buttons are keyed by field; AddField creates none, so entries come through the
        /// LockButtons dictionary, and this class only looks them up and removes them.
        /// </summary>
        readonly Dictionary<UITextField, UITextBoxLockButton> lockButtons = new Dictionary<UITextField, UITextBoxLockButton>();
        readonly Dictionary<UITextField, UITextBoxDrivingDimButton> drivingDimButtons = new Dictionary<UITextField, UITextBoxDrivingDimButton>();


        protected UITextBoxObject(UIObject parent) : base(parent)
        {

        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so adding the same field twice while driving
        /// buttons are enabled raises an ArgumentException.
        /// </summary>
        public void AddField(UITextField field)
        {
            fields.Add(field);
            if (AddDrivingDimButton)
            {
                drivingDimButtons.Add(field, new UITextBoxDrivingDimButton(this, UICommandManager.Instance.GetUICommand("Parameterize")));
            }
        }

        /// <summary>
        /// AddDrivingDimButton is read again here and may differ from when the field was added;
        /// Dictionary.Remove does nothing for a missing key. A lock button is removed only if the
        /// field is lockable at this moment.
        /// </summary>
        public void RemoveField(UITextField field)
        {
            fields.Remove(field);
            if (AddDrivingDimButton)
            {
                drivingDimButtons.Remove(field);
            }
            if (field.Lockable)
            {
                lockButtons.Remove(field);
            }
        }

        public void ClearFields()
        {
            fields.Clear();
            lockButtons.Clear();
            drivingDimButtons.Clear();
        }

        public IList<UITextField> ChildFields
        {
            get { return fields.AsReadOnly(); }
        }

        /// <summary>
        /// Each field is followed directly by its own visible fields, and this flattened list is
        /// what row indices in GetText and RenderTextBox refer to.
        /// </summary>
        public IList<UITextField> VisibleFields
        {
            get
            {
                List<UITextField> visibleFields = new List<UITextField>();
                foreach (UITextField @field in fields)
                {
                    visibleFields.Add(@field);
                    visibleFields.AddRange(@field.VisibleFields);
                }
                return visibleFields;
            }
        }

        public Dictionary<UITextField, UITextBoxLockButton> LockButtons
        {
            get { return lockButtons; }
        }

        public Dictionary<UITextField, UITextBoxDrivingDimButton> DrivingDimButtons
        {
            get { return drivingDimButtons; }
        }

        /// <summary>
        /// A new list is built on each call: the base children, then the fields, then the lock
        /// buttons, then the driving-dimension buttons.
        /// </summary>
        public override IList<UIObject> UIObjects
        {
            get
            {
                List<UIObject> list = new List<UIObject>(base.UIObjects);
                list.AddRange(fields);
                list.AddRange(lockButtons.Values);
                list.AddRange(drivingDimButtons.Values);
                return list;
            }
        }

        public bool IsInKeyPress
        {
            get { return this.VisibleFields.Any(f => f.IsInKeyPress); }
        }

        #endregion

        #region Rendering utility functinos
        protected internal abstract JournalActionEventHandler GetValueSetEventHandler();

        protected abstract IFrame GetTextFrame(IGraphics render, double pixelSize);

        /// <summary>
        /// Gets the rectangle which includes all the text fields
        /// </summary>
        protected Rectangle GetOverallTextRectangle(IGraphics renderer, Matrix transformToWindow)
        {
            // The text frame is built for the given transform and then moved into window
            // coordinates, so measuring works in the same space as drawing.
            IFrame textFrame = GetTextFrame(renderer, transformToWindow.Inverse * renderer.PixelSize);
            if (textFrame == null)
                return Rectangle.Empty;
            textFrame = textFrame.CreateTransformedCopy(transformToWindow);
            TextDrawingOptions[,] options;
            string[,] fieldInfo = this.GetText(false, out options);
            // Measuring uses the same strings and options as drawing, so the rectangle matches the
            // drawn text.
            Rectangle boundingBox = LengthDimensionHelper.MeasureText(renderer, fieldInfo, textFrame.Origin, options, Point.Empty, TopLeft);

            // Ensure the button touches both lines.  
            int dx = (int)(-1.0f * renderer.DpiScale);
            int dy = (int)(-2.0f * renderer.DpiScale);
            // Casting truncates toward zero: at DpiScale 1.5, dx is -1 and dy is -3, so the box
            // shrinks by 2 in width and 6 in height and then moves one pixel left and up.
            boundingBox.Inflate(dx, dy);
            boundingBox.Offset(dx, dx);
            return boundingBox;
        }

        /// <summary>
        /// True for angular dimensions and offset dimensions.  False for normal distances.
        /// </summary>
        protected virtual bool TopLeft
        {
            get { return false; }
        }

        protected internal Rectangle[,] GetTextFieldRectangle(IGraphics renderer, Matrix transformToWindow)
        {
            // An empty 0 by 0 array is returned when there is no text frame.
            Rectangle[,] returnBox = new Rectangle[0, 0];
            IFrame textFrame = GetTextFrame(renderer, transformToWindow.Inverse * renderer.PixelSize);
            if (textFrame == null)
                return returnBox;
            textFrame = textFrame.CreateTransformedCopy(transformToWindow);
            TextDrawingOptions[,] options;
            string[,] fieldInfo = this.GetText(false, out options);
            // The text is drawn only to collect the cell rectangles in returnBox, one per row and
            // column of the grid.
            LengthDimensionHelper.DrawText(renderer, Color.Black, fieldInfo, textFrame.Origin, options, Point.Empty, out returnBox, TopLeft);
            return returnBox;
        }

        /// <summary>
        /// Gets the string to draw for each text field
        /// </summary>
        /// <param name="visible">True for drawing, False for mouse</param>
        protected string[,] GetText(bool visible, out TextDrawingOptions[,] options)
        {
            List<string> labels = new List<string>();
            List<string> values = new List<string>();
            // If several fields report focus, the last one wins.
            int focusIndex = -1;
            bool hasLabels = false;
            IList<UITextField> fields = VisibleFields;
            // The window must be an IHostWindow whose active tool is an IHandleSite, or the casts
            // throw; the selected handle marks the active row.
            UITextField activeField = ((IHandleSite)((IHostWindow)Window).ActiveTool).SelectedHandle as UITextField;
            int activeFieldIndex = ((activeField == null) ? (-1) : fields.IndexOf(activeField));
            for (int j = 0; j < fields.Count; ++j)
            {
                UITextField field = fields[j];
                string label = field.LabelText;
                string value = field.ValueText;
                if (!string.IsNullOrEmpty(label))
                    hasLabels = true;
                labels.Add(label);
                values.Add(value);
                if (field.HasFocus)
                    focusIndex = j;
            }
            if (!hasLabels)
            {
                string[,] returnArray = new string[fields.Count, 1];
                options = new TextDrawingOptions[fields.Count, 1];
                for (int j = 0; j < fields.Count; ++j)
                {
                    returnArray[j, 0] = values[j];
                    // In the single-column layout the value cell carries the field's indent.
                    options[j, 0] = new TextDrawingOptions(visible, focusIndex == j, false, this.IsInformational, activeFieldIndex == j, fields[j].Indent);
                }
                return returnArray;
            }
            else
            {
                string[,] returnArray = new string[fields.Count, 2];
                options = new TextDrawingOptions[fields.Count, 2];
                for (int j = 0; j < fields.Count; ++j)
                {
                    returnArray[j, 0] = labels[j];
                    returnArray[j, 1] = values[j];
                    // Label cells never show focus or active state and take the indent, so the
                    // value cells in this layout use indent 0.
                    options[j, 0] = new TextDrawingOptions(visible, false, false, false, false, fields[j].Indent);
                    options[j, 1] = new TextDrawingOptions(visible, focusIndex == j, false, this.IsInformational, activeFieldIndex == j, 0);
                }
                return returnArray;
            }
        }

        protected virtual bool IsInformational { get { return false; } }

        /// <summary>
        /// The method returns false only when no text frame exists; otherwise it draws the grid and
        /// then places the buttons for each visible row from the rectangles the drawing returned.
        /// </summary>
        protected bool RenderTextBox(IGraphics render, double pixelSize, bool highlight)
        {
            IFrame textFrame = this.GetTextFrame(render, pixelSize);
            if (textFrame == null)
                return false;
            TextDrawingOptions[,] options;
            string[,] fieldInfo = this.GetText(true, out options);
            Rectangle[,] boundingBoxes;
            LengthDimensionHelper.DrawText(render, Color.Black, fieldInfo, textFrame.Origin, options, Point.Empty, out boundingBoxes, TopLeft);

            UITextBoxLockButton hoveredLockButton = ((IHandleSite)((IHostWindow)Window).ActiveTool).SelectedHandle as UITextBoxLockButton;
            IList<UITextField> fields = VisibleFields;
            for (int j = 0; j < fields.Count; ++j)
            {
                UITextBoxLockButton lockButton;
                if (lockButtons.TryGetValue(fields[j], out lockButton))
                {
                    Point3D lockButtonPoint = GetLockButtonScreenPoint(render, boundingBoxes, j);
                    // The lock button under the cursor, found as the active tool's selected
                    // handle, gets a yellow background.
                    Color backgroundColor = object.ReferenceEquals(hoveredLockButton, lockButton) ? Color.Yellow : Color.Empty;
                    SnapAnnotation.RenderSpriteInScreenSpace(render, fields[j].IsLocked ? UITextBoxLockButton.Locked : UITextBoxLockButton.Unlocked, lockButtonPoint, backgroundColor);
                }
                // This property is read again for every row and resets and recomputes
                // DrivingDimButtonEnabled on each read.
                if (ShowDrivingDimButton)
                {
                    RenderDrivingDimButtons(render, fields[j], j, boundingBoxes);
                }
            }
            return true;
        }

        protected void RenderDrivingDimButtons(IGraphics render, UITextField field, int index, Rectangle[,] boundingBox)
        {
            UITextBoxDrivingDimButton button;
            if (drivingDimButtons.TryGetValue(field, out button))
            {
                // Only the focused field shows its driving-dimension button.
                if (field.HasFocus)
                {
                    var pt = GetDrivingDimButtonScreenPoint(render, boundingBox, index);
                    string img;
                    if (!DrivingDimButtonEnabled)
                    {
                        img = UITextBoxDrivingDimButton.ImageDisabled;
                    }
                    else if (button.MouseOverDrivingDimBtn == true)
                    {
                        img = UITextBoxDrivingDimButton.ImageMouseOver;
                        if (GraphicsSceneContext.ActiveScene.IsMouseButtonDown(MouseButtons.Left))
                        {
                            // While the left button is held over the enabled button, the sprite
                            // moves 2 pixels right and down.
                            pt = new Point3D(pt.X + 2, pt.Y + 2, pt.Z);
                        }
                    }
                    else
                    {
                        img = UITextBoxDrivingDimButton.Image;
                    }

                    SnapAnnotation.RenderSpriteInScreenSpace(render, img, pt, Color.Empty);
                }
            }
        }

        protected Point3D GetLockButtonScreenPoint(IGraphics render, Rectangle[,] rectangles, int field)
        {
            // The lock sprite goes left of the first column cell, which is the label when labels
            // exist.
            Rectangle rect = rectangles[field, 0];
            int dx = (int)((UITextBoxLockButton.Width * 0.5f + 2.0f) * render.DpiScale + 0.5);
            // Integer division gives the vertical centre; for example, top 10 and bottom 25 give
            // 17.
            return new Point3D((double)(rect.Left - dx), (double)((rect.Top + rect.Bottom) / 2), 0);
        }

        protected Point3D GetDrivingDimButtonScreenPoint(IGraphics render, Rectangle[,] rectangles, int field)
        {
            // GetUpperBound of the last dimension picks the last column, so the button sits right
            // of the value in both layouts.
            Rectangle rect = rectangles[field, rectangles.GetUpperBound(rectangles.Rank - 1)];
            int dx = (int)((UITextBoxDrivingDimButton.Width * 0.5f + 4.0f) * render.DpiScale + 0.5);
            return new Point3D((double)(rect.Right + dx), (double)((rect.Top + rect.Bottom) / 2), 0);
        }

        /// <summary>
        /// Besides testing for a hit, the method records the button's square on the button and sets
        /// its hover flag, which RenderDrivingDimButtons then uses to choose the image.
        /// </summary>
        protected internal bool GetButtonSelectionHit(IGraphics render, UITextField field, int index, Rectangle[,] textRectangle, ICursorRay cursorRay, out SelectionHit selectionHit)
        {
            selectionHit = SelectionHit.Empty;
            UITextBoxDrivingDimButton dimBtn;
            if (DrivingDimButtons.TryGetValue(field, out dimBtn))
            {
                var pt = GetDrivingDimButtonScreenPoint(render, textRectangle, index);
                // The hit square is the button width plus 4 pixels, scaled by DPI, and is centred
                // on the button's screen point by the halving below.
                int dim = (int)((UITextBoxDrivingDimButton.Width + 4) * render.DpiScale);
                Rectangle rect = new Rectangle((int)pt.X - dim / 2, (int)pt.Y - dim / 2, dim, dim);
                dimBtn.Location = rect.Location;
                if (rect.Contains(cursorRay.CursorPoint))
                {
                    dimBtn.Enabled = DrivingDimButtonEnabled;
                    // Hover is set only when the button is enabled, so a disabled button can still
                    // return a hit but never shows the mouse-over image.
                    dimBtn.MouseOverDrivingDimBtn = dimBtn.Enabled;
                    selectionHit = new SelectionHit(dimBtn, cursorRay.Ray.Origin, cursorRay.Ray);
                    return true;
                }
                else
                {
                    dimBtn.MouseOverDrivingDimBtn = false;
                }
            }
            return false;
        }

        public Box GetTextBoundingBox(IGraphics view)
        {
            UIDimension dimension = Parent as UIDimension;
            // A parent dimension without geometry has no text to bound.
            if (dimension != null && dimension.Geometry == null)
                return Box.Empty;
            Rectangle textRectangle = GetOverallTextRectangle(view, Matrix.Identity);
            Point3D bottomLeft = new Point3D((double)textRectangle.Left, (double)textRectangle.Bottom, 0);
            // Unproject changes each screen corner in place into model space; the bottom-left and
            // top-right corners together span the box.
            view.Unproject(ref bottomLeft);
            Point3D topRight = new Point3D((double)textRectangle.Right, (double)textRectangle.Top, 0);
            view.Unproject(ref topRight);
            return new Box(new Point3D[] { bottomLeft, topRight });
        }

        #endregion

        protected internal bool AddDrivingDimButton
        {
            get
            {
                // The button requires the license flag or one of the two incubator options.
                if (!License.Instance.IsMelmedex && !IncubatorOptions.MelmedexMeshingIntegration && !IncubatorOptions.SpecialResultsTab)
                    return false;
                var window = Window;
                if (window == null)
                    return false;
                // The active tool must implement IHasToolProxy, the same interface
                // ShowDrivingDimButton later asks whether to show the button.
                if (!(window.ActiveTool is IHasToolProxy))
                    return false;
                return true;
            }
        }
        //It is set to false by default at start of ShowDrivingDimButton, so that this flag value gets reset after every command.
        protected internal bool DrivingDimButtonEnabled { get; set; }

        /// <summary>
        /// Subclasses can override this to return false; the base value is true.
        /// </summary>
        protected internal virtual bool HandleKeystrokes { get { return true; } }

        protected internal bool ShowDrivingDimButton
        {
            get
            {
                // Any early return below leaves the button disabled.
                this.DrivingDimButtonEnabled = false;
                if (!License.Instance.IsMelmedex && !IncubatorOptions.MelmedexMeshingIntegration && !IncubatorOptions.SpecialResultsTab)
                    return false;
                // No button while the active scripting environment is a feature-track environment.
                if (Session.Current.ScriptingContext.HasEnvironment && Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    return false;
                }
                var window = Window;
                if (window == null)
                    return false;
                if (IsInformational)
                    return false;

                if (GraphicsSceneContext.IsMouseDrag)
                    return false;

                // A null context does not block the button; only an existing context with an empty
                // selection does.
                if (CurrentContext != null && !CurrentContext.Selection.Any())
                    return false;
                IHasToolProxy proxy = window.ActiveTool as IHasToolProxy;
                if (proxy == null || !proxy.ShowDimensionActionButton)
                    return false;
                // This checks the direct fields only, not their visible sub-fields.
                if (fields.Any(f => f.IsEditing))
                    return false;
                // Only after every check passes does the proxy decide whether the button is
                // enabled.
                this.DrivingDimButtonEnabled = proxy.EnableDimensionActionButton;
                return true;
            }
        }
    }
}
