using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Serialization;

namespace OblaLio.UserInterface
{
    #region FixedConstraint Handler

    /// <summary>
    /// Tool that hosts the fixed constraint.
    /// </summary>
    internal class FixedConstraintTool : ConstraintTool
    {
        #region CodeFromConstructor
        #endregion
    }

    #endregion
}
