using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    public static class SheetMetalDefaults
    {
        /// <summary>
        /// Gets the absolute tolerance for comparing SheetMetal dimensions
        /// </summary>
        public static double SheetMetalOffsetTolerance
        {
            get
            {
                // Reuses the modeler's spline-fit precision, so this tolerance changes with the
                // modeler setting.
                return DefaultModeler.Modeler.DefaultSplineFitPrecision;
            }
        }

        /// <summary>
        /// Default Absolute Width of the rip  for bend relief 
        /// </summary>
        public static double DefaultBendReliefRipAbsoluteWidth
        {
            // One hundred times the modeler length accuracy.
            get { return 100 * Accuracy.LengthAccuracy; }
        }
    }
}
