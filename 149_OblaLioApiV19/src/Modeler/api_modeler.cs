/*
 * Declares four modeler enums, each with explicit values starting at zero, so the first member of
 * each is also its default: Text, ClosestFaces, None and Outer.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;

namespace OblaLio.Api.V19.Modeler
{
    public enum BodySaveFormat
    {
        Text = 0,
        Binary = 1
    }

    public enum ProjectionExtent
    {
        ClosestFaces = 0,
        AllFaces = 1
    }

    public enum RepairAction
    {
        None = 0,
        GrowSurrounding = 1,
        CapAcross = 2
    }

    public enum ShellType
    {
        Outer = 0,
        Inner = 1,
        General = 2
    }
}
