using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs); the global InternalBody is the Stride wrapper's.
public static partial class Acis
{
/// <summary>
/// The ACIS modeler's making of bodies for its own use (not handed out as wrappers).
/// </summary>
internal static class InternalBody
{
    /// <summary>
    /// A wire body of the curves, which the kernel builds; with the kernel a stand-in none results (null).
    /// </summary>
    public static unsafe BODY* CreateSketchWireBody(ICollection<ITrimmedCurve> curves, ITracker tracker)
    {
        return null;
    }
}
}
