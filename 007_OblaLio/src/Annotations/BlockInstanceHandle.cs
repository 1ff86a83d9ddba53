/*
 * Models a grab point on a block instance's plane box, chosen by an index made of a flag and two
 * integer offsets. TryGetLocation maps that index to a point on the box and to the box centre in
 * model space, then pushes the point outward unless the flag is set. The moniker is built from the
 * parent's moniker plus the same index. The visibility, layer, style and color members read and
 * write the parent block instance, so the handle holds no display state of its own.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    class BlockInstanceHandle : ImplicitEvaluation<IBlockInstanceHandle>, IBlockInstanceHandle
    {
        readonly Pair<bool, Pair<int, int>> fieldType;

        public bool TryGetLocation(double pixelSize, out Point3D pt, out Point3D center)
        {
            // Both outputs start at the origin, so every early false return leaves them there.
            center = pt = Point3D.Origin;
            IBlockInstance blockInstance = Parent;
            if (blockInstance == null || blockInstance.IsDeleted)
                return false;
            
            //get frame and plane and size
            BoxUV planeBox = ((IAnnotation)blockInstance).PlaneBox;
            if (planeBox.IsEmpty)
                return false;

            IFrame frame = ((IAnnotation)blockInstance).Frame;
            if (frame == null)
                return false;

            IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            if (plane == null)
                return false;

            //calc center and pt
            double x = 0.5 + .5 * fieldType.Second.First;
            double y = 0.5 + .5 * fieldType.Second.Second;

            // planeBox[0.5, 0.5] is the box centre, and plane.Evaluate lifts that plane-box
            // coordinate into a 3D point on the annotation's frame plane.
            center = plane.Evaluate(planeBox[0.5,0.5]).Point;
            pt = plane.Evaluate(planeBox[x, y]).Point;

            //jog it out along evaluate vector in model units
            Vector jogVec = pt - center;
            // An index of (0, 0) puts pt on the centre, leaving no direction to push along, so the
            // frame's Y direction is used instead.
            if (jogVec.Direction.IsZero)
                jogVec = frame.DirY.UnitVector;
            // When the flag is true the point stays on the box. Otherwise it moves 35 × pixelSize
            // along the outward direction, so with pixelSize 0.1 it moves 3.5 model units.
            int buffer = fieldType.First ? 0 : 35;
            pt = pt + jogVec.Direction * buffer * pixelSize;
            return true;
        }

        /// <summary>
        /// Compares the three index components one by one instead of relying on equality of the
        /// nested Pair objects.
        /// </summary>
        public static bool EqualIndices(Pair<bool, Pair<int, int>> a, Pair<bool, Pair<int, int>> b) {
            return a.First == b.First && a.Second.First == b.Second.First && a.Second.Second == b.Second.Second;
        }

        public BlockInstanceHandle(IBlockInstance parent, Pair<bool, Pair<int, int>> fieldType)
            : base(parent)
        {
            this.fieldType = fieldType;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new BlockInstanceHandleMoniker<TEvaluation>(Parent.Moniker, fieldType);
        }

        public new IBlockInstance Parent
        {
            get { return (IBlockInstance)base.Parent; }
        }

        public Pair<bool, Pair<int, int>> ImplicitEvalIndex
        {
            get { return fieldType; }
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return (IComparable)ImplicitEvalIndex; }
        }

        protected IBlockInstanceHandle IBlockInstanceHandle
        {
            get { return this; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockInstanceHandleOcc((ITransformInstance)instance, this);
        }

        #region IHasVisibility Members

        public bool? MasterOverrideVisibility
        {
            get { return Parent.MasterOverrideVisibility; }
            set { Parent.MasterOverrideVisibility = value; }
        }

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return Parent.LinkedVisibilityType; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return Parent.HasSpecialVisibilityParent; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return Parent.SpecialVisibilityParent; }
        }

        #endregion

        #region IHasLayer Members

        public ILayer Layer
        {
            get { return Parent.Layer; }
            set { Parent.Layer = value; }
        }

        public bool IsLayerReadOnly
        {
            get { return Parent.IsLayerReadOnly; }
        }

        public bool IsLocked
        {
            get { return Parent.IsLocked; }
            set { Parent.IsLocked = value; }
        }

        public ILineStyle LineStyle
        {
            get { return Parent.LineStyle; }
            set { Parent.LineStyle = value; }
        }

        public LineWeight LineWeight
        {
            get { return Parent.LineWeight; }
            set { Parent.LineWeight = value; }
        }

        #endregion

        #region IHasLinkedColor Members

        public IHasColor ColorDeterminant
        {
            get { return Parent; }
        }

        /// <summary>
        /// Because this is true and ColorDeterminant returns the parent, color changes made through
        /// the handle apply to the block instance.
        /// </summary>
        public bool SetColorOnDeterminant
        {
            get { return true; }
        }

        #endregion
    }
}
