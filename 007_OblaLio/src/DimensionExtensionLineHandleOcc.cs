/*
 * Lets an instance show a master dimension extension-line handle in its own coordinates. Flags are
 * read straight from Master, while each point list is fetched from Master and mapped point by
 * point through TransformFromMaster into a new array.
 */
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DimensionExtensionLineHandleOcc : TransformOcc, IDimensionExtensionLineHandleOcc, IDimensionExtensionLineHandle, IValidEvaluation
    {
        public DimensionExtensionLineHandleOcc(ITransformInstance instance, IDimensionExtensionLineHandle original) : base(instance, original)
        { }

        public bool IsStartExtension { get { return Master.IsStartExtension; } }
        public bool IsValid { get { return ((IValidEvaluation)Master).IsValid; } }

        public new IDimensionExtensionLineHandle Original
        {
            // Casting through object defers the type check to runtime, so a base value that is not
            // a handle throws InvalidCastException here.
            get { return (IDimensionExtensionLineHandle)(object)base.Original; }
        }

        public new IDimensionExtensionLineHandle Master
        {
            get { return (IDimensionExtensionLineHandle)(object)base.Master; }
        }

        IDimensionGraphics IDimensionExtensionLineHandle.Parent
        {
            get { return (IDimensionGraphics)(object)base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DimensionExtensionLineHandleOcc((ITransformInstance)(object)instance, this);
        }

        public bool TryGetLocationListForRendering(double pixelSize, out Point3D[] points)
        {
            // Starting from the shared empty array means a false return still leaves points
            // non-null and empty.
            points = OblaLio.Collections.EmptyArray<Point3D>.Default;
            Point3D[] pts;
            if (!Master.TryGetLocationListForRendering(pixelSize, out pts))
            {
                return false;
            }
            // If TransformFromMaster shifts by (0,0,5), a master point (1,2,0) becomes (1,2,5);
            // the master's array is not modified.
            points = pts.Select(p => TransformFromMaster * p).ToArray();
            return true;
        }

        public bool TryGetLocationListForSelection(double pixelSize, out Point3D[] points)
        {
            points = OblaLio.Collections.EmptyArray<Point3D>.Default;
            Point3D[] pts;
            if (!Master.TryGetLocationListForSelection(pixelSize, out pts))
            {
                return false;
            }
            points = pts.Select(p => TransformFromMaster * p).ToArray();
            return true;
        }
    }
}
