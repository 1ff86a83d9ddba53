using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Serialization;


namespace OblaLio.UserInterface
{
    #region HorizontalConstraintHandler

    /// <summary>
    /// Tool that hosts the horizontal constraint.
    /// </summary>
    internal class HorizontalConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        #endregion
    }

    #endregion
}
