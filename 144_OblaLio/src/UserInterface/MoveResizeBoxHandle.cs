/*
 * Base class for handles on the move/resize box; a subclass supplies Location. A handle is enabled
 * only while the parent box is enabled and has a nonzero size. It hit-tests as a single point and
 * ranks ahead of hits on its own box. Cursor rays are mapped into the context's sketching plane,
 * and the handle draws as a corner sprite.
 */
namespace OblaLio.UserInterface
{
    using System.Drawing;

    using OblaLio.Geometry;

    abstract internal class MoveResizeBoxHandle : MoveableUIObject, ISelectionHitComparable
    {
        public abstract Point3D Location { get; }

        protected MoveResizeBoxHandle(MoveResizeBox box) : base(box) { }

        public override IInteractionContext CurrentContext => this.Parent.CurrentContext;

        public new MoveResizeBox       Parent => ( MoveResizeBox )base.Parent;

        public          override bool IsEnabled
        {
            // A box whose size has zero magnitude disables every handle.
            get => this.Parent.IsEnabled && !this.Parent.Box.Box.Size.Magnitude.LengthIsZero();
            set => base.IsEnabled = value;
        }

        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            // A negative result ranks this handle ahead of a hit on its parent box; against any
            // other hit it ties.
            if (other.Target == this.Parent)
                return -1;

            return 0;
        }

        protected override bool TryConvertCursorRay(ILine ray, out Point3D point)
        {
            var plane = this.CurrentContext.SketchingPlane;
            // Without a sketching plane, the ray cannot be converted and the method reports
            // failure.
            if (plane is null)
                return TryGetHelper.Failed(out point);

            return plane.TryGetPointInPlane(ray, out point);
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            var location = this.Location;
            if (CursorRay.IsSelectPoint(cursorRay, location))
                return new SelectionHit(this, location, cursorRay.Ray.ProjectPoint(location).Param);
            else
                return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Every handle draws the same corner sprite at its location.
            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.NoteEditCorner.bmp", this.Location, Vector.Zero, Color.Empty);
            return true;
        }
    }
}
