using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The form of the equations an expression bundle holds: one implicit equation in x, y and z, or
    /// parametric equations of t (a curve) or of u and v (a surface).
    /// </summary>
    public enum EquationType
    {
        Implicit,
        Parametric
    }
}
