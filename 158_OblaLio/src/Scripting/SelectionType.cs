using System;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Flags: values combine, for example Face | Edge is 0x000C.
    /// </summary>
    [Flags]
    public enum SelectionType
    {
        /// <summary>
        /// No selection allowed; zero, so it cannot be tested with HasFlag.
        /// </summary>
        None = 0x0000,

        Part = 0x0001,
        Body = 0x0002,
        Face = 0x0004,
        Edge = 0x0008,
        Point = 0x0010,
        Vertex = Point,
        Curve = 0x0020,
        Datum = 0x0040,
        DatumPoint = 0x0080,
        DatumAxis = 0x0100,
        Axis = DatumAxis,
        Component = 0x0200,
        Mesh = 0x0400,
        MeshPoint = 0x0800,
        CoordinateSystem = 0x1000,
        Sketch = 0x2000,
        StandardHole = 0x4000,
        HoleFeature = StandardHole,

        /// <summary>
        /// Every single type above; adding a member needs adding it here too.
        /// </summary>
        All = Part | Body | Face | Edge | Point | Curve | Datum | DatumPoint | DatumAxis | Component | Mesh | MeshPoint | CoordinateSystem | Sketch | StandardHole,

        /// <summary>
        /// Spellings of All the script commands use: any kind of object is accepted. Written by
        /// number ((int) Type), so the names don't matter.
        /// </summary>
        Any = All,
        AllTypes = All,
        AllObjects = All,
        AnyObject = All,
        AllModel = All,
        AnyEvalEntity = All
    }
}
