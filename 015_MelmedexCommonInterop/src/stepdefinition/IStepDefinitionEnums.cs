/*
 * Defines the three StepDefinition members eByValue, eByStep and eByEquation as integers 0 to 2,
 * and an IUnknown-based COM interface, identified by its GUID, whose sole method takes a
 * StepDefinition.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.stepdefinition
{
    public enum StepDefinition
    {
        eByValue = 0x00000000,
        eByStep = 0x00000001,
        eByEquation = 0x00000002
    }
    [ComImport, Guid("9cf4673f-9973-49a7-9ef1-459a7b223180"), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISTEPDEFINITIONENUMS_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(StepDefinition _BIDL_NAME_0000);
    }
}
