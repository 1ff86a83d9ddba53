using ISketchCurve = OblaLio.Sketch.ISketchCurve;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// Public wrapper for a sketch curve of the design (as V19's is written), with the members the
    /// V20 callers use.
    /// </summary>
    public class DesignCurve : DocObject
    {
        internal DesignCurve(ISketchCurve subject)
            : base(subject)
        {
        }

        internal static ISketchCurve Unwrap(string argName, DesignCurve wrapper)
        {
            return (ISketchCurve)DocObject.Unwrap(argName, wrapper);
        }
    }
}
