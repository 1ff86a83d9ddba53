/*
 * Shows a point at a fixed 3D position as a preview marker, and adds itself to its parent when it
 * is built. It can be picked by a cursor ray or a pick box only if it was created selectable. It
 * draws as a blue dot sized in pixels, with a larger, fainter halo when highlighted. It never
 * starts a mouse operation, and subclasses supply Clear.
 */
#region Using Directives

using System.Drawing;
using OblaLio.Geometry;
using Point = OblaLio.Geometry.Point3D;
#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// AbstractPointPreviewUIObject is a UIObject that represents the current preview point.  
    /// </summary>
    /// <remarks>
    /// This represents a point preview point in world 3d space.
    /// It does not exist within the model.
    /// </remarks>
    internal abstract class AbstractPointPreviewUIObject : UIObject
    {
        /// <summary>
        /// Fixed at construction; drawing and both hit tests use this same point.
        /// </summary>
        private readonly Point3D point;
        /// <summary>
        /// When false, both IsBoxSelected and GetFirstHit return their "no hit" result before any
        /// geometric test runs.
        /// </summary>
        private readonly bool selectable;
        /// <summary>
        /// Only stored and returned by Selected; Render and hit testing do not read it.
        /// </summary>
        private bool selected;

        /// <summary>
        /// Clear the PreviewUIObject.
        /// </summary>
        public abstract void Clear();

        public AbstractPointPreviewUIObject(UIObject parent, Point3D point, bool selectable)
            : base(parent)
        {
            this.point = point;
            this.selectable = selectable;
            // The constructor adds the object to its parent itself; with a null parent the object
            // is built but added nowhere.
            if (parent != null)
                parent.Add(this);
        }

        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        public bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            if (!selectable)
                return false;
            if (PickBoxHelper.SelectPoint(pickBoxInfo, point))
                return true;
            return false;
        }

        protected Point3D Point
        {
            get { return this.point; }
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!selectable)
                return SelectionHit.Empty;
            // The hit records this object, the stored point and the cursor's ray.
            if (CursorRay.IsSelectPoint(cursorRay, point))
                return new SelectionHit(this, point, cursorRay.Ray);
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            Color color = Color.FromArgb(0, 0, 255); 
            // The dot is 5 pixels wide, in world units; for example, a pixelSize of 0.2 gives a
            // size of 1.0 and a highlight halo of 2.0.
            double size = 5 * pixelSize;
            graphics.DrawPoints(new[] { point }, size, color);
            // The halo is drawn after the dot at twice its size, in the same blue with alpha 100
            // out of 255.
            if (highlight)
                graphics.DrawPoints(new[] { point }, 2 * size, Color.FromArgb(100, color));
            return true;
        }

        /// <summary>
        /// Abort Mouse Operation
        /// </summary>
        public override bool AbortMouseOperation()
        {
            return false;
        }

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        /// <summary>
        /// MouseDown, MouseMoved and EndDrag do nothing, which matches MouseOperation always being
        /// None.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return false;
        }
        public override void EndDrag(ILine cursorRay)
        {
        }
    }
}
