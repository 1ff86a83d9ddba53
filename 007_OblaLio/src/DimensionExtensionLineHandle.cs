/*
 * Represents the start or end extension line of a dimension as an evaluation owned by the
 * dimension's graphics, whose own Parent is the dimension presentation. Identity combines the
 * graphics object with the start flag, and the moniker is built from the presentation's target
 * moniker plus that flag. The two TryGetLocationList methods share GetPoints and the same offset
 * computation from the leader arrow length and pixel size. They differ only in the points they
 * return when the extension line has zero length.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DimensionExtensionLineHandle : ImplicitEvaluation<IDimensionExtensionLineHandle>, IDimensionExtensionLineHandle
    {
        public DimensionExtensionLineHandle(IDimensionGraphics parent, bool isStart) : base(parent)
        {
            this.isStart = isStart;
        }

        public new IDimensionGraphics Parent
        {
            get
            {
                return (IDimensionGraphics)base.Parent;
            }
            set
            {
                throw ImplicitEvaluationBase.ErrorNotSupported;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Parent.Parent is the presentation; only an ISSDimensionPresentation gets an
            // occurrence, and the instance must then be an ITransformInstance.
            if (Parent.Parent is ISSDimensionPresentation)
            {
                return new DimensionExtensionLineHandleOcc((ITransformInstance)instance, this);
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DimensionExtensionLineHandle))
                return false;

            DimensionExtensionLineHandle ext = (DimensionExtensionLineHandle)obj;

            // Requires the same graphics object by reference and the same end, so the start and
            // end handles of one dimension differ.
            return ext.Parent == this.Parent && this.isStart == ext.isStart;
        }

        public override int GetHashCode()
        {
            // XOR of the parent hash and the flag keeps equal handles at equal hashes.
            return this.Parent.GetHashCode() ^ this.isStart.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DimensionExtensionLineHandleMoniker<TEvaluation>(this.Parent.Parent.GetTargetMoniker(sourceContext), this.isStart);
        }
        public bool TryGetLocationListForSelection(double pixelSize, out Point3D[] points)
        {
            points = EmptyArray<Point3D>.Default;
            Point3D extStart, extEnd;
            Direction extDir;
            if (!this.GetPoints(out extStart, out extEnd, out extDir))
            {
                return false;
            }

            IDetailSettings settings = DetailSettingsHelper.GetSettings(Parent);
            if (settings == null)
            {
                return false;
            }
            double radius = settings.LeaderArrowLength;

            // Example: a LeaderArrowLength of 10 gives arrowHeight 18.2, arrowWidth tan(15°)·18.2
            // ≈ 4.877 and extendArrowHeight ≈ 2.438; with pixelSize 0.5 the offset is 3.5 + 2.438
            // ≈ 5.938.
            double arrowHeight = 1.4 * radius * 1.3;
            double arrowWidth = Math.Tan(Math.PI * 15 / 180) * arrowHeight;

            double extendArrowHeight = arrowWidth / 2;

            double extendOffsetDistance = pixelSize * 7 + extendArrowHeight;

            // Equal start and end means a zero-length extension line, so the selection list holds
            // the start point plus one point on each side of it along the extension direction.
            if (extStart == extEnd)
            {
                points = new Point3D[] { extStart, extStart + extendOffsetDistance * extDir, extStart - extendOffsetDistance * extDir };
            }
            else
            {
                points = new Point3D[] { extStart };
            }
            return true;
        }

        private bool GetPoints(out Point3D extStart, out Point3D extEnd, out Direction extDir)
        {
            extStart = Point3D.Origin;
            extEnd = Point3D.Origin;
            extDir = Direction.Zero;
            // The flag false asks for the line's start location and true for its end, and the
            // direction comes from the presentation's calculated geometry; any failed lookup makes
            // the whole call fail.
            if (!DimensionCreationHelper.TryGetDimensionExtensionLineLocation(this.isStart, false, Parent, out extStart))
            {
                return false;
            }
            if (!DimensionCreationHelper.TryGetDimensionExtensionLineLocation(this.isStart, true, Parent, out extEnd))
            {
                return false;
            }
            if (!DimensionCreationHelper.TryGetDimensionExtensionLineExtensionDirection(isStart, this.Parent.Parent.CalculateGeometry(), out extDir))
            {
                return false;
            }

            return true;
        }

        public bool TryGetLocationListForRendering(double pixelSize, out Point3D[] points)
        {
            points = EmptyArray<Point3D>.Default;
            Point3D extStart, extEnd;
            Direction extDir;
            if (!this.GetPoints(out extStart, out extEnd, out extDir))
            {
                return false;
            }

            IDetailSettings settings = DetailSettingsHelper.GetSettings(Parent);
            if (settings == null)
            {
                return false;
            }
            double radius = settings.LeaderArrowLength;

            double arrowHeight = 1.4 * radius * 1.3;
            double arrowWidth = Math.Tan(Math.PI * 15 / 180) * arrowHeight;

            double extendArrowHeight = arrowWidth / 2;

            double extendOffsetDistance = pixelSize * 7 + extendArrowHeight;

            // Unlike the selection list, a zero-length line renders as the two offset points only,
            // without the start point itself.
            if (extStart == extEnd)
            {
                points = new Point3D[] { extStart + extendOffsetDistance * extDir, extStart - extendOffsetDistance * extDir };
            }
            else
            {
                points = new Point3D[] { extStart };
            }

            return true;
        }

        public bool IsStartExtension
        {
            get { return this.isStart; }
        }

        /// <summary>
        /// The constructor sets this, so the false initializer is overwritten for every instance.
        /// </summary>
        private bool isStart = false;

        /// <summary>
        /// Validity is taken from the presentation two levels up, not from the graphics parent.
        /// </summary>
        public bool IsValid { get { return this.Parent.Parent.IsValid; } }
        #region IDeleteStateProvider Members

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Here the update state comes from the graphics parent, not from the presentation.
            if (Parent != null && (!Parent.IsDeleted))
            {
                state.AddState(Parent.UpdateState);
            }
        }

        #endregion
    }
}
