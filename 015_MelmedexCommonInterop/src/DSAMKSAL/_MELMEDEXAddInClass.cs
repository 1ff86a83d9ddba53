/*
 * Creatable COM class implementing IANSYSAddIn and IWBAddin. Constructing it creates the native
 * object registered under this Guid.
 */
using Melmedex.Common.Interop.MelmedexWB;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("c69533d8-e261-4ffc-a185-c38983a71f9f")]
    public class _MELMEDEXAddInClass : IANSYSAddIn, IWBAddin
    {
        /// <summary>
        /// These DispId values match the ones on IANSYSAddIn, so late-bound callers reach OnLoad as
        /// 1 and OnUnload as 2.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnLoad([In] [MarshalAs(UnmanagedType.Interface)] IWBAddinManager pAddInManager);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUnload();
    }
}
