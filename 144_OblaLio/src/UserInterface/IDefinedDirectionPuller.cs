using System;
using OblaLio.Geometry;
using OblaLio.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A puller driven by a direction and location the user defines. At least one of the two must
    /// be given.
    /// </summary>
    internal interface IDefinedDirectionPuller : IPuller, ICustomRender, IDisposable
    {
        /// <summary>
        /// Initialize the puller with bool telling if you have user defined direction and location.
        /// </summary>
        /// <param name="userDefinedDirection">Can be null if there is userDefinedLocation. If direction is null, uses dragger frame's direction</param>
        /// <param name="userDefinedLocation">Can be null if there is userDefinedDirection. Uses curvepoint or center handle to determine the direction</param>
        void SetupHandles(Nullable<Direction> userDefinedDirection, Nullable<Point3D> userDefinedLocation);
    }
}
