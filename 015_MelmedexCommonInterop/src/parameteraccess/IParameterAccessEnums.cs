/*
 * Defines a two-member input/output enum with fixed integer values, and an IUnknown-based COM
 * interface, identified by its GUID, whose only method takes that enum.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.parameteraccess
{
    public enum ParameterAccess
    {
        eInput = 0x00000000,
        eOutput = 0x00000001
    }
    [ComImport, Guid("db260f6b-afda-4ee6-8426-4974b43d8a34"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPARAMETERACCESSENUMS_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(ParameterAccess _BIDL_NAME_0000);
    }
}
