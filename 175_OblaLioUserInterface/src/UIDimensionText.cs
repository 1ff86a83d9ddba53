/*
 * Text box shown on a UIDimension: it builds one text field, or one per ValueInfo when the parent
 * is a MultiFieldUIDimension. Focus, enabled state, context, keyboard handling, value-set
 * journaling and hit ranking are all passed to the parent dimension. The text frame comes from the
 * dimension line's text location, or else from a point along the start anchor line. Hit-testing
 * walks each visible field's rectangles, then its lock button, then its driving-dimension button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public class UIDimensionText : UITextBoxObject, ISelectionHitComparable
    {
        /// <summary>
        /// Set once fields exist, so UpdateFields clears them before rebuilding instead of adding
        /// duplicates.
        /// </summary>
        bool fieldsInitialized;

        #region Factory
        /// <summary>
        /// Builds with field creation deferred and then runs UpdateFields; on this first call
        /// fieldsInitialized is still false, so nothing is cleared.
        /// </summary>
        public static UIDimensionText Create(UIDimension parent)
        {
            UIDimensionText dimensionText = new UIDimensionText(parent, false);
            dimensionText.UpdateFields();
            return dimensionText;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Private; by default fields are created at once.
        /// </summary>
        UIDimensionText(UIDimension parent, bool initializeFields = true)
            : base(parent)
        {
            if (initializeFields)
            {
                InitializeFields();
            }
        }
        #endregion

        #region UpdateFields
        /// <summary>
        /// This method/logic recreates the fields if necessary.
        /// This is necessary for a multifield text such as a cartesian point using dimension.
        /// </summary>
        public void UpdateFields()
        {
            if (fieldsInitialized)
            {
                ClearFields();
            }
            InitializeFields();
        }

        void InitializeFields()
        {
            // Field count follows the parent: three ValueInfos give three fields, any other parent
            // gives a single field.
            MultiFieldUIDimension multiParent = Parent as MultiFieldUIDimension;
            if (multiParent == null)
            {
                AddField(new UIDimensionTextField(this));
            }
            else
            {
                foreach (ValueInfo valueInfo in multiParent.ValueInfos)
                {
                    AddField(new MultiFieldUIDimensionTextField(this));
                }
            }
            fieldsInitialized = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Hides the base Parent; the cast throws if the base parent is not a UIDimension.
        /// </summary>
        public new UIDimension Parent
        {
            get { return (UIDimension)base.Parent; }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Focus changes go to the parent dimension rather than being handled here.
        /// </summary>
        public override void ChangedFocus(bool gotFocus)
        {
            Parent.ChangedFocus(gotFocus);
        }

        /// <summary>
        /// Reads and writes the parent's flag, so enabling the text enables the whole dimension.
        /// </summary>
        public override bool IsEnabled
        {
            get { return Parent.IsEnabled; }
            set
            {
                Parent.IsEnabled = value;
            }
        }

        public override IInteractionContext CurrentContext
        {
            get
            {
                return Parent.CurrentContext;
            }
        }

        protected override bool IsInformational
        {
            get { return Parent.IsInformational; }
        }

        /// <summary>
        /// Values committed in the text box are journaled through the parent's OnSetValue.
        /// </summary>
        protected internal override JournalActionEventHandler GetValueSetEventHandler()
        {
            return new JournalActionEventHandler(Parent.OnSetValue);
        }

        protected override OblaLio.Geometry.IFrame GetTextFrame(OblaLio.IGraphics graphics, double pixelSize)
        {
            OblaLio.Geometry.Point3D point;
            Direction textYDir, dirZ, textXDir;
            // Preferred path: the dimension line supplies the point and text axes, and the normal
            // is their cross product.
            if (Parent.DimensionLine.GetTextLocation(graphics, pixelSize, out point, out textXDir, out textYDir))
            {
                dirZ = Vector.Cross(textXDir, textYDir).Direction;
            }
            else
            {
                // Fallback: the text sits on the start anchor line at the dimension line's offset,
                // with the normal along the anchor and the X axis perpendicular to both the anchor
                // and the plane normal.
                OblaLio.Geometry.IPlane uiPlane = Parent.GetPlane(graphics);
                ILine anchorLine = Parent.StartAnchor.GetAnchorLine(uiPlane);
                double offset = Parent.DimensionLine.GetOffset(graphics, pixelSize);
                point = anchorLine.Evaluate(offset).Point;
                dirZ = anchorLine.Direction;
                textXDir = Vector.Cross(uiPlane.DirZ, dirZ).Direction;
            }
            // A zero axis, such as an anchor parallel to the plane normal, gives no usable frame,
            // so null is returned.
            if (!textXDir.IsZero && !dirZ.IsZero)
            {
                return new OblaLio.Geometry.Frame(point, textXDir, dirZ);
            }
            return null;
        }

        public Rectangle GetTextRectangle(IGraphics renderer)
        {
            return GetOverallTextRectangle(renderer, OblaLio.Geometry.Matrix.Identity);
        }

        /// <summary>
        /// Each of the four screen corners is unprojected into model space and projected onto the
        /// dimension's plane; the box grows to enclose all four.
        /// </summary>
        public Box GetTextBoundingBox(IGraphics view)
        {
            OblaLio.Geometry.IPlane plane = Parent.GetPlane(view);
            Rectangle rect = GetOverallTextRectangle(view, OblaLio.Geometry.Matrix.Identity);
            Box box = OblaLio.Geometry.Box.Empty;
            OblaLio.Geometry.Point3D point = new OblaLio.Geometry.Point3D(rect.Left, rect.Bottom, 0);
            view.Unproject(ref point);
            box = box.Include(plane.ProjectPoint(point).Point);
            point = new OblaLio.Geometry.Point3D(rect.Right, rect.Top, 0);
            view.Unproject(ref point);
            box = box.Include(plane.ProjectPoint(point).Point);
            point = new OblaLio.Geometry.Point3D(rect.Left, rect.Top, 0);
            view.Unproject(ref point);
            box = box.Include(plane.ProjectPoint(point).Point);
            point = new OblaLio.Geometry.Point3D(rect.Right, rect.Bottom, 0);
            view.Unproject(ref point);
            box = box.Include(plane.ProjectPoint(point).Point);
            return box;
        }


        protected internal override bool HandleKeystrokes
        {
            get { return Parent.AllowKeyboardInput; }
        }

        public override SelectionHit GetFirstHit(OblaLio.IGraphics render, ICursorRay cursorRay)
        {
            // Text is hit-testable only while the parent's SelectableMode includes the Text bit.
            if ((Parent.SelectableMode & UIDimension.SelectableModes.Text) == 0)
            {
                return SelectionHit.Empty;
            }
            // Rows are fields and columns are rectangles; fields[i] assumes one row per visible
            // field. With two columns, both rectangles count as the field.
            Rectangle[,] rects = GetTextFieldRectangle(render, OblaLio.Geometry.Matrix.Identity);
            IList<UITextField> fields = VisibleFields;
            float dpis = render.DpiScale;
            int iMax = rects.GetLength(0);
            bool b = rects.GetLength(1) == 2;
            const int borderPixel = 1;
            // Pixel sizes scale with DPI and truncate: at DpiScale 1.5, offset is 1 and
            // doubleOffset is 3.
            int offset = (int)(borderPixel * dpis);
            int doubleOffset = (int)(2 * borderPixel * dpis);
            int lockButtonSize = (int)(UITextBoxLockButton.Width * dpis);
            bool isLegacyBehavior = LegacyBehavior.IsLegacy(1.338);
            for (int i = 0; i < iMax; i++)
            {
                // In legacy mode a lone single-rectangle field is shrunk: at scale 1, a 100x20 box
                // at (10,10) becomes 98x16 at (11,12), then shifts to (10,11).
                if (isLegacyBehavior && iMax == 1 && !b)
                {
                    rects[i, 0].Inflate(-offset, -doubleOffset);
                    rects[i, 0].Offset(-offset, -offset);
                }
                UITextBoxLockButton lockButton;
                if (rects[i, 0].Contains(cursorRay.CursorPoint) || (b && rects[i, 1].Contains(cursorRay.CursorPoint)))
                {
                    OblaLio.Geometry.IPlane plane = Parent.GetPlane(render);
                    OblaLio.Geometry.Point3D point;
                    // The hit point is where the ray meets the dimension plane, or the ray origin
                    // if there is no plane or no intersection.
                    if (plane != null && plane.TryGetPointInPlane(cursorRay.Ray, out point))
                    {
                        return new SelectionHit(fields[i], point, cursorRay.Ray);
                    }
                    return new SelectionHit(fields[i], cursorRay.Ray.Origin, cursorRay.Ray);
                }
                else if (LockButtons.TryGetValue(fields[i], out lockButton))
                {
                    OblaLio.Geometry.Point3D buttonCenterPoint = GetLockButtonScreenPoint(render, rects, i);
                    // Square of lockButtonSize centred on the button's screen point: size 16 at
                    // (50,40) gives Rectangle(42,32,16,16).
                    Rectangle buttonRect = new Rectangle((int)buttonCenterPoint.X - lockButtonSize / 2,
                        (int)buttonCenterPoint.Y - lockButtonSize / 2,
                        lockButtonSize,
                        lockButtonSize);
                    if (buttonRect.Contains(cursorRay.CursorPoint))
                    {
                        return new SelectionHit(lockButton, cursorRay.Ray.Origin, cursorRay.Ray);
                    }
                }
                SelectionHit hitEval;
                // Checked last and only while the driving-dimension button is shown; the first
                // match over fields in order wins.
                if (ShowDrivingDimButton && GetButtonSelectionHit(render, fields[i], i, rects, cursorRay, out hitEval))
                {
                    return hitEval;
                }
            }
            return SelectionHit.Empty;
        }

        public override bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            return RenderTextBox(render, pixelSize, highLight);
        }

        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            // Text hits are ranked by the parent's comparison, the same way as the dimension
            // itself.
            return Parent.CompareTo(myDistanceAway, myDistanceAlong, other);
        }
        #endregion
    }

}
