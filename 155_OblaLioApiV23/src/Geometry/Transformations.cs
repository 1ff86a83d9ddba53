using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// The transformations an object allows, as V19's: bit flags that may be combined; All is -1
    /// so every bit is set, including ones not named here.
    /// </summary>
    [Flags]
    public enum Transformations
    {
        None = 0,
        TranslateX = 1,
        TranslateY = 2,
        TranslateZ = 4,
        RotateX = 8,
        RotateY = 16,
        RotateZ = 32,
        All = -1
    }
}
