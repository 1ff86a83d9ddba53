/*
 * Flags enum with one bit per source from 0x01 to 0x80; UnknownSource is 0, so
 * HasFlag(UnknownSource) is always true.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using System;
    using System.Runtime;

    [Flags]
    public enum ModelAssemblyInputSourceType
    {
        UnknownSource = 0x00,
        AcmoPmdbPair = 0x01,
        MechDb = 0x02,
        FromMechanical = 0x04,
        FromExternalModel = 0x08,
        FromAIMPhysics = 0x10,
        FromOblalioMeshing = 0x20,
        PmdbOnly = 0x40,
        FromMaterialDesigner = 0x80
    }
}
