/*
 * Declares a COM dual interface for five read-write properties of an unmanaged object: one typed
 * as an agmTypes enum and four doubles. The C# code has no bodies, so each get or set goes
 * straight to the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The Guid is the interface ID used when the runtime queries the COM object, so changing it
    /// makes casts to this interface fail. For a dual interface, the order of the members here sets
    /// their vtable slots, so reordering them calls the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("1dd778ca-78f2-4509-b854-c2ed669a774f")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFWeldGroupEdgeSplit
    {

        /// <summary>
        /// The getter and setter share DispId 1, so late-bound callers reach both parts of this
        /// property by that one ID.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.agmTypes.ansWeldEdgeSplitDef WeldEdgeSplitDefinition
        {
            // InternalCall means there is no managed body; the runtime forwards the call to the
            // matching slot on the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get; 
            // In marks the new value as input only; nothing is copied back to the caller.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(1)]
            set; 
        }

        [DispId(2)]
        double WeldSigmaLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(2)]
            set; 
        }

        [DispId(3)]
        double WeldOmegaLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(3)]
            set; 
        }

        [DispId(4)]
        double WeldSigmaFraction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(4)]
            set; 
        }

        [DispId(5)]
        double WeldOmegaFraction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(5)]
            set; 
        }

    }
}
