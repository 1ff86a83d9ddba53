/*
 * Declares a COM dual interface with one integer property, read and written through dispatch ID
 * 21, whose calls the runtime forwards to the underlying COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Dual binding lets callers use either the vtable or IDispatch with the DispIds below.
    /// </summary>
    [ComImport, Guid("f68e9294-128f-4de6-831c-0adfdaaf1fab"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSModalSettingsAuto
    {
        [DispId(21)]
        int NumberOfModesToExtract
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
            // The setter shares ID 21 with the getter; IDispatch tells them apart by property-get
            // versus property-put flags.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            [param: In]
            set;
        }
    }
}
