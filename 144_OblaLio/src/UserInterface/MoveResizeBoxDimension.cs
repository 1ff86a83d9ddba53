/*
 * Base class for the move/resize box's dimensions. It connects SetValue to the subclass's
 * DimensionValueSet at construction and disconnects it on dispose. The Geometry and TargetPoint
 * getters call Update first. Update lets subclass work run at most once after each Invalidate, and
 * only while the parent box is enabled. These dimensions draw nothing themselves.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Geometry;

    internal abstract class MoveResizeBoxDimension : UIDimension
    {
        protected abstract void DimensionValueSet(object sender, DimensionChangedEventArgs e);

        /// <summary>
        /// The flag starts true, so the first read of Geometry or TargetPoint builds the geometry.
        /// </summary>
        private bool needsUpdate = true;

        protected MoveResizeBoxDimension(MoveResizeBox parent) : base(parent, null, true)
        {
            SelectableMode = SelectableModes.InvisibleOnly;
            SetValue += this.DimensionValueSet;
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is removed only on explicit disposal, matching the subscription made in
            // the constructor.
            if (disposing)
                SetValue -= this.DimensionValueSet;

            base.Dispose(disposing);
        }

        public void Invalidate() { this.needsUpdate = true; }

        public override IInteractionContext CurrentContext => this.Parent.CurrentContext;

        public new MoveResizeBox       Parent => ( MoveResizeBox )base.Parent;

        protected override bool IsEnabledUIDimension => base.IsEnabledUIDimension && this.Parent.IsEnabled;

        public virtual bool Update()
        {
            // Returns false when the box is disabled or nothing has changed since the last update;
            // subclasses stop on false.
            if (!this.Parent.IsEnabled || !this.needsUpdate)
                return false;

            // The flag is cleared before subclasses rebuild, and their writes go through the
            // setters, which do not call Update.
            this.needsUpdate = false;

            return true;
        }

        public override IUIDimensionGeometry Geometry
        {
            get
            {
                Update();
                return base.Geometry;
            }
            set => base.Geometry = value;
        }

        public override Point3D TargetPoint
        {
            get 
            {
                Update();
                return base.TargetPoint;
            }
            set => base.TargetPoint = value;
        }

        /// <summary>
        /// Returns false and draws nothing; only the dimension machinery in the base class is used.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight) => false;
    }
}
