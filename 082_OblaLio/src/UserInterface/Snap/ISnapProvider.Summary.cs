using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// A source of snap results in one category for a cursor point.
    /// </summary>
    public partial interface ISnapProvider
    {
    }
}
