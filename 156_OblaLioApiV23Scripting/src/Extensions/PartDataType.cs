using System;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Defines the different options when cloning a part.
    /// </summary>
    [Flags]
    public enum PartDataType
    {
        /// <summary>
        /// Don't clone any types.
        /// </summary>
        None = 0,
        /// <summary>
        /// Clone the components of the Part.
        /// </summary>
        Components = 1,
        /// <summary>
        /// Clone the coordinate systems of the Part.
        /// </summary>
        CoordinateSystems = 2,
        /// <summary>
        /// Clone the datum features of the Part.
        /// </summary>
        DatumFeatures = 4,
        /// <summary>
        /// Clone the beams of the Part.
        /// </summary>
        Beams = 8,
        /// <summary>
        /// Clone the curves of the Part.
        /// </summary>
        Curves = 16,
        /// <summary>
        /// Clone the datum lines of the Part.
        /// </summary>
        DatumLines = 32,
        /// <summary>
        /// Clone the datum planes of the Part.
        /// </summary>
        DatumPlanes = 64,
        /// <summary>
        /// Clone the datum points of the Part.
        /// </summary>
        DatumPoints = 128,
        /// <summary>
        /// Clone the meshes of the Part.
        /// </summary>
        Meshes = 256,
        /// <summary>
        /// Clone the bodies of the Part.
        /// </summary>
        Bodies = 512,
        ///<summary>
        /// Clone the entirety of what Part may contain.
        /// </summary>
        All = Components | CoordinateSystems | DatumFeatures | Beams | Curves | DatumLines | DatumPlanes | DatumPoints | Meshes | Bodies
    }
}
