using System;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// The numeric values are shared with another side and must match it, so never renumber them.
    /// Add new values only at the end.
    /// </summary>
    public enum ePartBodyType // should match with DSHeaders
    {
        Unknown = 0,
        Line = 1,
        Surface = 2,
        Solid = 3,
        Mesh = 4
    }

    public interface IMelmedexPartReference : IMelmedexComponentReference, IMelmedexModelerReference
    {
        /// <summary>
        /// Local unique id for the part
        /// </summary>
        UInt32 Id { get; }
        /// <summary>
        /// Settable, so the body type can be corrected after the reference is created.
        /// </summary>
        ePartBodyType PartBodyType { get; set; }
    }
}
