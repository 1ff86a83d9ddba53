/*
 * Flag set of part data kinds, one bit per kind, combinable with |; for example, Curves | Meshes
 * is 0x110.
 */
using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Extensions
{
    [Flags]
    public enum PartDataType
    {
        /// <summary>
        /// None is 0, so HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        Components = 0x01,
        CoordinateSystems = 0x02,
        DatumFeatures = 0x04,
        Beams = 0x08,
        Curves = 0x10,
        DatumLines = 0x20,
        DatumPlanes = 0x40,
        DatumPoints = 0x80,
        Meshes = 0x100,
        Bodies = 0x200,

        /// <summary>
        /// ORs every named bit, giving 0x3FF (1023).
        /// </summary>
        All = Components
            | CoordinateSystems
            | DatumFeatures
            | Beams
            | Curves
            | DatumLines
            | DatumPlanes
            | DatumPoints
            | Meshes
            | Bodies
    }
}
