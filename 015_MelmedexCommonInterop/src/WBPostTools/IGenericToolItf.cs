/*
 * Declares a dual COM interface, identified by its Guid, with one parameterless method that COM
 * interop forwards to the native object.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("b6497c5e-ce7a-4b77-add3-6bd59554667c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGenericToolItf
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void PrototypeTool_Method1();
    }
}
