/*
 * Defines six nature values numbered 0 to 5, and an IUnknown-based COM interface, identified by
 * its GUID, whose one method takes a ParameterNature.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.parameternature
{
    public enum ParameterNature
    {
        /// <summary>
        /// The values are explicit, so reordering members leaves each member's marshaled integer
        /// unchanged.
        /// </summary>
        eNatureContinuous = 0x00000000,
        eNatureUsability = 0x00000001,
        eNatureDiscrete = 0x00000002,
        eNatureBoolean = 0x00000003,
        eNatureArrayBased = 0x00000004,
        eNatureDerived = 0x00000005
    }
    [ComImport, Guid("2686a319-1133-4eab-8b26-ce50afa0f4d5"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPARAMETERNATUREENUMS_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(ParameterNature _BIDL_NAME_0000);
    }
}
